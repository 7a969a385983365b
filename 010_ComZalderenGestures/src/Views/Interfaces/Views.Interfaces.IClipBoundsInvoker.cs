/*
 * Wraps a Java object that implements ClipBounds so managed code can call it, and receives calls
 * when Java invokes clipBounds on a managed implementation. The constructor checks the handle's
 * type and keeps a global reference to the object's runtime class. ClipBounds resolves its method
 * ID against that class on first use, and Dispose releases the class reference. The static handler
 * creates its delegate once; that delegate turns raw JNI pointers back into managed objects before
 * it calls the implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Runtime.CompilerServices;
using Object = Java.Lang.Object;

namespace Com.Zalderen.Gestures.Views.Interfaces
{
    [global::Android.Runtime.Register ("com/zalderen/gestures/views/interfaces/ClipBounds", DoNotGenerateAcw=true)]
	internal class IClipBoundsInvoker : global::Java.Lang.Object, global::Com.Zalderen.Gestures.Views.Interfaces.IClipBounds {

		/// <summary>
		/// Keyed to the interface name rather than the wrapped object's class; Validate uses this
		/// class reference to test the handle.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/views/interfaces/ClipBounds", typeof (IClipBoundsInvoker));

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

	/// <summary>
	/// Global reference to the wrapped object's concrete class, owned by this instance and freed in
	/// Dispose.
	/// </summary>
	IntPtr class_ref;

	public static new IClipBounds GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IClipBounds> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		// Throws before the base constructor can store a handle whose object does not implement
		// the interface.
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.zalderen.gestures.views.interfaces.ClipBounds"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		// Clearing the field stops a repeated Dispose from deleting the same global reference
		// twice.
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IClipBoundsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass yields a local reference that dies with the current JNI frame, so it is
		// promoted to a global one and the local copy is released at once.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	static Delegate cb_clipBounds_Landroid_graphics_RectF_;
#pragma warning disable 0169
	static Delegate GetClipBounds_Landroid_graphics_RectF_Handler ()
	{
		if (cb_clipBounds_Landroid_graphics_RectF_ == null)
			cb_clipBounds_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ClipBounds_Landroid_graphics_RectF_);
		return cb_clipBounds_Landroid_graphics_RectF_;
	}

	static void n_ClipBounds_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Zalderen.Gestures.Views.Interfaces.IClipBounds __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IClipBounds> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Android.Graphics.RectF p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.ClipBounds (p0);
	}
#pragma warning restore 0169

	IntPtr id_clipBounds_Landroid_graphics_RectF_;
	public unsafe void ClipBounds (global::Android.Graphics.RectF p0)
	{
		if (id_clipBounds_Landroid_graphics_RectF_ == IntPtr.Zero)
			id_clipBounds_Landroid_graphics_RectF_ = JNIEnv.GetMethodID (class_ref, "clipBounds", "(Landroid/graphics/RectF;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		JNIEnv.CallVoidMethod (Handle, id_clipBounds_Landroid_graphics_RectF_, __args);
	}

	}
}
