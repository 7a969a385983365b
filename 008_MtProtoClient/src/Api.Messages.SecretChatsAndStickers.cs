/*
 * Builds request descriptors for the messages-namespace calls on encrypted chats, message
 * contents, stickers, web page previews, chat invites and bots. Each call comes as a pair: one
 * factory packs its arguments into a Messages_ record, and the Raw factory takes such a record
 * already built. Both forms hand the record to an Init object and pair the reply type's
 * constructor set with a matching FromBytes parser. They add a Req object and return the resulting
 * Request to the caller. Every factory here passes the same 30000 value and the same false, true,
 * true flags.
 */
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Types;
using static MtProto.Api.Core.TypeConstructors;
using Common = MtProto.Api.Scheme.Common;
using SchemeMessages = MtProto.Api.Scheme.Messages;
using static MtProto.Client.Client;

namespace MtProto.Client
{
	public static partial class Api
	{
		public static partial class Messages
		{
			/// <summary>
			/// Packs version and randomLength into a Messages_GetDhConfig record with no checks.
			/// The reply is matched against DhConfig.constructorsAll and parsed by
			/// GetDhConfigFromBytes.
			/// </summary>
			public static Request<DhConfig, RequestError> getDhConfig(int version, int randomLength)
			{var req__ = new Messages_GetDhConfig(version,randomLength);
				// The Request takes its parts in fixed positional order: the Init wrapping the
				// record, the 30000 value, the response type (constructor set plus parser), the
				// Req object, then three flags. The three flags share a type, so swapping them
				// would still compile, and they must stay false, true, true to match the rest of
				// this class.
				return new Request<DhConfig, RequestError>(new GetDhConfigInit(req__),30000,RequestType<DhConfig>.NewResponse(DhConfig.constructorsAll,new GetDhConfigFromBytes()),new GetDhConfigReq(),false,true,true);
			}
			/// <summary>
			/// Takes a caller-built record as is, so its field values reach the Init unchanged. It
			/// uses separate GetDhConfigRaw helper types instead of the non-Raw ones, so an edit to
			/// one form's helpers does not carry over to the other.
			/// </summary>
			public static Request<DhConfig, RequestError> getDhConfigRaw(Messages_GetDhConfig req)
			{
				return new Request<DhConfig, RequestError>(new GetDhConfigRawInit(req),30000,RequestType<DhConfig>.NewResponse(DhConfig.constructorsAll,new GetDhConfigRawFromBytes()),new GetDhConfigRawReq(),false,true,true);
			}
			/// <summary>
			/// userId, randomId and gA go into the record in that order. No conversion or check of
			/// gA happens in this method; the reply is decoded as EncryptedChat.
			/// </summary>
			public static Request<EncryptedChat, RequestError> requestEncryption(InputUser userId, int randomId, System.Numerics.BigInteger gA)
			{var req__ = new Messages_RequestEncryption(userId,randomId,gA);
				return new Request<EncryptedChat, RequestError>(new RequestEncryptionInit(req__),30000,RequestType<EncryptedChat>.NewResponse(EncryptedChat.constructorsAll,new RequestEncryptionFromBytes()),new RequestEncryptionReq(),false,true,true);
			}
			public static Request<EncryptedChat, RequestError> requestEncryptionRaw(Messages_RequestEncryption req)
			{
				return new Request<EncryptedChat, RequestError>(new RequestEncryptionRawInit(req),30000,RequestType<EncryptedChat>.NewResponse(EncryptedChat.constructorsAll,new RequestEncryptionRawFromBytes()),new RequestEncryptionRawReq(),false,true,true);
			}
			/// <summary>
			/// Shares the EncryptedChat reply type and constructor set with requestEncryption but
			/// has its own AcceptEncryption parser. peer, gB and keyFingerprint are stored as
			/// given, and nothing here checks that they agree.
			/// </summary>
			public static Request<EncryptedChat, RequestError> acceptEncryption(InputEncryptedChat peer, System.Numerics.BigInteger gB, long keyFingerprint)
			{var req__ = new Messages_AcceptEncryption(peer,gB,keyFingerprint);
				return new Request<EncryptedChat, RequestError>(new AcceptEncryptionInit(req__),30000,RequestType<EncryptedChat>.NewResponse(EncryptedChat.constructorsAll,new AcceptEncryptionFromBytes()),new AcceptEncryptionReq(),false,true,true);
			}
			public static Request<EncryptedChat, RequestError> acceptEncryptionRaw(Messages_AcceptEncryption req)
			{
				return new Request<EncryptedChat, RequestError>(new AcceptEncryptionRawInit(req),30000,RequestType<EncryptedChat>.NewResponse(EncryptedChat.constructorsAll,new AcceptEncryptionRawFromBytes()),new AcceptEncryptionRawReq(),false,true,true);
			}
			/// <summary>
			/// Names the chat by a plain int chatId. acceptEncryption and the later encrypted-chat
			/// calls take an InputEncryptedChat instead; the reply here is a Bool.
			/// </summary>
			public static Request<Bool, RequestError> discardEncryption(int chatId)
			{var req__ = new Messages_DiscardEncryption(chatId);
				return new Request<Bool, RequestError>(new DiscardEncryptionInit(req__),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new DiscardEncryptionFromBytes()),new DiscardEncryptionReq(),false,true,true);
			}
			public static Request<Bool, RequestError> discardEncryptionRaw(Messages_DiscardEncryption req)
			{
				return new Request<Bool, RequestError>(new DiscardEncryptionRawInit(req),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new DiscardEncryptionRawFromBytes()),new DiscardEncryptionRawReq(),false,true,true);
			}
			/// <summary>
			/// typing is the scheme Bool type, not a C# bool, so callers pass a Bool value. The
			/// reply is also decoded through Bool.constructorsAll.
			/// </summary>
			public static Request<Bool, RequestError> setEncryptedTyping(InputEncryptedChat peer, Bool typing)
			{var req__ = new Messages_SetEncryptedTyping(peer,typing);
				return new Request<Bool, RequestError>(new SetEncryptedTypingInit(req__),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new SetEncryptedTypingFromBytes()),new SetEncryptedTypingReq(),false,true,true);
			}
			public static Request<Bool, RequestError> setEncryptedTypingRaw(Messages_SetEncryptedTyping req)
			{
				return new Request<Bool, RequestError>(new SetEncryptedTypingRawInit(req),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new SetEncryptedTypingRawFromBytes()),new SetEncryptedTypingRawReq(),false,true,true);
			}
			/// <summary>
			/// maxDate is passed through as an int with no range check; the reply is a Bool.
			/// </summary>
			public static Request<Bool, RequestError> readEncryptedHistory(InputEncryptedChat peer, int maxDate)
			{var req__ = new Messages_ReadEncryptedHistory(peer,maxDate);
				return new Request<Bool, RequestError>(new ReadEncryptedHistoryInit(req__),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new ReadEncryptedHistoryFromBytes()),new ReadEncryptedHistoryReq(),false,true,true);
			}
			public static Request<Bool, RequestError> readEncryptedHistoryRaw(Messages_ReadEncryptedHistory req)
			{
				return new Request<Bool, RequestError>(new ReadEncryptedHistoryRawInit(req),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new ReadEncryptedHistoryRawFromBytes()),new ReadEncryptedHistoryRawReq(),false,true,true);
			}
			/// <summary>
			/// The three send factories share SentEncryptedMessage as their reply type and differ
			/// only in record type and helper classes. This one takes just peer, randomId and data.
			/// </summary>
			public static Request<SentEncryptedMessage, RequestError> sendEncrypted(InputEncryptedChat peer, long randomId, byte[] data)
			{var req__ = new Messages_SendEncrypted(peer,randomId,data);
				return new Request<SentEncryptedMessage, RequestError>(new SendEncryptedInit(req__),30000,RequestType<SentEncryptedMessage>.NewResponse(SentEncryptedMessage.constructorsAll,new SendEncryptedFromBytes()),new SendEncryptedReq(),false,true,true);
			}
			public static Request<SentEncryptedMessage, RequestError> sendEncryptedRaw(Messages_SendEncrypted req)
			{
				return new Request<SentEncryptedMessage, RequestError>(new SendEncryptedRawInit(req),30000,RequestType<SentEncryptedMessage>.NewResponse(SentEncryptedMessage.constructorsAll,new SendEncryptedRawFromBytes()),new SendEncryptedRawReq(),false,true,true);
			}
			/// <summary>
			/// Takes the same arguments as sendEncrypted plus an InputEncryptedFile as the fourth
			/// record field, and uses its own SendEncryptedFile helpers.
			/// </summary>
			public static Request<SentEncryptedMessage, RequestError> sendEncryptedFile(InputEncryptedChat peer, long randomId, byte[] data, InputEncryptedFile file)
			{var req__ = new Messages_SendEncryptedFile(peer,randomId,data,file);
				return new Request<SentEncryptedMessage, RequestError>(new SendEncryptedFileInit(req__),30000,RequestType<SentEncryptedMessage>.NewResponse(SentEncryptedMessage.constructorsAll,new SendEncryptedFileFromBytes()),new SendEncryptedFileReq(),false,true,true);
			}
			public static Request<SentEncryptedMessage, RequestError> sendEncryptedFileRaw(Messages_SendEncryptedFile req)
			{
				return new Request<SentEncryptedMessage, RequestError>(new SendEncryptedFileRawInit(req),30000,RequestType<SentEncryptedMessage>.NewResponse(SentEncryptedMessage.constructorsAll,new SendEncryptedFileRawFromBytes()),new SendEncryptedFileRawReq(),false,true,true);
			}
			/// <summary>
			/// Takes the same three arguments and yields the same reply type as sendEncrypted, but
			/// builds a Messages_SendEncryptedService record. Changing only which factory is called
			/// therefore changes the record type that is sent.
			/// </summary>
			public static Request<SentEncryptedMessage, RequestError> sendEncryptedService(InputEncryptedChat peer, long randomId, byte[] data)
			{var req__ = new Messages_SendEncryptedService(peer,randomId,data);
				return new Request<SentEncryptedMessage, RequestError>(new SendEncryptedServiceInit(req__),30000,RequestType<SentEncryptedMessage>.NewResponse(SentEncryptedMessage.constructorsAll,new SendEncryptedServiceFromBytes()),new SendEncryptedServiceReq(),false,true,true);
			}
			public static Request<SentEncryptedMessage, RequestError> sendEncryptedServiceRaw(Messages_SendEncryptedService req)
			{
				return new Request<SentEncryptedMessage, RequestError>(new SendEncryptedServiceRawInit(req),30000,RequestType<SentEncryptedMessage>.NewResponse(SentEncryptedMessage.constructorsAll,new SendEncryptedServiceRawFromBytes()),new SendEncryptedServiceRawReq(),false,true,true);
			}
			/// <summary>
			/// Unlike every other factory here, the reply is a TlVector of TlInt64. Its constructor
			/// set therefore comes from tlVectorSet, imported statically from Client, rather than
			/// from a constructorsAll member on the reply type.
			/// </summary>
			public static Request<TlVector<TlInt64>, RequestError> receivedQueue(int maxQts)
			{var req__ = new Messages_ReceivedQueue(maxQts);
				return new Request<TlVector<TlInt64>, RequestError>(new ReceivedQueueInit(req__),30000,RequestType<TlVector<TlInt64>>.NewResponse(tlVectorSet,new ReceivedQueueFromBytes()),new ReceivedQueueReq(),false,true,true);
			}
			/// <summary>
			/// Uses the same tlVectorSet as receivedQueue, so both forms have to change together if
			/// the reply type ever stops being a vector.
			/// </summary>
			public static Request<TlVector<TlInt64>, RequestError> receivedQueueRaw(Messages_ReceivedQueue req)
			{
				return new Request<TlVector<TlInt64>, RequestError>(new ReceivedQueueRawInit(req),30000,RequestType<TlVector<TlInt64>>.NewResponse(tlVectorSet,new ReceivedQueueRawFromBytes()),new ReceivedQueueRawReq(),false,true,true);
			}
			/// <summary>
			/// Takes only the peer, and the Bool reply is parsed by ReportEncryptedSpamFromBytes.
			/// </summary>
			public static Request<Bool, RequestError> reportEncryptedSpam(InputEncryptedChat peer)
			{var req__ = new Messages_ReportEncryptedSpam(peer);
				return new Request<Bool, RequestError>(new ReportEncryptedSpamInit(req__),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new ReportEncryptedSpamFromBytes()),new ReportEncryptedSpamReq(),false,true,true);
			}
			public static Request<Bool, RequestError> reportEncryptedSpamRaw(Messages_ReportEncryptedSpam req)
			{
				return new Request<Bool, RequestError>(new ReportEncryptedSpamRawInit(req),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new ReportEncryptedSpamRawFromBytes()),new ReportEncryptedSpamRawReq(),false,true,true);
			}
			/// <summary>
			/// The int[] of message ids goes into the record as given; an empty or null array is
			/// not rejected here. The reply is AffectedMessages from the messages scheme.
			/// </summary>
			public static Request<AffectedMessages, RequestError> readMessageContents(int[] id)
			{var req__ = new Messages_ReadMessageContents(id);
				return new Request<AffectedMessages, RequestError>(new ReadMessageContentsInit(req__),30000,RequestType<AffectedMessages>.NewResponse(AffectedMessages.constructorsAll,new ReadMessageContentsFromBytes()),new ReadMessageContentsReq(),false,true,true);
			}
			public static Request<AffectedMessages, RequestError> readMessageContentsRaw(Messages_ReadMessageContents req)
			{
				return new Request<AffectedMessages, RequestError>(new ReadMessageContentsRawInit(req),30000,RequestType<AffectedMessages>.NewResponse(AffectedMessages.constructorsAll,new ReadMessageContentsRawFromBytes()),new ReadMessageContentsRawReq(),false,true,true);
			}
			/// <summary>
			/// The reply type is written through the SchemeMessages alias to name the
			/// messages-scheme Stickers type explicitly. emoticon and the int hash are stored
			/// without checks.
			/// </summary>
			public static Request<SchemeMessages.Stickers, RequestError> getStickers(string emoticon, int hash)
			{var req__ = new Messages_GetStickers(emoticon,hash);
				return new Request<SchemeMessages.Stickers, RequestError>(new GetStickersInit(req__),30000,RequestType<SchemeMessages.Stickers>.NewResponse(SchemeMessages.Stickers.constructorsAll,new GetStickersFromBytes()),new GetStickersReq(),false,true,true);
			}
			public static Request<SchemeMessages.Stickers, RequestError> getStickersRaw(Messages_GetStickers req)
			{
				return new Request<SchemeMessages.Stickers, RequestError>(new GetStickersRawInit(req),30000,RequestType<SchemeMessages.Stickers>.NewResponse(SchemeMessages.Stickers.constructorsAll,new GetStickersRawFromBytes()),new GetStickersRawReq(),false,true,true);
			}
			/// <summary>
			/// Takes only the int hash. The reply is decoded as SchemeMessages.AllStickers with
			/// that type's own constructor set.
			/// </summary>
			public static Request<SchemeMessages.AllStickers, RequestError> getAllStickers(int hash)
			{var req__ = new Messages_GetAllStickers(hash);
				return new Request<SchemeMessages.AllStickers, RequestError>(new GetAllStickersInit(req__),30000,RequestType<SchemeMessages.AllStickers>.NewResponse(SchemeMessages.AllStickers.constructorsAll,new GetAllStickersFromBytes()),new GetAllStickersReq(),false,true,true);
			}
			public static Request<SchemeMessages.AllStickers, RequestError> getAllStickersRaw(Messages_GetAllStickers req)
			{
				return new Request<SchemeMessages.AllStickers, RequestError>(new GetAllStickersRawInit(req),30000,RequestType<SchemeMessages.AllStickers>.NewResponse(SchemeMessages.AllStickers.constructorsAll,new GetAllStickersRawFromBytes()),new GetAllStickersRawReq(),false,true,true);
			}
			/// <summary>
			/// entities is an F# option, so callers supply FSharpOption&lt;MessageEntity[]&gt;.None
			/// or Some(array). The reply is the common-scheme MessageMedia, written with its full
			/// namespace.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Common.MessageMedia, RequestError> getWebPagePreview(string message, FSharpOption<MessageEntity[]> entities)
			{var req__ = new Messages_GetWebPagePreview(message,entities);
				return new Request<MtProto.Api.Scheme.Common.MessageMedia, RequestError>(new GetWebPagePreviewInit(req__),30000,RequestType<MtProto.Api.Scheme.Common.MessageMedia>.NewResponse(MtProto.Api.Scheme.Common.MessageMedia.constructorsAll,new GetWebPagePreviewFromBytes()),new GetWebPagePreviewReq(),false,true,true);
			}
			public static Request<MtProto.Api.Scheme.Common.MessageMedia, RequestError> getWebPagePreviewRaw(Messages_GetWebPagePreview req)
			{
				return new Request<MtProto.Api.Scheme.Common.MessageMedia, RequestError>(new GetWebPagePreviewRawInit(req),30000,RequestType<MtProto.Api.Scheme.Common.MessageMedia>.NewResponse(MtProto.Api.Scheme.Common.MessageMedia.constructorsAll,new GetWebPagePreviewRawFromBytes()),new GetWebPagePreviewRawReq(),false,true,true);
			}
			/// <summary>
			/// Takes an InputPeer rather than an encrypted-chat handle; the reply is parsed as
			/// ExportedChatInvite.
			/// </summary>
			public static Request<ExportedChatInvite, RequestError> exportChatInvite(InputPeer peer)
			{var req__ = new Messages_ExportChatInvite(peer);
				return new Request<ExportedChatInvite, RequestError>(new ExportChatInviteInit(req__),30000,RequestType<ExportedChatInvite>.NewResponse(ExportedChatInvite.constructorsAll,new ExportChatInviteFromBytes()),new ExportChatInviteReq(),false,true,true);
			}
			public static Request<ExportedChatInvite, RequestError> exportChatInviteRaw(Messages_ExportChatInvite req)
			{
				return new Request<ExportedChatInvite, RequestError>(new ExportChatInviteRawInit(req),30000,RequestType<ExportedChatInvite>.NewResponse(ExportedChatInvite.constructorsAll,new ExportChatInviteRawFromBytes()),new ExportChatInviteRawReq(),false,true,true);
			}
			/// <summary>
			/// The hash here is a string, unlike the int hash of the sticker calls; the reply is
			/// decoded as ChatInvite.
			/// </summary>
			public static Request<ChatInvite, RequestError> checkChatInvite(string hash)
			{var req__ = new Messages_CheckChatInvite(hash);
				return new Request<ChatInvite, RequestError>(new CheckChatInviteInit(req__),30000,RequestType<ChatInvite>.NewResponse(ChatInvite.constructorsAll,new CheckChatInviteFromBytes()),new CheckChatInviteReq(),false,true,true);
			}
			public static Request<ChatInvite, RequestError> checkChatInviteRaw(Messages_CheckChatInvite req)
			{
				return new Request<ChatInvite, RequestError>(new CheckChatInviteRawInit(req),30000,RequestType<ChatInvite>.NewResponse(ChatInvite.constructorsAll,new CheckChatInviteRawFromBytes()),new CheckChatInviteRawReq(),false,true,true);
			}
			/// <summary>
			/// Uses the same string hash as checkChatInvite but replies with MtProto.Api.Scheme.Common.Updates, so it
			/// needs a different parser.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> importChatInvite(string hash)
			{var req__ = new Messages_ImportChatInvite(hash);
				return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new ImportChatInviteInit(req__),30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll,new ImportChatInviteFromBytes()),new ImportChatInviteReq(),false,true,true);
			}
			/// <summary>
			/// As with the other Raw factories, the caller's Messages_ImportChatInvite record goes
			/// to ImportChatInviteRawInit untouched.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> importChatInviteRaw(Messages_ImportChatInvite req)
			{
				return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new ImportChatInviteRawInit(req),30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll,new ImportChatInviteRawFromBytes()),new ImportChatInviteRawReq(),false,true,true);
			}
			/// <summary>
			/// Picks the set by an InputStickerSet; the reply is the messages-scheme StickerSet.
			/// </summary>
			public static Request<SchemeMessages.StickerSet, RequestError> getStickerSet(InputStickerSet stickerset)
			{var req__ = new Messages_GetStickerSet(stickerset);
				return new Request<SchemeMessages.StickerSet, RequestError>(new GetStickerSetInit(req__),30000,RequestType<SchemeMessages.StickerSet>.NewResponse(SchemeMessages.StickerSet.constructorsAll,new GetStickerSetFromBytes()),new GetStickerSetReq(),false,true,true);
			}
			public static Request<SchemeMessages.StickerSet, RequestError> getStickerSetRaw(Messages_GetStickerSet req)
			{
				return new Request<SchemeMessages.StickerSet, RequestError>(new GetStickerSetRawInit(req),30000,RequestType<SchemeMessages.StickerSet>.NewResponse(SchemeMessages.StickerSet.constructorsAll,new GetStickerSetRawFromBytes()),new GetStickerSetRawReq(),false,true,true);
			}
			/// <summary>
			/// archived is a scheme Bool stored beside stickerset. The reply type
			/// StickerSetInstallResult differs from the Bool that uninstallStickerSet returns, so
			/// the two calls use different parsers.
			/// </summary>
			public static Request<StickerSetInstallResult, RequestError> installStickerSet(InputStickerSet stickerset, Bool archived)
			{var req__ = new Messages_InstallStickerSet(stickerset,archived);
				return new Request<StickerSetInstallResult, RequestError>(new InstallStickerSetInit(req__),30000,RequestType<StickerSetInstallResult>.NewResponse(StickerSetInstallResult.constructorsAll,new InstallStickerSetFromBytes()),new InstallStickerSetReq(),false,true,true);
			}
			public static Request<StickerSetInstallResult, RequestError> installStickerSetRaw(Messages_InstallStickerSet req)
			{
				return new Request<StickerSetInstallResult, RequestError>(new InstallStickerSetRawInit(req),30000,RequestType<StickerSetInstallResult>.NewResponse(StickerSetInstallResult.constructorsAll,new InstallStickerSetRawFromBytes()),new InstallStickerSetRawReq(),false,true,true);
			}
			/// <summary>
			/// Takes the same InputStickerSet as installStickerSet but has no archived flag, and it
			/// is decoded as a plain Bool.
			/// </summary>
			public static Request<Bool, RequestError> uninstallStickerSet(InputStickerSet stickerset)
			{var req__ = new Messages_UninstallStickerSet(stickerset);
				return new Request<Bool, RequestError>(new UninstallStickerSetInit(req__),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new UninstallStickerSetFromBytes()),new UninstallStickerSetReq(),false,true,true);
			}
			public static Request<Bool, RequestError> uninstallStickerSetRaw(Messages_UninstallStickerSet req)
			{
				return new Request<Bool, RequestError>(new UninstallStickerSetRawInit(req),30000,RequestType<Bool>.NewResponse(Bool.constructorsAll,new UninstallStickerSetRawFromBytes()),new UninstallStickerSetRawReq(),false,true,true);
			}
			/// <summary>
			/// bot, peer, randomId and startParam go into the record in that order, and startParam
			/// is passed without checks. The reply is the common-scheme Updates type, the same one
			/// importChatInvite decodes.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> startBot(InputUser bot, InputPeer peer, long randomId, string startParam)
			{var req__ = new Messages_StartBot(bot,peer,randomId,startParam);
				return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new StartBotInit(req__),30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll,new StartBotFromBytes()),new StartBotReq(),false,true,true);
			}
			/// <summary>
			/// The caller's Messages_StartBot record goes to StartBotRawInit unchanged, and the
			/// StartBotRaw helper types are used instead of the non-Raw ones.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> startBotRaw(Messages_StartBot req)
			{
				return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new StartBotRawInit(req),30000,RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll,new StartBotRawFromBytes()),new StartBotRawReq(),false,true,true);
			}
		}
	}
}
