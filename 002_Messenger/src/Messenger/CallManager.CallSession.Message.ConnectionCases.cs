/*
 * Defines the call-session message cases: an InitCall that starts a call, and ten cases that each
 * carry a string internalId plus one or more values for call setup, connections, SDP and ICE
 * exchange, video tracks, speaker and microphone. Each case is an immutable subclass of Message
 * whose readonly fields are set once in an internal constructor and exposed through read-only
 * properties. Each constructor passes a distinct integer, 1 to 11, to the Message base
 * constructor. The same integer appears as the case number in that case's CompilationMapping
 * attributes, so the two must change together.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class CallManager
    {
        #region Nested Types

        public static partial class CallSession
        {
            #region Nested Types

            public partial class Message : global::System.IEquatable<Message>, IStructuralEquatable
            {
                #region Nested Types

                public partial class InitCall : Message
                {
                    #region Constructors

                    /// <summary>
                    /// Stores all five arguments as given, with no null checks. The reply channel
                    /// comes from FSharp.Core's async mailbox API: a sender that posts with a reply
                    /// channel waits until the receiver calls Reply on it, so the handler for this
                    /// case has to reply exactly once or that sender stays blocked until its
                    /// timeout, if any.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal InitCall(Platform.Calls.CallsApi.CallInfo _info, Platform.Calls.CallsApi.ICallApi _api, bool _outgoing, bool _isVideoCall, FSharpAsyncReplyChannel<Unit> _replyChannel) : base(1) =>
                        (this._info, this._api, this._outgoing, this._isVideoCall, this._replyChannel) =
                        (_info, _api, _outgoing, _isVideoCall, _replyChannel);

                    #endregion

                    #region Public Properties

                    /// <summary>
                    /// CompilationMapping(Field, 1, n) marks this property as field n of case 1 for
                    /// FSharp.Core reflection; here info is field 0, and the following properties
                    /// are fields 1 to 4 in declaration order.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public Platform.Calls.CallsApi.CallInfo info =>
                        this._info;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    [DebuggerNonUserCode]
                    public Platform.Calls.CallsApi.ICallApi api =>
                        this._api;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                    [DebuggerNonUserCode]
                    public bool outgoing =>
                        this._outgoing;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 3)]
                    [DebuggerNonUserCode]
                    public bool isVideoCall =>
                        this._isVideoCall;

                    /// <summary>
                    /// The channel's type argument is Unit, so the reply carries no data and only
                    /// signals that the receiver has handled InitCall.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 4)]
                    [DebuggerNonUserCode]
                    public FSharpAsyncReplyChannel<Unit> ReplyChannel =>
                        this._replyChannel;

                    #endregion
                }

                /// <summary>
                /// Case 2 pairs a session's internalId with a CallArgs value; the debugger shows it
                /// through SetCallArgsView and the __DebugDisplay text instead of its raw fields.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(SetCallArgsView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class SetCallArgs : Message
                {
                    #region Fields

                    /// <summary>
                    /// Field 0 of case 2. Every case in this file except InitCall starts with a
                    /// string internalId, so code reading the id from any of those cases finds it
                    /// in the same position.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    /// <summary>
                    /// Holds a CallArgs value even though the name says id. The property callId
                    /// returns this object unchanged.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly CallArgs _callId;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes 2 to the base constructor, matching the case number 2 in the
                    /// attributes below. Null arguments are stored as they are.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal SetCallArgs(string _internalId, CallArgs _callId) : base(2) =>
                        (this._internalId, this._callId) =
                        (_internalId, _callId);

                    #endregion

                    #region Public Properties

                    /// <summary>
                    /// For example, CompilationMapping(Field, 2, 1) on callId below tells
                    /// reflection that callId is the second field, index 1, of case 2.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                    [DebuggerNonUserCode]
                    public CallArgs callId =>
                        this._callId;

                    #endregion
                }

                /// <summary>
                /// Case 3 requests a new connection for a session. It records whether the
                /// connection answers an offer and, optionally, which participant it belongs to.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(AddConnectionView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class AddConnection : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly bool _isAnswer;

                    /// <summary>
                    /// In FSharp.Core, FSharpOption None is represented as null. A message built
                    /// without a participant therefore stores null here, while Some 7 stores an
                    /// option whose Value is 7. Readers should check for null or IsSome before
                    /// using Value.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<int> _participantId;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 3 to the base constructor. The option is stored as given, so a
                    /// None participant stays null in the field.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal AddConnection(string _internalId, bool _isAnswer, FSharpOption<int> _participantId) : base(3) =>
                        (this._internalId, this._isAnswer, this._participantId) =
                        (_internalId, _isAnswer, _participantId);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                    [DebuggerNonUserCode]
                    public bool isAnswer =>
                        this._isAnswer;

                    /// <summary>
                    /// Returns the stored option, which can be null for None.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
                    [DebuggerNonUserCode]
                    public FSharpOption<int> participantId =>
                        this._participantId;

                    #endregion
                }

                /// <summary>
                /// Case 4 records, for one session and participant, whether the SDP exchange has
                /// finished. Its debugger view type is SdpExchangeStateView, whose name differs
                /// from the case name.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(SdpExchangeStateView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class SetSdpExchangeState : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    /// <summary>
                    /// A plain int, unlike AddConnection's optional id, so this case always names a
                    /// participant.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly int _participantId;

                    /// <summary>
                    /// The state flag that this case carries alongside the session and participant.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly bool _finished;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 4 to the base constructor, so fields 0 to 2 of case 4 are
                    /// internalId, participantId and finished.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal SetSdpExchangeState(string _internalId, int _participantId, bool _finished) : base(4) =>
                        (this._internalId, this._participantId, this._finished) =
                        (_internalId, _participantId, _finished);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
                    [DebuggerNonUserCode]
                    public int participantId =>
                        this._participantId;

                    [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
                    [DebuggerNonUserCode]
                    public bool finished =>
                        this._finished;

                    #endregion
                }

                /// <summary>
                /// Case 5 carries one ICE candidate for a given session and participant.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(AddCandidateView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class AddCandidate : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly int _participantId;

                    /// <summary>
                    /// The candidate object is stored as a reference, so later changes to the same
                    /// IceCandidate instance are visible through Item3.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly Platform.Calls.WebRtc.IceCandidate item3;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 5 to the base constructor. The candidate is stored without
                    /// checks, so a null candidate reaches whatever code handles this case.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal AddCandidate(string _internalId, int _participantId, Platform.Calls.WebRtc.IceCandidate item3) : base(5) =>
                        (this._internalId, this._participantId, this.item3) =
                        (_internalId, _participantId, item3);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
                    [DebuggerNonUserCode]
                    public int participantId =>
                        this._participantId;

                    [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
                    [DebuggerNonUserCode]
                    public Platform.Calls.WebRtc.IceCandidate Item3 =>
                        this.item3;

                    #endregion
                }

                /// <summary>
                /// Case 6 is the only case with four fields: session id, participant, an SDP string
                /// and its SdpType.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(SdpReceivedView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class SdpReceived : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly int _participantId;

                    /// <summary>
                    /// The SDP payload text, exposed as Item3, which is field 2 of case 6.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string item3;

                    /// <summary>
                    /// The SdpType from the MtProto call scheme that goes with the text in item3.
                    /// It is field 3, the last field of case 6.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly MtProto.Api.Scheme.Call.SdpType _sdpType;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 6 to the base constructor. The tuple assignment stores the four
                    /// arguments in the same order as the parameters, which is also the order of
                    /// the field indexes 0 to 3.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal SdpReceived(string _internalId, int _participantId, string item3, MtProto.Api.Scheme.Call.SdpType _sdpType) : base(6) =>
                        (this._internalId, this._participantId, this.item3, this._sdpType) =
                        (_internalId, _participantId, item3, _sdpType);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
                    [DebuggerNonUserCode]
                    public int participantId =>
                        this._participantId;

                    [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
                    [DebuggerNonUserCode]
                    public string Item3 =>
                        this.item3;

                    [CompilationMapping(SourceConstructFlags.Field, 6, 3)]
                    [DebuggerNonUserCode]
                    public MtProto.Api.Scheme.Call.SdpType sdpType =>
                        this._sdpType;

                    #endregion
                }

                /// <summary>
                /// Case 7 adds a video track to a session. RemoveVideoTrack has the same field
                /// layout, and the two are told apart only by their type and tag.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(AddVideoTrackView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class AddVideoTrack : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly Platform.Calls.WebRtc.IVideoTrack item2;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 7 to the base constructor and keeps a reference to the track
                    /// object passed in.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal AddVideoTrack(string _internalId, Platform.Calls.WebRtc.IVideoTrack item2) : base(7) =>
                        (this._internalId, this.item2) =
                        (_internalId, item2);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
                    [DebuggerNonUserCode]
                    public Platform.Calls.WebRtc.IVideoTrack Item2 =>
                        this.item2;

                    #endregion
                }

                /// <summary>
                /// Case 8 removes a video track and holds the same kinds of values as
                /// AddVideoTrack.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(RemoveVideoTrackView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class RemoveVideoTrack : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly Platform.Calls.WebRtc.IVideoTrack item2;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 8 to the base constructor. Code that matches on the tag must keep
                    /// 7 and 8 distinct, because the field shapes of the two cases are identical.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal RemoveVideoTrack(string _internalId, Platform.Calls.WebRtc.IVideoTrack item2) : base(8) =>
                        (this._internalId, this.item2) =
                        (_internalId, item2);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
                    [DebuggerNonUserCode]
                    public Platform.Calls.WebRtc.IVideoTrack Item2 =>
                        this.item2;

                    #endregion
                }

                /// <summary>
                /// Case 9 sets a single remote-video flag for a session, exposed as video.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(SetRemoteVideoView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class SetRemoteVideo : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly bool _video;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 9 to the base constructor, matching case number 9 on internalId
                    /// and video.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal SetRemoteVideo(string _internalId, bool _video) : base(9) =>
                        (this._internalId, this._video) =
                        (_internalId, _video);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 9, 1)]
                    [DebuggerNonUserCode]
                    public bool video =>
                        this._video;

                    #endregion
                }

                /// <summary>
                /// Case 10 carries one bool for a session, exposed as Item2.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(SetSpeakerView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class SetSpeaker : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly bool item2;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 10 to the base constructor. SetMicrophone has the same
                    /// string-and-bool shape, so the tag is what separates the two.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal SetSpeaker(string _internalId, bool item2) : base(10) =>
                        (this._internalId, this.item2) =
                        (_internalId, item2);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    [CompilationMapping(SourceConstructFlags.Field, 10, 1)]
                    [DebuggerNonUserCode]
                    public bool Item2 =>
                        this.item2;

                    #endregion
                }

                /// <summary>
                /// Case 11 is the last case, with tag 11, and carries one bool for a session,
                /// exposed as Item2.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(SetMicrophoneView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class SetMicrophone : Message
                {
                    #region Fields

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _internalId;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly bool item2;

                    #endregion

                    #region Constructors

                    /// <summary>
                    /// Passes tag 11 to the base constructor. Both fields are stored as given.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal SetMicrophone(string _internalId, bool item2) : base(11) =>
                        (this._internalId, this.item2) =
                        (_internalId, item2);

                    #endregion

                    #region Public Properties

                    [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                    [DebuggerNonUserCode]
                    public string internalId =>
                        this._internalId;

                    /// <summary>
                    /// Field 1 of case 11, returning the bool passed to the constructor.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 11, 1)]
                    [DebuggerNonUserCode]
                    public bool Item2 =>
                        this.item2;

                    #endregion
                }

                #endregion
            }

            #endregion
        }

        #endregion
    }
}
