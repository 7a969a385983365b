/*
 * Binds the Java MessageStringCodingException, a MessagePackException subtype. Its two public
 * constructors each take a java.nio CharacterCodingException as the cause, and one also takes a
 * message. Both create the Java object and adopt its handle through this class's own
 * JniPeerMembers table, while the protected constructor only wraps an existing Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core {
	[Register ("org/msgpack/core/MessageStringCodingException", DoNotGenerateAcw=true)]
	public partial class MessageStringCodingException : global::Org.Msgpack.Core.MessagePackException {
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

		protected MessageStringCodingException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This class has its own table, so the constructor signatures are looked up on
		/// MessageStringCodingException and not on MessagePackException.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("org/msgpack/core/MessageStringCodingException", typeof (MessageStringCodingException));

		[Register (".ctor", "(Ljava/lang/String;Ljava/nio/charset/CharacterCodingException;)V", "")]
		public unsafe MessageStringCodingException (string p0, global::Java.Nio.Charset.CharacterCodingException p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped when a Java peer is already attached, which avoids making a
			// second Java object.
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null CharacterCodingException becomes a zero handle and reaches Java as null.
				__args [1] = new JniArgumentValue (((global::Java.Interop.IJavaPeerable) p1) == null ? IntPtr.Zero : ((global::Java.Interop.IJavaPeerable) p1).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/nio/charset/CharacterCodingException;)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/nio/charset/CharacterCodingException;)V", this, __args);
			} finally {
				// Only the string is a local reference created here, so only it is deleted; p1's
				// handle stays owned by its own wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "(Ljava/nio/charset/CharacterCodingException;)V", "")]
		public unsafe MessageStringCodingException (global::Java.Nio.Charset.CharacterCodingException p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			// No string is marshalled on this path, so no try/finally cleanup is needed.
			__args [0] = new JniArgumentValue (((global::Java.Interop.IJavaPeerable) p0) == null ? IntPtr.Zero : ((global::Java.Interop.IJavaPeerable) p0).Handle);
			var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/nio/charset/CharacterCodingException;)V", ((object) this).GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/nio/charset/CharacterCodingException;)V", this, __args);
		}

	}
}
