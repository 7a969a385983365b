/*
 * Adapts the native Org.Webrtc library to the shared WebRtc interfaces. Wrapper classes hold the
 * native objects and expose them through the shared interfaces. The Observer turns the peer
 * connection's native callbacks into shared PeerConnectionEvents, which go out through the
 * attached SharedPeerConnection. The manager builds the connection factory with which the wrapped
 * connections are made. Camera-switch results reach F# functions through a small Java-side handler
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Org.Webrtc;
using SharedRtc = Messenger.Platform.Calls.WebRtc;

namespace Messenger.Android.Platform.Calls
{
    /// <summary>
    /// The rest of the WebRTC layer, written from its callers in WebRtc.cs: the camera enumerator, the
    /// signalling state conversion, the wrappers' constructors and the peer observer's callbacks.
    /// </summary>
    public static partial class WebRtc
    {
        /// <summary>
        /// Each call makes a new Camera2 API enumerator bound to the app's context.
        /// </summary>
        public static ICameraEnumerator getCameraEnumerator() => new Camera2Enumerator(context.Value);

        /// <summary>
        /// Maps the native states one by one. Any value not listed, Stable included, falls to the
        /// last arm, so an unknown native state also reads as Stable.
        /// </summary>
        public static SharedRtc.SignalingState convertSignalingState(PeerConnection.SignalingState state) =>
            state switch
            {
                PeerConnection.SignalingState.HaveLocalOffer => SharedRtc.SignalingState.HaveLocalOffer,
                PeerConnection.SignalingState.HaveLocalPranswer => SharedRtc.SignalingState.HaveLocalPranswer,
                PeerConnection.SignalingState.HaveRemoteOffer => SharedRtc.SignalingState.HaveRemoteOffer,
                PeerConnection.SignalingState.HaveRemotePranswer => SharedRtc.SignalingState.HaveRemotePranswer,
                PeerConnection.SignalingState.Closed => SharedRtc.SignalingState.Closed,
                _ => SharedRtc.SignalingState.Stable
            };

        public partial class SharedAudioTrack : SharedRtc.IAudioTrack
        {
            /// <summary>
            /// The native track this wrapper stands for; SharedMediaStream labels it with the
            /// track's own Id().
            /// </summary>
            internal AudioTrack track;
            internal string label;

            internal SharedAudioTrack(string label, AudioTrack track)
            {
                this.label = label;
                this.track = track;
            }

            public AudioTrack Track => track;

            /// <summary>
            /// Implemented explicitly, so Label is reachable only through the shared IMediaTrack
            /// interface; Track stays public for native callers.
            /// </summary>
            string SharedRtc.IMediaTrack.Label => label;
        }

        public partial class SharedVideoTrack
        {
            /// <summary>
            /// This constructor takes the label first and forwards both values in the other
            /// constructor's order, track then label.
            /// </summary>
            internal SharedVideoTrack(string label, VideoTrack track) : this(track, label)
            {
            }

            public VideoTrack Track => track;

            string SharedRtc.IMediaTrack.Label => label;

            /// <summary>
            /// Reads and writes the native track's flag directly, so disabling video through the
            /// shared interface disables the live track itself.
            /// </summary>
            bool SharedRtc.IVideoTrack.Enabled
            {
                get => track.Enabled();
                set => track.SetEnabled(value);
            }
        }

        public partial class SharedVideoCapturer
        {
            internal SharedVideoCapturer(Org.Webrtc.IVideoCapturer capturer)
            {
                this.capturer = capturer;
            }
        }

        public partial class SharedPeerConnection
        {
            /// <summary>
            /// The connection state is polled once a second besides the observer's callbacks.
            /// </summary>
            internal SharedPeerConnection(PeerConnection peer, SharedPeerConnectionFactory factory)
            {
                // Initialize2 runs only after every field here is assigned, so whatever it wires
                // up finds them all set; the timer ticks every 1000 ms.
                this.peer = peer;
                this.factory = factory;
                @event = new FSharpEvent<SharedRtc.PeerConnectionEvent>();
                subs = new List<IDisposable>();
                timer = new Timer(1000);
                Initialize2();
            }
        }

        public partial class SharedMediaStream
        {
            internal SharedMediaStream(MediaStream stream)
            {
                this.stream = stream;
                // Each native track is wrapped once, with its Id() as label. ToList copies the
                // tracks present now, so tracks added to the native stream later do not show up
                // here.
                audioTracks = stream.AudioTracks.Select(t => (SharedRtc.IAudioTrack)new SharedAudioTrack(t.Id(), t)).ToList();
                videoTracks = stream.VideoTracks.Select(t => (SharedRtc.IVideoTrack)new SharedVideoTrack(t.Id(), t)).ToList();
            }
        }

        public partial class SharedRtpReceiver
        {
            internal SharedRtpReceiver(RtpReceiver rtpReceiver)
            {
                this.rtpReceiver = rtpReceiver;
            }
        }

        public partial class SharedPeerConnectionFactory
        {
            internal SharedPeerConnectionFactory(PeerConnectionFactory factory)
            {
                this.factory = factory;
            }
        }

        public partial class WebRtcManager
        {
            /// <summary>
            /// Every call builds a new native factory with the builder's default settings.
            /// </summary>
            SharedRtc.IPeerConnectionFactory SharedRtc.IWebRtcManager.CreateConnectionFactory() =>
                new SharedPeerConnectionFactory(PeerConnectionFactory.InvokeBuilder().CreatePeerConnectionFactory());
        }

        /// <summary>
        /// Every callback first polls the connection state (see CheckState), then reports what it carries.
        /// Until the connection is attached (sharedPeerConnection is None) nothing is reported.
        /// </summary>
        public partial class Observer
        {
            public Observer()
            {
                // Starts with no remote streams and with no connection attached, so callbacks
                // before attachment report nothing.
                remoteStreams = new List<SharedMediaStream>();
            }

            /// <summary>
            /// Polling is skipped too while sharedPeerConnection is None, not only the events.
            /// </summary>
            internal void checkState()
            {
                if (sharedPeerConnection != null)
                    sharedPeerConnection.Value.CheckState();
            }

            internal void trigger(SharedRtc.PeerConnectionEvent e)
            {
                if (sharedPeerConnection != null)
                    sharedPeerConnection.Value.Trigger(e);
            }

            /// <summary>
            /// The four state callbacks ignore the state they are handed and only poll, so
            /// CheckState alone decides what is reported.
            /// </summary>
            void PeerConnection.IObserver.OnSignalingChange(PeerConnection.SignalingState newState) => checkState();

            void PeerConnection.IObserver.OnIceConnectionChange(PeerConnection.IceConnectionState newState) => checkState();

            void PeerConnection.IObserver.OnConnectionChange(PeerConnection.PeerConnectionState newState) => checkState();

            void PeerConnection.IObserver.OnIceGatheringChange(PeerConnection.IceGatheringState newState) => checkState();

            /// <summary>
            /// The native candidate's mid, m-line index and SDP are copied in that order into the
            /// shared IceCandidate.
            /// </summary>
            void PeerConnection.IObserver.OnIceCandidate(Org.Webrtc.IceCandidate candidate)
            {
                checkState();
                trigger(SharedRtc.PeerConnectionEvent.NewOnIceCandidate(new SharedRtc.IceCandidate(candidate.SdpMid, candidate.SdpMLineIndex, candidate.Sdp)));
            }

            void PeerConnection.IObserver.OnAddStream(MediaStream stream)
            {
                checkState();
                var added = new SharedMediaStream(stream);
                // The stream is kept in remoteStreams even while no connection is attached, though
                // the event itself is dropped then.
                remoteStreams.Add(added);
                trigger(SharedRtc.PeerConnectionEvent.NewOnAddStream(added));
            }

            void PeerConnection.IObserver.OnAddTrack(RtpReceiver receiver, MediaStream[] mediaStreams)
            {
                checkState();
                // The mediaStreams argument is not used; only the receiver is wrapped and
                // reported.
                trigger(SharedRtc.PeerConnectionEvent.NewOnTrack(new SharedRtpReceiver(receiver)));
            }
        }
    }

    /// <summary>
    /// The camera switch callbacks as two functions: done (with whether the new camera faces front) and error.
    /// </summary>
    public class CameraVideoCapturerCameraSwitchHandler : Java.Lang.Object, ICameraVideoCapturerCameraSwitchHandler
    {
        /// <summary>
        /// The two callbacks supplied by the caller: onDone gets whether the new camera faces
        /// front, and onError gets the error text.
        /// </summary>
        internal FSharpFunc<bool, Unit> onDone;
        internal FSharpFunc<string, Unit> onError;

        public CameraVideoCapturerCameraSwitchHandler(FSharpFunc<bool, Unit> onDone, FSharpFunc<string, Unit> onError)
        {
            this.onDone = onDone;
            this.onError = onError;
        }

        /// <summary>
        /// Called by the capturer once a switch finishes; the front-facing flag is passed on
        /// unchanged.
        /// </summary>
        public void OnCameraSwitchDone(bool isFrontCamera) => onDone.Invoke(isFrontCamera);

        public void OnCameraSwitchError(string errorDescription) => onError.Invoke(errorDescription);
    }
}
