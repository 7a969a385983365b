/*
 * Peer wrapper for ae/selvelia/news/shared/feed/FeedPage: managed code receives these Java objects
 * and can pass them on, while class and type queries go to the static member table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Shared.Feed {
	/// <summary>
	/// One loaded page of a feed, handed back to the remote mediator.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/shared/feed/FeedPage", DoNotGenerateAcw=true)]
	public sealed partial class FeedPage : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/shared/feed/FeedPage", typeof (FeedPage));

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
		/// Takes over or borrows the given Java reference, as transfer says.
		/// </summary>
		internal FeedPage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
