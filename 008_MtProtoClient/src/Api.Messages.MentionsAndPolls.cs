/*
 * Builds typed request values for a group of message-related remote calls, covering stickers,
 * mentions, polls, drafts, dialog marks, chat settings and emoji keywords. Most calls come as a
 * pair: a convenience method packs loose arguments into the matching Params record, and a Raw
 * method takes a ready record. Each Raw builder wraps that record in SerializeParams and chooses a
 * response decoder for the expected reply type. It adds a PassError handler and passes the fixed
 * value 30000 with the flags false, true, true. Calls with no arguments are exposed as static
 * properties, each built once from a fresh empty Params record.
 */
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;
using Params = MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;

namespace MtProto.Client;

public static partial class Api
{
    public static partial class Messages
    {
        /// <summary>
        /// Takes a prebuilt Params record, so callers can build or reuse it themselves. The reply
        /// is decoded as FavedStickers using that type's full constructor set, and errors go
        /// through a PassError handler.
        /// </summary>
        public static Request<FavedStickers, RequestError> getFavedStickersRaw(Params.Messages_GetFavedStickers req)
            =>
                new Request<FavedStickers, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<FavedStickers>.NewResponse(FavedStickers.constructorsAll, new DecodeReply<FavedStickers>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// unfave is the scheme's Bool type, not a C# bool, so callers must pass a scheme value
        /// rather than true or false.
        /// </summary>
        public static Request<Bool, RequestError> faveSticker(InputDocument id, Bool unfave)
            =>
                faveStickerRaw(new Params.Messages_FaveSticker(id, unfave));

        /// <summary>
        /// Decodes the reply with Bool.constructorsAll, the same decoder that markDialogUnreadRaw,
        /// clearAllDraftsRaw and editChatAboutRaw use.
        /// </summary>
        public static Request<Bool, RequestError> faveStickerRaw(Params.Messages_FaveSticker req)
            =>
                new Request<Bool, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<Bool>.NewResponse(Bool.constructorsAll, new DecodeReply<Bool>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// The arguments are forwarded by position into Messages_GetUnreadMentions. Swapping two
        /// int arguments, such as maxId and minId, still compiles but sends the wrong values.
        /// </summary>
        public static Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError> getUnreadMentions(
            InputPeer peer,
            int @offsetId,
            int @addOffset,
            int limit,
            int maxId,
            int minId)
            =>
                getUnreadMentionsRaw(new Params.Messages_GetUnreadMentions(peer, offsetId, addOffset, limit, maxId, minId));

        /// <summary>
        /// The reply type carries the global:: prefix because, inside the enclosing class Messages,
        /// the bare name would refer to that class instead of the scheme type.
        /// </summary>
        public static Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError> getUnreadMentionsRaw(Params.Messages_GetUnreadMentions req)
            =>
                new Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<global::MtProto.Api.Scheme.Messages.Messages>.NewResponse(global::MtProto.Api.Scheme.Messages.Messages.constructorsAll, new DecodeReply<global::MtProto.Api.Scheme.Messages.Messages>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// Only the peer is sent, and the reply comes back as an AffectedHistory value.
        /// </summary>
        public static Request<AffectedHistory, RequestError> readMentions(InputPeer peer)
            =>
                readMentionsRaw(new Params.Messages_ReadMentions(peer));

        /// <summary>
        /// Same shape as the other Raw builders; only the AffectedHistory reply type and its
        /// constructorsAll set differ.
        /// </summary>
        public static Request<AffectedHistory, RequestError> readMentionsRaw(Params.Messages_ReadMentions req)
            =>
                new Request<AffectedHistory, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<AffectedHistory>.NewResponse(AffectedHistory.constructorsAll, new DecodeReply<AffectedHistory>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// limit and hash are forwarded unchanged, with no range checks on this side.
        /// </summary>
        public static Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError> getRecentLocations(InputPeer peer, int limit, int hash)
            =>
                getRecentLocationsRaw(new Params.Messages_GetRecentLocations(peer, limit, hash));

        /// <summary>
        /// Uses the same scheme Messages reply type as getUnreadMentionsRaw, so it needs the same
        /// global::-qualified decoder.
        /// </summary>
        public static Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError> getRecentLocationsRaw(Params.Messages_GetRecentLocations req)
            =>
                new Request<global::MtProto.Api.Scheme.Messages.Messages, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<global::MtProto.Api.Scheme.Messages.Messages>.NewResponse(global::MtProto.Api.Scheme.Messages.Messages.constructorsAll, new DecodeReply<global::MtProto.Api.Scheme.Messages.Messages>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// replyToMsgId and scheduleDate are F# options: pass FSharpOption&lt;int&gt;.None to leave
        /// them out, or FSharpOption&lt;int&gt;.Some(n) to set them. The three leading bools and
        /// the media array are forwarded as given.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendMultiMedia(
            bool silent,
            bool background,
            bool clearDraft,
            InputPeer peer,
            FSharpOption<int> @replyToMsgId,
            InputSingleMedia[] multiMedia,
            FSharpOption<int> @scheduleDate)
            =>
                sendMultiMediaRaw(new Params.Messages_SendMultiMedia(silent, background, clearDraft, peer, replyToMsgId, multiMedia, scheduleDate));

        /// <summary>
        /// Decodes the reply as the common Updates type, as the pin, vote, poll-results and
        /// banned-rights builders also do.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendMultiMediaRaw(Params.Messages_SendMultiMedia req)
            =>
                new Request<MtProto.Api.Scheme.Common.Updates, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()),new PassError(),
                    false,
                    true,
                    true
                );

        public static Request<EncryptedFile, RequestError> uploadEncryptedFile(InputEncryptedChat peer, InputEncryptedFile @file)
            =>
                uploadEncryptedFileRaw(new Params.Messages_UploadEncryptedFile(peer, file));

        /// <summary>
        /// Decodes the reply with EncryptedFile.constructorsAll.
        /// </summary>
        public static Request<EncryptedFile, RequestError> uploadEncryptedFileRaw(Params.Messages_UploadEncryptedFile req)
            =>
                new Request<EncryptedFile, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<EncryptedFile>.NewResponse(EncryptedFile.constructorsAll, new DecodeReply<EncryptedFile>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// q and hash are forwarded unchanged; an empty q is passed on without any check here.
        /// </summary>
        public static Request<FoundStickerSets, RequestError> searchStickerSets(bool excludeFeatured, string q, int hash)
            =>
                searchStickerSetsRaw(new Params.Messages_SearchStickerSets(excludeFeatured, q, hash));

        /// <summary>
        /// Decodes FoundStickerSets with its full constructor set.
        /// </summary>
        public static Request<FoundStickerSets, RequestError> searchStickerSetsRaw(Params.Messages_SearchStickerSets req)
            =>
                new Request<FoundStickerSets, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<FoundStickerSets>.NewResponse(FoundStickerSets.constructorsAll, new DecodeReply<FoundStickerSets>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// Built once when the class is first initialised. Every later read returns that same
        /// Request instance, since the call takes no arguments.
        /// </summary>
        public static Request<TlVector<MessageRange>, RequestError> getSplitRanges { get; }
            = getSplitRangesRaw(getSplitRangesParams);

        /// <summary>
        /// Expression-bodied, so each read creates a new empty record. Because it is a property, it
        /// works when the getSplitRanges initializer above runs, whereas a static field declared
        /// after that initializer would still be null then.
        /// </summary>
        internal static Params.Messages_GetSplitRanges getSplitRangesParams
            => new Params.Messages_GetSplitRanges();

        /// <summary>
        /// The reply is a vector, so NewResponse gets TypeConstructors.tlVectorSet instead of an
        /// element type's constructorsAll set.
        /// </summary>
        public static Request<TlVector<MessageRange>, RequestError> getSplitRangesRaw(Params.Messages_GetSplitRanges req)
            =>
                new Request<TlVector<MessageRange>, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<TlVector<MessageRange>>.NewResponse(TypeConstructors.tlVectorSet, new DecodeReply<TlVector<MessageRange>>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// Unlike faveSticker, unread is a plain C# bool, and the peer is an InputDialogPeer rather
        /// than an InputPeer.
        /// </summary>
        public static Request<Bool, RequestError> markDialogUnread(bool unread, InputDialogPeer peer)
            =>
                markDialogUnreadRaw(new Params.Messages_MarkDialogUnread(unread, peer));

        /// <summary>
        /// Decodes a scheme Bool reply with Bool.constructorsAll.
        /// </summary>
        public static Request<Bool, RequestError> markDialogUnreadRaw(Params.Messages_MarkDialogUnread req)
            =>
                new Request<Bool, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<Bool>.NewResponse(Bool.constructorsAll, new DecodeReply<Bool>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// Cached the same way as getSplitRanges: one Request is built at type initialisation and
        /// shared by every caller.
        /// </summary>
        public static Request<TlVector<DialogPeer>, RequestError> getDialogUnreadMarks { get; }
            = getDialogUnreadMarksRaw(getDialogUnreadMarksParams);

        /// <summary>
        /// Returns a fresh empty record on each read, so the initializer above does not depend on
        /// the order in which static members are initialised.
        /// </summary>
        internal static Params.Messages_GetDialogUnreadMarks getDialogUnreadMarksParams
            => new Params.Messages_GetDialogUnreadMarks();

        /// <summary>
        /// Another vector reply, so TypeConstructors.tlVectorSet is the constructor set passed to
        /// NewResponse.
        /// </summary>
        public static Request<TlVector<DialogPeer>, RequestError> getDialogUnreadMarksRaw(Params.Messages_GetDialogUnreadMarks req)
            =>
                new Request<TlVector<DialogPeer>, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<TlVector<DialogPeer>>.NewResponse(TypeConstructors.tlVectorSet, new DecodeReply<TlVector<DialogPeer>>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// Another call without arguments, held as a single shared Request built at type
        /// initialisation.
        /// </summary>
        public static Request<Bool, RequestError> clearAllDrafts { get; }
            = clearAllDraftsRaw(clearAllDraftsParams);

        /// <summary>
        /// Computed on each read, so the clearAllDrafts initializer gets a non-null record whatever
        /// the declaration order.
        /// </summary>
        internal static Params.Messages_ClearAllDrafts clearAllDraftsParams
            => new Params.Messages_ClearAllDrafts();

        /// <summary>
        /// Unlike the two cached vector calls above, this one decodes a scheme Bool.
        /// </summary>
        public static Request<Bool, RequestError> clearAllDraftsRaw(Params.Messages_ClearAllDrafts req)
            =>
                new Request<Bool, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<Bool>.NewResponse(Bool.constructorsAll, new DecodeReply<Bool>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// silent and id are forwarded as given, and id is not checked against the peer here.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> updatePinnedMessage(bool silent, InputPeer peer, int id)
            =>
                updatePinnedMessageRaw(new Params.Messages_UpdatePinnedMessage(silent, peer, id));

        /// <summary>
        /// Decodes the reply as common Updates.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> updatePinnedMessageRaw(Params.Messages_UpdatePinnedMessage req)
            =>
                new Request<MtProto.Api.Scheme.Common.Updates, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// options is an array of byte arrays, each forwarded as-is. An empty outer array is passed
        /// on without checks.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendVote(InputPeer peer, int msgId, byte[][] options)
            =>
                sendVoteRaw(new Params.Messages_SendVote(peer, msgId, options));

        /// <summary>
        /// Decodes the reply as common Updates, not as a poll-specific type.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendVoteRaw(Params.Messages_SendVote req)
            =>
                new Request<MtProto.Api.Scheme.Common.Updates, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// peer and msgId are both forwarded unchanged.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> getPollResults(InputPeer peer, int msgId)
            =>
                getPollResultsRaw(new Params.Messages_GetPollResults(peer, msgId));

        /// <summary>
        /// Like sendVoteRaw, decodes the answer as common Updates.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> getPollResultsRaw(Params.Messages_GetPollResults req)
            =>
                new Request<MtProto.Api.Scheme.Common.Updates, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// Only the peer is sent.
        /// </summary>
        public static Request<ChatOnlines, RequestError> getOnlines(InputPeer peer)
            =>
                getOnlinesRaw(new Params.Messages_GetOnlines(peer));

        /// <summary>
        /// Decodes ChatOnlines with its full constructor set.
        /// </summary>
        public static Request<ChatOnlines, RequestError> getOnlinesRaw(Params.Messages_GetOnlines req)
            =>
                new Request<ChatOnlines, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<ChatOnlines>.NewResponse(ChatOnlines.constructorsAll, new DecodeReply<ChatOnlines>()),new PassError(),
                    false,
                    true,
                    true
                );

        public static Request<StatsURL, RequestError> getStatsURL(bool dark, InputPeer peer, string @params)
            =>
                getStatsURLRaw(new Params.Messages_GetStatsURL(dark, peer, @params));

        /// <summary>
        /// Decodes StatsURL with its full constructor set.
        /// </summary>
        public static Request<StatsURL, RequestError> getStatsURLRaw(Params.Messages_GetStatsURL req)
            =>
                new Request<StatsURL, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<StatsURL>.NewResponse(StatsURL.constructorsAll, new DecodeReply<StatsURL>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// about is forwarded unchanged, with neither its length nor emptiness checked here.
        /// </summary>
        public static Request<Bool, RequestError> editChatAbout(InputPeer peer, string about)
            =>
                editChatAboutRaw(new Params.Messages_EditChatAbout(peer, about));

        /// <summary>
        /// Decodes a scheme Bool reply.
        /// </summary>
        public static Request<Bool, RequestError> editChatAboutRaw(Params.Messages_EditChatAbout req)
            =>
                new Request<Bool, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<Bool>.NewResponse(Bool.constructorsAll, new DecodeReply<Bool>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// bannedRights is a ChatBannedRights value that the caller builds, and it is forwarded as
        /// given.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editChatDefaultBannedRights(InputPeer peer, ChatBannedRights bannedRights)
            =>
                editChatDefaultBannedRightsRaw(new Params.Messages_EditChatDefaultBannedRights(peer, bannedRights));

        /// <summary>
        /// Decodes the reply as common Updates.
        /// </summary>
        public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editChatDefaultBannedRightsRaw(Params.Messages_EditChatDefaultBannedRights req)
            =>
                new Request<MtProto.Api.Scheme.Common.Updates, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// Takes only the language code, yet the reply type is the same EmojiKeywordsDifference
        /// that getEmojiKeywordsDifference returns.
        /// </summary>
        public static Request<EmojiKeywordsDifference, RequestError> getEmojiKeywords(string langCode)
            =>
                getEmojiKeywordsRaw(new Params.Messages_GetEmojiKeywords(langCode));

        /// <summary>
        /// Has the same decoder as getEmojiKeywordsDifferenceRaw; only the Params record differs.
        /// </summary>
        public static Request<EmojiKeywordsDifference, RequestError> getEmojiKeywordsRaw(Params.Messages_GetEmojiKeywords req)
            =>
                new Request<EmojiKeywordsDifference, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<EmojiKeywordsDifference>.NewResponse(EmojiKeywordsDifference.constructorsAll, new DecodeReply<EmojiKeywordsDifference>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// fromVersion is forwarded with langCode and is not compared with anything on this side.
        /// </summary>
        public static Request<EmojiKeywordsDifference, RequestError> getEmojiKeywordsDifference(string langCode, int fromVersion)
            =>
                getEmojiKeywordsDifferenceRaw(new Params.Messages_GetEmojiKeywordsDifference(langCode, fromVersion));

        /// <summary>
        /// Decodes EmojiKeywordsDifference with its full constructor set.
        /// </summary>
        public static Request<EmojiKeywordsDifference, RequestError> getEmojiKeywordsDifferenceRaw(Params.Messages_GetEmojiKeywordsDifference req)
            =>
                new Request<EmojiKeywordsDifference, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<EmojiKeywordsDifference>.NewResponse(EmojiKeywordsDifference.constructorsAll, new DecodeReply<EmojiKeywordsDifference>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// The langCodes array is forwarded as given, and an empty array passes through unchecked.
        /// </summary>
        public static Request<TlVector<EmojiLanguage>, RequestError> getEmojiKeywordsLanguages(string[] langCodes)
            =>
                getEmojiKeywordsLanguagesRaw(new Params.Messages_GetEmojiKeywordsLanguages(langCodes));

        /// <summary>
        /// The reply is a vector, so TypeConstructors.tlVectorSet is the constructor set used for
        /// decoding.
        /// </summary>
        public static Request<TlVector<EmojiLanguage>, RequestError> getEmojiKeywordsLanguagesRaw(Params.Messages_GetEmojiKeywordsLanguages req)
            =>
                new Request<TlVector<EmojiLanguage>, RequestError>
                (new SerializeParams(req),
                    30000,RequestType<TlVector<EmojiLanguage>>.NewResponse(TypeConstructors.tlVectorSet, new DecodeReply<TlVector<EmojiLanguage>>()),new PassError(),
                    false,
                    true,
                    true
                );

        /// <summary>
        /// Packs langCode into a Messages_GetEmojiURL record and hands it to getEmojiURLRaw, typed
        /// to reply with EmojiURL.
        /// </summary>
        public static Request<EmojiURL, RequestError> getEmojiURL(string langCode)
            =>
                getEmojiURLRaw(new Params.Messages_GetEmojiURL(langCode));
    }
}
