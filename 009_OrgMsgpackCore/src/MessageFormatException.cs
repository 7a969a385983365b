// Binding of org.msgpack.core.MessageFormatException (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core
{
	[global::Android.Runtime.Register ("org/msgpack/core/MessageFormatException", DoNotGenerateAcw=true)]
	public partial class MessageFormatException : global::Org.Msgpack.Core.MessagePackException {
		/// <summary>
		/// Binds org/msgpack/core/MessageFormatException, replacing the MessagePackException base's
		/// table for this subtype.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessageFormatException", typeof (MessageFormatException));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Overriding this keeps member calls on the exception resolved against its own Java class
		/// rather than the parent exception class.
		/// </summary>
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
		/// Builds the managed wrapper when a Java exception of this class crosses into managed
		/// code; transfer governs who releases the reference.
		/// </summary>
		protected MessageFormatException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
