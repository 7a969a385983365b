/*
 * Binds the Java record class Favorite, which holds a long id, two strings and a boolean, so that
 * C# code can build, read and copy instances through JNI. The constructor and Copy both turn
 * managed strings into JNI local references, pass all four values in the order given by the
 * signature, and free those references in a finally block. Getters call Java non-virtually through
 * the shared _members table. Object and string results are wrapped or converted from local
 * references that the wrapper then owns.
 */
namespace AE.Selvelia.News.DB;

using System;

using Android.Runtime;

using Java.Interop;

using JObject = Java.Lang.Object;

[global::Android.Runtime.Register("ae/selvelia/news/db/Favorite", DoNotGenerateAcw = true)]
public sealed partial class Favorite : JObject {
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
	/// Single lookup table for every Java member of this class. Each method string below must match
	/// its Java name and signature exactly, or the lookup fails at call time.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/Favorite", typeof (Favorite));

	internal Favorite (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Z)V", "")]
	public unsafe Favorite (long id, string? channelId, string? userId, bool notify) : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
	{
		// Skips creation when a Java object is already attached, so the runtime's own activation
		// path does not get a second Java instance.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// NewString makes a JNI local reference for each string. These are deleted in the finally
		// block even if construction throws. Deleting a local reference does not free a Java
		// string that the new object still references.
		IntPtr native_channelId = JNIEnv.NewString (channelId);
		IntPtr native_userId = JNIEnv.NewString (userId);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// Argument order follows "(JLjava/lang/String;Ljava/lang/String;Z)V": the long id,
			// then the channel and user strings, then the boolean notify.
			__args [0] = new JniArgumentValue (id);
			__args [1] = new JniArgumentValue (native_channelId);
			__args [2] = new JniArgumentValue (native_userId);
			__args [3] = new JniArgumentValue (notify);
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;Z)V", ((object) this).GetType (), __args);
			// The new object arrives as a local reference. SetHandle takes ownership of it before
			// FinishCreateInstance runs the Java constructor.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;Z)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_channelId);
			JNIEnv.DeleteLocalRef (native_userId);
		}
	}

	public unsafe string ChannelId {
		[global::Android.Runtime.Register ("getChannelId", "()Ljava/lang/String;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getChannelId.()Ljava/lang/String;", this, null);
			// GetString copies the Java string into a managed string and releases the local
			// reference; the nullable annotation on the property does not guard against a null
			// result from Java.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe long Id {
		[global::Android.Runtime.Register ("getId", "()J", "")]
		get {
			// A primitive long comes back by value, so there is no reference to release.
			return _members.InstanceMethods.InvokeNonvirtualInt64Method ("getId.()J", this, null);
		}
	}

	public unsafe bool Notify {
		[global::Android.Runtime.Register ("getNotify", "()Z", "")]
		get {
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getNotify.()Z", this, null);
		}
	}

	public unsafe string UserId {
		[global::Android.Runtime.Register ("getUserId", "()Ljava/lang/String;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getUserId.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Component1 through Component4 have the same JNI return types as Id, ChannelId, UserId and
	/// Notify, but they call separate Java methods.
	/// </summary>
	[global::Android.Runtime.Register ("component1", "()J", "")]
	public unsafe long Component1 ()
	{
		return _members.InstanceMethods.InvokeNonvirtualInt64Method ("component1.()J", this, null);
	}

	[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
	public unsafe string Component2 ()
	{
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component2.()Ljava/lang/String;", this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
	public unsafe string Component3 ()
	{
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component3.()Ljava/lang/String;", this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("component4", "()Z", "")]
	public unsafe bool Component4 ()
	{
		return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("component4.()Z", this, null);
	}

	/// <summary>
	/// Copy calls Java's copy on this instance with all four values and wraps the Favorite it
	/// returns as a separate managed object.
	/// </summary>
	[global::Android.Runtime.Register ("copy", "(JLjava/lang/String;Ljava/lang/String;Z)Lae/selvelia/news/db/Favorite;", "")]
	public unsafe AE.Selvelia.News.DB.Favorite Copy (long id, string? channelId, string? userId, bool notify)
	{
		// The string arguments are converted and released just as in the constructor, so each call
		// creates and frees two local references.
		IntPtr native_channelId = JNIEnv.NewString (channelId);
		IntPtr native_userId = JNIEnv.NewString (userId);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (id);
			__args [1] = new JniArgumentValue (native_channelId);
			__args [2] = new JniArgumentValue (native_userId);
			__args [3] = new JniArgumentValue (notify);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(JLjava/lang/String;Ljava/lang/String;Z)Lae/selvelia/news/db/Favorite;", this, __args);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Favorite> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_channelId);
			JNIEnv.DeleteLocalRef (native_userId);
		}
	}
}
