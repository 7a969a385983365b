/*
 * Wraps the Java org.msgpack.core.MessageUnpacker so C# code can read MessagePack values through
 * JNI. Each bound method or property packs its arguments into JniArgumentValue slots and calls the
 * Java method through the shared _members table, keyed by name and signature. It then turns the
 * JNI result back into a managed value or wrapper. Each one is paired with a static n_ callback
 * and a Get...Handler method that caches a delegate in a cb_ field, so Java calls to a managed
 * subclass override come back into C#. Byte arrays are copied into Java before a call and back
 * afterwards, while object arguments are passed by handle and kept alive until the call returns.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageUnpacker']"
	[global::Android.Runtime.Register ("org/msgpack/core/MessageUnpacker", DoNotGenerateAcw=true)]
	public class MessageUnpacker : global::Java.Lang.Object, global::Java.IO.ICloseable {


		/// <summary>
		/// Cached delegate for the hasNext callback. It stays null until GetHasNextHandler first
		/// runs, then that same delegate is handed out on every later request. Each cb_ field below
		/// follows this pattern for one Java method or overload.
		/// </summary>
		static Delegate cb_hasNext;
		static Delegate cb_getNextFormat;
		static Delegate cb_getTotalReadBytes;
		static Delegate cb_close;
		/// <summary>
		/// readPayload has five Java signatures here, so each overload gets its own cache field
		/// whose delegate type matches that overload's parameter list.
		/// </summary>
		static Delegate cb_readPayload_arrayB;
		static Delegate cb_readPayload_arrayBII;
		static Delegate cb_readPayload_I;
		static Delegate cb_readPayload_Ljava_nio_ByteBuffer_;
		static Delegate cb_readPayload_Lorg_msgpack_core_buffer_MessageBuffer_II;
		static Delegate cb_readPayloadAsReference_I;
		static Delegate cb_reset_Lorg_msgpack_core_buffer_MessageBufferInput_;
		/// <summary>
		/// skipValue has two overloads, one without arguments and one taking an int, so two
		/// separate delegates are cached.
		/// </summary>
		static Delegate cb_skipValue;
		static Delegate cb_skipValue_I;
		static Delegate cb_tryUnpackNil;
		static Delegate cb_unpackArrayHeader;
		static Delegate cb_unpackBigInteger;
		static Delegate cb_unpackBinaryHeader;
		static Delegate cb_unpackBoolean;
		static Delegate cb_unpackByte;
		static Delegate cb_unpackDouble;
		static Delegate cb_unpackExtensionTypeHeader;
		static Delegate cb_unpackFloat;
		static Delegate cb_unpackInt;
		static Delegate cb_unpackLong;
		static Delegate cb_unpackMapHeader;
		static Delegate cb_unpackNil;
		static Delegate cb_unpackRawStringHeader;
		static Delegate cb_unpackShort;
		static Delegate cb_unpackString;

		/// <summary>
		/// JNI class reference for org/msgpack/core/MessageUnpacker, read from the shared
		/// peer-member table on every access instead of being stored in a separate field.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer decides whether this wrapper takes
		/// over the JNI reference it is given or leaves it with the caller.
		/// </summary>
		protected MessageUnpacker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Shared by all instances: it links the Java class name to this managed type and resolves
		/// the Java methods named by the "name.signature" keys used below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessageUnpacker", typeof (MessageUnpacker));
		/// <summary>
		/// Returning the shared table makes the base Java.Lang.Object helpers resolve members
		/// against this class rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Together with ThresholdType, this reports the exact Java class and managed type of this
		/// binding to the base class, which compares them with the runtime type of the instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Registered as the Java constructor taking a MessageBufferInput and an UnpackerConfig.
		/// The base call starts with no handle, so the body below must create the Java peer itself.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lorg/msgpack/core/buffer/MessageBufferInput;Lorg/msgpack/core/MessagePack$UnpackerConfig;)V", "")]
		protected unsafe MessageUnpacker (global::Org.Msgpack.Core.Buffer.IMessageBufferInput p0, global::Org.Msgpack.Core.MessagePack.UnpackerConfig p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle at this point means a Java peer already exists for this instance,
			// so building a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Two slots, one per Java constructor parameter, allocated on the stack for the length
			// of this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null argument becomes IntPtr.Zero, so Java receives null. The cast to
			// Java.Lang.Object reaches Handle through the interface type; an argument that does
			// not derive from Java.Lang.Object throws InvalidCastException here.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// GetType() rather than typeof(MessageUnpacker) makes a managed subclass get a Java
			// object of its own registered Java type. The call returns a local reference to the
			// new, not yet constructed object.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/msgpack/core/buffer/MessageBufferInput;Lorg/msgpack/core/MessagePack$UnpackerConfig;)V", GetType (), __args);
			// The handle is attached before the Java constructor runs, so any call from that
			// constructor back into C# can already find this managed instance. TransferLocalRef
			// makes the wrapper take over the local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object created above with the same signature and
			// arguments, completing construction.
			_members.InstanceMethods.FinishCreateInstance ("(Lorg/msgpack/core/buffer/MessageBufferInput;Lorg/msgpack/core/MessagePack$UnpackerConfig;)V", this, __args);
			// Keeps both argument wrappers reachable until Java has finished with their handles,
			// so neither can be collected and release its reference mid-call.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		/// <summary>
		/// Named as the connector in the Register attribute of HasNext. It supplies the delegate
		/// that Java uses to reach n_HasNext when a managed subclass overrides the property.
		/// </summary>
		static Delegate GetHasNextHandler ()
		{
			// Lazy creation without a lock: two threads may both build a delegate, and whichever
			// assignment comes last is the one kept.
			if (cb_hasNext == null)
				cb_hasNext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasNext);
			return cb_hasNext;
		}

		/// <summary>
		/// JNI entry point. native__this is a reference owned by the Java caller, hence
		/// DoNotTransfer: the wrapper it looks up must not release it.
		/// </summary>
		static bool n_HasNext (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so a subclass override supplies the answer Java
			// receives.
			return __this.HasNext;
		}

		public virtual unsafe bool HasNext {
			// The Java name, the JNI signature ()Z (no arguments, boolean result) and the
			// connector method name that links the Java method to the callback above.
			[global::Android.Runtime.Register ("hasNext", "()Z", "GetHasNextHandler")]
			get {
				// The key joins the Java method name and its signature, which keeps overloads such
				// as the readPayload variants apart in the member table.
				const string __id = "hasNext.()Z";
			
				// Null argument pointer because hasNext takes no parameters. A virtual call
				// honours overrides on the Java side.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate GetGetNextFormatHandler ()
		{
			if (cb_getNextFormat == null)
				cb_getNextFormat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNextFormat);
			return cb_getNextFormat;
		}

		/// <summary>
		/// Returns the managed result to Java as a fresh local reference that Java then owns.
		/// </summary>
		static IntPtr n_GetNextFormat (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.NextFormat);
		}

		/// <summary>
		/// The Java getNextFormat value, exposed as a managed wrapper around a MessageFormat
		/// object.
		/// </summary>
		public virtual unsafe global::Org.Msgpack.Core.MessageFormat NextFormat {
			[global::Android.Runtime.Register ("getNextFormat", "()Lorg/msgpack/core/MessageFormat;", "GetGetNextFormatHandler")]
			get {
				const string __id = "getNextFormat.()Lorg/msgpack/core/MessageFormat;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, so it is not
				// leaked; a zero handle yields null.
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetTotalReadBytesHandler ()
		{
			if (cb_getTotalReadBytes == null)
				cb_getTotalReadBytes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTotalReadBytes);
			return cb_getTotalReadBytes;
		}

		static long n_GetTotalReadBytes (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TotalReadBytes;
		}

		/// <summary>
		/// The Java long result (signature J) maps directly to a C# long with no conversion.
		/// </summary>
		public virtual unsafe long TotalReadBytes {
			[global::Android.Runtime.Register ("getTotalReadBytes", "()J", "GetGetTotalReadBytesHandler")]
			get {
				const string __id = "getTotalReadBytes.()J";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Lets Java close an object whose managed subclass overrides Close, by calling that
		/// override.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		/// <summary>
		/// Close implements ICloseable.Close and forwards to Java close() with no arguments.
		/// </summary>
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			const string __id = "close.()V";
			
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetReadPayload_arrayBHandler ()
		{
			if (cb_readPayload_arrayB == null)
				cb_readPayload_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadPayload_arrayB);
			return cb_readPayload_arrayB;
		}

		static void n_ReadPayload_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java array into a new managed byte[], so the managed code works
			// on a copy. A null Java array gives null.
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// A managed override may fill p0; those bytes exist only in the managed copy until the
			// next step.
			__this.ReadPayload (p0);
			// Writes the managed contents back into the Java array, so the Java caller sees what
			// the override stored. This is skipped when the array was null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		[global::Android.Runtime.Register ("readPayload", "([B)V", "GetReadPayload_arrayBHandler")]
		public virtual unsafe void ReadPayload (byte[] p0)
		{
			const string __id = "readPayload.([B)V";
			// NewArray makes a Java-side copy of p0, and Java writes into that copy, not into p0
			// itself.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Being in finally, the copy-back and reference release also run when Java throws,
				// so bytes written before the failure still reach p0. Example: a 4-byte p0 of
				// zeros; Java stores 4 payload bytes in its copy; CopyArray then puts those 4
				// bytes into p0.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					// Releases the local reference to the Java copy once its bytes are back in p0;
					// a long-running caller would otherwise keep the Java array alive.
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until Java and the copy-back are done with it.
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetReadPayload_arrayBIIHandler ()
		{
			if (cb_readPayload_arrayBII == null)
				cb_readPayload_arrayBII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_ReadPayload_arrayBII);
			return cb_readPayload_arrayBII;
		}

		/// <summary>
		/// Same as the single-array callback, with p1 and p2 passed through unchanged to the
		/// managed override.
		/// </summary>
		static void n_ReadPayload_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.ReadPayload (p0, p1, p2);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		[global::Android.Runtime.Register ("readPayload", "([BII)V", "GetReadPayload_arrayBIIHandler")]
		public virtual unsafe void ReadPayload (byte[] p0, int p1, int p2)
		{
			// p1 and p2 go to Java unchanged, but the whole array is copied both ways whatever
			// range they name. Example: a 1024-byte p0 with p1 = 0 and p2 = 10 still copies 1024
			// bytes into Java and 1024 bytes back.
			const string __id = "readPayload.([BII)V";
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (p0 != null) {
					// Copy-back of the whole array, including bytes outside the p1/p2 range; those
					// come back as they were sent, unless Java changed them.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetReadPayload_IHandler ()
		{
			if (cb_readPayload_I == null)
				cb_readPayload_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ReadPayload_I);
			return cb_readPayload_I;
		}

		static IntPtr n_ReadPayload_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed byte[] result is turned into a new Java array, whose reference is
			// returned to Java.
			return JNIEnv.NewArray (__this.ReadPayload (p0));
		}

		/// <summary>
		/// Unlike the other readPayload overloads, this one has Java allocate and return the array;
		/// p0 is passed as a plain Java int.
		/// </summary>
		[global::Android.Runtime.Register ("readPayload", "(I)[B", "GetReadPayload_IHandler")]
		public virtual unsafe byte[] ReadPayload (int p0)
		{
			const string __id = "readPayload.(I)[B";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// GetArray copies the returned Java array into a new managed byte[], and
			// TransferLocalRef releases the Java reference after the copy. A zero handle gives
			// null.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static Delegate GetReadPayload_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_readPayload_Ljava_nio_ByteBuffer_ == null)
				cb_readPayload_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadPayload_Ljava_nio_ByteBuffer_);
			return cb_readPayload_Ljava_nio_ByteBuffer_;
		}

		static void n_ReadPayload_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ByteBuffer is wrapped rather than copied, so managed code and Java share the
			// same buffer object.
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadPayload (p0);
		}

		[global::Android.Runtime.Register ("readPayload", "(Ljava/nio/ByteBuffer;)V", "GetReadPayload_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe void ReadPayload (global::Java.Nio.ByteBuffer p0)
		{
			const string __id = "readPayload.(Ljava/nio/ByteBuffer;)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Only the handle is passed. Unlike the byte[] overloads there is no copy-back,
			// because Java writes through the shared buffer object itself.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (p0);
		}

		static Delegate GetReadPayload_Lorg_msgpack_core_buffer_MessageBuffer_IIHandler ()
		{
			if (cb_readPayload_Lorg_msgpack_core_buffer_MessageBuffer_II == null)
				cb_readPayload_Lorg_msgpack_core_buffer_MessageBuffer_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_ReadPayload_Lorg_msgpack_core_buffer_MessageBuffer_II);
			return cb_readPayload_Lorg_msgpack_core_buffer_MessageBuffer_II;
		}

		static void n_ReadPayload_Lorg_msgpack_core_buffer_MessageBuffer_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java MessageBuffer without copying; p1 and p2 are forwarded as received.
			var p0 = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.MessageBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadPayload (p0, p1, p2);
		}

		[global::Android.Runtime.Register ("readPayload", "(Lorg/msgpack/core/buffer/MessageBuffer;II)V", "GetReadPayload_Lorg_msgpack_core_buffer_MessageBuffer_IIHandler")]
		public virtual unsafe void ReadPayload (global::Org.Msgpack.Core.Buffer.MessageBuffer p0, int p1, int p2)
		{
			const string __id = "readPayload.(Lorg/msgpack/core/buffer/MessageBuffer;II)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// Same handle-only passing as the ByteBuffer overload; a null p0 is sent to Java as
			// null.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (p0);
		}

		static Delegate GetReadPayloadAsReference_IHandler ()
		{
			if (cb_readPayloadAsReference_I == null)
				cb_readPayloadAsReference_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ReadPayloadAsReference_I);
			return cb_readPayloadAsReference_I;
		}

		static IntPtr n_ReadPayloadAsReference_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed MessageBuffer result into a local reference for the Java
			// caller.
			return JNIEnv.ToLocalJniHandle (__this.ReadPayloadAsReference (p0));
		}

		[global::Android.Runtime.Register ("readPayloadAsReference", "(I)Lorg/msgpack/core/buffer/MessageBuffer;", "GetReadPayloadAsReference_IHandler")]
		public virtual unsafe global::Org.Msgpack.Core.Buffer.MessageBuffer ReadPayloadAsReference (int p0)
		{
			const string __id = "readPayloadAsReference.(I)Lorg/msgpack/core/buffer/MessageBuffer;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The result wraps a Java MessageBuffer object; TransferLocalRef moves ownership of
			// the returned reference into that wrapper.
			return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.MessageBuffer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetReset_Lorg_msgpack_core_buffer_MessageBufferInput_Handler ()
		{
			if (cb_reset_Lorg_msgpack_core_buffer_MessageBufferInput_ == null)
				cb_reset_Lorg_msgpack_core_buffer_MessageBufferInput_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Reset_Lorg_msgpack_core_buffer_MessageBufferInput_);
			return cb_reset_Lorg_msgpack_core_buffer_MessageBufferInput_;
		}

		static IntPtr n_Reset_Lorg_msgpack_core_buffer_MessageBufferInput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming input is looked up as an interface wrapper, so any Java object
			// implementing MessageBufferInput can be handed to a managed override.
			var p0 = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.IMessageBufferInput> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Reset (p0));
		}

		[global::Android.Runtime.Register ("reset", "(Lorg/msgpack/core/buffer/MessageBufferInput;)Lorg/msgpack/core/buffer/MessageBufferInput;", "GetReset_Lorg_msgpack_core_buffer_MessageBufferInput_Handler")]
		public virtual unsafe global::Org.Msgpack.Core.Buffer.IMessageBufferInput Reset (global::Org.Msgpack.Core.Buffer.IMessageBufferInput p0)
		{
			const string __id = "reset.(Lorg/msgpack/core/buffer/MessageBufferInput;)Lorg/msgpack/core/buffer/MessageBufferInput;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// As in the constructor, p0 must derive from Java.Lang.Object for the cast to succeed;
			// null becomes IntPtr.Zero.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The Java return value, a MessageBufferInput, is wrapped as an interface before p0 is
			// released.
			global::Org.Msgpack.Core.Buffer.IMessageBufferInput __result = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.IMessageBufferInput> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// Placed after the Java call and the wrapping of its result, so p0 stays reachable for
			// the whole call.
			GC.KeepAlive (p0);
			return __result;
		}

		static Delegate GetSkipValueHandler ()
		{
			if (cb_skipValue == null)
				cb_skipValue = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SkipValue);
			return cb_skipValue;
		}

		static void n_SkipValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the managed SkipValue so a subclass override runs when Java invokes skipValue.
			__this.SkipValue ();
		}

		[global::Android.Runtime.Register ("skipValue", "()V", "GetSkipValueHandler")]
		public virtual unsafe void SkipValue ()
		{
			const string __id = "skipValue.()V";
			
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetSkipValue_IHandler ()
		{
			if (cb_skipValue_I == null)
				cb_skipValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SkipValue_I);
			return cb_skipValue_I;
		}

		static void n_SkipValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SkipValue (p0);
		}

		[global::Android.Runtime.Register ("skipValue", "(I)V", "GetSkipValue_IHandler")]
		public virtual unsafe void SkipValue (int p0)
		{
			const string __id = "skipValue.(I)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// p0 travels as a Java int; no range check is applied on this side, so any int value
			// reaches Java unchanged.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetTryUnpackNilHandler ()
		{
			if (cb_tryUnpackNil == null)
				cb_tryUnpackNil = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_TryUnpackNil);
			return cb_tryUnpackNil;
		}

		static bool n_TryUnpackNil (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool from the managed TryUnpackNil is returned directly to Java as a JNI
			// boolean.
			return __this.TryUnpackNil ();
		}

		[global::Android.Runtime.Register ("tryUnpackNil", "()Z", "GetTryUnpackNilHandler")]
		public virtual unsafe bool TryUnpackNil ()
		{
			const string __id = "tryUnpackNil.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackArrayHeaderHandler ()
		{
			if (cb_unpackArrayHeader == null)
				cb_unpackArrayHeader = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_UnpackArrayHeader);
			return cb_unpackArrayHeader;
		}

		static int n_UnpackArrayHeader (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int from the managed override is returned to Java unchanged.
			return __this.UnpackArrayHeader ();
		}

		[global::Android.Runtime.Register ("unpackArrayHeader", "()I", "GetUnpackArrayHeaderHandler")]
		public virtual unsafe int UnpackArrayHeader ()
		{
			const string __id = "unpackArrayHeader.()I";
			
				// The header's int result (signature I) returns unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackBigIntegerHandler ()
		{
			if (cb_unpackBigInteger == null)
				cb_unpackBigInteger = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_UnpackBigInteger);
			return cb_unpackBigInteger;
		}

		static IntPtr n_UnpackBigInteger (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A BigInteger is a Java object, so it returns as a local reference rather than a
			// primitive.
			return JNIEnv.ToLocalJniHandle (__this.UnpackBigInteger ());
		}

		[global::Android.Runtime.Register ("unpackBigInteger", "()Ljava/math/BigInteger;", "GetUnpackBigIntegerHandler")]
		public virtual unsafe global::Java.Math.BigInteger UnpackBigInteger ()
		{
			const string __id = "unpackBigInteger.()Ljava/math/BigInteger;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The result stays a Java BigInteger wrapper and is not converted to a .NET
				// numeric type.
				return global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetUnpackBinaryHeaderHandler ()
		{
			if (cb_unpackBinaryHeader == null)
				cb_unpackBinaryHeader = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_UnpackBinaryHeader);
			return cb_unpackBinaryHeader;
		}

		static int n_UnpackBinaryHeader (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackBinaryHeader ();
		}

		[global::Android.Runtime.Register ("unpackBinaryHeader", "()I", "GetUnpackBinaryHeaderHandler")]
		public virtual unsafe int UnpackBinaryHeader ()
		{
			const string __id = "unpackBinaryHeader.()I";
			
				// Same int header pattern as UnpackArrayHeader, calling Java unpackBinaryHeader.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackBooleanHandler ()
		{
			if (cb_unpackBoolean == null)
				cb_unpackBoolean = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_UnpackBoolean);
			return cb_unpackBoolean;
		}

		static bool n_UnpackBoolean (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackBoolean ();
		}

		[global::Android.Runtime.Register ("unpackBoolean", "()Z", "GetUnpackBooleanHandler")]
		public virtual unsafe bool UnpackBoolean ()
		{
			const string __id = "unpackBoolean.()Z";
			
				// Java boolean (Z) maps to C# bool.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackByteHandler ()
		{
			if (cb_unpackByte == null)
				cb_unpackByte = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte>) n_UnpackByte);
			return cb_unpackByte;
		}

		static sbyte n_UnpackByte (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackByte ();
		}

		[global::Android.Runtime.Register ("unpackByte", "()B", "GetUnpackByteHandler")]
		public virtual unsafe sbyte UnpackByte ()
		{
			const string __id = "unpackByte.()B";
			
				// InvokeVirtualSByteMethod matches the signed Java byte, so no reinterpretation is
				// needed on return.
				var __rm = _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackDoubleHandler ()
		{
			if (cb_unpackDouble == null)
				cb_unpackDouble = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_UnpackDouble);
			return cb_unpackDouble;
		}

		static double n_UnpackDouble (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackDouble ();
		}

		[global::Android.Runtime.Register ("unpackDouble", "()D", "GetUnpackDoubleHandler")]
		public virtual unsafe double UnpackDouble ()
		{
			const string __id = "unpackDouble.()D";
			
				// Java double (D) maps to C# double with no conversion.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackExtensionTypeHeaderHandler ()
		{
			if (cb_unpackExtensionTypeHeader == null)
				cb_unpackExtensionTypeHeader = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_UnpackExtensionTypeHeader);
			return cb_unpackExtensionTypeHeader;
		}

		static IntPtr n_UnpackExtensionTypeHeader (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed header object to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.UnpackExtensionTypeHeader ());
		}

		[global::Android.Runtime.Register ("unpackExtensionTypeHeader", "()Lorg/msgpack/core/ExtensionTypeHeader;", "GetUnpackExtensionTypeHeaderHandler")]
		public virtual unsafe global::Org.Msgpack.Core.ExtensionTypeHeader UnpackExtensionTypeHeader ()
		{
			const string __id = "unpackExtensionTypeHeader.()Lorg/msgpack/core/ExtensionTypeHeader;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The ExtensionTypeHeader result is a Java object wrapper; TransferLocalRef gives
				// the wrapper ownership of the returned reference.
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.ExtensionTypeHeader> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetUnpackFloatHandler ()
		{
			if (cb_unpackFloat == null)
				cb_unpackFloat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_UnpackFloat);
			return cb_unpackFloat;
		}

		static float n_UnpackFloat (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackFloat ();
		}

		[global::Android.Runtime.Register ("unpackFloat", "()F", "GetUnpackFloatHandler")]
		public virtual unsafe float UnpackFloat ()
		{
			const string __id = "unpackFloat.()F";
			
				// "Single" is the JNI binding name for a 32-bit Java float (F), returned as C#
				// float.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackIntHandler ()
		{
			if (cb_unpackInt == null)
				cb_unpackInt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_UnpackInt);
			return cb_unpackInt;
		}

		static int n_UnpackInt (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackInt ();
		}

		[global::Android.Runtime.Register ("unpackInt", "()I", "GetUnpackIntHandler")]
		public virtual unsafe int UnpackInt ()
		{
			const string __id = "unpackInt.()I";
			
				// Java int (I) maps to C# int.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackLongHandler ()
		{
			if (cb_unpackLong == null)
				cb_unpackLong = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_UnpackLong);
			return cb_unpackLong;
		}

		static long n_UnpackLong (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackLong ();
		}

		[global::Android.Runtime.Register ("unpackLong", "()J", "GetUnpackLongHandler")]
		public virtual unsafe long UnpackLong ()
		{
			const string __id = "unpackLong.()J";
			
				// Java long (J) maps to C# long.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackMapHeaderHandler ()
		{
			if (cb_unpackMapHeader == null)
				cb_unpackMapHeader = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_UnpackMapHeader);
			return cb_unpackMapHeader;
		}

		static int n_UnpackMapHeader (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackMapHeader ();
		}

		[global::Android.Runtime.Register ("unpackMapHeader", "()I", "GetUnpackMapHeaderHandler")]
		public virtual unsafe int UnpackMapHeader ()
		{
			const string __id = "unpackMapHeader.()I";
			
				// Same int header pattern, calling Java unpackMapHeader.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackNilHandler ()
		{
			if (cb_unpackNil == null)
				cb_unpackNil = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UnpackNil);
			return cb_unpackNil;
		}

		static void n_UnpackNil (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UnpackNil ();
		}

		[global::Android.Runtime.Register ("unpackNil", "()V", "GetUnpackNilHandler")]
		public virtual unsafe void UnpackNil ()
		{
			const string __id = "unpackNil.()V";
			
				// A void call: unpackNil returns nothing, so only a Java exception signals that no
				// nil could be read.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetUnpackRawStringHeaderHandler ()
		{
			if (cb_unpackRawStringHeader == null)
				cb_unpackRawStringHeader = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_UnpackRawStringHeader);
			return cb_unpackRawStringHeader;
		}

		static int n_UnpackRawStringHeader (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackRawStringHeader ();
		}

		[global::Android.Runtime.Register ("unpackRawStringHeader", "()I", "GetUnpackRawStringHeaderHandler")]
		public virtual unsafe int UnpackRawStringHeader ()
		{
			const string __id = "unpackRawStringHeader.()I";
			
				// Same int header pattern, calling Java unpackRawStringHeader.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackShortHandler ()
		{
			if (cb_unpackShort == null)
				cb_unpackShort = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_UnpackShort);
			return cb_unpackShort;
		}

		static short n_UnpackShort (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UnpackShort ();
		}

		[global::Android.Runtime.Register ("unpackShort", "()S", "GetUnpackShortHandler")]
		public virtual unsafe short UnpackShort ()
		{
			const string __id = "unpackShort.()S";
			
				// InvokeVirtualInt16Method matches Java short (S).
				var __rm = _members.InstanceMethods.InvokeVirtualInt16Method (__id, this, null);
				return __rm;
		}

		static Delegate GetUnpackStringHandler ()
		{
			if (cb_unpackString == null)
				cb_unpackString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_UnpackString);
			return cb_unpackString;
		}

		static IntPtr n_UnpackString (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageUnpacker __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a Java string from the managed result and returns its reference to
			// the Java caller.
			return JNIEnv.NewString (__this.UnpackString ());
		}

		[global::Android.Runtime.Register ("unpackString", "()Ljava/lang/String;", "GetUnpackStringHandler")]
		public virtual unsafe string UnpackString ()
		{
			const string __id = "unpackString.()Ljava/lang/String;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed string and, with
				// TransferLocalRef, releases the local reference afterwards; a zero handle gives
				// null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
