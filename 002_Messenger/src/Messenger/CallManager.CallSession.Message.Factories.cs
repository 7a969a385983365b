/*
 * Defines more of the Message union for the call session, where each case is a subclass picked out
 * by an integer Tag. The static New… factories build cases seven to twenty-one, and the Is…
 * properties test Tag against those numbers. ToString and the debug display render a message
 * through structural printf formatting. GetHashCode switches on Tag, casts to the matching case,
 * and folds that case's fields into a hash seeded with the tag number. The parameterless overload
 * passes the generic equality comparer to that switch.
 */
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using static Messenger.Platform.Calls.WebRtc;

namespace Messenger
{
  public static partial class CallManager
  {
    public static partial class CallSession
    {
      public partial class Message
      {
        /// <summary>
        /// Each factory returns its case typed as the base Message, so callers can treat every case
        /// alike and tell them apart by Tag.
        /// </summary>
        public static Message NewAddVideoTrack (string _internalId, IVideoTrack item2)
        {
          return new AddVideoTrack(_internalId, item2);
        }

        /// <summary>
        /// The Is… properties compare only the Tag number and never cast, so each number here must
        /// match the tag its case sets and the case numbers in GetHashCode below.
        /// </summary>
        public bool IsAddVideoTrack => Tag == 7;

        public static Message NewRemoveVideoTrack (string _internalId, IVideoTrack item2)
        {
          return new RemoveVideoTrack(_internalId, item2);
        }

        public bool IsRemoveVideoTrack => Tag == 8;

        public static Message NewSetRemoteVideo (string _internalId, bool _video)
        {
          return new SetRemoteVideo(_internalId, _video);
        }

        public bool IsSetRemoteVideo => Tag == 9;

        public static Message NewSetSpeaker (string _internalId, bool item2)
        {
          return new SetSpeaker(_internalId, item2);
        }

        public bool IsSetSpeaker => Tag == 10;

        public static Message NewSetMicrophone (string _internalId, bool item2)
        {
          return new SetMicrophone(_internalId, item2);
        }

        public bool IsSetMicrophone => Tag == 11;

        /// <summary>
        /// The sink, camera position and flag are passed on in order as item2 to item4, and
        /// GetHashCode mixes them in reverse order.
        /// </summary>
        public static Message NewSetVideo (string _internalId, IVideoSink item2, CameraPosition item3, bool item4)
        {
          return new SetVideo(_internalId, item2, item3, item4);
        }

        public bool IsSetVideo => Tag == 12;

        public static Message NewSwitchCamera (string _internalId, CameraPosition item2)
        {
          return new SwitchCamera(_internalId, item2);
        }

        public bool IsSwitchCamera => Tag == 13;

        public static Message NewSetRemoteVideoSink (string _internalId, IVideoSink item2)
        {
          return new SetRemoteVideoSink(_internalId, item2);
        }

        public bool IsSetRemoteVideoSink => Tag == 14;

        public static Message NewRemoveParticipant (string _internalId, int _peerId)
        {
          return new RemoveParticipant(_internalId, _peerId);
        }

        public bool IsRemoveParticipant => Tag == 15;

        /// <summary>
        /// The reply channel is stored in the message so the receiver can answer with Some session
        /// or None.
        /// </summary>
        public static Message NewTryGetSession (string _internalId, FSharpAsyncReplyChannel<FSharpOption<Session>> _ch)
        {
          return new TryGetSession(_internalId, _ch);
        }

        public bool IsTryGetSession => Tag == 16;

        /// <summary>
        /// This case and CanStartCall carry no internal id, so their hashes come only from the
        /// reply channel and, for CanStartCall, the optional call id.
        /// </summary>
        public static Message NewHasActiveCall (FSharpAsyncReplyChannel<bool> item)
        {
          return new HasActiveCall(item);
        }

        public bool IsHasActiveCall => Tag == 17;

