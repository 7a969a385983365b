/*
 * Wraps the Java class org.msgpack.core.MessageInsufficientBufferException so managed code can
 * create, throw and catch it as a MessagePackException. Every public constructor follows the same
 * order: create the Java object for one JNI constructor signature, adopt its handle, then run that
 * Java constructor with the marshalled arguments. The static member table is shared by all
 * instances and supplies the class handle and the construction calls. The protected handle
 * constructor instead wraps a Java object that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageInsufficientBufferException']"
	[global::Android.Runtime.Register ("org/msgpack/core/MessageInsufficientBufferException", DoNotGenerateAcw=true)]
	public class MessageInsufficientBufferException : global::Org.Msgpack.Core.MessagePackException {
		/// <summary>
		/// One table per class, keyed by the JNI class name; the class handle, the managed peer
		/// type and every constructor call go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessageInsufficientBufferException", typeof (MessageInsufficientBufferException));

		/// <summary>
		/// Raw JNI class handle for this Java class, read from the shared member table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members report this class rather than a subclass, so the base binding can
		/// tell whether the runtime type is exactly this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java reference already exists; the transfer value decides whether this
		/// wrapper takes over the reference or leaves it with the caller.
		/// </summary>
		protected MessageInsufficientBufferException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageInsufficientBufferException']/constructor[@name='MessageInsufficientBufferException' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MessageInsufficientBufferException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero; a nonzero value here means the peer was already
			// attached during base construction, and creating a second Java object would orphan
			// it.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java instance for the no-argument signature "()V" without running its
			// constructor yet; GetType() lets a managed subclass get its own Java type.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Adopts the new local reference so the wrapper owns the Java object; this must happen
			// before the constructor runs so that this has a valid handle.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object that is now bound to this wrapper.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageInsufficientBufferException']/constructor[@name='MessageInsufficientBufferException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MessageInsufficientBufferException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed string to a Java string local reference, which must be released
			// once the constructor call is done.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				// The argument array lives on the stack and is valid only for the two create calls
				// below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs even if construction throws, so the temporary Java string is not leaked;
				// the Java exception keeps its own reference to the message.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageInsufficientBufferException']/constructor[@name='MessageInsufficientBufferException' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
		public unsafe MessageInsufficientBufferException (string p0, global::Java.Lang.Throwable p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null cause is passed as a zero handle, which Java receives as null.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageInsufficientBufferException']/constructor[@name='MessageInsufficientBufferException' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe MessageInsufficientBufferException (global::Java.Lang.Throwable p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Only a Throwable is passed here, so no local reference is created and no finally
			// block is needed.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Throwable;)V", GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Throwable;)V", this, __args);
		}

	}
}
