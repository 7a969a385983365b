// Binding of org.msgpack.core.buffer.MessageBuffer (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core.Buffer
{
	[global::Android.Runtime.Register ("org/msgpack/core/buffer/MessageBuffer", DoNotGenerateAcw=true)]
	public partial class MessageBuffer : global::Java.Lang.Object {
		/// <summary>
		/// Peer-member table tying the JNI class name to this managed type; the class handle and
		/// member lookups below all come from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/buffer/MessageBuffer", typeof (MessageBuffer));

		/// <summary>
		/// JNI handle of the Java class, read from the table on each get; it hides the base class's
		/// own class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base object compares these with an instance's runtime type to tell the bound class
		/// from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected MessageBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
