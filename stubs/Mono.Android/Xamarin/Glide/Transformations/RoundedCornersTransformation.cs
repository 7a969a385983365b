// Android host stand-in: the glide-transformations binding's RoundedCornersTransformation and BlurTransformation (kept as settings;
// the host draws no bitmaps).
using Bumptech.Glide.Load.Resource.Bitmap;

namespace Xamarin.Glide.Transformations
{
	public partial class RoundedCornersTransformation : BitmapTransformation
	{
		public enum CornerType { All, TopLeft, TopRight, BottomLeft, BottomRight, Top, Bottom, Left, Right }

		public RoundedCornersTransformation (int radius, int margin, CornerType cornerType) { Radius = radius; Margin = margin; Type = cornerType; }
		public int Radius { get; }
		public int Margin { get; }
		public CornerType Type { get; }
	}

	public partial class BlurTransformation : BitmapTransformation
	{
		public BlurTransformation (int radius) { Radius = radius; }
		public int Radius { get; }
	}
}
