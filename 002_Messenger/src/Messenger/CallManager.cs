/*
 * Holds the state of one call session: the connection time and signaling state in mutable F#
 * reference cells, a set of SDP strings, call info and API, an optional WebRTC factory, local and
 * remote audio and video objects, and the list of per-participant peer connections. The
 * constructor stores each argument as given, so the reference cells, set and lists stay shared
 * with the caller. ToString gives a multi-line dump of these values, and CanAnswer looks up a
 * participant in the connection list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Messenger.Platform.Calls;

namespace Messenger
{
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            public sealed partial class Session
            {
                /// <summary>
                /// Stores every argument directly with no checks or copies; since the reference
                /// cells, the set and both lists are reference types, changes made through them by
                /// the caller or the session are visible to both.
                /// </summary>
                public Session(
                    FSharpRef<FSharpOption<DateTime>> connectedAt,
                    HashSet<string> sdpHistory,
                    CallsApi.CallInfo info,
                    CallsApi.ICallApi callApi,
                    FSharpOption<CallArgs> callArgs,
                    FSharpOption<WebRtc.IPeerConnectionFactory> factory,
                    List<SessionPeerConnection> connections,
                    bool isSpeakerOn,
                    bool isMicrophoneOn,
                    bool controlVideoWithEnabledFlag,
                    FSharpOption<WebRtc.IAudioTrack> localAudioTrack,
                    FSharpOption<Tuple<WebRtc.IVideoCapturer, WebRtc.CameraPosition>> capturer,
                    bool isLocalVideoOn,
                    FSharpOption<Tuple<WebRtc.IVideoSource, WebRtc.IVideoTrack, WebRtc.IVideoSink>> localVideo,
                    FSharpOption<WebRtc.IVideoSink> remoteVideoSink,
                    List<WebRtc.IVideoTrack> remoteVideoTracks,
                    FSharpRef<WebRtc.SignalingState> signalingState)
                {
                    Timeout = connectedAt;
                    HandledOffers = sdpHistory;
                    NavigationTarget = info;
                    CallController = callApi;
                    Args = callArgs;
                    PeerFactory = factory;
                    Connections = connections;
                    MicrophoneOn = isSpeakerOn;
                    SpeakerOn = isMicrophoneOn;
                    CanSendVideo = controlVideoWithEnabledFlag;
                    AudioTracks = localAudioTrack;
                    CameraCapturer = capturer;
                    IsVideoCall = isLocalVideoOn;
                    LocalVideo = localVideo;
                    RemoteSink = remoteVideoSink;
                    VideoTracks = remoteVideoTracks;
                    SignalingStateRef = signalingState;
                }

                public override string ToString()
                {
                    // Labels each value with the name of the constructor parameter it came from,
                    // and prints the SDP set only as "<private>" so its contents never reach the
                    // output; the lists print whatever their own ToString gives.
                    return "\n            ConnectedAt = " + Timeout +
                           "\n            SdpHistory = " + "<private>" +
                           "\n            Info = " + NavigationTarget +
                           "\n            CallApi = " + CallController +
                           "\n            CallArgs = " + Args +
                           "\n            Factory = " + PeerFactory +
                           "\n            Connections = " + Connections +
                           "\n            IsSpeakerOn = " + MicrophoneOn +
                           "\n            IsMicrophoneOn = " + SpeakerOn +
                           "\n            ControlVideoWithEnabledFlag = " + CanSendVideo +
                           "\n            LocalAudioTrack = " + AudioTracks +
                           "\n            Capturer = " + CameraCapturer +
                           "\n            IsLocalVideoOn = " + IsVideoCall +
                           "\n            LocalVideo = " + LocalVideo +
                           "\n            RemoteVideoSink = " + RemoteSink +
                           "\n            RemoteVideoTracks = " + VideoTracks +
                           "\n            SignalingState = " + SignalingStateRef +
                           "\n          ";
                }

                /// <summary>
                /// Returns true only when no entry in Connections has this participant id, so an
                /// empty list always gives true; with connections for ids 3 and 7, CanAnswer(5) is
                /// true and CanAnswer(7) is false.
                /// </summary>
                public bool CanAnswer(int participantId)
                {
                    // FirstOrDefault scans the list in order and yields null when nothing matches,
                    // which the comparison turns into the result.
                    return Connections
                        .FirstOrDefault(i => i.ParticipantId == participantId) == null;
                }
            }
        }
    }
}
