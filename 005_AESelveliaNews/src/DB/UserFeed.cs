/*
 * Gives managed code a typed handle on ae/selvelia/news/db/UserFeed objects made in Java;
 * DoNotGenerateAcw=true keeps the build from emitting a Java wrapper class, because the Java class
 * already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB {
	/// <summary>
	/// Room row of a user's feed entry; only passed through from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/UserFeed", DoNotGenerateAcw=true)]
	public sealed partial class UserFeed : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/UserFeed", typeof (UserFeed));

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
		/// Internal, so wrappers are created only by this assembly or by the binding runtime.
		/// </summary>
		internal UserFeed (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
