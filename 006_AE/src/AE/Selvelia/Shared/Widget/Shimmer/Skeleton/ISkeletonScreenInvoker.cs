/*
 * Lets managed code call Show and Hide on any Java object that implements SkeletonScreen, and lets
 * Java call them on managed implementations. For outgoing calls, the constructor checks the
 * object's class once and keeps a global reference to its runtime class. Each method ID is then
 * looked up lazily against that class. Incoming calls arrive through the static n_ handlers, which
 * find the managed peer for the Java reference and call its interface method. Dispose releases the
 * class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.Widget.Shimmer.Skeleton {
// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/interface[@name='SkeletonScreen']"
[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/SkeletonScreen", DoNotGenerateAcw=true)]
internal class ISkeletonScreenInvoker : global::Java.Lang.Object, global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen {
	static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/SkeletonScreen", typeof (ISkeletonScreenInvoker));

	/// <summary>
	/// Class reference for the interface itself; only Validate uses it.
	/// </summary>
	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Reports the object's actual runtime class, held in class_ref, rather than the interface.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	IntPtr class_ref;

	public static new AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen> (handle, transfer);
	}

	/// <summary>
	/// Runs before the base constructor takes the handle. An object that does not implement
	/// SkeletonScreen is therefore rejected with InvalidCastException before any wrapper owns it.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.shared.widget.shimmer.skeleton.SkeletonScreen"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// Deletes the global class reference and zeroes the field, so a repeated Dispose skips the
		// delete.
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public ISkeletonScreenInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a local reference, which is valid only within the current JNI
		// frame. It is promoted to a global reference that lasts as long as the wrapper, and then
		// the local one is freed.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Method IDs are cached per instance after the first lookup; zero means the lookup has not
	/// happened yet.
	/// </summary>
	IntPtr id_hide;
	static Delegate cb_hide;
#pragma warning disable 0169
	static Delegate GetHideHandler ()
	{
		// The delegate is created on the first request and reused for every later one.
		if (cb_hide == null)
			cb_hide = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Hide);
		return cb_hide;
	}

	static void n_Hide (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer is used because the reference belongs to the calling JNI frame, not to the
		// wrapper found here.
		global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Hide ();
	}
#pragma warning restore 0169

	IntPtr id_show;
	static Delegate cb_show;
#pragma warning disable 0169
	static Delegate GetShowHandler ()
	{
		if (cb_show == null)
			cb_show = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Show);
		return cb_show;
	}

	static void n_Show (IntPtr jnienv, IntPtr native__this)
	{
		global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Show ();
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/interface[@name='SkeletonScreen']/method[@name='hide' and count(parameter)=0]"
	public unsafe void Hide ()
	{
		// The ID is looked up against the runtime class in class_ref, so the call reaches that
		// class's hide implementation; Show follows the same pattern.
		if (id_hide == IntPtr.Zero)
			id_hide = JNIEnv.GetMethodID (class_ref, "hide", "()V");
		JNIEnv.CallVoidMethod (Handle, id_hide);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/interface[@name='SkeletonScreen']/method[@name='show' and count(parameter)=0]"
	public unsafe void Show ()
	{
		if (id_show == IntPtr.Zero)
			id_show = JNIEnv.GetMethodID (class_ref, "show", "()V");
		JNIEnv.CallVoidMethod (Handle, id_show);
	}

}
}
