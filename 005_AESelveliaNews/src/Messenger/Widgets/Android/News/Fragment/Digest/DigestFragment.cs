/*
 * Lets managed code create a Java fragment and ask it to refresh, forwarding each call through JNI
 * to the Java class. A single peer-member table, keyed by the Java class name, resolves both
 * static and instance methods. NewInstance returns a managed wrapper around the Java object it
 * builds, and LayoutId and OnRefresh then invoke Java methods on that object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Messenger.Widgets.Android.News.Fragment.Digest {
	/// <summary>
	/// The news column of the Digest tab. The host creates it through NewInstance and asks it to
	/// refresh through OnSwipeRefreshListener.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/fragment/digest/DigestFragment", DoNotGenerateAcw=true)]
	public sealed class DigestFragment : global::AE.Selvelia.News.Fragment.BaseFragment, global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener {
		/// <summary>
		/// Every member below reads from this table, so base-class calls resolve against this Java
		/// type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("ae/selvelia/news/fragment/digest/DigestFragment", typeof (DigestFragment));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer says whether the wrapper
		/// takes over the handle.
		/// </summary>
		internal DigestFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		protected override unsafe int LayoutId {
			[global::Android.Runtime.Register ("getLayoutId", "()I", "")]
			get {
				// Calls the Java getLayoutId with no arguments and returns its int.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getLayoutId.()I", this, null);
			}
		}

		[global::Android.Runtime.Register ("newInstance", "(ILjava/lang/String;)Lae/selvelia/news/fragment/digest/DigestFragment;", "")]
		public static unsafe global::Messenger.Widgets.Android.News.Fragment.Digest.DigestFragment NewInstance (int userId, string backendUrl)
		{
			const string __id = "newInstance.(ILjava/lang/String;)Lae/selvelia/news/fragment/digest/DigestFragment;";
			// Its local reference is deleted in the finally block, even when the call throws.
			IntPtr native_backendUrl = global::Android.Runtime.JNIEnv.NewString (backendUrl);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (userId);
				__args [1] = new JniArgumentValue (native_backendUrl);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.News.Fragment.Digest.DigestFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_backendUrl);
			}
		}

		[global::Android.Runtime.Register ("onRefresh", "(Lae/selvelia/shared/digest/OnSwipeRefreshListener$Callback;)Z", "")]
		public unsafe bool OnRefresh (global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback callback)
		{
			const string __id = "onRefresh.(Lae/selvelia/shared/digest/OnSwipeRefreshListener$Callback;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback becomes a null Java reference.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			} finally {
				// Keeps the callback from being collected while Java still uses its handle.
				global::System.GC.KeepAlive (callback);
			}
		}
	}
}
