/*
 * Adds a peer connection for one call participant to a call session, then passes the updated
 * session on as an async computation. AddConnectionBody picks the participant id and peer factory,
 * and copies the session with that factory. It creates a connection only if none matches the id,
 * and then either starts a handshake in the background or sends an offer over an existing
 * connection, depending on whether the signed-in user is the call's participant. It ends by
 * binding an empty step to StoreSessionBody. The other classes are small function objects: bind
 * and continuation pieces, curried logging adapters, participant matchers, ICE candidate handling,
 * an in-place update of a connection's exchange flag, and a deferred call into loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using static Messenger.Platform.Calls.WebRtc;
using Messenger.Shared;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static MtProto.Client.Client;

namespace Messenger
{
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            internal sealed partial class AddConnectionBody<a> : FSharpFunc<Unit, FSharpAsync<a>>
            {
                /// <summary>
                /// Reads the captured fields only when the function runs, so the session is the one
                /// captured when this object was built. The returned computation is assembled from
                /// these values before it is awaited.
                /// </summary>
                public override FSharpAsync<a> Invoke(Unit unitVar)
                {
                    // Prefers the id carried in session.Args. If Args holds ParticipantId = Some
                    // 7, the id is 7. If that option is None, the captured participantId is used.
                    int tempParticipantId = OptionModule.DefaultValue<int>(session.Args.Value.ParticipantId, participantId);
                    // DefaultWith runs CreateFactory only when session.PeerFactory is None. An
                    // existing factory is reused, and a new one is built only on demand.
                    IPeerConnectionFactory peerConnectionFactory = OptionModule.DefaultWith<IPeerConnectionFactory>((FSharpFunc<Unit, IPeerConnectionFactory>)new CreateFactory(), session.PeerFactory);
                    // Rebuilds the session with every field passed through unchanged except
                    // PeerFactory, which becomes Some factory, so all later steps see a factory.
                    // Connections is passed as the same List reference, so in-place changes to it
                    // are seen through both the old and the new session.
                    CallManager.CallSession.Session sessionWithFactory = new CallManager.CallSession.Session(session.Timeout, session.HandledOffers, session.NavigationTarget, session.CallController, session.Args, FSharpOption<IPeerConnectionFactory>.Some(peerConnectionFactory), session.Connections, session.MicrophoneOn, session.SpeakerOn, session.CanSendVideo, session.AudioTracks, session.CameraCapturer, session.IsVideoCall, session.LocalVideo, session.RemoteSink, session.VideoTracks, session.SignalingStateRef);

                    // Compared below with callArgs.ParticipantId to choose the role. On a mismatch
                    // a handshake is started; on a match an offer is sent over an existing
                    // connection.
                    var currentUserId = Config.Current.SelfId;

                    // The %i format makes kprintf return a function of one int, and Invoke
                    // supplies the id being checked.
                    Log.kprintf<FSharpFunc<int, Unit>>(CallManager.Tag, (PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit>)new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Checking if connections list already contains participantId = %i"), Log.LogType.Trace).Invoke(tempParticipantId);

                    CallManager.CallSession.Session tempSession;
                    // A connection is created only when none in Connections passes ParticipantIdPredicate for this
                    // id. A participant who is already listed keeps their existing connection.
                    if (!SeqModule.Exists<CallManager.CallSession.SessionPeerConnection>(new ParticipantIdPredicate(tempParticipantId), sessionWithFactory.Connections))
                    {
                        // createConnection may return None. In that case the session with the factory is kept
                        // at the fallback below, so the factory is not lost.
                        FSharpOption<CallManager.CallSession.Session> initializedSession = CallManager.CallSession.createConnection(client, inbox, internalId, sessionWithFactory, tempParticipantId);
                        // Only runs when the signed-in user is not callArgs.ParticipantId. Because
                        // this sits inside the branch, a participant who already has a connection
                        // does not trigger a second handshake.
                        if (currentUserId != callArgs.ParticipantId)
                        {
                            // Delay means StartHandshake builds its work only when the computation
                            // starts, not at this line.
                            FSharpAsync<Unit> startCall = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartHandshake(client, inbox, internalId, callArgs));
                            // Start runs the handshake without awaiting it; the null token is the
                            // F# None option, so the default cancellation token applies. Failures
                            // in it do not reach this method's result.
                            FSharpAsync.Start(startCall, null);
                        }
                        tempSession = OptionModule.DefaultValue<CallManager.CallSession.Session>(sessionWithFactory, initializedSession);
                    }
                    else
                    {
                        // The participant is already connected, but the session still gains the
                        // resolved factory.
                        tempSession = sessionWithFactory;
                    }

                    // This runs whether or not a connection was created above. If no connection
                    // matches ParticipantIdPredicate, Iterate does nothing and SendOfferAction is never called.
                    if (currentUserId == callArgs.ParticipantId)
                    {
                        // TryFind returns the first connection whose id matches, or None when the
                        // list is empty or has no match.
                        FSharpOption<CallManager.CallSession.SessionPeerConnection> existingPeer = SeqModule.TryFind<CallManager.CallSession.SessionPeerConnection>(new ParticipantIdPredicate(tempParticipantId), tempSession.Connections);
                        OptionModule.Iterate<CallManager.CallSession.SessionPeerConnection>(new SendOfferAction(client, inbox, internalId, callArgs, tempSession), existingPeer);
                    }

                    // The Zero step followed by the delayed remainder is the bind shape of an
                    // async block. StoreSessionBody only builds its computation once this bind runs, not when
                    // AddConnectionBody is invoked.
                    FSharpAsync<Unit> firstStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    // StoreSessionBody receives tempSession, so the stored session is the one with
                    // the new connection if createConnection returned Some, otherwise the copy
                    // with the factory.
                    FSharpAsync<a> remainder = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<a>(new StoreSessionBody<a>(client, inbox, state, internalId, tempSession));
                    // When run, AddConnectionActivation binds firstStep (an empty step) and then
                    // calls AddConnectionStep, which returns remainder. The result is an
                    // FSharpAsync that does nothing until started.
                    return AsyncPrimitives.MakeAsync<a>(new AddConnectionActivation<a>(firstStep, new AddConnectionStep<a>(remainder)));
                }
            }

            /// <summary>
            /// Continuation that ignores its unit argument and returns the computation it was given
            /// at construction. Used as the second half of the bind in AddConnectionActivation.
            /// </summary>
            [Serializable]
            internal sealed class AddConnectionStep<a> : FSharpFunc<Unit, FSharpAsync<a>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<a> computation2;

                [DebuggerNonUserCode]
                internal AddConnectionStep(FSharpAsync<a> computation2)
                {
                    this.computation2 = computation2;
                }

                public override FSharpAsync<a> Invoke(Unit unitVar0)
                {
                    return computation2;
                }
            }

            /// <summary>
            /// Activation body for MakeAsync. Invoke runs computation1 in the supplied context and,
            /// when it completes, calls part2 with its unit result to get the next computation.
            /// </summary>
            [Serializable]
            internal sealed class AddConnectionActivation<a> : FSharpFunc<AsyncActivation<a>, AsyncReturn>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<Unit> computation1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<Unit, FSharpAsync<a>> part2;

                [DebuggerNonUserCode]
                internal AddConnectionActivation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<a>> part2)
                {
                    this.computation1 = computation1;
                    this.part2 = part2;
                }

                public override AsyncReturn Invoke(AsyncActivation<a> ctxt)
                {
                    // Bind keeps cancellation and exception handling in ctxt, so a failure in
                    // computation1 skips part2 and goes to ctxt's error path.
                    return AsyncPrimitives.Bind<a, Unit>(ctxt, computation1, part2);
                }
            }

            /// <summary>
            /// Innermost link of a curried string, int, bool handler chain. It forwards the bool to
            /// the wrapped function and returns its unit.
            /// </summary>
            [Serializable]
            internal sealed class BoolHandlerAdapter : FSharpFunc<bool, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<bool, Unit> Inner;

                [DebuggerNonUserCode]
                internal BoolHandlerAdapter(FSharpFunc<bool, Unit> inner)
                {
                    this.Inner = inner;
                }

                public override Unit Invoke(bool arg40)
                {
                    return Inner.Invoke(arg40);
                }
            }

            /// <summary>
            /// Applies the int to the wrapped function and wraps the resulting bool handler, so
            /// each argument is passed on one at a time.
            /// </summary>
            [Serializable]
            internal sealed class IntBoolHandlerAdapter : FSharpFunc<int, FSharpFunc<bool, Unit>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<int, FSharpFunc<bool, Unit>> Inner;

                [DebuggerNonUserCode]
                internal IntBoolHandlerAdapter(FSharpFunc<int, FSharpFunc<bool, Unit>> inner)
                {
                    this.Inner = inner;
                }

                public override FSharpFunc<bool, Unit> Invoke(int arg30)
                {
                    FSharpFunc<bool, Unit> clo4 = Inner.Invoke(arg30);
                    return new BoolHandlerAdapter(clo4);
                }
            }

            /// <summary>
            /// Outer link of the string, int, bool chain. Applying the string yields an
            /// IntBoolHandlerAdapter, then the int yields a BoolHandlerAdapter, and the bool
            /// finally reaches the innermost wrapped function.
            /// </summary>
            [Serializable]
            internal sealed class SdpExchangeLogger : FSharpFunc<string, FSharpFunc<int, FSharpFunc<bool, Unit>>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpFunc<int, FSharpFunc<bool, Unit>>> Inner;

                [DebuggerNonUserCode]
                internal SdpExchangeLogger(FSharpFunc<string, FSharpFunc<int, FSharpFunc<bool, Unit>>> inner)
                {
                    this.Inner = inner;
                }

                public override FSharpFunc<int, FSharpFunc<bool, Unit>> Invoke(string arg20)
                {
                    FSharpFunc<int, FSharpFunc<bool, Unit>> clo3 = Inner.Invoke(arg20);
                    return new IntBoolHandlerAdapter(clo3);
                }
            }

            /// <summary>
            /// A peer matches when its ParticipantId equals the stored participantId.
            /// </summary>
            [Serializable]
            internal sealed class ParticipantIdMatcher : FSharpFunc<CallManager.CallSession.SessionPeerConnection, bool>
            {
                public int participantId;

                [DebuggerNonUserCode]
                internal ParticipantIdMatcher(int participantId)
                {
                    this.participantId = participantId;
                }

                public override bool Invoke(CallManager.CallSession.SessionPeerConnection peer)
                {
                    return peer.ParticipantId == participantId;
                }
            }

            /// <summary>
            /// Returns the first connection in the session whose ParticipantId equals participantId, or None
            /// if the list is empty or has no match.
            /// </summary>
            [Serializable]
            internal sealed class FindPeerByParticipant : FSharpFunc<CallManager.CallSession.Session, FSharpOption<CallManager.CallSession.SessionPeerConnection>>
            {
                public int participantId;

                [DebuggerNonUserCode]
                internal FindPeerByParticipant(int participantId)
                {
                    this.participantId = participantId;
                }

                public override FSharpOption<CallManager.CallSession.SessionPeerConnection> Invoke(CallManager.CallSession.Session x)
                {
                    // Connections is read when Invoke runs, so the lookup reflects the list at
                    // that moment, not when this object was built.
                    List<CallManager.CallSession.SessionPeerConnection> list = x.Connections;
                    return SeqModule.TryFind<CallManager.CallSession.SessionPeerConnection>(new ParticipantIdMatcher(participantId), list);
                }
            }

            /// <summary>
            /// Innermost link of a string, int, string handler chain; it forwards the final string
            /// and returns unit.
            /// </summary>
            [Serializable]
            internal sealed class StringHandlerAdapter : FSharpFunc<string, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, Unit> Inner;

                [DebuggerNonUserCode]
                internal StringHandlerAdapter(FSharpFunc<string, Unit> inner)
                {
                    this.Inner = inner;
                }

                public override Unit Invoke(string arg40)
                {
                    return Inner.Invoke(arg40);
                }
            }

            /// <summary>
            /// Applies the int and wraps the resulting string handler in StringHandlerAdapter.
            /// </summary>
            [Serializable]
            internal sealed class IntStringHandlerAdapter : FSharpFunc<int, FSharpFunc<string, Unit>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<int, FSharpFunc<string, Unit>> Inner;

                [DebuggerNonUserCode]
                internal IntStringHandlerAdapter(FSharpFunc<int, FSharpFunc<string, Unit>> inner)
                {
                    this.Inner = inner;
                }

                public override FSharpFunc<string, Unit> Invoke(int arg30)
                {
                    FSharpFunc<string, Unit> clo4 = Inner.Invoke(arg30);
                    return new StringHandlerAdapter(clo4);
                }
            }

            /// <summary>
            /// Outer link of the string, int, string chain used for the candidate log line in
            /// AddIceCandidateAction.
            /// </summary>
            [Serializable]
            internal sealed class StringIntStringHandlerAdapter : FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>> Inner;

                [DebuggerNonUserCode]
                internal StringIntStringHandlerAdapter(FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>> inner)
                {
                    this.Inner = inner;
                }

                public override FSharpFunc<int, FSharpFunc<string, Unit>> Invoke(string arg20)
                {
                    FSharpFunc<int, FSharpFunc<string, Unit>> clo3 = Inner.Invoke(arg20);
                    return new IntStringHandlerAdapter(clo3);
                }
            }

            /// <summary>
            /// Async continuation that logs an incoming ICE candidate and hands it to the captured
            /// peer's connection.
            /// </summary>
            [Serializable]
            internal sealed class AddIceCandidateAction : FSharpFunc<IceCandidate, FSharpAsync<Unit>>
            {
                public int participantId;
                public string internalId;
                public CallManager.CallSession.SessionPeerConnection peer;

                [DebuggerNonUserCode]
                internal AddIceCandidateAction(int participantId, string internalId, CallManager.CallSession.SessionPeerConnection peer)
                {
                    this.participantId = participantId;
                    this.internalId = internalId;
                    this.peer = peer;
                }

                public override FSharpAsync<Unit> Invoke(IceCandidate _arg8)
                {
                    // The format has three holes (%s, %A, %s), so kprintf returns a curried
                    // function of a string, an int and a string.
                    FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>> clo2 = Log.kprintf<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>>>(CallManager.Tag, (Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>>, Unit, string, Unit>)new PrintfFormat<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>>, Unit, string, Unit, Tuple<string, int, string>>("AddCandidate to peer connection: internalId = %s, participantId = %A, candidate: %s"), Log.LogType.Trace);
                    // The third argument is a fixed placeholder, not the candidate's Sdp, so the
                    // candidate text never reaches the log. InvokeFast passes all three arguments
                    // in one call through the adapter chain.
                    FSharpFunc<string, int>.InvokeFast<string, Unit>(new StringIntStringHandlerAdapter(clo2), internalId, participantId, "<private>");
                    // Called when Invoke runs, not when the returned async runs. The candidate is
                    // applied as soon as the bind continuation is invoked.
                    peer.PeerConnection.AddIceCandidate(_arg8.SdpMid, _arg8.SdpMLineIndex, _arg8.Sdp);
                    // An empty computation. All of the work has already happened above.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }

            /// <summary>
            /// Empties the captured peer's PendingCandidates list in place. ApplyExchangeState
            /// passes the same list reference into its replacement connection, so the clearing is
            /// seen through that copy too.
            /// </summary>
            [Serializable]
            internal sealed class ClearCandidatesAction : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                public CallManager.CallSession.SessionPeerConnection peer;

                [DebuggerNonUserCode]
                internal ClearCandidatesAction(CallManager.CallSession.SessionPeerConnection peer)
                {
                    this.peer = peer;
                }

                public override FSharpAsync<Unit> Invoke(Unit unitVar)
                {
                    // Runs at Invoke time, like the candidate add, and the returned Zero only
                    // completes the bind.
                    peer.PendingCandidates.Clear();
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }

            /// <summary>
            /// Unit continuation that returns a stored computation; the unit-typed counterpart of
            /// AddConnectionStep.
            /// </summary>
            [Serializable]
            internal sealed class CandidateStep : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<Unit> computation2;

                [DebuggerNonUserCode]
                internal CandidateStep(FSharpAsync<Unit> computation2)
                {
                    this.computation2 = computation2;
                }

                public override FSharpAsync<Unit> Invoke(Unit unitVar0)
                {
                    return computation2;
                }
            }

            /// <summary>
            /// Binds one unit computation to a unit continuation in the given activation context,
            /// as AddConnectionActivation does for a generic result.
            /// </summary>
            [Serializable]
            internal sealed class BindUnitThenUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<Unit> computation1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

                [DebuggerNonUserCode]
                internal BindUnitThenUnitAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
                {
                    this.computation1 = computation1;
                    this.part2 = part2;
                }

                public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
                {
                    return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
                }
            }

            /// <summary>
            /// Replaces the captured peer in the session's Connections list with a copy whose
            /// exchange flag is set to finished.
            /// </summary>
            [Serializable]
            internal sealed class ApplyExchangeState : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                public bool finished;
                public CallManager.CallSession.Session session;
                public CallManager.CallSession.SessionPeerConnection peer;

                [DebuggerNonUserCode]
                internal ApplyExchangeState(bool finished, CallManager.CallSession.Session session, CallManager.CallSession.SessionPeerConnection peer)
                {
                    this.finished = finished;
                    this.session = session;
                    this.peer = peer;
                }

                public override FSharpAsync<Unit> Invoke(Unit unitVar)
                {
                    // IndexOf uses the equality of SessionPeerConnection. If the peer is not in
                    // the list it returns -1, and the indexer on the next line throws
                    // ArgumentOutOfRangeException.
                    int index = session.Connections.IndexOf(peer);
                    // Every field except the fifth constructor argument is passed through, so
                    // PendingCandidates and Subscriptions still refer to the same objects. The
                    // list is changed in place, so every session holding this list sees the new
                    // entry.
                    session.Connections[index] = new CallManager.CallSession.SessionPeerConnection(peer.ParticipantId, peer.PeerConnection, peer.IsAnswer, peer.Senders, finished, peer.PendingCandidates, peer.Subscriptions);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }

            /// <summary>
            /// Continuation that ignores its unit argument and returns the stored unit computation.
            /// </summary>
            [Serializable]
            internal sealed class ContinueWithUnitAsyncResult : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<Unit> computation2;

                [DebuggerNonUserCode]
                internal ContinueWithUnitAsyncResult(FSharpAsync<Unit> computation2)
                {
                    this.computation2 = computation2;
                }

                public override FSharpAsync<Unit> Invoke(Unit unitVar0)
                {
                    return computation2;
                }
            }

            /// <summary>
            /// Binds computation1 then part2 for unit results, with errors and cancellation flowing
            /// through ctxt.
            /// </summary>
            [Serializable]
            internal sealed class BindUnitThenUnitAsyncResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<Unit> computation1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

                [DebuggerNonUserCode]
                internal BindUnitThenUnitAsyncResult(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
                {
                    this.computation1 = computation1;
                    this.part2 = part2;
                }

                public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
                {
                    return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
                }
            }

            /// <summary>
            /// Defers the loop call until the continuation is invoked. client, inbox and state are
            /// captured when this object is built.
            /// </summary>
            [Serializable]
            internal sealed class LoadStateAsync<a> : FSharpFunc<Unit, FSharpAsync<a>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Client.Client.MtProtoClient client;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Microsoft.FSharp.Control.FSharpMailboxProcessor<CallManager.CallSession.Message> inbox;
                public CallManager.CallSession.State state;

                [DebuggerNonUserCode]
                internal LoadStateAsync(MtProto.Client.Client.MtProtoClient client, Microsoft.FSharp.Control.FSharpMailboxProcessor<CallManager.CallSession.Message> inbox, CallManager.CallSession.State state)
                {
                    this.client = client;
                    this.inbox = inbox;
                    this.state = state;
                }

                public override FSharpAsync<a> Invoke(Unit unitVar)
                {
                    // loop is called only when this continuation runs, so building the object does
                    // not start the next loop pass.
                    return CallManager.CallSession.loop<a>(client, inbox, state);
                }
            }

            /// <summary>
            /// Continuation that returns the same stored computation on every call, ignoring its
            /// unit argument.
            /// </summary>
            [Serializable]
            internal sealed class ConstantResultAsync<a> : FSharpFunc<Unit, FSharpAsync<a>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<a> computation2;

                [DebuggerNonUserCode]
                internal ConstantResultAsync(FSharpAsync<a> computation2)
                {
                    this.computation2 = computation2;
                }

                public override FSharpAsync<a> Invoke(Unit unitVar0)
                {
                    return computation2;
                }
            }
        }
    }
}
