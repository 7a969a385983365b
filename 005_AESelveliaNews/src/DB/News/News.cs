using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.News {
	/// <summary>
	/// Room row of one news item. Its name repeats the namespace, so callers outside it write AE.Selvelia.News.DB.News.News.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/news/News", DoNotGenerateAcw=true)]
	public sealed partial class News : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/news/News", typeof (News));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal News (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
