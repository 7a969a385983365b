// Android host stand-in: org.webrtc.IceCandidate, a candidate line of one media section.
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/IceCandidate", DoNotGenerateAcw = true)]
	public partial class IceCandidate : Java.Lang.Object
	{
		public IceCandidate (string sdpMid, int sdpMLineIndex, string sdp) { SdpMid = sdpMid; SdpMLineIndex = sdpMLineIndex; Sdp = sdp; }
		public string SdpMid { get; }
		public int SdpMLineIndex { get; }
		public string Sdp { get; }
		public override string ToString () => SdpMid + ":" + SdpMLineIndex + ":" + Sdp;
	}
}
