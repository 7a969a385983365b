// Binding of org.msgpack.core.MessageFormat (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core
{
	[global::Android.Runtime.Register ("org/msgpack/core/MessageFormat", DoNotGenerateAcw=true)]
	public sealed partial class MessageFormat : global::Java.Lang.Enum {
		/// <summary>
		/// Binds the Java enum class org/msgpack/core/MessageFormat to this sealed managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/msgpack/core/MessageFormat", typeof (MessageFormat));

		/// <summary>
		/// Reads the handle from the table on every get; nothing is stored in this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Internal, so only this assembly and the runtime create wrappers; each one stands for a
		/// Java enum constant passed in by handle.
		/// </summary>
		internal MessageFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
