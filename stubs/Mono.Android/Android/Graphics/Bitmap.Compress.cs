// Android host stand-in: android.graphics.Bitmap's size and compression (Bitmap.CompressFormat); a bitmap here holds no pixels,
// so compressing writes nothing.
using System.IO;
using System.Threading.Tasks;

namespace Android.Graphics
{
	public sealed partial class Bitmap
	{
		public Bitmap (int width, int height) { Width = width; Height = height; }
		public int Width { get; }
		public int Height { get; }
		/// <summary>
		/// Always true, with format, quality and stream ignored; Android's compress writes the
		/// encoded image into the stream.
		/// </summary>
		public bool Compress (CompressFormat format, int quality, Stream stream) => true;
		public Task<bool> CompressAsync (CompressFormat format, int quality, Stream stream) => Task.FromResult (true);
		public void Recycle () { }

		public sealed partial class CompressFormat : Java.Lang.Object
		{
			CompressFormat (string name) { Name = name; }
			public string Name { get; }
			public static CompressFormat Jpeg { get; } = new CompressFormat ("JPEG");
			public static CompressFormat Png { get; } = new CompressFormat ("PNG");
			public static CompressFormat Webp { get; } = new CompressFormat ("WEBP");
		}
	}
}
