// Android host stand-in: plain replacement of Android.Graphics.Color (an ARGB colour value).
namespace Android.Graphics
{
	public partial struct Color
	{
		readonly int argb;
		public Color (int argb) { this.argb = argb; }
		public Color (byte r, byte g, byte b) : this (r, g, b, 255) { }
		public Color (byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
		public byte A => (byte) (argb >> 24);
		public byte R => (byte) (argb >> 16);
		public byte G => (byte) (argb >> 8);
		public byte B => (byte) argb;
		public int ToArgb () => argb;
		public static implicit operator int (Color c) => c.argb;
		public static Color Transparent => new Color (0);
		public static Color Black => new Color (unchecked ((int) 0xFF000000));
		public static Color White => new Color (unchecked ((int) 0xFFFFFFFF));
		public static Color Red => new Color (unchecked ((int) 0xFFFF0000));
		public static Color Gray => new Color (unchecked ((int) 0xFF888888));
		/// <summary>
		/// Colour names such as "red" are not read here, and the '#' is optional, unlike Android.
		/// </summary>
		public static Color ParseColor (string colorString) => new Color (unchecked ((int) System.Convert.ToUInt32 (colorString.TrimStart ('#').PadLeft (8, 'F'), 16)));
	}
}
