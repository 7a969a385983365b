/*
 * Provides the pieces the chat list page is built from: small helpers over the F# async builder
 * and the client, and a mailbox that keeps presence updates in order. It also holds the load chain
 * that turns stored peers, messages, peer data and drafts into ChatInfoModel rows, the filter and
 * handler pairs that turn storage streams into page messages, and the actions of a chat's menu.
 * The load chain starts at ModelsAndTitlesBuilder, which binds the stored peers to
 * PeerInfosContinuation, and ends at ContactsContinuation, which sorts the rows. Handlers reach
 * the page only through dispatch; user statuses pass through StatusInbox first. Every menu action
 * ends with None, and the ones that delete a chat finish the server request before changing local
 * storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using Peer = Messenger.Shared.SystemTypes.Peer;
using PeerData = Messenger.Shared.Storage.Types.PeerData;
using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
using StoredDraftMessage = Messenger.Shared.Storage.DraftMessage.StoredDraftMessage;
using MessageOperation = Messenger.Shared.Storage.Message.Operation;
using PeerInfoOperation = Messenger.Shared.Storage.Streams.PeerInfo.Operation;
using RequestError = MtProto.Client.Client.RequestError;
using Dispatch = Microsoft.FSharp.Core.FSharpFunc<Messenger.ChatsInfoPage.Message, Microsoft.FSharp.Core.Unit>;

namespace Messenger
{
    /// <summary>
    /// The small functions the chats list's loading, subscriptions and menu actions are built from.
    /// </summary>
    public static partial class ChatsInfoPage
    {
        /// <summary>
        /// A plain async Bind: next runs only after first completes and gets its result; if first
        /// fails, next never runs.
        /// </summary>
        static FSharpAsync<B> AThen<A, B>(FSharpAsync<A> first, Func<A, FSharpAsync<B>> next) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(first, FuncConvert.FromFunc(next));

        /// <summary>
        /// An async that completes at once with value.
        /// </summary>
        static FSharpAsync<T> AValue<T>(T value) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(value);

        /// <summary>
        /// Messenger.Shared.Client.current is read when Execute is called, that is when the async
        /// is built, not when it runs.
        /// </summary>
        static FSharpAsync<FSharpResult<T, RequestError>> Execute<T>(global::MtProto.Client.Client.Request<T, RequestError> request) =>
            global::MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current, request);

        /// <summary>The moment the app's process started (the page logs the time it took to get here).</summary>
        internal static class Other
        {
            /// <summary>
            /// Read once, when the class is first used, from the operating system's record of the
            /// current process.
            /// </summary>
            internal static readonly DateTime startTime = System.Diagnostics.Process.GetCurrentProcess().StartTime;
        }

        /// <summary>
        /// Presence updates go through one mailbox, so a burst of them reaches the page in order.
        /// </summary>
        internal static class StatusInbox
        {
            internal sealed class Msg
            {
                /// <summary>
                /// One message carries one batch of user id and status pairs, as the status stream
                /// delivered it.
                /// </summary>
                internal Msg(Tuple<int, UserStatus>[] statuses) { Statuses = statuses; }
                internal Tuple<int, UserStatus>[] Statuses { get; }
            }

            sealed class Stop : IDisposable
            {
                readonly CancellationTokenSource cts;
                internal Stop(CancellationTokenSource cts) { this.cts = cts; }
                /// <summary>
                /// Cancelling the token given to the mailbox at start ends its loop; messages still
                /// queued after that are no longer dispatched.
                /// </summary>
                public void Dispose() => cts.Cancel();
            }

            /// <summary>
            /// Receive(null) waits with no timeout. Each batch is dispatched before the next one is
            /// taken, so the page sees batches one at a time, in the order they were posted. The
            /// recursion is a bind, so a long run does not deepen the stack.
            /// </summary>
            static FSharpAsync<Unit> Loop(FSharpMailboxProcessor<Msg> inbox, Dispatch dispatch) =>
                AThen(inbox.Receive(null), (Msg msg) =>
                {
                    dispatch.Invoke(Message.NewChangeUserStatus(msg.Statuses));
                    return Loop(inbox, dispatch);
                });

            /// <summary>
            /// The mailbox starts running at once; the caller owns the returned IDisposable and
            /// must dispose it to stop the loop.
            /// </summary>
            internal static Tuple<FSharpMailboxProcessor<Msg>, IDisposable> create(Dispatch dispatch)
            {
                var cts = new CancellationTokenSource();
                FSharpMailboxProcessor<Msg> inbox = FSharpMailboxProcessor<Msg>.Start(
                    FuncConvert.FromFunc((FSharpMailboxProcessor<Msg> self) => Loop(self, dispatch)), FSharpOption<CancellationToken>.Some(cts.Token));
                return Tuple.Create(inbox, (IDisposable)new Stop(cts));
            }
        }

        internal sealed class NonEmptyTextSelector : FSharpFunc<FSharpOption<string>, FSharpOption<string>>
        {
            /// <summary>
            /// Both None and Some of an empty string become None; Some "hi" is returned as it is.
            /// </summary>
            public override FSharpOption<string> Invoke(FSharpOption<string> text) =>
                text != null && !string.IsNullOrEmpty(text.Value) ? text : null;
        }

        internal sealed class ModelTextGetter<T> : FSharpFunc<T, FSharpOption<string>>
        {
            readonly ChatInfoModel model;
            internal ModelTextGetter(ChatInfoModel model) { this.model = model; }
            /// <summary>
            /// The argument is ignored; the title is the one the model had when this getter was
            /// built.
            /// </summary>
            public override FSharpOption<string> Invoke(T _) => FSharpOption<string>.Some(model.Title);
        }

        internal sealed class DialogMessageDateGetter : FSharpFunc<DialogMessage, long>
        {
            public override long Invoke(DialogMessage m) => m.Date;
        }

        internal sealed class DraftOrderGetter : FSharpFunc<StoredDraftMessage, int>
        {
            /// <summary>
            /// Drafts are ordered by the date stored inside the draft, not by any date of the
            /// stored wrapper.
            /// </summary>
            public override int Invoke(StoredDraftMessage d) => d.Draft.Date;
        }

        internal sealed class DialogMessageOrderGetter : FSharpFunc<DialogMessage, int>
        {
            public override int Invoke(DialogMessage m) => m.Date;
        }

        internal sealed class PeerIdCollector : FSharpFunc<long, Unit>
        {
            readonly HashSet<long> peerIds;
            internal PeerIdCollector(HashSet<long> peerIds) { this.peerIds = peerIds; }
            /// <summary>
            /// Adds the id to the set; a HashSet ignores duplicates, so each peer id is collected
            /// once however many messages name it.
            /// </summary>
            public override Unit Invoke(long id) { peerIds.Add(id); return null; }
        }

        internal sealed class AddedUsersCollector : FSharpFunc<long, Unit>
        {
            readonly HashSet<long> peerIds;
            internal AddedUsersCollector(HashSet<long> peerIds) { this.peerIds = peerIds; }
            public override Unit Invoke(long id) { peerIds.Add(id); return null; }
        }

        internal sealed class FromIdToPeerMapper : FSharpFunc<int, long>
        {
            /// <summary>
            /// The cast to uint comes first so a negative id is not sign extended: -1 becomes
            /// 4294967295 and the upper 32 bits hold only what Peer.UserFlag sets.
            /// </summary>
            public override long Invoke(int userId) => (long)(uint)userId | Peer.UserFlag;
        }

        internal sealed class AddedUserToPeerMapper : FSharpFunc<int, long>
        {
            public override long Invoke(int userId) => (long)(uint)userId | Peer.UserFlag;
        }

        /// <summary>Adds the sender (and, for service messages, the users the action names) to peerIds.</summary>
        internal sealed class PeerIdDialogMessageVisitor : FSharpFunc<DialogMessage, FSharpAsync<Unit>>
        {
            readonly HashSet<long> peerIds;
            internal PeerIdDialogMessageVisitor(HashSet<long> peerIds) { this.peerIds = peerIds; }

            /// <summary>
            /// The sender is added as soon as Invoke is called; for a service message the peers the
            /// action names are added only when the returned async runs.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(DialogMessage message)
            {
                if (message.FromId != null)
                    peerIds.Add((long)(uint)message.FromId.Value | Peer.UserFlag);
                if (message.Message.IsMessageService)
                    return CollectServiceMessagePeers(peerIds, message, message.Message, null);
                // Zero is an async that completes with unit and does nothing.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class PeerDataKeyer : FSharpFunc<PeerData, Tuple<long, PeerData>>
        {
            /// <summary>
            /// Pairs each peer's data with its id, ready to be keyed in a map.
            /// </summary>
            public override Tuple<long, PeerData> Invoke(PeerData p) => Tuple.Create(p.Id, p);
        }

        internal sealed class PeerInfoListToSeq : FSharpFunc<FSharpList<PeerInfo>, IEnumerable<PeerInfo>>
        {
            public override IEnumerable<PeerInfo> Invoke(FSharpList<PeerInfo> peers) => peers;
        }

        internal sealed class ModelsAndTitlesBuilder : FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>>
        {
            readonly FSharpAsync<IEnumerable<PeerInfo>> peers;
            internal ModelsAndTitlesBuilder(FSharpAsync<IEnumerable<PeerInfo>> peers) { this.peers = peers; }
            /// <summary>
            /// F# asyncs are cold: the peers computation is read again each time the returned async
            /// is started.
            /// </summary>
            public override FSharpAsync<ChatInfoModel[]> Invoke(Unit _) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(peers, new PeerInfosContinuation());
        }

        /// <summary>First step after the peers are read: every later lookup is for these peer ids.</summary>
        internal sealed partial class PeerInfosContinuation
        {
            public override FSharpAsync<ChatInfoModel[]> Invoke(IEnumerable<PeerInfo> peers)
            {
                // Materialised once, so the peers are enumerated a single time and later steps see
                // the same list.
                List<PeerInfo> list = peers.ToList();
                var peerIds = new HashSet<long>(list.Select(p => p.Id));
                // Delay defers LastMessagesFetch until the returned async is started, instead of
                // running it here.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LastMessagesFetch(list, peerIds));
            }
        }

        internal sealed class AsyncChain : FSharpFunc<AsyncActivation<ChatInfoModel[]>, AsyncReturn>
        {
            readonly FSharpAsync<FSharpList<UserEntry>> computation;
            readonly FSharpFunc<FSharpList<UserEntry>, FSharpAsync<ChatInfoModel[]>> binder;

            internal AsyncChain(FSharpAsync<FSharpList<UserEntry>> computation, FSharpFunc<FSharpList<UserEntry>, FSharpAsync<ChatInfoModel[]>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs computation and passes its result to binder within the same activation, so
            /// cancellation and continuations carry through to the next step.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<ChatInfoModel[]> ctxt) =>
                AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>Last step: one row per stored peer, newest first.</summary>
        internal sealed class ContactsContinuation : FSharpFunc<FSharpList<UserEntry>, FSharpAsync<ChatInfoModel[]>>
        {
            readonly IEnumerable<PeerInfo> peers;
            readonly FSharpList<DialogMessage> messages;
            readonly FSharpList<PeerData> peersData;
            readonly FSharpMap<long, PeerData> peersDataMap;
            readonly FSharpList<StoredDraftMessage> drafts;

            internal ContactsContinuation(IEnumerable<PeerInfo> peers, FSharpList<DialogMessage> messages, FSharpList<PeerData> peersData, FSharpMap<long, PeerData> peersDataMap, FSharpList<StoredDraftMessage> drafts)
            {
                this.peers = peers;
                this.messages = messages;
                this.peersData = peersData;
                this.peersDataMap = peersDataMap;
                this.drafts = drafts;
            }

            public override FSharpAsync<ChatInfoModel[]> Invoke(FSharpList<UserEntry> contacts)
            {
                // The user's own peer id, built like every other user peer id so it can be
                // compared with peer.Id below.
                long self = (long)(uint)Messenger.Shared.Config.Current.SelfId | Peer.UserFlag;
                var lastMessages = new Dictionary<long, DialogMessage>();
                // Keeps the newest message per peer: a later date wins, and on equal dates the
                // higher id wins, so of two messages at date 100 with ids 5 and 7 the one with id
                // 7 is kept.
                foreach (DialogMessage m in messages)
                    if (!lastMessages.TryGetValue(m.Peer, out DialogMessage known) || known.Date < m.Date || (known.Date == m.Date && known.Id < m.Id))
                        lastMessages[m.Peer] = m;
                var draftsByPeer = new Dictionary<long, StoredDraftMessage>();
                // If a peer has several drafts, the one seen last in the list replaces the earlier
                // ones.
                foreach (StoredDraftMessage d in drafts)
                    draftsByPeer[d.Peer] = d;

                var models = new List<ChatInfoModel>();
                foreach (PeerInfo peer in peers)
                {
                    // A peer without stored data gets PeerData.OfId as its data, so every row has
                    // data even before it is loaded.
                    FSharpOption<PeerData> data = peersDataMap.TryFind(peer.Id);
                    lastMessages.TryGetValue(peer.Id, out DialogMessage last);
                    draftsByPeer.TryGetValue(peer.Id, out StoredDraftMessage draft);
                    FSharpOption<string> senderName = null;
                    // The sender's name comes from the peer data map; when the sender has no
                    // stored data the name stays None.
                    if (last != null && last.FromId != null)
                    {
                        FSharpOption<PeerData> sender = peersDataMap.TryFind((long)(uint)last.FromId.Value | Peer.UserFlag);
                        if (sender != null)
                            senderName = FSharpOption<string>.Some(sender.Value.Title.Fullname);
                    }
                    // Status is shown only for user peers, and never for the user's own chat.
                    bool canShowStatus = Peer.tryUserId(peer.Id) != null && peer.Id != self;
                    models.Add(new ChatInfoModel(peer, data == null ? PeerData.OfId(peer.Id) : data.Value,
                        last == null ? null : FSharpOption<DialogMessage>.Some(last),
                        draft == null ? null : FSharpOption<StoredDraftMessage>.Some(draft),
                        senderName, canShowStatus, null, null));
                }
                // Ordered by GetLatestOrderKey, largest first; the contacts argument plays no part
                // in the rows.
                return AValue(models.OrderByDescending(GetLatestOrderKey).ToArray());
            }
        }

        internal sealed class AwaitModelsMessages : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            readonly Task<ChatInfoModel[]> models;
            readonly int load;
            internal AwaitModelsMessages(Task<ChatInfoModel[]> models, int load) { this.models = models; this.load = load; }
            public override FSharpAsync<Message> Invoke(Unit _) =>
                AThen(FSharpAsync.AwaitTask(models), (ChatInfoModel[] chats) => AValue<Message>(new Message.AddChats(chats) { load = load }));
        }

        internal sealed class AwaitModelsTitles : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            readonly Task<ChatInfoModel[]> models;
            internal AwaitModelsTitles(Task<ChatInfoModel[]> models) { this.models = models; }
            public override FSharpAsync<Message> Invoke(Unit _) =>
                AThen(FSharpAsync.AwaitTask(models), (ChatInfoModel[] chats) => AValue(Message.NewSetLatestSearch(chats)));
        }

        internal sealed class RefreshAllDataHandler : FSharpFunc<Unit, Unit>
        {
            readonly Dispatch dispatch;
            internal RefreshAllDataHandler(Dispatch dispatch) { this.dispatch = dispatch; }
            public override Unit Invoke(Unit _) => dispatch.Invoke(Message.Reload);
        }

        internal sealed class DraftUpdateHandler : FSharpFunc<Tuple<long, FSharpOption<StoredDraftMessage>>, Unit>
        {
            readonly Dispatch dispatch;
            internal DraftUpdateHandler(Dispatch dispatch) { this.dispatch = dispatch; }
            public override Unit Invoke(Tuple<long, FSharpOption<StoredDraftMessage>> draft) =>
                dispatch.Invoke(draft.Item2 == null ? Message.NewDeleteDraft(draft.Item1) : Message.NewSetDraft(draft.Item2.Value));
        }

        internal sealed class MessageOperationFilter : FSharpFunc<MessageOperation, bool>
        {
            /// <summary>
            /// Only stored and deleted operations pass; any other operation never reaches
            /// MessageOperationHandler.
            /// </summary>
            public override bool Invoke(MessageOperation op) => op.IsStored || op.IsDeleted;
        }

        /// <summary>New messages update their chats' last message; a deletion reloads the list.</summary>
        internal sealed class MessageOperationHandler : FSharpFunc<MessageOperation, Unit>
        {
            readonly Dispatch dispatch;
            internal MessageOperationHandler(Dispatch dispatch) { this.dispatch = dispatch; }
            public override Unit Invoke(MessageOperation op) =>
                dispatch.Invoke(op is MessageOperation.Stored stored ? Message.NewMessagesAdded(stored.Item.ToList()) : Message.Reload);
        }

        internal sealed class PeerDataFilter : FSharpFunc<IEnumerable<PeerData>, bool>
        {
            /// <summary>
            /// Empty batches are dropped before the handler sees them.
            /// </summary>
            public override bool Invoke(IEnumerable<PeerData> peers) => peers.Any();
        }

        internal sealed class PeerDataHandler : FSharpFunc<IEnumerable<PeerData>, Unit>
        {
            readonly Dispatch dispatch;
            internal PeerDataHandler(Dispatch dispatch) { this.dispatch = dispatch; }
            public override Unit Invoke(IEnumerable<PeerData> peers) => dispatch.Invoke(Message.NewPeersDataChanged(peers.ToList()));
        }

        internal sealed class PeerInfoOperationFilter : FSharpFunc<PeerInfoOperation, bool>
        {
            /// <summary>
            /// Every peer info operation passes.
            /// </summary>
            public override bool Invoke(PeerInfoOperation op) => true;
        }

        internal sealed class PeerInfoOperationHandler : FSharpFunc<PeerInfoOperation, Unit>
        {
            readonly Dispatch dispatch;
            internal PeerInfoOperationHandler(Dispatch dispatch) { this.dispatch = dispatch; }
            public override Unit Invoke(PeerInfoOperation op)
            {
                // Updated sends the changed infos, Removed deletes that one chat, and any other
                // case reloads the whole list.
                if (op is PeerInfoOperation.Updated updated)
                    return dispatch.Invoke(Message.NewPeersInfoChanged(updated.Item.ToList()));
                if (op is PeerInfoOperation.Removed removed)
                    return dispatch.Invoke(Message.NewDeleteChat(removed.Item));
                return dispatch.Invoke(Message.Reload);
            }
        }

        internal sealed class UserStatusFilter : FSharpFunc<Tuple<int, UserStatus>[], bool>
        {
            /// <summary>
            /// An empty batch is dropped so the mailbox never receives a message with nothing in
            /// it.
            /// </summary>
            public override bool Invoke(Tuple<int, UserStatus>[] statuses) => statuses.Length > 0;
        }

        internal sealed class UserStatusHandler : FSharpFunc<Tuple<int, UserStatus>[], Unit>
        {
            readonly FSharpMailboxProcessor<StatusInbox.Msg> inbox;
            internal UserStatusHandler(FSharpMailboxProcessor<StatusInbox.Msg> inbox) { this.inbox = inbox; }
            /// <summary>
            /// Post queues the batch and returns at once; StatusInbox.Loop does the dispatching in
            /// order.
            /// </summary>
            public override Unit Invoke(Tuple<int, UserStatus>[] statuses) { inbox.Post(new StatusInbox.Msg(statuses)); return null; }
        }

        internal sealed class UserActionFilter : FSharpFunc<Tuple<long, int, SendMessageAction, string>, bool>
        {
            public override bool Invoke(Tuple<long, int, SendMessageAction, string> action) =>
                action.Item2 != Messenger.Shared.Config.Current.SelfId;
        }

        internal sealed class UserActionHandler : FSharpFunc<Tuple<long, int, SendMessageAction, string>, Unit>
        {
            readonly Dispatch dispatch;
            internal UserActionHandler(Dispatch dispatch) { this.dispatch = dispatch; }
            public override Unit Invoke(Tuple<long, int, SendMessageAction, string> a) =>
                dispatch.Invoke(Message.NewChangeUserTyping(a.Item1, a.Item2, a.Item3, a.Item4));
        }

        /// <summary>Deletes the history with a user on the server (for both sides when isRevoke), then locally.</summary>
        internal sealed class RevokeHistoryWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly long peerId;
            readonly int userId;
            readonly bool isRevoke;
            readonly bool keepForOthers;

            internal RevokeHistoryWorkflow(long peerId, int userId, bool isRevoke, bool keepForOthers)
            {
                this.peerId = peerId;
                this.userId = userId;
                this.isRevoke = isRevoke;
                this.keepForOthers = keepForOthers;
            }

            /// <summary>
            /// The peer is resolved first, then deleteHistory runs with max id int.MaxValue, which
            /// covers every message up to the newest.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) =>
                AThen(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), (InputPeer peer) =>
                    AThen(Execute(global::MtProto.Client.Api.Messages.deleteHistory(keepForOthers, isRevoke, peer, int.MaxValue)), (FSharpResult<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError> result) =>
                    {
                        if (result.IsError)
                        {
                            // On failure the error is logged with the user id and nothing is
                            // deleted locally, so the chat stays as it was.
                            Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Can't revoke history with %i"), Log.LogType.Error).Invoke(userId);
                            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                        }
                        // Local deletion starts only after the server has accepted the request.
                        return DeleteLocally(peerId);
                    }));
        }

        /// <summary>Drops the peer's row, then its messages (the list reload that their deletion starts no longer finds the row);
        /// the list hears of it through the peer info stream.</summary>
        internal static FSharpAsync<Unit> DeleteLocally(long peerId) =>
            AThen(Messenger.Shared.Storage.PeerInfo.removeAsync.Invoke(peerId), (Unit _) =>
                AThen(Messenger.Shared.Storage.Message.deleteAllAsync(peerId), (Unit __) =>
                {
                    // Published last, after both deletions have completed, with the peer id whose
                    // chat page cache is reset.
                    Streams.Page.resetChatPageCacheStream.Pub(peerId);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }));

        static FSharpAsync<Unit> StorePeerInfo(long peerId, Func<PeerInfo, PeerInfo> change) =>
            AThen(Messenger.Shared.Storage.PeerInfo.Db.getAsync(peerId), (PeerInfo info) =>
                Messenger.Shared.Storage.PeerInfo.storeAsync(new[] { change(info ?? PeerInfo.Empty(peerId)) }));

        static FSharpAsync<FSharpOption<T>> NoneAfter<T>(FSharpAsync<Unit> work) =>
            AThen(work, (Unit _) => AValue<FSharpOption<T>>(null));

        internal sealed class MarkUnreadAction<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            readonly long peerId;
            internal MarkUnreadAction(long peerId) { this.peerId = peerId; }
            public override FSharpAsync<FSharpOption<T>> Invoke(Unit _) =>
                NoneAfter<T>(AThen(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), (InputPeer peer) =>
                    AThen(Execute(global::MtProto.Client.Api.Messages.markDialogUnread(true, InputDialogPeer.NewInputDialogPeerEntry(new InputDialogPeerEntry(peer)))),
                        (FSharpResult<Bool, RequestError> result) => AThen(new BoolResultHandler(peerId).Invoke(result), (Unit __) =>
                            StorePeerInfo(peerId, info => info with { UnreadMark = true })))));
        }

        internal sealed class MarkAsReadAction<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            readonly long peerId;
            internal MarkAsReadAction(long peerId) { this.peerId = peerId; }
            /// <summary>
            /// readHistory with max id int.MaxValue reads everything up to the newest message.
            /// </summary>
            public override FSharpAsync<FSharpOption<T>> Invoke(Unit _) =>
                NoneAfter<T>(AThen(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), (InputPeer peer) =>
                    AThen(Execute(global::MtProto.Client.Api.Messages.readHistory(peer, int.MaxValue)), (FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError> result) =>
                    {
                        // The read is applied here: its pts step is taken, so no later difference brings it again (over a newer unread mark).
                        if (result.IsOk) Update.checkPts(result.ResultValue.Pts, result.ResultValue.PtsCount, "readHistory");
                        // Runs after the request whether it succeeded or not: the count goes to 0
                        // and any unread mark is cleared.
                        return StorePeerInfo(peerId, info => info with { UnreadCount = 0, UnreadMark = false });
                    })));
        }

        internal sealed class AddContactAction<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            readonly int userId;
            internal AddContactAction(int userId) { this.userId = userId; }
            public override FSharpAsync<FSharpOption<T>> Invoke(Unit _) =>
                NoneAfter<T>(AThen(Messenger.Shared.Storage.User.getAsync(userId), (FSharpOption<UserEntry> user) =>
                    AThen(Messenger.Shared.Storage.AccessHash.User.getAsync.Invoke(userId), (FSharpOption<long> hash) =>
                    {
                        UserEntry entry = user?.Value;
                        // A user with no stored access hash is sent with hash 0; missing names or
                        // phone are sent as empty strings.
                        var input = InputUser.NewInputUserEntry(new InputUserEntry(userId, OptionModule.DefaultValue(0L, hash)));
                        return AThen(Execute(global::MtProto.Client.Api.Contacts.addContact(false, input,
                                entry?.FirstName?.Value ?? "", entry?.LastName?.Value ?? "", entry?.Phone?.Value ?? "")),
                            (FSharpResult<Updates, RequestError> result) =>
                            {
                                // The answer's users (the new contact) are stored; the contacts list loads again.
                                if (result.IsOk) { Update.handleUpdates(result.ResultValue); ContactsPage.changed.Pub(null); }
                                // On failure nothing is stored and the contacts list is not told.
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                            });
                    })));
        }

        internal sealed class LeaveGroupAction<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            readonly long peerId;
            readonly ChatInfoModel chat;
            internal LeaveGroupAction(long peerId, ChatInfoModel chat) { this.peerId = peerId; this.chat = chat; }
            public override FSharpAsync<FSharpOption<T>> Invoke(Unit _)
            {
                // Only peers that Peer.asGroupId recognises can be left; for any other peer the
                // action ends with None and sends no request.
                FSharpOption<int> chatId = Peer.asGroupId(peerId);
                if (chatId == null)
                    return AValue<FSharpOption<T>>(null);
                return NoneAfter<T>(AThen(Execute(global::MtProto.Client.Api.Messages.deleteChatUser(chatId.Value, InputUser.InputUserSelf)),
                    (FSharpResult<Updates, RequestError> result) => result.IsError ? ExtraTopLevelOperators.DefaultAsyncBuilder.Zero() : DeleteLocally(peerId)));
            }
        }

        internal sealed class ClearAndDeleteAction<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            readonly long peerId;
            internal ClearAndDeleteAction(long peerId) { this.peerId = peerId; }
            public override FSharpAsync<FSharpOption<T>> Invoke(Unit _) =>
                AThen(UI.Alert.confirm(global::Localization.Resources.ChatsInfoPage_ClearAndDelete, global::Localization.Resources.ChatsInfoPage_DeleteChatMessage,
                        global::Localization.Resources.ChannelInfoPage_Yes, global::Localization.Resources.ChannelInfoPage_CancelButton),
                    (bool confirmed) => confirmed
                        ? NoneAfter<T>(new RevokeHistoryWorkflow(peerId, Peer.getId(peerId), false, false).Invoke(null))
                        : AValue<FSharpOption<T>>(null));
        }

        internal sealed class ConfirmedClearUser : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            readonly long peerId;
            readonly int userId;
            internal ConfirmedClearUser(long peerId, int userId) { this.peerId = peerId; this.userId = userId; }
            /// <summary>
            /// Confirmed: the user's access hash is read and handed to ClearHistoryRequest;
            /// declined: a completed async that does nothing.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(bool confirmed) => confirmed
                ? AsyncPrimitives.MakeAsync<Unit>(new AsyncBindAccessHash(Messenger.Shared.Storage.AccessHash.User.getAsync.Invoke(userId), new ClearHistoryRequest(peerId, userId)))
                : ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal sealed class AsyncBindUserConfirm : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<bool> computation;
            readonly FSharpFunc<bool, FSharpAsync<Unit>> binder;
            internal AsyncBindUserConfirm(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs the confirmation and passes its answer to binder within the same activation.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed partial class LongErrorPartial
        {
            /// <summary>
            /// Holds a curried logger: first the peer id, then the request error.
            /// </summary>
            public FSharpFunc<long, FSharpFunc<RequestError, Unit>> Closure;
            internal LongErrorPartial(FSharpFunc<long, FSharpFunc<RequestError, Unit>> closure) { Closure = closure; }
        }

        internal sealed class ErrorHandlerWrapper : FSharpFunc<RequestError, Unit>
        {
            readonly FSharpFunc<RequestError, Unit> handler;
            internal ErrorHandlerWrapper(FSharpFunc<RequestError, Unit> handler) { this.handler = handler; }
            /// <summary>
            /// Forwards the error to the wrapped handler unchanged.
            /// </summary>
            public override Unit Invoke(RequestError error) => handler.Invoke(error);
        }

        internal sealed partial class BoolResultHandler
        {
            public override FSharpAsync<Unit> Invoke(FSharpResult<Bool, RequestError> result)
            {
                // Only an error result is logged, with the peer id and the error; an Ok result is
                // not looked at, even when its value is false.
                if (result.IsError)
                    Log.kprintf<FSharpFunc<long, FSharpFunc<RequestError, Unit>>>(Tag, new PrintfFormat<FSharpFunc<long, FSharpFunc<RequestError, Unit>>, Unit, string, Unit, Tuple<long, RequestError>>("Request for peer %i failed: %A"), Log.LogType.Error).Invoke(peerId).Invoke(result.ErrorValue);
                // Completes with unit in both cases, so the step after it runs whether the request
                // succeeded or not.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class MessagePeerKeySelector : FSharpFunc<DialogMessage, long>
        {
            public override long Invoke(DialogMessage m) => m.Peer;
        }

        /// <summary>The newest message of each peer's group.</summary>
        internal sealed class GroupedMessagesSelector : FSharpFunc<Tuple<long, IEnumerable<DialogMessage>>, FSharpOption<Tuple<long, DialogMessage>>>
        {
            public override FSharpOption<Tuple<long, DialogMessage>> Invoke(Tuple<long, IEnumerable<DialogMessage>> group)
            {
                // The newest message by date, and on equal dates by higher id; an empty group
                // gives None.
                DialogMessage latest = group.Item2.OrderByDescending(m => m.Date).ThenByDescending(m => m.Id).FirstOrDefault();
                return latest == null ? null : FSharpOption<Tuple<long, DialogMessage>>.Some(Tuple.Create(group.Item1, latest));
            }
        }

        /// <summary>A known chat whose last message is older than this one, with this one as its last message.</summary>
        internal sealed class ChatsToUpdateSelector : FSharpFunc<Tuple<long, DialogMessage>, FSharpOption<ChatInfoModel>>
        {
            readonly ChatsModel chats;
            internal ChatsToUpdateSelector(ChatsModel chats) { this.chats = chats; }
            public override FSharpOption<ChatInfoModel> Invoke(Tuple<long, DialogMessage> latest)
            {
                // Messages for chats the list does not hold produce no update.
                FSharpOption<ChatInfoModel> chat = chats.TryFind(latest.Item1);
                if (chat == null)
                    return null;
                FSharpOption<DialogMessage> current = chat.Value.LastMessage;
                // The known message is kept when it is newer: a later date, or the same date and a
                // higher id. With equal date and id the chat is still updated.
                if (current != null && (current.Value.Date > latest.Item2.Date || (current.Value.Date == latest.Item2.Date && current.Value.Id > latest.Item2.Id)))
                    return null;
                // The previous sender's name stays only when the new message has the same sender.
                return FSharpOption<ChatInfoModel>.Some(chat.Value.WithLastMessage(FSharpOption<DialogMessage>.Some(latest.Item2),
                    current != null && Equals(current.Value.FromId, latest.Item2.FromId) ? chat.Value.LastSenderName : SenderName(chats, latest.Item2, null)));
            }
        }

        /// <summary>A known chat with its new peer info, or a new row for a peer the list doesn't have yet.</summary>
        internal sealed class PeerInfoToModel : FSharpFunc<PeerInfo, FSharpOption<ChatInfoModel>>
        {
            readonly ChatsModel chats;
            internal PeerInfoToModel(ChatsModel chats) { this.chats = chats; }
            public override FSharpOption<ChatInfoModel> Invoke(PeerInfo info)
            {
                // A known chat keeps its row and only takes the new peer info.
                FSharpOption<ChatInfoModel> chat = chats.TryFind(info.Id);
                if (chat != null)
                    return FSharpOption<ChatInfoModel>.Some(chat.Value.WithChat(info));
                long self = (long)(uint)Messenger.Shared.Config.Current.SelfId | Peer.UserFlag;
                // A new row starts with placeholder peer data and no last message, draft or sender
                // name; status follows the same rule as in ContactsContinuation.
                return FSharpOption<ChatInfoModel>.Some(new ChatInfoModel(info, PeerData.OfId(info.Id), null, null, null,
                    Peer.tryUserId(info.Id) != null && info.Id != self, null, null));
            }
        }

        internal sealed class PeerDataToModel : FSharpFunc<PeerData, FSharpOption<ChatInfoModel>>
        {
            readonly ChatsModel chats;
            internal PeerDataToModel(ChatsModel chats) { this.chats = chats; }
            public override FSharpOption<ChatInfoModel> Invoke(PeerData data)
            {
                FSharpOption<ChatInfoModel> chat = chats.TryFind(data.Id);
                // Data for a peer the list does not hold is dropped; it does not create a row.
                return chat == null ? null : FSharpOption<ChatInfoModel>.Some(chat.Value.WithPeerData(data));
            }
        }
    }
}