        public static Message NewCanStartCall (FSharpOption<string> _callId, FSharpAsyncReplyChannel<CanStartCallResult> item2)
        {
          return new CanStartCall(_callId, item2);
        }

        public bool IsCanStartCall => Tag == 18;

        /// <summary>
        /// This case holds only a call id, not an internal id.
        /// </summary>
        public static Message NewTryEndWithTimeout (string _callId)
        {
          return new TryEndWithTimeout(_callId);
        }

        public bool IsTryEndWithTimeout => Tag == 19;

        /// <summary>
        /// StopAll has no fields, so it returns the stored _unique_StopAll instead of building a
        /// new object.
        /// </summary>
        public static Message StopAll => _unique_StopAll;

        public bool IsStopAll => Tag == 20;

        public static Message NewDispose (string _internalId)
        {
          return new Dispose(_internalId);
        }

        public bool IsDispose => Tag == 21;

        /// <summary>
        /// Tag reads the backing _tag field; the hash switch uses that field for the fallback case.
        /// </summary>
        public int Tag => _tag;

        /// <summary>
        /// The debug display formats with "%+0.8A", a format string that differs from the one in
        /// ToString.
        /// </summary>
        internal object __DebugDisplay ()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Message, string>>(
            new PrintfFormat<FSharpFunc<Message, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// This renders the case name and its fields through "%+A" structured formatting.
        /// </summary>
        public override string ToString ()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Message, string>>(
            new PrintfFormat<FSharpFunc<Message, string>, Unit, string, string, Message>("%+A")).Invoke(this);
        }

        /// <summary>
        /// The comparer is used for fields hashed through Generic and for fields that have their
        /// own GetHashCode(comp). Strings, bools and ints are hashed directly.
        /// </summary>
        public int GetHashCode (IEqualityComparer comp)
        {
          // Mix shifts the running value and adds the new one. For example, Mix(0, 5) =
          // -1640531527 + (5 + (0 + 0)) = -1640531522.
          int Mix (int acc, int value) => -1640531527 + (value + ((acc << 6) + (acc >> 2)));
          // A null string adds 0 instead of calling GetHashCode on null.
          int HashOf (string value) => value != null ? value.GetHashCode() : 0;
          // Generic hashes values whose shape is not fixed here, such as reply channels, video
          // tracks, sinks and options, using the given comparer.
          int Generic<T> (T value) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value);

