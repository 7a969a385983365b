/*
 * Wraps the inline-bot, bot-callback, message-edit, peer-dialog and draft calls of the Messages
 * API as AsyncResult objects without sending anything itself. Each method fills in three
 * delegates: New wraps a lazily run encode call in a SerializedType, Decode turns the reply into
 * the declared result type, and Correct returns the decoded value unchanged. The request object is
 * captured by reference, so any change made to it before the encode lambda runs ends up in the
 * encoded bytes.
 */
using MtProto.Api.Scheme.Params;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            /// <summary>
            /// Encodes the query request and decodes the reply as BotResults; Correct passes the
            /// value through unchanged.
            /// </summary>
            public static AsyncResult<BotResults, RequestError> getInlineBotResults(Messages_GetInlineBotResults req)
            {
                return new AsyncResult<BotResults, RequestError>
                {
                    New = () => new SerializedType(() => Messages_GetInlineBotResults.encode(req)),
                    Decode = msg => BotResults.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// Sends the result list for an inline query; the reply is a bare Bool rather than an
            /// update.
            /// </summary>
            public static AsyncResult<Bool, RequestError> setInlineBotResults(Messages_SetInlineBotResults req)
            {
                return new AsyncResult<Bool, RequestError>
                {
                    New = () => new SerializedType(() => Messages_SetInlineBotResults.encode(req)),
                    Decode = msg => Bool.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// The reply is decoded through the fully qualified Common.Updates type, so the scheme
            /// type is named explicitly wherever this pattern repeats.
            /// </summary>
            public static AsyncResult<Updates, RequestError> sendInlineBotResult(Messages_SendInlineBotResult req)
            {
                return new AsyncResult<Updates, RequestError>
                {
                    New = () => new SerializedType(() => Messages_SendInlineBotResult.encode(req)),
                    Decode = msg => MtProto.Api.Scheme.Common.Updates.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// Decodes MessageEditData, which is fetched separately from the editMessage call
            /// below.
            /// </summary>
            public static AsyncResult<MessageEditData, RequestError> getMessageEditData(Messages_GetMessageEditData req)
            {
                return new AsyncResult<MessageEditData, RequestError>
                {
                    New = () => new SerializedType(() => Messages_GetMessageEditData.encode(req)),
                    Decode = msg => MessageEditData.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// Unlike editInlineBotMessage, this edit returns Updates, decoded the same way as
            /// sendInlineBotResult.
            /// </summary>
            public static AsyncResult<Updates, RequestError> editMessage(Messages_EditMessage req)
            {
                return new AsyncResult<Updates, RequestError>
                {
                    New = () => new SerializedType(() => Messages_EditMessage.encode(req)),
                    Decode = msg => MtProto.Api.Scheme.Common.Updates.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// The reply to an inline-message edit is decoded as a Bool, not as Updates.
            /// </summary>
            public static AsyncResult<Bool, RequestError> editInlineBotMessage(Messages_EditInlineBotMessage req)
            {
                return new AsyncResult<Bool, RequestError>
                {
                    New = () => new SerializedType(() => Messages_EditInlineBotMessage.encode(req)),
                    Decode = msg => Bool.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// Yields a BotCallbackAnswer decoded straight from the reply, with no further
            /// correction step.
            /// </summary>
            public static AsyncResult<BotCallbackAnswer, RequestError> getBotCallbackAnswer(Messages_GetBotCallbackAnswer req)
            {
                return new AsyncResult<BotCallbackAnswer, RequestError>
                {
                    New = () => new SerializedType(() => Messages_GetBotCallbackAnswer.encode(req)),
                    Decode = msg => BotCallbackAnswer.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// The answer-side counterpart of getBotCallbackAnswer, and its reply is a Bool.
            /// </summary>
            public static AsyncResult<Bool, RequestError> setBotCallbackAnswer(Messages_SetBotCallbackAnswer req)
            {
                return new AsyncResult<Bool, RequestError>
                {
                    New = () => new SerializedType(() => Messages_SetBotCallbackAnswer.encode(req)),
                    Decode = msg => Bool.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// Decodes the reply into PeerDialogs for the peers given in the request.
            /// </summary>
            public static AsyncResult<PeerDialogs, RequestError> getPeerDialogs(Messages_GetPeerDialogs req)
            {
                return new AsyncResult<PeerDialogs, RequestError>
                {
                    New = () => new SerializedType(() => Messages_GetPeerDialogs.encode(req)),
                    Decode = msg => PeerDialogs.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// Saving a draft yields only a Bool, so any resulting change has to be read through
            /// getAllDrafts.
            /// </summary>
            public static AsyncResult<Bool, RequestError> saveDraft(Messages_SaveDraft req)
            {
                return new AsyncResult<Bool, RequestError>
                {
                    New = () => new SerializedType(() => Messages_SaveDraft.encode(req)),
                    Decode = msg => Bool.decode(msg),
                    Correct = x => x
                };
            }

            /// <summary>
            /// Takes no argument, and encode is called with no parameters; all drafts come back as
            /// Updates.
            /// </summary>
            public static AsyncResult<Updates, RequestError> getAllDrafts()
            {
                return new AsyncResult<Updates, RequestError>
                {
                    New = () => new SerializedType(() => Messages_GetAllDrafts.encode()),
                    Decode = msg => MtProto.Api.Scheme.Common.Updates.decode(msg),
                    Correct = x => x
                };
            }
        }
    }
}
