using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.Utils.Paging
{
	/// <summary>
	/// Loads the page after a given one from the network. Its suspend load is bound on each
	/// implementation with the implementation's own page type, so the interface declares no member.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/utils/paging/RemoteMediator", "", "")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"TPage", })]
	public partial interface IRemoteMediator : IJavaObject, IJavaPeerable {
	}
}
