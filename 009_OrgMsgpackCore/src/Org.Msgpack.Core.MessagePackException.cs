/*
 * Exposes the Java class org.msgpack.core.MessagePackException to C# as a RuntimeException
 * subclass, and routes every member through one static JniPeerMembers table keyed by the JNI class
 * name. Each public constructor runs the same steps: it returns early if a Java peer already
 * exists, packs its arguments into a stack-allocated JniArgumentValue array, creates the Java
 * object, adopts its handle and then finishes construction. The static Unreachable property reads
 * a Java static field, and the static UNSUPPORTED method calls a Java static method; both wrap the
 * Java objects they return.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core {
	[Register ("org/msgpack/core/MessagePackException", DoNotGenerateAcw=true)]
	public partial class MessagePackException : global::Java.Lang.RuntimeException {

		[Register ("UNREACHABLE")]
		public static global::Java.Lang.IllegalStateException Unreachable {
			get {
				// Each read fetches the static field through JNI and wraps the local reference it
				// returns; TransferLocalRef hands that reference to the wrapper, so nothing here
				// deletes it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.IllegalStateException> (_members.StaticFields.GetObjectValue ("UNREACHABLE.Ljava/lang/IllegalStateException;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Hides the base class_ref, so code bound to this type gets the MessagePackException class
		/// handle instead of RuntimeException's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report to the base peer machinery which Java class and
		/// managed type this binding covers.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists and creates no new Java instance; transfer
		/// decides whether the wrapper takes ownership of the reference.
		/// </summary>
		protected MessagePackException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Every member of this class resolves its JNI names and signatures against this table, so
		/// it must name this exact Java class.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("org/msgpack/core/MessagePackException", typeof (MessagePackException));

		[Register (".ctor", "()V", "")]
		public unsafe MessagePackException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, so creating another object
			// here would replace it.
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;
			// The runtime type is passed so that a managed subclass can be created as its own Java
			// type.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// SetHandle must run before FinishCreateInstance, which receives this and needs its
			// handle to complete construction.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MessagePackException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			// This Java string is a local reference owned by this constructor; the finally block
			// deletes it whether or not construction throws.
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
		public unsafe MessagePackException (string p0, global::Java.Lang.Throwable p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null cause is passed as a zero handle, which Java sees as null.
				__args [1] = new JniArgumentValue (((global::Java.Interop.IJavaPeerable) p1) == null ? IntPtr.Zero : ((global::Java.Interop.IJavaPeerable) p1).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe MessagePackException (global::Java.Lang.Throwable p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Interop.IJavaPeerable) p0) == null ? IntPtr.Zero : ((global::Java.Interop.IJavaPeerable) p0).Handle);
			var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Throwable;)V", ((object) this).GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Throwable;)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessagePackException']/method[@name='UNSUPPORTED' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("UNSUPPORTED", "(Ljava/lang/String;)Ljava/lang/UnsupportedOperationException;", "")]
		public static unsafe global::Java.Lang.UnsupportedOperationException UNSUPPORTED (string p0)
		{
			// The string is handled as in the constructors: it is created before the call and
			// deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("UNSUPPORTED.(Ljava/lang/String;)Ljava/lang/UnsupportedOperationException;", __args);
				// This wrapper only returns the Java exception, wrapped as a managed peer; the
				// caller decides whether to throw it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.UnsupportedOperationException> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
