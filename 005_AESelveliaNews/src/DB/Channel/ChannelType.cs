/*
 * Wraps constants of the Java enum ae/selvelia/news/db/channel/ChannelType; like any
 * Java.Lang.Enum peer its instances come from Java, and its one constructor only wraps a constant
 * Java already made.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Channel {
	/// <summary>
	/// Java enum of channel kinds; its constants are not read from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/channel/ChannelType", DoNotGenerateAcw=true)]
	public sealed partial class ChannelType : global::Java.Lang.Enum {
		/// <summary>
		/// Static, so every ChannelType wrapper shares one JNI class lookup that ThresholdClass and
		/// ThresholdType both read.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/channel/ChannelType", typeof (ChannelType));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ChannelType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
