/*
 * Handles one message for the call-session mailbox and returns the async that carries the loop on.
 * It is an F# function object from Message to async. Sessions live in the mutable dictionary
 * state.Sessions, keyed by internal id. Every case reads or changes that dictionary and then hands
 * control back, in one of two ways. Some return Loop directly. Others build an async that runs a
 * prelude and then a delayed body object that receives client, inbox and state. Several cases post
 * follow-up messages such as SetSpeaker or Dispose to their own inbox, and those are handled only
 * after the current message finishes. SDP processing is started as a separate async so that it
 * does not hold up the mailbox.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Platform.Calls.CallsApi;
using static Messenger.Platform.Calls.WebRtc;
using SdpType = MtProto.Api.Scheme.Call.SdpType;

namespace Messenger
{
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            internal sealed partial class MessageHandler<TResult> : FSharpFunc<Message, FSharpAsync<TResult>>
            {
                /// <summary>
                /// Builds a typed printf-style logger tagged with CallManager.Tag at the given
                /// level. TPrinter is the curried function type that the format's placeholders
                /// imply. TArgs is the tuple of those placeholder types, as PrintfFormat needs it.
                /// With TPrinter = Unit the format has no placeholders, and the call takes no
                /// further arguments.
                /// </summary>
                private static TPrinter Printer<TPrinter, TArgs>(string format, Log.LogType level)
                {
                    // The PrintfFormat is built from the raw format string. Its type arguments
                    // therefore have to match the placeholders exactly: "%s" pairs with
                    // FSharpFunc<string, Unit> and string, while "%s %A %b" pairs with a
                    // three-level curried function and a three-tuple.
                    return Log.kprintf<TPrinter>(CallManager.Tag, new PrintfFormat<TPrinter, Unit, string, Unit, TArgs>(format), level);
                }

                /// <summary>
                /// Dispatches on the message case. No branch returns without an async: a case
                /// either loops straight back through Loop with the current state, or returns an
                /// async built with MakeAsync. In that async the prelude runs first and the step
                /// then yields the delayed body, and the body is what continues the mailbox.
                /// </summary>
                public override FSharpAsync<TResult> Invoke(Message message)
                {
                    // The default F# async builder supplies Zero, Delay and For, which the cases
                    // below use to compose their preludes and bodies.
                    FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

                    switch (message)
                    {
                        // Looks up which session belongs to an external call id and replies with
                        // its internal id, or with None when no session matches. Example: if
                        // sessions "a" and "b" exist and only "b" matches, the reply is Some "b".
                        // If several match, TryFind returns the first one in dictionary
                        // enumeration order.
                        case Message.TryFindInternalId tryFindCase:
                        {
                            FSharpAsyncReplyChannel<FSharpOption<string>> replyChannel = tryFindCase.item2;
                            // The call id is wrapped in Some because MatchesCallId compares
                            // against an option value.
                            FSharpOption<string> callId = FSharpOption<string>.Some(tryFindCase._callId);
                            // TryFind returns None when nothing matches, and Map then leaves it
                            // None. When a pair is found, SessionKeySelector turns it into its
                            // key, which is the internal id.
                            FSharpOption<string> internalId = OptionModule.Map<KeyValuePair<string, Session>, string>(
                                new SessionKeySelector(),
                                SeqModule.TryFind<KeyValuePair<string, Session>>(new MatchesCallId(callId), state.Sessions));
                            // The caller is blocked on this reply channel, so a reply is sent on
                            // every path, including the None case.
                            replyChannel.Reply(internalId);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Creates a new Session for an outgoing or incoming call. The caller's
                        // reply channel is not answered here; it is passed on to InitCallBody
                        // together with the session.
                        case Message.InitCall initCall:
                        {
                            bool outgoing = initCall._outgoing;
                            bool isVideoCall = initCall._isVideoCall;
                            CallInfo info = initCall._info;
                            FSharpAsyncReplyChannel<Unit> replyChannel = initCall._replyChannel;
                            ICallApi api = initCall._api;

                            // SignalingStateRef starts as Stable. It is a mutable ref cell, and
                            // every rebuilt copy of this Session shares it.
                            var signalingState = new FSharpRef<SignalingState>(SignalingState.Stable);
                            // HandledOffers records SDP strings that have already been processed.
                            // SdpReceived checks this set so that it handles each exact SDP text
                            // only once per session.
                            var handledOffers = new HashSet<string>();
                            // In F# options, null is None. The call args, the audio track and the
                            // local video therefore all start absent, and other messages fill them
                            // in later, for example SetCallArgs.
                            FSharpOption<CallArgs> callArgs = null;
                            // Timeout is a shared ref cell that starts as None. TryEndWithTimeout
                            // disposes a session only while this ref is still None.
                            var timeout = new FSharpRef<FSharpOption<DateTime>>(null);
                            // Only outgoing calls get a peer connection factory at creation time.
                            // An incoming session starts with PeerFactory = None, and SetVideo
                            // refuses to act on any session whose factory is None.
                            FSharpOption<IPeerConnectionFactory> factory = outgoing
                                ? FSharpOption<IPeerConnectionFactory>.Some(Messenger.Platform.Calls.WebRtc.manager.CreateConnectionFactory())
                                : null;
                            FSharpOption<IAudioTrack> audioTrack = null;
                            FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>> localVideo = null;

                            // The constructor arguments are positional. Here info becomes
                            // NavigationTarget and api becomes CallController. The flags that
                            // follow set MicrophoneOn = false, SpeakerOn = true and CanSendVideo =
                            // true. CameraCapturer and RemoteSink start as None, and the
                            // Connections and VideoTracks lists start empty.
                            var session = new Session(
                                timeout,
                                handledOffers,
                                info,
                                api,
                                callArgs,
                                factory,
                                new List<SessionPeerConnection>(),
                                false,
                                true,
                                true,
                                audioTrack,
                                null,
                                isVideoCall,
                                localVideo,
                                null,
                                new List<IVideoTrack>(),
                                signalingState);

                            // Only outgoing calls move to WaitingForAccept at this point. Incoming
                            // calls keep whatever state they had until a later message changes it.
                            if (outgoing)
                            {
                                // The state is keyed by api.InternalId, the same id used as the
                                // dictionary key in the other cases.
                                SetCallState(CallState.WaitingForAccept, session, api.InternalId);
                            }
                            // The prelude is empty, so the composed async starts straight with the
                            // delayed body.
                            FSharpAsync<Unit> prelude = builder.Zero();

                            // Delay wraps the body so that InitCallBody runs only when the
                            // returned async executes, not while this switch runs. That body
                            // receives the new session before it exists in state.Sessions; this
                            // case never inserts it.
                            FSharpAsync<TResult> body = builder.Delay<TResult>(new InitCallBody<TResult>(client, inbox, state, replyChannel, api, session));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new InitCallStep<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new InitCallActivation<TResult>(prelude, step));
                        }

                        // Stores the call args for one session through UpdateSession. That returns
                        // the state passed to Loop, so a missing internal id is left to
                        // UpdateSession's own handling.
                        case Message.SetCallArgs setCallArgs:
                        {
                            string internalId = setCallArgs._internalId;
                            // The case field is named _callId, but it holds the full CallArgs
                            // value that is stored in the session.
                            CallArgs callArgs = setCallArgs._callId;
                            return Loop<TResult>(client, inbox, UpdateSession(state, internalId, new SetCallArgsUpdate(callArgs)));
                        }

                        // Begins the peer connection for a participant once the session has call
                        // args and is allowed to answer. When isAnswer is set, it also marks the
                        // call active, navigates to the call screen and moves to Connecting.
                        case Message.AddConnection addConnection:
                        {
                            FSharpOption<int> participantId = addConnection._participantId;
                            bool isAnswer = addConnection._isAnswer;
                            string internalId = addConnection._internalId;
                            // Logs the internal id before the lookup, so a message for an unknown
                            // session still leaves a trace.
                            Printer<FSharpFunc<string, Unit>, string>("Add connection with internalId = %s", Log.LogType.Trace).Invoke(internalId);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            if (found != null)
                            {
                                Session session = found.Value;
                                // The participant id from the message takes priority. DefaultValue
                                // falls back to Args.ParticipantId only when the message carries
                                // None. Example: with participantId = None and Args.ParticipantId
                                // = 7, CanAnswer receives 7; with Some 3, it receives 3. The &&
                                // keeps session.Args.Value from being read when Args is None.
                                bool canAnswer = session.Args != null
                                    && session.CanAnswer(OptionModule.DefaultValue<int>(session.Args.Value.ParticipantId, participantId));
                                if (canAnswer)
                                {
                                    CallArgs callArgs = session.Args.Value;
                                    // The three steps run in order: SetActive first, then
                                    // navigate, then SetCallState(Connecting). They happen
                                    // synchronously, before the connection body is started.
                                    if (isAnswer)
                                    {
                                        session.CallController.SetActive();
                                        CallManager.navigate(internalId, session.NavigationTarget, "AddConnection");
                                        SetCallState(CallState.Connecting, session, internalId);
                                    }
                                    FSharpAsync<Unit> prelude = builder.Zero();

                                    // AddConnectionBody receives the resolved session and call
                                    // args. It also receives the raw participantId option, not the
                                    // defaulted value.
                                    FSharpAsync<TResult> body = builder.Delay<TResult>(new AddConnectionBody<TResult>(client, inbox, state, participantId, internalId, session, callArgs));
                                    FSharpFunc<Unit, FSharpAsync<TResult>> step = new AddConnectionStep<TResult>(body);
                                    return AsyncPrimitives.MakeAsync<TResult>(new AddConnectionActivation<TResult>(prelude, step));
                                }

                                if (session.Args != null
                                    && session.CanAnswer(OptionModule.DefaultValue<int>(session.Args.Value.ParticipantId, participantId)))
                                {
                                    Printer<FSharpFunc<string, Unit>, string>("Answer not required for call with internalId = %s!", Log.LogType.Trace).Invoke(internalId);
                                    return Loop<TResult>(client, inbox, state);
                                }
                            }

                            // This warning is reached in three cases: the session is missing, its
                            // Args are None, or CanAnswer returned false. The state is left
                            // unchanged.
                            Printer<FSharpFunc<string, Unit>, string>("Session with internalId = %s not found or callArgs is not set!", Log.LogType.Warn).Invoke(internalId);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Marks whether the SDP exchange with one participant has finished. When
                        // it has, ICE candidates that were buffered while the exchange was still
                        // running are applied first.
                        case Message.SetSdpExchangeState exchangeState:
                        {
                            int participantId = exchangeState._participantId;
                            string internalId = exchangeState._internalId;
                            bool finished = exchangeState._finished;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<int, FSharpFunc<bool, Unit>>>, Tuple<string, int, bool>>(
                                "SetSdpExchangeState: internalId = %s, participantId = %A, finished: %b", Log.LogType.Trace);
                            // InvokeFast applies the curried logger to all three arguments in one
                            // call, instead of through three nested Invoke calls.
                            FSharpFunc<string, int>.InvokeFast<bool, Unit>(new SdpExchangeLogger(logger), internalId, participantId, finished);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            // Map followed by Flatten gives None when the session is missing, and
                            // also when the session has no peer for this participant.
                            FSharpOption<SessionPeerConnection> connection = OptionModule.Flatten<SessionPeerConnection>(
                                OptionModule.Map<Session, FSharpOption<SessionPeerConnection>>(new FindPeerByParticipant(participantId), found));

                            FSharpAsync<Unit> prelude;
                            if (found != null && connection != null)
                            {
                                Session session = found.Value;
                                SessionPeerConnection peer = connection.Value;

                                FSharpAsync<Unit> flushCandidates;
                                // Only a finished exchange flushes the buffer. While it is
                                // unfinished, AddCandidate keeps appending to PendingCandidates.
                                if (finished)
                                {
                                    // For walks PendingCandidates and runs AddIceCandidateAction
                                    // for each entry. The list is cleared only after every
                                    // candidate has been added, so nothing is dropped between the
                                    // two steps. Example: with 3 buffered candidates,
                                    // AddIceCandidateAction runs 3 times, and then
                                    // ClearCandidatesAction empties the list.
                                    FSharpAsync<Unit> addCandidates = builder.For<IceCandidate>(peer.PendingCandidates, new AddIceCandidateAction(participantId, internalId, peer));
                                    FSharpAsync<Unit> clearCandidates = builder.Delay<Unit>(new ClearCandidatesAction(peer));
                                    FSharpFunc<Unit, FSharpAsync<Unit>> candidateStep = new CandidateStep(clearCandidates);
                                    flushCandidates = AsyncPrimitives.MakeAsync<Unit>(new BindUnitThenUnitAsync(addCandidates, candidateStep));
                                }
                                else
                                {
                                    flushCandidates = builder.Zero();
                                }

                                // ApplyExchangeState runs after the flush has completed, because
                                // it is the continuation bound to flushCandidates.
                                FSharpAsync<Unit> applyState = builder.Delay<Unit>(new ApplyExchangeState(finished, session, peer));
                                FSharpFunc<Unit, FSharpAsync<Unit>> applyStep = new ContinueWithUnitAsyncResult(applyState);
                                prelude = AsyncPrimitives.MakeAsync<Unit>(new BindUnitThenUnitAsyncResult(flushCandidates, applyStep));
                            }
                            else
                            {
                                // A missing session or peer is only logged. The mailbox carries on
                                // with an empty prelude.
                                Printer<Unit, Unit>("Can't find connection to change exchange state!", Log.LogType.Warn);
                                prelude = builder.Zero();
                            }

                            // The body continues the loop with the same state object. The exchange
                            // flag lives on the shared SessionPeerConnection, not in a rebuilt
                            // Session.
                            FSharpAsync<TResult> body = builder.Delay<TResult>(new LoadStateAsync<TResult>(client, inbox, state));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new ConstantResultAsync<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new SetExchangeStateActivation<TResult>(prelude, step));
                        }

                        // Processes a remote SDP offer or answer for one participant in the
                        // background. It skips any SDP text this session has already handled.
                        case Message.SdpReceived sdpReceived:
                        {
                            SdpType sdpType = sdpReceived._sdpType;
                            string sdp = sdpReceived.item3;
                            int participantId = sdpReceived._participantId;
                            string internalId = sdpReceived._internalId;

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            var logger = Printer<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<SdpType, Unit>>>>, Tuple<string, int, string, SdpType>>(
                                "Sdp received: internalId = %s, participantId = %A, sdp = %s type: %A", Log.LogType.Trace);
                            // The literal "<private>" is logged in place of the SDP text, so
                            // session descriptions never reach the trace log.
                            FSharpFunc<string, int>.InvokeFast<string, SdpType, Unit>(new SdpReceivedLogger(logger), internalId, participantId, "<private>", sdpType);

                            FSharpOption<CallArgs> callArgs = OptionModule.Flatten<CallArgs>(
                                OptionModule.Map<Session, FSharpOption<CallArgs>>(new CallArgsSelector(), found));
                            FSharpOption<SessionPeerConnection> connection = OptionModule.Flatten<SessionPeerConnection>(
                                OptionModule.Map<Session, FSharpOption<SessionPeerConnection>>(new PeerConnectionSelector(participantId), found));

                            FSharpAsync<Unit> prelude;
                            // All four conditions must hold: the session exists, its call args are
                            // set, it has a peer for this participant, and this exact SDP string
                            // is not in HandledOffers. A resent, byte-identical SDP is therefore
                            // ignored.
                            if (found != null && callArgs != null && connection != null && !found.Value.HandledOffers.Contains(sdp))
                            {
                                Session session = found.Value;
                                SessionPeerConnection peer = connection.Value;
                                CallArgs args = callArgs.Value;

                                // The SDP is marked as handled before the work starts. A duplicate
                                // that arrives while processing is still under way is then already
                                // rejected.
                                session.HandledOffers.Add(sdp);
                                // isStable is read once, at this moment. ProcessOfferWork receives
                                // the snapshot and does not see later changes to the connection's
                                // signaling state.
                                bool isStable = peer.PeerConnection.SignalingState.Equals(SignalingState.Stable, LanguagePrimitives.GenericEqualityComparer);
                                // Every SdpType other than Offer is treated as Answer when it is
                                // mapped to SessionDescriptionType.
                                bool isOffer = sdpType.Equals(SdpType.Offer, LanguagePrimitives.GenericEqualityComparer);

                                SessionDescriptionType descriptionType = isOffer
                                    ? SessionDescriptionType.Offer
                                    : SessionDescriptionType.Answer;

                                Printer<FSharpFunc<SessionDescriptionType, Unit>, SessionDescriptionType>("Received sdp type: %A", Log.LogType.Trace).Invoke(descriptionType);

                                // ProcessOfferWork receives the inbox, so any result it produces
                                // has to come back through posted messages; the state is not
                                // returned from it.
                                FSharpAsync<Unit> work = builder.Delay<Unit>(new ProcessOfferWork(inbox, sdp, participantId, internalId, session, peer, args, isStable, isOffer, descriptionType));
                                // Start runs the work as an independent async with the default
                                // cancellation token (None). The mailbox is not blocked by it, and
                                // the loop continues straight away with an empty prelude.
                                FSharpAsync.Start(work, null);
                                prelude = builder.Zero();
                            }
                            else
                            {
                                Printer<Unit, Unit>("Call args is not set, or connection for participant not found!", Log.LogType.Trace);
                                prelude = builder.Zero();
                            }

                            FSharpAsync<TResult> body = builder.Delay<TResult>(new ProcessOfferBody<TResult>(client, inbox, state));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new ProcessOfferStep<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new ProcessOfferActivation<TResult>(prelude, step));
                        }

                        // Adds a remote ICE candidate to a participant's peer connection. While
                        // that peer's SDP exchange is unfinished, the candidate is buffered
                        // instead.
                        case Message.AddCandidate addCandidate:
                        {
                            int participantId = addCandidate._participantId;
                            string internalId = addCandidate._internalId;
                            IceCandidate candidate = addCandidate.item3;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>>, Tuple<string, int, string>>(
                                "AddCandidate: internalId = %s, participantId = %A, candidate: %A", Log.LogType.Trace);
                            // The candidate itself is replaced by "<private>" in the log. Only the
                            // ids are recorded.
                            FSharpFunc<string, int>.InvokeFast<string, Unit>(new CandidateLogger(logger), internalId, participantId, "<private>");

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            FSharpOption<SessionPeerConnection> connection = OptionModule.Flatten<SessionPeerConnection>(
                                OptionModule.Map<Session, FSharpOption<SessionPeerConnection>>(new PeerConnectionByParticipant(participantId), found));

                            if (connection != null)
                            {
                                SessionPeerConnection peer = connection.Value;
                                // Before the exchange finishes, the candidate is queued in
                                // PendingCandidates. SetSdpExchangeState with finished = true
                                // later replays the queue in arrival order.
                                if (peer.SdpExchangeFinished)
                                {
                                    var addLogger = Printer<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>>, Tuple<string, int, string>>(
                                        "AddCandidate to peer connection: internalId = %s, participantId = %A, candidate: %A", Log.LogType.Trace);
                                    FSharpFunc<string, int>.InvokeFast<string, Unit>(new CandidateAddLogger(addLogger), internalId, participantId, "<private>");
                                    // The candidate is passed to the peer connection as its three
                                    // parts: mid, m-line index and SDP string.
                                    peer.PeerConnection.AddIceCandidate(candidate.SdpMid, candidate.SdpMLineIndex, candidate.Sdp);
                                }
                                else
                                {
                                    peer.PendingCandidates.Add(candidate);
                                }
                            }
                            else
                            {
                                // This warning covers both a missing session and a session without
                                // a peer for this participant.
                                Printer<Unit, Unit>("Can't find connection to add ice candidate!", Log.LogType.Warn);
                            }
                            FSharpAsync<Unit> prelude = builder.Zero();

                            FSharpAsync<TResult> body = builder.Delay<TResult>(new AddCandidateBody<TResult>(client, inbox, state));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new AddCandidateStep<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new AddCandidateActivation<TResult>(prelude, step));
                        }

                        // Registers a remote video track that arrived for a session and switches
                        // the speaker on for it.
                        case Message.AddVideoTrack addVideoTrack:
                        {
                            IVideoTrack track = addVideoTrack.item2;
                            string internalId = addVideoTrack._internalId;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<string, Unit>>, Tuple<string, string>>(
                                "AddVideoTrack: internalId = %s, label = %s", Log.LogType.Trace);
                            FSharpFunc<string, string>.InvokeFast<Unit>(new VideoTrackLogger(logger), internalId, track.Label);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            if (found != null)
                            {
                                Session session = found.Value;
                                // The SetSpeaker message is posted to this same mailbox. It is
                                // therefore handled after this message returns, and not inline.
                                inbox.Post(Message.NewSetSpeaker(internalId, true));
                                // The track is enabled before it is stored. VideoTracks[0] is the
                                // track that SetRemoteVideoSink attaches sinks to.
                                track.Enabled = true;
                                session.VideoTracks.Add(track);
                                return Loop<TResult>(client, inbox, state);
                            }

                            Printer<Unit, Unit>("Can't find session to add video track!", Log.LogType.Warn);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Removes a remote video track, and puts the speaker back to whatever the
                        // call type implies.
                        case Message.RemoveVideoTrack removeVideoTrack:
                        {
                            IVideoTrack track = removeVideoTrack.item2;
                            string internalId = removeVideoTrack._internalId;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<string, Unit>>, Tuple<string, string>>(
                                "RemoveVideoTrack: internalId = %s, label = %s", Log.LogType.Trace);
                            FSharpFunc<string, string>.InvokeFast<Unit>(new VideoTrackRemoveLogger(logger), internalId, track.Label);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            if (found != null)
                            {
                                Session session = found.Value;
                                // The speaker becomes on again only for video calls. For an
                                // audio-only call, removing the last video track turns it off.
                                inbox.Post(Message.NewSetSpeaker(internalId, session.IsVideoCall));
                                // The sink is detached only when a remote sink has been set
                                // (RemoteSink is Some). Otherwise Iterate does nothing.
                                OptionModule.Iterate<IVideoSink>(new RemoveVideoSinkAction(track), session.RemoteSink);
                                // Removal goes by reference equality on the track object. A track
                                // that is not in the list is ignored.
                                session.VideoTracks.Remove(track);
                                return Loop<TResult>(client, inbox, state);
                            }

                            Printer<Unit, Unit>("Can't find session to remove video track!", Log.LogType.Warn);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Reports a change in remote video to listeners as an OnVideoAdd or
                        // OnVideoRemove event, depending on the flag. Neither event changes the
                        // state.
                        case Message.SetRemoteVideo setRemoteVideo:
                        {
                            string internalId = setRemoteVideo._internalId;
                            bool video = setRemoteVideo._video;

                            if (video)
                            {
                                CallManager.triggerEvent(internalId, CallManager.SessionEvent.OnVideoAdd);
                            }
                            else
                            {
                                CallManager.triggerEvent(internalId, CallManager.SessionEvent.OnVideoRemove);
                            }
                            FSharpAsync<Unit> prelude = builder.Zero();

                            // SetRemoteVideoBody receives the internal id and the flag, so it can
                            // act on them once the delayed async runs.
                            FSharpAsync<TResult> body = builder.Delay<TResult>(new SetRemoteVideoBody<TResult>(client, inbox, state, internalId, video));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new SetRemoteVideoStep<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new SetRemoteVideoActivation<TResult>(prelude, step));
                        }

                        // Attaches a renderer sink to the session's first remote video track and
                        // remembers it as the session's RemoteSink.
                        case Message.SetRemoteVideoSink setRemoteVideoSink:
                        {
                            IVideoSink sink = setRemoteVideoSink.item2;
                            string internalId = setRemoteVideoSink._internalId;
                            Printer<FSharpFunc<string, Unit>, string>("SetRemoteVideoSink: internalId = %s", Log.LogType.Trace).Invoke(internalId);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            // At least one remote video track is required. Without one, the sink
                            // is neither attached nor stored, and the warning message gives
                            // session-not-found as the reason.
                            if (found != null && found.Value.VideoTracks.Count > 0)
                            {
                                Session session = found.Value;
                                // Only VideoTracks[0] gets the sink. Any further remote tracks are
                                // left unrendered.
                                session.VideoTracks[0].AddSink(sink);
                                // The stored Session is replaced by a copy with RemoteSink = Some
                                // sink. All other fields are copied from the old record. The
                                // mutable members are the same instances in both records, so later
                                // changes through either one are visible in both: the lists, the
                                // HashSet and the ref cells.
                                state.Sessions[internalId] = new Session(
                                    session.Timeout,
                                    session.HandledOffers,
                                    session.NavigationTarget,
                                    session.CallController,
                                    session.Args,
                                    session.PeerFactory,
                                    session.Connections,
                                    session.MicrophoneOn,
                                    session.SpeakerOn,
                                    session.CanSendVideo,
                                    session.AudioTracks,
                                    session.CameraCapturer,
                                    session.IsVideoCall,
                                    session.LocalVideo,
                                    FSharpOption<IVideoSink>.Some(sink),
                                    session.VideoTracks,
                                    session.SignalingStateRef);
                                return Loop<TResult>(client, inbox, state);
                            }

                            Printer<Unit, Unit>("Can't set sink because session was not found!", Log.LogType.Warn);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Closes one participant's peer connection. When no connections remain,
                        // disposal of the whole session is queued.
                        case Message.RemoveParticipant removeParticipant:
                        {
                            int peerId = removeParticipant._peerId;
                            string internalId = removeParticipant._internalId;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<int, Unit>>, Tuple<string, int>>(
                                "Remove participant: internalId = %s, peerId = %i", Log.LogType.Trace);
                            FSharpFunc<string, int>.InvokeFast<Unit>(new ParticipantRemoveLogger(logger), internalId, peerId);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            // Bind returns None when the session is missing, and also when
                            // ConnectionBinder finds no connection for peerId.
                            FSharpOption<SessionPeerConnection> connection = OptionModule.Bind<Session, SessionPeerConnection>(new ConnectionBinder(peerId), found);

                            if (found != null && connection != null)
                            {
                                Session session = found.Value;
                                SessionPeerConnection peer = connection.Value;
                                // The peer connection is disposed before it is taken off the list,
                                // so the disposed object is never left in Connections.
                                peer.PeerConnection.Dispose();
                                session.Connections.Remove(peer);

                                // Example: a call with two connections goes down to one and stays
                                // alive; its last removal leaves 0 and posts Dispose. That Dispose
                                // is handled as a later message.
                                if (session.Connections.Count == 0)
                                {
                                    inbox.Post(Message.NewDispose(internalId));
                                }
                                FSharpAsync<Unit> prelude = builder.Zero();

                                FSharpAsync<TResult> body = builder.Delay<TResult>(new RemoveParticipantBody<TResult>(client, inbox, state));
                                FSharpFunc<Unit, FSharpAsync<TResult>> step = new RemoveParticipantStep<TResult>(body);
                                return AsyncPrimitives.MakeAsync<TResult>(new RemoveParticipantActivation<TResult>(prelude, step));
                            }

                            Printer<Unit, Unit>("Can't remove participant because session or connection does not exist.", Log.LogType.Trace);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Applies a speaker on/off request to the call controller. It then stores
                        // a rebuilt Session record that carries the new flag.
                        case Message.SetSpeaker setSpeaker:
                        {
                            bool on = setSpeaker.item2;
                            string internalId = setSpeaker._internalId;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<bool, Unit>>, Tuple<string, bool>>(
                                "SetSpeaker: internalId = %s, on = %A", Log.LogType.Trace);
                            FSharpFunc<string, bool>.InvokeFast<Unit>(new SpeakerLogger(logger), internalId, on);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            if (found != null)
                            {
                                Session session = found.Value;
                                // The platform controller is switched first. The record update
                                // that follows only mirrors the request in the state.
                                session.CallController.SetSpeaker(on);
                                // This record is rebuilt positionally. The eighth argument is the
                                // incoming flag, and every other argument is copied from the
                                // current session.
                                state.Sessions[internalId] = new Session(
                                    session.Timeout,
                                    session.HandledOffers,
                                    session.NavigationTarget,
                                    session.CallController,
                                    session.Args,
                                    session.PeerFactory,
                                    session.Connections,
                                    on,
                                    session.SpeakerOn,
                                    session.CanSendVideo,
                                    session.AudioTracks,
                                    session.CameraCapturer,
                                    session.IsVideoCall,
                                    session.LocalVideo,
                                    session.RemoteSink,
                                    session.VideoTracks,
                                    session.SignalingStateRef);
                                return Loop<TResult>(client, inbox, state);
                            }

                            Printer<Unit, Unit>("Can't set speaker because session was not found!", Log.LogType.Trace);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Applies a microphone on/off request to the local audio track, if there
                        // is one, and to the call controller. It then stores a rebuilt Session.
                        case Message.SetMicrophone setMicrophone:
                        {
                            bool on = setMicrophone.item2;
                            string internalId = setMicrophone._internalId;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<bool, Unit>>, Tuple<string, bool>>(
                                "SetMicrophone: internalId = %s, on = %A", Log.LogType.Trace);
                            FSharpFunc<string, bool>.InvokeFast<Unit>(new MicrophoneLogger(logger), internalId, on);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            if (found != null)
                            {
                                Session session = found.Value;
                                // MicrophoneAudioAction runs only when AudioTracks is Some. A
                                // session that has no local audio track yet skips this step
                                // silently.
                                OptionModule.Iterate<IAudioTrack>(new MicrophoneAudioAction(on), session.AudioTracks);
                                session.CallController.SetMicrophone(on);
                                // The record is again rebuilt positionally. Here the incoming flag
                                // is the ninth argument, and every other argument is copied over.
                                state.Sessions[internalId] = new Session(
                                    session.Timeout,
                                    session.HandledOffers,
                                    session.NavigationTarget,
                                    session.CallController,
                                    session.Args,
                                    session.PeerFactory,
                                    session.Connections,
                                    session.MicrophoneOn,
                                    on,
                                    session.CanSendVideo,
                                    session.AudioTracks,
                                    session.CameraCapturer,
                                    session.IsVideoCall,
                                    session.LocalVideo,
                                    session.RemoteSink,
                                    session.VideoTracks,
                                    session.SignalingStateRef);
                                return Loop<TResult>(client, inbox, state);
                            }

                            Printer<Unit, Unit>("Can't set microphone because session was not found!", Log.LogType.Trace);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Turns local camera video on or off. Depending on what already exists, it
                        // reuses the previous local track, creates a new track and capturer, or
                        // stops capturing and renegotiates.
                        case Message.SetVideo setVideo:
                        {
                            IVideoSink sink = setVideo.item2;
                            CameraPosition position = setVideo.item3;
                            bool on = setVideo.item4;
                            string internalId = setVideo._internalId;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<bool, Unit>>, Tuple<string, bool>>(
                                "SetVideo: internalId = %s, on = %A", Log.LogType.Trace);
                            FSharpFunc<string, bool>.InvokeFast<Unit>(new VideoLogger(logger), internalId, on);

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            // A peer connection factory is needed to create video sources and
                            // tracks. Sessions created as incoming calls start without one.
                            if (found == null || found.Value.PeerFactory == null)
                            {
                                Printer<Unit, Unit>("Can't set video because session or factory does not exist!", Log.LogType.Trace);
                                return Loop<TResult>(client, inbox, state);
                            }

                            Session session = found.Value;
                            // This is true only when at least one remote video track exists and
                            // HasEnabledTrackPredicate holds for every one of them. An empty list
                            // gives false, even though ForAll over an empty sequence is true.
                            bool peerConnectionsHasVideoTracks = session.VideoTracks.Count > 0
                                && SeqModule.ForAll<IVideoTrack>(new HasEnabledTrackPredicate(), session.VideoTracks);

                            // The speaker stays on while either side has video. Example: turning
                            // local video off (on = false) with one remote track that passes the
                            // predicate posts SetSpeaker true; with no remote tracks, it posts
                            // false.
                            inbox.Post(Message.NewSetSpeaker(internalId, on || peerConnectionsHasVideoTracks));
                            session.CallController.LocalVideoOn(on);

                            IPeerConnectionFactory factory = session.PeerFactory.Value;
                            FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>> previousVideo = session.LocalVideo;

                            // Turning video on: if a local track already exists, it is reused
                            // instead of being created again.
                            if (on)
                            {
                                if (previousVideo != null)
                                {
                                    IVideoTrack existingTrack = previousVideo.Value.Item2;
                                    IVideoSink existingSink = previousVideo.Value.Item3;
                                    // The existing track and capturer are enabled again, and the
                                    // old preview sink is replaced by the new one.
                                    existingTrack.Enabled = on;
                                    OptionModule.Iterate<Tuple<IVideoCapturer, CameraPosition>>(new CapturerEnableAction(on), session.CameraCapturer);
                                    existingTrack.RemoveSink(existingSink);
                                    existingTrack.AddSink(sink);
                                    // sendVideoState reads session.Args.Value, so this branch
                                    // needs call args to be set. VideoStateCallback receives the
                                    // inbox and the internal id for its reply.
                                    CallManager.sendVideoState(session.Args.Value.CallPeer, on, new VideoStateCallback(inbox, internalId), Messenger.Shared.Client.current);

                                    Printer<Unit, Unit>("Updating sink...", Log.LogType.Warn);
                                    // The rebuilt record puts on into the IsVideoCall position.
                                    // LocalVideo is left unchanged, so its third item is still the
                                    // previous sink.
                                    state.Sessions[internalId] = new Session(
                                        session.Timeout,
                                        session.HandledOffers,
                                        session.NavigationTarget,
                                        session.CallController,
                                        session.Args,
                                        session.PeerFactory,
                                        session.Connections,
                                        session.MicrophoneOn,
                                        session.SpeakerOn,
                                        session.CanSendVideo,
                                        session.AudioTracks,
                                        session.CameraCapturer,
                                        on,
                                        session.LocalVideo,
                                        session.RemoteSink,
                                        session.VideoTracks,
                                        session.SignalingStateRef);
                                    return Loop<TResult>(client, inbox, state);
                                }

                                Printer<Unit, Unit>("Enabling local video...", Log.LogType.Trace);
                                Printer<Unit, Unit>("Creating video track...", Log.LogType.Trace);
                                // No earlier local video exists, so a new source is created from
                                // the session's factory. The track built on it uses the shared
                                // RtcVideoTrackIdentifier.
                                IVideoSource videoSource = factory.CreateVideoSource();
                                IVideoTrack videoTrack = factory.CreateVideoTrack(CallManager.RtcVideoTrackIdentifier, videoSource);
                                videoTrack.Enabled = on;
                                videoTrack.AddSink(sink);

                                // A capturer that already exists is reused, and CapturerMapper
                                // wraps it as a Result. DefaultWith calls CreateCapturerFallback
                                // only when CameraCapturer is None, so that a new capturer is
                                // bound to the new videoSource at the requested position.
                                FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError> capturerInfo =
                                    OptionModule.DefaultWith<FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError>>(
                                        new CreateCapturerFallback(position, videoSource),
                                        OptionModule.Map<Tuple<IVideoCapturer, CameraPosition>, FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError>>(
                                            new CapturerMapper(),
                                            session.CameraCapturer));

                                if (capturerInfo.IsOk)
                                {
                                    CameraPosition activePosition = capturerInfo.ResultValue.Item2;
                                    IVideoCapturer capturer = capturerInfo.ResultValue.Item1;

                                    // The camera is switched only when the active position differs
                                    // from the requested one. This avoids an unnecessary restart
                                    // of capture.
                                    if (!activePosition.Equals(position, LanguagePrimitives.GenericEqualityComparer))
                                    {
                                        capturer.SwitchCamera(position);
                                    }
                                    FSharpAsync<Unit> switchPrelude = builder.Zero();

                                    // CapturerSwitchBody receives the new source, track and
                                    // capturer together with the session. None of these have been
                                    // written into state.Sessions yet.
                                    FSharpAsync<TResult> switchBody = builder.Delay<TResult>(new CapturerSwitchBody<TResult>(
                                        client, inbox, state, sink, position, on, internalId, session, factory, videoSource, videoTrack, capturer));
                                    FSharpFunc<Unit, FSharpAsync<TResult>> switchStep = new CapturerSwitchStep<TResult>(switchBody);
                                    return AsyncPrimitives.MakeAsync<TResult>(new CapturerSwitchActivation<TResult>(switchPrelude, switchStep));
                                }

                                Printer<Unit, Unit>("Can't create capturer!", Log.LogType.Trace);
                                // When the capturer cannot be created, the record's IsVideoCall
                                // position is set to false. The new track and source created above
                                // are not stored.
                                state.Sessions[internalId] = new Session(
                                    session.Timeout,
                                    session.HandledOffers,
                                    session.NavigationTarget,
                                    session.CallController,
                                    session.Args,
                                    session.PeerFactory,
                                    session.Connections,
                                    session.MicrophoneOn,
                                    session.SpeakerOn,
                                    session.CanSendVideo,
                                    session.AudioTracks,
                                    session.CameraCapturer,
                                    false,
                                    session.LocalVideo,
                                    session.RemoteSink,
                                    session.VideoTracks,
                                    session.SignalingStateRef);
                                return Loop<TResult>(client, inbox, state);
                            }

                            // Turning video off with no local video ever set up is logged as an
                            // impossible state. The flag is still stored as false in the
                            // IsVideoCall position.
                            if (previousVideo == null)
                            {
                                Printer<Unit, Unit>("Impossible state!", Log.LogType.Warn);
                                state.Sessions[internalId] = new Session(
                                    session.Timeout,
                                    session.HandledOffers,
                                    session.NavigationTarget,
                                    session.CallController,
                                    session.Args,
                                    session.PeerFactory,
                                    session.Connections,
                                    session.MicrophoneOn,
                                    session.SpeakerOn,
                                    session.CanSendVideo,
                                    session.AudioTracks,
                                    session.CameraCapturer,
                                    on,
                                    session.LocalVideo,
                                    session.RemoteSink,
                                    session.VideoTracks,
                                    session.SignalingStateRef);
                                return Loop<TResult>(client, inbox, state);
                            }

                            IVideoTrack localTrack = previousVideo.Value.Item2;
                            IVideoSink localSink = previousVideo.Value.Item3;

                            Printer<Unit, Unit>("Disabling video capturing...", Log.LogType.Trace);
                            // Capture is torn down in a fixed order: the track is disabled,
                            // CapturerStopAction runs on the capturer (if any), and then the local
                            // sink is detached.
                            localTrack.Enabled = false;
                            OptionModule.Iterate<Tuple<IVideoCapturer, CameraPosition>>(new CapturerStopAction(session), session.CameraCapturer);
                            Printer<Unit, Unit>("Removing sink...", Log.LogType.Trace);
                            localTrack.RemoveSink(localSink);
                            Printer<Unit, Unit>("Remove tracks and resend SDP...", Log.LogType.Trace);

                            // When the session cannot send video, each peer connection runs
                            // ResendSdpAction so the tracks are renegotiated. Otherwise only the
                            // off state is sent to the call peer, which again needs Args to be
                            // set.
                            if (!session.CanSendVideo)
                            {
                                SeqModule.Iterate<SessionPeerConnection>(new ResendSdpAction(client, inbox, internalId, session), session.Connections);
                            }
                            else
                            {
                                CallManager.sendVideoState(session.Args.Value.CallPeer, on, new NotifyVideoStateCallback(inbox, internalId), Messenger.Shared.Client.current);
                            }
                            FSharpAsync<Unit> prelude = builder.Zero();

                            // ResendSdpBody receives on, the internal id and the session, and
                            // continues the loop once the delayed async runs.
                            FSharpAsync<TResult> body = builder.Delay<TResult>(new ResendSdpBody<TResult>(client, inbox, state, on, internalId, session));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new ResendSdpStep<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new ResendSdpActivation<TResult>(prelude, step));
                        }

                        // Switches the active camera of an existing capturer. This applies only to
                        // video calls whose session already has a capturer.
                        case Message.SwitchCamera switchCamera:
                        {
                            CameraPosition position = switchCamera.item2;
                            string internalId = switchCamera._internalId;

                            FSharpOption<Session> found = Dictionary.tryFind<string, Session>(internalId, state.Sessions);
                            FSharpOption<Tuple<IVideoCapturer, CameraPosition>> capturerInfo =
                                OptionModule.Bind<Session, Tuple<IVideoCapturer, CameraPosition>>(new CapturerSelector(), found);

                            if (found != null && capturerInfo != null && found.Value.IsVideoCall)
                            {
                                Session session = found.Value;
                                CameraPosition activePosition = capturerInfo.Value.Item2;
                                IVideoCapturer capturer = capturerInfo.Value.Item1;

                                // Asking for the position that is already active causes no camera
                                // switch. The body still runs with the requested position.
                                if (!activePosition.Equals(position, LanguagePrimitives.GenericEqualityComparer))
                                {
                                    capturer.SwitchCamera(position);
                                }
                                FSharpAsync<Unit> prelude = builder.Zero();

                                FSharpAsync<TResult> body = builder.Delay<TResult>(new SwitchCameraBody<TResult>(client, inbox, state, position, internalId, session, capturer));
                                FSharpFunc<Unit, FSharpAsync<TResult>> step = new SwitchCameraStep<TResult>(body);
                                return AsyncPrimitives.MakeAsync<TResult>(new SwitchCameraActivation<TResult>(prelude, step));
                            }

                            // A missing session, a missing capturer or a non-video call falls
                            // through to the loop without logging anything.
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Returns the session for an internal id, or None. It also logs every key
                        // currently in the dictionary, so that lookups that miss can be diagnosed.
                        case Message.TryGetSession tryGetSession:
                        {
                            string internalId = tryGetSession._internalId;
                            FSharpAsyncReplyChannel<FSharpOption<Session>> replyChannel = tryGetSession.replyChannel;

                            var logger = Printer<FSharpFunc<string, FSharpFunc<string, Unit>>, Tuple<string, string>>("%s: %s", Log.LogType.Trace);
                            // The keys are joined with ", ". Example: sessions "a" and "b" give
                            // "a, b", and an empty dictionary gives "".
                            string sessionKeys = string.Join(", ", SeqModule.Map<KeyValuePair<string, Session>, string>(new SessionKeyFormatter(), state.Sessions));
                            FSharpFunc<string, string>.InvokeFast<Unit>(new SessionFormatter(logger), internalId, sessionKeys);

                            replyChannel.Reply(Dictionary.tryFind<string, Session>(internalId, state.Sessions));
                            return Loop<TResult>(client, inbox, state);
                        }

                        case Message.HasActiveCall hasActiveCall:
                        {
                            FSharpAsyncReplyChannel<bool> replyChannel = hasActiveCall.item;
                            // The reply is true as soon as any session exists, whatever state that
                            // session is in.
                            replyChannel.Reply(!SeqModule.IsEmpty<KeyValuePair<string, Session>>(state.Sessions));
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Decides whether a new call may start. The checks run in this order: a
                        // session for the same call id, then any other session, and finally none
                        // at all.
                        case Message.CanStartCall canStartCall:
                        {
                            FSharpAsyncReplyChannel<CanStartCallResult> replyChannel = canStartCall.item2;
                            FSharpOption<string> callId = canStartCall._callId;

                            // Only sessions that have call args are considered, through Choose.
                            // When the call id is None, this check is skipped.
                            bool callExists = callId != null
                                && SeqModule.TryFind<CallArgs>(
                                    new CallArgsMatcher(callId.Value),
                                    SeqModule.Choose<KeyValuePair<string, Session>, CallArgs>(new CallArgsChooser(), state.Sessions)) != null;

                            // Example: one session with call args for call X. A request for X gets
                            // CallAlreadyExists, a request for Y gets Busy, and with no sessions
                            // at all the reply is True.
                            if (callExists)
                            {
                                replyChannel.Reply(CanStartCallResult.CallAlreadyExists);
                            }
                            else if (state.Sessions.Count > 0)
                            {
                                replyChannel.Reply(CanStartCallResult.Busy);
                            }
                            else
                            {
                                replyChannel.Reply(CanStartCallResult.True);
                            }
                            FSharpAsync<Unit> prelude = builder.Zero();

                            FSharpAsync<TResult> body = builder.Delay<TResult>(new CanStartCallBody<TResult>(client, inbox, state));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new CanStartCallStep<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new CanStartCallActivation<TResult>(prelude, step));
                        }

                        // Ends a call by its external call id, but only while its Timeout ref is
                        // still None. Sessions with a timeout set are left alone.
                        case Message.TryEndWithTimeout tryEndWithTimeout:
                        {
                            FSharpOption<string> callId = FSharpOption<string>.Some(tryEndWithTimeout._callId);
                            FSharpOption<KeyValuePair<string, Session>> match =
                                SeqModule.TryFind<KeyValuePair<string, Session>>(new CallIdMatcher(callId), state.Sessions);

                            if (match != null && match.Value.Value.Timeout.contents == null)
                            {
                                // Disposal is posted and not done inline. It therefore goes
                                // through the Dispose case as a later message, with the session's
                                // internal id.
                                inbox.Post(Message.NewDispose(match.Value.Key));
                            }
                            FSharpAsync<Unit> prelude = builder.Zero();

                            FSharpAsync<TResult> body = builder.Delay<TResult>(new EndTimeoutBody<TResult>(client, inbox, state));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new EndTimeoutStep<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new EndTimeoutActivation<TResult>(prelude, step));
                        }

                        // Tears down one session and removes it from the dictionary.
                        case Message.Dispose dispose:
                        {
                            string internalId = dispose._internalId;
                            Printer<FSharpFunc<string, Unit>, string>("Disposing connection: internalId = %s", Log.LogType.Trace).Invoke(internalId);

                            // isLastSession is computed before the removal. A count of 1 means
                            // this is the only remaining session, which lets
                            // DisposeConnectionAction know whether any other call remains.
                            bool isLastSession = state.Sessions.Count == 1;
                            // DisposeConnectionAction runs only when the id exists. For an unknown
                            // id only the Remove below runs, and it does nothing.
                            OptionModule.Iterate<Session>(
                                new DisposeConnectionAction(client, internalId, isLastSession),
                                Dictionary.tryFind<string, Session>(internalId, state.Sessions));
                            state.Sessions.Remove(internalId);
                            return Loop<TResult>(client, inbox, state);
                        }

                        // Every message not matched above goes through DisposeSessionAction for
                        // each session, with the inbox. The enumeration is done by the prelude,
                        // before DisposeAllBody continues.
                        default:
                        {
                            FSharpAsync<Unit> prelude = builder.For<KeyValuePair<string, Session>>(state.Sessions, new DisposeSessionAction(inbox));

                            FSharpAsync<TResult> body = builder.Delay<TResult>(new DisposeAllBody<TResult>(client, inbox, state));
                            FSharpFunc<Unit, FSharpAsync<TResult>> step = new DisposeAllStep<TResult>(body);
                            return AsyncPrimitives.MakeAsync<TResult>(new DisposeAllActivation<TResult>(prelude, step));
                        }
                    }
                }
            }
        }
    }
}
