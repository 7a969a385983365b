/*
 * Holds the state and messages of a profile page for a user, group or channel, along with the
 * start of its update and view code. CommunicationInfo and Message are tagged unions: each case
 * passes a fixed int to its base, and callers test that Tag, either directly or through the Is
 * properties. Model is immutable, so every change builds a new Model that copies the untouched
 * fields, as withFlags and the mascot branch of update do. update matches a message and returns
 * the new model, an empty command and a navigation message, and hands every message it does not
 * match to updateMore. The view helpers wrap round buttons with tap recognizers whose closures
 * dispatch messages back into update.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.ChatPage;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Peer = Messenger.Shared.SystemTypes.Peer;

namespace Messenger.CommunicationProfile.Profile
{
    /// <summary>What the profile knows about the peer's kind: a group, a channel, a user, or not loaded yet.</summary>
    public abstract class CommunicationInfo
    {
        /// <summary>
        /// Each case class passes exactly one of these constants to the base constructor, and
        /// IsChat, IsChannel, IsUser and IsUnknown only compare Tag. A new case therefore needs a
        /// distinct value here and a matching Is property.
        /// </summary>
        public static class Tags { public const int Chat = 0, Channel = 1, User = 2, Unknown = 3; }
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot derive new cases.
        /// Inside this file it is called only by the four nested case classes.
        /// </summary>
        internal CommunicationInfo(int tag) { Tag = tag; }
        public int Tag { get; }
        public bool IsChat => Tag == Tags.Chat;
        public bool IsChannel => Tag == Tags.Channel;
        public bool IsUser => Tag == Tags.User;
        public bool IsUnknown => Tag == Tags.Unknown;
        public static CommunicationInfo NewChat(ChatInfo item) => new Chat(item);
        public static CommunicationInfo NewChannel(ChannelInfo item) => new Channel(item);
        public static CommunicationInfo NewUser(UserInfo item) => new User(item);
        /// <summary>
        /// This is one shared instance, and it is the only UnknownCase this file creates. create
        /// starts every profile with it until the peer's kind is known.
        /// </summary>
        public static CommunicationInfo Unknown { get; } = new UnknownCase();
        public sealed class Chat : CommunicationInfo { public Chat(ChatInfo item) : base(Tags.Chat) { Item = item; } public ChatInfo Item { get; } }
        public sealed class Channel : CommunicationInfo { public Channel(ChannelInfo item) : base(Tags.Channel) { Item = item; } public ChannelInfo Item { get; } }
        public sealed class User : CommunicationInfo { public User(UserInfo item) : base(Tags.User) { Item = item; } public UserInfo Item { get; } }
        /// <summary>
        /// UnknownCase is private and carries no payload, so callers reach it only through Unknown
        /// and test for it with IsUnknown.
        /// </summary>
        sealed class UnknownCase : CommunicationInfo { public UnknownCase() : base(Tags.Unknown) { } }
    }

    /// <summary>A group: who is typing or online, its members, how many are online.</summary>
    public sealed class ChatInfo
    {
        /// <summary>
        /// Maps an int key to a pair holding a user status and a send-message action. The
        /// dictionary is stored by reference, so anyone holding it can mutate it even though the
        /// field is readonly.
        /// </summary>
        public readonly Dictionary<int, Tuple<UserStatus, SendMessageAction>> statuses;
        public readonly Participants<CommunicationParticipant> participants;
        /// <summary>
        /// This is stored as given and is not computed from statuses, so the two can disagree if
        /// the caller passes inconsistent values.
        /// </summary>
        public readonly int onlineCount;
        public ChatInfo(Dictionary<int, Tuple<UserStatus, SendMessageAction>> statuses, Participants<CommunicationParticipant> participants, int onlineCount)
        { this.statuses = statuses; this.participants = participants; this.onlineCount = onlineCount; }
    }

    /// <summary>A channel: its full info when loaded, its public name, and how to address it.</summary>
    public sealed class ChannelInfo
    {
        /// <summary>
        /// An F# None is null from C#, so check full for null before reading Value. The same holds
        /// for username.
        /// </summary>
        public readonly FSharpOption<ChannelFull> full;
        public readonly FSharpOption<string> username;
        public readonly InputChannel inputChannel;
        public ChannelInfo(FSharpOption<ChannelFull> full, FSharpOption<string> username, InputChannel inputChannel)
        { this.full = full; this.username = username; this.inputChannel = inputChannel; }
    }

    /// <summary>A user: the stored user and whether the profile is the signed-in user's own.</summary>
    public sealed class UserInfo
    {
        /// <summary>
        /// May be None, which is null from C#, when no stored user is available. Check it before
        /// reading Value.
        /// </summary>
        public readonly FSharpOption<MtProto.Api.Scheme.Common.User> user;
        public readonly bool isSelf;
        public UserInfo(FSharpOption<MtProto.Api.Scheme.Common.User> user, bool isSelf) { this.user = user; this.isSelf = isSelf; }
    }

    /// <summary>
    /// Holds three independent booleans. update never mutates them: to change one flag it builds a
    /// new ProfileFlags that copies the other two from the current model.
    /// </summary>
    public sealed class ProfileFlags
    {
        public readonly bool IsSelf, IsBlocked, NotificationsDisabled;
        public ProfileFlags(bool isSelf, bool isBlocked, bool notificationsDisabled) { IsSelf = isSelf; IsBlocked = isBlocked; NotificationsDisabled = notificationsDisabled; }
    }

    /// <summary>
    /// create starts both rights as false.
    /// </summary>
    public sealed class AdminRights
    {
        public readonly bool canEdit, canInviteUsers;
        public AdminRights(bool canEdit, bool canInviteUsers) { this.canEdit = canEdit; this.canInviteUsers = canInviteUsers; }
    }

    /// <summary>
    /// create starts with isErrorView false.
    /// </summary>
    public sealed class PopupState
    {
        public readonly bool isErrorView;
        public PopupState(bool isErrorView) { this.isErrorView = isErrorView; }
    }

    /// <summary>The profile page of a user, group or channel.</summary>
    public sealed class Model
    {
        /// <summary>
        /// update compares Peer.getId of this Id against the id carried by UpdateBlocked. It also
        /// passes the whole PeerData to the avatar and edit pages it pushes.
        /// </summary>
        public readonly PeerData profile;
        public readonly FSharpOption<string> Photo;
        public readonly ProfileFlags Flags;
        public readonly AdminRights adminRights;
        public readonly CommunicationInfo communicationInfo;
        public readonly PopupState popup;
        public readonly FSharpOption<string> InviteLink;
        public readonly FSharpOption<string> NothingFoundMascot;
        public readonly MenuState Menu;
        public readonly ProfileDetails Details;
        /// <summary>
        /// menu and details are optional. When they are omitted or null, the shared Empty values
        /// are used instead. Any code that copies a Model must pass m.Menu and m.Details
        /// explicitly, as withFlags does, or those values fall back to Empty.
        /// </summary>
        public Model(PeerData profile, FSharpOption<string> photo, ProfileFlags flags, AdminRights adminRights, CommunicationInfo communicationInfo, PopupState popup, FSharpOption<string> inviteLink, FSharpOption<string> nothingFoundMascot, MenuState menu = null, ProfileDetails details = null)
        {
            this.profile = profile; Photo = photo; Flags = flags; this.adminRights = adminRights; this.communicationInfo = communicationInfo;
            this.popup = popup; InviteLink = inviteLink; NothingFoundMascot = nothingFoundMascot; Menu = menu ?? MenuState.Empty; Details = details ?? ProfileDetails.Empty;
        }
    }

    /// <summary>What the profile page reacts to.</summary>
    public abstract partial class Message
    {
        /// <summary>
        /// Tag values run from 0 to 18 and each names exactly one message. Payload messages get
        /// theirs through their own constructor; payload-free ones get theirs through Simple.
        /// </summary>
        public static class Tags
        {
            /// <summary>
            /// The numbering is not in declaration order of the classes below. A new message needs
            /// an unused value.
            /// </summary>
            public const int OpenEditInfoPage = 0, LeaveFromChannel = 1, DeleteChannel = 2, LeaveFromGroup = 3, OpenAddMembers = 4, Return = 5,
                ShowChatActions = 6, ShowUserActions = 7, SendMessage = 8, ChangeNotificationSilent = 9, MakeCall = 10, ChangeUserTyping = 11,
                NothingFoundMascotLoadedMessage = 12, OpenAvatarPhoto = 13, OpenPhotoAndroid = 14, PeersDataChanged = 15, SetNotificationSettings = 16,
                UpdateBlocked = 17, CopyInviteLink = 18;
        }
        internal Message(int tag) { Tag = tag; }
        public int Tag { get; }
        /// <summary>
        /// Simple is private, so a payload-free message cannot be matched by type. update
        /// recognises it by comparing msg.Tag with a constant from Tags.
        /// </summary>
        sealed class Simple : Message { public Simple(int tag) : base(tag) { } }
        /// <summary>
        /// Each payload-free message is one shared instance, created once per tag. Reference
        /// equality therefore also works for these messages, but not for the payload cases, which
        /// get a new object per call.
        /// </summary>
        public static Message OpenEditInfoPage { get; } = new Simple(Tags.OpenEditInfoPage);
        public static Message LeaveFromChannel { get; } = new Simple(Tags.LeaveFromChannel);
        public static Message DeleteChannel { get; } = new Simple(Tags.DeleteChannel);
        public static Message LeaveFromGroup { get; } = new Simple(Tags.LeaveFromGroup);
        public static Message OpenAddMembers { get; } = new Simple(Tags.OpenAddMembers);
        public static Message Return { get; } = new Simple(Tags.Return);
        public static Message ShowChatActions { get; } = new Simple(Tags.ShowChatActions);
        public static Message ShowUserActions { get; } = new Simple(Tags.ShowUserActions);
        public static Message SendMessage { get; } = new Simple(Tags.SendMessage);
        public static Message CopyInviteLink { get; } = new Simple(Tags.CopyInviteLink);
        /// <summary>
        /// The New factories build a fresh payload case on every call. They return the base type so
        /// that callers dispatch a plain Message.
        /// </summary>
        public static Message NewChangeNotificationSilent(bool item) => new ChangeNotificationSilent(item);
        public static Message NewMakeCall(bool item) => new MakeCall(item);
        /// <summary>
        /// Carries a long peer id and an int user id separately, together with the action and a
        /// text.
        /// </summary>
        public static Message NewChangeUserTyping(long peerId, int userId, SendMessageAction action, string text) => new ChangeUserTyping(peerId, userId, action, text);
        public static Message NewNothingFoundMascotLoadedMessage(string item) => new NothingFoundMascotLoadedMessage(item);
        public static Message NewOpenAvatarPhoto(FSharpOption<string> item) => new OpenAvatarPhoto(item);
        public static Message NewOpenPhotoAndroid(long peerId, long messageId) => new OpenPhotoAndroid(peerId, messageId);
        public static Message NewPeersDataChanged(IEnumerable<PeerData> item) => new PeersDataChanged(item);
        public static Message NewSetNotificationSettings(PeerNotifySettings item) => new SetNotificationSettings(item);
        /// <summary>
        /// Item1 is compared with the profile's id, and Item2 becomes IsBlocked. For example, (42,
        /// true) on the profile of peer 42 marks it blocked.
        /// </summary>
        public static Message NewUpdateBlocked(Tuple<int, bool> item) => new UpdateBlocked(item);
        public sealed class ChangeNotificationSilent : Message { public readonly bool item; public ChangeNotificationSilent(bool item) : base(Tags.ChangeNotificationSilent) { this.item = item; } }
        public sealed class MakeCall : Message { public readonly bool item; public MakeCall(bool item) : base(Tags.MakeCall) { this.item = item; } }
        public sealed class ChangeUserTyping : Message
        {
            public readonly long peerId; public readonly int userId; public readonly SendMessageAction action; public readonly string text;
            public ChangeUserTyping(long peerId, int userId, SendMessageAction action, string text) : base(Tags.ChangeUserTyping) { this.peerId = peerId; this.userId = userId; this.action = action; this.text = text; }
        }
        public sealed class NothingFoundMascotLoadedMessage : Message { public readonly string item; public NothingFoundMascotLoadedMessage(string item) : base(Tags.NothingFoundMascotLoadedMessage) { this.item = item; } }
        public sealed class OpenAvatarPhoto : Message { public readonly FSharpOption<string> item; public OpenAvatarPhoto(FSharpOption<string> item) : base(Tags.OpenAvatarPhoto) { this.item = item; } }
        public sealed class OpenPhotoAndroid : Message { public readonly long peerId, messageId; public OpenPhotoAndroid(long peerId, long messageId) : base(Tags.OpenPhotoAndroid) { this.peerId = peerId; this.messageId = messageId; } }
        /// <summary>
        /// Keeps the sequence exactly as passed, so a lazy sequence is enumerated only when a
        /// reader walks it, and possibly more than once.
        /// </summary>
        public sealed class PeersDataChanged : Message { public readonly IEnumerable<PeerData> item; public PeersDataChanged(IEnumerable<PeerData> item) : base(Tags.PeersDataChanged) { this.item = item; } }
        public sealed class SetNotificationSettings : Message { public readonly PeerNotifySettings item; public SetNotificationSettings(PeerNotifySettings item) : base(Tags.SetNotificationSettings) { this.item = item; } }
        public sealed class UpdateBlocked : Message { public readonly Tuple<int, bool> item; public UpdateBlocked(Tuple<int, bool> item) : base(Tags.UpdateBlocked) { this.item = item; } }
    }

    public static partial class CommunicationProfilePage
    {
        /// <summary>The profile of a peer as first shown: its stored title and photo, nothing loaded yet.</summary>
        public static Model create(PeerData peer) =>
            new Model(peer, peer.AvatarLocation, new ProfileFlags(Peer.getId(peer.Id) == Shared.Config.Current.SelfId, false, false),
                new AdminRights(false, false), CommunicationInfo.Unknown, new PopupState(false), null, null);

        /// <summary>
        /// Rendering is delegated entirely to profileView.
        /// </summary>
        public static Fabulous.ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) => profileView(model, dispatch);
    }

    public static partial class CommunicationProfilePage
    {
        internal const string Tag = "Messenger/CommunicationProfilePage";

        /// <summary>The context-menu label picked (Edit or LeaveGroup) as the message it stands for; another label gives none.</summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<FSharpOption<Message>> convertChatAction(string label) =>
            Microsoft.FSharp.Control.FSharpAsync.AwaitTask(System.Threading.Tasks.Task.FromResult(
                label == Localization.Resources.CommunicationProfilePage_Edit ? FSharpOption<Message>.Some(Message.OpenEditInfoPage)
                : label == Localization.Resources.CommunicationProfilePage_LeaveGroup ? FSharpOption<Message>.Some(Message.LeaveFromGroup) : null));

        internal sealed partial class MenuItemSequence
        {
            /// <summary>
            /// Unlike Model, these fields are public and mutable, so the holder can change its
            /// model, StateIndex and current in place.
            /// </summary>
            public Model model;
            public int StateIndex;
            public string current;
            public MenuItemSequence(Model model, int stateIndex, string current) { this.model = model; StateIndex = stateIndex; this.current = current; }
        }
    }

    public static partial class CommunicationProfilePage
    {
        /// <summary>
        /// Copies every Model field except Flags. If Model gains a field, it must be passed here
        /// and in the mascot branch of update, or the copy silently drops it or resets it to the
        /// constructor default.
        /// </summary>
        static Model withFlags(Model m, ProfileFlags f) => new Model(m.profile, m.Photo, f, m.adminRights, m.communicationInfo, m.popup, m.InviteLink, m.NothingFoundMascot, m.Menu, m.Details);

        /// <summary>What the profile does with a message: back, mute, blocked and mascot change the model; opening another page navigates.</summary>
        public static Tuple<Model, Microsoft.FSharp.Collections.FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            // Every branch in this method issues no command. Only the model and the navigation
            // message vary.
            var none = Fabulous.Cmd.none<Message>();
            // Cases are tried in order and the first match wins. A guarded case whose condition
            // fails falls through to default. For example, UpdateBlocked (7, true) on the profile
            // of peer 42 goes to updateMore, not to the blocked branch.
            switch (msg)
            {
                case Message.SetNotificationSettings n:
                    // The peer counts as muted only when MuteUntil is present and greater than 0.
                    // A missing value or 0 clears NotificationsDisabled, and a positive value sets
                    // it. IsSelf and IsBlocked are carried over unchanged.
                    var muted = n.item.MuteUntil != null && n.item.MuteUntil.Value > 0;
                    return Tuple.Create(withFlags(model, new ProfileFlags(model.Flags.IsSelf, model.Flags.IsBlocked, muted)), none, NavigationMessage.NoOp);
                // The guard keeps block updates about other peers from changing this profile's
                // flags.
                case Message.UpdateBlocked b when b.item.Item1 == Peer.getId(model.profile.Id):
                    return Tuple.Create(withFlags(model, new ProfileFlags(model.Flags.IsSelf, b.item.Item2, model.Flags.NotificationsDisabled)), none, NavigationMessage.NoOp);
                case Message.NothingFoundMascotLoadedMessage m:
                    // Stores the loaded mascot as Some and replaces any earlier one. Every other
                    // field is copied from the current model.
                    return Tuple.Create(new Model(model.profile, model.Photo, model.Flags, model.adminRights, model.communicationInfo, model.popup, model.InviteLink, FSharpOption<string>.Some(m.item), model.Menu, model.Details), none, NavigationMessage.NoOp);
                // Matched only when an invite link is present. With no link, CopyInviteLink falls
                // to default and updateMore.
                case Message _ when msg.Tag == Message.Tags.CopyInviteLink && model.InviteLink != null:
                    // The task returned by SetTextAsync is not awaited. update therefore returns
                    // the unchanged model before the copy finishes, and this branch observes no
                    // outcome of it.
                    global::Xamarin.Essentials.Clipboard.SetTextAsync(model.InviteLink.Value);
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
                // The photo carried by the message is not read. The pushed avatar page receives
                // the whole profile instead.
                case Message.OpenAvatarPhoto _:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewAvatar(model.profile)));
                // OpenEditInfoPage is a Simple message, so it is recognised by Tag and leaves the
                // model unchanged.
                case Message _ when msg.Tag == Message.Tags.OpenEditInfoPage:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewCommunicationEdit(model.profile)));
                // This also receives the guarded messages whose conditions failed above.
                default:
                    return updateMore(msg, model);
            }
        }
    }

    public static partial class CommunicationProfilePage
    {
        /// <summary>
        /// Returns a one-element sequence holding a round button of size 50 that shows text and the
        /// two icon strings. Its only gesture is a tap recognizer that runs action. The call, mute
        /// and more buttons are all built through this.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Fabulous.ViewElement> roundItem(string text, Tuple<string, string> icon, FSharpFunc<Unit, Unit> action) =>
            new[] { View.roundButton(text, 50d, icon.Item1, icon.Item2, true,
                Microsoft.FSharp.Collections.ListModule.OfArray(new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(action) })) };

        /// <summary>The header's call button.</summary>
        internal static System.Collections.Generic.IEnumerable<Fabulous.ViewElement> CallButtonItems(FSharpFunc<Message, Unit> dispatch, Fabulous.ViewElement _current) =>
            roundItem("", Icons.newCallCircuit, new MakeCallAction(dispatch));

        /// <summary>The header's mute button; its icon shows whether notifications are off.</summary>
        internal static System.Collections.Generic.IEnumerable<Fabulous.ViewElement> MuteButtonItems(FSharpFunc<Message, Unit> dispatch, bool notificationsDisabled, Fabulous.ViewElement _current) =>
            roundItem(notificationsDisabled ? Localization.Resources.CommunicationProfilePage_Notice : Localization.Resources.CommunicationProfilePage_Mute, notificationsDisabled ? Icons.notificationCircuit : Icons.notificationTurnOffCircuit,
                new ChangeNotificationSilentAction(dispatch, notificationsDisabled));

        /// <summary>The header's more button (block, delete contact).</summary>
        internal static System.Collections.Generic.IEnumerable<Fabulous.ViewElement> MoreButton(FSharpFunc<Message, Unit> dispatch, Fabulous.ViewElement _current) =>
            roundItem(Localization.Resources.CommunicationProfilePage_More, Icons.moreCircuit, new ShowUserActionsAction(dispatch));
    }

    public static partial class CommunicationProfilePage
    {
        public static partial class View
        {
            /// <summary>Closures of showLink (CommunicationProfilePage.View.ShowLink): the caption, the link label, its tap and the grid.</summary>
            internal sealed class InviteLabelFactory : FSharpFunc<Unit, global::Xamarin.Forms.Label> { public override global::Xamarin.Forms.Label Invoke(Unit u) => new global::Xamarin.Forms.Label(); }
            /// <summary>
            /// Applies Fabulous's label diff between the previous and the current view element to
            /// the live label. It returns null, which is how F# unit appears from C#.
            /// </summary>
            internal sealed class InviteLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Unit>
            { public override Unit Invoke(FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target) { Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target); return null; } }
            /// <summary>
            /// Ignores all of its arguments and returns unit.
            /// </summary>
            internal sealed class InviteLabelNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Unit>
            { public override Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) => null; }
            /// <summary>
            /// Creates a new, empty label on every call. Its content comes only from the updater.
            /// </summary>
            internal sealed class DescriptionLabelFactory : FSharpFunc<Unit, global::Xamarin.Forms.Label> { public override global::Xamarin.Forms.Label Invoke(Unit u) => new global::Xamarin.Forms.Label(); }
            /// <summary>
            /// The same label update as the invite label, applied to the description label.
            /// </summary>
            internal sealed class DescriptionLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Unit>
            { public override Unit Invoke(FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target) { Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target); return null; } }
            /// <summary>
            /// Ignores all of its arguments.
            /// </summary>
            internal sealed class DescriptionLabelNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Unit>
            { public override Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) => null; }
            /// <summary>
            /// Creates a new tap recognizer each time it is invoked. UpdateTapGestureRecognizer
            /// then applies the element's settings to it.
            /// </summary>
            internal sealed class TapRecognizerFactory : FSharpFunc<Unit, global::Xamarin.Forms.TapGestureRecognizer> { public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Unit u) => new global::Xamarin.Forms.TapGestureRecognizer(); }
            /// <summary>
            /// Diffs the previous and the current tap-recognizer elements onto the live recognizer.
            /// </summary>
            internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Unit>
            { public override Unit Invoke(FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target) { Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null; } }
            /// <summary>
            /// Ignores all of its arguments.
            /// </summary>
            internal sealed class TapRecognizerNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Unit>
            { public override Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) => null; }
            /// <summary>
            /// Creates a new, empty grid. Its children and layout are set by the updater.
            /// </summary>
            internal sealed class PageGridFactory : FSharpFunc<Unit, global::Xamarin.Forms.Grid> { public override global::Xamarin.Forms.Grid Invoke(Unit u) => new global::Xamarin.Forms.Grid(); }
            /// <summary>
            /// Applies Fabulous's grid diff between the previous and the current element onto the
            /// live grid.
            /// </summary>
            internal sealed class PageGridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Grid, Unit>
            { public override Unit Invoke(FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Grid target) { Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target); return null; } }
            /// <summary>
            /// Ignores all of its arguments.
            /// </summary>
            internal sealed class PageGridNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Unit>
            { public override Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) => null; }
            /// <summary>A tap on the invite link copies it.</summary>
            internal sealed class DispatchCommand : FSharpFunc<Unit, Unit>
            {
                /// <summary>
                /// Public and mutable, so whoever holds the command can swap its dispatch target
                /// after construction.
                /// </summary>
                public FSharpFunc<Message, Unit> dispatch;
                internal DispatchCommand(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
                /// <summary>
                /// Every invocation dispatches the shared CopyInviteLink message. update copies the
                /// link only when the model has an InviteLink and otherwise passes the message to
                /// updateMore.
                /// </summary>
                public override Unit Invoke(Unit u) => dispatch.Invoke(Message.CopyInviteLink);
            }
        }
    }
}
