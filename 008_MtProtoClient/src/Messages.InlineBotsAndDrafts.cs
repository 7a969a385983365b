/*
 * Builds Request values for a group of messaging calls, such as global search, GIF and sticker
 * lists, inline bot results, callback answers and drafts. Each call has a typed builder that packs
 * its arguments into a parameter object, and most calls also have a Raw builder that takes that
 * parameter object ready-made. Both kinds follow the same path. They choose the set of
 * constructors the reply may carry and a decoder for the reply bytes, wrap these in a RequestType,
 * then pair it with a serializer for the parameters inside a Request. No builder keeps state
 * between calls, and the trailing Request arguments are identical in every builder here.
 */
using static MtProto.Client.Client;
namespace MtProto.Client
{
   using MtProto.Api.Core;
   using MtProto.Api.Scheme.Common;
   using MtProto.Api.Scheme.Messages;
   using MtProto.Api.Scheme.Params;
   using MtProto.Api.Types;
   using Microsoft.FSharp.Core;
   using System.Numerics;
   
   public static partial class Api
   {
      public static partial class Messages
      {
         
         /// <summary>
         /// Constructs getMessagesViews: [Params] => Request&lt;TlVector&lt;TlInt32&gt;, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1 })]
         public static Request<TlVector<TlInt32>, RequestError> getMessagesViews(InputPeer peer, int[] id, Bool increment) 
         {
            // The three arguments are forwarded in the order given, with no check here. An empty
            // id array reaches the parameter object just as a full one does.
            Messages_GetMessagesViews req = new Messages_GetMessagesViews(peer, id, increment);
            // The result type is the generic TlVector<TlInt32>, which has no constructorsAll list
            // of its own. The accepted constructors therefore come from
            // TypeConstructors.tlVectorSet, unlike every other builder in this file.
            RequestType<TlVector<TlInt32>> response = RequestType<TlVector<TlInt32>>.NewResponse(TypeConstructors.tlVectorSet, new GetMessagesViewsFromBytes());
            
            // The serializer wraps the parameter object, and the RequestType built above ties
            // reply decoding to GetMessagesViewsFromBytes. The literal 30000, PassError and the
            // three flags match every other Request built in this file.
            return new Request<TlVector<TlInt32>, RequestError>(new GetMessagesViewsSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// The Raw form packs no arguments. It pairs the caller's own Messages_GetMessagesViews
         /// with GetMessagesViewsRawSerializer and GetMessagesViewsRawFromBytes, which are separate
         /// types from the ones the typed builder uses.
         /// </summary>
         public static Request<TlVector<TlInt32>, RequestError> getMessagesViewsRaw(Messages_GetMessagesViews req)
         {
            // The Raw form accepts the same constructor set as the typed builder, so both forms
            // expect the same reply shape.
            RequestType<TlVector<TlInt32>> response = RequestType<TlVector<TlInt32>>.NewResponse(TypeConstructors.tlVectorSet, new GetMessagesViewsRawFromBytes());
            
            return new Request<TlVector<TlInt32>, RequestError>(new GetMessagesViewsRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs editChatAdmin: [Params] => Request&lt;Bool, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1 })]
         public static Request<Bool, RequestError> editChatAdmin(int chatId, InputUser userId, Bool isAdmin) 
         {
            // The chat is named by a plain int while the user is an InputUser. isAdmin is the
            // scheme's Bool type, not System.Boolean.
            Messages_EditChatAdmin req = new Messages_EditChatAdmin(chatId, userId, isAdmin);
            // This Bool is the scheme type. Its constructorsAll gives the reply constructors that
            // EditChatAdminFromBytes may meet.
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new EditChatAdminFromBytes());
            
            // Only the serializer, result type and decoder change between builders. Everything
            // after the RequestType argument repeats unchanged.
            return new Request<Bool, RequestError>(new EditChatAdminSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of editChatAdmin. The caller must have built Messages_EditChatAdmin already.
         /// </summary>
         public static Request<Bool, RequestError> editChatAdminRaw(Messages_EditChatAdmin req)
         {
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new EditChatAdminRawFromBytes());
            
            return new Request<Bool, RequestError>(new EditChatAdminRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs migrateChat: [Params] => Request&lt;Updates, RequestError&gt;
         /// </summary>         
         public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> migrateChat(int chatId) 
         {
            // Takes a single chat number. Like other single-parameter builders here, it carries no
            // CompilationArgumentCounts attribute.
            Messages_MigrateChat req = new Messages_MigrateChat(chatId);
            // Every Updates-returning builder here names the result type by its full path,
            // MtProto.Api.Scheme.Common.Updates, rather than the short name.
            RequestType<MtProto.Api.Scheme.Common.Updates> response = RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new MigrateChatFromBytes());
            
            return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new MigrateChatSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of migrateChat, using MigrateChatRawSerializer and MigrateChatRawFromBytes in
         /// place of the typed pair.
         /// </summary>
         public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> migrateChatRaw(Messages_MigrateChat req)
         {
            RequestType<MtProto.Api.Scheme.Common.Updates> response = RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new MigrateChatRawFromBytes());
            
            return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new MigrateChatRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs searchGlobal: [Params] => Request&lt;Messages, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1, 1, 1 })]
         public static Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError> searchGlobal(FSharpOption<int> folderId, string q, int offsetRate, InputPeer offsetPeer, int offsetId, int limit) 
         {
            // folderId is an F# option: pass FSharpOption<int>.None to leave it out, or Some(n) to
            // set it. The offset values and limit are forwarded unchanged. Since nothing is
            // remembered between calls, a caller paging through results must pass the next offsets
            // itself.
            Messages_SearchGlobal req = new Messages_SearchGlobal(folderId, q, offsetRate, offsetPeer, offsetId, limit);
            // Inside the static class Api.Messages, the bare name Messages would resolve to that
            // enclosing class. The global:: prefix makes it resolve to the scheme type
            // MtProto.Api.Scheme.Messages.Messages instead.
            RequestType<global::MtProto.Api.Scheme.Messages.Messages> response = RequestType<global::MtProto.Api.Scheme.Messages.Messages>.NewResponse(global::MtProto.Api.Scheme.Messages.Messages.constructorsAll, new SearchGlobalFromBytes());
            
            return new Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError>(new SearchGlobalSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of searchGlobal. It needs the same global:: qualification for the result type.
         /// </summary>
         public static Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError> searchGlobalRaw(Messages_SearchGlobal req)
         {
            RequestType<global::MtProto.Api.Scheme.Messages.Messages> response = RequestType<global::MtProto.Api.Scheme.Messages.Messages>.NewResponse(global::MtProto.Api.Scheme.Messages.Messages.constructorsAll, new SearchGlobalRawFromBytes());
            
            return new Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError>(new SearchGlobalRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs reorderStickerSets: [Params] => Request&lt;Bool, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1 })]
         public static Request<Bool, RequestError> reorderStickerSets(bool masks, long[] order) 
         {
            // masks is a plain System.Boolean, unlike the scheme Bool used by several other calls.
            // The order array is passed as given, with no check in this method for duplicates or
            // emptiness.
            Messages_ReorderStickerSets req = new Messages_ReorderStickerSets(masks, order);
            // The reply is decoded as scheme Bool through ReorderStickerSetsFromBytes.
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new ReorderStickerSetsFromBytes());
            
            return new Request<Bool, RequestError>(new ReorderStickerSetsSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of reorderStickerSets.
         /// </summary>
         public static Request<Bool, RequestError> reorderStickerSetsRaw(Messages_ReorderStickerSets req)
         {
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new ReorderStickerSetsRawFromBytes());
            
            return new Request<Bool, RequestError>(new ReorderStickerSetsRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs getDocumentByHash: [Params] => Request&lt;Document, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1 })]
         public static Request<Document, RequestError> getDocumentByHash(byte[] sha256, int size, string mimeType) 
         {
            // The sha256 array is forwarded without a length check here, so bytes of any length
            // reach the parameter object. size and mimeType travel with it.
            Messages_GetDocumentByHash req = new Messages_GetDocumentByHash(sha256, size, mimeType);
            // The reply may be any constructor listed in Document.constructorsAll, and
            // GetDocumentByHashFromBytes decodes it.
            RequestType<Document> response = RequestType<Document>.NewResponse(Document.constructorsAll, new GetDocumentByHashFromBytes());
            
            return new Request<Document, RequestError>(new GetDocumentByHashSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of getDocumentByHash.
         /// </summary>
         public static Request<Document, RequestError> getDocumentByHashRaw(Messages_GetDocumentByHash req)
         {
            RequestType<Document> response = RequestType<Document>.NewResponse(Document.constructorsAll, new GetDocumentByHashRawFromBytes());
            
            return new Request<Document, RequestError>(new GetDocumentByHashRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs searchGifs: [Params] => Request&lt;FoundGifs, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1 })]
         public static Request<FoundGifs, RequestError> searchGifs(string q, int offset) 
         {
            // q is a plain string, so an empty query is forwarded as is rather than treated as
            // absent. offset is an int.
            Messages_SearchGifs req = new Messages_SearchGifs(q, offset);
            RequestType<FoundGifs> response = RequestType<FoundGifs>.NewResponse(FoundGifs.constructorsAll, new SearchGifsFromBytes());
            
            return new Request<FoundGifs, RequestError>(new SearchGifsSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of searchGifs.
         /// </summary>
         public static Request<FoundGifs, RequestError> searchGifsRaw(Messages_SearchGifs req)
         {
            RequestType<FoundGifs> response = RequestType<FoundGifs>.NewResponse(FoundGifs.constructorsAll, new SearchGifsRawFromBytes());
            
            return new Request<FoundGifs, RequestError>(new SearchGifsRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Takes only a hash and has no CompilationArgumentCounts attribute. Its reply type
         /// SavedGifs differs from the FoundGifs that searchGifs returns.
         /// </summary>
         public static Request<SavedGifs, RequestError> getSavedGifs(int hash) 
         {
            Messages_GetSavedGifs req = new Messages_GetSavedGifs(hash);
            RequestType<SavedGifs> response = RequestType<SavedGifs>.NewResponse(SavedGifs.constructorsAll, new GetSavedGifsFromBytes());
            
            return new Request<SavedGifs, RequestError>(new GetSavedGifsSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of getSavedGifs.
         /// </summary>
         public static Request<SavedGifs, RequestError> getSavedGifsRaw(Messages_GetSavedGifs req)
         {
            RequestType<SavedGifs> response = RequestType<SavedGifs>.NewResponse(SavedGifs.constructorsAll, new GetSavedGifsRawFromBytes());
            
            return new Request<SavedGifs, RequestError>(new GetSavedGifsRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs saveGif: [Params] => Request&lt;Bool, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1 })]
         public static Request<Bool, RequestError> saveGif(InputDocument id, Bool unsave) 
         {
            // The same builder covers both directions, chosen only by the scheme Bool value passed
            // as unsave.
            Messages_SaveGif req = new Messages_SaveGif(id, unsave);
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new SaveGifFromBytes());
            
            return new Request<Bool, RequestError>(new SaveGifSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of saveGif.
         /// </summary>
         public static Request<Bool, RequestError> saveGifRaw(Messages_SaveGif req)
         {
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new SaveGifRawFromBytes());
            
            return new Request<Bool, RequestError>(new SaveGifRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs getInlineBotResults: [Params] => Request&lt;BotResults, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1, 1 })]
         public static Request<BotResults, RequestError> getInlineBotResults(InputUser bot, InputPeer peer, FSharpOption<InputGeoPoint> geoPoint, string query, string offset) 
         {
            // geoPoint is optional (None or Some), while query and offset are plain strings that
            // are always present. An empty offset string is therefore forwarded rather than
            // omitted.
            Messages_GetInlineBotResults req = new Messages_GetInlineBotResults(bot, peer, geoPoint, query, offset);
            // The reply is decoded as BotResults, using BotResults.constructorsAll as the accepted
            // set.
            RequestType<BotResults> response = RequestType<BotResults>.NewResponse(BotResults.constructorsAll, new GetInlineBotResultsFromBytes());
            
            return new Request<BotResults, RequestError>(new GetInlineBotResultsSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of getInlineBotResults.
         /// </summary>
         public static Request<BotResults, RequestError> getInlineBotResultsRaw(Messages_GetInlineBotResults req)
         {
            RequestType<BotResults> response = RequestType<BotResults>.NewResponse(BotResults.constructorsAll, new GetInlineBotResultsRawFromBytes());
            
            return new Request<BotResults, RequestError>(new GetInlineBotResultsRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs setInlineBotResults: [Params] => Request&lt;Bool, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1, 1, 1, 1 })]
         public static Request<Bool, RequestError> setInlineBotResults(bool gallery, bool @private, long queryId, InputBotInlineResult[] results, int cacheTime, FSharpOption<string> nextOffset, FSharpOption<InlineBotSwitchPM> switchPm) 
         {
            // In @private, the @ lets the C# keyword private serve as a parameter name. nextOffset
            // and switchPm are options, and results is forwarded as the same array argument.
            Messages_SetInlineBotResults req = new Messages_SetInlineBotResults(gallery, @private, queryId, results, cacheTime, nextOffset, switchPm);
            // Although this call carries the largest parameter set after sendInlineBotResult and
            // editMessage, its reply is only a scheme Bool.
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new SetInlineBotResultsFromBytes());
            
            return new Request<Bool, RequestError>(new SetInlineBotResultsSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of setInlineBotResults.
         /// </summary>
         public static Request<Bool, RequestError> setInlineBotResultsRaw(Messages_SetInlineBotResults req)
         {
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new SetInlineBotResultsRawFromBytes());
            
            return new Request<Bool, RequestError>(new SetInlineBotResultsRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs sendInlineBotResult: [Params] => Request&lt;Updates, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 })]
         public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendInlineBotResult(bool silent, bool background, bool clearDraft, bool hideVia, InputPeer peer, FSharpOption<int> replyToMsgId, long randomId, long queryId, string id, FSharpOption<int> scheduleDate) 
         {
            // Takes ten positional parameters, four of them plain flags in a row. Since silent,
            // background, clearDraft and hideVia share a type, swapping two of them compiles
            // without error. randomId and queryId are taken from the caller, and nothing is
            // generated here.
            Messages_SendInlineBotResult req = new Messages_SendInlineBotResult(silent, background, clearDraft, hideVia, peer, replyToMsgId, randomId, queryId, id, scheduleDate);
            // The reply is decoded as Updates, the same result type as migrateChat and
            // editMessage.
            RequestType<MtProto.Api.Scheme.Common.Updates> response = RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new SendInlineBotResultFromBytes());
            
            return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SendInlineBotResultSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of sendInlineBotResult.
         /// </summary>
         public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendInlineBotResultRaw(Messages_SendInlineBotResult req)
         {
            RequestType<MtProto.Api.Scheme.Common.Updates> response = RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new SendInlineBotResultRawFromBytes());
            
            return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SendInlineBotResultRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs getMessageEditData: [Params] => Request&lt;MessageEditData, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1 })]
         public static Request<MessageEditData, RequestError> getMessageEditData(InputPeer peer, int id) 
         {
            // The message is addressed by a peer plus an int id. editInlineBotMessage instead uses
            // a single InputBotInlineMessageID.
            Messages_GetMessageEditData req = new Messages_GetMessageEditData(peer, id);
            RequestType<MessageEditData> response = RequestType<MessageEditData>.NewResponse(MessageEditData.constructorsAll, new GetMessageEditDataFromBytes());
            
            return new Request<MessageEditData, RequestError>(new GetMessageEditDataSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of getMessageEditData.
         /// </summary>
         public static Request<MessageEditData, RequestError> getMessageEditDataRaw(Messages_GetMessageEditData req)
         {
            RequestType<MessageEditData> response = RequestType<MessageEditData>.NewResponse(MessageEditData.constructorsAll, new GetMessageEditDataRawFromBytes());
            
            return new Request<MessageEditData, RequestError>(new GetMessageEditDataRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs editMessage: [Params] => Request&lt;Updates, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1, 1, 1, 1, 1 })]
         public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editMessage(bool noWebpage, InputPeer peer, int id, FSharpOption<string> message, FSharpOption<InputMedia> media, FSharpOption<ReplyMarkup> replyMarkup, FSharpOption<MessageEntity[]> entities, FSharpOption<int> scheduleDate) 
         {
            // message, media, replyMarkup, entities and scheduleDate are all F# options. For
            // entities, None and Some of an empty array are different values, and each is
            // forwarded as given.
            Messages_EditMessage req = new Messages_EditMessage(noWebpage, peer, id, message, media, replyMarkup, entities, scheduleDate);
            // editMessage returns Updates, while editInlineBotMessage below returns scheme Bool.
            // Callers of the two must handle different result types.
            RequestType<MtProto.Api.Scheme.Common.Updates> response = RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new EditMessageFromBytes());
            
            return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new EditMessageSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of editMessage.
         /// </summary>
         public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editMessageRaw(Messages_EditMessage req)
         {
            RequestType<MtProto.Api.Scheme.Common.Updates> response = RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new EditMessageRawFromBytes());
            
            return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new EditMessageRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs editInlineBotMessage: [Params] => Request&lt;Bool, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1, 1, 1 })]
         public static Request<Bool, RequestError> editInlineBotMessage(bool noWebpage, InputBotInlineMessageID id, FSharpOption<string> message, FSharpOption<InputMedia> media, FSharpOption<ReplyMarkup> replyMarkup, FSharpOption<MessageEntity[]> entities) 
         {
            // Has the same optional fields as editMessage, without scheduleDate. The target is a
            // single InputBotInlineMessageID rather than a peer and id.
            Messages_EditInlineBotMessage req = new Messages_EditInlineBotMessage(noWebpage, id, message, media, replyMarkup, entities);
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new EditInlineBotMessageFromBytes());
            
