// Xamarin.Forms.Platform.Android stand-in: ContextExtensions' pixel/unit conversion by the display density.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public static partial class ContextExtensions
	{
		public static double FromPixels (this Context self, double pixels) => pixels / self.Resources.DisplayMetrics.Density;
		public static float ToPixels (this Context self, double dp) => (float) (dp * self.Resources.DisplayMetrics.Density);
	}
}
