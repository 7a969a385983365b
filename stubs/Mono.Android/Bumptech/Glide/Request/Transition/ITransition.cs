// Android host stand-in: com.bumptech.glide.request.transition.Transition (how a loaded resource appears).
namespace Bumptech.Glide.Request.Transition
{
	public partial interface ITransition : Android.Runtime.IJavaObject { }
}
