// Xamarin.Forms.Platform.Android stand-in: DeviceInfo of the host's screen (from the context's display metrics), portrait.
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	internal partial class AndroidDeviceInfo : DeviceInfo
	{
		readonly global::Android.Util.DisplayMetrics metrics;
		public AndroidDeviceInfo (Context context)
		{
			metrics = context.Resources.DisplayMetrics;
			// Always portrait here. Xamarin.Forms updates the orientation on configuration
			// changes.
			CurrentOrientation = DeviceOrientation.Portrait;
		}
		public override Size PixelScreenSize => new Size (metrics.WidthPixels, metrics.HeightPixels);
		public override Size ScaledScreenSize => new Size (metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);
		public override double ScalingFactor => metrics.Density;
	}
}
