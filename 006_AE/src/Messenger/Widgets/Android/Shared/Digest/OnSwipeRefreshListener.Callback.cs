/*
 * Wraps a Java abstract class that has a string-key constructor and one method, onRefreshFinished.
 * C# subclasses override OnRefreshFinished. When Java calls onRefreshFinished on such an object,
 * the handler delegate finds the managed instance and calls the override. When Java hands over a
 * plain Java object of this class, the invoker subclass stands for it and forwards
 * OnRefreshFinished back to Java.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Messenger.Widgets.Android.Shared.Digest {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.digest']/class[@name='OnSwipeRefreshListener.Callback']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/digest/OnSwipeRefreshListener$Callback", DoNotGenerateAcw=true)]
	public abstract class OnSwipeRefreshListenerCallback : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/digest/OnSwipeRefreshListener$Callback", typeof (OnSwipeRefreshListenerCallback));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Used when wrapping an existing Java object; it neither creates one nor checks the
		/// handle.
		/// </summary>
		protected OnSwipeRefreshListenerCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.digest']/class[@name='OnSwipeRefreshListener.Callback']/constructor[@name='OnSwipeRefreshListener.Callback' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe OnSwipeRefreshListenerCallback (string key) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is a local reference that must be freed. The finally block frees it
			// even if construction throws.
			IntPtr native_key = JNIEnv.NewString (key);
			const string __id = "(Ljava/lang/String;)V";
			try {
				// One argument slot on the stack, matching the single String parameter in the
				// constructor signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		static Delegate cb_onRefreshFinished;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the delegate Java calls for onRefreshFinished on a managed subclass.
		/// </summary>
		static Delegate GetOnRefreshFinishedHandler ()
		{
			if (cb_onRefreshFinished == null)
				cb_onRefreshFinished = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRefreshFinished);
			return cb_onRefreshFinished;
		}

		static void n_OnRefreshFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback __this = global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRefreshFinished ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.digest']/class[@name='OnSwipeRefreshListener.Callback']/method[@name='onRefreshFinished' and count(parameter)=0]"
		[Register ("onRefreshFinished", "()V", "GetOnRefreshFinishedHandler")]
		public abstract void OnRefreshFinished ();

	}

	[global::Android.Runtime.Register ("ae/selvelia/shared/digest/OnSwipeRefreshListener$Callback", DoNotGenerateAcw=true)]
	internal class OnSwipeRefreshListenerCallbackInvoker : OnSwipeRefreshListenerCallback {

		/// <summary>
		/// Stands for a Java object of this class that has no C# subclass, so calls to it must go
		/// back to Java.
		/// </summary>
		public OnSwipeRefreshListenerCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/digest/OnSwipeRefreshListener$Callback", typeof (OnSwipeRefreshListenerCallbackInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("onRefreshFinished", "()V", "GetOnRefreshFinishedHandler")]
		public override unsafe void OnRefreshFinished ()
		{
			// The ID is the method name, a dot, then the JNI signature. InvokeAbstractVoidMethod
			// calls the Java implementation on this object's handle.
			const string __id = "onRefreshFinished.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

	}
}


#pragma warning restore 1591
