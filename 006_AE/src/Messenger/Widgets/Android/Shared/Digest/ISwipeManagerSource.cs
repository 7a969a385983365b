/*
 * Binds the Java interface ae/selvelia/shared/digest/SwipeManagerSource, which reports whether a
 * refresh is running and exposes its list of swipe refresh listeners.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Messenger.Widgets.Android.Shared.Digest
{
	[global::Android.Runtime.Register ("ae/selvelia/shared/digest/SwipeManagerSource", "", "Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSourceInvoker")]
	public interface ISwipeManagerSource : IJavaObject {

		bool IsRefreshing {
			[global::Android.Runtime.Register ("isRefreshing", "()Z", "GetIsRefreshingHandler:Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSourceInvoker, Messenger.Widgets.Android.Shared")]
			get;
		}

		/// <summary>
		/// Marshalled from java.util.List with IOnSwipeRefreshListener elements; a C#
		/// implementation must supply this list when Java calls getOnSwipeRefreshListeners.
		/// </summary>
		global::System.Collections.Generic.IList<global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener> OnSwipeRefreshListeners {
			[global::Android.Runtime.Register ("getOnSwipeRefreshListeners", "()Ljava/util/List;", "GetGetOnSwipeRefreshListenersHandler:Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSourceInvoker, Messenger.Widgets.Android.Shared")]
			get;
		}
	}
}