            return new Request<Bool, RequestError>(new EditInlineBotMessageSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of editInlineBotMessage.
         /// </summary>
         public static Request<Bool, RequestError> editInlineBotMessageRaw(Messages_EditInlineBotMessage req)
         {
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new EditInlineBotMessageRawFromBytes());
            
            return new Request<Bool, RequestError>(new EditInlineBotMessageRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs getBotCallbackAnswer: [Params] => Request&lt;BotCallbackAnswer, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1 })]
         public static Request<BotCallbackAnswer, RequestError> getBotCallbackAnswer(bool game, InputPeer peer, int msgId, FSharpOption<byte[]> data) 
         {
            // data is an optional byte array. game is a plain System.Boolean forwarded beside it.
            Messages_GetBotCallbackAnswer req = new Messages_GetBotCallbackAnswer(game, peer, msgId, data);
            // The reply is decoded as BotCallbackAnswer through GetBotCallbackAnswerFromBytes.
            RequestType<BotCallbackAnswer> response = RequestType<BotCallbackAnswer>.NewResponse(BotCallbackAnswer.constructorsAll, new GetBotCallbackAnswerFromBytes());
            
            return new Request<BotCallbackAnswer, RequestError>(new GetBotCallbackAnswerSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of getBotCallbackAnswer.
         /// </summary>
         public static Request<BotCallbackAnswer, RequestError> getBotCallbackAnswerRaw(Messages_GetBotCallbackAnswer req)
         {
            RequestType<BotCallbackAnswer> response = RequestType<BotCallbackAnswer>.NewResponse(BotCallbackAnswer.constructorsAll, new GetBotCallbackAnswerRawFromBytes());
            
            return new Request<BotCallbackAnswer, RequestError>(new GetBotCallbackAnswerRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs setBotCallbackAnswer: [Params] => Request&lt;Bool, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1, 1 })]
         public static Request<Bool, RequestError> setBotCallbackAnswer(bool alert, long queryId, FSharpOption<string> message, FSharpOption<string> url, int cacheTime) 
         {
            // message and url are independent options, so either, both or neither may be set.
            // cacheTime is always supplied as an int.
            Messages_SetBotCallbackAnswer req = new Messages_SetBotCallbackAnswer(alert, queryId, message, url, cacheTime);
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new SetBotCallbackAnswerFromBytes());
            
            return new Request<Bool, RequestError>(new SetBotCallbackAnswerSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of setBotCallbackAnswer.
         /// </summary>
         public static Request<Bool, RequestError> setBotCallbackAnswerRaw(Messages_SetBotCallbackAnswer req)
         {
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new SetBotCallbackAnswerRawFromBytes());
            
            return new Request<Bool, RequestError>(new SetBotCallbackAnswerRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Takes one array of InputDialogPeer and forwards it unchanged. It carries no
         /// CompilationArgumentCounts attribute.
         /// </summary>
         public static Request<PeerDialogs, RequestError> getPeerDialogs(InputDialogPeer[] peers) 
         {
            Messages_GetPeerDialogs req = new Messages_GetPeerDialogs(peers);
            // The reply is decoded as PeerDialogs through GetPeerDialogsFromBytes.
            RequestType<PeerDialogs> response = RequestType<PeerDialogs>.NewResponse(PeerDialogs.constructorsAll, new GetPeerDialogsFromBytes());
            
            return new Request<PeerDialogs, RequestError>(new GetPeerDialogsSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of getPeerDialogs.
         /// </summary>
         public static Request<PeerDialogs, RequestError> getPeerDialogsRaw(Messages_GetPeerDialogs req)
         {
            RequestType<PeerDialogs> response = RequestType<PeerDialogs>.NewResponse(PeerDialogs.constructorsAll, new GetPeerDialogsRawFromBytes());
            
            return new Request<PeerDialogs, RequestError>(new GetPeerDialogsRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Constructs saveDraft: [Params] => Request&lt;Bool, RequestError&gt;
         /// </summary>         
         [CompilationArgumentCounts(new [] { 1, 1, 1, 1, 1 })]
         public static Request<Bool, RequestError> saveDraft(bool noWebpage, FSharpOption<int> replyToMsgId, InputPeer peer, string message, FSharpOption<MessageEntity[]> entities) 
         {
            // The optional replyToMsgId comes before peer here, whereas sendInlineBotResult takes
            // peer first. message is a plain string rather than an option, so an empty string is
            // forwarded as a value.
            Messages_SaveDraft req = new Messages_SaveDraft(noWebpage, replyToMsgId, peer, message, entities);
            // The reply is scheme Bool, decoded by SaveDraftFromBytes.
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new SaveDraftFromBytes());
            
            return new Request<Bool, RequestError>(new SaveDraftSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Raw twin of saveDraft.
         /// </summary>
         public static Request<Bool, RequestError> saveDraftRaw(Messages_SaveDraft req)
         {
            RequestType<Bool> response = RequestType<Bool>.NewResponse(Bool.constructorsAll, new SaveDraftRawFromBytes());
            
            return new Request<Bool, RequestError>(new SaveDraftRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// getAllDrafts is a property, not a method. It builds no request per call and returns
         /// whatever StartupCode.Api.GetAllDraftsRequest holds.
         /// </summary>
         public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> getAllDrafts { get { return StartupCode.Api.GetAllDraftsRequest; } }
         
         /// <summary>
         /// This is internal and returns whatever StartupCode.Api.GetAllDraftsParams holds. It gives callers inside the
         /// assembly the parameter object for getAllDraftsRaw.
         /// </summary>
         internal static Messages_GetAllDrafts getAllDraftsParams { get { return StartupCode.Api.GetAllDraftsParams; } }
         
         /// <summary>
         /// Each call builds a new Request around the given parameter object. The getAllDrafts
         /// property above does not build one; it only reads StartupCode.Api.GetAllDraftsRequest.
         /// </summary>
         public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> getAllDraftsRaw(Messages_GetAllDrafts req)
         {
            // The reply is decoded as Updates through GetAllDraftsRawFromBytes.
            RequestType<MtProto.Api.Scheme.Common.Updates> response = RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new GetAllDraftsRawFromBytes());
            
            return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new GetAllDraftsRawSerializer(req), 30000, response, new PassError(), false, true, true);
         }
         
         /// <summary>
         /// Takes only a hash, like getSavedGifs, and carries no CompilationArgumentCounts
         /// attribute.
         /// </summary>
         public static Request<FeaturedStickers, RequestError> getFeaturedStickers(int hash) 
         {
            Messages_GetFeaturedStickers req = new Messages_GetFeaturedStickers(hash);
            // The reply is decoded as FeaturedStickers, using FeaturedStickers.constructorsAll as
            // the accepted constructor set.
            RequestType<FeaturedStickers> response = RequestType<FeaturedStickers>.NewResponse(FeaturedStickers.constructorsAll, new GetFeaturedStickersFromBytes());
            
            // Uses the same trailing Request arguments as every other builder in this file.
            return new Request<FeaturedStickers, RequestError>(new GetFeaturedStickersSerializer(req), 30000, response, new PassError(), false, true, true);
         }
      }
   }
}
