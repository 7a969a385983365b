/*
 * Wraps Java objects of class ae/selvelia/news/db/channel/ChannelNews for managed code; the static
 * member table ties that JNI name to this type, and the three overrides report it to the
 * Java.Lang.Object base.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Channel {
	/// <summary>
	/// Room row of a channel with its news; only passed through from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/channel/ChannelNews", DoNotGenerateAcw=true)]
	public sealed partial class ChannelNews : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/channel/ChannelNews", typeof (ChannelNews));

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
		/// Wraps a Java instance that already exists; transfer says whether the wrapper takes over
		/// the reference it is given.
		/// </summary>
		internal ChannelNews (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
