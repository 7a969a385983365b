using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api.Service {
	/// <summary>
	/// The news backend client the API services are built on; no member of it is called from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/data/api/service/NetworkClient", DoNotGenerateAcw=true)]
	public sealed partial class NetworkClient : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/service/NetworkClient", typeof (NetworkClient));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal NetworkClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
