/*
 * Builds typed Request values for message and chat operations. Each operation has two builders.
 * One takes individual arguments and constructs the matching params object. Its Raw twin accepts
 * that params object already built. Both wrap the params in SerializeParams and pair it with a
 * RequestType.NewResponse, which lists the accepted reply constructors and supplies a DecodeReply
 * for the result type. They then add a PassError and the same trailing values 30000, false, true,
 * true. No method keeps state or calls another, so they can be used in any order. Only the
 * receivedMessages pair checks replies against TypeConstructors.tlVectorSet; every other pair uses
 * its result type's constructorsAll.
 */
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Core;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            /// <summary>
            /// Forwards its seven arguments to Messages_GetDialogs in declaration order. For
            /// example, getDialogs(false, FSharpOption&lt;int&gt;.None, 0, 0, peer, 20, 0) yields a
            /// params object holding exactly those values in those positions. folderId is an F#
            /// option: pass FSharpOption&lt;int&gt;.None to leave it empty or
            /// FSharpOption&lt;int&gt;.Some(n) to set it. No argument is checked or defaulted here.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Dialogs, RequestError> getDialogs(bool excludePinned, FSharpOption<int> folderId, int offsetDate, int offsetId, MtProto.Api.Scheme.Common.InputPeer offsetPeer, int limit, int hash)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_GetDialogs(excludePinned, folderId, offsetDate, offsetId, offsetPeer, limit, hash);
                // The reply is typed as Messages.Dialogs. NewResponse gets Dialogs.constructorsAll
                // as the set of reply constructors and a fresh DecodeReply<Dialogs> for decoding.
                // Every builder in this class keeps the generic argument of Request, RequestType
                // and DecodeReply identical to its declared return type, and edits should preserve
                // that.
                return new Request<MtProto.Api.Scheme.Messages.Dialogs, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Dialogs>.NewResponse(MtProto.Api.Scheme.Messages.Dialogs.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.Dialogs>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Wraps a caller-built Messages_GetDialogs exactly as getDialogs does, so both return
            /// equivalent Requests for the same field values. The two bodies are written out
            /// separately rather than one calling the other. Any change to the Request arguments in
            /// one has to be copied to the other.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Dialogs, RequestError> getDialogsRaw(MtProto.Api.Scheme.Params.Messages_GetDialogs req)
            {
                return new Request<MtProto.Api.Scheme.Messages.Dialogs, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Dialogs>.NewResponse(MtProto.Api.Scheme.Messages.Dialogs.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.Dialogs>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Forwards peer, offsetId, offsetDate, addOffset, limit, maxId, minId and hash to
            /// Messages_GetHistory unchanged and in that order. Most of these are adjacent plain
            /// ints, so swapping two at a call site still compiles. This method adds no range or
            /// sign checks that would catch it.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Messages, RequestError> getHistory(MtProto.Api.Scheme.Common.InputPeer peer, int offsetId, int offsetDate, int addOffset, int limit, int maxId, int minId, int hash)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_GetHistory(peer, offsetId, offsetDate, addOffset, limit, maxId, minId, hash);
                // The reply type is Messages.Messages, which search also returns. It is decoded
                // with DecodeReply<Messages> against Messages.constructorsAll.
                return new Request<MtProto.Api.Scheme.Messages.Messages, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Messages>.NewResponse(MtProto.Api.Scheme.Messages.Messages.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.Messages>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw form of getHistory: the caller supplies the Messages_GetHistory object, and this
            /// method contributes only the Request wrapping with the shared fixed values.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Messages, RequestError> getHistoryRaw(MtProto.Api.Scheme.Params.Messages_GetHistory req)
            {
                return new Request<MtProto.Api.Scheme.Messages.Messages, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Messages>.NewResponse(MtProto.Api.Scheme.Messages.Messages.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.Messages>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Maps twelve arguments one-to-one onto Messages_Search. q is handed on as given,
            /// whether null or empty. fromId is optional and takes
            /// FSharpOption&lt;InputUser&gt;.None when no user is given. minDate and maxDate are
            /// plain ints, and nothing here compares them or checks their order.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Messages, RequestError> search(MtProto.Api.Scheme.Common.InputPeer peer, string q, FSharpOption<MtProto.Api.Scheme.Common.InputUser> fromId, MtProto.Api.Scheme.Common.MessagesFilter filter, int minDate, int maxDate, int offsetId, int addOffset, int limit, int maxId, int minId, int hash)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_Search(peer, q, fromId, filter, minDate, maxDate, offsetId, addOffset, limit, maxId, minId, hash);
                return new Request<MtProto.Api.Scheme.Messages.Messages, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Messages>.NewResponse(MtProto.Api.Scheme.Messages.Messages.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.Messages>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Takes a finished Messages_Search, so any field values chosen by the caller reach the
            /// Request without passing through the twelve-argument signature.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Messages, RequestError> searchRaw(MtProto.Api.Scheme.Params.Messages_Search req)
            {
                return new Request<MtProto.Api.Scheme.Messages.Messages, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Messages>.NewResponse(MtProto.Api.Scheme.Messages.Messages.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.Messages>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Needs only peer and maxId, both passed to Messages_ReadHistory untouched. The reply
            /// type AffectedMessages is the same one deleteMessages returns.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError> readHistory(MtProto.Api.Scheme.Common.InputPeer peer, int maxId)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_ReadHistory(peer, maxId);
                return new Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.AffectedMessages>.NewResponse(MtProto.Api.Scheme.Messages.AffectedMessages.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.AffectedMessages>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of readHistory. Its Request arguments must stay in step with readHistory's,
            /// since neither body delegates to the other.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError> readHistoryRaw(MtProto.Api.Scheme.Params.Messages_ReadHistory req)
            {
                return new Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.AffectedMessages>.NewResponse(MtProto.Api.Scheme.Messages.AffectedMessages.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.AffectedMessages>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// justClear and revoke are separate booleans that come before peer and maxId. Passing
            /// them swapped compiles without warning, so keep this positional order when editing
            /// the signature or its callers. The reply is decoded as AffectedHistory, unlike
            /// readHistory's AffectedMessages.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError> deleteHistory(bool justClear, bool revoke, MtProto.Api.Scheme.Common.InputPeer peer, int maxId)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_DeleteHistory(justClear, revoke, peer, maxId);
                return new Request<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.AffectedHistory>.NewResponse(MtProto.Api.Scheme.Messages.AffectedHistory.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.AffectedHistory>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Accepts a prebuilt Messages_DeleteHistory and produces the same AffectedHistory
            /// Request as deleteHistory.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError> deleteHistoryRaw(MtProto.Api.Scheme.Params.Messages_DeleteHistory req)
            {
                return new Request<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.AffectedHistory>.NewResponse(MtProto.Api.Scheme.Messages.AffectedHistory.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.AffectedHistory>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Unlike most builders here, this one takes no InputPeer. It forwards only the revoke
            /// flag and the id array. A null or empty array is passed on as given, because this
            /// method never inspects it.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError> deleteMessages(bool revoke, int[] id)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_DeleteMessages(revoke, id);
                return new Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.AffectedMessages>.NewResponse(MtProto.Api.Scheme.Messages.AffectedMessages.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.AffectedMessages>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of deleteMessages, with the same AffectedMessages reply setup.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError> deleteMessagesRaw(MtProto.Api.Scheme.Params.Messages_DeleteMessages req)
            {
                return new Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.AffectedMessages>.NewResponse(MtProto.Api.Scheme.Messages.AffectedMessages.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.AffectedMessages>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Takes a single maxId and stores it in Messages_ReceivedMessages without any
            /// adjustment.
            /// </summary>
            public static Request<TlVector<MtProto.Api.Scheme.Common.ReceivedNotifyMessage>, RequestError> receivedMessages(int maxId)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_ReceivedMessages(maxId);
                // The reply is a TL vector of ReceivedNotifyMessage rather than a single scheme
                // type. So the accepted constructors come from TypeConstructors.tlVectorSet
                // instead of a constructorsAll field. DecodeReply is still typed for the whole
                // TlVector<ReceivedNotifyMessage>.
                return new Request<TlVector<MtProto.Api.Scheme.Common.ReceivedNotifyMessage>, RequestError>(new SerializeParams(req), 30000, RequestType<TlVector<MtProto.Api.Scheme.Common.ReceivedNotifyMessage>>.NewResponse(TypeConstructors.tlVectorSet, new DecodeReply<TlVector<MtProto.Api.Scheme.Common.ReceivedNotifyMessage>>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Repeats the tlVectorSet choice made in receivedMessages. If the reply type of either
            /// builder changes, the constructor set and decoder in both must change together.
            /// </summary>
            public static Request<TlVector<MtProto.Api.Scheme.Common.ReceivedNotifyMessage>, RequestError> receivedMessagesRaw(MtProto.Api.Scheme.Params.Messages_ReceivedMessages req)
            {
                return new Request<TlVector<MtProto.Api.Scheme.Common.ReceivedNotifyMessage>, RequestError>(new SerializeParams(req), 30000, RequestType<TlVector<MtProto.Api.Scheme.Common.ReceivedNotifyMessage>>.NewResponse(TypeConstructors.tlVectorSet, new DecodeReply<TlVector<MtProto.Api.Scheme.Common.ReceivedNotifyMessage>>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Pairs a peer with a SendMessageAction and returns a Request whose reply is decoded
            /// as Common.Bool. reportSpam and report use the same Bool setup.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setTyping(MtProto.Api.Scheme.Common.InputPeer peer, MtProto.Api.Scheme.Common.SendMessageAction action)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_SetTyping(peer, action);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of setTyping, taking a ready Messages_SetTyping.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setTypingRaw(MtProto.Api.Scheme.Params.Messages_SetTyping req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Forwards eleven arguments to Messages_SendMessage in signature order. The four
            /// leading booleans sit side by side, so their order is the positional detail most
            /// easily broken by an edit. replyToMsgId, replyMarkup, entities and scheduleDate are
            /// FSharpOption values. For example, FSharpOption&lt;int&gt;.Some(42) for replyToMsgId
            /// with FSharpOption&lt;int&gt;.None for scheduleDate sets the first to 42 and leaves
            /// the second empty. randomId is forwarded as supplied; nothing here generates or
            /// checks it.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendMessage(bool noWebpage, bool silent, bool background, bool clearDraft, MtProto.Api.Scheme.Common.InputPeer peer, FSharpOption<int> replyToMsgId, string message, long randomId, FSharpOption<MtProto.Api.Scheme.Common.ReplyMarkup> replyMarkup, FSharpOption<MtProto.Api.Scheme.Common.MessageEntity[]> entities, FSharpOption<int> scheduleDate)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_SendMessage(noWebpage, silent, background, clearDraft, peer, replyToMsgId, message, randomId, replyMarkup, entities, scheduleDate);
                // The reply is Common.Updates. sendMedia, forwardMessages and the chat-changing
                // builders use the same reply type, decoded against Updates.constructorsAll.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Wraps a caller-built Messages_SendMessage. A caller that sets its fields directly
            /// bypasses the argument order of sendMessage entirely.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendMessageRaw(MtProto.Api.Scheme.Params.Messages_SendMessage req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Follows sendMessage with two differences in the signature: there is no noWebpage
            /// flag, and an InputMedia argument sits between replyToMsgId and message. message is
            /// still a required string and goes through unchanged even when it is empty.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendMedia(bool silent, bool background, bool clearDraft, MtProto.Api.Scheme.Common.InputPeer peer, FSharpOption<int> replyToMsgId, MtProto.Api.Scheme.Common.InputMedia media, string message, long randomId, FSharpOption<MtProto.Api.Scheme.Common.ReplyMarkup> replyMarkup, FSharpOption<MtProto.Api.Scheme.Common.MessageEntity[]> entities, FSharpOption<int> scheduleDate)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_SendMedia(silent, background, clearDraft, peer, replyToMsgId, media, message, randomId, replyMarkup, entities, scheduleDate);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of sendMedia, with the same Updates reply setup.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> sendMediaRaw(MtProto.Api.Scheme.Params.Messages_SendMedia req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Takes five boolean flags, then fromPeer, the id array, the randomId array, toPeer
            /// and the optional scheduleDate, and forwards them all positionally to
            /// Messages_ForwardMessages. id and randomId are separate arrays handed on as given,
            /// and this method does not compare their lengths or contents. fromPeer and toPeer
            /// share a type, so swapping them also compiles.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> forwardMessages(bool silent, bool background, bool withMyScore, bool grouped, bool noFwdFrom, MtProto.Api.Scheme.Common.InputPeer fromPeer, int[] id, long[] randomId, MtProto.Api.Scheme.Common.InputPeer toPeer, FSharpOption<int> scheduleDate)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_ForwardMessages(silent, background, withMyScore, grouped, noFwdFrom, fromPeer, id, randomId, toPeer, scheduleDate);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Accepts a prebuilt Messages_ForwardMessages, so the array pairing and flag values
            /// are entirely the caller's choice.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> forwardMessagesRaw(MtProto.Api.Scheme.Params.Messages_ForwardMessages req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// A single InputPeer is the whole payload. The Bool reply setup is the same as in
            /// setTyping.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> reportSpam(MtProto.Api.Scheme.Common.InputPeer peer)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_ReportSpam(peer);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of reportSpam. It must keep the same reply constructor set and decoder as
            /// reportSpam.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> reportSpamRaw(MtProto.Api.Scheme.Params.Messages_ReportSpam req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Also takes only a peer, but its reply is decoded as Common.PeerSettings against
            /// PeerSettings.constructorsAll rather than as Bool.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.PeerSettings, RequestError> getPeerSettings(MtProto.Api.Scheme.Common.InputPeer peer)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_GetPeerSettings(peer);
                return new Request<MtProto.Api.Scheme.Common.PeerSettings, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.PeerSettings>.NewResponse(MtProto.Api.Scheme.Common.PeerSettings.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.PeerSettings>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of getPeerSettings, returning the same PeerSettings Request shape.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.PeerSettings, RequestError> getPeerSettingsRaw(MtProto.Api.Scheme.Params.Messages_GetPeerSettings req)
            {
                return new Request<MtProto.Api.Scheme.Common.PeerSettings, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.PeerSettings>.NewResponse(MtProto.Api.Scheme.Common.PeerSettings.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.PeerSettings>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Combines a peer, an array of message ids and a ReportReason. The array is passed on
            /// without any null or empty check.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> report(MtProto.Api.Scheme.Common.InputPeer peer, int[] id, MtProto.Api.Scheme.Common.ReportReason reason)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_Report(peer, id, reason);
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of report, decoding the reply as Common.Bool.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> reportRaw(MtProto.Api.Scheme.Params.Messages_Report req)
            {
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Takes only an int array of chat ids and returns a Request for Messages.Chats. Chats
            /// here, as in getFullChat and the chat-editing builders, are addressed by plain int
            /// ids rather than by InputPeer.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Chats, RequestError> getChats(int[] id)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_GetChats(id);
                return new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.Chats>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of getChats, taking a ready Messages_GetChats.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.Chats, RequestError> getChatsRaw(MtProto.Api.Scheme.Params.Messages_GetChats req)
            {
                return new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.Chats>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Forwards a single int chatId. Its reply type, Messages.ChatFull, differs from the
            /// Chats reply of getChats even though both take chat ids.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError> getFullChat(int chatId)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_GetFullChat(chatId);
                return new Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.ChatFull>.NewResponse(MtProto.Api.Scheme.Messages.ChatFull.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.ChatFull>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of getFullChat, with the ChatFull constructor set and decoder.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError> getFullChatRaw(MtProto.Api.Scheme.Params.Messages_GetFullChat req)
            {
                return new Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Messages.ChatFull>.NewResponse(MtProto.Api.Scheme.Messages.ChatFull.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Messages.ChatFull>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// chatId and title go to Messages_EditChatTitle unchanged. The title string is not
            /// trimmed, null-checked or length-checked here.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editChatTitle(int chatId, string title)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_EditChatTitle(chatId, title);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of editChatTitle, producing an Updates Request.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editChatTitleRaw(MtProto.Api.Scheme.Params.Messages_EditChatTitle req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Forwards chatId and an InputChatPhoto in that order. The reply, like the other
            /// chat-changing builders', is decoded as Common.Updates.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editChatPhoto(int chatId, MtProto.Api.Scheme.Common.InputChatPhoto photo)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_EditChatPhoto(chatId, photo);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of editChatPhoto.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editChatPhotoRaw(MtProto.Api.Scheme.Params.Messages_EditChatPhoto req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Forwards chatId, the InputUser and fwdLimit in that order. fwdLimit is a plain int
            /// with no range check here, so a negative or very large value is carried into the
            /// params object as is.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> addChatUser(int chatId, MtProto.Api.Scheme.Common.InputUser userId, int fwdLimit)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_AddChatUser(chatId, userId, fwdLimit);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of addChatUser, taking a ready Messages_AddChatUser.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> addChatUserRaw(MtProto.Api.Scheme.Params.Messages_AddChatUser req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Takes the same chatId and InputUser pair as addChatUser but no fwdLimit. Both values
            /// reach Messages_DeleteChatUser unchanged.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteChatUser(int chatId, MtProto.Api.Scheme.Common.InputUser userId)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_DeleteChatUser(chatId, userId);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of deleteChatUser, with the same Updates reply setup.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteChatUserRaw(MtProto.Api.Scheme.Params.Messages_DeleteChatUser req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Takes the user array before the title, the reverse of editChatTitle, where the id
            /// comes before the string. Both go unchanged into Messages_CreateChat, and a null or
            /// empty users array is not rejected here.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> createChat(MtProto.Api.Scheme.Common.InputUser[] users, string title)
            {
                var req = new MtProto.Api.Scheme.Params.Messages_CreateChat(users, title);
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
            /// <summary>
            /// Raw twin of createChat. Like every Raw method in this class, it differs from its
            /// partner only in receiving the params object instead of building it.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> createChatRaw(MtProto.Api.Scheme.Params.Messages_CreateChat req)
            {
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Updates>()), new PassError(), false, true, true);
            }
        }
    }
}
