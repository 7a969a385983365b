#pragma warning disable 658
using MtProto.Api.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;
namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            /// <summary>
            /// Raw form of the featured stickers query: the caller's Messages_GetFeaturedStickers
            /// goes straight to GetFeaturedStickersRawSerializer, and the reply is handed to
            /// GetFeaturedStickersRawParser with Messages.FeaturedStickers.constructorsAll. The
            /// method reads none of the request's fields, so whatever the caller set, or left at
            /// its default, is what the serializer receives.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.FeaturedStickers, RequestError> getFeaturedStickersRaw(Messages_GetFeaturedStickers req)
            {
                // Every factory in this file passes 30000 and false, true, true in these
                // positions, but each one writes them out itself. Changing the values here leaves
                // every other operation unchanged.
                return new Request<MtProto.Api.Scheme.Messages.FeaturedStickers, RequestError>(new Api.Messages.GetFeaturedStickersRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.FeaturedStickers>.NewResponse(MtProto.Api.Scheme.Messages.FeaturedStickers.constructorsAll, new Api.Messages.GetFeaturedStickersRawParser()), new Api.Messages.GetFeaturedStickersRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Builds the request from a bare array of long ids by wrapping it in
            /// Messages_ReadFeaturedStickers; the method does no null or empty check of its own,
            /// and the reply is parsed as a Bool.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> readFeaturedStickers(long[] id)
            {
                Messages_ReadFeaturedStickers obj = new Messages_ReadFeaturedStickers(id);
                // The plain and Raw forms use separate classes (ReadFeaturedStickersSerializer
                // versus ReadFeaturedStickersRawSerializer, and likewise for the parser and error
                // handler). An edit to one form's classes does not reach the other form.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.ReadFeaturedStickersSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.ReadFeaturedStickersParser()), new Api.Messages.ReadFeaturedStickersErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of readFeaturedStickers: takes a prebuilt Messages_ReadFeaturedStickers, so
            /// a caller can reuse one parameter object across several requests. The reply is still
            /// decoded against Bool.constructorsAll.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> readFeaturedStickersRaw(Messages_ReadFeaturedStickers req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.ReadFeaturedStickersRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.ReadFeaturedStickersRawParser()), new Api.Messages.ReadFeaturedStickersRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Copies attached and hash, in that order, into Messages_GetRecentStickers and expects
            /// a Messages.RecentStickers reply. The hash is forwarded untouched; this method
            /// neither computes nor checks it.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.RecentStickers, RequestError> getRecentStickers(bool attached, int hash)
            {
                Messages_GetRecentStickers obj = new Messages_GetRecentStickers(attached, hash);
                return new Request<MtProto.Api.Scheme.Messages.RecentStickers, RequestError>(new Api.Messages.GetRecentStickersSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.RecentStickers>.NewResponse(MtProto.Api.Scheme.Messages.RecentStickers.constructorsAll, new Api.Messages.GetRecentStickersParser()), new Api.Messages.GetRecentStickersErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getRecentStickers: the caller's Messages_GetRecentStickers is serialized
            /// by GetRecentStickersRawSerializer and parsed by GetRecentStickersRawParser into
            /// Messages.RecentStickers.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.RecentStickers, RequestError> getRecentStickersRaw(Messages_GetRecentStickers req)
            {
                return new Request<MtProto.Api.Scheme.Messages.RecentStickers, RequestError>(new Api.Messages.GetRecentStickersRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.RecentStickers>.NewResponse(MtProto.Api.Scheme.Messages.RecentStickers.constructorsAll, new Api.Messages.GetRecentStickersRawParser()), new Api.Messages.GetRecentStickersRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// The attached argument is a built-in bool, but unsave is typed Bool, the same type
            /// this method returns. Callers therefore supply a Bool value for unsave rather than
            /// true or false.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> saveRecentSticker(bool attached, InputDocument id, Bool unsave)
            {
                // Arguments go to the Messages_SaveRecentSticker constructor by position
                // (attached, id, unsave). Reordering the parameters here without matching the
                // constructor would swap fields silently wherever the types line up.
                Messages_SaveRecentSticker obj = new Messages_SaveRecentSticker(attached, id, unsave);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.SaveRecentStickerSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.SaveRecentStickerParser()), new Api.Messages.SaveRecentStickerErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of saveRecentSticker: the caller fills in Messages_SaveRecentSticker,
            /// including its Bool field, and the reply is parsed as a Bool by
            /// SaveRecentStickerRawParser.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> saveRecentStickerRaw(Messages_SaveRecentSticker req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.SaveRecentStickerRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.SaveRecentStickerRawParser()), new Api.Messages.SaveRecentStickerRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Takes only the attached flag, wraps it in Messages_ClearRecentStickers and expects a
            /// Bool reply. The attached flag is copied over unchanged.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> clearRecentStickers(bool attached)
            {
                Messages_ClearRecentStickers obj = new Messages_ClearRecentStickers(attached);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.ClearRecentStickersSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.ClearRecentStickersParser()), new Api.Messages.ClearRecentStickersErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of clearRecentStickers, taking a prebuilt Messages_ClearRecentStickers and
            /// using the ClearRecentStickersRaw serializer, parser and error handler.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> clearRecentStickersRaw(Messages_ClearRecentStickers req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.ClearRecentStickersRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.ClearRecentStickersRawParser()), new Api.Messages.ClearRecentStickersRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Paging arguments are forwarded without checks: offsetId is a long and limit an int,
            /// so a zero or negative limit reaches the serializer as given. The reply is decoded
            /// against Messages.ArchivedStickers.constructorsAll.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.ArchivedStickers, RequestError> getArchivedStickers(bool masks, long offsetId, int limit)
            {
                Messages_GetArchivedStickers obj = new Messages_GetArchivedStickers(masks, offsetId, limit);
                return new Request<MtProto.Api.Scheme.Messages.ArchivedStickers, RequestError>(new Api.Messages.GetArchivedStickersSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.ArchivedStickers>.NewResponse(MtProto.Api.Scheme.Messages.ArchivedStickers.constructorsAll, new Api.Messages.GetArchivedStickersParser()), new Api.Messages.GetArchivedStickersErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getArchivedStickers; a caller paging through results can update the
            /// offset on one Messages_GetArchivedStickers and pass it again.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.ArchivedStickers, RequestError> getArchivedStickersRaw(Messages_GetArchivedStickers req)
            {
                return new Request<MtProto.Api.Scheme.Messages.ArchivedStickers, RequestError>(new Api.Messages.GetArchivedStickersRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.ArchivedStickers>.NewResponse(MtProto.Api.Scheme.Messages.ArchivedStickers.constructorsAll, new Api.Messages.GetArchivedStickersRawParser()), new Api.Messages.GetArchivedStickersRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Wraps the single hash in Messages_GetMaskStickers and expects Messages.AllStickers,
            /// a different result type from the one getRecentStickers and getFavedStickers use.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.AllStickers, RequestError> getMaskStickers(int hash)
            {
                Messages_GetMaskStickers obj = new Messages_GetMaskStickers(hash);
                return new Request<MtProto.Api.Scheme.Messages.AllStickers, RequestError>(new Api.Messages.GetMaskStickersSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.AllStickers>.NewResponse(MtProto.Api.Scheme.Messages.AllStickers.constructorsAll, new Api.Messages.GetMaskStickersParser()), new Api.Messages.GetMaskStickersErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getMaskStickers: the prebuilt Messages_GetMaskStickers goes to
            /// GetMaskStickersRawSerializer, and the reply is parsed into Messages.AllStickers.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.AllStickers, RequestError> getMaskStickersRaw(Messages_GetMaskStickers req)
            {
                return new Request<MtProto.Api.Scheme.Messages.AllStickers, RequestError>(new Api.Messages.GetMaskStickersRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.AllStickers>.NewResponse(MtProto.Api.Scheme.Messages.AllStickers.constructorsAll, new Api.Messages.GetMaskStickersRawParser()), new Api.Messages.GetMaskStickersRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Wraps an InputStickeredMedia in Messages_GetAttachedStickers and expects a TlVector
            /// of StickerSetCovered. It is the only operation in this file whose result is a
            /// vector.
            /// </summary>
            public static Request<TlVector<MtProto.Api.Scheme.Common.StickerSetCovered>, RequestError> getAttachedStickers(InputStickeredMedia media)
            {
                Messages_GetAttachedStickers obj = new Messages_GetAttachedStickers(media);
                // Because the outer result is a TlVector, NewResponse receives
                // TypeConstructors.tlVectorSet instead of a constructorsAll set. The elements are
                // then decoded to StickerSetCovered by GetAttachedStickersParser.
                return new Request<TlVector<MtProto.Api.Scheme.Common.StickerSetCovered>, RequestError>(new Api.Messages.GetAttachedStickersSerializer(obj), 30000, RequestType<TlVector<MtProto.Api.Scheme.Common.StickerSetCovered>>.NewResponse(TypeConstructors.tlVectorSet, new Api.Messages.GetAttachedStickersParser()), new Api.Messages.GetAttachedStickersErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getAttachedStickers; it also passes TypeConstructors.tlVectorSet, so
            /// both forms accept the same outer vector constructors.
            /// </summary>
            public static Request<TlVector<MtProto.Api.Scheme.Common.StickerSetCovered>, RequestError> getAttachedStickersRaw(Messages_GetAttachedStickers req)
            {
                return new Request<TlVector<MtProto.Api.Scheme.Common.StickerSetCovered>, RequestError>(new Api.Messages.GetAttachedStickersRawSerializer(req), 30000, RequestType<TlVector<MtProto.Api.Scheme.Common.StickerSetCovered>>.NewResponse(TypeConstructors.tlVectorSet, new Api.Messages.GetAttachedStickersRawParser()), new Api.Messages.GetAttachedStickersRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Takes six arguments: the two flags, the peer and int message id, the target user,
            /// and the score. The score is forwarded without any range check, and the reply is
            /// decoded as Updates rather than Bool.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> setGameScore(bool editMessage, bool force, InputPeer peer, int id, InputUser userId, int score)
            {
                // The order editMessage, force, peer, id, userId, score must match the
                // Messages_SetGameScore constructor. The three int and bool arguments could be
                // swapped without a type error.
                Messages_SetGameScore obj = new Messages_SetGameScore(editMessage, force, peer, id, userId, score);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new Api.Messages.SetGameScoreSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new Api.Messages.SetGameScoreParser()), new Api.Messages.SetGameScoreErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of setGameScore: the caller's Messages_SetGameScore goes to
            /// SetGameScoreRawSerializer, and the reply is parsed into Updates.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> setGameScoreRaw(Messages_SetGameScore req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new Api.Messages.SetGameScoreRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new Api.Messages.SetGameScoreRawParser()), new Api.Messages.SetGameScoreRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Same score fields as setGameScore, but the target message is one
            /// InputBotInlineMessageID instead of a peer plus int id. The reply is decoded as a
            /// Bool, not as Updates.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setInlineGameScore(bool editMessage, bool force, InputBotInlineMessageID id, InputUser userId, int score)
            {
                Messages_SetInlineGameScore obj = new Messages_SetInlineGameScore(editMessage, force, id, userId, score);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.SetInlineGameScoreSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.SetInlineGameScoreParser()), new Api.Messages.SetInlineGameScoreErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of setInlineGameScore, using the SetInlineGameScoreRaw serializer, parser
            /// and error handler on a prebuilt Messages_SetInlineGameScore.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setInlineGameScoreRaw(Messages_SetInlineGameScore req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.SetInlineGameScoreRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.SetInlineGameScoreRawParser()), new Api.Messages.SetInlineGameScoreRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Identifies the message by peer and int id and the player by userId, then expects a
            /// Messages.HighScores reply parsed by GetGameHighScoresParser.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.HighScores, RequestError> getGameHighScores(InputPeer peer, int id, InputUser userId)
            {
                Messages_GetGameHighScores obj = new Messages_GetGameHighScores(peer, id, userId);
                return new Request<MtProto.Api.Scheme.Messages.HighScores, RequestError>(new Api.Messages.GetGameHighScoresSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.HighScores>.NewResponse(MtProto.Api.Scheme.Messages.HighScores.constructorsAll, new Api.Messages.GetGameHighScoresParser()), new Api.Messages.GetGameHighScoresErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getGameHighScores, taking a prebuilt Messages_GetGameHighScores.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.HighScores, RequestError> getGameHighScoresRaw(Messages_GetGameHighScores req)
            {
                return new Request<MtProto.Api.Scheme.Messages.HighScores, RequestError>(new Api.Messages.GetGameHighScoresRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.HighScores>.NewResponse(MtProto.Api.Scheme.Messages.HighScores.constructorsAll, new Api.Messages.GetGameHighScoresRawParser()), new Api.Messages.GetGameHighScoresRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Inline counterpart of getGameHighScores: the message is an InputBotInlineMessageID,
            /// and the reply type is the same Messages.HighScores.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.HighScores, RequestError> getInlineGameHighScores(InputBotInlineMessageID id, InputUser userId)
            {
                Messages_GetInlineGameHighScores obj = new Messages_GetInlineGameHighScores(id, userId);
                return new Request<MtProto.Api.Scheme.Messages.HighScores, RequestError>(new Api.Messages.GetInlineGameHighScoresSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.HighScores>.NewResponse(MtProto.Api.Scheme.Messages.HighScores.constructorsAll, new Api.Messages.GetInlineGameHighScoresParser()), new Api.Messages.GetInlineGameHighScoresErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getInlineGameHighScores, pairing Messages.HighScores.constructorsAll
            /// with GetInlineGameHighScoresRawParser.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.HighScores, RequestError> getInlineGameHighScoresRaw(Messages_GetInlineGameHighScores req)
            {
                return new Request<MtProto.Api.Scheme.Messages.HighScores, RequestError>(new Api.Messages.GetInlineGameHighScoresRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.HighScores>.NewResponse(MtProto.Api.Scheme.Messages.HighScores.constructorsAll, new Api.Messages.GetInlineGameHighScoresRawParser()), new Api.Messages.GetInlineGameHighScoresRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Copies userId, maxId and limit into Messages_GetCommonChats and expects a
            /// Messages.Chats reply. maxId and limit are plain ints forwarded without bounds
            /// checks.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Chats, RequestError> getCommonChats(InputUser userId, int maxId, int limit)
            {
                Messages_GetCommonChats obj = new Messages_GetCommonChats(userId, maxId, limit);
                return new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new Api.Messages.GetCommonChatsSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, new Api.Messages.GetCommonChatsParser()), new Api.Messages.GetCommonChatsErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getCommonChats; it shares the Messages.Chats result type with
            /// getAllChats but uses its own parser and error handler.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Chats, RequestError> getCommonChatsRaw(Messages_GetCommonChats req)
            {
                return new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new Api.Messages.GetCommonChatsRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, new Api.Messages.GetCommonChatsRawParser()), new Api.Messages.GetCommonChatsRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// exceptIds is an int array, unlike the long ids that readFeaturedStickers takes. It
            /// is wrapped in Messages_GetAllChats with no null or empty check here.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Chats, RequestError> getAllChats(int[] exceptIds)
            {
                Messages_GetAllChats obj = new Messages_GetAllChats(exceptIds);
                return new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new Api.Messages.GetAllChatsSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, new Api.Messages.GetAllChatsParser()), new Api.Messages.GetAllChatsErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getAllChats, decoding the reply against Messages.Chats.constructorsAll
            /// with GetAllChatsRawParser.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Chats, RequestError> getAllChatsRaw(Messages_GetAllChats req)
            {
                return new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new Api.Messages.GetAllChatsRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, new Api.Messages.GetAllChatsRawParser()), new Api.Messages.GetAllChatsRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Wraps the url string and the int hash in Messages_GetWebPage and expects a WebPage
            /// reply. The url is not checked for null, emptiness or format before serialization.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.WebPage, RequestError> getWebPage(string url, int hash)
            {
                Messages_GetWebPage obj = new Messages_GetWebPage(url, hash);
                return new Request<MtProto.Api.Scheme.Common.WebPage, RequestError>(new Api.Messages.GetWebPageSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.WebPage>.NewResponse(MtProto.Api.Scheme.Common.WebPage.constructorsAll, new Api.Messages.GetWebPageParser()), new Api.Messages.GetWebPageErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getWebPage, taking a prebuilt Messages_GetWebPage and using the
            /// GetWebPageRaw serializer, parser and error handler.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.WebPage, RequestError> getWebPageRaw(Messages_GetWebPage req)
            {
                return new Request<MtProto.Api.Scheme.Common.WebPage, RequestError>(new Api.Messages.GetWebPageRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.WebPage>.NewResponse(MtProto.Api.Scheme.Common.WebPage.constructorsAll, new Api.Messages.GetWebPageRawParser()), new Api.Messages.GetWebPageRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// The single pinned flag is sent together with an InputDialogPeer, so pinning and
            /// unpinning go through the same call with different flag values. The reply is parsed
            /// as a Bool.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> toggleDialogPin(bool pinned, InputDialogPeer peer)
            {
                Messages_ToggleDialogPin obj = new Messages_ToggleDialogPin(pinned, peer);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.ToggleDialogPinSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.ToggleDialogPinParser()), new Api.Messages.ToggleDialogPinErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of toggleDialogPin, taking a prebuilt Messages_ToggleDialogPin.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> toggleDialogPinRaw(Messages_ToggleDialogPin req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.ToggleDialogPinRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.ToggleDialogPinRawParser()), new Api.Messages.ToggleDialogPinRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Forwards force, folderId and the order array to Messages_ReorderPinnedDialogs as
            /// given. The array's element order is whatever the caller passes; nothing here sorts
            /// it or removes duplicates.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> reorderPinnedDialogs(bool force, int folderId, InputDialogPeer[] order)
            {
                Messages_ReorderPinnedDialogs obj = new Messages_ReorderPinnedDialogs(force, folderId, order);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.ReorderPinnedDialogsSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.ReorderPinnedDialogsParser()), new Api.Messages.ReorderPinnedDialogsErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of reorderPinnedDialogs, decoding the reply as a Bool with
            /// ReorderPinnedDialogsRawParser.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> reorderPinnedDialogsRaw(Messages_ReorderPinnedDialogs req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.ReorderPinnedDialogsRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.ReorderPinnedDialogsRawParser()), new Api.Messages.ReorderPinnedDialogsRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Takes only folderId, wraps it in Messages_GetPinnedDialogs and expects a
            /// Messages.PeerDialogs reply.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.PeerDialogs, RequestError> getPinnedDialogs(int folderId)
            {
                Messages_GetPinnedDialogs obj = new Messages_GetPinnedDialogs(folderId);
                return new Request<MtProto.Api.Scheme.Messages.PeerDialogs, RequestError>(new Api.Messages.GetPinnedDialogsSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.PeerDialogs>.NewResponse(MtProto.Api.Scheme.Messages.PeerDialogs.constructorsAll, new Api.Messages.GetPinnedDialogsParser()), new Api.Messages.GetPinnedDialogsErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of getPinnedDialogs, using the GetPinnedDialogsRaw serializer, parser and
            /// error handler.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.PeerDialogs, RequestError> getPinnedDialogsRaw(Messages_GetPinnedDialogs req)
            {
                return new Request<MtProto.Api.Scheme.Messages.PeerDialogs, RequestError>(new Api.Messages.GetPinnedDialogsRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Messages.PeerDialogs>.NewResponse(MtProto.Api.Scheme.Messages.PeerDialogs.constructorsAll, new Api.Messages.GetPinnedDialogsRawParser()), new Api.Messages.GetPinnedDialogsRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// error and shippingOptions are F# option values from FSharp.Core. Callers build them
            /// with FSharpOption&lt;T&gt;.Some or pass FSharpOption&lt;T&gt;.None, and the
            /// serializer receives them in that form; queryId is a plain long.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setBotShippingResults(long queryId, Microsoft.FSharp.Core.FSharpOption<string> error, Microsoft.FSharp.Core.FSharpOption<ShippingOption[]> shippingOptions)
            {
                // Positional order queryId, error, shippingOptions must match the
                // Messages_SetBotShippingResults constructor.
                Messages_SetBotShippingResults obj = new Messages_SetBotShippingResults(queryId, error, shippingOptions);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.SetBotShippingResultsSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.SetBotShippingResultsParser()), new Api.Messages.SetBotShippingResultsErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of setBotShippingResults: the option-typed fields are set on the prebuilt
            /// Messages_SetBotShippingResults by the caller.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setBotShippingResultsRaw(Messages_SetBotShippingResults req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.SetBotShippingResultsRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.SetBotShippingResultsRawParser()), new Api.Messages.SetBotShippingResultsRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// success is a built-in bool and error an FSharpOption&lt;string&gt;; both are copied
            /// with queryId into Messages_SetBotPrecheckoutResults, and the reply is parsed as a
            /// Bool.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setBotPrecheckoutResults(bool success, long queryId, Microsoft.FSharp.Core.FSharpOption<string> error)
            {
                Messages_SetBotPrecheckoutResults obj = new Messages_SetBotPrecheckoutResults(success, queryId, error);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.SetBotPrecheckoutResultsSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.SetBotPrecheckoutResultsParser()), new Api.Messages.SetBotPrecheckoutResultsErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of setBotPrecheckoutResults, taking a prebuilt
            /// Messages_SetBotPrecheckoutResults.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setBotPrecheckoutResultsRaw(Messages_SetBotPrecheckoutResults req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new Api.Messages.SetBotPrecheckoutResultsRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Api.Messages.SetBotPrecheckoutResultsRawParser()), new Api.Messages.SetBotPrecheckoutResultsRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Wraps an InputPeer and an InputMedia in Messages_UploadMedia and expects a
            /// MessageMedia reply decoded against MessageMedia.constructorsAll.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.MessageMedia, RequestError> uploadMedia(InputPeer peer, InputMedia media)
            {
                Messages_UploadMedia obj = new Messages_UploadMedia(peer, media);
                return new Request<MtProto.Api.Scheme.Common.MessageMedia, RequestError>(new Api.Messages.UploadMediaSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.MessageMedia>.NewResponse(MtProto.Api.Scheme.Common.MessageMedia.constructorsAll, new Api.Messages.UploadMediaParser()), new Api.Messages.UploadMediaErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of uploadMedia, using the UploadMediaRaw serializer, parser and error
            /// handler.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.MessageMedia, RequestError> uploadMediaRaw(Messages_UploadMedia req)
            {
                return new Request<MtProto.Api.Scheme.Common.MessageMedia, RequestError>(new Api.Messages.UploadMediaRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.MessageMedia>.NewResponse(MtProto.Api.Scheme.Common.MessageMedia.constructorsAll, new Api.Messages.UploadMediaRawParser()), new Api.Messages.UploadMediaRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// randomId comes from the caller; this method generates no value, so calls that need
            /// distinct ids must pass distinct numbers. The reply is decoded as Updates.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendScreenshotNotification(InputPeer peer, int replyToMsgId, long randomId)
            {
                Messages_SendScreenshotNotification obj = new Messages_SendScreenshotNotification(peer, replyToMsgId, randomId);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new Api.Messages.SendScreenshotNotificationSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new Api.Messages.SendScreenshotNotificationParser()), new Api.Messages.SendScreenshotNotificationErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Raw form of sendScreenshotNotification, where the prebuilt
            /// Messages_SendScreenshotNotification already holds the caller's randomId.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendScreenshotNotificationRaw(Messages_SendScreenshotNotification req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new Api.Messages.SendScreenshotNotificationRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new Api.Messages.SendScreenshotNotificationRawParser()), new Api.Messages.SendScreenshotNotificationRawErrorHandler(), false, true, true);
            }

            /// <summary>
            /// Wraps the hash in Messages_GetFavedStickers and expects Messages.FavedStickers. It
            /// follows the same pattern as getRecentStickers and getMaskStickers, each with its own
            /// result type.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.FavedStickers, RequestError> getFavedStickers(int hash)
            {
                Messages_GetFavedStickers obj = new Messages_GetFavedStickers(hash);
                return new Request<MtProto.Api.Scheme.Messages.FavedStickers, RequestError>(new Api.Messages.GetFavedStickersSerializer(obj), 30000, RequestType<MtProto.Api.Scheme.Messages.FavedStickers>.NewResponse(MtProto.Api.Scheme.Messages.FavedStickers.constructorsAll, new Api.Messages.GetFavedStickersParser()), new Api.Messages.GetFavedStickersErrorHandler(), false, true, true);
            }
        }
    }
}