          // Each branch seeds Mix with its own tag number. For example, SetSpeaker and
          // SetMicrophone with the same id and flag start from 10 and 11, so their hashes differ.
          switch (Tag)
          {
            case 0:
            {
              var message = (TryFindInternalId)this;
              int hash = Mix(0, Generic(message.item2));
              return Mix(hash, HashOf(message._callId));
            }
            case 1:
            {
              // Fields are mixed one after another, so their order changes the result; bools count
              // as 1 or 0.
              var message = (InitCall)this;
              int hash = Mix(1, Generic(message._replyChannel));
              hash = Mix(hash, message._isVideoCall ? 1 : 0);
              hash = Mix(hash, message._outgoing ? 1 : 0);
              hash = Mix(hash, Generic(message._api));
              return Mix(hash, message._info.GetHashCode(comp));
            }
            case 2:
            {
              var message = (SetCallArgs)this;
              int hash = Mix(2, message._callId.GetHashCode(comp));
              return Mix(hash, HashOf(message._internalId));
            }
            case 3:
            {
              var message = (AddConnection)this;
              int hash = Mix(3, Generic(message._participantId));
              hash = Mix(hash, message._isAnswer ? 1 : 0);
              return Mix(hash, HashOf(message._internalId));
            }
            case 4:
            {
              var message = (SetSdpExchangeState)this;
              int hash = Mix(4, message._finished ? 1 : 0);
              hash = Mix(hash, message._participantId);
              return Mix(hash, HashOf(message._internalId));
            }
            case 5:
            {
              var message = (AddCandidate)this;
              int hash = Mix(5, message.item3.GetHashCode(comp));
              hash = Mix(hash, message._participantId);
              return Mix(hash, HashOf(message._internalId));
            }
            case 6:
            {
              var message = (SdpReceived)this;
              int hash = Mix(6, message._sdpType.GetHashCode(comp));
              hash = Mix(hash, HashOf(message.item3));
              hash = Mix(hash, message._participantId);
              return Mix(hash, HashOf(message._internalId));
            }
            case 7:
            {
              var message = (AddVideoTrack)this;
              // The track is mixed before the internal id, which is the reverse of the factory's
              // argument order. The same pattern holds for every shown case.
              int hash = Mix(7, Generic(message.item2));
              return Mix(hash, HashOf(message._internalId));
            }
            case 8:
            {
              var message = (RemoveVideoTrack)this;
              int hash = Mix(8, Generic(message.item2));
              return Mix(hash, HashOf(message._internalId));
            }
            case 9:
            {
              var message = (SetRemoteVideo)this;
              int hash = Mix(9, message._video ? 1 : 0);
              return Mix(hash, HashOf(message._internalId));
            }
            case 10:
            {
              var message = (SetSpeaker)this;
              int hash = Mix(10, message.item2 ? 1 : 0);
              return Mix(hash, HashOf(message._internalId));
            }
            case 11:
            {
              var message = (SetMicrophone)this;
              int hash = Mix(11, message.item2 ? 1 : 0);
              return Mix(hash, HashOf(message._internalId));
            }
            case 12:
            {
              // For example, SetVideo(id, sink, pos, true) starts with Mix(12, 1), then folds in
              // the camera position, the sink and finally the id.
              var message = (SetVideo)this;
              int hash = Mix(12, message.item4 ? 1 : 0);
              hash = Mix(hash, message.item3.GetHashCode(comp));
              hash = Mix(hash, Generic(message.item2));
              return Mix(hash, HashOf(message._internalId));
            }
            case 13:
            {
              var message = (SwitchCamera)this;
              int hash = Mix(13, message.item2.GetHashCode(comp));
              return Mix(hash, HashOf(message._internalId));
            }
            case 14:
            {
              var message = (SetRemoteVideoSink)this;
              int hash = Mix(14, Generic(message.item2));
              return Mix(hash, HashOf(message._internalId));
            }
            case 15:
            {
              var message = (RemoveParticipant)this;
              // The peer id is an int and is mixed in as is, without a further hash.
              int hash = Mix(15, message._peerId);
              return Mix(hash, HashOf(message._internalId));
            }
            case 16:
            {
              var message = (TryGetSession)this;
              int hash = Mix(16, Generic(message.replyChannel));
              return Mix(hash, HashOf(message._internalId));
            }
            case 17:
            {
              var message = (HasActiveCall)this;
              // Only the reply channel goes into this hash, so two HasActiveCall messages hash
              // alike only when the comparer hashes their channels alike.
              return Mix(17, Generic(message.item));
            }
            case 18:
            {
              var message = (CanStartCall)this;
              // The optional call id is hashed through Generic, so both None and Some values go
              // through the comparer.
              int hash = Mix(18, Generic(message.item2));
              return Mix(hash, Generic(message._callId));
            }
            case 19:
            {
              var message = (TryEndWithTimeout)this;
              return Mix(19, HashOf(message._callId));
            }
            // Tag 20, StopAll, has no case of its own and reaches the default branch.
            case 21:
            {
              var message = (Dispose)this;
              return Mix(21, HashOf(message._internalId));
            }
            // For StopAll this returns the bare tag, 20, because it has no fields to mix.
            default:
              return _tag;
          }
        }

        /// <summary>
        /// This overload is sealed, so subclasses can't replace it, and it routes through the
        /// comparer-based switch above.
        /// </summary>
        public sealed override int GetHashCode ()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
      }
    }
  }
}
