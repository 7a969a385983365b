// The profile page's jobs through the client wrapper: what the page loads when it opens (getPeerInitMessage, init),
// the shared media tabs (MenuMessage), and the requests behind mute, block, delete, join and leave (updateMore).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using Messenger.Shared.Storage.Types;
using static MtProto.Client.Client;
using SharedStorage = Messenger.Shared.Storage;
using Peer = Messenger.Shared.SystemTypes.Peer;
using CommunicationParticipant = Messenger.Shared.SystemTypes.CommunicationParticipant;
using Cmds = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>;

namespace Messenger.CommunicationProfile.Profile
{
    /// <summary>The shared media tabs: which one is shown, and what was found in the peer's history.</summary>
    public sealed class MenuState
    {
        /// <summary>
        /// The tab numbers MenuState.Tab takes; Members is chosen on load for basic groups.
        /// </summary>
        public static class Tabs { public const int Media = 0, Links = 1, Members = 2; }
        public readonly int Tab;
        /// <summary>
        /// Each entry is message id, message date and photo, in the order the history returned
        /// them.
        /// </summary>
        public readonly List<Tuple<int, int, PhotoEntry>> Media;
        public readonly List<WebPageEntry> Links;
        /// <summary>The files and videos sent (message id, document), shown under the photos.</summary>
        public readonly List<Tuple<int, DocumentEntry>> Files;
        /// <summary>
        /// Keyed by SharedStorage.Hash.location of a photo's largest size, the same key
        /// downloadPhotos puts into FileLoaded.
        /// </summary>
        public readonly Dictionary<string, MediaFile> MediaFiles;
        /// <summary>
        /// Keyed by user id and filled by UsersLoaded with a basic group's members.
        /// </summary>
        public readonly Dictionary<int, UserEntry> Users;
        public MenuState(int tab, List<Tuple<int, int, PhotoEntry>> media, List<WebPageEntry> links, Dictionary<string, MediaFile> mediaFiles, Dictionary<int, UserEntry> users, List<Tuple<int, DocumentEntry>> files)
        { Tab = tab; Media = media; Links = links; MediaFiles = mediaFiles; Users = users; Files = files; }
        /// <summary>
        /// A property that builds new lists and dictionaries on every read, so no two models share
        /// them.
        /// </summary>
        public static MenuState Empty => new MenuState(Tabs.Media, new List<Tuple<int, int, PhotoEntry>>(), new List<WebPageEntry>(), new Dictionary<string, MediaFile>(), new Dictionary<int, UserEntry>(), new List<Tuple<int, DocumentEntry>>());
    }

    /// <summary>What the tabs react to: a tab tapped, the history's media found, a photo on the device, the members' users.</summary>
    public abstract class MenuMessage
    {
        /// <summary>
        /// item is one of the Tabs values.
        /// </summary>
        public sealed class SelectTab : MenuMessage { public readonly int item; public SelectTab(int item) { this.item = item; } }
        public sealed class MediaLoaded : MenuMessage
        {
            public readonly List<Tuple<int, int, PhotoEntry>> media; public readonly List<WebPageEntry> links; public readonly List<Tuple<int, DocumentEntry>> files;
            public MediaLoaded(List<Tuple<int, int, PhotoEntry>> media, List<WebPageEntry> links, List<Tuple<int, DocumentEntry>> files) { this.media = media; this.links = links; this.files = files; }
        }
        /// <summary>
        /// key matches a MediaFiles key; path is where the photo lies on the device.
        /// </summary>
        public sealed class FileLoaded : MenuMessage { public readonly string key, path; public FileLoaded(string key, string path) { this.key = key; this.path = path; } }
        public sealed class UsersLoaded : MenuMessage { public readonly List<UserEntry> item; public UsersLoaded(List<UserEntry> item) { this.item = item; } }
    }

    /// <summary>What the page shows beside the title once loaded: about text, member count, whether the account left.</summary>
    public sealed class ProfileDetails
    {
        public readonly FSharpOption<string> About;
        public readonly FSharpOption<int> MembersCount;
        public readonly bool Left;
        public readonly bool IsContact;
        public ProfileDetails(FSharpOption<string> about, FSharpOption<int> membersCount, bool left, bool isContact) { About = about; MembersCount = membersCount; Left = left; IsContact = isContact; }
        /// <summary>
        /// One shared instance, unlike MenuState.Empty; it holds only readonly values.
        /// </summary>
        public static ProfileDetails Empty { get; } = new ProfileDetails(null, null, false, false);
    }

