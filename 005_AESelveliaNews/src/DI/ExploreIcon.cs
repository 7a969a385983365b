/*
 * Binds the Java class ExploreIcon, which pairs a required int drawable id with an optional boxed
 * Integer tooltip id, so that C# code can create, read and copy it through JNI. The constructor
 * and Copy both pass the int directly and the Integer as an object handle, using zero for null.
 * Each then keeps the Integer wrapper alive until the Java call returns. Getters call Java
 * non-virtually through the shared _members table.
 */
namespace AE.Selvelia.News.DI;

using System;

using Android.Runtime;

using Java.Interop;

using JObject = Java.Lang.Object;

[global::Android.Runtime.Register("ae/selvelia/news/di/ExploreIcon", DoNotGenerateAcw = true)]
public sealed partial class ExploreIcon : JObject {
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
	/// Lookup table shared by all instances; the name-plus-signature strings below must match the
	/// Java declarations.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/di/ExploreIcon", typeof (ExploreIcon));

	internal ExploreIcon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "(ILjava/lang/Integer;)V", "")]
	public unsafe ExploreIcon (int drawableRes, global::Java.Lang.Integer? tooltipRes) : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
	{
		// Returns early when a Java object is already attached, so no duplicate Java instance is
		// created.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The primitive int is passed by value and cannot be null. The tooltip is a
			// java.lang.Integer object, so its absence can be expressed.
			__args [0] = new JniArgumentValue (drawableRes);
			// A null tooltip becomes a zero handle, which Java receives as null. For example,
			// ExploreIcon(x, null) passes (x, 0).
			__args [1] = new JniArgumentValue ((tooltipRes == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tooltipRes).Handle);
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/Integer;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/Integer;)V", this, __args);
		} finally {
			// Prevents the Integer wrapper from being collected while Java still reads its handle
			// during construction.
			GC.KeepAlive (tooltipRes);
		}
	}

	public unsafe int DrawableRes {
		[global::Android.Runtime.Register ("getDrawableRes", "()I", "")]
		get {
			// Returns the int by value straight from the JNI call.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getDrawableRes.()I", this, null);
		}
	}

	public unsafe global::Java.Lang.Integer? TooltipRes {
		[global::Android.Runtime.Register ("getTooltipRes", "()Ljava/lang/Integer;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTooltipRes.()Ljava/lang/Integer;", this, null);
			// A zero handle from Java yields null here, so callers must handle a missing tooltip.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("component1", "()I", "")]
	public unsafe int Component1 ()
	{
		// Component1 and Component2 share the JNI return types of DrawableRes and TooltipRes but
		// call distinct Java methods.
		return _members.InstanceMethods.InvokeNonvirtualInt32Method ("component1.()I", this, null);
	}

	[global::Android.Runtime.Register ("component2", "()Ljava/lang/Integer;", "")]
	public unsafe global::Java.Lang.Integer? Component2 ()
	{
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component2.()Ljava/lang/Integer;", this, null);
		return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Copy invokes Java's copy on this instance and wraps the returned ExploreIcon as its own
	/// managed object. Arguments are packed as in the constructor.
	/// </summary>
	[global::Android.Runtime.Register ("copy", "(ILjava/lang/Integer;)Lae/selvelia/news/di/ExploreIcon;", "")]
	public unsafe AE.Selvelia.News.DI.ExploreIcon Copy (int drawableRes, global::Java.Lang.Integer? tooltipRes)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (drawableRes);
			__args [1] = new JniArgumentValue ((tooltipRes == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tooltipRes).Handle);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(ILjava/lang/Integer;)Lae/selvelia/news/di/ExploreIcon;", this, __args);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DI.ExploreIcon> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (tooltipRes);
		}
	}
}
