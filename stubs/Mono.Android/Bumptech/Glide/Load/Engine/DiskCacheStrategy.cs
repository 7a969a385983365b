// Android host stand-in: com.bumptech.glide.load.engine.DiskCacheStrategy (cache policies as named values).
namespace Bumptech.Glide.Load.Engine
{
	public sealed partial class DiskCacheStrategy : Java.Lang.Object
	{
		DiskCacheStrategy () { }
		public static DiskCacheStrategy All { get; } = new DiskCacheStrategy ();
		public static DiskCacheStrategy None { get; } = new DiskCacheStrategy ();
	}
}
