/*
 * Holds the records a call session works with: the server-side arguments of a call, one record per
 * peer connection, and the session's own fields. It also holds the mailbox loop that drives a
 * session. loop waits for one message from the inbox and binds it to a MessageHandler, which
 * captures the client, the inbox and the current State. The handler's Loop calls loop again with a
 * State it is given, so the session runs as a receive, handle, receive-again chain over a single
 * mailbox. Every property is get-only, but the lists, sets and FSharpRef cells they hold can still
 * change in place.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Messenger.Platform.Calls;

namespace Messenger
{
    // The call session's records, written from their callers (CallManager*.cs).
    public static partial class CallManager
    {
        internal const string Tag = "Messenger/CallManager";

        /// <summary>The server side of a call: its id, matched by CanStartCall.</summary>
        public sealed class CallArgs
        {
            public CallArgs(string callId, MtProto.Api.Scheme.Common.InputPhoneCall callPeer, int participantId)
            {
                CallId = callId;
                CallPeer = callPeer;
                ParticipantId = participantId;
            }
            public string CallId { get; }
            public MtProto.Api.Scheme.Common.InputPhoneCall CallPeer { get; }
            public int ParticipantId { get; }
            /// <summary>
            /// Equality compares only CallId and ParticipantId and ignores CallPeer, so two args
            /// with the same id and participant are equal even when their peers differ.
            /// </summary>
            public override bool Equals(object obj) => obj is CallArgs a && a.CallId == CallId && a.ParticipantId == ParticipantId;
            /// <summary>
            /// The comparer is ignored; structural comparisons fall back to the plain Equals above.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) => Equals(obj);
            /// <summary>
            /// The hash uses CallId alone, with a null id hashed as the empty string. Equal args
            /// always share a CallId, so this agrees with Equals; args that differ only in
            /// ParticipantId share a hash but are still unequal.
            /// </summary>
            public override int GetHashCode() => (CallId ?? "").GetHashCode();
            /// <summary>
            /// The comparer is ignored here as well, so both hash paths give the same value.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) => GetHashCode();
            public override string ToString() => "CallArgs " + CallId;
        }

        public static partial class CallSession
        {
            /// <summary>One peer of a call: its connection, the senders of the local tracks, whether
            /// the SDP exchange finished, and the candidates that came before the remote SDP.</summary>
            public sealed class SessionPeerConnection
            {
                /// <summary>
                /// The three lists are stored as passed, not copied, so the code that built the
                /// record and the record itself share them; adding a pending candidate through
                /// either one shows up in both.
                /// </summary>
                public SessionPeerConnection(int participantId, WebRtc.IPeerConnection peerConnection, bool isAnswer,
                    List<WebRtc.IRtpSender> senders, bool sdpExchangeFinished, List<WebRtc.IceCandidate> pendingCandidates,
                    List<IDisposable> subscriptions)
                {
                    ParticipantId = participantId;
                    PeerConnection = peerConnection;
                    IsAnswer = isAnswer;
                    Senders = senders;
                    SdpExchangeFinished = sdpExchangeFinished;
                    PendingCandidates = pendingCandidates;
                    Subscriptions = subscriptions;
                }
                public int ParticipantId { get; }
                public WebRtc.IPeerConnection PeerConnection { get; }
                public bool IsAnswer { get; }
                public List<WebRtc.IRtpSender> Senders { get; }
                /// <summary>
                /// Get-only, so marking the SDP exchange as finished means building a new
                /// SessionPeerConnection with the same lists.
                /// </summary>
                public bool SdpExchangeFinished { get; }
                public List<WebRtc.IceCandidate> PendingCandidates { get; }
                public List<IDisposable> Subscriptions { get; }
            }

            public sealed partial class Session
            {
                /// <summary>
                /// An FSharpRef is a mutable cell, so the timeout can be set or cleared through any
                /// holder of this Session without replacing the Session; an empty option is null on
                /// the .NET side.
                /// </summary>
                public FSharpRef<FSharpOption<DateTime>> Timeout { get; }
                /// <summary>
                /// A mutable set shared by every holder of the session; adding an offer here is
                /// visible to all of them.
                /// </summary>
                public HashSet<string> HandledOffers { get; }
                public CallsApi.CallInfo NavigationTarget { get; }
                public CallsApi.ICallApi CallController { get; }
                public FSharpOption<CallArgs> Args { get; }
                public FSharpOption<WebRtc.IPeerConnectionFactory> PeerFactory { get; }
                /// <summary>
                /// One entry per participant's connection; the list itself is mutable even though
                /// the property is get-only.
                /// </summary>
                public List<SessionPeerConnection> Connections { get; }
                public bool MicrophoneOn { get; }
                public bool SpeakerOn { get; }
                public bool CanSendVideo { get; }
                public FSharpOption<WebRtc.IAudioTrack> AudioTracks { get; }
                public FSharpOption<Tuple<WebRtc.IVideoCapturer, WebRtc.CameraPosition>> CameraCapturer { get; }
                public bool IsVideoCall { get; }
                public FSharpOption<Tuple<WebRtc.IVideoSource, WebRtc.IVideoTrack, WebRtc.IVideoSink>> LocalVideo { get; }
                public FSharpOption<WebRtc.IVideoSink> RemoteSink { get; }
                public List<WebRtc.IVideoTrack> VideoTracks { get; }
                /// <summary>
                /// Another mutable cell, so the current signaling state can be read and replaced
                /// without rebuilding the session.
                /// </summary>
                public FSharpRef<WebRtc.SignalingState> SignalingStateRef { get; }
            }
        }
    }
}

namespace Messenger
{
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            /// <summary>The session mailbox's loop: receive one message, handle it, loop with the new state.</summary>
            internal static Microsoft.FSharp.Control.FSharpAsync<a> loop<a>(MtProto.Client.Client.MtProtoClient client,
                Microsoft.FSharp.Control.FSharpMailboxProcessor<Message> inbox, State state) =>
                Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(inbox.Receive(null), new MessageHandler<a>(client, inbox, state));

            internal sealed partial class MessageHandler<TResult>
            {
                /// <summary>
                /// The handler holds what the step after inbox.Receive needs, because that step
                /// runs as a separate closure once a message arrives.
                /// </summary>
                internal readonly MtProto.Client.Client.MtProtoClient client;
                internal readonly Microsoft.FSharp.Control.FSharpMailboxProcessor<Message> inbox;
                internal readonly State state;

                internal MessageHandler(MtProto.Client.Client.MtProtoClient client, Microsoft.FSharp.Control.FSharpMailboxProcessor<Message> inbox, State state)
                {
                    this.client = client;
                    this.inbox = inbox;
                    this.state = state;
                }

                /// <summary>
                /// Forwards to loop with the same client and inbox, which lets the handler continue
                /// the receive chain with the State that results from its handling.
                /// </summary>
                private static Microsoft.FSharp.Control.FSharpAsync<T> Loop<T>(MtProto.Client.Client.MtProtoClient client,
                    Microsoft.FSharp.Control.FSharpMailboxProcessor<Message> inbox, State state) => loop<T>(client, inbox, state);
            }
        }
    }
}
