/*
 * Declares the values and interfaces through which shared call code drives WebRTC. Tag-only unions
 * carry states and options, small data classes carry configuration, ICE candidates and capturer
 * errors, and interfaces cover tracks, streams, capturers, peer connections and their factory.
 * IWebRtcManager makes the factory and camera capturers, and the factory makes sources, tracks
 * from those sources, streams and peer connections. A peer connection reports back through a
 * single event of PeerConnectionEvent, whose Tag says what Item holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Platform.Calls
{
    /// <summary>
    /// The WebRTC side of calls as the shared code sees it (written from its callers in 002 and 003):
    /// the device layer (003, over org.webrtc) implements these interfaces.
    /// </summary>
    public static partial class WebRtc
    {
        /// <summary>Base of the case-only unions below: equal when the tags are equal.</summary>
        public abstract class TagUnion
        {
            /// <summary>
            /// The case number, fixed at construction; the subclasses below keep their constructors
            /// private and expose one static instance per tag.
            /// </summary>
            public int Tag { get; }
            protected TagUnion(int tag) { Tag = tag; }
            /// <summary>
            /// Equal only for the same runtime type and tag. For example, CameraPosition.Front and
            /// SdpSemantics.UnifiedPlan are both tag 0 and hash alike, yet are unequal. == is not
            /// overloaded and still compares references.
            /// </summary>
            public override bool Equals(object obj) => obj != null && obj.GetType() == GetType() && ((TagUnion)obj).Tag == Tag;
            /// <summary>
            /// The comparer is ignored here and in the hash overload below.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
            public override int GetHashCode() => Tag;
            public int GetHashCode(IEqualityComparer comp) => Tag;
        }

        public sealed class CameraPosition : TagUnion
        {
            CameraPosition(int tag) : base(tag) { }
            public static CameraPosition Front { get; } = new CameraPosition(0);
            public static CameraPosition Back { get; } = new CameraPosition(1);
            public bool IsFront => Tag == 0;
            public bool IsBack => Tag == 1;
            /// <summary>
            /// Any tag other than 0 prints as Back.
            /// </summary>
            public override string ToString() => IsFront ? "Front" : "Back";
        }

        public sealed class SignalingState : TagUnion
        {
            SignalingState(int tag) : base(tag) { }
            public static SignalingState Stable { get; } = new SignalingState(0);
            public static SignalingState HaveLocalOffer { get; } = new SignalingState(1);
            public static SignalingState HaveLocalPranswer { get; } = new SignalingState(2);
            public static SignalingState HaveRemoteOffer { get; } = new SignalingState(3);
            public static SignalingState HaveRemotePranswer { get; } = new SignalingState(4);
            public static SignalingState Closed { get; } = new SignalingState(5);
            /// <summary>
            /// The six singletons keep Tag within 0 to 5, the bounds of the name array.
            /// </summary>
            public override string ToString() => new[] { "Stable", "HaveLocalOffer", "HaveLocalPranswer", "HaveRemoteOffer", "HaveRemotePranswer", "Closed" }[Tag];
        }

        /// <summary>Tags follow 003's getDescription: Answer 0, Offer 1, Pranswer 2, Rollback 3.</summary>
        public sealed class SessionDescriptionType : TagUnion
        {
            SessionDescriptionType(int tag) : base(tag) { }
            public static SessionDescriptionType Answer { get; } = new SessionDescriptionType(0);
            public static SessionDescriptionType Offer { get; } = new SessionDescriptionType(1);
            public static SessionDescriptionType Pranswer { get; } = new SessionDescriptionType(2);
            public static SessionDescriptionType Rollback { get; } = new SessionDescriptionType(3);
            /// <summary>
            /// Only Answer and Offer have test properties; Pranswer and Rollback are recognised
            /// with Equals against their instances.
            /// </summary>
            public bool IsAnswer => Tag == 0;
            public bool IsOffer => Tag == 1;
            public override string ToString() => new[] { "Answer", "Offer", "Pranswer", "Rollback" }[Tag];
        }

        public sealed class PeerConnectionState : TagUnion
        {
            PeerConnectionState(int tag) : base(tag) { }
            public static PeerConnectionState New { get; } = new PeerConnectionState(0);
            public static PeerConnectionState Connecting { get; } = new PeerConnectionState(1);
            public static PeerConnectionState Connected { get; } = new PeerConnectionState(2);
            public static PeerConnectionState Disconnected { get; } = new PeerConnectionState(3);
            public static PeerConnectionState Failed { get; } = new PeerConnectionState(4);
            public static PeerConnectionState Closed { get; } = new PeerConnectionState(5);
            /// <summary>
            /// IsConnected is the only case test; other states are matched with Equals against the
            /// singletons.
            /// </summary>
            public bool IsConnected => Tag == 2;
            public override string ToString() => new[] { "New", "Connecting", "Connected", "Disconnected", "Failed", "Closed" }[Tag];
        }

        /// <summary>Tag 0 = Gather once, 1 = gather continually (003 reads Tag == 1).</summary>
        public sealed class ContinualGatheringPolicy : TagUnion
        {
            /// <summary>
            /// No ToString override, so a value prints as its type name; the same holds for
            /// SdpSemantics.
            /// </summary>
            ContinualGatheringPolicy(int tag) : base(tag) { }
            public static ContinualGatheringPolicy GatherOnce { get; } = new ContinualGatheringPolicy(0);
            public static ContinualGatheringPolicy GatherContinually { get; } = new ContinualGatheringPolicy(1);
        }

        /// <summary>Tag 0 = unified plan, 1 = plan B (003 reads Tag == 0).</summary>
        public sealed class SdpSemantics : TagUnion
        {
            SdpSemantics(int tag) : base(tag) { }
            public static SdpSemantics UnifiedPlan { get; } = new SdpSemantics(0);
            public static SdpSemantics PlanB { get; } = new SdpSemantics(1);
        }

        public sealed class PeerConfiguration
        {
            /// <summary>
            /// The servers array is stored as passed, so later changes to it show through Servers.
            /// </summary>
            public PeerConfiguration(IceServer[] servers, ContinualGatheringPolicy continualGatheringPolicy, SdpSemantics sdpSemantics)
            {
                Servers = servers;
                ContinualGatheringPolicy = continualGatheringPolicy;
                SdpSemantics = sdpSemantics;
            }
            public IceServer[] Servers { get; }
            public ContinualGatheringPolicy ContinualGatheringPolicy { get; }
            public SdpSemantics SdpSemantics { get; }
        }

        public sealed class IceCandidate
        {
            public IceCandidate(string sdpMid, int sdpMLineIndex, string sdp)
            {
                SdpMid = sdpMid;
                SdpMLineIndex = sdpMLineIndex;
                Sdp = sdp;
            }
            public string SdpMid { get; }
            public int SdpMLineIndex { get; }
            public string Sdp { get; }
            /// <summary>
            /// Equal when mid, line index and SDP text all match, by ordinal string equality; two
            /// null strings count as equal.
            /// </summary>
            public override bool Equals(object obj) => obj is IceCandidate c && c.SdpMid == SdpMid && c.SdpMLineIndex == SdpMLineIndex && c.Sdp == Sdp;
            /// <summary>
            /// SdpMid is left out, and a null Sdp hashes as the empty string instead of throwing,
            /// so equal candidates always hash alike; for example Sdp null and index 1 give
            /// "".GetHashCode() ^ 1.
            /// </summary>
            public override int GetHashCode() => (Sdp ?? "").GetHashCode() ^ SdpMLineIndex;
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
            public int GetHashCode(IEqualityComparer comp) => GetHashCode();
            public override string ToString() => $"IceCandidate {SdpMid} {SdpMLineIndex} {Sdp}";
        }

        /// <summary>
        /// Two cases in one class. CameraNotFound (tag 0) sets Position and leaves Error null;
        /// Unknown (tag 1) sets Error and leaves Position null. Read the field that matches Tag.
        /// </summary>
        public sealed class CameraCapturerError
        {
            public const int CameraNotFoundTag = 0, UnknownTag = 1;
            CameraCapturerError(int tag, CameraPosition position, Exception error) { Tag = tag; Position = position; Error = error; }
            public int Tag { get; }
            public CameraPosition Position { get; }
            public Exception Error { get; }
            public static CameraCapturerError NewCameraNotFound(CameraPosition position) => new CameraCapturerError(CameraNotFoundTag, position, null);
            public static CameraCapturerError NewUnknown(Exception error) => new CameraCapturerError(UnknownTag, null, error);
            /// <summary>
            /// Prints, for example, "CameraNotFound Front", or Unknown followed by the exception.
            /// </summary>
            public override string ToString() => Tag == CameraNotFoundTag ? $"CameraNotFound {Position}" : $"Unknown {Error}";
        }

        public interface IMediaTrack
        {
            string Label { get; }
        }

        public interface IAudioTrack : IMediaTrack
        {
        }

        public interface IVideoTrack : IMediaTrack
        {
            bool Enabled { get; set; }
            void AddSink(IVideoSink sink);
            void RemoveSink(IVideoSink sink);
        }

        public interface IAudioSource
        {
        }

        public interface IVideoSource
        {
        }

        public interface IRtpSender
        {
        }

        /// <summary>
        /// A receiver arrives as the Item of an OnTrack event; test Track against IAudioTrack or
        /// IVideoTrack to use it.
        /// </summary>
        public interface IRtpReceiver
        {
            IMediaTrack Track { get; }
        }

        public interface IMediaStream
        {
            List<IAudioTrack> AudioTracks { get; }
            List<IVideoTrack> VideoTracks { get; }
        }

        public interface IVideoCapturer : IDisposable
        {
            void StartCapture(int w, int h, int fps);
            void StopCapture();
            void SwitchCamera(CameraPosition pos);
        }

        /// <summary>What a peer connection reports: state changes, ICE candidates, remote streams and tracks.</summary>
        public sealed class PeerConnectionEvent
        {
            /// <summary>
            /// Item's runtime type follows the tag: 0 a PeerConnectionState, 1 and 2 an
            /// IceCandidate, 3 and 4 an IMediaStream, 5 an IRtpReceiver. Check Tag before casting
            /// Item.
            /// </summary>
            public const int OnConnectionStateChangeTag = 0, OnIceCandidateTag = 1, OnIceCandidateRemovedTag = 2,
                OnAddStreamTag = 3, OnRemoveStreamTag = 4, OnTrackTag = 5;
            /// <summary>
            /// Private, so every event comes from one of the six factories below and Tag always
            /// matches Item's type.
            /// </summary>
            PeerConnectionEvent(int tag, object item) { Tag = tag; Item = item; }
            public int Tag { get; }
            public object Item { get; }
            public static PeerConnectionEvent NewOnConnectionStateChange(PeerConnectionState item) => new PeerConnectionEvent(OnConnectionStateChangeTag, item);
            public static PeerConnectionEvent NewOnIceCandidate(IceCandidate item) => new PeerConnectionEvent(OnIceCandidateTag, item);
            public static PeerConnectionEvent NewOnIceCandidateRemoved(IceCandidate item) => new PeerConnectionEvent(OnIceCandidateRemovedTag, item);
            public static PeerConnectionEvent NewOnAddStream(IMediaStream item) => new PeerConnectionEvent(OnAddStreamTag, item);
            public static PeerConnectionEvent NewOnRemoveStream(IMediaStream item) => new PeerConnectionEvent(OnRemoveStreamTag, item);
            public static PeerConnectionEvent NewOnTrack(IRtpReceiver item) => new PeerConnectionEvent(OnTrackTag, item);
            /// <summary>
            /// Prints the number and the payload, for example "PeerConnectionEvent 2 IceCandidate
            /// …" for a removed candidate.
            /// </summary>
            public override string ToString() => $"PeerConnectionEvent {Tag} {Item}";
        }

        /// <summary>
        /// State, candidates and remote media all come through Event. The offer, answer and
        /// description operations are F# asyncs whose outcome is a result carrying an exception on
        /// failure.
        /// </summary>
        public interface IPeerConnection : IDisposable
        {
            IEvent<FSharpHandler<PeerConnectionEvent>, PeerConnectionEvent> Event { get; }
            void AutoDisposeEvent(IDisposable dis);
            void Close();
            SignalingState SignalingState { get; }
            /// <summary>
            /// The returned sender is what RemoveTrack takes to detach that track again.
            /// </summary>
            IRtpSender AddTrack(IAudioTrack track);
            IRtpSender AddTrack(IVideoTrack track);
            void RemoveTrack(IRtpSender rtpSender);
            /// <summary>
            /// Constraints are optional name/value string pairs. The SDP text produced is what
            /// SetLocalDescription then receives with the Offer type, in the standard WebRTC order;
            /// CreateAnswer pairs with Answer the same way.
            /// </summary>
            FSharpAsync<FSharpResult<string, Exception>> CreateOffer(FSharpOption<Tuple<string, string>[]> constraints);
            FSharpAsync<FSharpResult<string, Exception>> CreateAnswer();
            /// <summary>
            /// The type says how the SDP is read, for example Offer for a local offer, or Answer in
            /// SetRemoteDescription for the other side's reply.
            /// </summary>
            FSharpAsync<FSharpResult<Unit, Exception>> SetLocalDescription(SessionDescriptionType tp, string sdp);
            FSharpAsync<FSharpResult<Unit, Exception>> SetRemoteDescription(SessionDescriptionType tp, string sdp);
            /// <summary>
            /// Takes an IceCandidate's three fields separately, for example those of a candidate
            /// the other side sent.
            /// </summary>
            void AddIceCandidate(string sdpMId, int sdpMLineIndex, string candidate);
        }

        /// <summary>
        /// Sources are created first and tracks are built from them; peer connections from this
        /// factory are listed in PeerConnections.
        /// </summary>
        public interface IPeerConnectionFactory : IDisposable
        {
            List<IPeerConnection> PeerConnections { get; }
            IMediaStream CreateMediaStream(string label);
            IPeerConnection CreatePeerConnection(PeerConfiguration config);
            IAudioSource CreateAudioSource();
            IAudioTrack CreateAudioTrack(string label, IAudioSource source);
            IVideoSource CreateVideoSource();
            IVideoTrack CreateVideoTrack(string label, IVideoSource source);
        }

        public interface IWebRtcManager
        {
            IPeerConnectionFactory CreateConnectionFactory();
            /// <summary>
            /// Returns either a capturer feeding the given video source, or a CameraCapturerError
            /// naming the missing position or the underlying exception.
            /// </summary>
            FSharpResult<IVideoCapturer, CameraCapturerError> CreateCameraCapturerForVideoSource(IVideoSource videoSource, CameraPosition position);
        }
    }
}
