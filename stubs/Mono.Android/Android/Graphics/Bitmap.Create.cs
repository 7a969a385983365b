// Android host stand-in: android.graphics.Bitmap.createBitmap (a bitmap of that size; no pixels are kept).
namespace Android.Graphics
{
	public sealed partial class Bitmap
	{
		public static Bitmap CreateBitmap (int width, int height, Config config)
			=> new Bitmap (width, height);

		public sealed partial class Config : Java.Lang.Object
		{
			Config () { }
			public static Config Argb8888 { get; } = new Config ();
			public static Config Rgb565 { get; } = new Config ();
		}
	}
}
