/*
 * Wraps a Java object that implements GestureView so managed code can read its controller. It also
 * answers Java's getController calls on managed implementations. The constructor validates the
 * handle against the interface and keeps a global reference to the object's class, which Dispose
 * later releases. The Controller getter looks up the getController method ID against that class on
 * first use and wraps the returned Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Runtime.CompilerServices;
using Object = Java.Lang.Object;

namespace Com.Zalderen.Gestures.Views.Interfaces
{
	[global::Android.Runtime.Register ("com/zalderen/gestures/views/interfaces/GestureView", DoNotGenerateAcw=true)]
	internal class IGestureViewInvoker : global::Java.Lang.Object, global::Com.Zalderen.Gestures.Views.Interfaces.IGestureView {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/views/interfaces/GestureView", typeof (IGestureViewInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	IntPtr class_ref;

	public static new IGestureView GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IGestureView> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.zalderen.gestures.views.interfaces.GestureView"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IGestureViewInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a short-lived local reference; the global copy kept here is what
		// the cached method ID lookup relies on.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	static Delegate cb_getController;
#pragma warning disable 0169
	static Delegate GetGetControllerHandler ()
	{
		if (cb_getController == null)
			cb_getController = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetController);
		return cb_getController;
	}

	static IntPtr n_GetController (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Zalderen.Gestures.Views.Interfaces.IGestureView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IGestureView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Returns a fresh local JNI handle for the managed controller, which is the form a JNI
		// method result must take.
		return JNIEnv.ToLocalJniHandle ( __this.Controller);
	}
#pragma warning restore 0169

	IntPtr id_getController;
	public unsafe global::Com.Zalderen.Gestures.GestureController Controller {
		get {
			// The method ID is resolved once per instance and reused on later reads.
			if (id_getController == IntPtr.Zero)
				id_getController = JNIEnv.GetMethodID (class_ref, "getController", "()Lcom/zalderen/gestures/GestureController;");
			// TransferLocalRef passes ownership of the local reference from CallObjectMethod to
			// the wrapper, so it is not released separately here.
			return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.GestureController> (JNIEnv.CallObjectMethod (Handle, id_getController), JniHandleOwnership.TransferLocalRef);
		}
	}
	}
}
