// Android host stand-in: com.bumptech.glide.load's Key and Transformation contracts.
using Android.Runtime;

namespace Bumptech.Glide.Load
{
	[Register ("com/bumptech/glide/load/Key", "", "Bumptech.Glide.Load.IKeyInvoker")]
	public partial interface IKey : IJavaObject { }

	[Register ("com/bumptech/glide/load/Transformation", "", "Bumptech.Glide.Load.ITransformationInvoker")]
	public partial interface ITransformation : IKey { }
}
