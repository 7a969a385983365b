/*
 * Wraps each incoming Updates container in a delayed async and posts it to the shared
 * UpdateMailbox. UpdateMailboxLoop runs the queued works one after another, catches failures, and
 * counts each processed item. iter records server ids of our sent messages in the static
 * sentMessageIds map. For new messages it checks the common pts against Config.Current.Pts to
 * apply, skip or fill a gap. Other update kinds go to handle, which mostly rewrites PeerInfo rows
 * through the read-modify-store of changePeerInfo. Notification helpers pick the peer's settings
 * and build the texts, and the many nested classes are hand-written F# closures and async bind
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using DialogMessageModule = Messenger.Shared.SystemTypes.DialogMessageModule;
using StoredPeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
using Updates = MtProto.Api.Scheme.Common.Updates;
using ApiUpdate = MtProto.Api.Scheme.Common.Update;
using ApiMessage = MtProto.Api.Scheme.Common.Message;
using ApiUser = MtProto.Api.Scheme.Common.User;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Messenger
{
    /// <summary>
    /// The entry of the updates the server pushes: handleUpdates queues each Updates container on
    /// the update mailbox (one at a time, in arrival order); iter handles one update of it. A new
    /// message is stored, its peer's last message and unread count move, and the streams the pages
    /// listen to publish the change. Pts gaps are filled from a difference (Differences).
    /// </summary>
    public static partial class Update
    {
        /// <summary>
        /// Log tag used by every log call in this class.
        /// </summary>
        internal const string Tag = "Messenger/Update";

        /// <summary>
        /// Async bind: next runs with the result of first, and an exception in first skips next.
        /// </summary>
        static FSharpAsync<B> Then<A, B>(FSharpAsync<A> first, Func<A, FSharpAsync<B>> next) =>
            DefaultAsyncBuilder.Bind(first, FuncConvert.FromFunc(next));

        /// <summary>
        /// Defers calling body until the async is started, so building the workflow has no effect
        /// of its own.
        /// </summary>
        static FSharpAsync<Unit> Later(Func<FSharpAsync<Unit>> body) =>
            DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) => body()));

        /// <summary>
        /// Doubles each % so the text prints literally instead of being read as a printf specifier.
        /// For example, "50% done" becomes "50%% done".
        /// </summary>
        internal static void tprintfn(string text) =>
            Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit>(text.Replace("%", "%%")), Log.LogType.Trace);

        /// <summary>The message ids the server gave our sent messages (id -> random id) until their UpdateNewMessage comes.</summary>
        static readonly Dictionary<long, long> sentMessageIds = new Dictionary<long, long>();

        /// <summary>Queues an Updates container from the server for handling.</summary>
        public static void handleUpdates(Updates updates)
        {
            // Passes the gap filler and the shared sentMessageIds map into the container's
            // handler. Delay means nothing in the container runs until the mailbox starts this
            // work.
            FSharpFunc<int, FSharpAsync<Unit>> fillGap = FuncConvert.FromFunc((int count) => Differences.fillUpdatesGap(count));
            post(DefaultAsyncBuilder.Delay(new UpdateHandler2(fillGap, updates, sentMessageIds)));
        }

        /// <summary>
        /// A null reply channel means no caller waits for this work to finish; the loop's ?.Reply
        /// then does nothing.
        /// </summary>
        static void post(FSharpAsync<Unit> work) =>
            global::App.Layout.UpdateState.UpdateMailbox.Post(Tuple.Create(work, (FSharpAsyncReplyChannel<Unit>)null));

        /// <summary>The mailbox loop: each queued work runs to its end (a failure is logged) before the next.</summary>
        internal sealed class UpdateMailboxLoop : FSharpFunc<FSharpMailboxProcessor<Tuple<FSharpAsync<Unit>, FSharpAsyncReplyChannel<Unit>>>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Takes one item, runs it under Catch so an exception is logged instead of ending the
            /// loop, then calls itself for the next item. One item finishes before the next is
            /// received, which keeps update handling in arrival order.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<Tuple<FSharpAsync<Unit>, FSharpAsyncReplyChannel<Unit>>> inbox) =>
                Then(inbox.Receive(null), (Tuple<FSharpAsync<Unit>, FSharpAsyncReplyChannel<Unit>> item) =>
                    Then(FSharpAsync.Catch(item.Item1), (FSharpChoice<Unit, Exception> result) =>
                    {
                        if (result is FSharpChoice<Unit, Exception>.Choice2Of2 error)
                            Log.kprintf<FSharpFunc<string, Unit>>(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Update failed: %s"), Log.LogType.Error).Invoke(error.Item.ToString());
                        // Answers a waiting caller, if there is one, after the work has ended,
                        // whether it succeeded or failed.
                        item.Item2?.Reply(null);
                        // Counted after both success and failure.
                        global::App.Layout.UpdateState.ProcessedCount++;
                        return Invoke(inbox);
                    }));
        }

        /// <summary>The notification presenter the head registered (None until it did).</summary>
        internal static object presenterEntry =>
            Messenger.Platform.Dependency.Container.deps.TryGetValue(typeof(Messenger.Platform.INotificationPresenter), out object entry) ? entry : null;

        /// <summary>
        /// Returns the same entry as presenterEntry.
        /// </summary>
        internal static object presenterFactory => presenterEntry;

        /// <summary>
        /// (apply, gap): a pts that follows the local one applies and becomes the local one; one the
        /// client already has is skipped; one further on is a gap of that many updates.
        /// </summary>
        internal static Tuple<bool, FSharpOption<int>> checkPts(int pts, int ptsCount, string name)
        {
            // Item1 is the local common pts; Item2 is carried over unchanged. Example with local
            // 100: pts 101 and count 1 applies, and local becomes 101. pts 100 and count 1 is
            // already applied (101 > 100). pts 105 and count 2 is a gap of 105 − 2 − 100 = 3.
            Tuple<int, int> local = Messenger.Shared.Config.Current.Pts;
            // A local pts of 0 means no state yet, so any update applies. A negative count also
            // applies without a check.
            if (ptsCount < 0 || local.Item1 == 0 || local.Item1 + ptsCount == pts)
            {
                // The local pts only rises. A negative count with a pts below the local one
                // applies but leaves the local value as it is.
                if (pts > local.Item1)
                    Messenger.Shared.Config.Current.Pts = Tuple.Create(pts, local.Item2);
                return Tuple.Create(true, (FSharpOption<int>)null);
            }
            if (local.Item1 + ptsCount > pts)
            {
                Log.kprintf<FSharpFunc<string, FSharpFunc<int, Unit>>>(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<string, int>>("%s with pts %i is already applied"), Log.LogType.Trace).Invoke(name).Invoke(pts);
                return Tuple.Create(false, (FSharpOption<int>)null);
            }
            // Neither applied nor skipped: the gap size is returned, and the caller decides how to
            // fill it.
            return Tuple.Create(false, FSharpOption<int>.Some(pts - ptsCount - local.Item1));
        }

        /// <summary>Whether a short update applies; on a gap the gap is filled first (and the update is not applied by itself).</summary>
        internal static FSharpAsync<bool> ifUpdateShort(FSharpFunc<int, FSharpAsync<Unit>> fillGapFn, Updates update, int pts, int ptsCount, string name)
        {
            // On a gap, the result is whatever GapFillAsync gives. Otherwise the apply flag from
            // checkPts is returned as it is.
            Tuple<bool, FSharpOption<int>> check = checkPts(pts, ptsCount, name);
            if (check.Item2 != null)
                return DefaultAsyncBuilder.Delay(new GapFillAsync(fillGapFn, update, check.Item2.Value));
            return DefaultAsyncBuilder.Return(check.Item1);
        }

        /// <summary>
        /// Logs only the tag of the container that follows the gap.
        /// </summary>
        internal static void reportGap(Updates update, Unit unitVar) =>
            Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Updates gap before update %i"), Log.LogType.Info).Invoke(update.Tag);

        /// <summary>One update of a container; a message we sent gets its server id first.</summary>
        internal static FSharpAsync<Unit> iter(Dictionary<long, long> map, FSharpFunc<int, FSharpAsync<Unit>> fillGapFn, ApiUpdate update)
        {
            // Only records server id → random id in the map, which is then handed to
            // HandleUpdateNewMessage for later messages of the container. A repeated id overwrites
            // the earlier entry.
            if (update is ApiUpdate.UpdateMessageID messageId)
            {
                map[messageId.Item.Id] = messageId.Item.RandomId;
                return DefaultAsyncBuilder.Zero();
            }
            if (update is ApiUpdate.UpdateNewMessage newMessage)
            {
                // This check moves the local pts when the message applies, so it runs before the
                // message is handled.
                Tuple<bool, FSharpOption<int>> check = checkPts(newMessage.Item.Pts, newMessage.Item.PtsCount, "UpdateNewMessage");
                // On a gap, only the gap is filled here; this update is not handled by itself.
                if (check.Item2 != null)
                    return fillGapFn.Invoke(check.Item2.Value);
                // Already applied, so handling it again would count the message twice.
                if (!check.Item1)
                    return DefaultAsyncBuilder.Zero();
                return DefaultAsyncBuilder.Delay(new HandleUpdateNewMessage(map, newMessage.Item));
            }
            // A channel's pts is its own: no check against the common one.
            if (update is ApiUpdate.UpdateNewChannelMessage channelMessage)
                return DefaultAsyncBuilder.Delay(new HandleUpdateNewMessage(map, new UpdateNewMessage(channelMessage.Item.Message, channelMessage.Item.Pts, channelMessage.Item.PtsCount)));
            // Every other update kind goes to handle with no pts check.
            return handle(update);
        }

        /// <summary>Handles an update outside a container's order (queued on the update mailbox).</summary>
        internal static void HandleUpdate(ApiUpdate update, Unit unitVar) => post(handle(update));

        /// <summary>
        /// Shared by the container path and HandleUpdate. New messages reaching this switch get a
        /// fresh empty map and no pts check, so no sent-id mapping applies to them.
        /// </summary>
        static FSharpAsync<Unit> handle(ApiUpdate update)
        {
            switch (update)
            {
                case ApiUpdate.UpdateNewMessage x: return DefaultAsyncBuilder.Delay(new HandleUpdateNewMessage(new Dictionary<long, long>(), x.Item));
                case ApiUpdate.UpdateNewChannelMessage x: return DefaultAsyncBuilder.Delay(new HandleUpdateNewMessage(new Dictionary<long, long>(), new UpdateNewMessage(x.Item.Message, x.Item.Pts, x.Item.PtsCount)));
                // The channel's peer id is its id widened as unsigned into a long and combined
                // with ChannelFlag. Only a stored channel marked Left is removed; otherwise
                // nothing changes.
                case ApiUpdate.UpdateChannel x:
                    // The container's chats are stored first: a channel we left goes from the chats list.
                    return Then(Messenger.Shared.Storage.Channel.getAsync(x.Item.ChannelId), (FSharpOption<Channel> channel) =>
                        channel != null && channel.Value.Left
                            ? Messenger.Shared.Storage.PeerInfo.removeAsync.Invoke((long)(uint)x.Item.ChannelId | Messenger.Shared.SystemTypes.Peer.ChannelFlag)
                            : DefaultAsyncBuilder.Zero());
                // A channel with too many missed updates is fetched again by
                // ChannelTooLongFetcher.
                case ApiUpdate.UpdateChannelTooLong x: return DefaultAsyncBuilder.Delay(new ChannelTooLongFetcher(x.Item));
                case ApiUpdate.UpdateDeleteMessages x: return deletedMessages(x.Item);
                case ApiUpdate.UpdateUserTyping x: return userTyping(x.Item);
                case ApiUpdate.UpdateChatUserTyping x: return chatUserTyping(x.Item);
                case ApiUpdate.UpdateUserStatus x: return userStatus(x.Item);
                case ApiUpdate.UpdateUserName x: return userName(x.Item);
                case ApiUpdate.UpdateChatParticipants x: return chatParticipants(x.Item);
                case ApiUpdate.UpdateChatParticipantAdmin x: return chatParticipantAdmin(x.Item);
                case ApiUpdate.UpdateEditMessage x: return DefaultAsyncBuilder.Delay(new EditMessageHandler(x.Item));
                // Takes the read position and the unread count as the server states them, instead
                // of recounting locally, and clears a manual unread mark.
                case ApiUpdate.UpdateReadHistoryInbox x:
                    return changePeerInfo(Messenger.Shared.SystemTypes.Peer.fromPeer(x.Item.Peer), info =>
                        info with { ReadInbox = FSharpOption<int>.Some(x.Item.MaxId), UnreadCount = x.Item.StillUnreadCount, UnreadMark = false });
                case ApiUpdate.UpdateReadHistoryOutbox x:
                    {
                        // The other side read up to MaxId: the peer's messages up to it show as read.
                        long peer = Messenger.Shared.SystemTypes.Peer.fromPeer(x.Item.Peer);
                        // The peer row is updated first; then every stored message of the peer
                        // with an id up to MaxId is marked Read.
                        return Then(changePeerInfo(peer, info => info with { ReadOutbox = FSharpOption<int>.Some(x.Item.MaxId) }), (Unit _) =>
                            Then(Messenger.Shared.Storage.Message.getIdsWithMaxIdForPeer(peer, x.Item.MaxId), (FSharpList<long> ids) =>
                                Messenger.Shared.Storage.Message.setSentStatuses(ids, Messenger.Shared.SystemTypes.SentStatus.Read)));
                    }
                // Unhandled kinds are logged at trace level and ignored without an error.
                default:
                    Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Update %i is not handled"), Log.LogType.Trace).Invoke(update.Tag);
                    return DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Read-modify-store of one peer row. When storage gives null, change starts from an empty
        /// row for the peer, so the first update about an unknown peer creates its row.
        /// </summary>
        static FSharpAsync<Unit> changePeerInfo(long peer, Func<StoredPeerInfo, StoredPeerInfo> change) =>
            Then(Messenger.Shared.Storage.PeerInfo.Db.getAsync(peer), (StoredPeerInfo info) =>
                Messenger.Shared.Storage.PeerInfo.storeAsync(new[] { change(info ?? StoredPeerInfo.Empty(peer)) }));

        /// <summary>A message we sent got its server id: the stored message is re-keyed.</summary>
        internal static FSharpAsync<Unit> updateMessageId(long randomId, long id, DialogMessage msg) =>
            DefaultAsyncBuilder.Delay(new MessageIdUpdateWorkflow(randomId, id, msg));

        /// <summary>Stores a new message, then moves its peer's last message and unread count.</summary>
        /// (A message already stored, e.g. from a difference, is not counted again.)
        internal static FSharpAsync<Unit> processNewMessageAsync(Dictionary<long, long> map, long id, long peer, DialogMessage msg) =>
            Then(Messenger.Shared.Storage.Message.getByIdsAsync(peer, new[] { id }), (FSharpList<DialogMessage> known) =>
                Then(Messenger.Shared.Storage.Message.storeAsync(new[] { msg }), (Unit _) =>
                    Then(DefaultAsyncBuilder.Delay(new LastMessageSetter(peer, msg) { repeat = !known.IsEmpty }), (Unit __) =>
                        // We left the group (messages.deleteChatUser of ourselves): its row goes from the chats list.
                        leavesChat(msg) ? Messenger.Shared.Storage.PeerInfo.removeAsync.Invoke(peer)
                            : DefaultAsyncBuilder.Zero())));

        /// <summary>Whether the message says we left its group (messages.deleteChatUser of ourselves).</summary>
        internal static bool leavesChat(DialogMessage msg) =>
            msg.Message is ApiMessage.MessageService service && service.Item.Action is MessageAction.MessageActionChatDeleteUser left
            && left.Item.UserId == Messenger.Shared.Config.Current.SelfId;

        internal sealed partial class LastMessageSetter
        {
            /// <summary>
            /// Set when the message was stored before this call, so its arrival does not raise the
            /// unread count again.
            /// </summary>
            internal bool repeat;

            /// <summary>
            /// Example: the stored last date is 1000 and the message date is 1000; ≥ counts as
            /// newer, so the message becomes the last one. With ReadInbox 40, an incoming message
            /// 41 that is not a repeat raises UnreadCount by 1, while outgoing messages never
            /// count.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
                changePeerInfo(peer, info =>
                {
                    // With no last message yet, any message becomes the last one, whatever its
                    // date.
                    bool newer = info.LastMessageId == null || msg.Date >= info.LastMessageDate;
                    // With no read position stored, every new incoming message counts as unread.
                    bool unread = !msg.Out && !repeat && (info.ReadInbox == null || msg.Id > info.ReadInbox.Value);
                    return info with
                    {
                        LastMessageId = newer ? FSharpOption<long>.Some(msg.Id) : info.LastMessageId,
                        LastMessageDate = newer ? msg.Date : info.LastMessageDate,
                        UnreadCount = unread ? info.UnreadCount + 1 : info.UnreadCount,
                    };
                });
        }

        /// <summary>The notification of an incoming message (settings and peer permitting).</summary>
        internal static FSharpAsync<Unit> handleLocalNotificationAsync(DialogMessage msg) =>
            msg.Out ? DefaultAsyncBuilder.Zero() : DefaultAsyncBuilder.Delay(new LoadSettingsNotify(msg, msg.Peer));

        /// <summary>Shows the notification when the peer is known and the settings of its kind allow it.</summary>
        internal sealed class ShowNotificationIfAllowed : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            readonly DialogMessage message;
            readonly long peer;
            readonly Messenger.Shared.Storage.Types.Notification.Settings settings;
            readonly FSharpOption<int> fromId;
            readonly FSharpOption<int> participant;

            internal ShowNotificationIfAllowed(DialogMessage message, long peer, Messenger.Shared.Storage.Types.Notification.Settings settings, FSharpOption<int> fromId, FSharpOption<int> participant)
            {
                this.message = message;
                this.peer = peer;
                this.settings = settings;
                this.fromId = fromId;
                this.participant = participant;
            }

            /// <summary>
            /// The settings kind comes from the peer id: a user peer uses User settings, a chat
            /// uses Group, and anything else uses Channel. Nothing is shown for an unknown peer,
            /// for settings turned off, or while no presenter is set.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(bool peerExists)
            {
                Messenger.Shared.Storage.Types.Notification.MessageSettings kind =
                    Messenger.Shared.SystemTypes.Peer.tryUserId(peer) != null ? settings.User
                    : Messenger.Shared.SystemTypes.Peer.chat(peer) != null ? settings.Group
                    : settings.Channel;
                // The presenter is read at the moment of the message, so one registered later is
                // picked up by later messages.
                Messenger.Platform.INotificationPresenter presenter = global::App.Layout.UpdateState.NotificationPresenter;
                if (!peerExists || !kind.ShowNotifications || presenter == null)
                    return DefaultAsyncBuilder.Zero();
                return Then(Messenger.Shared.Storage.PeerData.getTitlesAsync(new[] { peer }), (FSharpList<Tuple<long, Messenger.Shared.Storage.Types.PeerTitle>> titles) =>
                {
                    // With no stored title, the notification has an empty title.
                    string title = titles.IsEmpty ? "" : titles.Head.Item2.Fullname;
                    // With previews turned off, a fixed placeholder text replaces the message
                    // text.
                    string text = kind.ShowPreview ? DialogMessageText.getUIText(message) : global::Localization.Resources.Notification_Action_Reply_Placeholder;
                    // The message id is cast to int for the notification.
                    presenter.Present(new Messenger.Platform.NotificationToPresent(title, text, FSharpOption<long>.Some(peer), FSharpOption<int>.Some((int)message.Id), kind.Sound));
                    return DefaultAsyncBuilder.Zero();
                });
            }
        }

        /// <summary>
        /// The sender's title wins over the peer's; with neither, the name is empty.
        /// </summary>
        static string Who(FSharpOption<string> peerTitle, FSharpOption<string> fromTitle) =>
            fromTitle != null ? fromTitle.Value : peerTitle != null ? peerTitle.Value : "";

        /// <summary>
        /// Group wording needs both titles and needs them to differ. Equal titles, as in a direct
        /// chat whose sender is the peer, use the direct form.
        /// </summary>
        static bool InGroup(FSharpOption<string> peerTitle, FSharpOption<string> fromTitle) =>
            peerTitle != null && fromTitle != null && peerTitle.Value != fromTitle.Value;

        /// <summary>A notification text from a wording for a direct chat ("{0}: …") and one for a group ("{0} @ {1}: …").</summary>
        internal static FSharpOption<string> notificationText(FSharpOption<string> peerTitle, FSharpOption<string> fromTitle, string text, string groupText) =>
            FSharpOption<string>.Some(InGroup(peerTitle, fromTitle)
                ? string.Format(groupText, fromTitle.Value, peerTitle.Value)
                : string.Format(text, Who(peerTitle, fromTitle)));

        /// <summary>The text of other media ("Ann: Video"); None without media.</summary>
        internal static FSharpOption<string> mediaNotificationText(FSharpOption<string> peerTitle, FSharpOption<string> fromTitle, FSharpOption<MessageMedia> media, Unit unitVar)
        {
            if (media == null)
                return null;
            string what = DialogMessageText.getUITextInternal(media.Value);
            // Example: peer "Team", sender "Ann" and media text "Video" give "Ann @ Team: Video".
            // With peer "Ann" only, the result is "Ann: Video".
            return FSharpOption<string>.Some(InGroup(peerTitle, fromTitle) ? fromTitle.Value + " @ " + peerTitle.Value + ": " + what : Who(peerTitle, fromTitle) + ": " + what);
        }

        /// <summary>The text of a plain message.</summary>
        internal static FSharpOption<string> messageNotificationText(DialogMessage message, FSharpOption<string> peerTitle, FSharpOption<string> fromTitle, FSharpOption<string> participantTitle, Unit unitVar)
        {
            // Outside a group, the participant's title replaces the peer's, but the sender's title
            // still wins. Example: peer None, sender None and participant "Bob" give "Bob: "
            // followed by the text.
            string who = InGroup(peerTitle, fromTitle) ? fromTitle.Value + " @ " + peerTitle.Value : Who(participantTitle ?? peerTitle, fromTitle);
            return FSharpOption<string>.Some(who + ": " + message.Text);
        }

        /// <summary>The first dialog find answers for.</summary>
        internal static FSharpOption<int> tryFindDialog(FSharpFunc<Dialog, FSharpOption<int>> find, MtProto.Api.Scheme.Messages.Dialogs dialogs)
        {
            // Only the full and the partial dialog lists carry dialogs; any other shape is treated
            // as empty.
            Dialog[] list = dialogs is MtProto.Api.Scheme.Messages.Dialogs.DialogsEntry entry ? entry.Item.Dialogs
                : dialogs is MtProto.Api.Scheme.Messages.Dialogs.DialogsSlice slice ? slice.Item.Dialogs
                : new Dialog[0];
            // The first dialog that find answers with Some wins, and the dialogs after it are not
            // examined. None comes back when no dialog matches.
            foreach (Dialog dialog in list)
            {
                FSharpOption<int> found = find.Invoke(dialog);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>A message with an action: the action's own handling (fprocessMsg), then done.</summary>
        internal static FSharpAsync<Unit> abxz(ApiMessage msg, FSharpAsync<Unit> fprocessMsg, Unit unitVar) =>
            Then(fprocessMsg, (Unit _) => DefaultAsyncBuilder.Zero());

        /// <summary>
        /// Delay defers building HandleMessageStep until the async is run.
        /// </summary>
        internal static FSharpAsync<Unit> processActionMsg(ApiMessage msg, FSharpAsync<Unit> fprocessMsg) =>
            DefaultAsyncBuilder.Delay(new HandleMessageStep(msg, fprocessMsg));

        internal sealed class CompletedSuccessCallback : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Finishes at once with unit.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => ctxt.OnSuccess(null);
        }

        internal sealed partial class StoredComputationThunk
        {
            public FSharpAsync<Unit> computation2;
            internal StoredComputationThunk(FSharpAsync<Unit> computation2) { this.computation2 = computation2; }
        }

        internal sealed partial class BindAsyncFirst
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            internal BindAsyncFirst(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
        }

        /// <summary>
        /// Supplies the first argument to the wrapped curried logger and returns the function for
        /// the peer.
        /// </summary>
        internal sealed class IntToPeerAdapter : FSharpFunc<int, FSharpFunc<long, Unit>>
        {
            readonly FSharpFunc<int, FSharpFunc<long, Unit>> log;
            internal IntToPeerAdapter(FSharpFunc<int, FSharpFunc<long, Unit>> log) { this.log = log; }
            public override FSharpFunc<long, Unit> Invoke(int id) => log.Invoke(id);
        }

        internal sealed class CompletionAfterGapFill : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Ends the workflow once the gap fill has finished, with nothing further to do.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) => DefaultAsyncBuilder.Zero();
        }

        /// <summary>A container's chats and users are stored (as peer data too) before its updates run.</summary>
        internal sealed class UpdatesEntryContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly FSharpFunc<int, FSharpAsync<Unit>> fillGapFn;
            readonly Dictionary<long, long> map;
            readonly UpdatesEntry updatesEntry;
            readonly IEnumerable<ChatEntry> chats;

            internal UpdatesEntryContinuation(FSharpFunc<int, FSharpAsync<Unit>> fillGapFn, Dictionary<long, long> map, UpdatesEntry updatesEntry, IEnumerable<ChatEntry> chats)
            {
                this.fillGapFn = fillGapFn;
                this.map = map;
                this.updatesEntry = updatesEntry;
                this.chats = chats;
            }

            /// <summary>
            /// Cache makes the chosen users a sequence that is evaluated once, although it is read
            /// by both storeAsync and PeerStoreStep. Chats are stored as peer data first, then
            /// users, and only then does PeerStoreStep go on.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                IEnumerable<UserEntry> users = SeqModule.Cache(SeqModule.Choose(new UserEntryMapper(), updatesEntry.Users));
                return Then(Messenger.Shared.Storage.PeerData.storeAsync(SeqModule.Map(new ToPeerData(), chats)), (Unit __) =>
                    Then(Messenger.Shared.Storage.User.storeAsync(users), (Unit ___) =>
                        new PeerStoreStep(fillGapFn, map, updatesEntry, users).Invoke(null)));
            }
        }

        internal sealed class UpdatesEntryAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> computation;
            readonly FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            internal UpdatesEntryAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs computation, then the binder with its result, inside the caller's async
            /// activation.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>A short update with a message in a group: the message is built and handled like UpdateNewMessage.</summary>
        internal sealed class ShortChatMessageHandler : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            readonly Dictionary<long, long> map;
            readonly UpdateShortChatMessage message;

            internal ShortChatMessageHandler(Dictionary<long, long> map, UpdateShortChatMessage message)
            {
                this.map = map;
                this.message = message;
            }

            /// <summary>
            /// Not applying means the pts check skipped or gap-filled it. An applied message is
            /// rebuilt as a full message with the chat as peer and the short update's own pts, then
            /// handled like UpdateNewMessage.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(bool apply)
            {
                if (!apply)
                    return DefaultAsyncBuilder.Zero();
                UpdateShortChatMessage m = message;
                // The flags and fields the short form lacks are filled with false or None.
                var entry = new MessageEntry(m.Out, m.Mentioned, m.MediaUnread, m.Silent, false, false, false, false, m.Id, FSharpOption<int>.Some(m.FromId),
                    Peer.NewPeerChat(new PeerChat(m.ChatId)), m.FwdFrom, m.ViaBotId, m.ReplyToMsgId, m.Date, m.Message, null, null, m.Entities, null, null, null, null, null);
                return DefaultAsyncBuilder.Delay(new HandleUpdateNewMessage(map, new UpdateNewMessage(ApiMessage.NewMessageEntry(entry), m.Pts, m.PtsCount)));
            }
        }

        internal sealed class ShortChatMessageAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<bool> computation;
            readonly FSharpFunc<bool, FSharpAsync<Unit>> binder;
            internal ShortChatMessageAsync(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs the pts check first, then the handler with its apply flag.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>The sender of a short message is not stored yet (its access hash unknown): the difference from
        /// just before the message brings it, with the users it mentions.</summary>
        internal sealed class FetchShortMessageSender : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly UpdateShortMessage message;
            internal FetchShortMessageSender(UpdateShortMessage message) { this.message = message; }
            /// <summary>
            /// Asks for the difference from the state just before the message. Example: pts 120,
            /// count 1 and date 5000 request from pts 119 and date 4999.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) =>
                Then(global::MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current,
                        global::MtProto.Client.Api.Updates.getDifference(message.Pts - message.PtsCount, null, message.Date - 1, 0)),
                    (FSharpResult<MtProto.Api.Scheme.Updates.Difference, global::MtProto.Client.Client.RequestError> result) =>
                    {
                        // A failed request, or a difference of another shape, gives no users, and
                        // nothing is stored.
                        ApiUser[] found = !result.IsOk ? null : result.ResultValue is MtProto.Api.Scheme.Updates.Difference.DifferenceEntry d ? d.Item.Users
                            : (result.ResultValue as MtProto.Api.Scheme.Updates.Difference.DifferenceSlice)?.Item.Users;
                        if (found == null)
                            return DefaultAsyncBuilder.Zero();
                        // Only full user entries are kept. The list is fixed because it is read
                        // twice, for users and for peer data.
                        IEnumerable<UserEntry> users = found.OfType<ApiUser.UserEntry>().Select(u => u.Item).ToList();
                        return Then(Messenger.Shared.Storage.User.storeAsync(users), (Unit __) =>
                            Messenger.Shared.Storage.PeerData.storeAsync(users.Select(Messenger.Shared.Storage.Types.PeerData.OfUserEntry)));
                    });
        }

        /// <summary>A short message, built as a full one, handled like UpdateNewMessage.</summary>
        internal sealed class HandleShortAsNewMessage : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly Dictionary<long, long> map;
            readonly UpdateShortMessage shortMessage;
            readonly DialogMessage msg;

            internal HandleShortAsNewMessage(Dictionary<long, long> map, UpdateShortMessage shortMessage, DialogMessage msg)
            {
                this.map = map;
                this.shortMessage = shortMessage;
                this.msg = msg;
            }

            /// <summary>
            /// Keeps the short update's pts and count with the rebuilt message.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) =>
                DefaultAsyncBuilder.Delay(new HandleUpdateNewMessage(map, new UpdateNewMessage(msg.Message, shortMessage.Pts, shortMessage.PtsCount)));
        }

        internal sealed partial class EditMessageHandler
        {
            /// <summary>
            /// The edited message replaces the stored one, or is inserted when it is not stored.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) =>
                Messenger.Shared.Storage.Message.upsertAsync(DialogMessageModule.map(x.Message));
        }

        /// <summary>The file link of a sent photo or document gets the server's id (none to change without media).</summary>
        internal static FSharpAsync<Unit> tryUpdateFileLinkServerIdAsync(long randomId, FSharpOption<MessageMedia> media) =>
            DefaultAsyncBuilder.Delay(new ApplyMediaFileLink(randomId, media));

        /// <summary>(id, access hash) of the photo or document a message carries.</summary>
        internal static FSharpOption<Tuple<long, long>> tryGetMediaFileIds(FSharpOption<MessageMedia> media, Unit unitVar)
        {
            if (media == null)
                return null;
            // An empty photo, or one of another kind, gives None.
            if (media.Value is MessageMedia.MessageMediaPhoto photo && photo.Item.Photo != null && photo.Item.Photo.Value is Photo.PhotoEntry p)
                return FSharpOption<Tuple<long, long>>.Some(Tuple.Create(p.Item.Id, p.Item.AccessHash));
            // The same rule holds for documents: only a full document entry gives ids.
            if (media.Value is MessageMedia.MessageMediaDocument document && document.Item.Document != null && document.Item.Document.Value is Document.DocumentEntry d)
                return FSharpOption<Tuple<long, long>>.Some(Tuple.Create(d.Item.Id, d.Item.AccessHash));
            return null;
        }

        /// <summary>A peer's notification settings as the app keeps them (muted until a time in the future = no notifications).</summary>
        internal static Messenger.Shared.Storage.Types.Notification.MessageSettings toMessageSettings(PeerNotifySettings settings, bool showPreviewByDefault)
        {
            // Muted only while MuteUntil is later than the current unix time. Example: with now at
            // 1000, MuteUntil 2000 turns notifications off, and MuteUntil 500 leaves them on.
            bool muted = settings.MuteUntil != null && settings.MuteUntil.Value > Messenger.Core.Date.getUnixTimestamp();
            return new Messenger.Shared.Storage.Types.Notification.MessageSettings(
                !muted,
                settings.ShowPreviews == null ? showPreviewByDefault : settings.ShowPreviews.Value,
                Messenger.Shared.Storage.Types.Notification.SoundModule.fromString(settings.Sound == null ? "default" : settings.Sound.Value),
                settings.MuteUntil);
        }

        internal sealed class BindSavedLinkStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> computation;
            readonly FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            internal BindSavedLinkStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs computation, then the binder, inside the caller's activation.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class ReturnAfterSaveStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Ends the workflow after the save with no further step.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) => DefaultAsyncBuilder.Zero();
        }

        internal sealed partial class FileLinkSaver
        {
            public long serverId;
            public long accessHash;
            public Messenger.Shared.Storage.Types.FileLink fileLink;
            internal FileLinkSaver(long serverId, long accessHash, Messenger.Shared.Storage.Types.FileLink fileLink) { this.serverId = serverId; this.accessHash = accessHash; this.fileLink = fileLink; }
        }

        /// <summary>A channel's notification settings: its stored full info's, else the channel defaults.</summary>
        internal sealed partial class ChannelNotifySettingsLoader
        {
            internal ChannelNotifySettingsLoader(Messenger.Shared.Storage.Types.Notification.Settings settings, int channelId) { this.settings = settings; this.channelId = channelId; }

            public override FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<int>, FSharpOption<int>>> Invoke(FSharpOption<ChatFull> chatFull)
            {
                // A stored channel full info supplies its own settings, with previews on by
                // default. Anything else falls back to the stored channel defaults.
                Messenger.Shared.Storage.Types.Notification.MessageSettings messageSettings = chatFull != null && chatFull.Value is ChatFull.ChannelFull full
                    ? toMessageSettings(full.Item.NotifySettings, true)
                    : settings.Channel;
                // The tuple is (settings, None, Some channelId): the second item is always None
                // here, and the third carries the channel.
                return DefaultAsyncBuilder.Return(Tuple.Create(FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>.Some(messageSettings), (FSharpOption<int>)null, FSharpOption<int>.Some(channelId)));
            }
        }

        /// <summary>The last step of leaving a group: its row goes.</summary>
        internal sealed class RemovePeerInfoAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly UpdateChatParticipantDelete participantDelete;
            readonly long peerId;
            internal RemovePeerInfoAsync(UpdateChatParticipantDelete participantDelete, long peerId) { this.participantDelete = participantDelete; this.peerId = peerId; }
            /// <summary>
            /// Removes the row by peerId.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) => Messenger.Shared.Storage.PeerInfo.removeAsync.Invoke(peerId);
        }

        /// <summary>A member's admin flag changed: the stored member is written again with it.</summary>
        internal sealed class AddAdminParticipantHandler : FSharpFunc<FSharpOption<Messenger.Shared.SystemTypes.CommunicationParticipant>, FSharpAsync<Unit>>
        {
            readonly UpdateChatParticipantAdmin update;
            readonly long chatId;
            internal AddAdminParticipantHandler(UpdateChatParticipantAdmin update, long chatId) { this.update = update; this.chatId = chatId; }
            public override FSharpAsync<Unit> Invoke(FSharpOption<Messenger.Shared.SystemTypes.CommunicationParticipant> found)
            {
                // A member that is not stored is left as it is, and no member is added.
                if (found == null)
                    return DefaultAsyncBuilder.Zero();
                Messenger.Shared.SystemTypes.CommunicationParticipant p = found.Value;
                // Keeps the member's id, creator flag, date and inviter, and takes only the admin
                // flag from the update, converted from the API's bool.
                return Messenger.Shared.Storage.CommunicationParticipants.addAsync(chatId,
                    new Messenger.Shared.SystemTypes.CommunicationParticipant(p.Id, Bool.toBoolean(update.IsAdmin), p.IsCreator, p.Date, p.InviterId));
            }
        }
    }
}
