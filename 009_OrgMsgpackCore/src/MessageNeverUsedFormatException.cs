/*
 * Wraps the Java class org.msgpack.core.MessageNeverUsedFormatException as a
 * MessageFormatException for managed code. It has three public constructors, taking a message, a
 * message and cause, or a cause alone. Each one creates the Java object for the matching JNI
 * signature, adopts its handle, then runs the Java constructor, in that order. Java string
 * arguments are temporary local references released in a finally block. The protected handle
 * constructor wraps a Java object that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageNeverUsedFormatException']"
	[global::Android.Runtime.Register ("org/msgpack/core/MessageNeverUsedFormatException", DoNotGenerateAcw=true)]
	public class MessageNeverUsedFormatException : global::Org.Msgpack.Core.MessageFormatException {
		/// <summary>
		/// Static JNI member table for this class, shared by all instances and used for every
		/// construction call.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessageNeverUsedFormatException", typeof (MessageNeverUsedFormatException));

		/// <summary>
		/// Handle of the Java class object, looked up through the member table.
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
		/// Reports this exact class and its managed type so the binding base can tell this wrapper
		/// apart from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// For the runtime to wrap an existing Java reference; ownership follows the transfer
		/// argument.
		/// </summary>
		protected MessageNeverUsedFormatException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageNeverUsedFormatException']/constructor[@name='MessageNeverUsedFormatException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MessageNeverUsedFormatException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached, so no new Java object may be
			// created.
			if (Handle != IntPtr.Zero)
				return;

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				// Taking over the local reference turns it into a handle owned by this wrapper
				// before the Java constructor runs.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the temporary message string even when the Java constructor throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageNeverUsedFormatException']/constructor[@name='MessageNeverUsedFormatException' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
		public unsafe MessageNeverUsedFormatException (string p0, global::Java.Lang.Throwable p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null cause is sent as a zero handle, which Java reads as null.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageNeverUsedFormatException']/constructor[@name='MessageNeverUsedFormatException' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe MessageNeverUsedFormatException (global::Java.Lang.Throwable p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Only the cause handle is passed, so no temporary reference needs releasing.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Throwable;)V", GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// The Java constructor runs only after the handle is set, so it operates on the object
			// bound to this wrapper.
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Throwable;)V", this, __args);
		}

	}
}
