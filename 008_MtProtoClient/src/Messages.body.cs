/*
 * Supplies small F# function objects for Messages API calls, each deriving from FSharpFunc so F#
 * code can apply it like a function through Invoke. Serializer classes keep a parameter record in
 * a field set by their constructor and, when applied to unit, wrap that record in the Lib case of
 * SerializedType, so building the request is put off until the caller applies the function.
 * Decoder and parser classes turn a reply byte segment into a typed result; all but two hand the
 * whole segment to the result type's static decode. The two emoji-language decoders instead read a
 * vector length and decode each element in turn from one shared Decoder. The RequestError classes
 * are pass-through functions that return the error they receive.
 */
using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using MtProto.Api.Decoder;
using MtProto.Api.Scheme.Common;
using Params = MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            internal sealed partial class SendInlineBotResultFromBytes : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
            {
                /// <summary>
                /// Hands the whole reply segment to Updates.decode, so the segment must begin at
                /// the encoded Updates value; any decoding error comes straight out of that call,
                /// since nothing here catches it.
                /// </summary>
                public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Updates.decode(msg);
                }
            }

            /// <summary>
            /// Identity function over RequestError: the error it is given comes back unchanged, so
            /// a caller that maps errors through it sees the original value, not a wrapped or
            /// translated one.
            /// </summary>
            [Serializable]
            internal sealed class GetStickerSetRawReq : FSharpFunc<RequestError, RequestError>
            {
                /// <summary>
                /// Takes no arguments and has no fields, so every instance behaves the same.
                /// </summary>
                internal GetStickerSetRawReq() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetOnlinesObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// The record to wrap. It is public and mutable, so whatever value it holds when
                /// Invoke runs is the one that gets wrapped, not necessarily the one passed to the
                /// constructor.
                /// </summary>
                public Params.Messages_GetOnlines obj;

                /// <summary>
                /// Only stores the record; no serialization work happens here, so construction is
                /// cheap and the actual wrapping waits for Invoke.
                /// </summary>
                internal GetOnlinesObjSerializer(Params.Messages_GetOnlines obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// The unit argument carries no data and is ignored; each call wraps the current
                /// field value again through SerializedType.NewLib rather than caching an earlier
                /// result.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Turns a reply segment into ChatOnlines by delegating entirely to ChatOnlines.decode,
            /// with no length check or error handling of its own.
            /// </summary>
            [Serializable]
            internal sealed class GetOnlinesDecoder : FSharpFunc<ArraySegment<byte>, ChatOnlines>
            {
                internal GetOnlinesDecoder() { }

                public override ChatOnlines Invoke(ArraySegment<byte> msg)
                {
                    return ChatOnlines.decode(msg);
                }
            }

            /// <summary>
            /// Same pass-through behaviour as GetStickerSetRawReq: Invoke returns its RequestError
            /// argument as is.
            /// </summary>
            [Serializable]
            internal sealed class InstallStickerSetReq : FSharpFunc<RequestError, RequestError>
            {
                internal InstallStickerSetReq() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetOnlinesReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Plays the same role as the obj field of GetOnlinesObjSerializer: the record
                /// wrapped on each Invoke.
                /// </summary>
                public Params.Messages_GetOnlines req;

                internal GetOnlinesReqSerializer(Params.Messages_GetOnlines req)
                {
                    this.req = req;
                }
                /// <summary>
                /// For the same record this gives the same SerializedType as
                /// GetOnlinesObjSerializer.Invoke, since both call NewLib on the stored field.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class GetOnlinesReqDecoder : FSharpFunc<ArraySegment<byte>, ChatOnlines>
            {
                internal GetOnlinesReqDecoder() { }

                public override ChatOnlines Invoke(ArraySegment<byte> msg)
                {
                    // Same decoding path as GetOnlinesDecoder: the full segment goes to
                    // ChatOnlines.decode.
                    return ChatOnlines.decode(msg);
                }
            }

            /// <summary>
            /// Returns its argument unchanged, like the other RequestError functions here.
            /// </summary>
            [Serializable]
            internal sealed class InstallStickerSetRawReq : FSharpFunc<RequestError, RequestError>
            {
                internal InstallStickerSetRawReq() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetStatsURLObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record for the stats URL request, read only when Invoke runs.
                /// </summary>
                public Params.Messages_GetStatsURL obj;

                internal GetStatsURLObjSerializer(Params.Messages_GetStatsURL obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored record in the Lib case; a null field is passed on to NewLib as
                /// it is, with no check here.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the reply segment as StatsURL; the segment must start at that value's
            /// encoding.
            /// </summary>
            [Serializable]
            internal sealed class GetStatsURLDecoder : FSharpFunc<ArraySegment<byte>, StatsURL>
            {
                internal GetStatsURLDecoder() { }

                public override StatsURL Invoke(ArraySegment<byte> msg)
                {
                    return StatsURL.decode(msg);
                }
            }

            /// <summary>
            /// Pass-through over RequestError with no state and no side effects.
            /// </summary>
            [Serializable]
            internal sealed class UninstallStickerSetReq : FSharpFunc<RequestError, RequestError>
            {
                internal UninstallStickerSetReq() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetStatsURLReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Same role as the obj field in GetStatsURLObjSerializer.
                /// </summary>
                public Params.Messages_GetStatsURL req;

                internal GetStatsURLReqSerializer(Params.Messages_GetStatsURL req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Defers wrapping until the function is applied to unit, then wraps the current
                /// field value.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class GetStatsURLReqDecoder : FSharpFunc<ArraySegment<byte>, StatsURL>
            {
                internal GetStatsURLReqDecoder() { }

                public override StatsURL Invoke(ArraySegment<byte> msg)
                {
                    // Same path as GetStatsURLDecoder: the whole segment goes to StatsURL.decode.
                    return StatsURL.decode(msg);
                }
            }

            /// <summary>
            /// Returns the error it is given, unchanged.
            /// </summary>
            [Serializable]
            internal sealed class UninstallStickerSetRawReq : FSharpFunc<RequestError, RequestError>
            {
                internal UninstallStickerSetRawReq() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class EditChatAboutObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record for the chat-about edit, set by the constructor and free to be replaced
                /// before Invoke.
                /// </summary>
                public Params.Messages_EditChatAbout obj;

                internal EditChatAboutObjSerializer(Params.Messages_EditChatAbout obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Ignores its unit argument and wraps the stored record through
                /// SerializedType.NewLib.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Parses the reply as a Bool by handing the entire segment to Bool.decode.
            /// </summary>
            [Serializable]
            internal sealed class ReorderPinnedDialogsParser : FSharpFunc<ArraySegment<byte>, Bool>
            {
                internal ReorderPinnedDialogsParser() { }

                public override Bool Invoke(ArraySegment<byte> msg)
                {
                    return Bool.decode(msg);
                }
            }

            /// <summary>
            /// Identity function on RequestError: no mapping, logging or state.
            /// </summary>
            [Serializable]
            internal sealed class StartBotReq : FSharpFunc<RequestError, RequestError>
            {
                internal StartBotReq() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class EditChatAboutReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record wrapped on each Invoke, as in EditChatAboutObjSerializer.
                /// </summary>
                public Params.Messages_EditChatAbout req;

                internal EditChatAboutReqSerializer(Params.Messages_EditChatAbout req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Same result shape as EditChatAboutObjSerializer.Invoke for the same record.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class ReorderPinnedDialogsRawParser : FSharpFunc<ArraySegment<byte>, Bool>
            {
                internal ReorderPinnedDialogsRawParser() { }

                public override Bool Invoke(ArraySegment<byte> msg)
                {
                    // Same path as ReorderPinnedDialogsParser: the segment goes straight to
                    // Bool.decode.
                    return Bool.decode(msg);
                }
            }

            /// <summary>
            /// Pass-through over RequestError; the result is the argument itself.
            /// </summary>
            [Serializable]
            internal sealed class StartBotRawReq : FSharpFunc<RequestError, RequestError>
            {
                internal StartBotRawReq() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class EditChatDefaultBannedRightsObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record for the default banned-rights edit; read only when Invoke runs.
                /// </summary>
                public Params.Messages_EditChatDefaultBannedRights obj;

                internal EditChatDefaultBannedRightsObjSerializer(Params.Messages_EditChatDefaultBannedRights obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the current field value in the Lib case each time it is applied.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the segment as Updates, exactly as SendInlineBotResultFromBytes does.
            /// </summary>
            [Serializable]
            internal sealed class SendInlineBotResultRawFromBytes : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
            {
                internal SendInlineBotResultRawFromBytes() { }

                public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Updates.decode(msg);
                }
            }

            /// <summary>
            /// Returns its RequestError argument unchanged, like the other pass-through classes in
            /// this file.
            /// </summary>
            [Serializable]
            internal sealed class bkb : FSharpFunc<RequestError, RequestError>
            {
                internal bkb() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class EditChatDefaultBannedRightsReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Same role as the obj field of EditChatDefaultBannedRightsObjSerializer.
                /// </summary>
                public Params.Messages_EditChatDefaultBannedRights req;

                internal EditChatDefaultBannedRightsReqSerializer(Params.Messages_EditChatDefaultBannedRights req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Deferred wrapping through SerializedType.NewLib, reading the field at call time.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class EditMessageFromBytes : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
            {
                internal EditMessageFromBytes() { }

                public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                {
                    // Hands the full reply segment to Updates.decode; nothing here catches a
                    // decoding error.
                    return MtProto.Api.Scheme.Common.Updates.decode(msg);
                }
            }

            /// <summary>
            /// Identity over RequestError with no fields.
            /// </summary>
            [Serializable]
            internal sealed class bke : FSharpFunc<RequestError, RequestError>
            {
                internal bke() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetEmojiKeywordsObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record for the emoji keywords request, wrapped only when Invoke runs.
                /// </summary>
                public Params.Messages_GetEmojiKeywords obj;

                internal GetEmojiKeywordsObjSerializer(Params.Messages_GetEmojiKeywords obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Ignores the unit argument and wraps the stored record.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class GetEmojiKeywordsDecoder : FSharpFunc<ArraySegment<byte>, EmojiKeywordsDifference>
            {
                internal GetEmojiKeywordsDecoder() { }

                public override EmojiKeywordsDifference Invoke(ArraySegment<byte> msg)
                {
                    // Decodes the reply as EmojiKeywordsDifference by delegating the whole segment
                    // to its static decode.
                    return EmojiKeywordsDifference.decode(msg);
                }
            }

            /// <summary>
            /// Returns the error unchanged.
            /// </summary>
            [Serializable]
            internal sealed class bkh : FSharpFunc<RequestError, RequestError>
            {
                internal bkh() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetEmojiKeywordsReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Same role as the obj field in GetEmojiKeywordsObjSerializer.
                /// </summary>
                public Params.Messages_GetEmojiKeywords req;

                internal GetEmojiKeywordsReqSerializer(Params.Messages_GetEmojiKeywords req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps whatever the field holds when applied.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class GetEmojiKeywordsReqDecoder : FSharpFunc<ArraySegment<byte>, EmojiKeywordsDifference>
            {
                internal GetEmojiKeywordsReqDecoder() { }

                public override EmojiKeywordsDifference Invoke(ArraySegment<byte> msg)
                {
                    // Same decoding path as GetEmojiKeywordsDecoder, with the same result type.
                    return EmojiKeywordsDifference.decode(msg);
                }
            }

            /// <summary>
            /// Pass-through over RequestError.
            /// </summary>
            [Serializable]
            internal sealed class bkk : FSharpFunc<RequestError, RequestError>
            {
                internal bkk() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetEmojiKeywordsDifferenceObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record for the keywords difference request.
                /// </summary>
                public Params.Messages_GetEmojiKeywordsDifference obj;

                internal GetEmojiKeywordsDifferenceObjSerializer(Params.Messages_GetEmojiKeywordsDifference obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored record in the Lib case on each call.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class GetEmojiKeywordsDifferenceDecoder : FSharpFunc<ArraySegment<byte>, EmojiKeywordsDifference>
            {
                internal GetEmojiKeywordsDifferenceDecoder() { }

                public override EmojiKeywordsDifference Invoke(ArraySegment<byte> msg)
                {
                    // Reads the reply as EmojiKeywordsDifference, the same type the plain keywords
                    // decoders return.
                    return EmojiKeywordsDifference.decode(msg);
                }
            }

            /// <summary>
            /// Identity function on RequestError.
            /// </summary>
            [Serializable]
            internal sealed class bkn : FSharpFunc<RequestError, RequestError>
            {
                internal bkn() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetEmojiKeywordsDifferenceReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Same role as the obj field of GetEmojiKeywordsDifferenceObjSerializer.
                /// </summary>
                public Params.Messages_GetEmojiKeywordsDifference req;

                internal GetEmojiKeywordsDifferenceReqSerializer(Params.Messages_GetEmojiKeywordsDifference req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Deferred wrapping of the current field value.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class GetEmojiKeywordsDifferenceReqDecoder : FSharpFunc<ArraySegment<byte>, EmojiKeywordsDifference>
            {
                internal GetEmojiKeywordsDifferenceReqDecoder() { }

                public override EmojiKeywordsDifference Invoke(ArraySegment<byte> msg)
                {
                    // Whole segment to EmojiKeywordsDifference.decode, as in the other keywords
                    // decoders.
                    return EmojiKeywordsDifference.decode(msg);
                }
            }

            /// <summary>
            /// Returns its argument unchanged.
            /// </summary>
            [Serializable]
            internal sealed class bkq : FSharpFunc<RequestError, RequestError>
            {
                internal bkq() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetEmojiKeywordsLanguagesObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record for the emoji languages request.
                /// </summary>
                public Params.Messages_GetEmojiKeywordsLanguages obj;

                internal GetEmojiKeywordsLanguagesObjSerializer(Params.Messages_GetEmojiKeywordsLanguages obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored record through SerializedType.NewLib when applied to unit.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Unlike the other decoders here, builds the result itself: it reads a length-prefixed
            /// vector and decodes the EmojiLanguage elements one after another.
            /// </summary>
            [Serializable]
            internal sealed class GetEmojiKeywordsLanguagesDecoder : FSharpFunc<ArraySegment<byte>, TlVector<EmojiLanguage>>
            {
                internal GetEmojiKeywordsLanguagesDecoder() { }

                public override TlVector<EmojiLanguage> Invoke(ArraySegment<byte> msg)
                {
                    // One Decoder reads both the count and every element, so its read position
                    // carries from one call to the next and elements must be decoded in stream
                    // order.
                    Decoder dec = new Decoder(msg);
                    // Reads the vector length prefix; this value alone decides how many
                    // EmojiLanguage entries are read after it.
                    int count = dec.ReadVectorSize();
                    // A negative count is rejected before any allocation. The ArgumentException
                    // names "count", and its message puts F#'s standard non-negative text on the
                    // first line and, for example, "count = -1" on the second.
                    if (count < 0)
                    {
                        string message = string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
                        throw new ArgumentException(message, "count");
                    }
                    // Example: a count of 3 allocates three slots and the loop decodes indices 0,
                    // 1 and 2 in order; a count of 0 gives an empty array, the loop body never
                    // runs, and an empty vector is returned.
                    EmojiLanguage[] items = new EmojiLanguage[count];
                    for (int index = 0; index < items.Length; index++)
                    {
                        // Each decodeFrom continues where the previous one stopped, so every
                        // element read must consume exactly its own bytes or the elements after it
                        // are read from the wrong offset.
                        items[index] = EmojiLanguage.decodeFrom(dec);
                    }
                    // The vector is built before the decoder is disposed, and it is returned after
                    // disposal.
                    var res = new TlVector<EmojiLanguage>(items);
                    ((IDisposable)dec).Dispose();
                    return res;
                }
            }

            /// <summary>
            /// Pass-through over RequestError.
            /// </summary>
            [Serializable]
            internal sealed class bkt : FSharpFunc<RequestError, RequestError>
            {
                internal bkt() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetEmojiKeywordsLanguagesReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Same role as the obj field of GetEmojiKeywordsLanguagesObjSerializer.
                /// </summary>
                public Params.Messages_GetEmojiKeywordsLanguages req;

                internal GetEmojiKeywordsLanguagesReqSerializer(Params.Messages_GetEmojiKeywordsLanguages req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps the field value at call time.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class GetEmojiKeywordsLanguagesReqDecoder : FSharpFunc<ArraySegment<byte>, TlVector<EmojiLanguage>>
            {
                internal GetEmojiKeywordsLanguagesReqDecoder() { }

                /// <summary>
                /// Follows the same steps as GetEmojiKeywordsLanguagesDecoder: length prefix, then
                /// each element in order from one shared Decoder.
                /// </summary>
                public override TlVector<EmojiLanguage> Invoke(ArraySegment<byte> msg)
                {
                    Decoder dec = new Decoder(msg);
                    // The length read here sets the array size below.
                    int count = dec.ReadVectorSize();
                    // A negative count throws ArgumentException naming "count" before the array is
                    // created.
                    if (count < 0)
                    {
                        string message = string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
                        throw new ArgumentException(message, "count");
                    }
                    // A count of 0 yields an empty vector; a count of 2 decodes indices 0 and 1 in
                    // order.
                    EmojiLanguage[] items = new EmojiLanguage[count];
                    for (int index = 0; index < items.Length; index++)
                    {
                        // Reads the next element from the shared decoder position.
                        items[index] = EmojiLanguage.decodeFrom(dec);
                    }
                    var res = new TlVector<EmojiLanguage>(items);
                    ((IDisposable)dec).Dispose();
                    return res;
                }
            }

            /// <summary>
            /// Returns the error unchanged.
            /// </summary>
            [Serializable]
            internal sealed class bkw : FSharpFunc<RequestError, RequestError>
            {
                internal bkw() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetEmojiURLObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record for the emoji URL request.
                /// </summary>
                public Params.Messages_GetEmojiURL obj;

                internal GetEmojiURLObjSerializer(Params.Messages_GetEmojiURL obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Ignores the unit argument and wraps the stored record.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the reply segment as EmojiURL through its static decode.
            /// </summary>
            [Serializable]
            internal sealed class GetEmojiURLDecoder : FSharpFunc<ArraySegment<byte>, EmojiURL>
            {
                internal GetEmojiURLDecoder() { }

                public override EmojiURL Invoke(ArraySegment<byte> msg)
                {
                    return EmojiURL.decode(msg);
                }
            }

            /// <summary>
            /// Identity over RequestError.
            /// </summary>
            [Serializable]
            internal sealed class bkz : FSharpFunc<RequestError, RequestError>
            {
                internal bkz() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class GetEmojiURLReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Same role as the obj field in GetEmojiURLObjSerializer.
                /// </summary>
                public Params.Messages_GetEmojiURL req;

                internal GetEmojiURLReqSerializer(Params.Messages_GetEmojiURL req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Deferred wrapping of the current field value.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class GetEmojiURLReqDecoder : FSharpFunc<ArraySegment<byte>, EmojiURL>
            {
                internal GetEmojiURLReqDecoder() { }

                public override EmojiURL Invoke(ArraySegment<byte> msg)
                {
                    // Same path as GetEmojiURLDecoder.
                    return EmojiURL.decode(msg);
                }
            }

            /// <summary>
            /// Pass-through over RequestError.
            /// </summary>
            [Serializable]
            internal sealed class blc : FSharpFunc<RequestError, RequestError>
            {
                internal blc() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class RequestUrlAuthObjSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Record for the URL authorization request, read when Invoke runs.
                /// </summary>
                public Params.Messages_RequestUrlAuth obj;

                internal RequestUrlAuthObjSerializer(Params.Messages_RequestUrlAuth obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored record in the Lib case of SerializedType.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the reply as UrlAuthResult by handing the whole segment to its static
            /// decode.
            /// </summary>
            [Serializable]
            internal sealed class RequestUrlAuthDecoder : FSharpFunc<ArraySegment<byte>, UrlAuthResult>
            {
                internal RequestUrlAuthDecoder() { }

                public override UrlAuthResult Invoke(ArraySegment<byte> msg)
                {
                    return UrlAuthResult.decode(msg);
                }
            }

            /// <summary>
            /// Returns its RequestError argument unchanged.
            /// </summary>
            [Serializable]
            internal sealed class blf : FSharpFunc<RequestError, RequestError>
            {
                internal blf() { }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class RequestUrlAuthReqSerializer : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Same role as the obj field of RequestUrlAuthObjSerializer.
                /// </summary>
                public Params.Messages_RequestUrlAuth req;

                internal RequestUrlAuthReqSerializer(Params.Messages_RequestUrlAuth req)
                {
                    this.req = req;
                }
                /// <summary>
                /// For the same record this gives the same result as
                /// RequestUrlAuthObjSerializer.Invoke, wrapping whatever the field holds at call
                /// time.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }
        }
    }
}
