// Android host stand-in: org.webrtc.PeerConnection with its Observer, states, IceServer and RTCConfiguration. It runs
// the signalling only: offers and answers are SDP texts made here (one media section per track, "a=msid" naming the
// stream and track), descriptions are kept and move the signalling state, each local description gathers one host
// candidate, the remote description's tracks arrive as remote streams, and once both descriptions are set the peer
// goes Connecting then Connected. Observer callbacks come in order on a worker thread, as the native signalling thread would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/PeerConnection", DoNotGenerateAcw = true)]
	public partial class PeerConnection : Java.Lang.Object
	{
		public enum PeerConnectionState { New, Connecting, Connected, Disconnected, Failed, Closed }
		public enum SignalingState { Stable, HaveLocalOffer, HaveLocalPranswer, HaveRemoteOffer, HaveRemotePranswer, Closed }
		public enum IceConnectionState { New, Checking, Connected, Completed, Failed, Disconnected, Closed }
		public enum IceGatheringState { New, Gathering, Complete }
		public enum ContinualGatheringPolicy { GatherOnce, GatherContinually }
		public enum SdpSemantics { PlanB, UnifiedPlan }

		[Register ("org/webrtc/PeerConnection$Observer", "", "Org.Webrtc.PeerConnection/IObserverInvoker")]
		public partial interface IObserver : IJavaObject
		{
			void OnSignalingChange (SignalingState newState);
			void OnIceConnectionChange (IceConnectionState newState);
			void OnConnectionChange (PeerConnectionState newState);
			void OnIceGatheringChange (IceGatheringState newState);
			void OnIceCandidate (IceCandidate candidate);
			void OnIceCandidatesRemoved (IceCandidate[] candidates);
			void OnAddStream (MediaStream stream);
			void OnRemoveStream (MediaStream stream);
			void OnAddTrack (RtpReceiver receiver, MediaStream[] mediaStreams);
		}

		[Register ("org/webrtc/PeerConnection$IceServer", DoNotGenerateAcw = true)]
		public partial class IceServer : Java.Lang.Object
		{
			IceServer (string uri, string username, string password) { Uri = uri; Username = username; Password = password; }
			public string Uri { get; }
			public string Username { get; }
			public string Password { get; }
			public static Builder InvokeBuilder (string uri) => new Builder (uri);

			[Register ("org/webrtc/PeerConnection$IceServer$Builder", DoNotGenerateAcw = true)]
			public partial class Builder : Java.Lang.Object
			{
				readonly string uri;
				string username = "", password = "";
				internal Builder (string uri) { this.uri = uri; }
				public Builder SetUsername (string username) { this.username = username; return this; }
				public Builder SetPassword (string password) { this.password = password; return this; }
				public IceServer CreateIceServer () => new IceServer (uri, username, password);
			}
		}

		[Register ("org/webrtc/PeerConnection$RTCConfiguration", DoNotGenerateAcw = true)]
		public partial class RTCConfiguration : Java.Lang.Object
		{
			public RTCConfiguration (IList<IceServer> iceServers) { IceServers = iceServers; }
			public IList<IceServer> IceServers { get; }
			public ContinualGatheringPolicy ContinualGatheringPolicy { get; set; }
			public SdpSemantics SdpSemantics { get; set; } = SdpSemantics.PlanB;
		}

		static int sessions;
		readonly RTCConfiguration configuration;
		readonly IObserver observer;
		readonly object gate = new object ();
		readonly List<RtpSender> senders = new List<RtpSender> ();
		readonly List<IceCandidate> remoteCandidates = new List<IceCandidate> ();
		readonly Dictionary<string, MediaStream> remoteStreams = new Dictionary<string, MediaStream> ();
		Task callbacks = Task.CompletedTask;
		PeerConnectionState connectionState;
		SignalingState signalingState;
		bool connecting;

		internal PeerConnection (RTCConfiguration configuration, IObserver observer) { this.configuration = configuration; this.observer = observer; }

		public SessionDescription LocalDescription { get; private set; }
		public SessionDescription RemoteDescription { get; private set; }
		public IList<IceCandidate> RemoteCandidates { get { lock (gate) return remoteCandidates.ToList (); } }

		public PeerConnectionState ConnectionState () => connectionState;
		public SignalingState InvokeSignalingState () => signalingState;

		void Post (Action<IObserver> callback)
		{
			lock (gate)
				callbacks = callbacks.ContinueWith (_ => callback (observer), TaskScheduler.Default);
		}

		public RtpSender AddTrack (MediaStreamTrack track, IList<string> streamIds)
		{
			var sender = new RtpSender (track, streamIds.ToArray ());
			// Adding the same track twice makes a second sender here, while org.webrtc's addTrack
			// fails on it and throws IllegalStateException.
			lock (gate) senders.Add (sender);
			return sender;
		}

		public bool RemoveTrack (RtpSender sender) { lock (gate) return senders.Remove (sender); }

		public void CreateOffer (ISdpObserver sdpObserver, MediaConstraints constraints)
		{
			if (signalingState == SignalingState.Closed) { sdpObserver.OnCreateFailure ("PeerConnection is closed."); return; }
			var kinds = new List<string> ();
			lock (gate) kinds.AddRange (senders.Select (s => s.Track ().Kind ()));
			foreach (var kind in new[] { MediaStreamTrack.AudioTrackKind, MediaStreamTrack.VideoTrackKind })
				if (!kinds.Contains (kind) && constraints.Mandatory.Any (c => c.Key == "OfferToReceive" + (kind == "audio" ? "Audio" : "Video") && c.Value == "true"))
					kinds.Add (kind);
			// OnCreateSuccess runs on the caller's thread before CreateOffer returns, and
			// CreateAnswer does the same; org.webrtc calls the observer later, from its signalling
			// thread.
			sdpObserver.OnCreateSuccess (new SessionDescription (SessionDescription.Type.Offer, MakeSdp (kinds)));
		}

		public void CreateAnswer (ISdpObserver sdpObserver, MediaConstraints constraints)
		{
			if (signalingState != SignalingState.HaveRemoteOffer) { sdpObserver.OnCreateFailure ("CreateAnswer can't be called before SetRemoteDescription."); return; }
			var kinds = MediaSections (RemoteDescription.Description).Select (m => m.Kind).ToList ();
			sdpObserver.OnCreateSuccess (new SessionDescription (SessionDescription.Type.Answer, MakeSdp (kinds)));
		}

		// One section per kind asked for, in order; each names the local track of that kind it sends, if any.
		string MakeSdp (List<string> kinds)
		{
			var sdp = new StringBuilder ();
			sdp.Append ("v=0\r\no=- ").Append (System.Threading.Interlocked.Increment (ref sessions)).Append (" 2 IN IP4 127.0.0.1\r\ns=-\r\nt=0 0\r\n");
			var unused = new List<RtpSender> ();
			lock (gate) unused.AddRange (senders);
			for (var i = 0; i < kinds.Count; i++) {
				sdp.Append ("m=").Append (kinds [i]).Append (" 9 UDP/TLS/RTP/SAVPF ").Append (kinds [i] == "audio" ? "111" : "96").Append ("\r\nc=IN IP4 0.0.0.0\r\na=mid:").Append (i).Append ("\r\n");
				var sender = unused.FirstOrDefault (s => s.Track ().Kind () == kinds [i]);
				if (sender != null) {
					unused.Remove (sender);
					sdp.Append ("a=msid:").Append (sender.StreamIds.FirstOrDefault () ?? "-").Append (' ').Append (sender.Track ().Id ()).Append ("\r\na=sendrecv\r\n");
				} else
					sdp.Append ("a=recvonly\r\n");
			}
			return sdp.ToString ();
		}

		sealed class MediaSection
		{
			public string Kind, StreamId, TrackId;
		}

		static List<MediaSection> MediaSections (string sdp)
		{
			var sections = new List<MediaSection> ();
			foreach (var line in (sdp ?? "").Split ('\n').Select (l => l.TrimEnd ('\r'))) {
				if (line.StartsWith ("m="))
					sections.Add (new MediaSection { Kind = line.Substring (2).Split (' ') [0] });
				else if (line.StartsWith ("a=msid:") && sections.Count > 0) {
					var ids = line.Substring (7).Split (' ');
					sections [sections.Count - 1].StreamId = ids [0];
					sections [sections.Count - 1].TrackId = ids.Length > 1 ? ids [1] : ids [0];
				}
			}
			return sections;
		}

		public void SetLocalDescription (ISdpObserver sdpObserver, SessionDescription sdp)
		{
			var next = Next (sdp.SdpType, local: true);
			if (next == null) { sdpObserver.OnSetFailure ("Failed to set local " + sdp.SdpType + " sdp: Called in wrong state: " + signalingState); return; }
			LocalDescription = sdp;
			SetSignaling (next.Value);
			// As with CreateOffer, OnSetSuccess comes synchronously here rather than later from
			// the signalling thread as in org.webrtc.
			sdpObserver.OnSetSuccess ();
			var sections = MediaSections (sdp.Description);
			Post (o => o.OnIceGatheringChange (IceGatheringState.Gathering));
			for (var i = 0; i < sections.Count; i++) {
				// Each media section gets one fixed loopback host candidate, with ports counting
				// up from 50000; org.webrtc gathers from the device's network interfaces and the
				// configured ICE servers, which this stub never contacts.
				var candidate = new IceCandidate (i.ToString (), i, "candidate:1 1 udp 2122260223 127.0.0.1 " + (50000 + i) + " typ host");
				Post (o => o.OnIceCandidate (candidate));
			}
			Post (o => o.OnIceGatheringChange (IceGatheringState.Complete));
			Connect ();
		}

		public void SetRemoteDescription (ISdpObserver sdpObserver, SessionDescription sdp)
		{
			var next = Next (sdp.SdpType, local: false);
			if (next == null) { sdpObserver.OnSetFailure ("Failed to set remote " + sdp.SdpType + " sdp: Called in wrong state: " + signalingState); return; }
			RemoteDescription = sdp;
			SetSignaling (next.Value);
			sdpObserver.OnSetSuccess ();
			foreach (var section in MediaSections (sdp.Description).Where (s => s.TrackId != null)) {
				MediaStream stream;
				lock (gate) {
					if (remoteStreams.TryGetValue (section.StreamId, out stream) && (stream.AudioTracks.Any (t => t.Id () == section.TrackId) || stream.VideoTracks.Any (t => t.Id () == section.TrackId)))
						continue;
					if (stream == null)
						remoteStreams [section.StreamId] = stream = new MediaStream (section.StreamId);
				}
				MediaStreamTrack track;
				if (section.Kind == MediaStreamTrack.VideoTrackKind)
					stream.AddTrack ((VideoTrack) (track = new VideoTrack (section.TrackId)));
				else
					stream.AddTrack ((AudioTrack) (track = new AudioTrack (section.TrackId)));
				var receiver = new RtpReceiver (track);
				var isNew = stream.AudioTracks.Count + stream.VideoTracks.Count == 1;
				if (isNew)
					Post (o => o.OnAddStream (stream));
				Post (o => o.OnAddTrack (receiver, new[] { stream }));
			}
			Connect ();
		}

		SignalingState? Next (SessionDescription.Type type, bool local)
		{
			switch (type) {
			case SessionDescription.Type.Offer:
				return signalingState == SignalingState.Stable || signalingState == (local ? SignalingState.HaveLocalOffer : SignalingState.HaveRemoteOffer)
					? (local ? SignalingState.HaveLocalOffer : SignalingState.HaveRemoteOffer) : (SignalingState?) null;
			case SessionDescription.Type.Answer:
			case SessionDescription.Type.Pranswer:
				var pr = type == SessionDescription.Type.Pranswer;
				return signalingState == (local ? SignalingState.HaveRemoteOffer : SignalingState.HaveLocalOffer)
					|| signalingState == (local ? SignalingState.HaveLocalPranswer : SignalingState.HaveRemotePranswer)
					? (pr ? (local ? SignalingState.HaveLocalPranswer : SignalingState.HaveRemotePranswer) : SignalingState.Stable) : (SignalingState?) null;
			default:
				return null;
			}
		}

		void SetSignaling (SignalingState state)
		{
			if (signalingState == state)
				return;
			signalingState = state;
			Post (o => o.OnSignalingChange (state));
		}

		void SetConnection (PeerConnectionState state, IceConnectionState iceState)
		{
			Post (o => {
				if (connectionState == PeerConnectionState.Closed)
					return;
				connectionState = state;
				o.OnIceConnectionChange (iceState);
				o.OnConnectionChange (state);
			});
		}

		// Both sides have described their media: the transport comes up.
		void Connect ()
		{
			// Connected follows from the two descriptions alone, whereas org.webrtc gets there
			// only after ICE connectivity checks succeed.
			if (LocalDescription == null || RemoteDescription == null || connecting)
				return;
			connecting = true;
			SetConnection (PeerConnectionState.Connecting, IceConnectionState.Checking);
			SetConnection (PeerConnectionState.Connected, IceConnectionState.Connected);
		}

		public bool AddIceCandidate (IceCandidate candidate)
		{
			if (RemoteDescription == null || signalingState == SignalingState.Closed)
				return false;
			// Any candidate is kept, even one naming no media section, which org.webrtc rejects.
			lock (gate) remoteCandidates.Add (candidate);
			return true;
		}

		public void Close ()
		{
			if (signalingState == SignalingState.Closed)
				return;
			signalingState = SignalingState.Closed;
			connectionState = PeerConnectionState.Closed;
		}
	}
}
