// Android host stand-in: org.webrtc's RtpSender (a local track attached to a peer) and RtpReceiver (a remote one).
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/RtpSender", DoNotGenerateAcw = true)]
	public partial class RtpSender : Java.Lang.Object
	{
		readonly MediaStreamTrack track;
		internal RtpSender (MediaStreamTrack track, string[] streamIds) { this.track = track; StreamIds = streamIds; }
		internal string[] StreamIds { get; }
		public MediaStreamTrack Track () => track;
	}

	[Register ("org/webrtc/RtpReceiver", DoNotGenerateAcw = true)]
	public partial class RtpReceiver : Java.Lang.Object
	{
		readonly MediaStreamTrack track;
		internal RtpReceiver (MediaStreamTrack track) { this.track = track; }
		public MediaStreamTrack Track () => track;
	}
}
