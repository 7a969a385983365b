/*
 * Exposes the Java MessagePacker class from org.msgpack.core to C#, so managed code can write
 * MessagePack values through a Java packer object and managed subclasses can override its methods.
 * Each public member converts its arguments into JNI values and calls the Java method with the
 * same name and signature through the shared _members table. It then wraps the Java result back
 * into a managed object. Calls from Java come in the other way: the handler getters named in each
 * Register attribute supply delegates to static n_ methods, which find the managed peer and call
 * the virtual member, so a subclass override receives the call. Byte arrays are copied in both
 * directions around each call, so that writes by either side reach the other side's copy. The
 * Pack, AddPayload and WritePayload members return a MessagePacker, so calls can be chained on the
 * result.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Math;
using Org.Msgpack.Core;
using Org.Msgpack.Core.Buffer;

namespace Org.Msgpack.Core
{
	/// <summary>
	/// DoNotGenerateAcw = true binds this managed type to the existing Java class named in the
	/// attribute rather than producing a separate Java wrapper class; ICloseable and IFlushable are
	/// met by Close and Flush below.
	/// </summary>
	[global::Android.Runtime.Register("org/msgpack/core/MessagePacker", DoNotGenerateAcw = true)]
	public class MessagePacker : global::Java.Lang.Object, global::Java.IO.ICloseable, global::Java.IO.IFlushable
	{
		/// <summary>
		/// Per-type member table built from the JNI class name and this managed type. Every
		/// constructor, method call and field access below looks up its Java member here by an id
		/// string of the form "name.signature", so each id must match the Java declaration exactly
		/// or the lookup fails at run time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/msgpack/core/MessagePacker", typeof (MessagePacker));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the member table; `new` hides the base
		/// member of the same name so this type reports its own class rather than
		/// java.lang.Object's.
		/// </summary>
		internal static new IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this type's member table, so calls the base makes
		/// resolve against the MessagePacker class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class to the base class, from the same handle class_ref
		/// returns.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type that the member table was created for; a subclass still gets
		/// MessagePacker here because _members is static and fixed to typeof(MessagePacker).
		/// </summary>
		protected override global::System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer tells the base whether this wrapper
		/// takes over the JNI reference or only borrows it.
		/// </summary>
		protected MessagePacker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java packer from an output (p0) and a configuration (p1); the signature
		/// string must match the Java constructor taking MessageBufferOutput and
		/// MessagePack$PackerConfig, in that order.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lorg/msgpack/core/buffer/MessageBufferOutput;Lorg/msgpack/core/MessagePack$PackerConfig;)V", "")]
		protected unsafe MessagePacker (global::Org.Msgpack.Core.Buffer.IMessageBufferOutput p0, global::Org.Msgpack.Core.MessagePack.PackerConfig p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached to this object, so creating
			// a second Java instance must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two argument slots on the stack, one per constructor parameter; they live only
				// for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is passed as a null JNI reference (IntPtr.Zero); otherwise the
				// cast to Java.Lang.Object requires p0 to be a Java-backed object and its handle
				// is passed.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Creation is split in two: StartCreateInstance makes the Java object for
				// GetType(), which is the runtime type and may be a managed subclass, and returns
				// a local reference to it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/msgpack/core/buffer/MessageBufferOutput;Lorg/msgpack/core/MessagePack$PackerConfig;)V", GetType (), __args);
				// SetHandle links this managed object to the new Java object and takes over the
				// local reference, and only then does FinishCreateInstance run with the same
				// signature and arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/msgpack/core/buffer/MessageBufferOutput;Lorg/msgpack/core/MessagePack$PackerConfig;)V", this, __args);
			} finally {
				// KeepAlive keeps p0 and p1 reachable up to this point, so the garbage collector
				// can't collect their wrappers while their raw handles sit in __args.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java's getTotalWrittenBytes callback; holding it in a static field
		/// keeps it reachable for as long as Java may call through it.
		/// </summary>
		static Delegate cb_getTotalWrittenBytes;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of TotalWrittenBytes; it builds the delegate on first
		/// call and returns the same instance on every later call.
		/// </summary>
		static Delegate GetGetTotalWrittenBytesHandler ()
		{
			if (cb_getTotalWrittenBytes == null)
				cb_getTotalWrittenBytes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTotalWrittenBytes);
			return cb_getTotalWrittenBytes;
		}

		/// <summary>
		/// Runs when Java calls getTotalWrittenBytes on an object that has a managed peer: it finds
		/// the peer without taking over the borrowed reference and returns the property, so a
		/// subclass override supplies the value.
		/// </summary>
		static long n_GetTotalWrittenBytes (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TotalWrittenBytes;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java's getTotalWrittenBytes(); the JNI long ("J") maps straight to a C# long, so
		/// the result needs no conversion.
		/// </summary>
		public virtual unsafe long TotalWrittenBytes {
			[Register ("getTotalWrittenBytes", "()J", "GetGetTotalWrittenBytesHandler")]
			get {
				const string __id = "getTotalWrittenBytes.()J";
				// No parameters, so null is passed in place of an argument array.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for Java's addPayload(byte[]) callback, kept reachable by the static
		/// field.
		/// </summary>
		static Delegate cb_addPayload_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_AddPayload_arrayB once and reuses it after that.
		/// </summary>
		static Delegate GetAddPayload_arrayBHandler ()
		{
			if (cb_addPayload_arrayB == null)
				cb_addPayload_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddPayload_arrayB);
			return cb_addPayload_arrayB;
		}

		/// <summary>
		/// Java-to-managed path for addPayload(byte[]): the peer is found, the Java array is read
		/// into a managed array, and the virtual AddPayload runs on that copy.
		/// </summary>
		static IntPtr n_AddPayload_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray makes a managed copy of the Java byte array without taking over its
			// reference.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// ToLocalJniHandle turns the managed result into a local reference that Java receives
			// as the return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddPayload (p0));
			// Changes a managed override made to the copy are written back into the Java array; a
			// null array has nothing to write back.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a byte array to Java's addPayload(byte[]) and wraps the returned packer.
		/// </summary>
		[Register ("addPayload", "([B)Lorg/msgpack/core/MessagePacker;", "GetAddPayload_arrayBHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker AddPayload (byte[] p0)
		{
			const string __id = "addPayload.([B)Lorg/msgpack/core/MessagePacker;";
			// NewArray copies the whole managed array into a new Java byte array, so Java works on
			// that copy and not on p0 itself.
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, so it is not
				// deleted here.
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Whether the call returned or threw, the Java array's contents are copied back
				// into p0 and its local reference released; both steps are skipped when p0 is
				// null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until the copy back has finished.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java's addPayload(byte[], int, int) callback.
		/// </summary>
		static Delegate cb_addPayload_arrayBII;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_AddPayload_arrayBII once and reuses it after that.
		/// </summary>
		static Delegate GetAddPayload_arrayBIIHandler ()
		{
			if (cb_addPayload_arrayBII == null)
				cb_addPayload_arrayBII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_AddPayload_arrayBII);
			return cb_addPayload_arrayBII;
		}

		/// <summary>
		/// Same path as n_AddPayload_arrayB, with the two ints passed through unchanged to the
		/// three-argument AddPayload.
		/// </summary>
		static IntPtr n_AddPayload_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The whole Java array is copied, whatever range the two ints describe.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddPayload (p0, p1, p2));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes an array and two ints to Java's addPayload(byte[], int, int). The full array is
		/// copied both ways whatever p1 and p2 are: for a 4096-byte array with p1 = 0 and p2 = 16,
		/// all 4096 bytes go to Java before the call and all 4096 come back after it.
		/// </summary>
		[Register ("addPayload", "([BII)Lorg/msgpack/core/MessagePacker;", "GetAddPayload_arrayBIIHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker AddPayload (byte[] p0, int p1, int p2)
		{
			const string __id = "addPayload.([BII)Lorg/msgpack/core/MessagePacker;";
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				// Three slots, filled in the order of the signature ([BII): array, then p1, then
				// p2.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copy back and release happen even if Java threw, and only for a non-null p0.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java's clear() callback.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_Clear once and reuses it after that.
		/// </summary>
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Runs when Java calls clear() on an object with a managed peer and forwards the call to
		/// the virtual Clear.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's clear() with no arguments; there is no return value to convert.
		/// </summary>
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			const string __id = "clear.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's close() callback.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_Close once and reuses it after that.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Runs when Java calls close() on an object with a managed peer and forwards the call to
		/// the virtual Close.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Implements ICloseable.Close by calling Java's close(); there are no arguments and no
		/// result to convert.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			const string __id = "close.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's flush() callback.
		/// </summary>
		static Delegate cb_flush;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_Flush once and reuses it after that.
		/// </summary>
		static Delegate GetFlushHandler ()
		{
			if (cb_flush == null)
				cb_flush = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Flush);
			return cb_flush;
		}

		/// <summary>
		/// Runs when Java calls flush() on an object with a managed peer and forwards the call to
		/// the virtual Flush.
		/// </summary>
		static void n_Flush (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Flush ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Implements IFlushable.Flush by calling Java's flush(); there are no arguments and no
		/// result to convert.
		/// </summary>
		[Register ("flush", "()V", "GetFlushHandler")]
		public virtual unsafe void Flush ()
		{
			const string __id = "flush.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packArrayHeader(int) callback.
		/// </summary>
		static Delegate cb_packArrayHeader_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackArrayHeader_I once and reuses it after that.
		/// </summary>
		static Delegate GetPackArrayHeader_IHandler ()
		{
			if (cb_packArrayHeader_I == null)
				cb_packArrayHeader_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PackArrayHeader_I);
			return cb_packArrayHeader_I;
		}

		/// <summary>
		/// Runs when Java calls packArrayHeader on an object with a managed peer and returns the
		/// override's result as a local reference.
		/// </summary>
		static IntPtr n_PackArrayHeader_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackArrayHeader (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes p0 to Java's packArrayHeader as a JNI int ("I") and wraps the returned packer;
		/// this wrapper does no range check, so Java receives the value as given, negative numbers
		/// included.
		/// </summary>
		[Register ("packArrayHeader", "(I)Lorg/msgpack/core/MessagePacker;", "GetPackArrayHeader_IHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackArrayHeader (int p0)
		{
			const string __id = "packArrayHeader.(I)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packBigInteger callback.
		/// </summary>
		static Delegate cb_packBigInteger_Ljava_math_BigInteger_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackBigInteger_Ljava_math_BigInteger_ once and reuses it after
		/// that.
		/// </summary>
		static Delegate GetPackBigInteger_Ljava_math_BigInteger_Handler ()
		{
			if (cb_packBigInteger_Ljava_math_BigInteger_ == null)
				cb_packBigInteger_Ljava_math_BigInteger_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_PackBigInteger_Ljava_math_BigInteger_);
			return cb_packBigInteger_Ljava_math_BigInteger_;
		}

		/// <summary>
		/// Wraps the incoming Java BigInteger without taking over its reference before calling the
		/// virtual PackBigInteger.
		/// </summary>
		static IntPtr n_PackBigInteger_Ljava_math_BigInteger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Math.BigInteger p0 = global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackBigInteger (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes a Java.Math.BigInteger, not System.Numerics.BigInteger, because the value is
		/// passed to Java by its object handle.
		/// </summary>
		[Register ("packBigInteger", "(Ljava/math/BigInteger;)Lorg/msgpack/core/MessagePacker;", "GetPackBigInteger_Ljava_math_BigInteger_Handler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackBigInteger (global::Java.Math.BigInteger p0)
		{
			const string __id = "packBigInteger.(Ljava/math/BigInteger;)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is sent as a null JNI reference; otherwise the BigInteger's own
				// handle is passed.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0 reachable while its handle is in use by the call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java's packBinaryHeader(int) callback.
		/// </summary>
		static Delegate cb_packBinaryHeader_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackBinaryHeader_I once and reuses it after that.
		/// </summary>
		static Delegate GetPackBinaryHeader_IHandler ()
		{
			if (cb_packBinaryHeader_I == null)
				cb_packBinaryHeader_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PackBinaryHeader_I);
			return cb_packBinaryHeader_I;
		}

		/// <summary>
		/// Runs when Java calls packBinaryHeader on an object with a managed peer and returns the
		/// override's result as a local reference.
		/// </summary>
		static IntPtr n_PackBinaryHeader_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackBinaryHeader (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes p0 to Java's packBinaryHeader as a JNI int and wraps the returned packer; this
		/// wrapper does no check on the value.
		/// </summary>
		[Register ("packBinaryHeader", "(I)Lorg/msgpack/core/MessagePacker;", "GetPackBinaryHeader_IHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackBinaryHeader (int p0)
		{
			const string __id = "packBinaryHeader.(I)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packBoolean callback.
		/// </summary>
		static Delegate cb_packBoolean_Z;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackBoolean_Z once and reuses it after that.
		/// </summary>
		static Delegate GetPackBoolean_ZHandler ()
		{
			if (cb_packBoolean_Z == null)
				cb_packBoolean_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_PackBoolean_Z);
			return cb_packBoolean_Z;
		}

		/// <summary>
		/// Runs when Java calls packBoolean on an object with a managed peer and forwards the bool
		/// to the virtual PackBoolean.
		/// </summary>
		static IntPtr n_PackBoolean_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackBoolean (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// The C# bool is passed as a JNI boolean ("Z") to Java's packBoolean.
		/// </summary>
		[Register ("packBoolean", "(Z)Lorg/msgpack/core/MessagePacker;", "GetPackBoolean_ZHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackBoolean (bool p0)
		{
			const string __id = "packBoolean.(Z)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packByte callback.
		/// </summary>
		static Delegate cb_packByte_B;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackByte_B once and reuses it after that.
		/// </summary>
		static Delegate GetPackByte_BHandler ()
		{
			if (cb_packByte_B == null)
				cb_packByte_B = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, IntPtr>) n_PackByte_B);
			return cb_packByte_B;
		}

		/// <summary>
		/// Java's byte arrives as sbyte, so the range -128 to 127 is kept unchanged on the way in.
		/// </summary>
		static IntPtr n_PackByte_B (IntPtr jnienv, IntPtr native__this, sbyte p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackByte (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java's byte is signed, so the parameter is sbyte with range -128 to 127; a C# byte above
		/// 127 must be cast, and (sbyte)200 reaches Java as -56.
		/// </summary>
		[Register ("packByte", "(B)Lorg/msgpack/core/MessagePacker;", "GetPackByte_BHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackByte (sbyte p0)
		{
			const string __id = "packByte.(B)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packDouble callback.
		/// </summary>
		static Delegate cb_packDouble_D;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackDouble_D once and reuses it after that.
		/// </summary>
		static Delegate GetPackDouble_DHandler ()
		{
			if (cb_packDouble_D == null)
				cb_packDouble_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_PackDouble_D);
			return cb_packDouble_D;
		}

		/// <summary>
		/// Runs when Java calls packDouble on an object with a managed peer and forwards the double
		/// to the virtual PackDouble.
		/// </summary>
		static IntPtr n_PackDouble_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackDouble (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a 64-bit double ("D"); PackFloat is the separate call for a 32-bit value.
		/// </summary>
		[Register ("packDouble", "(D)Lorg/msgpack/core/MessagePacker;", "GetPackDouble_DHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackDouble (double p0)
		{
			const string __id = "packDouble.(D)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packExtensionTypeHeader callback.
		/// </summary>
		static Delegate cb_packExtensionTypeHeader_BI;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackExtensionTypeHeader_BI once and reuses it after that.
		/// </summary>
		static Delegate GetPackExtensionTypeHeader_BIHandler ()
		{
			if (cb_packExtensionTypeHeader_BI == null)
				cb_packExtensionTypeHeader_BI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, int, IntPtr>) n_PackExtensionTypeHeader_BI);
			return cb_packExtensionTypeHeader_BI;
		}

		/// <summary>
		/// Receives the signed byte and the int in signature order and passes them to the virtual
		/// PackExtensionTypeHeader in that order.
		/// </summary>
		static IntPtr n_PackExtensionTypeHeader_BI (IntPtr jnienv, IntPtr native__this, sbyte p0, int p1)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackExtensionTypeHeader (p0, p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a signed byte and an int to Java's packExtensionTypeHeader, matching its (BI)
		/// signature.
		/// </summary>
		[Register ("packExtensionTypeHeader", "(BI)Lorg/msgpack/core/MessagePacker;", "GetPackExtensionTypeHeader_BIHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackExtensionTypeHeader (sbyte p0, int p1)
		{
			const string __id = "packExtensionTypeHeader.(BI)Lorg/msgpack/core/MessagePacker;";
			try {
				// Two slots, filled in signature order: the byte first, then the int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packFloat callback.
		/// </summary>
		static Delegate cb_packFloat_F;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackFloat_F once and reuses it after that.
		/// </summary>
		static Delegate GetPackFloat_FHandler ()
		{
			if (cb_packFloat_F == null)
				cb_packFloat_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, IntPtr>) n_PackFloat_F);
			return cb_packFloat_F;
		}

		/// <summary>
		/// Runs when Java calls packFloat on an object with a managed peer and forwards the float
		/// to the virtual PackFloat.
		/// </summary>
		static IntPtr n_PackFloat_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackFloat (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a 32-bit float ("F"); a double argument won't convert to float implicitly in C#,
		/// so it needs a cast or PackDouble.
		/// </summary>
		[Register ("packFloat", "(F)Lorg/msgpack/core/MessagePacker;", "GetPackFloat_FHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackFloat (float p0)
		{
			const string __id = "packFloat.(F)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packInt callback.
		/// </summary>
		static Delegate cb_packInt_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackInt_I once and reuses it after that.
		/// </summary>
		static Delegate GetPackInt_IHandler ()
		{
			if (cb_packInt_I == null)
				cb_packInt_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PackInt_I);
			return cb_packInt_I;
		}

		/// <summary>
		/// Runs when Java calls packInt on an object with a managed peer and forwards the int to
		/// the virtual PackInt.
		/// </summary>
		static IntPtr n_PackInt_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackInt (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a 32-bit int ("I") to Java's packInt and wraps the returned packer.
		/// </summary>
		[Register ("packInt", "(I)Lorg/msgpack/core/MessagePacker;", "GetPackInt_IHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackInt (int p0)
		{
			const string __id = "packInt.(I)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packLong callback.
		/// </summary>
		static Delegate cb_packLong_J;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackLong_J once and reuses it after that.
		/// </summary>
		static Delegate GetPackLong_JHandler ()
		{
			if (cb_packLong_J == null)
				cb_packLong_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_PackLong_J);
			return cb_packLong_J;
		}

		/// <summary>
		/// Runs when Java calls packLong on an object with a managed peer and forwards the long to
		/// the virtual PackLong.
		/// </summary>
		static IntPtr n_PackLong_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackLong (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a 64-bit long ("J") to Java's packLong; values beyond the int range, such as
		/// 5000000000, need this method rather than PackInt.
		/// </summary>
		[Register ("packLong", "(J)Lorg/msgpack/core/MessagePacker;", "GetPackLong_JHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackLong (long p0)
		{
			const string __id = "packLong.(J)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packMapHeader callback.
		/// </summary>
		static Delegate cb_packMapHeader_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackMapHeader_I once and reuses it after that.
		/// </summary>
		static Delegate GetPackMapHeader_IHandler ()
		{
			if (cb_packMapHeader_I == null)
				cb_packMapHeader_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PackMapHeader_I);
			return cb_packMapHeader_I;
		}

		/// <summary>
		/// Runs when Java calls packMapHeader on an object with a managed peer and returns the
		/// override's result as a local reference.
		/// </summary>
		static IntPtr n_PackMapHeader_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackMapHeader (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes p0 to Java's packMapHeader as a JNI int and wraps the returned packer; this
		/// wrapper does no check on the value.
		/// </summary>
		[Register ("packMapHeader", "(I)Lorg/msgpack/core/MessagePacker;", "GetPackMapHeader_IHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackMapHeader (int p0)
		{
			const string __id = "packMapHeader.(I)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packNil callback.
		/// </summary>
		static Delegate cb_packNil;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackNil once and reuses it after that.
		/// </summary>
		static Delegate GetPackNilHandler ()
		{
			if (cb_packNil == null)
				cb_packNil = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_PackNil);
			return cb_packNil;
		}

		/// <summary>
		/// Runs when Java calls packNil on an object with a managed peer and returns the override's
		/// result as a local reference.
		/// </summary>
		static IntPtr n_PackNil (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackNil ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's packNil() with no arguments, so null replaces the argument array.
		/// </summary>
		[Register ("packNil", "()Lorg/msgpack/core/MessagePacker;", "GetPackNilHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackNil ()
		{
			const string __id = "packNil.()Lorg/msgpack/core/MessagePacker;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packRawStringHeader callback.
		/// </summary>
		static Delegate cb_packRawStringHeader_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackRawStringHeader_I once and reuses it after that.
		/// </summary>
		static Delegate GetPackRawStringHeader_IHandler ()
		{
			if (cb_packRawStringHeader_I == null)
				cb_packRawStringHeader_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PackRawStringHeader_I);
			return cb_packRawStringHeader_I;
		}

		/// <summary>
		/// Runs when Java calls packRawStringHeader on an object with a managed peer and returns
		/// the override's result as a local reference.
		/// </summary>
		static IntPtr n_PackRawStringHeader_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackRawStringHeader (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes p0 to Java's packRawStringHeader as a JNI int and wraps the returned packer; this
		/// wrapper does no check on the value.
		/// </summary>
		[Register ("packRawStringHeader", "(I)Lorg/msgpack/core/MessagePacker;", "GetPackRawStringHeader_IHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackRawStringHeader (int p0)
		{
			const string __id = "packRawStringHeader.(I)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packShort callback.
		/// </summary>
		static Delegate cb_packShort_S;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackShort_S once and reuses it after that.
		/// </summary>
		static Delegate GetPackShort_SHandler ()
		{
			if (cb_packShort_S == null)
				cb_packShort_S = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short, IntPtr>) n_PackShort_S);
			return cb_packShort_S;
		}

		/// <summary>
		/// Runs when Java calls packShort on an object with a managed peer and forwards the short
		/// to the virtual PackShort.
		/// </summary>
		static IntPtr n_PackShort_S (IntPtr jnienv, IntPtr native__this, short p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackShort (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a 16-bit short ("S") with range -32768 to 32767 to Java's packShort.
		/// </summary>
		[Register ("packShort", "(S)Lorg/msgpack/core/MessagePacker;", "GetPackShort_SHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackShort (short p0)
		{
			const string __id = "packShort.(S)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's packString callback.
		/// </summary>
		static Delegate cb_packString_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_PackString_Ljava_lang_String_ once and reuses it after that.
		/// </summary>
		static Delegate GetPackString_Ljava_lang_String_Handler ()
		{
			if (cb_packString_Ljava_lang_String_ == null)
				cb_packString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_PackString_Ljava_lang_String_);
			return cb_packString_Ljava_lang_String_;
		}

		static IntPtr n_PackString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString reads the Java string into a managed string without taking over the
			// borrowed reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PackString (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Converts p0 to a Java string and passes it to Java's packString; unlike the array
		/// methods, nothing is copied back, since Java strings can't be changed.
		/// </summary>
		[Register ("packString", "(Ljava/lang/String;)Lorg/msgpack/core/MessagePacker;", "GetPackString_Ljava_lang_String_Handler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker PackString (string p0)
		{
			const string __id = "packString.(Ljava/lang/String;)Lorg/msgpack/core/MessagePacker;";
			// NewString creates a Java string from p0 as a local reference owned by this method.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The string's local reference is released whether the call returned or threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java's reset callback.
		/// </summary>
		static Delegate cb_reset_Lorg_msgpack_core_buffer_MessageBufferOutput_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_Reset_Lorg_msgpack_core_buffer_MessageBufferOutput_ once and
		/// reuses it after that.
		/// </summary>
		static Delegate GetReset_Lorg_msgpack_core_buffer_MessageBufferOutput_Handler ()
		{
			if (cb_reset_Lorg_msgpack_core_buffer_MessageBufferOutput_ == null)
				cb_reset_Lorg_msgpack_core_buffer_MessageBufferOutput_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Reset_Lorg_msgpack_core_buffer_MessageBufferOutput_);
			return cb_reset_Lorg_msgpack_core_buffer_MessageBufferOutput_;
		}

		static IntPtr n_Reset_Lorg_msgpack_core_buffer_MessageBufferOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java output object as IMessageBufferOutput without taking over
			// its reference.
			global::Org.Msgpack.Core.Buffer.IMessageBufferOutput p0 = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.IMessageBufferOutput> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Reset (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a new output p0 to Java's reset and returns the MessageBufferOutput that the Java
		/// method returns, not a packer, so calls can't be chained on it.
		/// </summary>
		[Register ("reset", "(Lorg/msgpack/core/buffer/MessageBufferOutput;)Lorg/msgpack/core/buffer/MessageBufferOutput;", "GetReset_Lorg_msgpack_core_buffer_MessageBufferOutput_Handler")]
		public virtual unsafe global::Org.Msgpack.Core.Buffer.IMessageBufferOutput Reset (global::Org.Msgpack.Core.Buffer.IMessageBufferOutput p0)
		{
			const string __id = "reset.(Lorg/msgpack/core/buffer/MessageBufferOutput;)Lorg/msgpack/core/buffer/MessageBufferOutput;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as a null JNI reference; otherwise its handle is passed, which
				// requires a Java-backed object.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned reference is wrapped as IMessageBufferOutput, and the wrapper takes
				// over the local reference.
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.IMessageBufferOutput> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java's writePayload(byte[]) callback.
		/// </summary>
		static Delegate cb_writePayload_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_WritePayload_arrayB once and reuses it after that.
		/// </summary>
		static Delegate GetWritePayload_arrayBHandler ()
		{
			if (cb_writePayload_arrayB == null)
				cb_writePayload_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WritePayload_arrayB);
			return cb_writePayload_arrayB;
		}

		/// <summary>
		/// Same copy-in and copy-back path as n_AddPayload_arrayB, calling the virtual WritePayload
		/// instead.
		/// </summary>
		static IntPtr n_WritePayload_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WritePayload (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a byte array to Java's writePayload(byte[]) and wraps the returned packer.
		/// </summary>
		[Register ("writePayload", "([B)Lorg/msgpack/core/MessagePacker;", "GetWritePayload_arrayBHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker WritePayload (byte[] p0)
		{
			const string __id = "writePayload.([B)Lorg/msgpack/core/MessagePacker;";
			// NewArray copies p0 into a new Java byte array; Java works on that copy.
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Whether the call returned or threw, the Java array is copied back into p0 and
				// released; both steps are skipped when p0 is null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java's writePayload(byte[], int, int) callback.
		/// </summary>
		static Delegate cb_writePayload_arrayBII;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_WritePayload_arrayBII once and reuses it after that.
		/// </summary>
		static Delegate GetWritePayload_arrayBIIHandler ()
		{
			if (cb_writePayload_arrayBII == null)
				cb_writePayload_arrayBII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_WritePayload_arrayBII);
			return cb_writePayload_arrayBII;
		}

		/// <summary>
		/// Same as n_WritePayload_arrayB, passing the two ints through unchanged to the
		/// three-argument WritePayload.
		/// </summary>
		static IntPtr n_WritePayload_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Org.Msgpack.Core.MessagePacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WritePayload (p0, p1, p2));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes an array and two ints to Java's writePayload(byte[], int, int); as with
		/// AddPayload, the whole array is copied both ways whatever range p1 and p2 give.
		/// </summary>
		[Register ("writePayload", "([BII)Lorg/msgpack/core/MessagePacker;", "GetWritePayload_arrayBIIHandler")]
		public virtual unsafe global::Org.Msgpack.Core.MessagePacker WritePayload (byte[] p0, int p1, int p2)
		{
			const string __id = "writePayload.([BII)Lorg/msgpack/core/MessagePacker;";
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				// Three slots, filled in the order of the signature ([BII).
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Protected access, for subclasses, to the Java instance field "out": reads and writes
		/// touch the field directly, with no Java method call.
		/// </summary>
		[Register ("out")]
		protected global::Org.Msgpack.Core.Buffer.IMessageBufferOutput Out {
			get {
				const string __id = "out.Lorg/msgpack/core/buffer/MessageBufferOutput;";
				// GetObjectValue returns a new local reference to the field's current value.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// The wrapper takes over that local reference, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.IMessageBufferOutput> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "out.Lorg/msgpack/core/buffer/MessageBufferOutput;";
				// ToLocalJniHandle makes a temporary local reference to the Java object behind
				// value.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// Stores the reference into the Java field; the field then refers to the
					// object on its own.
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// The temporary local reference is released even if setting the field threw.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

	}
}
