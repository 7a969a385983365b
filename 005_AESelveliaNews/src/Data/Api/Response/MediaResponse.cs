/*
 * Managed peer for ae/selvelia/news/data/api/response/MediaResponse; the overrides point the
 * Java.Lang.Object base at one static member table rather than a lookup per object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api.Response {
	/// <summary>
	/// One media source as the news backend returns it.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/data/api/response/MediaResponse", DoNotGenerateAcw=true)]
	public sealed partial class MediaResponse : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/response/MediaResponse", typeof (MediaResponse));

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
		/// Called with a live JNI reference to a MediaResponse; ownership of that reference follows
		/// transfer.
		/// </summary>
		internal MediaResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
