/*
 * Wraps the Java class org.msgpack.core.MessageIntegerOverflowException, a MessageTypeException
 * that carries the integer value which did not fit. Construction follows the usual order: create
 * the Java object for a JNI signature, adopt its handle, then run the Java constructor with a
 * message, a BigInteger or a long. Reading BigInteger calls the Java getter through the shared
 * member table. A cached delegate, registered with the getter, lets Java calls to getBigInteger
 * reach the managed property, so an override in a managed subclass is seen from Java too.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageIntegerOverflowException']"
	[global::Android.Runtime.Register ("org/msgpack/core/MessageIntegerOverflowException", DoNotGenerateAcw=true)]
	public class MessageIntegerOverflowException : global::Org.Msgpack.Core.MessageTypeException {
		/// <summary>
		/// Shared per-class table of JNI members, used for the class handle, construction and the
		/// virtual getBigInteger call.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessageIntegerOverflowException", typeof (MessageIntegerOverflowException));
		/// <summary>
		/// Created on first request and then reused, so a single delegate instance serves every
		/// Java-to-managed getBigInteger call.
		/// </summary>
		static Delegate cb_getBigInteger;

		/// <summary>
		/// JNI class handle of org.msgpack.core.MessageIntegerOverflowException, taken from the
		/// member table.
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
		/// Wraps an existing Java exception; the transfer value says who owns the passed reference.
		/// </summary>
		protected MessageIntegerOverflowException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageIntegerOverflowException']/constructor[@name='MessageIntegerOverflowException' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.math.BigInteger']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/math/BigInteger;)V", "")]
		public unsafe MessageIntegerOverflowException (string p0, global::Java.Math.BigInteger p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation if the base constructor already bound this wrapper to a Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Temporary Java string for the message; it is deleted in the finally block whether or
			// not construction succeeds.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null BigInteger becomes a zero handle, that is a Java null; otherwise the
				// handle is read through Java.Lang.Object.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Allocates the Java object for the (String, BigInteger) signature, adopts it,
				// then runs that constructor, in that order.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/math/BigInteger;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/math/BigInteger;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageIntegerOverflowException']/constructor[@name='MessageIntegerOverflowException' and count(parameter)=1 and parameter[1][@type='java.math.BigInteger']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/math/BigInteger;)V", "")]
		public unsafe MessageIntegerOverflowException (global::Java.Math.BigInteger p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same null handling as the two-argument form, but with no string to release
			// afterwards.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/math/BigInteger;)V", GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/math/BigInteger;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageIntegerOverflowException']/constructor[@name='MessageIntegerOverflowException' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register (".ctor", "(J)V", "")]
		public unsafe MessageIntegerOverflowException (long p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The long is passed by value as the Java primitive named by "J" in the signature, so
			// there is no reference to manage.
			__args [0] = new JniArgumentValue (p0);
			var __o = _members.InstanceMethods.StartCreateInstance ("(J)V", GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
		}

		/// <summary>
		/// Named in the Register attribute on the BigInteger getter, so the runtime calls it to get
		/// the native callback it binds to getBigInteger.
		/// </summary>
		static Delegate GetGetBigIntegerHandler ()
		{
			if (cb_getBigInteger == null)
				cb_getBigInteger = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBigInteger);
			return cb_getBigInteger;
		}

		/// <summary>
		/// Entry point for Java calls: finds the managed wrapper for the Java this without taking
		/// ownership, reads the possibly overridden property, and returns the result as a new local
		/// JNI reference.
		/// </summary>
		static IntPtr n_GetBigInteger (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Msgpack.Core.MessageIntegerOverflowException __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageIntegerOverflowException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BigInteger);
		}

		public virtual unsafe global::Java.Math.BigInteger BigInteger {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageIntegerOverflowException']/method[@name='getBigInteger' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBigInteger", "()Ljava/math/BigInteger;", "GetGetBigIntegerHandler")]
			get {
				// Calls getBigInteger virtually on the Java object, then wraps the returned local
				// reference, and the wrapper takes ownership of that reference.
				return global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getBigInteger.()Ljava/math/BigInteger;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
