// Android host stand-in: plain replacement of com.bumptech.glide.signature.ObjectKey (a cache key over an object).
using Bumptech.Glide.Load;

namespace Bumptech.Glide.Signature
{
	public sealed partial class ObjectKey : Java.Lang.Object, IKey
	{
		public ObjectKey (Java.Lang.Object obj) { Object = obj; }
		public Java.Lang.Object Object { get; }
	}
}
