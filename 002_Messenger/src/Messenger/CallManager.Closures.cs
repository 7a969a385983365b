/*
 * Defines the small function objects that the call session's mailbox handling passes around:
 * curried wrappers, loggers, predicates and selectors over the string-keyed sessions, actions on
 * video tracks and capturers, and the pieces of its async steps. Curried and its subclasses
 * forward each argument straight to Inner, so a long curried function can be handed on one
 * argument at a time while keeping its own runtime type. The async pieces fit together as a bind:
 * an ActivationOf runs a prelude computation and then a continuation. That continuation is either
 * a StepOf, which returns a stored computation, or a LoopBody, which calls Run and then re-enters
 * loop with the same client, inbox and state. Every object keeps its inputs in public fields set
 * by its constructor and reads them only when invoked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Platform.Calls.WebRtc;
using DateTimeRef = Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<System.DateTime>>;
using SessionFromId = Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.Calls.CallsApi.CallInfo, Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.Calls.CallsApi.ICallApi, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.CallManager.CallArgs>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.List<Messenger.CallManager.CallSession.SessionPeerConnection>, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IAudioTrack>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.Platform.Calls.WebRtc.IVideoCapturer, Messenger.Platform.Calls.WebRtc.CameraPosition>>, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.Platform.Calls.WebRtc.IVideoSource, Messenger.Platform.Calls.WebRtc.IVideoTrack, Messenger.Platform.Calls.WebRtc.IVideoSink>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IVideoSink>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.List<Messenger.Platform.Calls.WebRtc.IVideoTrack>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpRef<Messenger.Platform.Calls.WebRtc.SignalingState>, string>>>>>>>>>>>>>>>>;
using SessionAfterId = Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.Calls.CallsApi.CallInfo, Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.Calls.CallsApi.ICallApi, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.CallManager.CallArgs>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.List<Messenger.CallManager.CallSession.SessionPeerConnection>, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IAudioTrack>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.Platform.Calls.WebRtc.IVideoCapturer, Messenger.Platform.Calls.WebRtc.CameraPosition>>, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.Platform.Calls.WebRtc.IVideoSource, Messenger.Platform.Calls.WebRtc.IVideoTrack, Messenger.Platform.Calls.WebRtc.IVideoSink>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IVideoSink>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.List<Messenger.Platform.Calls.WebRtc.IVideoTrack>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpRef<Messenger.Platform.Calls.WebRtc.SignalingState>, string>>>>>>>>>>>>>>>;
using SdpType = MtProto.Api.Scheme.Call.SdpType;

namespace Messenger
{
    // The call session's small closures (curried loggers, selectors, async steps), written from their
    // uses in CallManager.CallSession.FormatStages/.CallSession.State/.CallSession.Message.ConnectionCases/.CallSession.ConnectionSteps/.CallSession.MessageHandler.cs.
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            /// <summary>A curried function handed on unchanged, one argument per Invoke.</summary>
            [Serializable]
            internal class Curried<T, U> : FSharpFunc<T, U>
            {
                /// <summary>
                /// Every call to Invoke goes to this function, so a Curried subclass gives exactly
                /// Inner's results and differs from it only by runtime type. The attribute hides
                /// the field from the debugger's variable views, so a watch window shows the
                /// wrapper without unfolding the chain of inner closures.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<T, U> Inner;
                internal Curried(FSharpFunc<T, U> inner) { Inner = inner; }
                /// <summary>
                /// Applies only the next argument; when more remain, the result is itself a
                /// function. For StringArgClosure, passing a session id string yields a
                /// SessionAfterId that still waits for the CallInfo and the other arguments.
                /// </summary>
                public override U Invoke(T arg) => Inner.Invoke(arg);
            }

            internal sealed partial class PartialApplication1
            {
                /// <summary>
                /// Has the same type as what remains of SessionFromId once its first eight
                /// arguments (the id through the second bool) are applied. Eight arguments are
                /// still to come, from the third bool to the signaling-state reference, and the
                /// final result is a string.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>> Inner;
                internal PartialApplication1(FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>> inner) { Inner = inner; }
            }

            /// <summary>
            /// Its type is what is left after one more argument, the third bool, has been applied
            /// to PartialApplication1's function. The optional audio track comes next, followed by
            /// six more arguments, and Invoke only forwards.
            /// </summary>
            internal sealed class AudioTrackBinder : Curried<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>
            {
                internal AudioTrackBinder(FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>> inner) : base(inner) { }
            }

            internal sealed partial class DateTimeRefClosure
            {
                /// <summary>
                /// Takes a reference cell holding an optional DateTime and returns a SessionFromId.
                /// Because an FSharpRef is one shared mutable cell, code holding the same reference
                /// sees later writes to it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<DateTimeRef, SessionFromId> InnerFunction;
                internal DateTimeRefClosure(FSharpFunc<DateTimeRef, SessionFromId> innerFunction) { InnerFunction = innerFunction; }
            }

            /// <summary>
            /// SessionFromId is itself a function from string to SessionAfterId, so it fits
            /// Curried&lt;string, SessionAfterId&gt; directly and the wrapper adds no conversion.
            /// </summary>
            internal sealed class StringArgClosure : Curried<string, SessionAfterId>
            {
                internal StringArgClosure(SessionFromId inner) : base(inner) { }
            }

            // The curried loggers of MessageHandler (FSharpFunc.InvokeFast takes them whole).
            internal sealed class SdpReceivedLogger : Curried<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<SdpType, Unit>>>>
            { internal SdpReceivedLogger(FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<SdpType, Unit>>>> f) : base(f) { } }
            /// <summary>
            /// Takes a string, an int and a string, then gives Unit. CandidateAddLogger below has
            /// the same shape, so the two differ only by type.
            /// </summary>
            internal sealed class CandidateLogger : Curried<string, FSharpFunc<int, FSharpFunc<string, Unit>>>
            { internal CandidateLogger(FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>> f) : base(f) { } }
            internal sealed class CandidateAddLogger : Curried<string, FSharpFunc<int, FSharpFunc<string, Unit>>>
            { internal CandidateAddLogger(FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, Unit>>> f) : base(f) { } }
            /// <summary>
            /// VideoTrackLogger, VideoTrackRemoveLogger and SessionFormatter all take two strings
            /// and give Unit; each forwards both arguments unchanged to its wrapped function.
            /// </summary>
            internal sealed class VideoTrackLogger : Curried<string, FSharpFunc<string, Unit>>
            { internal VideoTrackLogger(FSharpFunc<string, FSharpFunc<string, Unit>> f) : base(f) { } }
            internal sealed class VideoTrackRemoveLogger : Curried<string, FSharpFunc<string, Unit>>
            { internal VideoTrackRemoveLogger(FSharpFunc<string, FSharpFunc<string, Unit>> f) : base(f) { } }
            internal sealed class SessionFormatter : Curried<string, FSharpFunc<string, Unit>>
            { internal SessionFormatter(FSharpFunc<string, FSharpFunc<string, Unit>> f) : base(f) { } }
            /// <summary>
            /// Takes a string and then an int, giving Unit.
            /// </summary>
            internal sealed class ParticipantRemoveLogger : Curried<string, FSharpFunc<int, Unit>>
            { internal ParticipantRemoveLogger(FSharpFunc<string, FSharpFunc<int, Unit>> f) : base(f) { } }
            /// <summary>
            /// SpeakerLogger, MicrophoneLogger and VideoLogger share one shape: a string, then a
            /// bool, then Unit.
            /// </summary>
            internal sealed class SpeakerLogger : Curried<string, FSharpFunc<bool, Unit>>
            { internal SpeakerLogger(FSharpFunc<string, FSharpFunc<bool, Unit>> f) : base(f) { } }
            internal sealed class MicrophoneLogger : Curried<string, FSharpFunc<bool, Unit>>
            { internal MicrophoneLogger(FSharpFunc<string, FSharpFunc<bool, Unit>> f) : base(f) { } }
            internal sealed class VideoLogger : Curried<string, FSharpFunc<bool, Unit>>
            { internal VideoLogger(FSharpFunc<string, FSharpFunc<bool, Unit>> f) : base(f) { } }

            // Debugger views of the message cases (DebuggerTypeProxy).
            internal sealed class SetCallArgsView { public readonly Message.SetCallArgs Value; public SetCallArgsView(Message.SetCallArgs m) { Value = m; } }
            /// <summary>
            /// Like SetCallArgsView, each view only exposes its message case through the readonly
            /// Value field, so the debugger displays that case's contents under one name.
            /// </summary>
            internal sealed class AddConnectionView { public readonly Message.AddConnection Value; public AddConnectionView(Message.AddConnection m) { Value = m; } }
            internal sealed class SdpExchangeStateView { public readonly Message.SetSdpExchangeState Value; public SdpExchangeStateView(Message.SetSdpExchangeState m) { Value = m; } }
            internal sealed class AddCandidateView { public readonly Message.AddCandidate Value; public AddCandidateView(Message.AddCandidate m) { Value = m; } }
            internal sealed class SdpReceivedView { public readonly Message.SdpReceived Value; public SdpReceivedView(Message.SdpReceived m) { Value = m; } }
            internal sealed class AddVideoTrackView { public readonly Message.AddVideoTrack Value; public AddVideoTrackView(Message.AddVideoTrack m) { Value = m; } }
            internal sealed class RemoveVideoTrackView { public readonly Message.RemoveVideoTrack Value; public RemoveVideoTrackView(Message.RemoveVideoTrack m) { Value = m; } }
            internal sealed class SetRemoteVideoView { public readonly Message.SetRemoteVideo Value; public SetRemoteVideoView(Message.SetRemoteVideo m) { Value = m; } }
            internal sealed class SetSpeakerView { public readonly Message.SetSpeaker Value; public SetSpeakerView(Message.SetSpeaker m) { Value = m; } }
            internal sealed class SetMicrophoneView { public readonly Message.SetMicrophone Value; public SetMicrophoneView(Message.SetMicrophone m) { Value = m; } }

            // Selectors and predicates over the sessions.
            internal sealed class SessionKeySelector : FSharpFunc<KeyValuePair<string, Session>, string>
            { public override string Invoke(KeyValuePair<string, Session> kv) => kv.Key; }
            /// <summary>
            /// Has the same body as SessionKeySelector: both return the dictionary key of a session
            /// entry and never look at the session itself.
            /// </summary>
            internal sealed class SessionKeyFormatter : FSharpFunc<KeyValuePair<string, Session>, string>
            { public override string Invoke(KeyValuePair<string, Session> kv) => kv.Key; }

            /// <summary>A session whose call args carry the given call id.</summary>
            internal class CallIdPredicate : FSharpFunc<KeyValuePair<string, Session>, bool>
            {
                /// <summary>
                /// An F# option, where None is represented as null; with None, Invoke returns false
                /// for every session.
                /// </summary>
                public FSharpOption<string> callId;
                internal CallIdPredicate(FSharpOption<string> callId) { this.callId = callId; }
                /// <summary>
                /// The &amp;&amp; checks short-circuit left to right, so Args.Value is read only
                /// when both options hold a value. Example: with callId Some "c7", a session whose
                /// Args is Some and whose CallId is "c7" gives true, while the same session with
                /// Args None gives false. String == compares ordinally, so "C7" would not match.
                /// </summary>
                public override bool Invoke(KeyValuePair<string, Session> kv) =>
                    callId != null && kv.Value.Args != null && kv.Value.Args.Value.CallId == callId.Value;
            }
            /// <summary>
            /// MatchesCallId and CallIdMatcher inherit Invoke unchanged, so for the same option
            /// they give exactly CallIdPredicate's answer.
            /// </summary>
            internal sealed class MatchesCallId : CallIdPredicate { internal MatchesCallId(FSharpOption<string> callId) : base(callId) { } }
            internal sealed class CallIdMatcher : CallIdPredicate { internal CallIdMatcher(FSharpOption<string> callId) : base(callId) { } }

            /// <summary>
            /// Returns the session's Args option unchanged; None means the session carries no call
            /// args.
            /// </summary>
            internal sealed class CallArgsSelector : FSharpFunc<Session, FSharpOption<CallArgs>>
            { public override FSharpOption<CallArgs> Invoke(Session s) => s.Args; }
            /// <summary>
            /// Gives the same result as CallArgsSelector but starts from a dictionary entry, so it
            /// applies directly to the sessions as key and value pairs.
            /// </summary>
            internal sealed class CallArgsChooser : FSharpFunc<KeyValuePair<string, Session>, FSharpOption<CallArgs>>
            { public override FSharpOption<CallArgs> Invoke(KeyValuePair<string, Session> kv) => kv.Value.Args; }
            internal sealed class CallArgsMatcher : FSharpFunc<CallArgs, bool>
            {
                /// <summary>
                /// A plain string, unlike CallIdPredicate's option; a null value matches only args
                /// whose CallId is also null.
                /// </summary>
                public string callId;
                /// <summary>
                /// Invoke compares this id with each CallArgs' CallId using ordinal string
                /// equality: "c7" matches "c7" but not "C7".
                /// </summary>
                internal CallArgsMatcher(string callId) { this.callId = callId; }
                public override bool Invoke(CallArgs a) => a.CallId == callId;
            }
            /// <summary>
            /// Returns the capturer paired with its camera position, or None when the session has
            /// no camera capturer.
            /// </summary>
            internal sealed class CapturerSelector : FSharpFunc<Session, FSharpOption<Tuple<IVideoCapturer, CameraPosition>>>
            { public override FSharpOption<Tuple<IVideoCapturer, CameraPosition>> Invoke(Session s) => s.CameraCapturer; }

            /// <summary>The session's connection to the given participant, if any.</summary>
            internal class PeerByParticipant : FSharpFunc<Session, FSharpOption<SessionPeerConnection>>
            {
                /// <summary>
                /// The participant id being searched for; it is fixed at construction and read on
                /// every Invoke.
                /// </summary>
                public int participantId;
                internal PeerByParticipant(int participantId) { this.participantId = participantId; }
                /// <summary>
                /// Walks s.Connections in list order and stops at the first connection that
                /// ParticipantIdPredicate accepts. An empty list or no match gives None, and if two
                /// connections share the id only the earlier one is returned.
                /// </summary>
                public override FSharpOption<SessionPeerConnection> Invoke(Session s) =>
                    Microsoft.FSharp.Collections.SeqModule.TryFind(new ParticipantIdPredicate(participantId), s.Connections);
            }
            /// <summary>
            /// PeerConnectionSelector, PeerConnectionByParticipant and ConnectionBinder add no
            /// behaviour; each runs the same search as PeerByParticipant.
            /// </summary>
            internal sealed class PeerConnectionSelector : PeerByParticipant { internal PeerConnectionSelector(int id) : base(id) { } }
            internal sealed class PeerConnectionByParticipant : PeerByParticipant { internal PeerConnectionByParticipant(int id) : base(id) { } }
            internal sealed class ConnectionBinder : PeerByParticipant { internal ConnectionBinder(int id) : base(id) { } }

            /// <summary>
            /// Reads only the track's Enabled flag; applied over a list of tracks it picks out the
            /// enabled ones.
            /// </summary>
            internal sealed class HasEnabledTrackPredicate : FSharpFunc<IVideoTrack, bool>
            { public override bool Invoke(IVideoTrack t) => t.Enabled; }

            // Actions on tracks, sinks and capturers.
            internal sealed class RemoveVideoSinkAction : FSharpFunc<IVideoSink, Unit>
            {
                /// <summary>
                /// The track captured at construction. Invoke detaches whatever sink it is given
                /// from this track, so one action can be applied to each sink in turn.
                /// </summary>
                public IVideoTrack track;
                internal RemoveVideoSinkAction(IVideoTrack track) { this.track = track; }
                /// <summary>
                /// Returns null, which is how F# represents the Unit value.
                /// </summary>
                public override Unit Invoke(IVideoSink sink) { track.RemoveSink(sink); return null; }
            }

            /// <summary>The microphone is switched by the call controller (SetMicrophone); the track itself stays as it is.</summary>
            internal sealed class MicrophoneAudioAction : FSharpFunc<IAudioTrack, Unit>
            {
                public bool on;
                internal MicrophoneAudioAction(bool on) { this.on = on; }
                public override Unit Invoke(IAudioTrack track) => null;
            }

            internal sealed class CapturerEnableAction : FSharpFunc<Tuple<IVideoCapturer, CameraPosition>, Unit>
            {
                public bool on;
                internal CapturerEnableAction(bool on) { this.on = on; }
                public override Unit Invoke(Tuple<IVideoCapturer, CameraPosition> c)
                {
                    // Only Item1 is used; the camera position in Item2 plays no part here. True
                    // starts capture with CaptureWidth, CaptureHeight and CaptureFps, and false
                    // stops it.
                    if (on) c.Item1.StartCapture(CaptureWidth, CaptureHeight, CaptureFps); else c.Item1.StopCapture();
                    return null;
                }
            }

            internal sealed class CapturerStopAction : FSharpFunc<Tuple<IVideoCapturer, CameraPosition>, Unit>
            {
                public Session session;
                internal CapturerStopAction(Session session) { this.session = session; }
                /// <summary>
                /// Stops capture whatever its state, whereas CapturerEnableAction can also start
                /// it.
                /// </summary>
                public override Unit Invoke(Tuple<IVideoCapturer, CameraPosition> c) { c.Item1.StopCapture(); return null; }
            }

            /// <summary>
            /// Wraps an existing capturer and its position in Ok unchanged. This gives it the same
            /// Result type that CreateCapturerFallback returns, so an existing capturer and a newly
            /// made one share one type.
            /// </summary>
            internal sealed class CapturerMapper : FSharpFunc<Tuple<IVideoCapturer, CameraPosition>, FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError>>
            {
                public override FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError> Invoke(Tuple<IVideoCapturer, CameraPosition> c) =>
                    FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError>.NewOk(c);
            }

            /// <summary>Makes a camera capturer for the new video source when the session has none yet.</summary>
            internal sealed class CreateCapturerFallback : FSharpFunc<Unit, FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError>>
            {
                /// <summary>
                /// Stored here because the creation call returns only the capturer; Invoke pairs
                /// the two afterwards.
                /// </summary>
                public CameraPosition position;
                public IVideoSource videoSource;
                internal CreateCapturerFallback(CameraPosition position, IVideoSource videoSource) { this.position = position; this.videoSource = videoSource; }
                public override FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError> Invoke(Unit _)
                {
                    // The manager member is called only when Invoke runs, so no capturer is made
                    // until the fallback is actually evaluated.
                    var r = manager.CreateCameraCapturerForVideoSource(videoSource, position);
                    // On success the new capturer is paired with the requested position: a
                    // capturer made for position P becomes Ok(capturer, P). On failure the
                    // CameraCapturerError passes through as Error unchanged and no tuple is made.
                    return r.IsOk
                        ? FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError>.NewOk(Tuple.Create(r.ResultValue, position))
                        : FSharpResult<Tuple<IVideoCapturer, CameraPosition>, CameraCapturerError>.NewError(r.ErrorValue);
                }
            }

            /// <summary>Makes the session's peer connection factory when it has none (AddConnectionBody).</summary>
            internal sealed class CreateFactory : FSharpFunc<Unit, IPeerConnectionFactory>
            { public override IPeerConnectionFactory Invoke(Unit _) => manager.CreateConnectionFactory(); }

            // The async steps of MessageHandler: "prelude, then the delayed body" (F#'s async bind).
            internal class StepOf<a> : FSharpFunc<Unit, FSharpAsync<a>>
            {
                /// <summary>
                /// Built before being stored, so every Invoke returns this same FSharpAsync object
                /// rather than building a new one.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<a> computation2;
                internal StepOf(FSharpAsync<a> computation2) { this.computation2 = computation2; }
                /// <summary>
                /// The Unit argument is ignored; it exists only because a bind continuation
                /// receives the prelude's unit result.
                /// </summary>
                public override FSharpAsync<a> Invoke(Unit _) => computation2;
            }

            /// <summary>
            /// Runs two stages in order within one activation context: first computation1, then
            /// part2 with its Unit result. The computation part2 returns yields the step's result
            /// of type a.
            /// </summary>
            internal class ActivationOf<a> : FSharpFunc<AsyncActivation<a>, AsyncReturn>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<Unit> computation1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<Unit, FSharpAsync<a>> part2;
                internal ActivationOf(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<a>> part2) { this.computation1 = computation1; this.part2 = part2; }
                /// <summary>
                /// AsyncPrimitives.Bind starts computation1 under ctxt and, once it completes,
                /// calls part2 and continues with the computation it returns. If computation1 does
                /// not complete normally, part2 is never called.
                /// </summary>
                public override AsyncReturn Invoke(AsyncActivation<a> ctxt) => AsyncPrimitives.Bind<a, Unit>(ctxt, computation1, part2);
            }

            /// <summary>Goes on with the mailbox loop; subclasses first do their part of the message.</summary>
            internal class LoopBody<a> : FSharpFunc<Unit, FSharpAsync<a>>
            {
                /// <summary>
                /// These three fields are passed unchanged to loop, so the mailbox loop continues
                /// with the same client, inbox and state object.
                /// </summary>
                public MtProto.Client.Client.MtProtoClient client;
                public FSharpMailboxProcessor<Message> inbox;
                public State state;
                internal LoopBody(MtProto.Client.Client.MtProtoClient client, FSharpMailboxProcessor<Message> inbox, State state)
                { this.client = client; this.inbox = inbox; this.state = state; }
                /// <summary>
                /// Empty by default; an override runs synchronously, before the loop is re-entered.
                /// </summary>
                protected virtual void Run() { }
                public override FSharpAsync<a> Invoke(Unit _)
                {
                    // Run comes first so that its changes to state are in place before loop is
                    // called with that state.
                    Run();
                    // Returns the loop's computation without starting it; the surrounding async
                    // bind runs it.
                    return loop<a>(client, inbox, state);
                }
            }

            /// <summary>
            /// Each Step and Activation class from here down is a named form of StepOf or
            /// ActivationOf with identical behaviour; the two kinds differ only by type name.
            /// </summary>
            internal sealed class InitCallStep<a> : StepOf<a> { internal InitCallStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class InitCallActivation<a> : ActivationOf<a> { internal InitCallActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class SetExchangeStateActivation<a> : ActivationOf<a> { internal SetExchangeStateActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class ProcessOfferStep<a> : StepOf<a> { internal ProcessOfferStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class ProcessOfferActivation<a> : ActivationOf<a> { internal ProcessOfferActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class AddCandidateStep<a> : StepOf<a> { internal AddCandidateStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class AddCandidateActivation<a> : ActivationOf<a> { internal AddCandidateActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class SetRemoteVideoStep<a> : StepOf<a> { internal SetRemoteVideoStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class SetRemoteVideoActivation<a> : ActivationOf<a> { internal SetRemoteVideoActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class RemoveParticipantStep<a> : StepOf<a> { internal RemoveParticipantStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class RemoveParticipantActivation<a> : ActivationOf<a> { internal RemoveParticipantActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class CapturerSwitchStep<a> : StepOf<a> { internal CapturerSwitchStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class CapturerSwitchActivation<a> : ActivationOf<a> { internal CapturerSwitchActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class ResendSdpStep<a> : StepOf<a> { internal ResendSdpStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class ResendSdpActivation<a> : ActivationOf<a> { internal ResendSdpActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class SwitchCameraStep<a> : StepOf<a> { internal SwitchCameraStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class SwitchCameraActivation<a> : ActivationOf<a> { internal SwitchCameraActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class CanStartCallStep<a> : StepOf<a> { internal CanStartCallStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class CanStartCallActivation<a> : ActivationOf<a> { internal CanStartCallActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class EndTimeoutStep<a> : StepOf<a> { internal EndTimeoutStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class EndTimeoutActivation<a> : ActivationOf<a> { internal EndTimeoutActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }
            internal sealed class DisposeAllStep<a> : StepOf<a> { internal DisposeAllStep(FSharpAsync<a> c) : base(c) { } }
            internal sealed class DisposeAllActivation<a> : ActivationOf<a> { internal DisposeAllActivation(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<a>> p) : base(c, p) { } }

            /// <summary>
            /// None of these six bodies overrides Run, so invoking any of them just re-enters loop
            /// with its client, inbox and state.
            /// </summary>
            internal sealed class ProcessOfferBody<a> : LoopBody<a> { internal ProcessOfferBody(MtProto.Client.Client.MtProtoClient c, FSharpMailboxProcessor<Message> i, State s) : base(c, i, s) { } }
            internal sealed class AddCandidateBody<a> : LoopBody<a> { internal AddCandidateBody(MtProto.Client.Client.MtProtoClient c, FSharpMailboxProcessor<Message> i, State s) : base(c, i, s) { } }
            internal sealed class RemoveParticipantBody<a> : LoopBody<a> { internal RemoveParticipantBody(MtProto.Client.Client.MtProtoClient c, FSharpMailboxProcessor<Message> i, State s) : base(c, i, s) { } }
            internal sealed class CanStartCallBody<a> : LoopBody<a> { internal CanStartCallBody(MtProto.Client.Client.MtProtoClient c, FSharpMailboxProcessor<Message> i, State s) : base(c, i, s) { } }
            internal sealed class EndTimeoutBody<a> : LoopBody<a> { internal EndTimeoutBody(MtProto.Client.Client.MtProtoClient c, FSharpMailboxProcessor<Message> i, State s) : base(c, i, s) { } }
            internal sealed class DisposeAllBody<a> : LoopBody<a> { internal DisposeAllBody(MtProto.Client.Client.MtProtoClient c, FSharpMailboxProcessor<Message> i, State s) : base(c, i, s) { } }
        }
    }
}
