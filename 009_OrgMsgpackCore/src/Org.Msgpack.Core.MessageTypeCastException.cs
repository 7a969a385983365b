/*
 * Binds the Java MessageTypeCastException, which extends MessageTypeException and through it
 * MessagePackException and Java's RuntimeException. Its only members beyond the peer plumbing are
 * four public constructors: one with no arguments, one with a message, one with a message and
 * cause, and one with a cause alone. Each selects its Java constructor by JNI signature string and
 * follows the same order of early exit, argument marshalling, instance creation, handle adoption
 * and finishing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core {
	[Register ("org/msgpack/core/MessageTypeCastException", DoNotGenerateAcw=true)]
	public partial class MessageTypeCastException : global::Org.Msgpack.Core.MessageTypeException {
		/// <summary>
		/// Hides MessageTypeException.class_ref, so this type reports its own Java class.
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
		/// Used to wrap an existing Java object of this type; it creates nothing on the Java side.
		/// </summary>
		protected MessageTypeCastException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This table names MessageTypeCastException, so constructor lookups do not fall through to
		/// the parent's signatures.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("org/msgpack/core/MessageTypeCastException", typeof (MessageTypeCastException));

		[Register (".ctor", "()V", "")]
		public unsafe MessageTypeCastException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a peer is already attached, so construction stops here to
			// avoid a second Java object.
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;
			// The constructor has no arguments, so null stands in for the argument array in both
			// the start and finish calls.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MessageTypeCastException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			// The Java string is deleted in the finally block even if creating the instance
			// throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
		public unsafe MessageTypeCastException (string p0, global::Java.Lang.Throwable p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null cause maps to a zero handle, which Java receives as null.
				__args [1] = new JniArgumentValue (((global::Java.Interop.IJavaPeerable) p1) == null ? IntPtr.Zero : ((global::Java.Interop.IJavaPeerable) p1).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe MessageTypeCastException (global::Java.Lang.Throwable p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Interop.IJavaPeerable) p0) == null ? IntPtr.Zero : ((global::Java.Interop.IJavaPeerable) p0).Handle);
			var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Throwable;)V", ((object) this).GetType (), __args);
			// The handle is adopted before FinishCreateInstance, because that call needs this to
			// carry it.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Throwable;)V", this, __args);
		}

	}
}
