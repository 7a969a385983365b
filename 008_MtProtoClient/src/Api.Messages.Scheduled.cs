
/*
 * Builds typed request descriptors for a group of message API calls: URL authorization, the peer
 * settings bar, and scheduled messages, plus a raw emoji URL call. Each method wraps a parameter
 * object in SerializeParams and pairs it with a RequestType response made from the result type's
 * constructorsAll and its decode function, a new PassError, and the same fixed literals. Most
 * calls come in pairs: the plain form builds the parameter object from its arguments, and the Raw
 * form takes one already built; given equal arguments both produce the same Request. The methods
 * are static and share no state, so they can be called in any order.
 */
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using SchemeMessages = MtProto.Api.Scheme.Messages;
using System;
using System.Numerics;
using Microsoft.FSharp.Core;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            /// <summary>
            /// Takes a ready-made Messages_GetEmojiURL. FSharpFunc.FromConverter turns the C#
            /// lambda into the F# function value that NewResponse expects, and EmojiURL.decode then
            /// turns the reply bytes into the result.
            /// </summary>
            public static Request<EmojiURL, RequestError> getEmojiURLRaw(Messages_GetEmojiURL req)
            {
                // The numeric argument and the three trailing flags are the same literals in every
                // method here, so changing how one call behaves means editing each call site.
                return new Request<EmojiURL, RequestError>(new SerializeParams(req), 30000, RequestType<EmojiURL>.NewResponse(EmojiURL.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, EmojiURL>.FromConverter(msg => EmojiURL.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// Passes peer, msgId and buttonId to the Messages_RequestUrlAuth constructor in that
            /// order. The result matches requestUrlAuthRaw called with that same object.
            /// </summary>
            public static Request<UrlAuthResult, RequestError> requestUrlAuth(InputPeer peer, int msgId, int buttonId)
            {
                Messages_RequestUrlAuth a = new Messages_RequestUrlAuth(peer, msgId, buttonId);
                return new Request<UrlAuthResult, RequestError>(new SerializeParams(a), 30000, RequestType<UrlAuthResult>.NewResponse(UrlAuthResult.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, UrlAuthResult>.FromConverter(msg => UrlAuthResult.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw form of requestUrlAuth: the caller builds the parameter object, and nothing here
            /// checks it before serialization.
            /// </summary>
            public static Request<UrlAuthResult, RequestError> requestUrlAuthRaw(Messages_RequestUrlAuth req)
            {
                return new Request<UrlAuthResult, RequestError>(new SerializeParams(req), 30000, RequestType<UrlAuthResult>.NewResponse(UrlAuthResult.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, UrlAuthResult>.FromConverter(msg => UrlAuthResult.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// writeAllowed goes first into Messages_AcceptUrlAuth, followed by the same peer,
            /// message and button triple that requestUrlAuth takes. Both calls decode into
            /// UrlAuthResult, so one result handler can serve either call.
            /// </summary>
            public static Request<UrlAuthResult, RequestError> acceptUrlAuth(bool writeAllowed, InputPeer peer, int msgId, int buttonId)
            {
                Messages_AcceptUrlAuth a = new Messages_AcceptUrlAuth(writeAllowed, peer, msgId, buttonId);
                return new Request<UrlAuthResult, RequestError>(new SerializeParams(a), 30000, RequestType<UrlAuthResult>.NewResponse(UrlAuthResult.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, UrlAuthResult>.FromConverter(msg => UrlAuthResult.decode(msg))), new PassError(), false, true, true);
            }
            public static Request<UrlAuthResult, RequestError> acceptUrlAuthRaw(Messages_AcceptUrlAuth req)
            {
                return new Request<UrlAuthResult, RequestError>(new SerializeParams(req), 30000, RequestType<UrlAuthResult>.NewResponse(UrlAuthResult.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, UrlAuthResult>.FromConverter(msg => UrlAuthResult.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// The reply is decoded as the scheme's Bool type, not as a .NET bool, so callers must
            /// match on its constructors.
            /// </summary>
            public static Request<Bool, RequestError> hidePeerSettingsBar(InputPeer peer)
            {
                Messages_HidePeerSettingsBar a = new Messages_HidePeerSettingsBar(peer);
                return new Request<Bool, RequestError>(new SerializeParams(a), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, Bool>.FromConverter(msg => Bool.decode(msg))), new PassError(), false, true, true);
            }
            public static Request<Bool, RequestError> hidePeerSettingsBarRaw(Messages_HidePeerSettingsBar req)
            {
                return new Request<Bool, RequestError>(new SerializeParams(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, Bool>.FromConverter(msg => Bool.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// The SchemeMessages alias names the result type because the bare name Messages here
            /// would resolve to the enclosing Api.Messages class. The hash argument is passed
            /// through unchanged.
            /// </summary>
            public static Request<SchemeMessages.Messages, RequestError> getScheduledHistory(InputPeer peer, int hash)
            {
                Messages_GetScheduledHistory a = new Messages_GetScheduledHistory(peer, hash);
                return new Request<SchemeMessages.Messages, RequestError>(new SerializeParams(a), 30000, RequestType<SchemeMessages.Messages>.NewResponse(SchemeMessages.Messages.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, SchemeMessages.Messages>.FromConverter(msg => SchemeMessages.Messages.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw form of getScheduledHistory, with the same decoder and error handling.
            /// </summary>
            public static Request<SchemeMessages.Messages, RequestError> getScheduledHistoryRaw(Messages_GetScheduledHistory req)
            {
                return new Request<SchemeMessages.Messages, RequestError>(new SerializeParams(req), 30000, RequestType<SchemeMessages.Messages>.NewResponse(SchemeMessages.Messages.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, SchemeMessages.Messages>.FromConverter(msg => SchemeMessages.Messages.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// The id array goes to the constructor as given, and this method doesn't check it for
            /// null or emptiness. For example, new[] { 5, 7 } asks for those two scheduled
            /// messages.
            /// </summary>
            public static Request<SchemeMessages.Messages, RequestError> getScheduledMessages(InputPeer peer, int[] id)
            {
                Messages_GetScheduledMessages a = new Messages_GetScheduledMessages(peer, id);
                return new Request<SchemeMessages.Messages, RequestError>(new SerializeParams(a), 30000, RequestType<SchemeMessages.Messages>.NewResponse(SchemeMessages.Messages.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, SchemeMessages.Messages>.FromConverter(msg => SchemeMessages.Messages.decode(msg))), new PassError(), false, true, true);
            }
            public static Request<SchemeMessages.Messages, RequestError> getScheduledMessagesRaw(Messages_GetScheduledMessages req)
            {
                return new Request<SchemeMessages.Messages, RequestError>(new SerializeParams(req), 30000, RequestType<SchemeMessages.Messages>.NewResponse(SchemeMessages.Messages.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, SchemeMessages.Messages>.FromConverter(msg => SchemeMessages.Messages.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// The result type is written fully qualified as MtProto.Api.Scheme.Common.Updates in
            /// the type argument, the constructor list and the decoder. This matches
            /// deleteScheduledMessages, so a change to its result type affects both.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendScheduledMessages(InputPeer peer, int[] id)
            {
                Messages_SendScheduledMessages a = new Messages_SendScheduledMessages(peer, id);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(a), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>.FromConverter(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw form of sendScheduledMessages, so the caller owns building the id array.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendScheduledMessagesRaw(Messages_SendScheduledMessages req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>.FromConverter(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))), new PassError(), false, true, true);
            }
            /// <summary>
            /// Mirrors sendScheduledMessages in its arguments and its Updates result. Only the
            /// parameter object type differs, so a mixed-up call still compiles but serializes a
            /// different request.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteScheduledMessages(InputPeer peer, int[] id)
            {
                Messages_DeleteScheduledMessages a = new Messages_DeleteScheduledMessages(peer, id);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(a), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>.FromConverter(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))), new PassError(), false, true, true);
            }
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteScheduledMessagesRaw(Messages_DeleteScheduledMessages req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll,
                    FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>.FromConverter(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))), new PassError(), false, true, true);
            }
        }
    }
}
