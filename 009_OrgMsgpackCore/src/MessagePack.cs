/*
 * Exposes the msgpack-java entry class and its three nested classes to .NET, forwarding each
 * method call and static field read across JNI to the Java runtime. The MessagePack factories and
 * the PackerConfig and UnpackerConfig methods share one path: they marshal arguments into JNI
 * values, invoke the Java member through that class's static _members table, and wrap the returned
 * local reference in a managed peer. Each class owns a separate _members keyed by its JNI class
 * name, and every member of that class depends on it. The Code constants are plain C# consts and
 * never touch JNI. The two config classes also keep lazily built callback delegates, so that Java
 * can reach a managed subclass that overrides one of their virtual members.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio.Charset;

namespace Org.Msgpack.Core {
	/// <summary>
	/// Binds this managed type to the Java class named in the attribute. DoNotGenerateAcw means no
	/// Java callable wrapper is emitted for this type; the existing Java class is used instead.
	/// </summary>
	[global::Android.Runtime.Register ("org/msgpack/core/MessagePack", DoNotGenerateAcw=true)]
	public class MessagePack : global::Java.Lang.Object {

		/// <summary>
		/// Reads the Java static field again on every access and caches nothing on the managed
		/// side. The key passed to GetObjectValue is the field name, a dot, and the field's JNI
		/// type signature. If either part differs from the Java class, the lookup fails at run time
		/// rather than at compile time.
		/// </summary>
		[Register ("DEFAULT_PACKER_CONFIG")]
		public static global::Org.Msgpack.Core.MessagePack.PackerConfig DefaultPackerConfig {
			get {
				// TransferLocalRef hands the local reference from the field read to the new
				// wrapper, so this getter does not delete it. A zero handle from a null field
				// comes back as a null result.
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (_members.StaticFields.GetObjectValue ("DEFAULT_PACKER_CONFIG.Lorg/msgpack/core/MessagePack$PackerConfig;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same per-access field read as DefaultPackerConfig. Here the signature in the key names
		/// the nested UnpackerConfig class, which JNI writes with a dollar sign.
		/// </summary>
		[Register ("DEFAULT_UNPACKER_CONFIG")]
		public static global::Org.Msgpack.Core.MessagePack.UnpackerConfig DefaultUnpackerConfig {
			get {
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (_members.StaticFields.GetObjectValue ("DEFAULT_UNPACKER_CONFIG.Lorg/msgpack/core/MessagePack$UnpackerConfig;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns a java.nio.charset.Charset wrapper, not a System.Text.Encoding. It can only be
		/// passed to Java APIs that take a Charset.
		/// </summary>
		[Register ("UTF8")]
		public static global::Java.Nio.Charset.Charset Utf8 {
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (_members.StaticFields.GetObjectValue ("UTF8.Ljava/nio/charset/Charset;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Internal so that code in this assembly can hand the raw JNI class handle for this Java
		/// class to lower-level JNI calls; it is resolved through _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared _members lets the Java.Lang.Object base resolve members against
		/// this Java class rather than against java/lang/Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base class the Java class and managed type
		/// that this binding stands for. The Java.Interop runtime compares an instance's actual
		/// type against them when it chooses how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called by the runtime to wrap a Java object that already exists. transfer says whether
		/// the wrapper takes over javaReference or only borrows it.
		/// </summary>
		protected MessagePack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static readonly, so it is built once, the first time the type is used, and before any
		/// static member above reads it. Every field read and method call in this class resolves
		/// its JNI member by string key through this object.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessagePack", typeof (MessagePack));

		[global::Android.Runtime.Register ("newDefaultBufferPacker", "()Lorg/msgpack/core/MessageBufferPacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessageBufferPacker NewDefaultBufferPacker ()
		{
			// The key is the Java method name, a dot, and its JNI signature. A typo or a signature
			// change on the Java side shows up as a lookup failure when this line runs.
			const string __id = "newDefaultBufferPacker.()Lorg/msgpack/core/MessageBufferPacker;";
			try {
				// Passing null for the argument pointer matches the empty parameter list in the
				// signature.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// The returned local reference is handed to the wrapper; a null Java result gives
				// a null managed result.
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageBufferPacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Takes a .NET Stream and gives Java an OutputStream adapter around it. Bytes the packer
		/// writes to that adapter are forwarded to p0.
		/// </summary>
		[global::Android.Runtime.Register ("newDefaultPacker", "(Ljava/io/OutputStream;)Lorg/msgpack/core/MessagePacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessagePacker NewDefaultPacker (global::System.IO.Stream p0)
		{
			const string __id = "newDefaultPacker.(Ljava/io/OutputStream;)Lorg/msgpack/core/MessagePacker;";
			// Creates a local reference that this method owns, which is why the finally block
			// deletes it.
			IntPtr native_p0 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p0);
			try {
				// The argument block lives on the stack only while this call runs, which is why
				// the method is unsafe. Its length must equal the number of parameters in the
				// signature held by __id.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the local reference frees only this method's handle to the adapter. If
				// the Java packer keeps its own reference to the adapter, that reference stays
				// valid, because JNI local references do not own the object.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p0 reachable until the Java call has returned, so the managed stream
				// cannot be finalised while the call is still running.
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("newDefaultPacker", "(Ljava/nio/channels/WritableByteChannel;)Lorg/msgpack/core/MessagePacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessagePacker NewDefaultPacker (global::Java.Nio.Channels.IWritableByteChannel p0)
		{
			const string __id = "newDefaultPacker.(Ljava/nio/channels/WritableByteChannel;)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface is cast to Java.Lang.Object to reach its JNI handle. An
				// implementation that is not a Java.Lang.Object throws InvalidCastException here,
				// and a null channel is sent to Java as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// This overload creates no local reference, because the handle is borrowed from
				// p0. KeepAlive is the only cleanup needed: it holds that borrowed handle valid
				// until Java returns.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Writes go to a msgpack buffer output object rather than to a stream or a channel.
		/// Arguments are marshalled exactly as in the channel overload, including the cast that
		/// throws for a non-Java implementation.
		/// </summary>
		[global::Android.Runtime.Register ("newDefaultPacker", "(Lorg/msgpack/core/buffer/MessageBufferOutput;)Lorg/msgpack/core/MessagePacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessagePacker NewDefaultPacker (global::Org.Msgpack.Core.Buffer.IMessageBufferOutput p0)
		{
			const string __id = "newDefaultPacker.(Lorg/msgpack/core/buffer/MessageBufferOutput;)Lorg/msgpack/core/MessagePacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// The unpacker is given a Java copy of p0, not the managed array. Changes made to p0 after
		/// this returns are not visible on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("newDefaultUnpacker", "([B)Lorg/msgpack/core/MessageUnpacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessageUnpacker NewDefaultUnpacker (byte[] p0)
		{
			const string __id = "newDefaultUnpacker.([B)Lorg/msgpack/core/MessageUnpacker;";
			// NewArray allocates a Java byte array and copies all of p0 into it, so each call
			// costs one full copy in each direction. The ByteBuffer overload passes an existing
			// Java buffer and makes no copy in this wrapper.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// When p0 is not null, any change Java made to its copy is written back into p0
				// before the local reference is released. For a null p0 there is no array to copy
				// into, so both steps are skipped.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// p1 and p2 are passed to Java unchanged as the two int arguments. Nothing here checks
		/// them against p0.Length, and the whole of p0 is copied no matter what range they
		/// describe.
		/// </summary>
		[global::Android.Runtime.Register ("newDefaultUnpacker", "([BII)Lorg/msgpack/core/MessageUnpacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessageUnpacker NewDefaultUnpacker (byte[] p0, int p1, int p2)
		{
			const string __id = "newDefaultUnpacker.([BII)Lorg/msgpack/core/MessageUnpacker;";
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Three slots, in the same order as the [BII signature: array handle, then p1,
				// then p2.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The write-back copies the whole Java array into p0, including bytes outside the
				// range given by p1 and p2.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Wraps p0 in a Java InputStream adapter. Reads the unpacker makes on that adapter are
		/// forwarded to the .NET stream.
		/// </summary>
		[global::Android.Runtime.Register ("newDefaultUnpacker", "(Ljava/io/InputStream;)Lorg/msgpack/core/MessageUnpacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessageUnpacker NewDefaultUnpacker (global::System.IO.Stream p0)
		{
			const string __id = "newDefaultUnpacker.(Ljava/io/InputStream;)Lorg/msgpack/core/MessageUnpacker;";
			// The adapter is reached through a local reference that this method must release in
			// the finally block.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releasing the local reference does not itself close p0. The stream remains the
				// caller's to dispose.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Passes the existing Java buffer's handle straight through, with no managed copy, so the
		/// unpacker works on that same Java ByteBuffer.
		/// </summary>
		[global::Android.Runtime.Register ("newDefaultUnpacker", "(Ljava/nio/ByteBuffer;)Lorg/msgpack/core/MessageUnpacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessageUnpacker NewDefaultUnpacker (global::Java.Nio.ByteBuffer p0)
		{
			const string __id = "newDefaultUnpacker.(Ljava/nio/ByteBuffer;)Lorg/msgpack/core/MessageUnpacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null handling as the other object overloads: a null buffer reaches Java as
				// a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Like the WritableByteChannel packer overload, this borrows the channel's handle and
		/// needs only KeepAlive for cleanup.
		/// </summary>
		[global::Android.Runtime.Register ("newDefaultUnpacker", "(Ljava/nio/channels/ReadableByteChannel;)Lorg/msgpack/core/MessageUnpacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessageUnpacker NewDefaultUnpacker (global::Java.Nio.Channels.IReadableByteChannel p0)
		{
			const string __id = "newDefaultUnpacker.(Ljava/nio/channels/ReadableByteChannel;)Lorg/msgpack/core/MessageUnpacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Reads from a msgpack buffer input object. The cast to Java.Lang.Object requires the
		/// implementation to be a Java peer, and a null input is passed as a zero handle.
		/// </summary>
		[global::Android.Runtime.Register ("newDefaultUnpacker", "(Lorg/msgpack/core/buffer/MessageBufferInput;)Lorg/msgpack/core/MessageUnpacker;", "")]
		public static unsafe global::Org.Msgpack.Core.MessageUnpacker NewDefaultUnpacker (global::Org.Msgpack.Core.Buffer.IMessageBufferInput p0)
		{
			const string __id = "newDefaultUnpacker.(Lorg/msgpack/core/buffer/MessageBufferInput;)Lorg/msgpack/core/MessageUnpacker;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Holds the msgpack format byte values as C# consts. Callers compile them in and never
		/// read them from Java at run time, while the Is* predicates below do make a JNI call each
		/// time.
		/// </summary>
		[Register ("org/msgpack/core/MessagePack$Code", DoNotGenerateAcw=true)]
		public sealed class Code : global::Java.Lang.Object {
			/// <summary>
			/// sbyte is used because Java bytes are signed, so any format byte of 128 or above
			/// appears here as a negative number. A value read as a C# byte must be cast to sbyte
			/// before comparing; for example, the unsigned byte 255 equals (sbyte)-1 only after the
			/// cast.
			/// </summary>
			[Register ("ARRAY16")]
			public const sbyte Array16 = -36;
			[Register ("ARRAY32")]
			public const sbyte Array32 = -35;
			[Register ("BIN16")]
			public const sbyte Bin16 = -59;
			[Register ("BIN32")]
			public const sbyte Bin32 = -58;
			[Register ("BIN8")]
			public const sbyte Bin8 = -60;
			[Register ("EXT16")]
			public const sbyte Ext16 = -56;
			[Register ("EXT32")]
			public const sbyte Ext32 = -55;
			[Register ("EXT8")]
			public const sbyte Ext8 = -57;
			[Register ("FALSE")]
			public const sbyte False = -62;
			[Register ("FIXARRAY_PREFIX")]
			public const sbyte FixarrayPrefix = -112;
			[Register ("FIXEXT1")]
			public const sbyte Fixext1 = -44;
			[Register ("FIXEXT16")]
			public const sbyte Fixext16 = -40;
			[Register ("FIXEXT2")]
			public const sbyte Fixext2 = -43;
			[Register ("FIXEXT4")]
			public const sbyte Fixext4 = -42;
			[Register ("FIXEXT8")]
			public const sbyte Fixext8 = -41;
			[Register ("FIXMAP_PREFIX")]
			public const sbyte FixmapPrefix = -128;
			[Register ("FIXSTR_PREFIX")]
			public const sbyte FixstrPrefix = -96;
			[Register ("FLOAT32")]
			public const sbyte Float32 = -54;
			[Register ("FLOAT64")]
			public const sbyte Float64 = -53;
			[Register ("INT16")]
			public const sbyte Int16 = -47;
			[Register ("INT32")]
			public const sbyte Int32 = -46;
			[Register ("INT64")]
			public const sbyte Int64 = -45;
			[Register ("INT8")]
			public const sbyte Int8 = -48;
			[Register ("MAP16")]
			public const sbyte Map16 = -34;
			[Register ("MAP32")]
			public const sbyte Map32 = -33;
			[Register ("NEGFIXINT_PREFIX")]
			public const sbyte NegfixintPrefix = -32;
			[Register ("NEVER_USED")]
			public const sbyte NeverUsed = -63;
			[Register ("NIL")]
			public const sbyte Nil = -64;
			/// <summary>
			/// PosfixintMask has the same value as FixmapPrefix, so the two cannot be told apart by
			/// value; putting both as case labels in one switch is a compile error.
			/// </summary>
			[Register ("POSFIXINT_MASK")]
			public const sbyte PosfixintMask = -128;
			[Register ("STR16")]
			public const sbyte Str16 = -38;
			[Register ("STR32")]
			public const sbyte Str32 = -37;
			[Register ("STR8")]
			public const sbyte Str8 = -39;
			[Register ("TRUE")]
			public const sbyte True = -61;
			[Register ("UINT16")]
			public const sbyte Uint16 = -51;
			[Register ("UINT32")]
			public const sbyte Uint32 = -50;
			[Register ("UINT64")]
			public const sbyte Uint64 = -49;
			[Register ("UINT8")]
			public const sbyte Uint8 = -52;

			/// <summary>
			/// Same role as the outer class's members, but resolved against the nested Java class
			/// through Code's own _members.
			/// </summary>
			internal static IntPtr class_ref {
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
			/// Internal, so only this assembly can wrap an existing handle as a Code instance; the
			/// outer class's equivalent is protected.
			/// </summary>
			internal Code (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessagePack$Code", typeof (Code));

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Code ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the base constructor has already attached a Java object to this peer, the
				// early return stops a second Java instance from being created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// StartCreateInstance receives this.GetType(), so a subclass is handled as its
					// own managed type. SetHandle must register this peer with the new reference
					// before FinishCreateInstance completes the Java construction.
					JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
					SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Each predicate makes one static JNI call per invocation and has no managed shortcut.
			/// Testing many bytes in a loop pays that crossing cost once for every byte.
			/// </summary>
			[global::Android.Runtime.Register ("isFixInt", "(B)Z", "")]
			public static unsafe bool IsFixInt (sbyte p0)
			{
				const string __id = "isFixInt.(B)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// p0 goes across as a JNI byte, so its signed value reaches Java unchanged.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
					return __rm;
				} finally {
				}
			}

			/// <summary>
			/// Same pattern as IsFixInt; only the Java method named in __id differs.
			/// </summary>
			[global::Android.Runtime.Register ("isFixStr", "(B)Z", "")]
			public static unsafe bool IsFixStr (sbyte p0)
			{
				const string __id = "isFixStr.(B)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
					return __rm;
				} finally {
				}
			}

			/// <summary>
			/// Same JNI pattern; the boolean comes straight from the Java static method.
			/// </summary>
			[global::Android.Runtime.Register ("isFixedArray", "(B)Z", "")]
			public static unsafe bool IsFixedArray (sbyte p0)
			{
				const string __id = "isFixedArray.(B)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
					return __rm;
				} finally {
				}
			}

			[global::Android.Runtime.Register ("isFixedMap", "(B)Z", "")]
			public static unsafe bool IsFixedMap (sbyte p0)
			{
				const string __id = "isFixedMap.(B)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
					return __rm;
				} finally {
				}
			}

			/// <summary>
			/// Same JNI pattern; the answer comes entirely from the Java static method named in
			/// __id.
			/// </summary>
			[global::Android.Runtime.Register ("isFixedRaw", "(B)Z", "")]
			public static unsafe bool IsFixedRaw (sbyte p0)
			{
				const string __id = "isFixedRaw.(B)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
					return __rm;
				} finally {
				}
			}

			/// <summary>
			/// Negative values such as the constants above are sent unchanged, so the Java side
			/// sees the same signed byte.
			/// </summary>
			[global::Android.Runtime.Register ("isNegFixInt", "(B)Z", "")]
			public static unsafe bool IsNegFixInt (sbyte p0)
			{
				const string __id = "isNegFixInt.(B)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
					return __rm;
				} finally {
				}
			}

			[global::Android.Runtime.Register ("isPosFixInt", "(B)Z", "")]
			public static unsafe bool IsPosFixInt (sbyte p0)
			{
				const string __id = "isPosFixInt.(B)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
					return __rm;
				} finally {
				}
			}

		}

		/// <summary>
		/// Wraps the Java packer settings object. Getters read the Java values on each access, the
		/// With* methods return a PackerConfig produced by Java, and the New* methods build packers
		/// from this config. Java.Lang.ICloneable here is the Java Cloneable marker, not
		/// System.ICloneable.
		/// </summary>
		[Register ("org/msgpack/core/MessagePack$PackerConfig", DoNotGenerateAcw=true)]
		public class PackerConfig : global::Java.Lang.Object, global::Java.Lang.ICloneable {
			internal static IntPtr class_ref {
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

			protected PackerConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessagePack$PackerConfig", typeof (PackerConfig));

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PackerConfig ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as in Code(): a peer that already has a Java object attached does not
				// create another one.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Creates the Java object through its no-argument constructor, so the new
					// config holds whatever values that constructor sets.
					JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
					SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Holds the callback delegate once it has been built, so repeated requests from the
			/// runtime reuse one instance.
			/// </summary>
			static Delegate cb_getBufferFlushThreshold;
#pragma warning disable 0169
			static Delegate GetGetBufferFlushThresholdHandler ()
			{
				if (cb_getBufferFlushThreshold == null)
					cb_getBufferFlushThreshold = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBufferFlushThreshold);
				return cb_getBufferFlushThreshold;
			}

			/// <summary>
			/// Entry point Java calls when a managed subclass overrides the getter. DoNotTransfer
			/// borrows native__this without taking ownership, and reading the virtual property runs
			/// the override.
			/// </summary>
			static int n_GetBufferFlushThreshold (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BufferFlushThreshold;
			}
#pragma warning restore 0169

			/// <summary>
			/// Virtual so that a managed subclass can override it. The Register attribute ties an
			/// override to the handler above, so Java callers of the getter also reach the
			/// override.
			/// </summary>
			public virtual unsafe int BufferFlushThreshold {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='getBufferFlushThreshold' and count(parameter)=0]"
				[Register ("getBufferFlushThreshold", "()I", "GetGetBufferFlushThresholdHandler")]
				get {
					const string __id = "getBufferFlushThreshold.()I";
					try {
						// InvokeVirtualInt32Method takes this, so the runtime can compare its
						// actual type with ThresholdType when choosing how to dispatch. This is
						// how an override that calls base reaches the Java getter instead of
						// itself.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_getBufferSize;
#pragma warning disable 0169
			static Delegate GetGetBufferSizeHandler ()
			{
				// Built lazily on the first request. PackerConfig and UnpackerConfig each keep
				// their own cb_getBufferSize, so the matching names do not share a delegate.
				if (cb_getBufferSize == null)
					cb_getBufferSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBufferSize);
				return cb_getBufferSize;
			}

			static int n_GetBufferSize (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BufferSize;
			}
#pragma warning restore 0169

			/// <summary>
			/// Read across JNI on every access. The managed side stores no copy of the value.
			/// </summary>
			public virtual unsafe int BufferSize {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='getBufferSize' and count(parameter)=0]"
				[Register ("getBufferSize", "()I", "GetGetBufferSizeHandler")]
				get {
					const string __id = "getBufferSize.()I";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_isStr8FormatSupport;
#pragma warning disable 0169
			static Delegate GetIsStr8FormatSupportHandler ()
			{
				if (cb_isStr8FormatSupport == null)
					cb_isStr8FormatSupport = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsStr8FormatSupport);
				return cb_isStr8FormatSupport;
			}

			/// <summary>
			/// Returns a managed bool to Java; the delegate's Func&lt;IntPtr, IntPtr, bool&gt;
			/// shape must match this method's signature or delegate creation fails.
			/// </summary>
			static bool n_IsStr8FormatSupport (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsStr8FormatSupport;
			}
#pragma warning restore 0169

			public virtual unsafe bool IsStr8FormatSupport {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='isStr8FormatSupport' and count(parameter)=0]"
				[Register ("isStr8FormatSupport", "()Z", "GetIsStr8FormatSupportHandler")]
				get {
					const string __id = "isStr8FormatSupport.()Z";
					try {
						// InvokeVirtualBooleanMethod returns the Java boolean already converted to
						// bool, so the getter returns it without further conversion.
						var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_getSmallStringOptimizationThreshold;
#pragma warning disable 0169
			static Delegate GetGetSmallStringOptimizationThresholdHandler ()
			{
				if (cb_getSmallStringOptimizationThreshold == null)
					cb_getSmallStringOptimizationThreshold = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSmallStringOptimizationThreshold);
				return cb_getSmallStringOptimizationThreshold;
			}

			static int n_GetSmallStringOptimizationThreshold (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SmallStringOptimizationThreshold;
			}
#pragma warning restore 0169

			/// <summary>
			/// Same per-access JNI read as BufferSize; only the Java getter in __id differs.
			/// </summary>
			public virtual unsafe int SmallStringOptimizationThreshold {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='getSmallStringOptimizationThreshold' and count(parameter)=0]"
				[Register ("getSmallStringOptimizationThreshold", "()I", "GetGetSmallStringOptimizationThresholdHandler")]
				get {
					const string __id = "getSmallStringOptimizationThreshold.()I";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_clone;
#pragma warning disable 0169
			static Delegate GetCloneHandler ()
			{
				if (cb_clone == null)
					cb_clone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Clone);
				return cb_clone;
			}

			/// <summary>
			/// The callback returns a new local reference made by ToLocalJniHandle for Java to
			/// consume. A null result from an override becomes a zero handle.
			/// </summary>
			static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Clone ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='clone' and count(parameter)=0]"
			[Register ("clone", "()Lorg/msgpack/core/MessagePack$PackerConfig;", "GetCloneHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.PackerConfig Clone ()
			{
				// The return type is PackerConfig rather than object, so no cast is needed. What
				// gets copied is decided by the Java clone method, not by this wrapper.
				const string __id = "clone.()Lorg/msgpack/core/MessagePack$PackerConfig;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_newBufferPacker;
#pragma warning disable 0169
			static Delegate GetNewBufferPackerHandler ()
			{
				if (cb_newBufferPacker == null)
					cb_newBufferPacker = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NewBufferPacker);
				return cb_newBufferPacker;
			}

			/// <summary>
			/// Runs an overriding NewBufferPacker and converts the managed packer it returns back
			/// into a JNI handle for Java.
			/// </summary>
			static IntPtr n_NewBufferPacker (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewBufferPacker ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='newBufferPacker' and count(parameter)=0]"
			[Register ("newBufferPacker", "()Lorg/msgpack/core/MessageBufferPacker;", "GetNewBufferPackerHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessageBufferPacker NewBufferPacker ()
			{
				// Builds a buffer-backed packer from this config's settings on the Java side, then
				// wraps the result as MessageBufferPacker.
				const String __id = "newBufferPacker.()Lorg/msgpack/core/MessageBufferPacker;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageBufferPacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_newPacker_Ljava_io_OutputStream_;
#pragma warning disable 0169
			static Delegate GetNewPacker_Ljava_io_OutputStream_Handler ()
			{
				if (cb_newPacker_Ljava_io_OutputStream_ == null)
					cb_newPacker_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewPacker_Ljava_io_OutputStream_);
				return cb_newPacker_Ljava_io_OutputStream_;
			}

			/// <summary>
			/// Java passes a java.io.OutputStream, and OutputStreamInvoker presents it as a .NET
			/// Stream so that an override written against Stream can take it.
			/// </summary>
			static IntPtr n_NewPacker_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer is used because JNI frees the references passed into a native
				// callback when the callback returns. The wrapper only borrows native_p0.
				global::System.IO.Stream p0 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewPacker (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='newPacker' and count(parameter)=1 and parameter[1][@type='java.io.OutputStream']]"
			[Register ("newPacker", "(Ljava/io/OutputStream;)Lorg/msgpack/core/MessagePacker;", "GetNewPacker_Ljava_io_OutputStream_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePacker NewPacker (global::System.IO.Stream p0)
			{
				const string __id = "newPacker.(Ljava/io/OutputStream;)Lorg/msgpack/core/MessagePacker;";
				// Same adapter step as the static NewDefaultPacker(Stream): the local reference it
				// creates is this method's to delete.
				IntPtr native_p0 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes only this method's handle; it does not close or flush p0.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_newPacker_Ljava_nio_channels_WritableByteChannel_;
#pragma warning disable 0169
			static Delegate GetNewPacker_Ljava_nio_channels_WritableByteChannel_Handler ()
			{
				if (cb_newPacker_Ljava_nio_channels_WritableByteChannel_ == null)
					cb_newPacker_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewPacker_Ljava_nio_channels_WritableByteChannel_);
				return cb_newPacker_Ljava_nio_channels_WritableByteChannel_;
			}

			/// <summary>
			/// Both the config and the channel are borrowed with DoNotTransfer, since the JNI
			/// references Java passed in are freed when this callback returns.
			/// </summary>
			static IntPtr n_NewPacker_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewPacker (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='newPacker' and count(parameter)=1 and parameter[1][@type='java.nio.channels.WritableByteChannel']]"
			[Register ("newPacker", "(Ljava/nio/channels/WritableByteChannel;)Lorg/msgpack/core/MessagePacker;", "GetNewPacker_Ljava_nio_channels_WritableByteChannel_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePacker NewPacker (global::Java.Nio.Channels.IWritableByteChannel p0)
			{
				const string __id = "newPacker.(Ljava/nio/channels/WritableByteChannel;)Lorg/msgpack/core/MessagePacker;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null channel reaches Java as a zero handle. A channel that is not a
					// Java.Lang.Object throws on this cast before any JNI call is made.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_newPacker_Lorg_msgpack_core_buffer_MessageBufferOutput_;
#pragma warning disable 0169
			static Delegate GetNewPacker_Lorg_msgpack_core_buffer_MessageBufferOutput_Handler ()
			{
				if (cb_newPacker_Lorg_msgpack_core_buffer_MessageBufferOutput_ == null)
					cb_newPacker_Lorg_msgpack_core_buffer_MessageBufferOutput_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewPacker_Lorg_msgpack_core_buffer_MessageBufferOutput_);
				return cb_newPacker_Lorg_msgpack_core_buffer_MessageBufferOutput_;
			}

			/// <summary>
			/// Same callback shape as the channel overload, with the argument wrapped as
			/// IMessageBufferOutput.
			/// </summary>
			static IntPtr n_NewPacker_Lorg_msgpack_core_buffer_MessageBufferOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Org.Msgpack.Core.Buffer.IMessageBufferOutput p0 = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.IMessageBufferOutput> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewPacker (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='newPacker' and count(parameter)=1 and parameter[1][@type='org.msgpack.core.buffer.MessageBufferOutput']]"
			[Register ("newPacker", "(Lorg/msgpack/core/buffer/MessageBufferOutput;)Lorg/msgpack/core/MessagePacker;", "GetNewPacker_Lorg_msgpack_core_buffer_MessageBufferOutput_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePacker NewPacker (global::Org.Msgpack.Core.Buffer.IMessageBufferOutput p0)
			{
				const String __id = "newPacker.(Lorg/msgpack/core/buffer/MessageBufferOutput;)Lorg/msgpack/core/MessagePacker;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The handle is borrowed from p0 and not owned by this method, so the finally
					// block only keeps p0 alive.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_withBufferFlushThreshold_I;
#pragma warning disable 0169
			static Delegate GetWithBufferFlushThreshold_IHandler ()
			{
				if (cb_withBufferFlushThreshold_I == null)
					cb_withBufferFlushThreshold_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WithBufferFlushThreshold_I);
				return cb_withBufferFlushThreshold_I;
			}

			/// <summary>
			/// The int arrives from Java by value and needs no conversion before the override is
			/// called.
			/// </summary>
			static IntPtr n_WithBufferFlushThreshold_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithBufferFlushThreshold (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='withBufferFlushThreshold' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("withBufferFlushThreshold", "(I)Lorg/msgpack/core/MessagePack$PackerConfig;", "GetWithBufferFlushThreshold_IHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.PackerConfig WithBufferFlushThreshold (int p0)
			{
				const string __id = "withBufferFlushThreshold.(I)Lorg/msgpack/core/MessagePack$PackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					// The wrapper sets nothing on this instance. Whether Java changes this object
					// or returns a different one is decided by the Java method, so callers should
					// keep and use the returned config.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The result is wrapped from a fresh local reference, whether or not it is the
					// same Java object as this.
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_withBufferSize_I;
#pragma warning disable 0169
			static Delegate GetWithBufferSize_IHandler ()
			{
				if (cb_withBufferSize_I == null)
					cb_withBufferSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WithBufferSize_I);
				return cb_withBufferSize_I;
			}

			/// <summary>
			/// Runs an overriding WithBufferSize and hands its returned config back to Java as a
			/// new local reference.
			/// </summary>
			static IntPtr n_WithBufferSize_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithBufferSize (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='withBufferSize' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("withBufferSize", "(I)Lorg/msgpack/core/MessagePack$PackerConfig;", "GetWithBufferSize_IHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.PackerConfig WithBufferSize (int p0)
			{
				const string __id = "withBufferSize.(I)Lorg/msgpack/core/MessagePack$PackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// p0 is sent unchanged; nothing on the managed side checks for zero or
					// negative sizes.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_withSmallStringOptimizationThreshold_I;
#pragma warning disable 0169
			static Delegate GetWithSmallStringOptimizationThreshold_IHandler ()
			{
				if (cb_withSmallStringOptimizationThreshold_I == null)
					cb_withSmallStringOptimizationThreshold_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WithSmallStringOptimizationThreshold_I);
				return cb_withSmallStringOptimizationThreshold_I;
			}

			static IntPtr n_WithSmallStringOptimizationThreshold_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// An override returning null gives Java a zero handle.
				return JNIEnv.ToLocalJniHandle (__this.WithSmallStringOptimizationThreshold (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='withSmallStringOptimizationThreshold' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("withSmallStringOptimizationThreshold", "(I)Lorg/msgpack/core/MessagePack$PackerConfig;", "GetWithSmallStringOptimizationThreshold_IHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.PackerConfig WithSmallStringOptimizationThreshold (int p0)
			{
				const string __id = "withSmallStringOptimizationThreshold.(I)Lorg/msgpack/core/MessagePack$PackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Like the other With* setters, this passes the int through unchecked and
					// returns whatever config Java produces.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_withStr8FormatSupport_Z;
#pragma warning disable 0169
			static Delegate GetWithStr8FormatSupport_ZHandler ()
			{
				if (cb_withStr8FormatSupport_Z == null)
					cb_withStr8FormatSupport_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_WithStr8FormatSupport_Z);
				return cb_withStr8FormatSupport_Z;
			}

			/// <summary>
			/// The bool from Java is already marshalled to a managed bool when the override is
			/// called.
			/// </summary>
			static IntPtr n_WithStr8FormatSupport_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Org.Msgpack.Core.MessagePack.PackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithStr8FormatSupport (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.PackerConfig']/method[@name='withStr8FormatSupport' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withStr8FormatSupport", "(Z)Lorg/msgpack/core/MessagePack$PackerConfig;", "GetWithStr8FormatSupport_ZHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.PackerConfig WithStr8FormatSupport (bool p0)
			{
				const string __id = "withStr8FormatSupport.(Z)Lorg/msgpack/core/MessagePack$PackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					// Uses the virtual invoke path, so an override that calls base reaches the
					// Java method rather than looping back into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.PackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}

		/// <summary>
		/// Wraps the Java unpacker settings object with the same structure as PackerConfig: getters
		/// read from Java, With* methods return a Java-produced config, and New* methods build
		/// unpackers. It has its own _members and its own callback delegates.
		/// </summary>
		[Register ("org/msgpack/core/MessagePack$UnpackerConfig", DoNotGenerateAcw=true)]
		public class UnpackerConfig : global::Java.Lang.Object, global::Java.Lang.ICloneable {
			internal static IntPtr class_ref {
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

			protected UnpackerConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessagePack$UnpackerConfig", typeof (UnpackerConfig));

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe UnpackerConfig ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when the base constructor has already attached a Java object, so
				// only one Java instance ever backs this peer.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Uses the Java no-argument constructor; the initial settings come from that
					// constructor.
					JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
					SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			static Delegate cb_getActionOnMalformedString;
#pragma warning disable 0169
			static Delegate GetGetActionOnMalformedStringHandler ()
			{
				if (cb_getActionOnMalformedString == null)
					cb_getActionOnMalformedString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActionOnMalformedString);
				return cb_getActionOnMalformedString;
			}

			/// <summary>
			/// Converts the CodingErrorAction returned by an override into a new local reference
			/// for Java; null becomes a zero handle.
			/// </summary>
			static IntPtr n_GetActionOnMalformedString (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ActionOnMalformedString);
			}
#pragma warning restore 0169

			/// <summary>
			/// Returns a java.nio.charset.CodingErrorAction wrapper, not a .NET DecoderFallback. It
			/// only makes sense when passed back to Java APIs.
			/// </summary>
			public virtual unsafe global::Java.Nio.Charset.CodingErrorAction ActionOnMalformedString {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='getActionOnMalformedString' and count(parameter)=0]"
				[Register ("getActionOnMalformedString", "()Ljava/nio/charset/CodingErrorAction;", "GetGetActionOnMalformedStringHandler")]
				get {
					const string __id = "getActionOnMalformedString.()Ljava/nio/charset/CodingErrorAction;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// A null Java result comes back as null rather than as a default action.
						return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.CodingErrorAction> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			static Delegate cb_getActionOnUnmappableString;
#pragma warning disable 0169
			static Delegate GetGetActionOnUnmappableStringHandler ()
			{
				if (cb_getActionOnUnmappableString == null)
					cb_getActionOnUnmappableString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActionOnUnmappableString);
				return cb_getActionOnUnmappableString;
			}

			static IntPtr n_GetActionOnUnmappableString (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ActionOnUnmappableString);
			}
#pragma warning restore 0169

			public virtual unsafe global::Java.Nio.Charset.CodingErrorAction ActionOnUnmappableString {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='getActionOnUnmappableString' and count(parameter)=0]"
				[Register ("getActionOnUnmappableString", "()Ljava/nio/charset/CodingErrorAction;", "GetGetActionOnUnmappableStringHandler")]
				get {
					const string __id = "getActionOnUnmappableString.()Ljava/nio/charset/CodingErrorAction;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// Same wrapping as ActionOnMalformedString; each access makes a new JNI
						// call.
						return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.CodingErrorAction> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			static Delegate cb_getAllowReadingBinaryAsString;
#pragma warning disable 0169
			static Delegate GetGetAllowReadingBinaryAsStringHandler ()
			{
				if (cb_getAllowReadingBinaryAsString == null)
					cb_getAllowReadingBinaryAsString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAllowReadingBinaryAsString);
				return cb_getAllowReadingBinaryAsString;
			}

			/// <summary>
			/// Java reaches an overriding AllowReadingBinaryAsString through this method, borrowing
			/// the config reference without owning it.
			/// </summary>
			static bool n_GetAllowReadingBinaryAsString (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.AllowReadingBinaryAsString;
			}
#pragma warning restore 0169

			/// <summary>
			/// A plain boolean read across JNI; the Java getter in __id decides the value.
			/// </summary>
			public virtual unsafe bool AllowReadingBinaryAsString {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='getAllowReadingBinaryAsString' and count(parameter)=0]"
				[Register ("getAllowReadingBinaryAsString", "()Z", "GetGetAllowReadingBinaryAsStringHandler")]
				get {
					const string __id = "getAllowReadingBinaryAsString.()Z";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_getAllowReadingStringAsBinary;
#pragma warning disable 0169
			static Delegate GetGetAllowReadingStringAsBinaryHandler ()
			{
				if (cb_getAllowReadingStringAsBinary == null)
					cb_getAllowReadingStringAsBinary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAllowReadingStringAsBinary);
				return cb_getAllowReadingStringAsBinary;
			}

			static bool n_GetAllowReadingStringAsBinary (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.AllowReadingStringAsBinary;
			}
#pragma warning restore 0169

			/// <summary>
			/// Mirror of AllowReadingBinaryAsString for the opposite conversion direction; only the
			/// Java getter in __id differs.
			/// </summary>
			public virtual unsafe bool AllowReadingStringAsBinary {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='getAllowReadingStringAsBinary' and count(parameter)=0]"
				[Register ("getAllowReadingStringAsBinary", "()Z", "GetGetAllowReadingStringAsBinaryHandler")]
				get {
					const string __id = "getAllowReadingStringAsBinary.()Z";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_getBufferSize;
#pragma warning disable 0169
			static Delegate GetGetBufferSizeHandler ()
			{
				if (cb_getBufferSize == null)
					cb_getBufferSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBufferSize);
				return cb_getBufferSize;
			}

			static int n_GetBufferSize (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BufferSize;
			}
#pragma warning restore 0169

			/// <summary>
			/// Unrelated to PackerConfig.BufferSize apart from the name. It reads a different Java
			/// class through this class's own _members.
			/// </summary>
			public virtual unsafe int BufferSize {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='getBufferSize' and count(parameter)=0]"
				[Register ("getBufferSize", "()I", "GetGetBufferSizeHandler")]
				get {
					const string __id = "getBufferSize.()I";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_getStringDecoderBufferSize;
#pragma warning disable 0169
			static Delegate GetGetStringDecoderBufferSizeHandler ()
			{
				if (cb_getStringDecoderBufferSize == null)
					cb_getStringDecoderBufferSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStringDecoderBufferSize);
				return cb_getStringDecoderBufferSize;
			}

			static int n_GetStringDecoderBufferSize (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.StringDecoderBufferSize;
			}
#pragma warning restore 0169

			/// <summary>
			/// Read across JNI on each access, as a separate setting from BufferSize.
			/// </summary>
			public virtual unsafe int StringDecoderBufferSize {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='getStringDecoderBufferSize' and count(parameter)=0]"
				[Register ("getStringDecoderBufferSize", "()I", "GetGetStringDecoderBufferSizeHandler")]
				get {
					const string __id = "getStringDecoderBufferSize.()I";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_getStringSizeLimit;
#pragma warning disable 0169
			static Delegate GetGetStringSizeLimitHandler ()
			{
				if (cb_getStringSizeLimit == null)
					cb_getStringSizeLimit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStringSizeLimit);
				return cb_getStringSizeLimit;
			}

			static int n_GetStringSizeLimit (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.StringSizeLimit;
			}
#pragma warning restore 0169

			/// <summary>
			/// The value comes only from the Java getter; no managed limit is applied here.
			/// </summary>
			public virtual unsafe int StringSizeLimit {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='getStringSizeLimit' and count(parameter)=0]"
				[Register ("getStringSizeLimit", "()I", "GetGetStringSizeLimitHandler")]
				get {
					const string __id = "getStringSizeLimit.()I";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			static Delegate cb_clone;
#pragma warning disable 0169
			static Delegate GetCloneHandler ()
			{
				if (cb_clone == null)
					cb_clone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Clone);
				return cb_clone;
			}

			/// <summary>
			/// Returns the clone made by an override to Java as a new local reference.
			/// </summary>
			static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Clone ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='clone' and count(parameter)=0]"
			[Register ("clone", "()Lorg/msgpack/core/MessagePack$UnpackerConfig;", "GetCloneHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.UnpackerConfig Clone ()
			{
				// The copy, if any, is made by the Java clone method. The wrapper only retypes the
				// result as UnpackerConfig.
				const string __id = "clone.()Lorg/msgpack/core/MessagePack$UnpackerConfig;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_newUnpacker_arrayB;
#pragma warning disable 0169
			static Delegate GetNewUnpacker_arrayBHandler ()
			{
				if (cb_newUnpacker_arrayB == null)
					cb_newUnpacker_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewUnpacker_arrayB);
				return cb_newUnpacker_arrayB;
			}

			/// <summary>
			/// Java-to-managed direction: GetArray copies the Java array into a new managed array
			/// for the override. The Java handle belongs to the caller and is not deleted here.
			/// </summary>
			static IntPtr n_NewUnpacker_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
				var __ret = JNIEnv.ToLocalJniHandle (__this.NewUnpacker (p0));
				// Pushes any edits the override made to p0 back into the Java array. It is skipped
				// when Java passed null, since there is then nothing to copy into.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='newUnpacker' and count(parameter)=1 and parameter[1][@type='byte[]']]"
			[Register ("newUnpacker", "([B)Lorg/msgpack/core/MessageUnpacker;", "GetNewUnpacker_arrayBHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessageUnpacker NewUnpacker (byte[] p0)
			{
				const string __id = "newUnpacker.([B)Lorg/msgpack/core/MessageUnpacker;";
				// Copies all of p0 into a new Java array; the unpacker then reads from that copy,
				// not from p0.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Copies Java-side changes back into p0 and then deletes the local reference.
					// For a null p0 no Java array exists, so both steps are skipped.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_newUnpacker_arrayBII;
#pragma warning disable 0169
			static Delegate GetNewUnpacker_arrayBIIHandler ()
			{
				if (cb_newUnpacker_arrayBII == null)
					cb_newUnpacker_arrayBII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_NewUnpacker_arrayBII);
				return cb_newUnpacker_arrayBII;
			}

			/// <summary>
			/// Like the single-array callback, but also forwards the two ints unchanged to the
			/// override.
			/// </summary>
			static IntPtr n_NewUnpacker_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
				// The whole Java array is copied to managed memory whatever range p1 and p2
				// describe.
				var __ret = JNIEnv.ToLocalJniHandle (__this.NewUnpacker (p0, p1, p2));
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='newUnpacker' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("newUnpacker", "([BII)Lorg/msgpack/core/MessageUnpacker;", "GetNewUnpacker_arrayBIIHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessageUnpacker NewUnpacker (byte[] p0, int p1, int p2)
			{
				const string __id = "newUnpacker.([BII)Lorg/msgpack/core/MessageUnpacker;";
				// p1 and p2 are not checked against p0.Length here; the Java method receives them
				// as given.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_p0);
					__args [1] = new JniArgumentValue (p1);
					__args [2] = new JniArgumentValue (p2);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					if (p0 != null) {
						// The write-back covers the full array, not only the range given by p1 and
						// p2.
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_newUnpacker_Ljava_io_InputStream_;
#pragma warning disable 0169
			static Delegate GetNewUnpacker_Ljava_io_InputStream_Handler ()
			{
				if (cb_newUnpacker_Ljava_io_InputStream_ == null)
					cb_newUnpacker_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewUnpacker_Ljava_io_InputStream_);
				return cb_newUnpacker_Ljava_io_InputStream_;
			}

			static IntPtr n_NewUnpacker_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// InputStreamInvoker presents the Java stream as a .NET Stream, so an override
				// reading it pulls bytes from Java.
				global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewUnpacker (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='newUnpacker' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
			[Register ("newUnpacker", "(Ljava/io/InputStream;)Lorg/msgpack/core/MessageUnpacker;", "GetNewUnpacker_Ljava_io_InputStream_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessageUnpacker NewUnpacker (global::System.IO.Stream p0)
			{
				const string __id = "newUnpacker.(Ljava/io/InputStream;)Lorg/msgpack/core/MessageUnpacker;";
				// The adapter's local reference is owned here and deleted in the finally block,
				// which does not close p0.
				IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_newUnpacker_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
			static Delegate GetNewUnpacker_Ljava_nio_ByteBuffer_Handler ()
			{
				if (cb_newUnpacker_Ljava_nio_ByteBuffer_ == null)
					cb_newUnpacker_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewUnpacker_Ljava_nio_ByteBuffer_);
				return cb_newUnpacker_Ljava_nio_ByteBuffer_;
			}

			static IntPtr n_NewUnpacker_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The borrowed ByteBuffer wrapper refers to the same Java buffer, not a copy.
				global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewUnpacker (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='newUnpacker' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
			[Register ("newUnpacker", "(Ljava/nio/ByteBuffer;)Lorg/msgpack/core/MessageUnpacker;", "GetNewUnpacker_Ljava_nio_ByteBuffer_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessageUnpacker NewUnpacker (global::Java.Nio.ByteBuffer p0)
			{
				const string __id = "newUnpacker.(Ljava/nio/ByteBuffer;)Lorg/msgpack/core/MessageUnpacker;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The buffer's handle is passed straight through without copying; a null
					// buffer becomes a zero handle.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_newUnpacker_Ljava_nio_channels_ReadableByteChannel_;
#pragma warning disable 0169
			static Delegate GetNewUnpacker_Ljava_nio_channels_ReadableByteChannel_Handler ()
			{
				if (cb_newUnpacker_Ljava_nio_channels_ReadableByteChannel_ == null)
					cb_newUnpacker_Ljava_nio_channels_ReadableByteChannel_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewUnpacker_Ljava_nio_channels_ReadableByteChannel_);
				return cb_newUnpacker_Ljava_nio_channels_ReadableByteChannel_;
			}

			static IntPtr n_NewUnpacker_Ljava_nio_channels_ReadableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Borrows the Java channel reference for the length of the callback only.
				global::Java.Nio.Channels.IReadableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IReadableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewUnpacker (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='newUnpacker' and count(parameter)=1 and parameter[1][@type='java.nio.channels.ReadableByteChannel']]"
			[Register ("newUnpacker", "(Ljava/nio/channels/ReadableByteChannel;)Lorg/msgpack/core/MessageUnpacker;", "GetNewUnpacker_Ljava_nio_channels_ReadableByteChannel_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessageUnpacker NewUnpacker (global::Java.Nio.Channels.IReadableByteChannel p0)
			{
				const string __id = "newUnpacker.(Ljava/nio/channels/ReadableByteChannel;)Lorg/msgpack/core/MessageUnpacker;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Casting to Java.Lang.Object requires the channel to be a Java peer; a null
					// channel becomes a zero handle.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_newUnpacker_Lorg_msgpack_core_buffer_MessageBufferInput_;
#pragma warning disable 0169
			static Delegate GetNewUnpacker_Lorg_msgpack_core_buffer_MessageBufferInput_Handler ()
			{
				if (cb_newUnpacker_Lorg_msgpack_core_buffer_MessageBufferInput_ == null)
					cb_newUnpacker_Lorg_msgpack_core_buffer_MessageBufferInput_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewUnpacker_Lorg_msgpack_core_buffer_MessageBufferInput_);
				return cb_newUnpacker_Lorg_msgpack_core_buffer_MessageBufferInput_;
			}

			static IntPtr n_NewUnpacker_Lorg_msgpack_core_buffer_MessageBufferInput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The buffer input Java passes is wrapped without taking ownership of its
				// reference.
				global::Org.Msgpack.Core.Buffer.IMessageBufferInput p0 = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.Buffer.IMessageBufferInput> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewUnpacker (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='newUnpacker' and count(parameter)=1 and parameter[1][@type='org.msgpack.core.buffer.MessageBufferInput']]"
			[Register ("newUnpacker", "(Lorg/msgpack/core/buffer/MessageBufferInput;)Lorg/msgpack/core/MessageUnpacker;", "GetNewUnpacker_Lorg_msgpack_core_buffer_MessageBufferInput_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessageUnpacker NewUnpacker (global::Org.Msgpack.Core.Buffer.IMessageBufferInput p0)
			{
				const string __id = "newUnpacker.(Lorg/msgpack/core/buffer/MessageBufferInput;)Lorg/msgpack/core/MessageUnpacker;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same borrowed-handle marshalling as the channel overload, kept valid by
					// KeepAlive until Java returns.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageUnpacker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_withActionOnMalformedString_Ljava_nio_charset_CodingErrorAction_;
#pragma warning disable 0169
			static Delegate GetWithActionOnMalformedString_Ljava_nio_charset_CodingErrorAction_Handler ()
			{
				if (cb_withActionOnMalformedString_Ljava_nio_charset_CodingErrorAction_ == null)
					cb_withActionOnMalformedString_Ljava_nio_charset_CodingErrorAction_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithActionOnMalformedString_Ljava_nio_charset_CodingErrorAction_);
				return cb_withActionOnMalformedString_Ljava_nio_charset_CodingErrorAction_;
			}

			static IntPtr n_WithActionOnMalformedString_Ljava_nio_charset_CodingErrorAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The action Java passes in is borrowed with DoNotTransfer and handed to the
				// override as a CodingErrorAction wrapper.
				global::Java.Nio.Charset.CodingErrorAction p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.CodingErrorAction> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithActionOnMalformedString (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='withActionOnMalformedString' and count(parameter)=1 and parameter[1][@type='java.nio.charset.CodingErrorAction']]"
			[Register ("withActionOnMalformedString", "(Ljava/nio/charset/CodingErrorAction;)Lorg/msgpack/core/MessagePack$UnpackerConfig;", "GetWithActionOnMalformedString_Ljava_nio_charset_CodingErrorAction_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.UnpackerConfig WithActionOnMalformedString (global::Java.Nio.Charset.CodingErrorAction p0)
			{
				const string __id = "withActionOnMalformedString.(Ljava/nio/charset/CodingErrorAction;)Lorg/msgpack/core/MessagePack$UnpackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null action is sent as a zero handle; what happens then is up to the Java
					// method.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_withActionOnUnmappableString_Ljava_nio_charset_CodingErrorAction_;
#pragma warning disable 0169
			static Delegate GetWithActionOnUnmappableString_Ljava_nio_charset_CodingErrorAction_Handler ()
			{
				if (cb_withActionOnUnmappableString_Ljava_nio_charset_CodingErrorAction_ == null)
					cb_withActionOnUnmappableString_Ljava_nio_charset_CodingErrorAction_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithActionOnUnmappableString_Ljava_nio_charset_CodingErrorAction_);
				return cb_withActionOnUnmappableString_Ljava_nio_charset_CodingErrorAction_;
			}

			static IntPtr n_WithActionOnUnmappableString_Ljava_nio_charset_CodingErrorAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Charset.CodingErrorAction p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.CodingErrorAction> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithActionOnUnmappableString (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='withActionOnUnmappableString' and count(parameter)=1 and parameter[1][@type='java.nio.charset.CodingErrorAction']]"
			[Register ("withActionOnUnmappableString", "(Ljava/nio/charset/CodingErrorAction;)Lorg/msgpack/core/MessagePack$UnpackerConfig;", "GetWithActionOnUnmappableString_Ljava_nio_charset_CodingErrorAction_Handler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.UnpackerConfig WithActionOnUnmappableString (global::Java.Nio.Charset.CodingErrorAction p0)
			{
				const string __id = "withActionOnUnmappableString.(Ljava/nio/charset/CodingErrorAction;)Lorg/msgpack/core/MessagePack$UnpackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same marshalling as WithActionOnMalformedString; only the Java method named
					// in __id differs.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_withAllowReadingBinaryAsString_Z;
#pragma warning disable 0169
			static Delegate GetWithAllowReadingBinaryAsString_ZHandler ()
			{
				if (cb_withAllowReadingBinaryAsString_Z == null)
					cb_withAllowReadingBinaryAsString_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_WithAllowReadingBinaryAsString_Z);
				return cb_withAllowReadingBinaryAsString_Z;
			}

			static IntPtr n_WithAllowReadingBinaryAsString_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands the override's returned config back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.WithAllowReadingBinaryAsString (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='withAllowReadingBinaryAsString' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withAllowReadingBinaryAsString", "(Z)Lorg/msgpack/core/MessagePack$UnpackerConfig;", "GetWithAllowReadingBinaryAsString_ZHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.UnpackerConfig WithAllowReadingBinaryAsString (bool p0)
			{
				const string __id = "withAllowReadingBinaryAsString.(Z)Lorg/msgpack/core/MessagePack$UnpackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					// The flag is sent unchanged. The returned config, not necessarily this one,
					// is the config to keep using.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_withAllowReadingStringAsBinary_Z;
#pragma warning disable 0169
			static Delegate GetWithAllowReadingStringAsBinary_ZHandler ()
			{
				if (cb_withAllowReadingStringAsBinary_Z == null)
					cb_withAllowReadingStringAsBinary_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_WithAllowReadingStringAsBinary_Z);
				return cb_withAllowReadingStringAsBinary_Z;
			}

			static IntPtr n_WithAllowReadingStringAsBinary_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithAllowReadingStringAsBinary (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='withAllowReadingStringAsBinary' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withAllowReadingStringAsBinary", "(Z)Lorg/msgpack/core/MessagePack$UnpackerConfig;", "GetWithAllowReadingStringAsBinary_ZHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.UnpackerConfig WithAllowReadingStringAsBinary (bool p0)
			{
				const string __id = "withAllowReadingStringAsBinary.(Z)Lorg/msgpack/core/MessagePack$UnpackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					// Same as WithAllowReadingBinaryAsString but for the reverse conversion; the
					// wrapper sets nothing on this instance.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_withBufferSize_I;
#pragma warning disable 0169
			static Delegate GetWithBufferSize_IHandler ()
			{
				if (cb_withBufferSize_I == null)
					cb_withBufferSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WithBufferSize_I);
				return cb_withBufferSize_I;
			}

			static IntPtr n_WithBufferSize_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithBufferSize (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='withBufferSize' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("withBufferSize", "(I)Lorg/msgpack/core/MessagePack$UnpackerConfig;", "GetWithBufferSize_IHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.UnpackerConfig WithBufferSize (int p0)
			{
				const string __id = "withBufferSize.(I)Lorg/msgpack/core/MessagePack$UnpackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The size goes to Java unchecked; this is UnpackerConfig's own setter and
					// does not affect any PackerConfig.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_withStringDecoderBufferSize_I;
#pragma warning disable 0169
			static Delegate GetWithStringDecoderBufferSize_IHandler ()
			{
				if (cb_withStringDecoderBufferSize_I == null)
					cb_withStringDecoderBufferSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WithStringDecoderBufferSize_I);
				return cb_withStringDecoderBufferSize_I;
			}

			static IntPtr n_WithStringDecoderBufferSize_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithStringDecoderBufferSize (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='withStringDecoderBufferSize' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("withStringDecoderBufferSize", "(I)Lorg/msgpack/core/MessagePack$UnpackerConfig;", "GetWithStringDecoderBufferSize_IHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.UnpackerConfig WithStringDecoderBufferSize (int p0)
			{
				const string __id = "withStringDecoderBufferSize.(I)Lorg/msgpack/core/MessagePack$UnpackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the decoder buffer size through unchecked and returns the config Java
					// produces.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_withStringSizeLimit_I;
#pragma warning disable 0169
			static Delegate GetWithStringSizeLimit_IHandler ()
			{
				if (cb_withStringSizeLimit_I == null)
					cb_withStringSizeLimit_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WithStringSizeLimit_I);
				return cb_withStringSizeLimit_I;
			}

			static IntPtr n_WithStringSizeLimit_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Org.Msgpack.Core.MessagePack.UnpackerConfig __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Runs an overriding WithStringSizeLimit and hands its returned config to Java;
				// null becomes a zero handle.
				return JNIEnv.ToLocalJniHandle (__this.WithStringSizeLimit (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePack.UnpackerConfig']/method[@name='withStringSizeLimit' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("withStringSizeLimit", "(I)Lorg/msgpack/core/MessagePack$UnpackerConfig;", "GetWithStringSizeLimit_IHandler")]
			public virtual unsafe global::Org.Msgpack.Core.MessagePack.UnpackerConfig WithStringSizeLimit (int p0)
			{
				const string __id = "withStringSizeLimit.(I)Lorg/msgpack/core/MessagePack$UnpackerConfig;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					// The limit is enforced, if at all, by Java. This wrapper passes p0 through
					// and wraps the returned config from a fresh local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessagePack.UnpackerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}

	}
}
