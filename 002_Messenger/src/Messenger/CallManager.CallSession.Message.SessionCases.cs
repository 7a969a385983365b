/*
 * Declares immutable message cases for the call session's Message type. Each is a serializable
 * subclass whose internal constructor passes its own integer constant to the base, so instances
 * can only be built within the same assembly. Most cases carry the session's internal id along
 * with that operation's payload: a video sink, a camera position, or a peer id. The query cases
 * carry an F# async reply channel instead, and the receiver sends its answer back through that
 * channel to the waiting sender.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Platform.Calls.WebRtc;

namespace Messenger
{
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            public partial class Message
            {
                [Serializable]
                public class SetVideo : Message
                {
                    internal readonly string _internalId;
                    internal readonly IVideoSink item2;
                    internal readonly CameraPosition item3;
                    internal readonly bool item4;

                    /// <summary>
                    /// All four fields are readonly and set only here. The constant 12 passed to
                    /// the base differs from every other case in this file (13 to 19 and 21), so
                    /// reusing a value would make two cases share it.
                    /// </summary>
                    internal SetVideo(string _internalId, IVideoSink item2, CameraPosition item3, bool item4) : base(12)
                    {
                        this._internalId = _internalId;
                        this.item2 = item2;
                        this.item3 = item3;
                        this.item4 = item4;
                    }

                    public string internalId => _internalId;

                    /// <summary>
                    /// The accessors expose the readonly fields without allowing them to be
                    /// changed, and keep the positional Item names for the unnamed payloads.
                    /// </summary>
                    public IVideoSink Item2 => item2;

                    public CameraPosition Item3 => item3;

                    public bool Item4 => item4;
                }

                [Serializable]
                public class SwitchCamera : Message
                {
                    internal readonly string _internalId;
                    internal readonly CameraPosition item2;

                    /// <summary>
                    /// Passes 13. Only the camera position travels with the id; no sink is carried,
                    /// unlike SetVideo.
                    /// </summary>
                    internal SwitchCamera(string _internalId, CameraPosition item2) : base(13)
                    {
                        this._internalId = _internalId;
                        this.item2 = item2;
                    }

                    public string internalId => _internalId;

                    public CameraPosition Item2 => item2;
                }

                [Serializable]
                public class SetRemoteVideoSink : Message
                {
                    internal readonly string _internalId;
                    internal readonly IVideoSink item2;

                    /// <summary>
                    /// Passes 14 and carries a single sink with no camera position.
                    /// </summary>
                    internal SetRemoteVideoSink(string _internalId, IVideoSink item2) : base(14)
                    {
                        this._internalId = _internalId;
                        this.item2 = item2;
                    }

                    public string internalId => _internalId;

                    public IVideoSink Item2 => item2;
                }

                [Serializable]
                public class RemoveParticipant : Message
                {
                    internal readonly string _internalId;
                    internal readonly int _peerId;

                    /// <summary>
                    /// Passes 15. The participant is given as an int peer id alongside the
                    /// session's internal id.
                    /// </summary>
                    internal RemoveParticipant(string _internalId, int _peerId) : base(15)
                    {
                        this._internalId = _internalId;
                        this._peerId = _peerId;
                    }

                    public string internalId => _internalId;

                    public int peerId => _peerId;
                }

                [Serializable]
                public class TryGetSession : Message
                {
                    internal readonly string _internalId;
                    /// <summary>
                    /// The reply type is an F# option of Session, so the answer can be None rather
                    /// than a null reference.
                    /// </summary>
                    internal readonly FSharpAsyncReplyChannel<FSharpOption<Session>> replyChannel;

                    internal TryGetSession(string _internalId, FSharpAsyncReplyChannel<FSharpOption<Session>> replyChannel) : base(16)
                    {
                        this._internalId = _internalId;
                        this.replyChannel = replyChannel;
                    }

                    public string internalId => _internalId;

                    public FSharpAsyncReplyChannel<FSharpOption<Session>> ReplyChannel => replyChannel;
                }

                [Serializable]
                public class HasActiveCall : Message
                {
                    /// <summary>
                    /// Passes 17 and carries only a reply channel for a bool answer, with no
                    /// session or call id.
                    /// </summary>
                    internal readonly FSharpAsyncReplyChannel<bool> item;

                    internal HasActiveCall(FSharpAsyncReplyChannel<bool> item) : base(17)
                    {
                        this.item = item;
                    }

                    public FSharpAsyncReplyChannel<bool> Item => item;
                }

                [Serializable]
                public class CanStartCall : Message
                {
                    /// <summary>
                    /// The call id is an F# option, so None is a valid value here, unlike the plain
                    /// string ids used by the other cases.
                    /// </summary>
                    internal readonly FSharpOption<string> _callId;
                    internal readonly FSharpAsyncReplyChannel<CanStartCallResult> item2;

                    internal CanStartCall(FSharpOption<string> _callId, FSharpAsyncReplyChannel<CanStartCallResult> item2) : base(18)
                    {
                        this._callId = _callId;
                        this.item2 = item2;
                    }

                    public FSharpOption<string> callId => _callId;

                    public FSharpAsyncReplyChannel<CanStartCallResult> Item2 => item2;
                }

                [Serializable]
                public class TryEndWithTimeout : Message
                {
                    /// <summary>
                    /// Passes 19. This case is keyed by a call id rather than the internal session
                    /// id used by the session-scoped cases.
                    /// </summary>
                    internal readonly string _callId;

                    internal TryEndWithTimeout(string _callId) : base(19)
                    {
                        this._callId = _callId;
                    }

                    public string callId => _callId;
                }

                [Serializable]
                public class Dispose : Message
                {
                    internal readonly string _internalId;

                    /// <summary>
                    /// Passes 21. No case in this file uses 20.
                    /// </summary>
                    internal Dispose(string _internalId) : base(21)
                    {
                        this._internalId = _internalId;
                    }

                    public string internalId => _internalId;
                }
            }
        }
    }
}