    /// <summary>Everything getPeerInitMessage loaded about the peer.</summary>
    public sealed class ProfileData
    {
        public readonly PeerData peer;
        public readonly CommunicationInfo info;
        /// <summary>
        /// For groups and channels isBlocked is always false, while notificationsDisabled follows
        /// their mute setting.
        /// </summary>
        public readonly bool isBlocked, notificationsDisabled;
        public readonly AdminRights adminRights;
        public readonly FSharpOption<string> inviteLink;
        public readonly ProfileDetails details;
        public ProfileData(PeerData peer, CommunicationInfo info, bool isBlocked, bool notificationsDisabled, AdminRights adminRights, FSharpOption<string> inviteLink, ProfileDetails details)
        { this.peer = peer; this.info = info; this.isBlocked = isBlocked; this.notificationsDisabled = notificationsDisabled; this.adminRights = adminRights; this.inviteLink = inviteLink; this.details = details; }
    }

    public abstract partial class Message
    {
        /// <summary>
        /// Tag values of these messages; updateMore tells the three simple ones apart only by Tag,
        /// so each value must differ from every other tag tested there.
        /// </summary>
        public static class MoreTags { public const int Loaded = 19, Menu = 20, Done = 21, JoinChannel = 22, ToggleBlock = 23, DeleteContact = 24; }
        public static Message NewLoaded(ProfileData item) => new Loaded(item);
        public static Message NewMenu(MenuMessage item) => new Menu(item);
        public static Message NewDone(NavigationMessage item) => new Done(item);
        /// <summary>
        /// One shared instance per simple message, told apart by its Tag.
        /// </summary>
        public static Message JoinChannel { get; } = new Simple(MoreTags.JoinChannel);
        public static Message ToggleBlock { get; } = new Simple(MoreTags.ToggleBlock);
        public static Message DeleteContact { get; } = new Simple(MoreTags.DeleteContact);
        public sealed class Loaded : Message { public readonly ProfileData item; public Loaded(ProfileData item) : base(MoreTags.Loaded) { this.item = item; } }
        public sealed class Menu : Message { public readonly MenuMessage item; public Menu(MenuMessage item) : base(MoreTags.Menu) { this.item = item; } }
        /// <summary>A request finished: the page navigates as given (NoOp: stays).</summary>
        public sealed class Done : Message { public readonly NavigationMessage item; public Done(NavigationMessage item) : base(MoreTags.Done) { this.item = item; } }
    }

    public static partial class CommunicationProfilePage
    {
        static Task<T> run<T>(FSharpAsync<T> a) => FSharpAsync.StartAsTask(a, null, null);

