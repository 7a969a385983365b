/*
 * Wraps a Java object that implements ClipView so managed code can call clipView on it. It also
 * serves as the entry point when Java calls clipView on a managed implementation. Construction
 * validates the handle and keeps a global reference to its runtime class. The clipView method ID
 * is looked up against that class on the first call and cached in an instance field. Dispose
 * deletes the class reference before handing off to the base class.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Runtime.CompilerServices;
using Object = Java.Lang.Object;

namespace Com.Zalderen.Gestures.Views.Interfaces
{
    [global::Android.Runtime.Register ("com/zalderen/gestures/views/interfaces/ClipView", DoNotGenerateAcw=true)]
	internal class IClipViewInvoker : global::Java.Lang.Object, global::Com.Zalderen.Gestures.Views.Interfaces.IClipView {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/views/interfaces/ClipView", typeof (IClipViewInvoker));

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
	/// Instance-owned global reference to the wrapped object's own class; ThresholdClass returns it
	/// and ClipView resolves its method ID against it.
	/// </summary>
	IntPtr class_ref;

	public static new IClipView GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IClipView> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		// Compares against the interface class, so a handle to any implementing Java class passes
		// and any other type raises InvalidCastException.
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.zalderen.gestures.views.interfaces.ClipView"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IClipViewInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// The class reference from GetObjectClass is local and would not outlive this call, so a
		// global copy is kept and the local one deleted.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	static Delegate cb_clipView_Landroid_graphics_RectF_F;
#pragma warning disable 0169
	static Delegate GetClipView_Landroid_graphics_RectF_FHandler ()
	{
		// Built lazily and kept in a static field, so every registration reuses one delegate
		// instead of creating a new one.
		if (cb_clipView_Landroid_graphics_RectF_F == null)
			cb_clipView_Landroid_graphics_RectF_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_ClipView_Landroid_graphics_RectF_F);
		return cb_clipView_Landroid_graphics_RectF_F;
	}

	static void n_ClipView_Landroid_graphics_RectF_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
	{
		global::Com.Zalderen.Gestures.Views.Interfaces.IClipView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IClipView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Android.Graphics.RectF p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.ClipView (p0, p1);
	}
#pragma warning restore 0169

	IntPtr id_clipView_Landroid_graphics_RectF_F;
	public unsafe void ClipView (global::Android.Graphics.RectF p0, float p1)
	{
		if (id_clipView_Landroid_graphics_RectF_F == IntPtr.Zero)
			id_clipView_Landroid_graphics_RectF_F = JNIEnv.GetMethodID (class_ref, "clipView", "(Landroid/graphics/RectF;F)V");
		// Two JNI argument slots: the RectF as an object handle, with null sent as a zero handle,
		// and the float as a JNI float value.
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		__args [1] = new JValue (p1);
		JNIEnv.CallVoidMethod (Handle, id_clipView_Landroid_graphics_RectF_F, __args);
	}

	}
}
