/*
 * Bridges a Java listener interface whose single onRefresh method receives a callback object and
 * returns a boolean. C# classes implement IOnSwipeRefreshListener, and Java calls reach them
 * through the handler delegate. That delegate wraps both the listener and the callback handles in
 * managed objects, calls OnRefresh and returns its result. A Java listener with no C# class is
 * wrapped by the invoker, which calls onRefresh through a method ID cached against the object's
 * class.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Messenger.Widgets.Android.Shared.Digest {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='OnSwipeRefreshListener']"
	[Register ("ae/selvelia/shared/digest/OnSwipeRefreshListener", "", "Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListenerInvoker")]
	public partial interface IOnSwipeRefreshListener : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='OnSwipeRefreshListener']/method[@name='onRefresh' and count(parameter)=1 and parameter[1][@type='ae.selvelia.shared.digest.OnSwipeRefreshListener.Callback']]"
		[Register ("onRefresh", "(Lae/selvelia/shared/digest/OnSwipeRefreshListener$Callback;)Z", "GetOnRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_Handler:Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListenerInvoker, Messenger.Widgets.Android.Shared")]
		bool OnRefresh (global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback callback);

	}

	[global::Android.Runtime.RegisterAttribute ("ae/selvelia/shared/digest/OnSwipeRefreshListener", DoNotGenerateAcw=true)]
	internal class IOnSwipeRefreshListenerInvoker : global::Java.Lang.Object, global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/digest/OnSwipeRefreshListener", typeof (IOnSwipeRefreshListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's own class. It is owned by this invoker, created
		/// in the constructor and deleted in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException, naming the object's actual Java class, when the handle
			// does not implement the listener interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.shared.digest.OnSwipeRefreshListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnSwipeRefreshListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one for later GetMethodID calls,
			// then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_;
#pragma warning disable 0169
		static Delegate GetOnRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_Handler ()
		{
			// The delegate takes three pointers and returns a bool. The pointers are the JNI
			// environment, the listener and the callback.
			if (cb_onRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_ == null)
				cb_onRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_);
			return cb_onRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_;
		}

		static bool n_OnRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener __this = global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The callback handle is wrapped without taking ownership, since that reference
			// belongs to the Java caller.
			global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback callback = global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnRefresh (callback);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_onRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_;
		public unsafe bool OnRefresh (global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback callback)
		{
			// The method ID is looked up on first use and reused for this invoker's later calls.
			if (id_onRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_ == IntPtr.Zero)
				id_onRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_ = JNIEnv.GetMethodID (class_ref, "onRefresh", "(Lae/selvelia/shared/digest/OnSwipeRefreshListener$Callback;)Z");
			JValue* __args = stackalloc JValue [1];
			// A null callback is passed to Java as a null reference. Otherwise its existing handle
			// is passed without creating a new reference.
			__args [0] = new JValue (callback == null ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
			// The boolean from Java is returned unchanged.
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_onRefresh_Lae_selvelia_shared_digest_OnSwipeRefreshListener_Callback_, __args);
			return __ret;
		}

	}

}


#pragma warning restore 1591
