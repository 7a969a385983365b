// Android host stand-in: makes IJavaPeerable (JniPeerMembers.cs) an IJavaObject too, so a binding
// interface that names both (IJavaObject, IJavaPeerable) has one Handle, not two ambiguous ones.
namespace Java.Interop
{
	public partial interface IJavaPeerable : Android.Runtime.IJavaObject
	{
	}
}
