/*
 * Binds the Java listener interface ae/selvelia/shared/digest/OnSwipeRefreshListener, whose single
 * method receives a callback object and returns a boolean.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Messenger.Widgets.Android.Shared.Digest
{
	[global::Android.Runtime.Register ("ae/selvelia/shared/digest/OnSwipeRefreshListener", "", "Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListenerInvoker")]
	public interface IOnSwipeRefreshListener : IJavaObject {

		/// <summary>
		/// The parameter maps the nested Java type OnSwipeRefreshListener$Callback to the managed
		/// class OnSwipeRefreshListenerCallback.
		/// </summary>
		[global::Android.Runtime.Register ("onRefresh", "(Lae/selvelia/shared/digest/OnSwipeRefreshListener$Callback;)Z", "GetOnRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_Handler:Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListenerInvoker, Messenger.Widgets.Android.Shared")]
		bool OnRefresh (global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback callback);
	}
}
