/*
 * Runs the signalling side of a call: call states and session events go out on sessionEvents, and
 * signalling messages go to the other participant through the client's call requests.
 * createConnection builds a peer connection and turns its events into mailbox messages or
 * signalling sends. The FSharpFunc and LoopBody classes are work items that the mailbox loop runs
 * against its State. They replace entries in state.Sessions with copies made by with. Those copies
 * still share the Timeout cell and the Connections list, so changes to either reach every copy. An
 * offer or answer is sent only after SetLocalDescription succeeds, and disposal closes the
 * connections before disposing the factory.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Platform.Calls;
using static Messenger.Platform.Calls.WebRtc;
using static MtProto.Client.Client;
using CallScheme = MtProto.Api.Scheme.Call;
using InputPhoneCall = MtProto.Api.Scheme.Common.InputPhoneCall;

namespace Messenger
{
    // The call session's work over the WebRTC interfaces and the client's call requests, written from
    // the uses in CallManager.CallSession.ConnectionSteps/.CallSession.MessageHandler.cs: peer connections, offers and answers, candidates and video state go
    // to the other participant as Call.SignalingMessage (relayed by the server), and come back as updates.
    public static partial class CallManager
    {
        public const string RtcVideoTrackIdentifier = "video0";
        /// <summary>
        /// Id of the audio track that createConnection makes when the session has no audio track
        /// yet.
        /// </summary>
        internal const string RtcAudioTrackIdentifier = "audio0";
        /// <summary>
        /// Passed to StartCapture in CapturerSwitchBody, so local video is captured at 1280×720 and
        /// 30 frames per second.
        /// </summary>
        internal const int CaptureWidth = 1280, CaptureHeight = 720, CaptureFps = 30;

        /// <summary>Where a call stands, as the call screen shows it.</summary>
        public sealed class CallState : TagUnion
        {
            /// <summary>
            /// The constructor is private, so the four static instances below are the only
            /// CallState values and each keeps its tag from 0 to 3.
            /// </summary>
            CallState(int tag) : base(tag) { }
            public static CallState WaitingForAccept { get; } = new CallState(0);
            public static CallState Connecting { get; } = new CallState(1);
            public static CallState Connected { get; } = new CallState(2);
            public static CallState Ended { get; } = new CallState(3);
            /// <summary>
            /// Looks up the name by Tag, so the array order must follow the tags above; for
            /// example, Connected has tag 2 and prints "Connected".
            /// </summary>
            public override string ToString() => new[] { "WaitingForAccept", "Connecting", "Connected", "Ended" }[Tag];
        }

        /// <summary>What happens to a call session (sessionEvents carries them with the call's internal id).</summary>
        public sealed class SessionEvent : TagUnion
        {
            /// <summary>
            /// State is set only by NewOnStateChanged; the two video events carry null.
            /// </summary>
            SessionEvent(int tag, CallState state) : base(tag) { State = state; }
            public CallState State { get; }
            /// <summary>
            /// The video events are shared singletons, while NewOnStateChanged makes a new instance
            /// on every call.
            /// </summary>
            public static SessionEvent OnVideoAdd { get; } = new SessionEvent(0, null);
            public static SessionEvent OnVideoRemove { get; } = new SessionEvent(1, null);
            public static SessionEvent NewOnStateChanged(CallState state) => new SessionEvent(2, state);
            public bool IsOnVideoAdd => Tag == 0;
            public bool IsOnVideoRemove => Tag == 1;
            public bool IsOnStateChanged => Tag == 2;
            /// <summary>
            /// For example, NewOnStateChanged(CallState.Ended) prints "OnStateChanged Ended".
            /// </summary>
            public override string ToString() => Tag == 2 ? "OnStateChanged " + State : IsOnVideoAdd ? "OnVideoAdd" : "OnVideoRemove";
        }

        /// <summary>
        /// Each item pairs a call's internal id (Item1) with its event, so a subscriber must check
        /// Item1 to pick out its own call.
        /// </summary>
        public static readonly global::EventStream<Tuple<string, SessionEvent>> sessionEvents = new global::EventStream<Tuple<string, SessionEvent>>();

        /// <summary>
        /// Logs the event before publishing it; SetCallState uses this to report every state
        /// change.
        /// </summary>
        public static void triggerEvent(string internalId, SessionEvent e)
        {
            Log.trace(Tag).Invoke("session event " + internalId + ": " + e);
            sessionEvents.Pub(Tuple.Create(internalId, e));
        }

        /// <summary>Shows the call screen of the call (once: an open screen of the same call stays).</summary>
        public static void navigate(string internalId, CallsApi.CallInfo info, string reason)
        {
            // The reason is used only in this trace line.
            Log.trace(Tag).Invoke("navigate to call " + internalId + " (" + reason + ")");
            AppPage page = AppPage.NewCallScreen(internalId, info);
            // PushOrUpdate gets a function of the current page: it gives null (F# None) when the
            // call screen of this internalId is already shown, so nothing is pushed, and otherwise
            // gives Some(page).
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.NewPushOrUpdate(page,
                FuncConvert.FromFunc((AppPage current) => current is AppPage.CallScreen shown && shown.internalId == internalId ? null : FSharpOption<AppPage>.Some(page)))));
        }

        /// <summary>Tells the other participant whether the local video is on; callback gets whether it was sent.</summary>
        public static void sendVideoState(InputPhoneCall callPeer, bool on, FSharpFunc<bool, Unit> callback, MtProtoClient client) =>
            _ = CallSession.send(client, callPeer.CallId, callPeer.UserId,
                CallScheme.SignalingData.NewSignalingVideoState(new CallScheme.SignalingVideoState(on))).ContinueWith(t => callback.Invoke(t.Result));

        public static partial class CallSession
        {
            /// <summary>
            /// Starts the F# request as a Task with the default cancellation token and options, so
            /// it can be awaited from C#.
            /// </summary>
            static Task<FSharpResult<T, RequestError>> exec<T>(MtProtoClient client, Request<T, RequestError> request) =>
                FSharpAsync.StartAsTask(Request.executeAsync(client, request), null, null);

            /// <summary>
            /// Same conversion as exec, for any F# async computation, such as the WebRTC
            /// description steps.
            /// </summary>
            static Task<T> run<T>(FSharpAsync<T> computation) => FSharpAsync.StartAsTask(computation, null, null);

            /// <summary>
            /// Read from the current config on each access, not cached, so every send uses the self
            /// id current at that moment.
            /// </summary>
            static int selfId => Messenger.Shared.Config.Current.SelfId;

            /// <summary>Sends one signalling message of the call to a participant (true when the server took it).</summary>
            internal static async Task<bool> send(MtProtoClient client, string callId, int toId, CallScheme.SignalingData data)
            {
                // Both an error result and a thrown exception end in a warning and false, so
                // callers that discard the task with _ = never see a faulted task.
                try
                {
                    // The message names the call, the local user (selfId) as sender and toId as
                    // receiver; the server relays it.
                    var r = await exec(client, MtProto.Client.Api.Call.sendSignalingMessage(new CallScheme.SignalingMessage(callId, selfId, toId, data)));
                    if (r.IsError) Log.warn(Tag).Invoke("signalling to " + toId + " failed: " + r.ErrorValue);
                    return r.IsOk;
                }
                catch (Exception e)
                {
                    Log.warn(Tag).Invoke("signalling to " + toId + " failed: " + e.Message);
                    return false;
                }
            }

            /// <summary>Offers the local description to the peer (a new call, or new tracks).</summary>
            static async Task sendOffer(MtProtoClient client, CallArgs args, SessionPeerConnection peer)
            {
                // Any failure logs a warning and returns without sending, so the peer gets no
                // offer from this attempt.
                try
                {
                    // The null argument is passed through as CreateOffer's options.
                    var offer = await run(peer.PeerConnection.CreateOffer(null));
                    if (offer.IsError) { Log.warn(Tag).Invoke("CreateOffer failed: " + offer.ErrorValue.Message); return; }
                    // The offer is set as the local description before it is sent, so the offer
                    // the peer gets is the one this connection has applied.
                    var set = await run(peer.PeerConnection.SetLocalDescription(SessionDescriptionType.Offer, offer.ResultValue));
                    if (set.IsError) { Log.warn(Tag).Invoke("SetLocalDescription failed: " + set.ErrorValue.Message); return; }
                    // Whether the server took the message is logged inside send and otherwise
                    // ignored here.
                    await send(client, args.CallId, peer.ParticipantId, CallScheme.SignalingData.NewSignalingSdp(new CallScheme.SignalingSdp(offer.ResultValue, CallScheme.SdpType.Offer)));
                }
                catch (Exception e)
                {
                    Log.warn(Tag).Invoke("offer failed: " + e.Message);
                }
            }

            /// <summary>A copy of the session with the given fields replaced (null keeps a field).</summary>
            internal static Session with(Session s, bool? isVideoCall = null, FSharpOption<IAudioTrack> audio = null,
                FSharpOption<Tuple<IVideoCapturer, CameraPosition>> capturer = null, FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>> localVideo = null,
                FSharpOption<CallArgs> args = null) =>
                new Session(s.Timeout, s.HandledOffers, s.NavigationTarget, s.CallController, args ?? s.Args, s.PeerFactory, s.Connections,
                    s.MicrophoneOn, s.SpeakerOn, s.CanSendVideo, audio ?? s.AudioTracks, capturer ?? s.CameraCapturer, isVideoCall ?? s.IsVideoCall,
                    localVideo ?? s.LocalVideo, s.RemoteSink, s.VideoTracks, s.SignalingStateRef);

            /// <summary>Reports the call's state to the call screen.</summary>
            internal static void SetCallState(CallState callState, Session session, string internalId)
            {
                Log.trace(Tag).Invoke("call " + internalId + ": " + callState);
                // The session parameter is not read; only the state and the id reach the screen.
                triggerEvent(internalId, SessionEvent.NewOnStateChanged(callState));
            }

            /// <summary>Replaces the session stored under internalId with f's result; the state goes on.</summary>
            internal static State UpdateSession(State state, string internalId, FSharpFunc<Session, Session> f)
            {
                // Changes the dictionary in place and returns the same State object; for an
                // unknown id, f is never invoked and only a warning is logged.
                if (state.Sessions.TryGetValue(internalId, out var session)) state.Sessions[internalId] = f.Invoke(session);
                else Log.warn(Tag).Invoke("UpdateSession: no session " + internalId);
                // The same State comes back in both cases, so the caller can chain it.
                return state;
            }

            /// <summary>
            /// A Session-to-Session function, the shape UpdateSession takes as f, that gives a copy
            /// whose Args is Some(callArgs), with every other field kept.
            /// </summary>
            internal sealed class SetCallArgsUpdate : FSharpFunc<Session, Session>
            {
                public CallArgs callArgs;
                internal SetCallArgsUpdate(CallArgs callArgs) { this.callArgs = callArgs; }
                /// <summary>
                /// Only Args changes; the Timeout cell and the Connections list stay shared with
                /// the original session.
                /// </summary>
                public override Session Invoke(Session s) => with(s, args: FSharpOption<CallArgs>.Some(callArgs));
            }

            /// <summary>
            /// Makes the peer connection to a participant: the local audio (and video, when on) tracks, its
            /// events (candidates go to the participant, the connection state to the call, remote video
            /// tracks to the session). None when the session has no call args or no factory yet.
            /// </summary>
            internal static FSharpOption<Session> createConnection(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, string internalId, Session session, int participantId)
            {
                // The null checks test for F# None: without call args or a factory, no connection
                // is made and None is returned.
                if (session.Args == null || session.PeerFactory == null) return null;
                CallArgs args = session.Args.Value;
                IPeerConnectionFactory factory = session.PeerFactory.Value;
                Log.trace(Tag).Invoke("create peer connection: internalId = " + internalId + ", participantId = " + participantId);
                // Built with no ICE servers, continual candidate gathering and unified-plan SDP.
                IPeerConnection pc = factory.CreatePeerConnection(new PeerConfiguration(new MtProto.Api.Scheme.Common.IceServer[0], ContinualGatheringPolicy.GatherContinually, SdpSemantics.UnifiedPlan));
                // Reuses the session's audio track when it has one; the copy returned at the end
                // keeps a newly made track, so connections made later share it.
                FSharpOption<IAudioTrack> audio = session.AudioTracks ?? FSharpOption<IAudioTrack>.Some(factory.CreateAudioTrack(RtcAudioTrackIdentifier, factory.CreateAudioSource()));
                // Every connection carries audio; the sender list is kept so that tracks added
                // later can join it.
                var senders = new List<IRtpSender> { pc.AddTrack(audio.Value) };
                // Video is added only when the session has local video and IsVideoCall is true;
                // Item2 of LocalVideo is the video track.
                if (session.LocalVideo != null && session.IsVideoCall) senders.Add(pc.AddTrack(session.LocalVideo.Value.Item2));
                var subscriptions = new List<IDisposable>();
                // Remote video tracks can be reported by both OnTrack and OnAddStream; this set
                // makes AddVideoTrack post only once per track.
                var remoteTracks = new HashSet<IVideoTrack>();
                // Captured by the handler, one flag per connection, so only the first Connected
                // state of this connection is handled.
                bool connected = false;
                void addRemote(IVideoTrack t) { if (remoteTracks.Add(t)) inbox.Post(Message.NewAddVideoTrack(internalId, t)); }
                // The handler runs for each event of pc.Event, and its subscription is kept so
                // that disposing the session stops it.
                subscriptions.Add(ObservableModule.Subscribe(FuncConvert.FromAction((PeerConnectionEvent e) =>
                {
                    switch (e.Tag)
                    {
                        case PeerConnectionEvent.OnIceCandidateTag:
                            var c = (IceCandidate)e.Item;
                            // Each local ICE candidate goes to the participant at once as its mid,
                            // line index and SDP; the send is not awaited, and a failure is only
                            // logged by send.
                            _ = send(client, args.CallId, participantId, CallScheme.SignalingData.NewSignalingCandidate(new CallScheme.SignalingCandidate(c.SdpMid, c.SdpMLineIndex, c.Sdp)));
                            break;
                        case PeerConnectionEvent.OnConnectionStateChangeTag:
                            var st = (PeerConnectionState)e.Item;
                            // Later Connected reports, and any other state except Failed, are
                            // ignored.
                            if (st.IsConnected && !connected)
                            {
                                connected = true;
                                // Sets the Timeout cell only if no time is stored yet. Every copy
                                // of the session shares this cell, so the call then counts as
                                // answered, and DisposeConnectionAction reports Hangup rather than
                                // Missed.
                                if (session.Timeout.contents == null) session.Timeout.contents = FSharpOption<DateTime>.Some(DateTime.UtcNow);
                                // The controller hears of the connection before the call screen
                                // gets Connected.
                                session.CallController.OnConnected();
                                SetCallState(CallState.Connected, session, internalId);
                            }
                            else if (st.Equals(PeerConnectionState.Failed))
                                inbox.Post(Message.NewRemoveParticipant(internalId, participantId));
                            break;
                        case PeerConnectionEvent.OnTrackTag:
                            // Only video tracks from the receiver are reported; audio tracks are
                            // ignored.
                            if (((IRtpReceiver)e.Item).Track is IVideoTrack track) addRemote(track);
                            break;
                        case PeerConnectionEvent.OnAddStreamTag:
                            foreach (var t in ((IMediaStream)e.Item).VideoTracks) addRemote(t);
                            break;
                        case PeerConnectionEvent.OnRemoveStreamTag:
                            // Removal is posted for each video track of the removed stream.
                            foreach (var t in ((IMediaStream)e.Item).VideoTracks) inbox.Post(Message.NewRemoveVideoTrack(internalId, t));
                            break;
                    }
                }), pc.Event));
                // Connections is a list shared by the session's copies, so the new connection is
                // already there for the caller. The third argument is true when selfId differs
                // from args.ParticipantId, and the entry starts with false and an empty candidate
                // list.
                session.Connections.Add(new SessionPeerConnection(participantId, pc, selfId != args.ParticipantId, senders, false, new List<IceCandidate>(), subscriptions));
                // Returns a copy that keeps the audio track, whether reused or new.
                return FSharpOption<Session>.Some(with(session, audio: audio));
            }

            /// <summary>The answering side tells the server it is ready for the caller's offer.</summary>
            internal sealed class StartHandshake : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                public MtProtoClient client;
                public FSharpMailboxProcessor<Message> inbox;
                public string internalId;
                public CallArgs callArgs;
                internal StartHandshake(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, string internalId, CallArgs callArgs)
                { this.client = client; this.inbox = inbox; this.internalId = internalId; this.callArgs = callArgs; }
                /// <summary>
                /// Wraps the Task as an F# async so the mailbox loop can run it as a step.
                /// </summary>
                public override FSharpAsync<Unit> Invoke(Unit _) => FSharpAsync.AwaitTask(Run());
                async Task Run()
                {
                    // Reports to the server that the local user (selfId) is connected to
                    // callArgs.CallId; inbox and internalId serve only for this step's log.
                    var r = await exec(client, MtProto.Client.Api.Call.connected(callArgs.CallId, selfId));
                    // A failed request is only logged; nothing is retried or posted.
                    if (r.IsError) Log.warn(Tag).Invoke("call " + internalId + ": connected failed: " + r.ErrorValue);
                }
            }

            /// <summary>The calling side offers to a participant that is ready.</summary>
            internal sealed class SendOfferAction : FSharpFunc<SessionPeerConnection, Unit>
            {
                public MtProtoClient client;
                public FSharpMailboxProcessor<Message> inbox;
                public string internalId;
                public CallArgs callArgs;
                public Session session;
                internal SendOfferAction(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, string internalId, CallArgs callArgs, Session session)
                { this.client = client; this.inbox = inbox; this.internalId = internalId; this.callArgs = callArgs; this.session = session; }
                /// <summary>
                /// Starts the offer without awaiting it, so the caller goes on at once; the
                /// returned null is F# unit.
                /// </summary>
                public override Unit Invoke(SessionPeerConnection peer) { _ = sendOffer(client, callArgs, peer); return null; }
            }

            /// <summary>Offers again after the local tracks changed.</summary>
            internal sealed class ResendSdpAction : FSharpFunc<SessionPeerConnection, Unit>
            {
                public MtProtoClient client;
                public FSharpMailboxProcessor<Message> inbox;
                public string internalId;
                public Session session;
                internal ResendSdpAction(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, string internalId, Session session)
                { this.client = client; this.inbox = inbox; this.internalId = internalId; this.session = session; }
                public override Unit Invoke(SessionPeerConnection peer)
                {
                    // Uses the Args of the session given at construction; without args no offer is
                    // sent.
                    if (session.Args != null) _ = sendOffer(client, session.Args.Value, peer);
                    return null;
                }
            }

            /// <summary>Applies a received description; an offer is answered. Then the exchange is finished.</summary>
            internal sealed class ProcessOfferWork : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                /// <summary>
                /// Values captured when the work is created; descriptionType is how sdp is applied,
                /// and isOffer decides whether an answer follows.
                /// </summary>
                readonly FSharpMailboxProcessor<Message> inbox;
                readonly string sdp, internalId;
                readonly int participantId;
                readonly Session session;
                readonly SessionPeerConnection peer;
                readonly CallArgs args;
                readonly bool isStable, isOffer;
                readonly SessionDescriptionType descriptionType;
                internal ProcessOfferWork(FSharpMailboxProcessor<Message> inbox, string sdp, int participantId, string internalId, Session session,
                    SessionPeerConnection peer, CallArgs args, bool isStable, bool isOffer, SessionDescriptionType descriptionType)
                {
                    this.inbox = inbox; this.sdp = sdp; this.participantId = participantId; this.internalId = internalId; this.session = session;
                    this.peer = peer; this.args = args; this.isStable = isStable; this.isOffer = isOffer; this.descriptionType = descriptionType;
                }
                public override FSharpAsync<Unit> Invoke(Unit _) => FSharpAsync.AwaitTask(Run());
                async Task Run()
                {
                    try
                    {
                        // The whole step runs on this participant's connection, so a description
                        // from one participant never touches another's.
                        IPeerConnection pc = peer.PeerConnection;
                        // Any failure returns before SetSdpExchangeState is posted, so the
                        // exchange with this participant is not marked finished.
                        var remote = await run(pc.SetRemoteDescription(descriptionType, sdp));
                        if (remote.IsError) { Log.warn(Tag).Invoke("SetRemoteDescription failed: " + remote.ErrorValue.Message); return; }
                        // A received answer only sets the remote description; a received offer
                        // gets an answer created, set locally and sent back.
                        if (isOffer)
                        {
                            var answer = await run(pc.CreateAnswer());
                            if (answer.IsError) { Log.warn(Tag).Invoke("CreateAnswer failed: " + answer.ErrorValue.Message); return; }
                            var local = await run(pc.SetLocalDescription(SessionDescriptionType.Answer, answer.ResultValue));
                            if (local.IsError) { Log.warn(Tag).Invoke("SetLocalDescription failed: " + local.ErrorValue.Message); return; }
                            // Sends with the current shared client rather than a client given to
                            // this work item, addressed to the participant who sent the offer.
                            await send(global::Messenger.Shared.Client.current, args.CallId, participantId,
                                CallScheme.SignalingData.NewSignalingSdp(new CallScheme.SignalingSdp(answer.ResultValue, CallScheme.SdpType.Answer)));
                        }
                        // Negotiated: the call counts as answered (TryEndWithTimeout leaves it), even before the connection reports in.
                        if (session.Timeout.contents == null) session.Timeout.contents = FSharpOption<DateTime>.Some(DateTime.UtcNow);
                        // Posted only after every step above has succeeded, as the last step of
                        // the exchange.
                        inbox.Post(Message.NewSetSdpExchangeState(internalId, participantId, true));
                    }
                    catch (Exception e)
                    {
                        // Exceptions from any step end here with a warning, and the exchange stays
                        // unfinished.
                        Log.warn(Tag).Invoke("sdp of " + participantId + " failed: " + e.Message);
                    }
                }
            }

            /// <summary>
            /// Callback for sendVideoState; it only logs when the video state did not reach the
            /// server.
            /// </summary>
            internal sealed class VideoStateCallback : FSharpFunc<bool, Unit>
            {
                public FSharpMailboxProcessor<Message> inbox;
                public string internalId;
                internal VideoStateCallback(FSharpMailboxProcessor<Message> inbox, string internalId) { this.inbox = inbox; this.internalId = internalId; }
                public override Unit Invoke(bool sent) { if (!sent) Log.warn(Tag).Invoke("video state of " + internalId + " not sent"); return null; }
            }

            /// <summary>
            /// Same handling as VideoStateCallback: a warning when the state was not sent, and
            /// nothing otherwise.
            /// </summary>
            internal sealed class NotifyVideoStateCallback : FSharpFunc<bool, Unit>
            {
                public FSharpMailboxProcessor<Message> inbox;
                public string internalId;
                internal NotifyVideoStateCallback(FSharpMailboxProcessor<Message> inbox, string internalId) { this.inbox = inbox; this.internalId = internalId; }
                public override Unit Invoke(bool sent) { if (!sent) Log.warn(Tag).Invoke("video state of " + internalId + " not sent"); return null; }
            }

            /// <summary>Ends one session: tells the server (hang-up, or missed when never connected), closes the
            /// connections, stops the local media and ends the call on the controller.</summary>
            internal sealed class DisposeConnectionAction : FSharpFunc<Session, Unit>
            {
                /// <summary>
                /// Tells the server about the call, then tears down the connections, media, factory
                /// and controller in order.
                /// </summary>
                public MtProtoClient client;
                public string internalId;
                public bool isLastSession;
                internal DisposeConnectionAction(MtProtoClient client, string internalId, bool isLastSession)
                { this.client = client; this.internalId = internalId; this.isLastSession = isLastSession; }
                public override Unit Invoke(Session s)
                {
                    // The reason is chosen by the shared Timeout cell. If negotiation or
                    // connection never set it, the call is reported as Missed; otherwise it is
                    // reported as Hangup.
                    if (s.Args != null)
                        _ = exec(client, MtProto.Client.Api.Phone.discardCall(s.Args.Value.CallId,
                            s.Timeout.contents == null ? CallScheme.DisconnectReason.Missed : CallScheme.DisconnectReason.Hangup))
                            // The server has put the call in the history by now: the calls page and its store get it.
                            .ContinueWith(_ => FSharpAsync.Start(global::Messenger.Storage.MessageStorage.loadCallHistory(0, CallsPage.callStream), null));
                    foreach (var c in s.Connections)
                    {
                        // Subscriptions are disposed before Close, so events raised while closing
                        // no longer post messages or send candidates.
                        foreach (var d in c.Subscriptions) d.Dispose();
                        c.PeerConnection.Close();
                        c.PeerConnection.Dispose();
                    }
                    // Clearing the shared list leaves it empty for every copy of the session.
                    s.Connections.Clear();
                    // Item3 is the local sink that was attached to the local track (Item2).
                    if (s.LocalVideo != null) s.LocalVideo.Value.Item2.RemoveSink(s.LocalVideo.Value.Item3);
                    // The capturer is stopped before it is disposed.
                    if (s.CameraCapturer != null) { s.CameraCapturer.Value.Item1.StopCapture(); s.CameraCapturer.Value.Item1.Dispose(); }
                    // The factory is disposed only after every connection it made has been closed.
                    if (s.PeerFactory != null) s.PeerFactory.Value.Dispose();
                    // The call screen gets Ended, then the back-to-call panel is hidden, then the
                    // controller is ended, told the call ended and disposed.
                    SetCallState(CallState.Ended, s, internalId);
                    BackToCallPanel.post.Invoke(BackToCallPanel.Message.HideCall);
                    s.CallController.SetEnd();
                    s.CallController.CallEnded();
                    s.CallController.Dispose();
                    return null;
                }
            }

            internal sealed class DisposeSessionAction : FSharpFunc<KeyValuePair<string, Session>, FSharpAsync<Unit>>
            {
                public FSharpMailboxProcessor<Message> inbox;
                internal DisposeSessionAction(FSharpMailboxProcessor<Message> inbox) { this.inbox = inbox; }
                /// <summary>
                /// Does not dispose anything itself: it posts Dispose for the session's key and
                /// returns an empty async, so the work happens when the mailbox handles that
                /// message.
                /// </summary>
                public override FSharpAsync<Unit> Invoke(KeyValuePair<string, Session> kv)
                {
                    inbox.Post(Message.NewDispose(kv.Key));
                    // Zero of the default async builder completes at once with unit.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }

            /// <summary>What the user (or the telecom side) does to a call: answer joins it, the rest ends it.</summary>
            internal sealed class CallActionHandler : FSharpFunc<CallsApi.CallApiAction, Unit>
            {
                public FSharpMailboxProcessor<Message> inbox;
                public string internalId;
                internal CallActionHandler(FSharpMailboxProcessor<Message> inbox, string internalId) { this.inbox = inbox; this.internalId = internalId; }
                public override Unit Invoke(CallsApi.CallApiAction action)
                {
                    Log.trace(Tag).Invoke("call " + internalId + ": " + action);
                    // Answer posts AddConnection with true and a null (None) participant; any
                    // other action posts Dispose for this call.
                    inbox.Post(action.IsAnswer ? Message.NewAddConnection(internalId, true, null) : Message.NewDispose(internalId));
                    return null;
                }
            }

            internal sealed partial class AddConnectionBody<a>
            {
                public MtProtoClient client;
                public FSharpMailboxProcessor<Message> inbox;
                public State state;
                /// <summary>
                /// An F# option: null means no participant id was given.
                /// </summary>
                public FSharpOption<int> participantId;
                public string internalId;
                public Session session;
                public CallArgs callArgs;
                internal AddConnectionBody(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, State state, FSharpOption<int> participantId, string internalId, Session session, CallArgs callArgs)
                {
                    this.client = client; this.inbox = inbox; this.state = state; this.participantId = participantId;
                    this.internalId = internalId; this.session = session; this.callArgs = callArgs;
                }
            }

            /// <summary>Keeps the new session (its controller's actions go to the mailbox) and lets the caller go on.</summary>
            internal sealed class InitCallBody<a> : LoopBody<a>
            {
                /// <summary>
                /// The channel of the caller waiting for this session to be stored.
                /// </summary>
                public FSharpAsyncReplyChannel<Unit> replyChannel;
                public CallsApi.ICallApi api;
                public Session session;
                internal InitCallBody(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, State state, FSharpAsyncReplyChannel<Unit> replyChannel, CallsApi.ICallApi api, Session session)
                    : base(client, inbox, state) { this.replyChannel = replyChannel; this.api = api; this.session = session; }
                protected override void Run()
                {
                    // Overwrites any session already stored under the same internal id.
                    state.Sessions[api.InternalId] = session;
                    // The action subscription is handed to api.AutoDispose, which is given its
                    // lifetime.
                    api.AutoDispose(ObservableModule.Subscribe(new CallActionHandler(inbox, api.InternalId), api.OnAction));
                    // Replies only after the session is stored and the subscription is in place,
                    // so the waiting caller never runs ahead of them.
                    replyChannel.Reply(null);
                }
            }

            internal sealed class StoreSessionBody<a> : LoopBody<a>
            {
                public string internalId;
                public Session session;
                internal StoreSessionBody(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, State state, string internalId, Session session)
                    : base(client, inbox, state) { this.internalId = internalId; this.session = session; }
                /// <summary>
                /// Adds the session or replaces one already stored under internalId.
                /// </summary>
                protected override void Run() => state.Sessions[internalId] = session;
            }

            /// <summary>Remote video on turns the speaker on; off leaves it on only for a video call.</summary>
            internal sealed class SetRemoteVideoBody<a> : LoopBody<a>
            {
                public string internalId;
                public bool video;
                internal SetRemoteVideoBody(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, State state, string internalId, bool video)
                    : base(client, inbox, state) { this.internalId = internalId; this.video = video; }
                protected override void Run()
                {
                    // For example, remote video off in a voice call posts SetSpeaker false, and in
                    // a video call posts true; if no session is stored, nothing is posted.
                    if (state.Sessions.TryGetValue(internalId, out var s)) inbox.Post(Message.NewSetSpeaker(internalId, video || s.IsVideoCall));
                }
            }

            /// <summary>Local video is new: capture starts, every connection gets the track and a new offer,
            /// the other side hears the video is on, and the session keeps the capturer and the video.</summary>
            internal sealed class CapturerSwitchBody<a> : LoopBody<a>
            {
                readonly IVideoSink sink;
                readonly CameraPosition position;
                readonly bool on;
                readonly string internalId;
                readonly Session session;
                readonly IPeerConnectionFactory factory;
                readonly IVideoSource videoSource;
                readonly IVideoTrack videoTrack;
                readonly IVideoCapturer capturer;
                internal CapturerSwitchBody(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, State state, IVideoSink sink, CameraPosition position, bool on,
                    string internalId, Session session, IPeerConnectionFactory factory, IVideoSource videoSource, IVideoTrack videoTrack, IVideoCapturer capturer)
                    : base(client, inbox, state)
                {
                    this.sink = sink; this.position = position; this.on = on; this.internalId = internalId; this.session = session;
                    this.factory = factory; this.videoSource = videoSource; this.videoTrack = videoTrack; this.capturer = capturer;
                }
                protected override void Run()
                {
                    // Capture starts before the track is added, at the resolution and rate of the
                    // constants above.
                    capturer.StartCapture(CaptureWidth, CaptureHeight, CaptureFps);
                    // The track goes into every connection, and each new sender is kept in that
                    // connection's list.
                    foreach (var c in session.Connections) c.Senders.Add(c.PeerConnection.AddTrack(videoTrack));
                    // Offers are sent only after all tracks have been added, so each new offer
                    // includes the video.
                    foreach (var c in session.Connections) new ResendSdpAction(client, inbox, internalId, session).Invoke(c);
                    // The peer hears the video state only when the session has call args; the
                    // callback only logs a failure.
                    if (session.Args != null) sendVideoState(session.Args.Value.CallPeer, on, new VideoStateCallback(inbox, internalId), client);
                    // Built from the session captured at construction, so any change made to the
                    // stored session in between is replaced.
                    state.Sessions[internalId] = with(session, isVideoCall: on,
                        capturer: FSharpOption<Tuple<IVideoCapturer, CameraPosition>>.Some(Tuple.Create(capturer, position)),
                        localVideo: FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>.Some(Tuple.Create(videoSource, videoTrack, sink)));
                }
            }

            /// <summary>Local video went off: the session keeps its video (to turn it on again) and notes it is off.</summary>
            internal sealed class ResendSdpBody<a> : LoopBody<a>
            {
                public bool on;
                public string internalId;
                public Session session;
                internal ResendSdpBody(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, State state, bool on, string internalId, Session session)
                    : base(client, inbox, state) { this.on = on; this.internalId = internalId; this.session = session; }
                /// <summary>
                /// Only IsVideoCall changes: the capturer and local video stay in the session, and
                /// no connection or offer is touched.
                /// </summary>
                protected override void Run() => state.Sessions[internalId] = with(session, isVideoCall: on);
            }

            internal sealed class SwitchCameraBody<a> : LoopBody<a>
            {
                public CameraPosition position;
                public string internalId;
                public Session session;
                public IVideoCapturer capturer;
                internal SwitchCameraBody(MtProtoClient client, FSharpMailboxProcessor<Message> inbox, State state, CameraPosition position, string internalId, Session session, IVideoCapturer capturer)
                    : base(client, inbox, state) { this.position = position; this.internalId = internalId; this.session = session; this.capturer = capturer; }
                /// <summary>
                /// Only records the capturer and its new position; capture is not started or
                /// stopped here.
                /// </summary>
                protected override void Run() =>
                    state.Sessions[internalId] = with(session, capturer: FSharpOption<Tuple<IVideoCapturer, CameraPosition>>.Some(Tuple.Create(capturer, position)));
            }
        }
    }
}
