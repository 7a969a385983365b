/*
 * Binds the Java class ae/selvelia/news/db/DateConverter to a managed type so that C# code can
 * call its two conversion methods through JNI. Every member looks up Java methods through the
 * shared static _members table, which ties the Java class name to this type. A conversion packs
 * its single argument as a raw handle, calls the Java method non-virtually, and wraps the returned
 * local reference as a managed object.
 */
namespace AE.Selvelia.News.DB;

using System;

using Android.Runtime;

using Java.Interop;

using JObject = Java.Lang.Object;

[global::Android.Runtime.Register("ae/selvelia/news/db/DateConverter", DoNotGenerateAcw = true)]
public sealed partial class DateConverter : JObject {
	/// <summary>
	/// Handle to the Java class object, read from _members, so callers in this assembly can make
	/// raw JNI calls against the class.
	/// </summary>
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

	/// <summary>
	/// This one table is shared by all instances; method lookups go through it by
	/// name-plus-signature strings, so those strings must match the Java declarations exactly.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/DateConverter", typeof (DateConverter));

	internal DateConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe DateConverter () : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle means a Java object is already attached, for example when the runtime
		// builds the peer, so creating another one would orphan it.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// Allocation, handle adoption and the Java constructor call must happen in this order so
		// the managed peer owns the new object before any Java code can call back into it.
		JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	[global::Android.Runtime.Register ("dateToTimestamp", "(Ljava/util/Date;)Ljava/lang/Long;", "")]
	public unsafe global::Java.Lang.Long? DateToTimestamp (global::Java.Util.Date? date)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null date is passed as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((date == null) ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("dateToTimestamp.(Ljava/util/Date;)Ljava/lang/Long;", this, __args);
			// TransferLocalRef hands the JNI local reference to the wrapper so it is released
			// once; a zero result handle gives null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the argument's wrapper alive until the call returns, so its handle cannot be
			// collected while Java is still using it.
			GC.KeepAlive (date);
		}
	}

	[global::Android.Runtime.Register ("fromTimestamp", "(Ljava/lang/Long;)Ljava/util/Date;", "")]
	public unsafe global::Java.Util.Date? FromTimestamp (global::Java.Lang.Long? value)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fromTimestamp.(Ljava/lang/Long;)Ljava/util/Date;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (value);
		}
	}
}
