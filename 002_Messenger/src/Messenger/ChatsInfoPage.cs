/*
 * Builds the data behind a chat list page: it loads stored peers into ChatInfoModel items, formats
 * each row's preview text and sort keys, and maps long-press menu labels to async actions. init is
 * the page's entry point: it starts one model load whose task feeds two message channels, then
 * subscribes to the storage, refresh, draft, user status and typing-action streams and turns their
 * events into dispatched page messages. The caller gets the startup commands plus every
 * subscription as an IDisposable, and must dispose them when the page goes away. Helpers near the
 * end derive which existing chat models a batch of messages, peer infos or peer data should
 * update.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Dispatch = Microsoft.FSharp.Core.FSharpFunc<Messenger.ChatsInfoPage.Message, Microsoft.FSharp.Core.Unit>;
using Sub = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.ChatsInfoPage.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>;
using StoredPeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
using StoredPeerData = Messenger.Shared.Storage.Types.PeerData;
using PeerInfoOperation = Messenger.Shared.Storage.Streams.PeerInfo.Operation;
using MessageOperation = Messenger.Shared.Storage.Message.Operation;

namespace Messenger
{
    public static partial class ChatsInfoPage
    {
        /// <summary>
        /// Log tag passed to every Log.kprintf call in this class.
        /// </summary>
        internal const string Tag = "Messenger/ChatsInfoPage";

        /// <summary>
        /// Picks one of three preview formats, checked in order: a service message gets the service
        /// text, an outgoing message gets the localized "you" format, and any other message gets an
        /// optional sender name joined to the message text with ": ".
        /// </summary>
        internal static string BuildPreviewText(ChatInfoModel @this, Messenger.Shared.SystemTypes.DialogMessage message, MessageEntry entry)
        {
            if (message.Message.IsMessageService)
                return DialogMessageText.serviceText(message, OptionModule.DefaultValue(string.Empty, @this.LastSenderName), @this.Title);
            if (message.Out)
            {
                return string.Format(global::Localization.Resources.ChatsInfoPage_You, DialogMessageText.getUIText(message));
            }

            // For a peer that tryUserId resolves to a user, the sender name is left empty and no
            // name is shown. For other peers the stored LastSenderName is used, or empty if it is
            // absent.
            string senderName = Messenger.Shared.SystemTypes.Peer.tryUserId(message.Peer) != null
                ? string.Empty
                : OptionModule.DefaultValue(string.Empty, @this.LastSenderName);

            // Only the first word of the sender name is kept. For example, "Ann Lee" gives "Ann",
            // so the result may read "Ann: hi". A blank name gives no words, so firstName is None.
            string[] words = senderName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            FSharpOption<string> firstName = SeqModule.TryHead<string>(words);

            // NonEmptyTextSelector decides which of the two candidate parts survive, so a missing
            // first name leaves only the message text and no leading separator.
            FSharpList<string> parts = ListModule.Choose<FSharpOption<string>, string>(
                new NonEmptyTextSelector(),
                ListModule.OfArray(new[] { firstName, FSharpOption<string>.Some(DialogMessageText.getUIText(message)) }));

            return string.Join(": ", parts);
        }

        /// <summary>
        /// Wraps the model in a ModelTextGetter, which the caller can use as a function from T to
        /// an optional string.
        /// </summary>
        internal static FSharpFunc<T, FSharpOption<string>> CreateTitleSelector<T>(ChatInfoModel @this)
        {
            return new ModelTextGetter<T>(@this);
        }

        /// <summary>
        /// Gives the date of the last message, or 0 when the chat has no last message. A chat with
        /// no last message therefore gets the lowest possible value.
        /// </summary>
        internal static long GetLastMessageDate(ChatInfoModel x)
        {
            return OptionModule.DefaultValue(0L, OptionModule.Map<Messenger.Shared.SystemTypes.DialogMessage, long>(new DialogMessageDateGetter(), x.LastMessage));
        }

        /// <summary>
        /// Gives the larger of the draft's order value and the last message's order value, and a
        /// missing one counts as 0. For example, a draft of 5 and a message of 3 give 5, and no
        /// draft with a message of 3 gives 3.
        /// </summary>
        internal static int GetLatestOrderKey(ChatInfoModel x)
        {
            int draftOrder = OptionModule.DefaultValue(0, OptionModule.Map<Messenger.Shared.Storage.DraftMessage.StoredDraftMessage, int>(new DraftOrderGetter(), x.Draft));
            int messageOrder = OptionModule.DefaultValue(0, OptionModule.Map<Messenger.Shared.SystemTypes.DialogMessage, int>(new DialogMessageOrderGetter(), x.LastMessage));
            if (draftOrder < messageOrder)
            {
                return messageOrder;
            }
            return draftOrder;
        }

        /// <summary>
        /// Adds to peerIds the ids of every peer that a service message refers to, so they can be
        /// loaded together later. matchValue must be the MessageService case, because the cast
        /// below throws for any other case.
        /// </summary>
        internal static FSharpAsync<Unit> CollectServiceMessagePeers(HashSet<long> peerIds, Messenger.Shared.SystemTypes.DialogMessage message, MtProto.Api.Scheme.Common.Message matchValue, Unit unit)
        {
            MtProto.Api.Scheme.Common.MessageService service = ((MtProto.Api.Scheme.Common.Message.MessageService)matchValue).Item;
            // The sender id, if present, is mapped through FromIdToPeerMapper before it is added.
            OptionModule.Iterate<long>(new PeerIdCollector(peerIds), OptionModule.Map<int, long>(new FromIdToPeerMapper(), service.FromId));

            MessageAction action = service.Action;
            // Action kinds not listed here add nothing beyond the sender.
            switch (action.Tag)
            {
                case MessageAction.Tags.MessageActionChatAddUser:
                    MessageActionChatAddUser addUser = ((MessageAction.MessageActionChatAddUser)action).Item;
                    SeqModule.Iterate<long>(new AddedUsersCollector(peerIds), SeqModule.Map<int, long>(new AddedUserToPeerMapper(), addUser.Users));
                    break;
                case MessageAction.Tags.MessageActionChatDeleteUser:
                    MessageActionChatDeleteUser deleteUser = ((MessageAction.MessageActionChatDeleteUser)action).Item;
                    Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Adding %i to peers"), Log.LogType.Trace).Invoke(deleteUser.UserId);
                    // The deleted user's id is combined with the same constant that the other
                    // cases below use before it is stored in the set.
                    peerIds.Add(deleteUser.UserId | 4294967296L);
                    break;
                case MessageAction.Tags.MessageActionChatJoinedByLink:
                    MessageActionChatJoinedByLink joinedByLink = ((MessageAction.MessageActionChatJoinedByLink)action).Item;
                    peerIds.Add(joinedByLink.InviterId | 4294967296L);
                    break;
                case MessageAction.Tags.MessageActionContactSignUp:
                    // A contact sign-up has no user in its action, so the dialog message's own
                    // FromId is used, with 0 when it is absent.
                    peerIds.Add(OptionModule.DefaultValue(0, message.FromId) | 4294967296L);
                    break;
            }
            // All the work above is synchronous. The returned async is an empty one, so that the
            // method fits an async workflow.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        public static FSharpAsync<ChatInfoModel[]> getModelsAndTitles(FSharpAsync<IEnumerable<StoredPeerInfo>> peers)
        {
            // Delay makes sure that nothing in ModelsAndTitlesBuilder runs until the returned
            // async is started.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ChatInfoModel[]>(new ModelsAndTitlesBuilder(peers));
        }

        /// <summary>
        /// Walks the F# list from its head using F# generic equality, and stops at the first match.
        /// An empty list returns false.
        /// </summary>
        internal static bool ListContains<T>(T element, FSharpList<T> xs)
        {
            while (!xs.IsEmpty)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(element, xs.Head))
                {
                    return true;
                }
                xs = xs.Tail;
            }
            return false;
        }

        /// <summary>Loads of the list so far (each load's rows carry its number).</summary>
        static int loads;

        /// <summary>
        /// Starts the model load once and makes two deferred messages from it. StartAsTask begins
        /// the load at once, and both returned asyncs await that same task, so the peers are read
        /// from storage a single time.
        /// </summary>
        internal static Tuple<FSharpAsync<Message>, FSharpAsync<Message>> CreateMessageChannels(Unit unit)
        {
            FSharpAsync<IEnumerable<StoredPeerInfo>> peers = global::Async.map<FSharpList<StoredPeerInfo>, IEnumerable<StoredPeerInfo>>(
                new PeerInfoListToSeq(),
                Messenger.Shared.Storage.PeerInfo.Db.loadAllAsync());

            Task<ChatInfoModel[]> models = FSharpAsync.StartAsTask(getModelsAndTitles(peers), null, null);

            return Tuple.Create(
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Message>(new AwaitModelsMessages(models, System.Threading.Interlocked.Increment(ref loads))),
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Message>(new AwaitModelsTitles(models)));
        }

        public static Tuple<FSharpList<Sub>, FSharpList<IDisposable>> init(Dispatch dispatch)
        {
            // Sets the Android soft keyboard to pan mode for this page.
            Messenger.Platform.Keyboard.setSoftInputMode.Invoke(WindowSoftInputModeAdjust.Pan);
            // Logs the time passed since Other.startTime. The value is for tracing only.
            Log.kprintf<FSharpFunc<TimeSpan, Unit>>(Tag, new PrintfFormat<FSharpFunc<TimeSpan, Unit>, Unit, string, Unit, TimeSpan>("%O elapsed before init ChatsInfoPage"), Log.LogType.Trace).Invoke(DateTime.Now - Other.startTime);

            // The status inbox must exist before the user status subscription is made, because
            // status batches are posted to its mailbox rather than dispatched directly. Its own
            // disposable goes into the returned list.
            Tuple<FSharpMailboxProcessor<StatusInbox.Msg>, IDisposable> statusInbox = StatusInbox.create(dispatch);
            Tuple<FSharpAsync<Message>, FSharpAsync<Message>> channels = CreateMessageChannels(null);

            // Both channels run as startup commands. Each one dispatches its message when the
            // shared load task finishes.
            FSharpList<Sub> cmd = Fabulous.Cmd.batch<FSharpList<FSharpList<Sub>>, Message>(
                ListModule.OfArray(new[]
                {
                    Fabulous.Cmd.ofAsyncMsg<Message>(channels.Item1),
                    Fabulous.Cmd.ofAsyncMsg<Message>(channels.Item2)
                }));

            // A full-refresh signal is handled by dispatching through RefreshAllDataHandler.
            IDisposable refreshSubscription = CommonExtensions.SubscribeToObservable<Unit>(
                Differences.refreshAllData.Stream,
                new RefreshAllDataHandler(dispatch));

            IDisposable draftSubscription = Messenger.Shared.Storage.DraftMessage.stream.Sub(new DraftUpdateHandler(dispatch));

            // Each stream below is filtered first, so only matching events reach its handler.
            IDisposable messageSubscription = CommonExtensions.SubscribeToObservable<MessageOperation>(
                ObservableModule.Filter<MessageOperation>(new MessageOperationFilter(), Messenger.Shared.Storage.Message.stream.Stream),
                new MessageOperationHandler(dispatch));

            IDisposable peerDataSubscription = CommonExtensions.SubscribeToObservable<IEnumerable<StoredPeerData>>(
                ObservableModule.Filter<IEnumerable<StoredPeerData>>(new PeerDataFilter(), Messenger.Shared.Storage.PeerData.stream.Stream),
                new PeerDataHandler(dispatch));

            IDisposable peerInfoSubscription = CommonExtensions.SubscribeToObservable<PeerInfoOperation>(
                ObservableModule.Filter<PeerInfoOperation>(new PeerInfoOperationFilter(), Messenger.Shared.Storage.PeerInfo.stream.Stream),
                new PeerInfoOperationHandler(dispatch));

            IDisposable userStatusSubscription = CommonExtensions.SubscribeToObservable<Tuple<int, UserStatus>[]>(
                ObservableModule.Filter<Tuple<int, UserStatus>[]>(new UserStatusFilter(), UserStatusManager.stream),
                new UserStatusHandler(statusInbox.Item1));

            IDisposable userActionSubscription = CommonExtensions.SubscribeToObservable<Tuple<long, int, SendMessageAction, string>>(
                ObservableModule.Filter<Tuple<long, int, SendMessageAction, string>>(new UserActionFilter(), UserActionStatusManager.stream),
                new UserActionHandler(dispatch));

            // Every subscription made above is returned here, so that disposing this list stops
            // all page updates.
            FSharpList<IDisposable> subscriptions = ListModule.OfArray(new[]
            {
                statusInbox.Item2,
                refreshSubscription,
                draftSubscription,
                messageSubscription,
                peerDataSubscription,
                peerInfoSubscription,
                userStatusSubscription,
                userActionSubscription
            });

            return Tuple.Create(cmd, subscriptions);
        }

        /// <summary>
        /// Fire-and-forget: the workflow starts on the thread pool, and no result or error goes
        /// back to the caller. keepForOthers is always the opposite of isRevoke.
        /// </summary>
        internal static void StartRevokeHistory(long peerId, int userId, bool isRevoke)
        {
            bool keepForOthers = !isRevoke;
            FSharpAsync<Unit> workflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new RevokeHistoryWorkflow(peerId, userId, isRevoke, keepForOthers));
            FSharpAsync.Start(workflow, null);
        }

        /// <summary>
        /// Matches the chosen menu label against the localized resource strings in order. A label
        /// that matches none of them gives an async of None, and no work is done.
        /// </summary>
        internal static FSharpAsync<FSharpOption<T>> ResolveMenuAction<T>(long peerId, ChatInfoModel chat, string action, Unit unit)
        {
            if (string.Equals(action, global::Localization.Resources.ChatsInfoPage_MarkUnreadMessage))
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<T>>(new MarkUnreadAction<T>(peerId));
            }
            if (string.Equals(action, global::Localization.Resources.ChatsInfoPage_AddContact))
            {
                // Adding a contact only applies when the peer resolves to a user id. For any other
                // peer the result is None.
                FSharpOption<int> userId = Messenger.Shared.SystemTypes.Peer.tryUserId(peerId);
                if (userId != null)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<T>>(new AddContactAction<T>(userId.Value));
                }
                return global::Async.retn<FSharpOption<T>>(null);
            }
            if (string.Equals(action, global::Localization.Resources.ChatsInfoPage_MarkAsRead))
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<T>>(new MarkAsReadAction<T>(peerId));
            }
            if (string.Equals(action, global::Localization.Resources.ChatsInfoPage_LeaveGroup))
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<T>>(new LeaveGroupAction<T>(peerId, chat));
            }
            if (string.Equals(action, global::Localization.Resources.ChatsInfoPage_ClearAndDelete))
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<T>>(new ClearAndDeleteAction<T>(peerId));
            }
            return global::Async.retn<FSharpOption<T>>(null);
        }

        /// <summary>
        /// Public entry point for menu actions. Clear History is checked here, and every other
        /// label is passed to ResolveMenuAction.
        /// </summary>
        public static FSharpAsync<FSharpOption<T>> convert<T>(long peerId, ChatInfoModel chat, string action)
        {
            if (string.Equals(action, global::Localization.Resources.ChatsInfoPage_ClearHistory))
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<T>>(new ClearHistoryAction<T>(peerId));
            }
            return ResolveMenuAction<T>(peerId, chat, action, null);
        }

        /// <summary>
        /// Groups the messages by the peer key taken from each message, lets
        /// GroupedMessagesSelector reduce each group to at most one message, and then keeps only
        /// the pairs that ChatsToUpdateSelector turns into a model from chats. The sequences are
        /// lazy and are only evaluated when the result is enumerated.
        /// </summary>
        internal static IEnumerable<ChatInfoModel> chatsToUpdate(IEnumerable<Messenger.Shared.SystemTypes.DialogMessage> messages, ChatsModel chats)
        {
            IEnumerable<Tuple<long, IEnumerable<Messenger.Shared.SystemTypes.DialogMessage>>> grouped =
                SeqModule.GroupBy<Messenger.Shared.SystemTypes.DialogMessage, long>(new MessagePeerKeySelector(), messages);

            IEnumerable<Tuple<long, Messenger.Shared.SystemTypes.DialogMessage>> latest =
                SeqModule.Choose<Tuple<long, IEnumerable<Messenger.Shared.SystemTypes.DialogMessage>>, Tuple<long, Messenger.Shared.SystemTypes.DialogMessage>>(new GroupedMessagesSelector(), grouped);

            return SeqModule.Choose<Tuple<long, Messenger.Shared.SystemTypes.DialogMessage>, ChatInfoModel>(new ChatsToUpdateSelector(chats), latest);
        }

        internal static void UpsertPeerInfos(IEnumerable<StoredPeerInfo> peers, ChatsModel chats)
        {
            // Only the peers that PeerInfoToModel maps to a model are upserted. Any others are
            // skipped.
            chats.Upsert(SeqModule.Choose<StoredPeerInfo, ChatInfoModel>(new PeerInfoToModel(chats), peers));
        }

        internal static void UpsertPeerData(IEnumerable<StoredPeerData> peersData, ChatsModel chats)
        {
            // Same pattern as UpsertPeerInfos, but for peer data. Entries that give no model are
            // left out of the upsert.
            chats.Upsert(SeqModule.Choose<StoredPeerData, ChatInfoModel>(new PeerDataToModel(chats), peersData));
        }
    }
}
