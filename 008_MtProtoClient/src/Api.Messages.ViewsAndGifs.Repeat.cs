/*
 * Builds request objects for a group of message API calls, where each one pairs an encoder for its
 * parameter object with a decoder for the reply. The helper buildRequest wraps both delegates into
 * the F# function values that RequestBuilder and Deserializer take. Serialization is deferred: the
 * parameter object is captured in a closure and encoded only when the builder invokes that
 * function. Most calls appear twice, once under a descriptive name and once as a sendToAPI
 * overload that C# picks by parameter type, and both produce the same builder.
 */
using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Types;
using Params = MtProto.Api.Scheme.Params;
using SchemeMessages = MtProto.Api.Scheme.Messages;
using TlDecoder = MtProto.Api.Decoder.Decoder;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            /// <summary>
            /// Reads a length prefix and then that many 32-bit integers in wire order; for example,
            /// a count of 3 gives three decodeFrom calls and a three-element vector, and the
            /// decoder is disposed when the using block exits.
            /// </summary>
            private static TlVector<TlInt32> decodeViews(ArraySegment<byte> msg)
            {
                using (var dec = new TlDecoder(msg))
                {
                    var count = dec.ReadVectorSize();
                    // A negative count is rejected here with an ArgumentException that reports the
                    // value, before the array allocation would fail; a count of zero passes and
                    // yields an empty vector.
                    if (count < 0)
                        throw new ArgumentException(string.Format("{0}\n{1} = {2}", "The input must be non-negative.", "count", count), "count");
                    var vector = new TlInt32[count];
                    for (var i = 0; i < vector.Length; i++)
                        vector[i] = TlInt32.decodeFrom(dec);
                    return new TlVector<TlInt32>(vector);
                }
            }

            /// <summary>
            /// The serialize lambda ignores its Unit argument, so it re-encodes the captured
            /// parameters on every call rather than once here; the error mapper is the identity, so
            /// a RequestError passes through unchanged.
            /// </summary>
            private static RequestBuilder<T> buildRequest<T>(Func<SerializedType> serialize, Func<ArraySegment<byte>, T> decode)
            {
                return new RequestBuilder<T>(
                    FuncConvert.FromFunc<Unit, SerializedType>(_ => serialize()),
                    new Deserializer<T>(
                        FuncConvert.FromFunc<ArraySegment<byte>, T>(decode),
                        FuncConvert.FromFunc<RequestError, RequestError>(x => x)));
            }

            /// <summary>
            /// Uses the hand-written decodeViews because the reply is read as a bare vector of
            /// integers instead of through a type's own decode method.
            /// </summary>
            public static RequestBuilder<TlVector<TlInt32>> getMessagesViews(Params.Messages_GetMessagesViews obj) =>
                buildRequest(() => Serializers.Params.Messages_GetMessagesViews.encode(obj), decodeViews);

            /// <summary>
            /// The overload has the same body as getMessagesViews, so the two can be used
            /// interchangeably.
            /// </summary>
            public static RequestBuilder<TlVector<TlInt32>> sendToAPI(Params.Messages_GetMessagesViews req) =>
                buildRequest(() => Serializers.Params.Messages_GetMessagesViews.encode(req), decodeViews);

            public static RequestBuilder<Bool> editChatAdmin(Params.Messages_EditChatAdmin obj) =>
                buildRequest(() => Serializers.Params.Messages_EditChatAdmin.encode(obj), msg => Bool.decode(msg));

            public static RequestBuilder<Bool> sendToAPI(Params.Messages_EditChatAdmin req) =>
                buildRequest(() => Serializers.Params.Messages_EditChatAdmin.encode(req), msg => Bool.decode(msg));

            /// <summary>
            /// Calls Updates.decode through its full namespace, while the return type uses the
            /// short Updates name brought in by the using directives.
            /// </summary>
            public static RequestBuilder<Updates> migrateChat(Params.Messages_MigrateChat obj) =>
                buildRequest(() => Serializers.Params.Messages_MigrateChat.encode(obj), msg => MtProto.Api.Scheme.Common.Updates.decode(msg));

            public static RequestBuilder<Updates> sendToAPI(Params.Messages_MigrateChat req) =>
                buildRequest(() => Serializers.Params.Messages_MigrateChat.encode(req), msg => MtProto.Api.Scheme.Common.Updates.decode(msg));

            /// <summary>
            /// The reply is decoded as the Messages type from the scheme namespace, reached through
            /// the SchemeMessages alias so it is not confused with this enclosing Messages class.
            /// </summary>
            public static RequestBuilder<SchemeMessages.Messages> searchGlobal(Params.Messages_SearchGlobal obj) =>
                buildRequest(() => Serializers.Params.Messages_SearchGlobal.encode(obj), msg => SchemeMessages.Messages.decode(msg));

            public static RequestBuilder<SchemeMessages.Messages> sendToAPI(Params.Messages_SearchGlobal req) =>
                buildRequest(() => Serializers.Params.Messages_SearchGlobal.encode(req), msg => SchemeMessages.Messages.decode(msg));

            public static RequestBuilder<Bool> reorderStickerSets(Params.Messages_ReorderStickerSets obj) =>
                buildRequest(() => Serializers.Params.Messages_ReorderStickerSets.encode(obj), msg => Bool.decode(msg));

            public static RequestBuilder<Bool> sendToAPI(Params.Messages_ReorderStickerSets req) =>
                buildRequest(() => Serializers.Params.Messages_ReorderStickerSets.encode(req), msg => Bool.decode(msg));

            public static RequestBuilder<Document> getDocumentByHash(Params.Messages_GetDocumentByHash obj) =>
                buildRequest(() => Serializers.Params.Messages_GetDocumentByHash.encode(obj), msg => Document.decode(msg));

            public static RequestBuilder<Document> sendToAPI(Params.Messages_GetDocumentByHash req) =>
                buildRequest(() => Serializers.Params.Messages_GetDocumentByHash.encode(req), msg => Document.decode(msg));

            public static RequestBuilder<SchemeMessages.FoundGifs> searchGifs(Params.Messages_SearchGifs obj) =>
                buildRequest(() => Serializers.Params.Messages_SearchGifs.encode(obj), msg => SchemeMessages.FoundGifs.decode(msg));

            public static RequestBuilder<SchemeMessages.FoundGifs> sendToAPI(Params.Messages_SearchGifs req) =>
                buildRequest(() => Serializers.Params.Messages_SearchGifs.encode(req), msg => SchemeMessages.FoundGifs.decode(msg));

            public static RequestBuilder<SchemeMessages.SavedGifs> getSavedGifs(Params.Messages_GetSavedGifs obj) =>
                buildRequest(() => Serializers.Params.Messages_GetSavedGifs.encode(obj), msg => SchemeMessages.SavedGifs.decode(msg));

            public static RequestBuilder<SchemeMessages.SavedGifs> sendToAPI(Params.Messages_GetSavedGifs req) =>
                buildRequest(() => Serializers.Params.Messages_GetSavedGifs.encode(req), msg => SchemeMessages.SavedGifs.decode(msg));

            public static RequestBuilder<Bool> saveGif(Params.Messages_SaveGif obj) =>
                buildRequest(() => Serializers.Params.Messages_SaveGif.encode(obj), msg => Bool.decode(msg));

            public static RequestBuilder<Bool> sendToAPI(Params.Messages_SaveGif req) =>
                buildRequest(() => Serializers.Params.Messages_SaveGif.encode(req), msg => Bool.decode(msg));

            /// <summary>
            /// Follows the same pattern as the calls above, with BotResults.decode reading the
            /// reply.
            /// </summary>
            public static RequestBuilder<SchemeMessages.BotResults> getInlineBotResults(Params.Messages_GetInlineBotResults obj) =>
                buildRequest(() => Serializers.Params.Messages_GetInlineBotResults.encode(obj), msg => SchemeMessages.BotResults.decode(msg));
        }
    }
}
