/*
 * Exposes a Java MutableLiveData subclass to .NET. Every member forwards through one shared JNI
 * peer cache to the Java implementation. The parameterless constructor creates the Java object.
 * Call invokes Java's call with no arguments, and Observe and SetValue pass their arguments on to
 * the Java methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Arch
{
    [global::Android.Runtime.Register ("ae/selvelia/sport/arch/SingleLiveEvent", DoNotGenerateAcw=true)]
    [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
    public sealed class SingleLiveEvent : global::AndroidX.Lifecycle.MutableLiveData {
	static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/arch/SingleLiveEvent", typeof (SingleLiveEvent));

	internal static new IntPtr class_ref {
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

	// Only wraps an existing Java reference. The transfer value decides who owns it.
	internal SingleLiveEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe SingleLiveEvent ()
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Skips creation when a Java peer is already attached to this object.
		if (Handle != IntPtr.Zero)
			return;

		// The Java constructor takes no arguments, so no argument array is passed to either step.
		var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	[global::Android.Runtime.Register ("call", "()V", "")]
	public unsafe void Call ()
	{
		const string __id = "call.()V";
		// The call is nonvirtual, so it always runs this class's own Java call method. That fits
		// because the class is sealed.
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
	}

	[global::Android.Runtime.Register ("observe", "(Landroidx/lifecycle/LifecycleOwner;Landroidx/lifecycle/Observer;)V", "")]
	public override unsafe void Observe (global::AndroidX.Lifecycle.ILifecycleOwner owner, global::AndroidX.Lifecycle.IObserver observer)
	{
		const string __id = "observe.(Landroidx/lifecycle/LifecycleOwner;Landroidx/lifecycle/Observer;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null owner or observer becomes a null JNI reference. What follows from that is up
			// to the Java method.
			__args [0] = new JniArgumentValue ((owner == null) ? IntPtr.Zero : ((global::Java.Lang.Object) owner).Handle);
			__args [1] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
			// Dispatches virtually, so the Java override of observe runs.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			// Keeps both arguments reachable until the JNI call has finished with their raw
			// handles.
			global::System.GC.KeepAlive (owner);
			global::System.GC.KeepAlive (observer);
		}
	}

	[global::Android.Runtime.Register ("setValue", "(Ljava/lang/Object;)V", "")]
	public override unsafe void SetValue (global::Java.Lang.Object? t)
	{
		const string __id = "setValue.(Ljava/lang/Object;)V";
		// Makes a local reference for the value; a null value gives a null reference. It is
		// deleted in the finally block once the call returns.
		IntPtr native_t = JNIEnv.ToLocalJniHandle (t);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_t);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_t);
			GC.KeepAlive (t);
		}
	}

    }
}