        /// <summary>
        /// Delay defers calling f until the async runs, so the Task is made each time the async
        /// starts, not when ofTask is called.
        /// </summary>
        static FSharpAsync<T> ofTask<T>(Func<Task<T>> f) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) => FSharpAsync.AwaitTask(f())));

        /// <summary>
        /// Sends the request on the current client and yields Ok with the answer or Error.
        /// </summary>
        static Task<FSharpResult<T, RequestError>> exec<T>(Request<T, RequestError> request) => run(Request.executeAsync(Messenger.Shared.Client.current, request));

        /// <summary>
        /// Muted only while MuteUntil lies ahead of the current Unix time: int.MaxValue counts as
        /// muted, 0 as not, and missing settings or a missing MuteUntil as not.
        /// </summary>
        static bool muted(PeerNotifySettings s) => s != null && s.MuteUntil != null && s.MuteUntil.Value > Date.getUnixTimestamp();

        /// <summary>
        /// The page's first message, once the peer's full info is stored (PeerLoadAsync runs this after the load): the
        /// user (with blocked, mute and about) or the group/channel (members, rights, invite link, mute).
        /// </summary>
        internal static FSharpAsync<Message> getPeerInitMessage(long peerId) => ofTask(async () =>
        {
            int id = Peer.getId(peerId);
            FSharpList<PeerData> stored = await run(SharedStorage.PeerData.getAsync(new[] { peerId }));
            // A peer not in storage still gets a PeerData made from its id alone, so the page has
            // something to show.
            PeerData peer = stored.IsEmpty ? PeerData.OfId(peerId) : stored.Head;
            // A user peer ends in this branch; any other peer goes on as a group or channel.
            if (Peer.TryGetUserId(peerId) != null)
            {
                FSharpOption<UserEntry> user = await run(SharedStorage.User.getAsync(id));
                FSharpOption<SharedStorage.UsersFull.UserFullData> full = await run(SharedStorage.UsersFull.getAsync(id));
                // Without stored full info, blocked and muted are false and about is None.
                UserFull uf = full == null ? null : full.Value.UserFull;
                // The last UserInfo argument tells whether this user is the account itself, its id
                // being equal to SelfId.
                var info = CommunicationInfo.NewUser(new UserInfo(OptionModule.Map(FuncConvert.FromFunc((UserEntry u) => (MtProto.Api.Scheme.Common.User)MtProto.Api.Scheme.Common.User.NewUserEntry(u)), user),
                    id == Messenger.Shared.Config.Current.SelfId));
                // Users get no admin rights and no invite link; IsContact comes from the stored
                // user and is false when none is stored.
                return Message.NewLoaded(new ProfileData(peer, info, uf != null && uf.Blocked, uf != null && muted(uf.NotifySettings), new AdminRights(false, false), null,
                    new ProfileDetails(uf == null ? null : uf.About, null, false, user != null && user.Value.Contact)));
            }
            // Full info of the group or channel; None when nothing is stored.
            FSharpOption<ChatFull> chatFull = await run(SharedStorage.ChatFull.getAsync(id));
            // Participants are read only from a basic group's full info holding a participant
            // list; a channel's full info or a missing one gives an empty list.
            List<CommunicationParticipant> participants = chatFull != null && chatFull.Value is ChatFull.ChatFullEntry f && f.Item.Participants is ChatParticipants.ChatParticipantsEntry ps
                ? ps.Item.Participants.Select(Messenger.Shared.SystemTypes.CommunicationParticipantModule.ofChatParticipant).ToList() : new List<CommunicationParticipant>();
            CommunicationInfo communication = await run(new CommunicationInfoWorkflow(peerId, id, ListModule.OfSeq(participants), chatFull).Invoke(null));
            if (communication is CommunicationInfo.Chat chatInfo)
                chatInfo.Item.participants.AddRange(participants);
            // rights is None when the workflow finds no admin rights; any Some makes the account
            // an admin below.
            FSharpOption<ChatAdminRights> rights = await run(new AdminRightsWorkflow(peerId, id).Invoke(null));
            FSharpOption<string> link = await run(new ChatInviteLinkComputation(id, chatFull).Invoke(null));
            bool creator = false, left = false;
            FSharpOption<int> count = null;
            FSharpOption<string> about = null;
            // settings stays null when no full info is stored, and muted treats that as not muted.
            PeerNotifySettings settings = null;
            if (Peer.TryGetChatId(peerId) != null)
            {
                FSharpOption<ChatEntry> chat = await run(SharedStorage.Chat.getAsync(id));
                // A basic group's count comes from its stored ChatEntry; without one it stays
                // None, and creator and left stay false.
                if (chat != null) { creator = chat.Value.Creator; left = chat.Value.Left; count = FSharpOption<int>.Some(chat.Value.ParticipantsCount); }
                if (chatFull != null && chatFull.Value is ChatFull.ChatFullEntry cf) { about = FSharpOption<string>.Some(cf.Item.About); settings = cf.Item.NotifySettings; }
            }
            else
            {
                FSharpOption<Channel> channel = await run(SharedStorage.Channel.getAsync(id));
                // A stored channel gives creator, left and its count, which may itself be None.
                if (channel != null) { creator = channel.Value.Creator; left = channel.Value.Left; count = channel.Value.ParticipantsCount; }
                if (chatFull != null && chatFull.Value is ChatFull.ChannelFull chf)
                {
                    about = FSharpOption<string>.Some(chf.Item.About);
                    settings = chf.Item.NotifySettings;
                    // The full info's count wins when present: stored None and full Some 120 gives
                    // 120, while full None keeps the stored value.
                    count = chf.Item.ParticipantsCount ?? count;
                }
            }
            // The first AdminRights flag is set for the creator or any holder of rights, the
            // second also for every basic group; a plain member of a basic group gets (false,
            // true), of a channel (false, false).
            bool admin = creator || rights != null;
            // An empty about string is shown as None; blocked and IsContact are false for groups
            // and channels.
            return Message.NewLoaded(new ProfileData(peer, communication, false, muted(settings), new AdminRights(admin, admin || Peer.TryGetChatId(peerId) != null), link,
                new ProfileDetails(about == null || about.Value == "" ? null : about, count, left, false)));
        });

        /// <summary>
        /// What the page starts when it is shown: the full-info load and first message, the typing state and the
        /// mascot; and its subscriptions (peer data, mute, blocked), which the caller disposes when the page goes away.
        /// </summary>
        public static Tuple<Cmds, FSharpList<IDisposable>> init(long peerId, FSharpFunc<Message, Unit> dispatch) =>
            Tuple.Create(
                ListModule.Concat(new[]
                {
                    Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PeerLoadAsync(peerId))),
                    Cmd.ofAsyncMsgOption(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PeerTypingMessageAsync(peerId))),
                    Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WelcomeMascotLoadAsync())),
                }),
                ListModule.OfArray(new[]
                {
                    SharedStorage.PeerData.stream.Sub(new PeersDataChangedDispatcher(dispatch)),
                    Streams.NotificationSettings.stream.Sub(new NotificationSettingsDispatcher(peerId, dispatch)),
                    Streams.User.blockedUserStream.Sub(new BlockedUpdateDispatcher(dispatch)),
                }));

        /// <summary>
        /// Turns a Task-returning function into one command that dispatches the Message it yields.
        /// </summary>
        static Cmds ofTaskMsg(Func<Task<Message>> f) => Cmd.ofAsyncMsg(ofTask(f));

        /// <summary>Runs a request whose answer carries updates (handled like every other answer), then Done with nav when it succeeded.</summary>
        static Cmds runUpdates(Func<Task<Request<Updates, RequestError>>> request, NavigationMessage nav, Func<Task> after = null) => ofTaskMsg(async () =>
        {
            // request is awaited first because building it may itself read storage, e.g. a
            // channel's access hash.
            FSharpResult<Updates, RequestError> result = await exec(await request());
            // On failure the error is logged, nav is dropped and the page stays (Done NoOp); after
            // does not run.
            if (result.IsError)
            {
                Log.kprintf<FSharpFunc<RequestError, Unit>>(Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("Request failed: %A"), Log.LogType.Error).Invoke(result.ErrorValue);
                return Message.NewDone(NavigationMessage.NoOp);
            }
            // The answer's updates are handled first, then after, then Done carries nav; for
            // leaving a channel that is RemovePeerInfo and then PopToRoot.
            Update.handleUpdates(result.ResultValue);
            if (after != null) await after();
            return Message.NewDone(nav);
        });

        /// <summary>
        /// Builds an InputChannel from the channel id and its stored access hash.
        /// </summary>
        static async Task<InputChannel> inputChannel(int channelId)
        {
            FSharpOption<long> hash = await run(SharedStorage.AccessHash.Channel.getAsync.Invoke(channelId));
            return InputChannel.NewInputChannelEntry(new InputChannelEntry(channelId, hash == null ? 0L : hash.Value));
        }

        /// <summary>
        /// Some only for a user peer whose stored user is a UserEntry; groups, channels and unknown
        /// users give None.
        /// </summary>
        static FSharpOption<UserEntry> userOf(Model model) =>
            model.communicationInfo is CommunicationInfo.User u && u.Item.user != null && u.Item.user.Value is MtProto.Api.Scheme.Common.User.UserEntry e
                ? FSharpOption<UserEntry>.Some(e.Item) : null;

        /// <summary>The history's photos (message id, date, photo), links and files (not stickers), newest first, from messages.getHistory.</summary>
        static Cmds loadMedia(long peerId) => ofTaskMsg(async () =>
        {
            // The peer is turned into an InputPeer from storage before the request is built.
            InputPeer input = await run(SharedStorage.Peer.toInputPeerAsync(peerId));
            // One request asking for up to 100 messages; media in older messages is not listed.
            var result = await exec(MtProto.Client.Api.Messages.getHistory(input, 0, 0, 0, 100, 0, 0, 0));
            var media = new List<Tuple<int, int, PhotoEntry>>();
            var links = new List<WebPageEntry>();
            var files = new List<Tuple<int, DocumentEntry>>();
            // A failed request still sends MediaLoaded, with three empty lists.
            if (result.IsOk)
            {
                MtProto.Api.Scheme.Common.Message[] messages = result.ResultValue switch
                {
                    MtProto.Api.Scheme.Messages.Messages.MessagesEntry m => m.Item.Messages,
                    MtProto.Api.Scheme.Messages.Messages.MessagesSlice m => m.Item.Messages,
                    MtProto.Api.Scheme.Messages.Messages.ChannelMessages m => m.Item.Messages,
                    _ => new MtProto.Api.Scheme.Common.Message[0],
                };
                // Only ordinary messages with media are looked at; service and empty messages are
                // skipped.
                foreach (var entry in messages.OfType<MtProto.Api.Scheme.Common.Message.MessageEntry>().Select(x => x.Item).Where(x => x.Media != null))
                {
                    // Each message lands in at most one list, tested in order: photo, then web
                    // page, then any document that is not a sticker.
                    if (entry.Media.Value is MessageMedia.MessageMediaPhoto p && p.Item.Photo != null && p.Item.Photo.Value is Photo.PhotoEntry photo)
                        media.Add(Tuple.Create(entry.Id, entry.Date, photo.Item));
                    else if (entry.Media.Value is MessageMedia.MessageMediaWebPage w && w.Item.Webpage is MtProto.Api.Scheme.Common.WebPage.WebPageEntry page)
                        links.Add(page.Item);
                    else if (Messenger.Shared.SystemTypes.document(entry.Media.Value) is { } doc && Messenger.Shared.SystemTypes.sticker(entry.Media.Value) == null)
                        files.Add(Tuple.Create(entry.Id, doc.Value));
                }
            }
            return Message.NewMenu(new MenuMessage.MediaLoaded(media, links, files));
        });

        /// <summary>Each photo of the tab onto the device (stored ones at once), one FileLoaded per photo.</summary>
        static Cmds downloadPhotos(IEnumerable<Tuple<int, int, PhotoEntry>> media) =>
            ListModule.Concat(media.Select(item =>
            {
                // Only PhotoSizeEntry sizes count, and the one with the largest byte Size is
                // fetched; a photo with none of them gets no command.
                PhotoSizeEntry largest = item.Item3.Sizes.OfType<PhotoSize.PhotoSizeEntry>().Select(s => s.Item).OrderByDescending(s => s.Size).FirstOrDefault();
                if (largest == null) return Cmd.none<Message>();
                // The key under which FileLoaded stores the downloaded path in MediaFiles.
                string key = SharedStorage.Hash.location(largest.Location);
                // One command per photo, so files arrive one by one as each download finishes.
                return Cmd.ofAsyncMsgOption(ofTask(async () =>
                {
                    FSharpResult<string, Exception> file = await run(Messenger.Storage.MediaStorage.downloadPhotoSize(SharedStorage.Storage.Images, largest, item.Item3.Id, item.Item3.AccessHash,
                        new Messenger.ChatPage.ImageView.PhotoFileLocationFactory(), new CancellationTokenSource(), Messenger.Shared.Client.getMediaClient()));
                    // A failed download yields None, so no message is dispatched and that photo
                    // stays without a file.
                    return file.IsOk ? FSharpOption<Message>.Some(Message.NewMenu(new MenuMessage.FileLoaded(key, file.ResultValue))) : null;
                }));
            }).ToList());

        /// <summary>
        /// Member ids are the keys of the participants dictionary, looked up in storage in one
        /// call.
        /// </summary>
        static Cmds loadMembers(ChatInfo chat) => ofTaskMsg(async () =>
            Message.NewMenu(new MenuMessage.UsersLoaded((await run(SharedStorage.User.getUsersAsync(chat.participants.dict.Keys.ToList()))).ToList())));

        /// <summary>
        /// Copies every field of the model and replaces only the menu.
        /// </summary>
        static Model withMenu(Model m, MenuState menu) => new Model(m.profile, m.Photo, m.Flags, m.adminRights, m.communicationInfo, m.popup, m.InviteLink, m.NothingFoundMascot, menu, m.Details);

        /// <summary>
        /// A null nav becomes NoOp, so callers may leave it out.
        /// </summary>
        static Tuple<Model, Cmds, NavigationMessage> result(Model model, Cmds cmds, NavigationMessage nav = null) => Tuple.Create(model, cmds, nav ?? NavigationMessage.NoOp);

        static Tuple<Model, Cmds, NavigationMessage> updateMenu(MenuMessage msg, Model model)
        {
            MenuState m = model.Menu;
            switch (msg)
            {
                // Only the tab number changes.
                case MenuMessage.SelectTab t:
                    return result(withMenu(model, new MenuState(t.item, m.Media, m.Links, m.MediaFiles, m.Users, m.Files)), Cmd.none<Message>());
                case MenuMessage.MediaLoaded l:
                    // New media replaces the old lists, keeps downloaded files and users, and
                    // starts one download per photo.
                    return result(withMenu(model, new MenuState(m.Tab, l.media, l.links, m.MediaFiles, m.Users, l.files)), downloadPhotos(l.media));
                case MenuMessage.FileLoaded f:
                    // The dictionary is copied, so the previous state's MediaFiles is not changed;
                    // a second file for the same key overwrites the first.
                    var files = new Dictionary<string, MediaFile>(m.MediaFiles);
                    // The entry records the photo as loaded from a local path.
                    var item = new MediaFileItem(FSharpOption<MediaFileItemState>.Some(MediaFileItemState.Loaded), FSharpOption<MediaLocation>.Some(MediaLocation.NewLocal(f.path)));
                    files[f.key] = new MediaFile(FSharpOption<MediaFileItem>.Some(item), null, null, null);
                    return result(withMenu(model, new MenuState(m.Tab, m.Media, m.Links, files, m.Users, m.Files)), Cmd.none<Message>());
                case MenuMessage.UsersLoaded u:
                    // The user list replaces Users; its ids must be distinct, as ToDictionary
                    // throws on a repeated key.
                    return result(withMenu(model, new MenuState(m.Tab, m.Media, m.Links, m.MediaFiles, u.item.ToDictionary(x => x.Id), m.Files)), Cmd.none<Message>());
                default:
                    return result(model, Cmd.none<Message>());
            }
        }

        static Cmds userActions(Model model, FSharpFunc<Message, Unit> _) => ofTaskMsg(async () =>
        {
            // The first choice is Unblock when the user is blocked and Block otherwise; Delete
            // contact is offered only for a contact.
            var labels = new List<string> { model.Flags.IsBlocked ? UnblockLabel : BlockLabel };
            if (model.Details.IsContact) labels.Add(DeleteContactLabel);
            string chosen = await run(UI.ContextMenu.showAsync(labels.ToArray(), Localization.Resources.CommunicationProfilePage_Cancel));
            // The chosen label is compared with the same constants; cancelling or any other answer
            // gives Done NoOp.
            return chosen == BlockLabel || chosen == UnblockLabel ? Message.ToggleBlock
                : chosen == DeleteContactLabel ? Message.DeleteContact : Message.NewDone(NavigationMessage.NoOp);
        });

        /// <summary>
        /// These strings are both shown in the menus and compared with the menu's answer, so one
        /// change covers both.
        /// </summary>
        internal const string BlockLabel = "Block", UnblockLabel = "Unblock", DeleteContactLabel = "Delete contact", JoinLabel = "Join";

        /// <summary>The messages update in CommunicationProfilePage.Types.cs does not handle itself.</summary>
        static Tuple<Model, Cmds, NavigationMessage> updateMore(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            long peerId = model.profile.Id;
            // id is the plain user, chat or channel id inside the peer id, used by the per-kind
            // requests.
            int id = Peer.getId(peerId);
            switch (msg)
            {
                case Message.Loaded l:
                    ProfileData d = l.item;
                    // Loaded replaces peer, photo, flags, rights, info, invite link and details,
                    // and keeps popup, mascot and the tab contents; IsSelf stays as it was, and a
                    // basic group switches to the Members tab while others keep theirs.
                    var loaded = new Model(d.peer, d.peer.AvatarLocation, new ProfileFlags(model.Flags.IsSelf, d.isBlocked, d.notificationsDisabled), d.adminRights, d.info, model.popup,
                        d.inviteLink, model.NothingFoundMascot, new MenuState(d.info.IsChat ? MenuState.Tabs.Members : model.Menu.Tab, model.Menu.Media, model.Menu.Links, model.Menu.MediaFiles, model.Menu.Users, model.Menu.Files), d.details);
                    // Media loads for every peer; a basic group also loads its members, which fill
                    // the Members tab.
                    return result(loaded, ListModule.Append(loadMedia(peerId), d.info is CommunicationInfo.Chat chatInfo ? loadMembers(chatInfo.Item) : none));
                case Message.Menu m:
                    return updateMenu(m.item, model);
                case Message.OpenPhotoAndroid o:
                    // A shared photo or file opens full screen (the media page reads the message from the device).
                    return result(model, none, NavigationMessage.NewShowHoverPage(HoverPage.NewMedia(o.peerId, null, o.messageId)));
                case Message.Done done:
                    return result(model, none, done.item);
                // The flag changes at once, before the server answers.
                case Message.ChangeNotificationSilent c:
                    // The account's setting goes to the server; the stream tells every page showing this peer.
                    var settings = new PeerNotifySettings(null, null, FSharpOption<int>.Some(c.item ? int.MaxValue : 0), null);
                    return result(withFlags(model, new ProfileFlags(model.Flags.IsSelf, model.Flags.IsBlocked, c.item)), ofTaskMsg(async () =>
                    {
                        InputPeer input = await run(SharedStorage.Peer.toInputPeerAsync(peerId));
                        var r = await exec(MtProto.Client.Api.Account.updateNotifySettings(InputNotifyPeer.NewInputNotifyPeerEntry(new InputNotifyPeerEntry(input)),
                            new InputPeerNotifySettings(null, null, settings.MuteUntil, null)));
                        if (r.IsOk) Streams.NotificationSettings.stream.Pub(Tuple.Create(peerId, settings));
                        // On failure SetNotificationSettings carries the opposite mute value:
                        // silencing sends int.MaxValue and, failing, reports 0.
                        return Message.NewSetNotificationSettings(r.IsOk ? settings : new PeerNotifySettings(null, null, FSharpOption<int>.Some(c.item ? 0 : int.MaxValue), null));
                    }));
                case Message _ when msg.Tag == Message.Tags.ShowUserActions:
                    return result(model, userActions(model, null));
                // The model is not changed here; IsBlocked can change through blockedUserStream,
                // which init subscribes to.
                case Message _ when msg.Tag == Message.MoreTags.ToggleBlock:
                    bool block = !model.Flags.IsBlocked;
                    return result(model, ofTaskMsg(async () =>
                    {
                        // The user's access hash is read from storage for the InputUser.
                        FSharpOption<long> hash = await run(SharedStorage.AccessHash.User.getAsync.Invoke(id));
                        InputUser user = InputUser.NewInputUserEntry(new InputUserEntry(id, hash == null ? 0L : hash.Value));
                        var r = await exec(block ? MtProto.Client.Api.Contacts.block(user) : MtProto.Client.Api.Contacts.unblock(user));
                        // Published only when the call succeeded and the server answered true,
                        // with the user id and the new state.
                        if (r.IsOk && Bool.toBoolean(r.ResultValue)) Streams.User.blockedUserStream.Pub(Tuple.Create(id, block));
                        return Message.NewDone(NavigationMessage.NoOp);
                    }));
                case Message _ when msg.Tag == Message.MoreTags.DeleteContact:
                    FSharpOption<UserEntry> entry = userOf(model);
                    // Not a stored user: nothing happens. Otherwise IsContact is cleared at once
                    // and the confirmation step runs, and whatever it does, the command ends in
                    // Done NoOp.
                    return entry == null ? result(model, none)
                        : result(new Model(model.profile, model.Photo, model.Flags, model.adminRights, model.communicationInfo, model.popup, model.InviteLink, model.NothingFoundMascot, model.Menu,
                                new ProfileDetails(model.Details.About, model.Details.MembersCount, model.Details.Left, false)),
                            Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ShowDeleteConfirmation(entry.Value)),
                                FuncConvert.FromFunc((Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.NewDone(NavigationMessage.NoOp))))));
                case Message _ when msg.Tag == Message.Tags.ShowChatActions:
                    // A basic group gets its own context menu from ShowContextMenuAction.
                    if (Peer.TryGetChatId(peerId) != null)
                        return result(model, Cmd.ofAsyncMsgOption(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ShowContextMenuAction(model))));
                    // A channel the account left offers only Join; choosing it dispatches
                    // JoinChannel, anything else Done NoOp.
                    if (model.Details.Left)
                        return result(model, ofTaskMsg(async () =>
                            await run(UI.ContextMenu.showAsync(new[] { JoinLabel }, Localization.Resources.CommunicationProfilePage_Cancel)) == JoinLabel ? Message.JoinChannel : Message.NewDone(NavigationMessage.NoOp)));
                    // Any other channel: a command that runs ChannelMenuStarter with the page's
                    // dispatch when the command is executed.
                    return result(model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Cons(FuncConvert.FromAction((FSharpFunc<Message, Unit> dispatch) => new ChannelMenuStarter(dispatch).Invoke(null)), none));
                case Message _ when msg.Tag == Message.Tags.LeaveFromGroup:
                    // The page goes back to the root once the FetchSelfInputUser step completes;
                    // its outcome does not change the navigation.
                    return result(model, Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new FetchSelfInputUser(model)),
                        FuncConvert.FromFunc((Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.NewDone(NavigationMessage.PopToRoot))))));
                case Message _ when msg.Tag == Message.Tags.LeaveFromChannel:
                    // Leaving a channel and deleting it take the same path: request, updates,
                    // RemovePeerInfo, then PopToRoot; a failed request stays on the page.
                    return result(model, runUpdates(async () => MtProto.Client.Api.Channels.leaveChannel(await inputChannel(id)), NavigationMessage.PopToRoot,
                        () => run(new RemovePeerInfo(model).Invoke(null))));
                case Message _ when msg.Tag == Message.Tags.DeleteChannel:
                    return result(model, runUpdates(async () => MtProto.Client.Api.Channels.deleteChannel(await inputChannel(id)), NavigationMessage.PopToRoot,
                        () => run(new RemovePeerInfo(model).Invoke(null))));
                case Message _ when msg.Tag == Message.MoreTags.JoinChannel:
                    // The page loads the channel again once joined, so it shows the account as a member.
                    return result(model, ofTaskMsg(async () =>
                    {
                        var r = await exec(MtProto.Client.Api.Channels.joinChannel(await inputChannel(id)));
                        // A failed join leaves the page as it is.
                        if (r.IsError) return Message.NewDone(NavigationMessage.NoOp);
                        Update.handleUpdates(r.ResultValue);
                        // On success the page's next message is the one PeerLoadAsync yields, in
                        // place of Done.
                        return await run(new PeerLoadAsync(peerId).Invoke(null));
                    }));
                case Message.PeersDataChanged p:
                    // Only a change to this page's peer matters; other peers' data leaves the
                    // model as it is.
                    PeerData changed = p.item.FirstOrDefault(x => x.Id == peerId);
                    // The new peer data also supplies the photo; everything else stays.
                    return changed == null ? result(model, none)
                        : result(new Model(changed, changed.AvatarLocation, model.Flags, model.adminRights, model.communicationInfo, model.popup, model.InviteLink, model.NothingFoundMascot, model.Menu, model.Details), none);
                case Message _ when msg.Tag == Message.Tags.SendMessage:
                    // SendMessage pops back; nothing is sent from here.
                    return result(model, none, NavigationMessage.Pop);
                default:
                    // Return pops the page; any other message not handled above does nothing.
                    return result(model, none, msg.Tag == Message.Tags.Return ? NavigationMessage.Pop : NavigationMessage.NoOp);
            }
        }
    }
}
