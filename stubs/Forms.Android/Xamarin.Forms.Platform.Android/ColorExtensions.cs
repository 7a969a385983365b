// Xamarin.Forms.Platform.Android stand-in: ColorExtensions, Xamarin.Forms colours as Android colours.
namespace Xamarin.Forms.Platform.Android
{
	public static partial class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid (this Color self)
			=> new global::Android.Graphics.Color ((byte) (self.R * 255), (byte) (self.G * 255), (byte) (self.B * 255), (byte) (self.A * 255));

		public static global::Android.Graphics.Color ToAndroid (this Color self, Color defaultColor) => self == Color.Default ? defaultColor.ToAndroid () : self.ToAndroid ();
	}
}
