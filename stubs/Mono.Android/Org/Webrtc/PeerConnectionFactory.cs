// Android host stand-in: org.webrtc.PeerConnectionFactory's builder and the objects it creates (peers, streams, sources, tracks).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Org.Webrtc
{
	public partial class PeerConnectionFactory
	{
		PeerConnectionFactory () { }

		public static Builder InvokeBuilder () => new Builder ();

		public PeerConnection CreatePeerConnection (PeerConnection.RTCConfiguration rtcConfig, PeerConnection.IObserver observer) => new PeerConnection (rtcConfig, observer);
		public MediaStream CreateLocalMediaStream (string label) => new MediaStream (label);
		/// <summary>
		/// Sources and constraints are ignored, unlike org.webrtc.
		/// </summary>
		public AudioSource CreateAudioSource (MediaConstraints constraints) => new AudioSource ();
		public AudioTrack CreateAudioTrack (string id, AudioSource source) => new AudioTrack (id);
		public VideoSource CreateVideoSource (bool isScreencast) => new VideoSource (isScreencast);
		public VideoTrack CreateVideoTrack (string id, VideoSource source) => new VideoTrack (id);

		[Register ("org/webrtc/PeerConnectionFactory$Builder", DoNotGenerateAcw = true)]
		public partial class Builder : Java.Lang.Object
		{
			internal Builder () { }
			/// <summary>
			/// Nothing checks that Initialize ran, while org.webrtc throws IllegalStateException if
			/// it didn't.
			/// </summary>
			public PeerConnectionFactory CreatePeerConnectionFactory () => new PeerConnectionFactory ();
		}
	}
}
