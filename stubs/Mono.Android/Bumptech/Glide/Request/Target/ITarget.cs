// Android host stand-in: com.bumptech.glide.request.target.Target (where a load is delivered).
namespace Bumptech.Glide.Request.Target
{
	public partial interface ITarget : Android.Runtime.IJavaObject { }
}
