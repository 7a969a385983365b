// Android host stand-in: com.bumptech.glide.load.resource.bitmap's transformations (CircleCrop, RoundedCorners, CenterCrop, FitCenter); they only say what they are.
using Bumptech.Glide.Load;

namespace Bumptech.Glide.Load.Resource.Bitmap
{
	public abstract partial class BitmapTransformation : Java.Lang.Object, ITransformation { }
	public partial class CircleCrop : BitmapTransformation { }
	public partial class CenterCrop : BitmapTransformation { }
	public partial class FitCenter : BitmapTransformation { }
	public sealed partial class RoundedCorners : BitmapTransformation
	{
		public RoundedCorners (int roundingRadius) { RoundingRadius = roundingRadius; }
		public int RoundingRadius { get; }
	}
}
