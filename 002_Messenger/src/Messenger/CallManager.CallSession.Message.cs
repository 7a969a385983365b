/*
 * Gives the call session's Message type value equality: two messages are equal only when they
 * carry the same _tag and the payload fields listed for that case match. There are two paths. The
 * IStructuralEquatable overload passes a caller-supplied IEqualityComparer down to nested values
 * through StructuralEquals. The IEquatable overload and the sealed object override use plain
 * Equals, object.Equals or == on each field. Each case class keeps its payload in readonly fields,
 * set once by an internal constructor and read back through public properties.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Platform.Calls.CallsApi;

namespace Messenger
{
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            public partial class Message : IEquatable<Message>, IStructuralEquatable
            {
                /// <summary>
                /// Structural path: payloads that implement IStructuralEquatable, and fields with a
                /// comparer-taking Equals, receive comp; strings and bools are compared directly,
                /// so comp never changes their outcome.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    // `as` gives null both for a null argument and for any object that is not a
                    // Message, and either way the next check returns false.
                    var other = obj as Message;
                    // Checking _tag first lets differing cases fail at once, and means the
                    // explicit casts below run only when both messages carry the same tag.
                    if (other == null || _tag != other._tag)
                        return false;

                    // The type pattern picks this message's case class, and the other message is
                    // then cast to that same class; this relies on equal _tag values always
                    // belonging to one case class, otherwise the cast throws InvalidCastException.
                    switch (this)
                    {
                        case TryFindInternalId self:
                        {
                            var that = (TryFindInternalId)other;
                            // Static string.Equals is ordinal and tolerates null: two null call
                            // ids match, while a single null does not. The reply channel goes
                            // through StructuralEquals, so two distinct channel objects without
                            // their own equality compare unequal.
                            return string.Equals(self._callId, that._callId)
                                && StructuralEquals(self.item2, that.item2, comp);
                        }
                        case InitCall self:
                        {
                            var that = (InitCall)other;
                            // _info is compared through its comparer-taking Equals, so it must be
                            // non-null on this side; the api and reply channel fall back to
                            // object.Equals unless they implement IStructuralEquatable.
                            return self._info.Equals((object)that._info, comp)
                                && StructuralEquals(self._api, that._api, comp)
                                && self._outgoing == that._outgoing
                                && self._isVideoCall == that._isVideoCall
                                && StructuralEquals(self._replyChannel, that._replyChannel, comp);
                        }
                        case SetCallArgs self:
                        {
                            var that = (SetCallArgs)other;
                            // The call id goes through its comparer-aware Equals, which needs a
                            // non-null _callId here.
                            return string.Equals(self._internalId, that._internalId)
                                && self._callId.Equals((object)that._callId, comp);
                        }
                        case AddConnection self:
                        {
                            var that = (AddConnection)other;
                            // Both the answer flag and the participant must agree: the same
                            // internal id with _isAnswer true on one side and false on the other
                            // yields false.
                            return string.Equals(self._internalId, that._internalId)
                                && self._isAnswer == that._isAnswer
                                && StructuralEquals(self._participantId, that._participantId, comp);
                        }
                        case SetSdpExchangeState self:
                        {
                            var that = (SetSdpExchangeState)other;
                            // The participant id and the finished flag use ==, so comp plays no
                            // part in this case.
                            return string.Equals(self._internalId, that._internalId)
                                && self._participantId == that._participantId
                                && self._finished == that._finished;
                        }
                        case AddCandidate self:
                        {
                            var that = (AddCandidate)other;
                            // item3 is compared with its comparer-taking Equals, while the
                            // participant id still uses ==.
                            return string.Equals(self._internalId, that._internalId)
                                && self._participantId == that._participantId
                                && self.item3.Equals((object)that.item3, comp);
                        }
                        case SdpReceived self:
                        {
                            var that = (SdpReceived)other;
                            // All four fields must match; the SDP text in item3 is compared
                            // ordinally, so a difference in letter case alone makes the messages
                            // unequal.
                            return string.Equals(self._internalId, that._internalId)
                                && self._participantId == that._participantId
                                && string.Equals(self.item3, that.item3)
                                && self._sdpType.Equals((object)that._sdpType, comp);
                        }
                        case AddVideoTrack self:
                        {
                            var that = (AddVideoTrack)other;
                            // The track in item2 is compared structurally when it implements
                            // IStructuralEquatable, and by object.Equals otherwise.
                            return string.Equals(self._internalId, that._internalId)
                                && StructuralEquals(self.item2, that.item2, comp);
                        }
                        case RemoveVideoTrack self:
                        {
                            var that = (RemoveVideoTrack)other;
                            return string.Equals(self._internalId, that._internalId)
                                && StructuralEquals(self.item2, that.item2, comp);
                        }
                        case SetRemoteVideo self:
                        {
                            var that = (SetRemoteVideo)other;
                            // The remote-video flag is a plain == comparison.
                            return string.Equals(self._internalId, that._internalId)
                                && self._video == that._video;
                        }
                        case SetSpeaker self:
                        {
                            var that = (SetSpeaker)other;
                            return string.Equals(self._internalId, that._internalId)
                                && self.item2 == that.item2;
                        }
                        case SetMicrophone self:
                        {
                            var that = (SetMicrophone)other;
                            return string.Equals(self._internalId, that._internalId)
                                && self.item2 == that.item2;
                        }
                        case SetVideo self:
                        {
                            var that = (SetVideo)other;
                            return string.Equals(self._internalId, that._internalId)
                                && StructuralEquals(self.item2, that.item2, comp)
                                && self.item3.Equals((object)that.item3, comp)
                                && self.item4 == that.item4;
                        }
                        case SwitchCamera self:
                        {
                            var that = (SwitchCamera)other;
                            return string.Equals(self._internalId, that._internalId)
                                && self.item2.Equals((object)that.item2, comp);
                        }
                        case SetRemoteVideoSink self:
                        {
                            var that = (SetRemoteVideoSink)other;
                            return string.Equals(self._internalId, that._internalId)
                                && StructuralEquals(self.item2, that.item2, comp);
                        }
                        case RemoveParticipant self:
                        {
                            var that = (RemoveParticipant)other;
                            // The peer id uses ==, so only an identical internal id and peer
                            // match.
                            return string.Equals(self._internalId, that._internalId)
                                && self._peerId == that._peerId;
                        }
                        case TryGetSession self:
                        {
                            var that = (TryGetSession)other;
                            return string.Equals(self._internalId, that._internalId)
                                && StructuralEquals(self.replyChannel, that.replyChannel, comp);
                        }
                        case HasActiveCall self:
                        {
                            var that = (HasActiveCall)other;
                            // HasActiveCall carries a single value, so that value alone decides
                            // equality once the tags match.
                            return StructuralEquals(self.item, that.item, comp);
                        }
                        case CanStartCall self:
                        {
                            var that = (CanStartCall)other;
                            // Both fields go through StructuralEquals rather than string.Equals,
                            // so neither is treated as a string here.
                            return StructuralEquals(self._callId, that._callId, comp)
                                && StructuralEquals(self.item2, that.item2, comp);
                        }
                        case TryEndWithTimeout self:
                        {
                            var that = (TryEndWithTimeout)other;
                            // Only the call id is compared.
                            return string.Equals(self._callId, that._callId);
                        }
                        case Dispose self:
                        {
                            var that = (Dispose)other;
                            return string.Equals(self._internalId, that._internalId);
                        }
                        default:
                            // Reached for any case that has no branch above. Since the tags
                            // already matched, such messages count as equal, for example two
                            // instances of a case with no payload.
                            return true;
                    }
                }

                /// <summary>
                /// Typed path behind IEquatable&lt;Message&gt;. It follows the same tag-then-fields
                /// order as the comparer overload, but nested values use object.Equals or their own
                /// Equals, so no custom comparer ever takes part.
                /// </summary>
                public bool Equals(Message obj)
                {
                    // A null argument returns false before _tag is read, so no exception is raised
                    // for null.
                    if (obj == null || _tag != obj._tag)
                        return false;

                    switch (this)
                    {
                        case TryFindInternalId self:
                        {
                            var that = (TryFindInternalId)obj;
                            return string.Equals(self._callId, that._callId)
                                && object.Equals(self.item2, that.item2);
                        }
                        case InitCall self:
                        {
                            var that = (InitCall)obj;
                            // _info uses its ordinary Equals, not the comparer one, so it must be
                            // non-null; object.Equals on the api and reply channel gives true when
                            // both are null.
                            return self._info.Equals(that._info)
                                && object.Equals(self._api, that._api)
                                && self._outgoing == that._outgoing
                                && self._isVideoCall == that._isVideoCall
                                && object.Equals(self._replyChannel, that._replyChannel);
                        }
                        case SetCallArgs self:
                        {
                            var that = (SetCallArgs)obj;
                            // The call id is compared with its own Equals, not with string.Equals
                            // as on the internal id.
                            return string.Equals(self._internalId, that._internalId)
                                && self._callId.Equals(that._callId);
                        }
                        case AddConnection self:
                        {
                            var that = (AddConnection)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self._isAnswer == that._isAnswer
                                && object.Equals(self._participantId, that._participantId);
                        }
                        case SetSdpExchangeState self:
                        {
                            var that = (SetSdpExchangeState)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self._participantId == that._participantId
                                && self._finished == that._finished;
                        }
                        case AddCandidate self:
                        {
                            var that = (AddCandidate)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self._participantId == that._participantId
                                && self.item3.Equals(that.item3);
                        }
                        case SdpReceived self:
                        {
                            var that = (SdpReceived)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self._participantId == that._participantId
                                && string.Equals(self.item3, that.item3)
                                && self._sdpType.Equals(that._sdpType);
                        }
                        case AddVideoTrack self:
                        {
                            var that = (AddVideoTrack)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && object.Equals(self.item2, that.item2);
                        }
                        case RemoveVideoTrack self:
                        {
                            var that = (RemoveVideoTrack)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && object.Equals(self.item2, that.item2);
                        }
                        case SetRemoteVideo self:
                        {
                            var that = (SetRemoteVideo)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self._video == that._video;
                        }
                        case SetSpeaker self:
                        {
                            var that = (SetSpeaker)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self.item2 == that.item2;
                        }
                        case SetMicrophone self:
                        {
                            var that = (SetMicrophone)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self.item2 == that.item2;
                        }
                        case SetVideo self:
                        {
                            var that = (SetVideo)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && object.Equals(self.item2, that.item2)
                                && self.item3.Equals(that.item3)
                                && self.item4 == that.item4;
                        }
                        case SwitchCamera self:
                        {
                            var that = (SwitchCamera)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self.item2.Equals(that.item2);
                        }
                        case SetRemoteVideoSink self:
                        {
                            var that = (SetRemoteVideoSink)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && object.Equals(self.item2, that.item2);
                        }
                        case RemoveParticipant self:
                        {
                            var that = (RemoveParticipant)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && self._peerId == that._peerId;
                        }
                        case TryGetSession self:
                        {
                            var that = (TryGetSession)obj;
                            return string.Equals(self._internalId, that._internalId)
                                && object.Equals(self.replyChannel, that.replyChannel);
                        }
                        case HasActiveCall self:
                        {
                            var that = (HasActiveCall)obj;
                            // Only the single payload value decides equality for this case.
                            return object.Equals(self.item, that.item);
                        }
                        case CanStartCall self:
                        {
                            var that = (CanStartCall)obj;
                            // object.Equals treats two nulls as equal and a single null as
                            // unequal, and this holds for both fields.
                            return object.Equals(self._callId, that._callId)
                                && object.Equals(self.item2, that.item2);
                        }
                        case TryEndWithTimeout self:
                        {
                            var that = (TryEndWithTimeout)obj;
                            return string.Equals(self._callId, that._callId);
                        }
                        case Dispose self:
                        {
                            var that = (Dispose)obj;
                            return string.Equals(self._internalId, that._internalId);
                        }
                        default:
                            // As in the comparer overload, any matching tag without a listed case
                            // counts as equal.
                            return true;
                    }
                }

                /// <summary>
                /// The sealed override sends every object-based comparison, such as those made by
                /// collections, to the typed Equals; null or a non-Message value gives false.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    var other = obj as Message;
                    if (other != null)
                        return Equals(other);
                    return false;
                }

                /// <summary>
                /// Structural helper: when x implements IStructuralEquatable, x decides using comp.
                /// Otherwise, including when x is null, object.Equals applies, which is true for
                /// two nulls and false when only one side is null.
                /// </summary>
                private static bool StructuralEquals(object x, object y, IEqualityComparer comp)
                {
                    if (x is IStructuralEquatable structural)
                        return structural.Equals(y, comp);
                    return object.Equals(x, y);
                }

                /// <summary>
                /// Case with tag 0, carrying a call id and a reply channel that accepts an optional
                /// string.
                /// </summary>
                [Serializable]
                public class TryFindInternalId : Message
                {
                    internal readonly string _callId;
                    /// <summary>
                    /// The channel takes FSharpOption&lt;string&gt;, so a reply may carry no string
                    /// at all.
                    /// </summary>
                    internal readonly FSharpAsyncReplyChannel<FSharpOption<string>> item2;

                    /// <summary>
                    /// base(0) fixes this case's tag at 0, the value both Equals methods compare
                    /// before casting.
                    /// </summary>
                    internal TryFindInternalId(string _callId, FSharpAsyncReplyChannel<FSharpOption<string>> item2) : base(0)
                    {
                        this._callId = _callId;
                        this.item2 = item2;
                    }

                    /// <summary>
                    /// The properties only read the readonly fields, so a message cannot change
                    /// after construction and its equality stays stable.
                    /// </summary>
                    public string callId
                    {
                        get { return _callId; }
                    }

                    public FSharpAsyncReplyChannel<FSharpOption<string>> Item2
                    {
                        get { return item2; }
                    }
                }

                [Serializable]
                public partial class InitCall : Message
                {
                    /// <summary>
                    /// Both Equals methods call _info.Equals directly, so a null _info throws there
                    /// instead of comparing as unequal.
                    /// </summary>
                    internal readonly CallInfo _info;
                    internal readonly ICallApi _api;
                    internal readonly bool _outgoing;
                    internal readonly bool _isVideoCall;
                    /// <summary>
                    /// The reply channel is typed with Unit, so a reply carries no value; equality
                    /// checks it with object.Equals or StructuralEquals.
                    /// </summary>
                    internal readonly FSharpAsyncReplyChannel<Unit> _replyChannel;
                }
            }
        }
    }
}
