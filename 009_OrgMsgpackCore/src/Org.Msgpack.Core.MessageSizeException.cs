/*
 * Binds the Java MessageSizeException, a MessagePackException subtype that carries a long size.
 * One constructor takes a message and a size, the other a size alone. Reading Size calls Java's
 * getSize virtually, and the GetGetSizeHandler and n_GetSize pair lets Java call back into a
 * managed override of Size.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core {
	[Register ("org/msgpack/core/MessageSizeException", DoNotGenerateAcw=true)]
	public partial class MessageSizeException : global::Org.Msgpack.Core.MessagePackException {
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

		protected MessageSizeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This table is separate from the base class's, so JNI lookups resolve against
		/// MessageSizeException rather than MessagePackException.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("org/msgpack/core/MessageSizeException", typeof (MessageSizeException));

		[Register (".ctor", "(Ljava/lang/String;J)V", "")]
		public unsafe MessageSizeException (string p0, long p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The long goes to Java unchanged as a JNI long, which matches the J in the
				// signature; only the string p0 needs cleanup afterwards.
				__args [1] = new JniArgumentValue (p1);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;J)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;J)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "(J)V", "")]
		public unsafe MessageSizeException (long p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Interop.IJavaPeerable) (object) this).Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __o = _members.InstanceMethods.StartCreateInstance ("(J)V", ((object) this).GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
		}

		/// <summary>
		/// The delegate is cached so it is built once and stays referenced; the null check in
		/// GetGetSizeHandler creates it on the first call.
		/// </summary>
		static Delegate cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSize);
			return cb_getSize;
		}

		static long n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller, so the
			// wrapper must not release it.
			global::Org.Msgpack.Core.MessageSizeException __this = global::Java.Lang.Object.GetObject<global::Org.Msgpack.Core.MessageSizeException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to Size, so a managed override of Size answers Java's getSize call.
			return __this.Size;
		}
#pragma warning restore 0169

		public virtual unsafe long Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.msgpack.core']/class[@name='MessageSizeException']/method[@name='getSize' and count(parameter)=0]"
			[Register ("getSize", "()J", "GetGetSizeHandler")]
			get {
				// The method is looked up by name and signature in _members and invoked virtually,
				// so a Java subclass's getSize runs when one exists.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getSize.()J", this, null);
			}
		}

	}
}
