/*
 * Runs the chats list screen as a model–update–view program. update takes a Message and changes
 * rows in place in the shared ChatsModel. It returns a new Model whose version is one higher, plus
 * commands and a navigation request, and view rebuilds the page from that Model. Every copy of
 * Model holds the same ChatsModel, so Touch is what makes a row change visible; Sorted and
 * VisibleChats then give the newest-first, search-filtered rows that view lays out. Loads arrive
 * as numbered AddChats batches, and news about peers the list lacks leads to a Reload from
 * storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatsInfoPage;
using Messenger.Xamarin.Effects;
using Messenger.Xamarin.FastList;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using PeerData = Messenger.Shared.Storage.Types.PeerData;
using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
using StoredDraftMessage = Messenger.Shared.Storage.DraftMessage.StoredDraftMessage;
using Sub = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.ChatsInfoPage.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>;

namespace Messenger
{
    /// <summary>
    /// The chats list page: its messages, model, update and view (the program that
    /// AppPage.ChatsInfoPage runs).
    /// </summary>
    public static partial class ChatsInfoPage
    {
        public partial class Message
        {
            public static class Tags
            {
                /// <summary>
                /// update switches on these numbers, so each Message subclass must pass its own
                /// constant to the base constructor; two kinds sharing a number would be handled as
                /// one.
                /// </summary>
                public const int ChangeUserStatus = 0, SelectChat = 1, ChangeCommunication = 2, Reload = 3, OpenLeaveGroupDialog = 4,
                    CreateCommunication = 5, ChangeUserTyping = 6, SetDraft = 7, DeleteDraft = 8, AddChats = 9, PeersInfoChanged = 10,
                    MessagesAdded = 11, UpdateChats = 12, PeersDataChanged = 13, DeleteChat = 14, SetLatestSearch = 15,
                    UpdateSearchStatus = 16, ContextMenuItemSelected = 17;
            }

            internal readonly int _tag;

            /// <summary>
            /// The constructor is internal, so only the nested subclasses and the two singletons
            /// create messages, and Tag always holds one of the constants above.
            /// </summary>
            internal Message(int tag) { _tag = tag; }

            public int Tag => _tag;

            /// <summary>
            /// Hashing goes by kind alone, so two messages of the same kind with different payloads
            /// get the same hash.
            /// </summary>
            public override int GetHashCode() => _tag;

            /// <summary>Tag 3: load the list again from storage.</summary>
            public static Message Reload { get; } = new Message(Tags.Reload);

            /// <summary>Tag 5: the add button (or the empty list's button) was tapped.</summary>
            public static Message CreateCommunication { get; } = new Message(Tags.CreateCommunication);

            /// <summary>
            /// Each factory returns the base type; update reads the payload back by casting to the
            /// subclass that matches Tag.
            /// </summary>
            public static Message NewChangeUserStatus(IEnumerable<Tuple<int, UserStatus>> item) => new ChangeUserStatus(item);
            public static Message NewSelectChat(Models.ChatPage.Model item) => new SelectChat(item);
            public static Message NewChangeCommunication(CommunicationType item) => new ChangeCommunication(item);
            public static Message NewOpenLeaveGroupDialog(long peer) => new OpenLeaveGroupDialog(peer);
            public static Message NewChangeUserTyping(long peer, int item2, SendMessageAction item3, string item4) => new ChangeUserTyping(peer, item2, item3, item4);
            public static Message NewSetDraft(StoredDraftMessage item) => new SetDraft(item);
            public static Message NewDeleteDraft(long peer) => new DeleteDraft(peer);
            public static Message NewAddChats(IEnumerable<ChatInfoModel> item) => new AddChats(item);
            public static Message NewPeersInfoChanged(IEnumerable<PeerInfo> item) => new PeersInfoChanged(item);
            public static Message NewMessagesAdded(IEnumerable<DialogMessage> item) => new MessagesAdded(item);
            public static Message NewUpdateChats(IEnumerable<DialogMessage> messages, IEnumerable<PeerData> senders) => new UpdateChats(messages, senders);
            public static Message NewPeersDataChanged(IEnumerable<PeerData> item) => new PeersDataChanged(item);
            public static Message NewDeleteChat(long peer) => new DeleteChat(peer);
            public static Message NewSetLatestSearch(IEnumerable<ChatInfoModel> item) => new SetLatestSearch(item);
            public static Message NewUpdateSearchStatus(SearchStatus item) => new UpdateSearchStatus(item);
            public static Message NewContextMenuItemSelected(ContextMenuItem item1, ChatInfoModel item2) => new ContextMenuItemSelected(item1, item2);

            public partial class DeleteChat
            {
                public long Peer => _peer;
            }

            /// <summary>Tag 15: the chats shown while no search text is typed.</summary>
            public class SetLatestSearch : Message
            {
                internal readonly IEnumerable<ChatInfoModel> item;
                internal SetLatestSearch(IEnumerable<ChatInfoModel> item) : base(Tags.SetLatestSearch) => this.item = item;
                public IEnumerable<ChatInfoModel> Item => item;
            }

            /// <summary>Tag 16.</summary>
            public class UpdateSearchStatus : Message
            {
                internal readonly SearchStatus item;
                internal UpdateSearchStatus(SearchStatus item) : base(Tags.UpdateSearchStatus) => this.item = item;
                public SearchStatus Item => item;
            }

            /// <summary>Tag 17: a context menu entry (item1) was chosen on a chat (item2).</summary>
            public class ContextMenuItemSelected : Message
            {
                internal readonly ContextMenuItem item1;
                internal readonly ChatInfoModel item2;
                internal ContextMenuItemSelected(ContextMenuItem item1, ChatInfoModel item2) : base(Tags.ContextMenuItemSelected)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }
                public ContextMenuItem Item1 => item1;
                public ChatInfoModel Item2 => item2;
            }
        }

        /// <summary>
        /// One row of the list: the stored peer info (unread count, read marks), the peer's title and
        /// avatar, the last message, the draft, and what the row shows of the peer's presence.
        /// </summary>
        [Serializable]
        public sealed class ChatInfoModel : IEquatable<ChatInfoModel>
        {
            /// <summary>
            /// Its Id is the row's key in ChatsModel and the only input to GetHashCode.
            /// </summary>
            internal readonly PeerInfo chat;
            internal readonly PeerData peerData;
            /// <summary>
            /// These option fields hold null for None, which is how IsOnline tests them and how
            /// update clears a draft or typing text.
            /// </summary>
            internal readonly FSharpOption<DialogMessage> lastMessage;
            internal readonly FSharpOption<StoredDraftMessage> draft;
            internal readonly FSharpOption<string> lastSenderName;
            /// <summary>
            /// No With method changes this flag; a row keeps the value it was built with.
            /// </summary>
            internal readonly bool canShowStatus;
            internal readonly FSharpOption<UserStatus> status;
            internal readonly FSharpOption<string> typing;

            public ChatInfoModel(PeerInfo chat, PeerData peerData, FSharpOption<DialogMessage> lastMessage, FSharpOption<StoredDraftMessage> draft,
                FSharpOption<string> lastSenderName, bool canShowStatus, FSharpOption<UserStatus> status, FSharpOption<string> typing)
            {
                this.chat = chat;
                this.peerData = peerData;
                this.lastMessage = lastMessage;
                this.draft = draft;
                this.lastSenderName = lastSenderName;
                this.canShowStatus = canShowStatus;
                this.status = status;
                this.typing = typing;
            }

            public PeerInfo Chat => chat;
            public long Id => chat.Id;
            public PeerData PeerData => peerData;
            public FSharpOption<DialogMessage> LastMessage => lastMessage;
            public FSharpOption<StoredDraftMessage> Draft => draft;
            public FSharpOption<string> LastSenderName => lastSenderName;
            public bool CanShowStatus => canShowStatus;
            public FSharpOption<UserStatus> Status => status;
            public FSharpOption<string> Typing => typing;
            public string Title => peerData.Title.Fullname;
            /// <summary>
            /// False both when no status is known (a null option) and when the known status is not
            /// an online one.
            /// </summary>
            public bool IsOnline => status != null && status.Value.IsUserStatusOnline;

            /// <summary>
            /// Each With method copies every field and swaps one, so a row is never changed in
            /// place; ChatsModel.Update stores the copy under the same id.
            /// </summary>
            public ChatInfoModel WithChat(PeerInfo value) => new ChatInfoModel(value, peerData, lastMessage, draft, lastSenderName, canShowStatus, status, typing);
            public ChatInfoModel WithPeerData(PeerData value) => new ChatInfoModel(chat, value, lastMessage, draft, lastSenderName, canShowStatus, status, typing);
            /// <summary>
            /// The message and its sender name are replaced together, so the name shown always
            /// comes from the same call as the message.
            /// </summary>
            public ChatInfoModel WithLastMessage(FSharpOption<DialogMessage> value, FSharpOption<string> senderName) => new ChatInfoModel(chat, peerData, value, draft, senderName, canShowStatus, status, typing);
            public ChatInfoModel WithDraft(FSharpOption<StoredDraftMessage> value) => new ChatInfoModel(chat, peerData, lastMessage, value, lastSenderName, canShowStatus, status, typing);
            public ChatInfoModel WithStatus(FSharpOption<UserStatus> value) => new ChatInfoModel(chat, peerData, lastMessage, draft, lastSenderName, canShowStatus, value, typing);
            public ChatInfoModel WithTyping(FSharpOption<string> value) => new ChatInfoModel(chat, peerData, lastMessage, draft, lastSenderName, canShowStatus, status, value);

            /// <summary>
            /// Every field takes part, so a row whose only change is its typing text is not equal
            /// to the old one.
            /// </summary>
            public bool Equals(ChatInfoModel other) =>
                other != null && Equals(chat, other.chat) && Equals(peerData, other.peerData) && Equals(lastMessage, other.lastMessage)
                && Equals(draft, other.draft) && Equals(lastSenderName, other.lastSenderName) && canShowStatus == other.canShowStatus
                && Equals(status, other.status) && Equals(typing, other.typing);

            public override bool Equals(object obj) => Equals(obj as ChatInfoModel);

            /// <summary>
            /// Only the id feeds the hash, so all versions of one peer's row share a hash while
            /// Equals still tells them apart.
            /// </summary>
            public override int GetHashCode() => chat.Id.GetHashCode();
        }

        /// <summary>
        /// The chats by peer id. Upsert replaces rows in place; Sorted gives the rows newest first
        /// (by the later of the last message and the draft).
        /// </summary>
        public sealed class ChatsModel
        {
            /// <summary>
            /// Keyed by peer id. Every member locks this dictionary, so calls from different
            /// threads don't interleave, and Sorted hands back a separate array rather than the
            /// live values.
            /// </summary>
            readonly Dictionary<long, ChatInfoModel> chats = new Dictionary<long, ChatInfoModel>();

            /// <summary>The number of the newest load whose rows are shown.</summary>
            internal int shownLoad;

            public int Count { get { lock (chats) return chats.Count; } }

            public FSharpOption<ChatInfoModel> TryFind(long peerId)
            {
                // A missing peer gives null, which is None for FSharpOption.
                lock (chats)
                    return chats.TryGetValue(peerId, out ChatInfoModel chat) ? FSharpOption<ChatInfoModel>.Some(chat) : null;
            }

            /// <summary>
            /// A later item with an id already present, even one earlier in the same batch,
            /// replaces it: two rows for peer 5 leave only the second.
            /// </summary>
            public void Upsert(IEnumerable<ChatInfoModel> items)
            {
                lock (chats)
                    foreach (ChatInfoModel item in items)
                        chats[item.Id] = item;
            }

            /// <summary>
            /// Nothing happens when no row has peerId, so changes for peers outside the list are
            /// dropped; change runs inside the lock and gets the current row.
            /// </summary>
            public void Update(long peerId, Func<ChatInfoModel, ChatInfoModel> change)
            {
                lock (chats)
                    if (chats.TryGetValue(peerId, out ChatInfoModel chat))
                        chats[peerId] = change(chat);
            }

            public void Remove(long peerId)
            {
                lock (chats)
                    chats.Remove(peerId);
            }

            /// <summary>
            /// Rows with equal order keys fall back to the higher id first, so ties keep the same
            /// order between calls.
            /// </summary>
            public ChatInfoModel[] Sorted()
            {
                lock (chats)
                    return chats.Values.OrderByDescending(GetLatestOrderKey).ThenByDescending(c => c.Id).ToArray();
            }
        }

        /// <summary>The list's view reference and the scroll position to restore.</summary>
        public sealed class ChatTabState
        {
            /// <summary>
            /// view passes this to BuildChatsView; a null scroll state, as initModel sets it, means
            /// there is no position to restore.
            /// </summary>
            public ChatTabState(ViewRef<FastListView> listRef, FSharpOption<FastListScrollState> scrollState)
            {
                ListRef = listRef;
                ScrollState = scrollState;
            }

            public ViewRef<FastListView> ListRef { get; }
            public FSharpOption<FastListScrollState> ScrollState { get; }
        }

        /// <summary>
        /// Each field but chats is fixed per instance; new states come from Touch. Every copy
        /// shares one chats object, so version is what tells an older copy from a newer one.
        /// </summary>
        [Serializable]
        public sealed class Model
        {
            internal readonly CommunicationType selectedCommunication;
            internal readonly long selfPeerId;
            internal readonly ChatsModel chats;
            internal readonly bool loaded;
            internal readonly SearchStatus searchStatus;
            internal readonly string currentSearchText;
            internal readonly IEnumerable<ChatInfoModel> latestSearch;
            /// <summary>
            /// The header and tab references are carried unchanged by Touch, so every copy points
            /// at the same views.
            /// </summary>
            internal readonly ViewRef<Grid> headerRef;
            internal readonly bool isHeaderVisible;
            internal readonly ChatTabState tabState;
            /// <summary>
            /// Rises by one in each Touch; update returns the old model, with the same version,
            /// when nothing visible changes.
            /// </summary>
            internal readonly int version;

            public Model(CommunicationType selectedCommunication, long selfPeerId, ChatsModel chats, bool loaded, SearchStatus searchStatus,
                string currentSearchText, IEnumerable<ChatInfoModel> latestSearch, ViewRef<Grid> headerRef, bool isHeaderVisible, ChatTabState tabState, int version)
            {
                this.selectedCommunication = selectedCommunication;
                this.selfPeerId = selfPeerId;
                this.chats = chats;
                this.loaded = loaded;
                this.searchStatus = searchStatus;
                this.currentSearchText = currentSearchText;
                this.latestSearch = latestSearch;
                this.headerRef = headerRef;
                this.isHeaderVisible = isHeaderVisible;
                this.tabState = tabState;
                this.version = version;
            }

            public CommunicationType CommunicationType => selectedCommunication;
            public SearchStatus SearchStatus => searchStatus;
            public ChatsModel Chats => chats;

            /// <summary>A copy that the view sees as changed (the chats collection changes in place).</summary>
            internal Model Touch(bool? loaded = null, SearchStatus searchStatus = null, string currentSearchText = null, IEnumerable<ChatInfoModel> latestSearch = null) =>
                new Model(selectedCommunication, selfPeerId, chats, loaded ?? this.loaded, searchStatus ?? this.searchStatus,
                    currentSearchText ?? this.currentSearchText, latestSearch ?? this.latestSearch, headerRef, isHeaderVisible, tabState, version + 1);
        }

        /// <summary>
        /// Starts unloaded with no rows and search off, so view shows an empty list rather than the
        /// empty-chats view until the first AddChats sets loaded.
        /// </summary>
        public static Model initModel(CommunicationType communicationType, long selfPeerId) =>
            new Model(communicationType, selfPeerId, new ChatsModel(), false, SearchStatus.Disabled, "", Enumerable.Empty<ChatInfoModel>(),
                new ViewRef<Grid>(), true, new ChatTabState(new ViewRef<FastListView>(), null), 0);

        /// <summary>
        /// Every update case returns through this; it stands in an empty command list and NoOp
        /// navigation when they aren't given.
        /// </summary>
        static Tuple<Model, FSharpList<Sub>, NavigationMessage> Ret(Model model, FSharpList<Sub> cmd = null, NavigationMessage nav = null) =>
            Tuple.Create(model, cmd ?? FSharpList<Sub>.Empty, nav ?? NavigationMessage.NoOp);

        /// <summary>The text the search matches: a title or a username containing it (case ignored).</summary>
        internal static bool MatchesSearch(ChatInfoModel chat, string text) =>
            string.IsNullOrEmpty(text)
            || chat.Title.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0
            || (chat.PeerData.Username != null && chat.PeerData.Username.Value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);

        /// <summary>The rows the list shows now: every chat, or the ones the search text matches.</summary>
        internal static ChatInfoModel[] VisibleChats(Model model)
        {
            // Sorting happens before filtering, so matches keep the newest-first order.
            ChatInfoModel[] all = model.chats.Sorted();
            SearchStatus status = model.searchStatus;
            // Only ShowCurrentSearch and Searching filter; Enabled carries text too but shows
            // every row, as Disabled does. For example, Searching with "an" keeps a row titled
            // "Anna" and any row whose username contains "an".
            if (status is SearchStatus.ShowCurrentSearch current)
                return all.Where(c => MatchesSearch(c, current.item)).ToArray();
            if (status is SearchStatus.Searching searching)
                return all.Where(c => MatchesSearch(c, searching.item)).ToArray();
            return all;
        }

        /// <summary>
        /// Finds the author's display name, first among the senders sent with the update, then
        /// among the list's own rows; null when the message has no author id or neither source
        /// knows it.
        /// </summary>
        static FSharpOption<string> SenderName(ChatsModel chats, DialogMessage message, IEnumerable<PeerData> senders)
        {
            FSharpOption<int> fromId = message.FromId;
            if (fromId == null)
                return null;
            // The int goes through uint before widening so a negative id is not sign-extended: -1
            // becomes 4294967295, not -1. Or-ing in UserFlag makes it a key TryFind can look up.
            long senderPeer = (long)(uint)fromId.Value | Messenger.Shared.SystemTypes.Peer.UserFlag;
            // senders may be null, and then only the list's rows are searched.
            PeerData sender = senders?.FirstOrDefault(p => p.Id == senderPeer);
            if (sender == null)
            {
                FSharpOption<ChatInfoModel> known = chats.TryFind(senderPeer);
                sender = known?.Value.PeerData;
            }
            return sender == null ? null : FSharpOption<string>.Some(sender.Title.Fullname);
        }

        /// <summary>
        /// A cancel action gives null, which update stores as None so the row stops showing typing.
        /// Without a name the text is "typing…"; with one it reads like "Sam is typing…".
        /// </summary>
        static string TypingText(SendMessageAction action, string name)
        {
            if (action.IsSendMessageCancelAction)
                return null;
            return string.IsNullOrEmpty(name) ? "typing…" : name + " is typing…";
        }

        /// <summary>
        /// Row changes are made in the shared ChatsModel and then shown by returning model.Touch();
        /// cases that only start work or navigate return the model unchanged with a command or a
        /// page push.
        /// </summary>
        public static Tuple<Model, FSharpList<Sub>, NavigationMessage> update(Message msg, Model model)
        {
            ChatsModel chats = model.chats;
            switch (msg.Tag)
            {
                case Message.Tags.ChangeUserStatus:
                    // Each pair is a user id and that user's new status. The id is widened like
                    // other user ids to reach the user's row, and users without a row are skipped
                    // by Update.
                    foreach (Tuple<int, UserStatus> s in ((Message.ChangeUserStatus)msg).Item)
                        chats.Update((long)(uint)s.Item1 | Messenger.Shared.SystemTypes.Peer.UserFlag, c => c.WithStatus(FSharpOption<UserStatus>.Some(s.Item2)));
                    return Ret(model.Touch());
                case Message.Tags.SelectChat:
                    // The state stays as it is; the chat page for the chosen chat is pushed.
                    return Ret(model, null, NavigationMessage.NewPush(AppPage.NewChat(((Message.SelectChat)msg).Item)));
                case Message.Tags.ChangeCommunication:
                    // A new version alone makes the view run again; the message's item is not
                    // read.
                    return Ret(model.Touch());
                case Message.Tags.Reload:
                    {
                        // Of the two async messages returned, only the first is run as the
                        // command.
                        Tuple<Microsoft.FSharp.Control.FSharpAsync<Message>, Microsoft.FSharp.Control.FSharpAsync<Message>> channels = CreateMessageChannels(null);
                        return Ret(model, Fabulous.Cmd.ofAsyncMsg(channels.Item1));
                    }
                case Message.Tags.OpenLeaveGroupDialog:
                    // The row is looked up only to be passed on and is null for an unknown peer;
                    // ofAsyncMsgOption dispatches the result only when it is Some.
                    return Ret(model, Fabulous.Cmd.ofAsyncMsgOption(convert<Message>(((Message.OpenLeaveGroupDialog)msg).Peer, chats.TryFind(((Message.OpenLeaveGroupDialog)msg).Peer)?.Value, global::Localization.Resources.ChatsInfoPage_LeaveGroup)));
                case Message.Tags.CreateCommunication:
                    return Ret(model, null, NavigationMessage.NewPush(AppPage.CreateDialog));
                case Message.Tags.ChangeUserTyping:
                    {
                        var typing = (Message.ChangeUserTyping)msg;
                        // Item2 is the typing user's id, widened like other user ids; the name is
                        // null when the list has no row for that user.
                        string name = chats.TryFind((long)(uint)typing.Item2 | Messenger.Shared.SystemTypes.Peer.UserFlag)?.Value.PeerData.Title.Fullname;
                        // In a one-to-one chat the row belongs to the typer, so the name is
                        // dropped and the text is just "typing…"; in a group it says who is
                        // typing.
                        bool isUserChat = Messenger.Shared.SystemTypes.Peer.tryUserId(typing.Peer) != null;
                        string text = TypingText(typing.Item3, isUserChat ? null : name);
                        // A null text, from a cancel action, clears the row's typing option.
                        chats.Update(typing.Peer, c => c.WithTyping(text == null ? null : FSharpOption<string>.Some(text)));
                        return Ret(model.Touch());
                    }
                case Message.Tags.SetDraft:
                    {
                        StoredDraftMessage draft = ((Message.SetDraft)msg).Item;
                        // The draft's own Peer picks the row; a draft for a chat that isn't in the
                        // list is dropped by Update.
                        chats.Update(draft.Peer, c => c.WithDraft(FSharpOption<StoredDraftMessage>.Some(draft)));
                        return Ret(model.Touch());
                    }
                case Message.Tags.DeleteDraft:
                    chats.Update(((Message.DeleteDraft)msg).Peer, c => c.WithDraft(null));
                    return Ret(model.Touch());
                case Message.Tags.AddChats:
                    // Rows of a load older than the one shown would undo what came meanwhile (an unread count).
                    if (((Message.AddChats)msg).load < chats.shownLoad)
                        return Ret(model);
                    // Equal load numbers pass the check, so several batches of one load all add
                    // rows. With shownLoad 3, a load-2 batch is ignored and a load-3 batch is
                    // upserted. Setting loaded lets view show the empty-chats view after a load
                    // with no rows.
                    chats.shownLoad = ((Message.AddChats)msg).load;
                    chats.Upsert(((Message.AddChats)msg).Item);
                    return Ret(model.Touch(loaded: true));
                case Message.Tags.PeersInfoChanged:
                    {
                        // A peer the list doesn't know yet (a first message from someone) is read
                        // again from storage with its title and last message.
                        IEnumerable<PeerInfo> infos = ((Message.PeersInfoChanged)msg).Item;
                        // Measured before UpsertPeerInfos, so it reflects which peers the list
                        // lacked when the message arrived.
                        bool unknown = infos.Any(p => chats.TryFind(p.Id) == null);
                        UpsertPeerInfos(infos, chats);
                        // The Reload runs as a following message, after this model is returned.
                        return Ret(model.Touch(), unknown ? Fabulous.Cmd.ofMsg(Message.Reload) : null);
                    }
                case Message.Tags.MessagesAdded:
                    {
                        IEnumerable<DialogMessage> messages = ((Message.MessagesAdded)msg).Item;
                        // Measured before the Upsert, for the same reason as above; a Reload
                        // follows when any message's peer had no row.
                        bool unknown = messages.Any(m => chats.TryFind(m.Peer) == null);
                        chats.Upsert(chatsToUpdate(messages, chats));
                        return Ret(model.Touch(), unknown ? Fabulous.Cmd.ofMsg(Message.Reload) : null);
                    }
                case Message.Tags.UpdateChats:
                    {
                        var update = (Message.UpdateChats)msg;
                        // Sender data is stored first, so senders' own rows carry their new
                        // titles. SenderName still looks in update.senders before falling back to
                        // the rows.
                        UpsertPeerData(update.senders, chats);
                        // ToList fixes which rows change before the loop writes to chats. Only the
                        // last message and sender name are taken from them; the other fields come
                        // from the stored row that Update hands in.
                        foreach (ChatInfoModel chat in chatsToUpdate(update.messages, chats).ToList())
                            chats.Update(chat.Id, c => c.WithLastMessage(chat.LastMessage, SenderName(chats, chat.LastMessage.Value, update.senders)));
                        return Ret(model.Touch());
                    }
                case Message.Tags.PeersDataChanged:
                    UpsertPeerData(((Message.PeersDataChanged)msg).Item, chats);
                    return Ret(model.Touch());
                case Message.Tags.DeleteChat:
                    // If the peer has no row, nothing is removed and the version still rises.
                    chats.Remove(((Message.DeleteChat)msg).Peer);
                    return Ret(model.Touch());
                case Message.Tags.SetLatestSearch:
                    // Touch treats null as keep, so a null list would leave the previous latest
                    // search in place.
                    return Ret(model.Touch(latestSearch: ((Message.SetLatestSearch)msg).Item));
                case Message.Tags.UpdateSearchStatus:
                    {
                        SearchStatus status = ((Message.UpdateSearchStatus)msg).Item;
                        // Searching with "ab" gives "ab"; Disabled and any other status give "".
                        // That empty string is stored, because Touch keeps the old value only for
                        // null.
                        string text = status is SearchStatus.ShowCurrentSearch current ? current.item
                            : status is SearchStatus.Searching searching ? searching.item
                            : status is SearchStatus.Enabled enabled ? enabled.item
                            : "";
                        return Ret(model.Touch(searchStatus: status, currentSearchText: text));
                    }
                case Message.Tags.ContextMenuItemSelected:
                    {
                        var selected = (Message.ContextMenuItemSelected)msg;
                        // The chosen entry's title goes to convert together with the row's id and
                        // the row itself; a Some result becomes the next message.
                        return Ret(model, Fabulous.Cmd.ofAsyncMsgOption(convert<Message>(selected.Item2.Id, selected.Item2, selected.Item1.Title)));
                    }
                default:
                    // Kinds without a case here leave the model and its version unchanged.
                    return Ret(model);
            }
        }

        /// <summary>Back while searching ends the search; otherwise the page lets back go on.</summary>
        public static bool onBackButtonPressed(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // Any status other than Disabled counts as searching, even Enabled with empty text.
            // The change goes through dispatch so that update builds the new model and resets
            // currentSearchText to "".
            if (!model.searchStatus.IsDisabled)
            {
                dispatch.Invoke(Message.NewUpdateSearchStatus(SearchStatus.Disabled));
                return false;
            }
            return true;
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // The header's add action dispatches CreateCommunication, which update turns into a
            // push of the create-dialog page.
            ViewElement header = Views.drawHeader(model, FuncConvert.FromAction((Unit _) => dispatch.Invoke(Message.CreateCommunication)), dispatch);
            ChatInfoModel[] chats = VisibleChats(model);
            // The empty-chats view needs all three: a finished load, no visible rows and search
            // off. Before the first load, or when a search matches nothing, the list view is built
            // with zero rows instead.
            ViewElement content = model.loaded && chats.Length == 0 && model.searchStatus.IsDisabled
                ? Views.BuildEmptyChatsView(model, dispatch, null)
                : Views.BuildChatsView(model, model.selectedCommunication, chats, dispatch, model.tabState, null);
            // Row 0 sizes to the header and row 1 takes the remaining height for the content; zero
            // spacing keeps them flush.
            return Fabulous.XamarinForms.View.Grid(
                children: new[] { header, content.WithAttribute(ViewAttributes.RowAttribKey, 1) },
                rowDefinitions: new[] { InputTypes.Dimension.Auto, InputTypes.Dimension.Star },
                rowSpacing: 0.0,
                backgroundColor: Color.White);
        }
    }
}
