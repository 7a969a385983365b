/*
 * Defines small F# function objects nested in Api.Messages, in three shapes. Serializer classes
 * hold a request parameter record from Scheme.Params and, when invoked with unit, wrap it as
 * SerializedType.NewLib. Parser and decoder classes take a byte segment and return a typed scheme
 * value by calling that type's static decode. The RequestError classes return their argument
 * unchanged. Classes whose names differ only by Raw, Obj or Req have identical bodies and differ
 * only in field name and debugger visibility.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Scheme = MtProto.Api.Scheme;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class ReadFeaturedStickersParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Bool>
            {
                /// <summary>
                /// DebuggerNonUserCode marks the constructor as non-user code, so a debugger
                /// running with Just My Code steps over it. The class has no fields, so one
                /// instance can decode any number of replies.
                /// </summary>
                [DebuggerNonUserCode]
                internal ReadFeaturedStickersParser() { }
                /// <summary>
                /// The result comes straight from Scheme.Common.Bool.decode. Nothing here checks
                /// the segment's length or catches a failure, so whatever decode does with an empty
                /// or truncated segment reaches the caller unchanged.
                /// </summary>
                public override Scheme.Common.Bool Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Bool.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class GetDhConfigReq : FSharpFunc<RequestError, RequestError>
            {
                /// <summary>
                /// Holds no state. The constructor is internal, so only code in this assembly can
                /// create an instance.
                /// </summary>
                [DebuggerNonUserCode]
                internal GetDhConfigReq() { }
                /// <summary>
                /// Identity function: the same RequestError instance comes back, not a copy, and a
                /// null argument is returned as null. Its only effect is to fill a slot typed as a
                /// function from RequestError to RequestError.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class SetBotShippingResultsSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Public and not readonly, so any holder can replace the request after
                /// construction. Invoke reads the field at call time, so whichever record is stored
                /// then is the one that gets wrapped.
                /// </summary>
                public Scheme.Params.Messages_SetBotShippingResults req;
                [DebuggerNonUserCode]
                internal SetBotShippingResultsSerializer(Scheme.Params.Messages_SetBotShippingResults req)
                {
                    // Stores the reference as given, with no null check. A null record surfaces
                    // only when NewLib or later code uses it.
                    this.req = req;
                }
                /// <summary>
                /// The unit argument carries nothing and is ignored. The work waits until Invoke,
                /// which wraps the stored record in the Lib case of SerializedType. Calling it
                /// twice gives two wrappers around the same record object.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class ReadFeaturedStickersRawParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Bool>
            {
                /// <summary>
                /// Same body as ReadFeaturedStickersParser; the two classes differ only in name.
                /// Changing the decode target in one does not change the other.
                /// </summary>
                [DebuggerNonUserCode]
                internal ReadFeaturedStickersRawParser() { }
                /// <summary>
                /// The segment is handed over as is. A segment built as new
                /// ArraySegment&lt;byte&gt;(buffer, 8, 24) reaches decode still starting at byte 8
                /// with a count of 24, and no array is copied or trimmed here.
                /// </summary>
                public override Scheme.Common.Bool Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Bool.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class GetDhConfigRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal GetDhConfigRawReq() { }
                /// <summary>
                /// Returns its argument untouched. Any mapping of errors for this request would
                /// have to replace this body, because callers receive exactly what they pass in.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class SetBotPrecheckoutResultsSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// DebuggerBrowsable with Never hides this field from debugger variable windows.
                /// The req fields of the Raw and Req serializers lack the attribute and stay
                /// visible. Code can still read and write the field freely.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_SetBotPrecheckoutResults obj;
                [DebuggerNonUserCode]
                internal SetBotPrecheckoutResultsSerializer(Scheme.Params.Messages_SetBotPrecheckoutResults obj)
                {
                    // Keeps the caller's reference. Later changes the caller makes to the record's
                    // contents will show up in what Invoke wraps.
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the precheckout record in the Lib case when invoked. Nothing is encoded to
                /// bytes in this class; that happens wherever the SerializedType is consumed.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class SaveRecentStickerParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Bool>
            {
                /// <summary>
                /// No fields and no setup, so construction costs nothing beyond the allocation.
                /// </summary>
                [DebuggerNonUserCode]
                internal SaveRecentStickerParser() { }
                /// <summary>
                /// Decodes a Bool reply the same way as the featured-stickers parsers. The parsers
                /// are separate classes only because each request has its own named type.
                /// </summary>
                public override Scheme.Common.Bool Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Bool.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class RequestEncryptionReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal RequestEncryptionReq() { }
                /// <summary>
                /// Passes the error through. Returning x rather than building a new RequestError
                /// keeps any state the instance carries intact for the caller.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class SetBotPrecheckoutResultsRawSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Visible in the debugger, unlike obj in SetBotPrecheckoutResultsSerializer. Both
                /// hold the same record type and are wrapped the same way.
                /// </summary>
                public Scheme.Params.Messages_SetBotPrecheckoutResults req;
                [DebuggerNonUserCode]
                internal SetBotPrecheckoutResultsRawSerializer(Scheme.Params.Messages_SetBotPrecheckoutResults req)
                {
                    // Plain assignment with no validation; an invalid request record is stored as
                    // readily as a valid one.
                    this.req = req;
                }
                /// <summary>
                /// The result depends only on the field at the moment of the call. If req is
                /// reassigned between construction and Invoke, the newer record is the one sent on.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class SaveRecentStickerRawParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal SaveRecentStickerRawParser() { }
                /// <summary>
                /// Same decode call as SaveRecentStickerParser. The classes are interchangeable in
                /// behaviour, and either can be used where a parser from ArraySegment&lt;byte&gt;
                /// to Bool is expected.
                /// </summary>
                public override Scheme.Common.Bool Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Bool.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class RequestEncryptionRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal RequestEncryptionRawReq() { }
                /// <summary>
                /// Identity over RequestError. An exception never arises here, whatever the
                /// argument holds.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class UploadMediaSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Hidden from debugger views. Inspect the instance's members or the record itself
                /// to see what will be wrapped.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_UploadMedia obj;
                [DebuggerNonUserCode]
                internal UploadMediaSerializer(Scheme.Params.Messages_UploadMedia obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the upload request in SerializedType.Lib. Unlike the sticker requests
                /// above, the matching parsers return MessageMedia rather than Bool.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class UploadMediaParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.MessageMedia>
            {
                [DebuggerNonUserCode]
                internal UploadMediaParser() { }
                /// <summary>
                /// Turns the reply bytes into a MessageMedia via its own decode. Which concrete
                /// media case comes back is decided entirely inside decode.
                /// </summary>
                public override Scheme.Common.MessageMedia Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.MessageMedia.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class AcceptEncryptionReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal AcceptEncryptionReq() { }
                /// <summary>
                /// Hands back the same error object. Any retry or reporting decision is left to
                /// code that receives it.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class UploadMediaRawSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Public mutable field with the same record type as the obj field of
                /// UploadMediaSerializer. The two classes differ only in field name and debugger
                /// visibility.
                /// </summary>
                public Scheme.Params.Messages_UploadMedia req;
                [DebuggerNonUserCode]
                internal UploadMediaRawSerializer(Scheme.Params.Messages_UploadMedia req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Invoking it more than once does not re-read any bytes. Each call simply wraps
                /// the current req reference again.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class UploadMediaRawParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.MessageMedia>
            {
                [DebuggerNonUserCode]
                internal UploadMediaRawParser() { }
                /// <summary>
                /// Body matches UploadMediaParser line for line. A change to how MessageMedia is
                /// decoded here must also be made there to keep the two in step.
                /// </summary>
                public override Scheme.Common.MessageMedia Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.MessageMedia.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class AcceptEncryptionRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal AcceptEncryptionRawReq() { }
                /// <summary>
                /// Returns x unchanged; a null reference passes through as null.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class SendScreenshotNotificationSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Hidden from the debugger's variable panes but public to code, so the stored
                /// request can be read or replaced without going through the constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_SendScreenshotNotification obj;
                [DebuggerNonUserCode]
                internal SendScreenshotNotificationSerializer(Scheme.Params.Messages_SendScreenshotNotification obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Deferred wrapping: building the serializer does no work, and the Lib case is
                /// created only when the unit argument is applied.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class SetGameScoreParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Updates>
            {
                /// <summary>
                /// Stateless, so a single instance can decode many replies, one after another,
                /// without any reset.
                /// </summary>
                [DebuggerNonUserCode]
                internal SetGameScoreParser() { }
                /// <summary>
                /// Produces a Scheme.Common.Updates from the reply. The screenshot-notification
                /// parsers further down use the same call and return the same type.
                /// </summary>
                public override Scheme.Common.Updates Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Updates.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class DiscardEncryptionReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal DiscardEncryptionReq() { }
                /// <summary>
                /// Identity mapping. The discard request gets no special error handling at this
                /// point.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class SendScreenshotNotificationRawSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Shown in debugger views, unlike obj in SendScreenshotNotificationSerializer,
                /// which holds the same kind of record.
                /// </summary>
                public Scheme.Params.Messages_SendScreenshotNotification req;
                [DebuggerNonUserCode]
                internal SendScreenshotNotificationRawSerializer(Scheme.Params.Messages_SendScreenshotNotification req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Same behaviour as SendScreenshotNotificationSerializer.Invoke. The unit input is
                /// discarded and only req is wrapped.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class SetGameScoreRawParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Updates>
            {
                [DebuggerNonUserCode]
                internal SetGameScoreRawParser() { }
                /// <summary>
                /// Decode failures are not caught, so an exception thrown by Updates.decode
                /// propagates out of Invoke to whoever applied the function.
                /// </summary>
                public override Scheme.Common.Updates Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Updates.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class DiscardEncryptionRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal DiscardEncryptionRawReq() { }
                /// <summary>
                /// Passes the RequestError straight through without inspecting it.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class GetFavedStickersSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// DebuggerBrowsable Never applies only to debugger display. It does not restrict
                /// access, serialization, or reflection.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_GetFavedStickers obj;
                [DebuggerNonUserCode]
                internal GetFavedStickersSerializer(Scheme.Params.Messages_GetFavedStickers obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the faved-stickers request as SerializedType.Lib. The matching decoders
                /// below return Scheme.Messages.FavedStickers instead of a common type.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class GetFavedStickersParser : FSharpFunc<ArraySegment<byte>, Scheme.Messages.FavedStickers>
            {
                [DebuggerNonUserCode]
                internal GetFavedStickersParser() { }
                /// <summary>
                /// Decodes with FavedStickers.decode from the Scheme.Messages namespace rather than
                /// Scheme.Common. The choice of decoder must match the request that was sent, or
                /// the bytes will be read as the wrong type.
                /// </summary>
                public override Scheme.Messages.FavedStickers Invoke(ArraySegment<byte> msg) =>
                    Scheme.Messages.FavedStickers.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class SetEncryptedTypingReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal SetEncryptedTypingReq() { }
                /// <summary>
                /// Identity over RequestError, like every error class here. It keeps no count or
                /// record of the errors it sees.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class GetFavedStickersReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Holds the same record type as GetFavedStickersSerializer.obj, but under the name
                /// req and without the debugger attribute.
                /// </summary>
                public Scheme.Params.Messages_GetFavedStickers req;
                [DebuggerNonUserCode]
                internal GetFavedStickersReqSerializer(Scheme.Params.Messages_GetFavedStickers req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Returns a fresh SerializedType on each call, each wrapping the current req.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class GetFavedStickersReqDecoder : FSharpFunc<ArraySegment<byte>, Scheme.Messages.FavedStickers>
            {
                [DebuggerNonUserCode]
                internal GetFavedStickersReqDecoder() { }
                /// <summary>
                /// Same decode as GetFavedStickersParser, under a Decoder name. Naming varies
                /// across this file, so the return type, not the name suffix, shows what a class
                /// produces.
                /// </summary>
                public override Scheme.Messages.FavedStickers Invoke(ArraySegment<byte> msg) =>
                    Scheme.Messages.FavedStickers.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class SetEncryptedTypingRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal SetEncryptedTypingRawReq() { }
                /// <summary>
                /// The argument is returned as the result; nothing is logged or altered.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class FaveStickerObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Despite the Obj in the class name, the field is named obj like the other hidden
                /// fields, not req.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_FaveSticker obj;
                [DebuggerNonUserCode]
                internal FaveStickerObjSerializer(Scheme.Params.Messages_FaveSticker obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the fave-sticker request only when invoked. Until then the record can
                /// still be changed through the public field.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class ClearRecentStickersParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal ClearRecentStickersParser() { }
                /// <summary>
                /// Reads a Bool reply for the clear-recent-stickers call. The bytes are not
                /// validated beyond what Bool.decode itself does.
                /// </summary>
                public override Scheme.Common.Bool Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Bool.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class ReadEncryptedHistoryReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal ReadEncryptedHistoryReq() { }
                /// <summary>
                /// Identity function over RequestError, with no branches and no side effects.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class FaveStickerReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// A visible public field, so the debugger shows the pending request directly on
                /// the instance.
                /// </summary>
                public Scheme.Params.Messages_FaveSticker req;
                [DebuggerNonUserCode]
                internal FaveStickerReqSerializer(Scheme.Params.Messages_FaveSticker req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Same result as FaveStickerObjSerializer for the same record; the two differ only
                /// in field name and debugger attributes.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class ClearRecentStickersRawParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal ClearRecentStickersRawParser() { }
                /// <summary>
                /// Returns Bool.decode of the segment. Passing default(ArraySegment&lt;byte&gt;)
                /// hands decode a segment with no underlying array, and the outcome is whatever
                /// decode does with that.
                /// </summary>
                public override Scheme.Common.Bool Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Bool.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class ReadEncryptedHistoryRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal ReadEncryptedHistoryRawReq() { }
                /// <summary>
                /// Passes errors through unchanged for the read-history request.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class GetUnreadMentionsObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Hidden field carrying the unread-mentions request. It is set once in the
                /// constructor but can be replaced later.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_GetUnreadMentions obj;
                [DebuggerNonUserCode]
                internal GetUnreadMentionsObjSerializer(Scheme.Params.Messages_GetUnreadMentions obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Only wraps the record. Paging or offset values inside the request are taken
                /// exactly as stored.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class SearchGlobalFromBytes : FSharpFunc<ArraySegment<byte>, Scheme.Messages.Messages>
            {
                [DebuggerNonUserCode]
                internal SearchGlobalFromBytes() { }
                /// <summary>
                /// Decodes the reply as Scheme.Messages.Messages. The recent-locations decoders use
                /// the same call, so their replies are read the same way.
                /// </summary>
                public override Scheme.Messages.Messages Invoke(ArraySegment<byte> msg) =>
                    Scheme.Messages.Messages.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class SendEncryptedReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal SendEncryptedReq() { }
                /// <summary>
                /// Identity over RequestError for the encrypted send request.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class GetUnreadMentionsReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Public, mutable and debugger-visible. Reassigning it before Invoke changes the
                /// request that gets wrapped.
                /// </summary>
                public Scheme.Params.Messages_GetUnreadMentions req;
                [DebuggerNonUserCode]
                internal GetUnreadMentionsReqSerializer(Scheme.Params.Messages_GetUnreadMentions req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps req in the Lib case. The unit argument is a placeholder that lets this be
                /// applied as an F# function taking no real input.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class SearchGlobalRawFromBytes : FSharpFunc<ArraySegment<byte>, Scheme.Messages.Messages>
            {
                [DebuggerNonUserCode]
                internal SearchGlobalRawFromBytes() { }
                /// <summary>
                /// Same decode as SearchGlobalFromBytes; the two differ only in class name.
                /// </summary>
                public override Scheme.Messages.Messages Invoke(ArraySegment<byte> msg) =>
                    Scheme.Messages.Messages.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class SendEncryptedRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal SendEncryptedRawReq() { }
                /// <summary>
                /// Returns the input error object unchanged.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class ReadMentionsObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Hidden from debugger windows. The read-mentions record it holds is wrapped as is
                /// when Invoke runs.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_ReadMentions obj;
                [DebuggerNonUserCode]
                internal ReadMentionsObjSerializer(Scheme.Params.Messages_ReadMentions obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// No encoding happens here; the Lib wrapper just carries the record to whichever
                /// code turns SerializedType into bytes.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class ReadMentionsObjDecoder : FSharpFunc<ArraySegment<byte>, Scheme.Messages.AffectedHistory>
            {
                [DebuggerNonUserCode]
                internal ReadMentionsObjDecoder() { }
                /// <summary>
                /// Decodes the reply as Scheme.Messages.AffectedHistory, the only use of that type
                /// in this file. It is shared with ReadMentionsReqDecoder below.
                /// </summary>
                public override Scheme.Messages.AffectedHistory Invoke(ArraySegment<byte> msg) =>
                    Scheme.Messages.AffectedHistory.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class SendEncryptedFileReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal SendEncryptedFileReq() { }
                /// <summary>
                /// Identity over RequestError; callers get back the same reference they passed in.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class ReadMentionsReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Visible counterpart of obj in ReadMentionsObjSerializer, holding the same record
                /// type.
                /// </summary>
                public Scheme.Params.Messages_ReadMentions req;
                [DebuggerNonUserCode]
                internal ReadMentionsReqSerializer(Scheme.Params.Messages_ReadMentions req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Each call wraps the current req, so the result reflects any reassignment made
                /// after construction.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class ReadMentionsReqDecoder : FSharpFunc<ArraySegment<byte>, Scheme.Messages.AffectedHistory>
            {
                [DebuggerNonUserCode]
                internal ReadMentionsReqDecoder() { }
                /// <summary>
                /// Same AffectedHistory decode as ReadMentionsObjDecoder. Keep the two in step if
                /// the reply type changes.
                /// </summary>
                public override Scheme.Messages.AffectedHistory Invoke(ArraySegment<byte> msg) =>
                    Scheme.Messages.AffectedHistory.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class SendEncryptedFileRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal SendEncryptedFileRawReq() { }
                /// <summary>
                /// Returns x untouched for the raw encrypted-file variant.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class GetRecentLocationsObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Hidden field holding the recent-locations request. Since it is public, code
                /// outside the class can replace it before Invoke.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_GetRecentLocations obj;
                [DebuggerNonUserCode]
                internal GetRecentLocationsObjSerializer(Scheme.Params.Messages_GetRecentLocations obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored recent-locations request; any limit or peer value in it is
                /// passed on exactly as set.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class GetRecentLocationsObjDecoder : FSharpFunc<ArraySegment<byte>, Scheme.Messages.Messages>
            {
                [DebuggerNonUserCode]
                internal GetRecentLocationsObjDecoder() { }
                /// <summary>
                /// Decodes into Scheme.Messages.Messages, the same type the search-global parsers
                /// produce.
                /// </summary>
                public override Scheme.Messages.Messages Invoke(ArraySegment<byte> msg) =>
                    Scheme.Messages.Messages.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class SendEncryptedServiceReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal SendEncryptedServiceReq() { }
                /// <summary>
                /// Identity over RequestError for the encrypted service request.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class GetRecentLocationsReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Shown in the debugger, unlike the obj field in GetRecentLocationsObjSerializer.
                /// </summary>
                public Scheme.Params.Messages_GetRecentLocations req;
                [DebuggerNonUserCode]
                internal GetRecentLocationsReqSerializer(Scheme.Params.Messages_GetRecentLocations req)
                {
                    this.req = req;
                }
                /// <summary>
                /// The same unit-ignoring wrap as every serializer here. Only the record type of
                /// req differs.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class GetRecentLocationsReqDecoder : FSharpFunc<ArraySegment<byte>, Scheme.Messages.Messages>
            {
                [DebuggerNonUserCode]
                internal GetRecentLocationsReqDecoder() { }
                /// <summary>
                /// Matches GetRecentLocationsObjDecoder exactly. Decoding depends only on the
                /// segment's contents and nothing held by the instance.
                /// </summary>
                public override Scheme.Messages.Messages Invoke(ArraySegment<byte> msg) =>
                    Scheme.Messages.Messages.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class SendEncryptedServiceRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal SendEncryptedServiceRawReq() { }
                /// <summary>
                /// Passes the error through unchanged.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class SendMultiMediaObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Hidden field holding a multi-media send request. The whole record is wrapped as
                /// one value, whatever number of items it contains.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Scheme.Params.Messages_SendMultiMedia obj;
                [DebuggerNonUserCode]
                internal SendMultiMediaObjSerializer(Scheme.Params.Messages_SendMultiMedia obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the multi-media request in the Lib case only when applied to unit.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class SendScreenshotNotificationParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Updates>
            {
                [DebuggerNonUserCode]
                internal SendScreenshotNotificationParser() { }
                /// <summary>
                /// Reads an Updates reply for a screenshot notification with the same call as the
                /// SetGameScore parsers.
                /// </summary>
                public override Scheme.Common.Updates Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Updates.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class ReceivedQueueReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal ReceivedQueueReq() { }
                /// <summary>
                /// Identity mapping for the received-queue request; the error reaches the caller as
                /// passed in.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }

            /// <summary>Serializer.</summary>
            [Serializable]
            internal sealed partial class SendMultiMediaReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Debugger-visible public field with the same record type as obj in
                /// SendMultiMediaObjSerializer.
                /// </summary>
                public Scheme.Params.Messages_SendMultiMedia req;
                [DebuggerNonUserCode]
                internal SendMultiMediaReqSerializer(Scheme.Params.Messages_SendMultiMedia req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Same wrapping as SendMultiMediaObjSerializer. Invoking it twice gives two
                /// wrappers around the one req reference.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>Decodes the response.</summary>
            [Serializable]
            internal sealed class SendScreenshotNotificationRawParser : FSharpFunc<ArraySegment<byte>, Scheme.Common.Updates>
            {
                [DebuggerNonUserCode]
                internal SendScreenshotNotificationRawParser() { }
                /// <summary>
                /// Identical to SendScreenshotNotificationParser. Any exception from Updates.decode
                /// propagates out of Invoke uncaught.
                /// </summary>
                public override Scheme.Common.Updates Invoke(ArraySegment<byte> msg) =>
                    Scheme.Common.Updates.decode(msg);
            }

            /// <summary>Returns RequestError.</summary>
            [Serializable]
            internal sealed class ReceivedQueueRawReq : FSharpFunc<RequestError, RequestError>
            {
                [DebuggerNonUserCode]
                internal ReceivedQueueRawReq() { }
                /// <summary>
                /// Returns its argument, so a RequestError built elsewhere comes back through this
                /// function object unchanged.
                /// </summary>
                public override RequestError Invoke(RequestError x) => x;
            }
        }
    }
}
