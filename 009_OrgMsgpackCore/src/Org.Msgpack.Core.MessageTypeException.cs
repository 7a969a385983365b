/*
 * Binds the Java MessageTypeException as a direct MessagePackException subtype, and it is in turn
 * the base of MessageTypeCastException. Four public constructors cover no arguments, a message, a
 * message with a Throwable cause, and a cause alone. Each names its Java constructor by JNI
 * signature and creates the Java object through this class's own JniPeerMembers table. The
 * constructors that take a string release the temporary Java string in a finally block.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core {
	[Register ("org/msgpack/core/MessageTypeException", DoNotGenerateAcw=true)]
	public partial class MessageTypeException : global::Org.Msgpack.Core.MessagePackException {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class to the base peer machinery; the handle comes from the
		/// same table as class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps an existing reference; transfer controls whether this wrapper owns it.
		/// </summary>
		protected MessageTypeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Subclasses such as MessageTypeCastException keep their own table, so this one serves
		/// only MessageTypeException's members.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("org/msgpack/core/MessageTypeException", typeof (MessageTypeException));

		[Register (".ctor", "()V", "")]
		public unsafe MessageTypeException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;
			// The runtime type is passed so a managed subclass can be created as its own Java
			// type.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MessageTypeException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			// NewString makes a local reference that the finally block must delete after the Java
			// constructor has copied what it needs.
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
		public unsafe MessageTypeException (string p0, global::Java.Lang.Throwable p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null Throwable becomes a zero handle, so Java gets a null cause.
				__args [1] = new JniArgumentValue (((global::Java.Interop.IJavaPeerable) p1) == null ? IntPtr.Zero : ((global::Java.Interop.IJavaPeerable) p1).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", this, __args);
			} finally {
				// Deleting the string here is correct only because the Java object already holds
				// whatever it kept from the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe MessageTypeException (global::Java.Lang.Throwable p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Interop.IJavaPeerable) p0) == null ? IntPtr.Zero : ((global::Java.Interop.IJavaPeerable) p0).Handle);
			var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Throwable;)V", ((object) this).GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Construction finishes only after SetHandle, which ties this wrapper to the new Java
			// object.
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Throwable;)V", this, __args);
		}

	}
}
