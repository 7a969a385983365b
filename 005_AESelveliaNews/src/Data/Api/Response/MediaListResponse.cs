/*
 * Binds the Java class ae/selvelia/news/data/api/response/MediaListResponse as a managed peer that
 * declares no Java fields or methods, so managed code receives the object and forwards it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api.Response {
	/// <summary>
	/// A page of media sources as the news backend returns it.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/data/api/response/MediaListResponse", DoNotGenerateAcw=true)]
	public sealed partial class MediaListResponse : global::Java.Lang.Object {
		/// <summary>
		/// XAPeerMembers resolves the JNI name to the Java class; the static initializer builds it
		/// once, before the type is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/response/MediaListResponse", typeof (MediaListResponse));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal MediaListResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
