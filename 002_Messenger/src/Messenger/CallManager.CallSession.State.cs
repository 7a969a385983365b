/*
 * Holds the state and the message and result types of the call-session manager, written in the
 * curried-function and tagged-union shapes of F# types as seen from C#. State pairs a string-keyed
 * dictionary of sessions with a nested option for the call being initialized, and equates and
 * hashes both fields through F# generic equality. CanStartCallResult has three cases, each kept as
 * one shared instance, and they are told apart and ordered only by an integer tag. Message builds
 * request cases through static factories, and several of them carry an async reply channel so the
 * sender can receive an answer. The two closures adapt a curried session-building function and
 * pick peer connections by participant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Platform.Calls.CallsApi;
using static Messenger.Platform.Calls.WebRtc;
using MtProto.Api.Scheme.Call;
using DateTimeRef = Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<System.DateTime>>;
using SessionFromId = Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.Calls.CallsApi.CallInfo, Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.Calls.CallsApi.ICallApi, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.CallManager.CallArgs>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.List<Messenger.CallManager.CallSession.SessionPeerConnection>, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IAudioTrack>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.Platform.Calls.WebRtc.IVideoCapturer, Messenger.Platform.Calls.WebRtc.CameraPosition>>, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.Platform.Calls.WebRtc.IVideoSource, Messenger.Platform.Calls.WebRtc.IVideoTrack, Messenger.Platform.Calls.WebRtc.IVideoSink>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.IVideoSink>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.List<Messenger.Platform.Calls.WebRtc.IVideoTrack>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpRef<Messenger.Platform.Calls.WebRtc.SignalingState>, string>>>>>>>>>>>>>>>>;

namespace Messenger
{
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            internal sealed partial class DateTimeRefClosure : FSharpFunc<DateTimeRef, SessionFromId>
            {
                /// <summary>
                /// Receives the last-activity reference as the next argument of the curried chain
                /// and returns a function that waits for the arguments after it.
                /// </summary>
                public override SessionFromId Invoke(DateTimeRef lastActivity)
                {
                    // InnerFunction is applied first so the rest of the curried chain exists
                    // before it is wrapped; StringArgClosure then takes the following string
                    // argument in place of the bare function.
                    SessionFromId sessionFromId = InnerFunction.Invoke(lastActivity);
                    return new StringArgClosure(sessionFromId);
                }
            }

            /// <summary>
            /// Predicate over peer connections that matches one participant; because it derives
            /// from FSharpFunc, it can be passed wherever an F# function from SessionPeerConnection
            /// to bool is expected, such as a find over a connection list.
            /// </summary>
            [Serializable]
            internal sealed class ParticipantIdPredicate : FSharpFunc<SessionPeerConnection, bool>
            {
                /// <summary>
                /// Public and not readonly, so assigning it after construction changes which
                /// connections later calls match.
                /// </summary>
                public int participantId;

                internal ParticipantIdPredicate(int participantId)
                {
                    this.participantId = participantId;
                }

                /// <summary>
                /// Plain integer equality: with participantId 3, a connection whose ParticipantId
                /// is 3 gives true and any other gives false; connection is not checked for null.
                /// </summary>
                public override bool Invoke(SessionPeerConnection connection)
                {
                    return connection.ParticipantId == participantId;
                }
            }

            /// <summary>
            /// Record-like snapshot of the manager; its fields are internal and not readonly, so
            /// code in the same assembly can reassign them after construction.
            /// </summary>
            [Serializable]
            public sealed class State : IEquatable<State>, IStructuralEquatable
            {
                internal Dictionary<string, Session> _sessions;
                /// <summary>
                /// The nested option gives three distinct values, None, Some None and Some(Some
                /// id), and equality and hashing keep them apart.
                /// </summary>
                internal FSharpOption<FSharpOption<string>> _initializingCallId;

                public Dictionary<string, Session> Sessions
                {
                    // Returns the stored dictionary itself, so callers that add or remove sessions
                    // change this State's contents.
                    get { return _sessions; }
                }

                public FSharpOption<FSharpOption<string>> InitializingCallId
                {
                    get { return _initializingCallId; }
                }

                /// <summary>
                /// Stores both arguments as given, with no null check and no copy, so the caller
                /// and this State share the same dictionary.
                /// </summary>
                public State(Dictionary<string, Session> sessions, FSharpOption<FSharpOption<string>> initializingCallId)
                {
                    _sessions = sessions;
                    _initializingCallId = initializingCallId;
                }

                /// <summary>
                /// The "%+A" format prints the value through F# printf, with its field names shown.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Folds each field into a running hash: starting from 0, the first step gives
                /// -1640531527 plus the hash of _initializingCallId, and the second adds the hash
                /// of _sessions to that value shifted left by 6 and right by 2. The additions wrap
                /// on overflow under unchecked arithmetic, and swapping the two steps would change
                /// every hash value.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _initializingCallId) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _sessions) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                public override int GetHashCode()
                {
                    // Uses the F# generic comparer so the hash agrees with Equals(State), which is
                    // what lets State work as a dictionary or set key.
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Gives false for null or for any object that is not a State; _sessions is
                /// compared first, and _initializingCallId is checked only when the sessions match.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    State other = obj as State;
                    if (other != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _sessions, other._sessions))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _initializingCallId, other._initializingCallId);
                        }
                        return false;
                    }
                    return false;
                }

                /// <summary>
                /// Uses equivalence-relation semantics, under which NaN equals NaN. A Dictionary is
                /// not structurally equatable, so generic equality falls back to its own Equals,
                /// and two states holding separate dictionaries with the same entries compare
                /// unequal.
                /// </summary>
                public bool Equals(State obj)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_sessions, obj._sessions))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_initializingCallId, obj._initializingCallId);
                        }
                        return false;
                    }
                    return false;
                }

                public override bool Equals(object obj)
                {
                    // Routes through the typed overload; null or an object of another type gives
                    // false.
                    State other = obj as State;
                    if (other != null)
                    {
                        return Equals(other);
                    }
                    return false;
                }
            }

            /// <summary>
            /// Three-case result whose instances differ only by _tag; the constructor is internal,
            /// so outside code can only use the shared instances below.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class CanStartCallResult : IEquatable<CanStartCallResult>, IStructuralEquatable, IComparable<CanStartCallResult>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// 0 means True, 1 means Busy and 2 means CallAlreadyExists, as the Is* properties
                /// check.
                /// </summary>
                internal readonly int _tag;

                internal static readonly CanStartCallResult _unique_True = new CanStartCallResult(0);
                internal static readonly CanStartCallResult _unique_Busy = new CanStartCallResult(1);
                internal static readonly CanStartCallResult _unique_CallAlreadyExists = new CanStartCallResult(2);

                internal CanStartCallResult(int _tag)
                {
                    this._tag = _tag;
                }

                public static CanStartCallResult True
                {
                    // Returns the shared instance, so no object is allocated per call.
                    get { return _unique_True; }
                }

                public bool IsTrue
                {
                    get { return Tag == 0; }
                }

                public static CanStartCallResult Busy
                {
                    get { return _unique_Busy; }
                }

                public bool IsBusy
                {
                    get { return Tag == 1; }
                }

                public static CanStartCallResult CallAlreadyExists
                {
                    get { return _unique_CallAlreadyExists; }
                }

                public bool IsCallAlreadyExists
                {
                    get { return Tag == 2; }
                }

                public int Tag
                {
                    get { return _tag; }
                }

                internal object __DebugDisplay()
                {
                    // Backs the DebuggerDisplay attribute, printing the case through F# printf
                    // with the "%+0.8A" format.
                    return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<CanStartCallResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<CanStartCallResult, string>, Unit, string, string, CanStartCallResult>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders cases by tag, True before Busy before CallAlreadyExists: Busy compared
                /// with CallAlreadyExists gives 1 − 2 = −1. A null argument gives 1, so every case
                /// sorts after null; subtracting the small tags cannot overflow.
                /// </summary>
                public int CompareTo(CanStartCallResult obj)
                {
                    if (obj != null)
                    {
                        int thisTag = _tag;
                        int otherTag = obj._tag;
                        if (thisTag == otherTag)
                        {
                            return 0;
                        }
                        return thisTag - otherTag;
                    }
                    return 1;
                }

                public int CompareTo(object obj)
                {
                    // The cast throws InvalidCastException for an object of another type; a null
                    // argument casts to null and returns 1.
                    return CompareTo((CanStartCallResult)obj);
                }

                /// <summary>
                /// The comparer is ignored because the tags are plain integers; the result is the
                /// same as CompareTo(CanStartCallResult).
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    CanStartCallResult other = (CanStartCallResult)obj;
                    if (other != null)
                    {
                        int thisTag = _tag;
                        int otherTag = other._tag;
                        if (thisTag == otherTag)
                        {
                            return 0;
                        }
                        return thisTag - otherTag;
                    }
                    return 1;
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    // The tag is the hash, so the three cases hash to 0, 1 and 2 whatever comparer
                    // is passed.
                    return _tag;
                }

                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                public bool Equals(object obj, IEqualityComparer comp)
                {
                    CanStartCallResult other = obj as CanStartCallResult;
                    if (other != null)
                    {
                        // Equal exactly when the tags match, so a copy created inside the assembly
                        // with the same tag equals the shared instance.
                        return _tag == other._tag;
                    }
                    return false;
                }

                public bool Equals(CanStartCallResult obj)
                {
                    if (obj != null)
                    {
                        return _tag == obj._tag;
                    }
                    return false;
                }

                public override bool Equals(object obj)
                {
                    CanStartCallResult other = obj as CanStartCallResult;
                    if (other != null)
                    {
                        return Equals(other);
                    }
                    return false;
                }
            }

            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public partial class Message : IEquatable<Message>, IStructuralEquatable
            {
                /// <summary>
                /// Selects the case: the Is* properties map tags 0 to 6, and StopAll uses 20.
                /// </summary>
                internal readonly int _tag;

                /// <summary>
                /// StopAll carries no data, so one shared instance serves every use.
                /// </summary>
                internal static readonly Message _unique_StopAll = new Message(20);

                internal Message(int _tag)
                {
                    this._tag = _tag;
                }

                public static Message NewTryFindInternalId(string _callId, FSharpAsyncReplyChannel<FSharpOption<string>> item2)
                {
                    // Each factory returns its nested case type typed as the base Message; the
                    // reply channel lets the handler answer with an optional internal id.
                    return new Message.TryFindInternalId(_callId, item2);
                }

                public bool IsTryFindInternalId
                {
                    // Reads Tag and checks it against 0; the other Is* properties test their own
                    // tag in the same way.
                    get { return Tag == 0; }
                }

                public static Message NewInitCall(CallInfo _info, ICallApi _api, bool _outgoing, bool _isVideoCall, FSharpAsyncReplyChannel<Unit> _replyChannel)
                {
                    // The Unit reply channel carries no value and serves only as an
                    // acknowledgement that the sender can wait on.
                    return new Message.InitCall(_info, _api, _outgoing, _isVideoCall, _replyChannel);
                }

                public bool IsInitCall
                {
                    get { return Tag == 1; }
                }

                public static Message NewSetCallArgs(string _internalId, CallArgs _callId)
                {
                    // The parameter named _callId carries CallArgs, which are applied to the
                    // session named by _internalId.
                    return new Message.SetCallArgs(_internalId, _callId);
                }

                public bool IsSetCallArgs
                {
                    get { return Tag == 2; }
                }

                public static Message NewAddConnection(string _internalId, bool _isAnswer, FSharpOption<int> _participantId)
                {
                    // _participantId is an option, so a connection can be requested without naming
                    // a participant.
                    return new Message.AddConnection(_internalId, _isAnswer, _participantId);
                }

                public bool IsAddConnection
                {
                    get { return Tag == 3; }
                }

                public static Message NewSetSdpExchangeState(string _internalId, int _participantId, bool _finished)
                {
                    // _finished marks whether the SDP exchange with that participant is complete.
                    return new Message.SetSdpExchangeState(_internalId, _participantId, _finished);
                }

                public bool IsSetSdpExchangeState
                {
                    get { return Tag == 4; }
                }

                public static Message NewAddCandidate(string _internalId, int _participantId, IceCandidate item3)
                {
                    // Routes one ICE candidate to the connection chosen by the internal id and
                    // participant id.
                    return new Message.AddCandidate(_internalId, _participantId, item3);
                }

                public bool IsAddCandidate
                {
                    get { return Tag == 5; }
                }

                public static Message NewSdpReceived(string _internalId, int _participantId, string item3, SdpType _sdpType)
                {
                    // item3 holds the SDP text, and _sdpType states which kind of SDP it is.
                    return new Message.SdpReceived(_internalId, _participantId, item3, _sdpType);
                }

                public bool IsSdpReceived
                {
                    get { return Tag == 6; }
                }
            }
        }
    }
}
