/*
 * Binds ae/selvelia/shared/data/network/NetworkClient2 as an open peer: public, unsealed and with
 * a protected constructor, so a managed subclass can chain to it while class and type queries
 * still use the static table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.Data.Network {
	/// <summary>
	/// The client NetworkClientDecorator wraps; no member of it is called from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/NetworkClient2", DoNotGenerateAcw=true)]
	public partial class NetworkClient2 : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/NetworkClient2", typeof (NetworkClient2));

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
		/// Protected, so it is reachable only through a subclass's own activation constructor.
		/// </summary>
		protected NetworkClient2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
