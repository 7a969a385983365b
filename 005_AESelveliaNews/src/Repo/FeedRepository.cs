/*
 * Binds ae/selvelia/repo-layer class ae/selvelia/news/repo/FeedRepository by its JNI name; the
 * sealed wrapper declares no Java calls, so its whole job is mapping a Java reference to a managed
 * object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Repo {
	/// <summary>
	/// Repository of the user's feed; only passed through from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/repo/FeedRepository", DoNotGenerateAcw=true)]
	public sealed partial class FeedRepository : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/repo/FeedRepository", typeof (FeedRepository));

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
		/// Invoked with a Java FeedRepository reference that already exists; transfer decides who
		/// releases it.
		/// </summary>
		internal FeedRepository (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
