/*
 * Lets a C# event handler serve as a Java OnSwipeRefreshListener. The implementor is a
 * Java-visible object whose onRefresh packs the callback into SwipeRefreshEventArgs, raises
 * Handler with the stored sender, and returns the Handled flag.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Messenger.Widgets.Android.Shared.Digest {
	public class SwipeRefreshEventArgs : global::System.EventArgs {

				public SwipeRefreshEventArgs (bool handled, global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback callback)
				{
					this.handled = handled;
					this.callback = callback;
				}
		bool handled;
		public	bool Handled {
			get {
				return handled;
			}
			set {
				handled = value;
			}
		}

		Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback callback;
		public Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback Callback {
			get {
				return callback;
			}
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='OnSwipeRefreshListener']"
	[global::Android.Runtime.RegisterAttribute ("mono/ae/selvelia/shared/digest/OnSwipeRefreshListenerImplementor")]
	internal sealed class IOnSwipeRefreshListenerImplementor : global::Java.Lang.Object, IOnSwipeRefreshListener {
		object sender;

		public global::System.EventHandler<global::Messenger.Widgets.Android.Shared.Digest.SwipeRefreshEventArgs> Handler;

		public IOnSwipeRefreshListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/ae/selvelia/shared/digest/OnSwipeRefreshListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public bool OnRefresh (global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback callback)
		{
				var __h = Handler;
				// With no handler attached, the refresh is reported as not handled (false).
				if (__h == null)
					return false;
				// Handled starts as true, so a handler that leaves it alone reports the refresh as
				// handled. Setting e.Handled to false makes onRefresh return false.
				var __e = new global::Messenger.Widgets.Android.Shared.Digest.SwipeRefreshEventArgs (true, callback);
				__h (sender, __e);
				return __e.Handled;
		}

		/// <summary>
		/// True when Handler is null, that is, when every handler has been removed.
		/// </summary>
		internal static bool __IsEmpty (IOnSwipeRefreshListenerImplementor value)
		{
				return value.Handler == null;
		}
	}
}


#pragma warning restore 1591
