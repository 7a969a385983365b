// Android host stand-in: the members of android.graphics.drawable.Drawable that 003's image renderers
// call. CreateFromPath decodes no pixels: a PNG, GIF or JPEG file gives a BitmapDrawable of the size its header names.
namespace Android.Graphics.Drawables
{
	public partial class Drawable
	{
		public static Drawable CreateFromPath (string pathName)
		{
			var b = pathName != null && System.IO.File.Exists (pathName) ? System.IO.File.ReadAllBytes (pathName) : new byte [0];
			var (w, h) = ImageSize (b);
			return w > 0 && h > 0 ? new BitmapDrawable (null, new Bitmap (w, h)) : null;
		}

		// Width and height from a PNG, GIF or JPEG header ((0, 0) for anything else).
		static (int, int) ImageSize (byte [] b)
		{
			if (b.Length > 24 && b [0] == 0x89 && b [1] == 'P') return ((b [16] << 24) | (b [17] << 16) | (b [18] << 8) | b [19], (b [20] << 24) | (b [21] << 16) | (b [22] << 8) | b [23]);
			if (b.Length > 10 && b [0] == 'G' && b [1] == 'I') return (b [6] | (b [7] << 8), b [8] | (b [9] << 8));
			for (int i = 2; b.Length > 3 && b [0] == 0xFF && b [1] == 0xD8 && i + 9 < b.Length; i += 2 + ((b [i + 2] << 8) | b [i + 3]))
				if (b [i] == 0xFF && b [i + 1] >= 0xC0 && b [i + 1] <= 0xCF && b [i + 1] != 0xC4 && b [i + 1] != 0xC8 && b [i + 1] != 0xCC)
					return ((b [i + 7] << 8) | b [i + 8], (b [i + 5] << 8) | b [i + 6]);
			return (0, 0);
		}
	}
}
