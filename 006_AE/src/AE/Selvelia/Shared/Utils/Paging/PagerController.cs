/*
 * Binds ae/selvelia/shared/utils/paging/PagerController as an open peer type: public and unsealed,
 * with a protected wrapping constructor that a managed subclass chains to.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.Utils.Paging {
	/// <summary>
	/// Drives a Pager for a list screen; only passed through from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/utils/paging/PagerController", DoNotGenerateAcw=true)]
	public partial class PagerController : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/utils/paging/PagerController", typeof (PagerController));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Read from the static table on each call; no per-instance class reference is held.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PagerController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
