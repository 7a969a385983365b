/*
 * Drives the new-channel flow as a model, an update function and a view, with the Steps value
 * choosing which form the view draws: create form, type choice or manage screen. Typing a username
 * starts a server check whose answer is accepted only for the username still entered.
 * CreateChannel sends the create request through PageRequests.run. A channel found in the answer
 * moves the flow to the manage step, where makeLink either sets the username or exports an invite
 * link. The manage buttons copy the link, invite members, open the channel or show its info. Model
 * is immutable, and With copies it with overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;
using Peer = Messenger.Shared.SystemTypes.Peer;

namespace Messenger
{
    /// <summary>
    /// New channel: name and description (CreateChannel), then public with a link (checked with
    /// channels.checkUsername) or private (ChangeChannelType); Create sends channels.createChannel,
    /// then sets the username or exports the invite link, and ManageChannel shows the link.
    /// </summary>
    public static partial class CreateChannelPage
    {
        public const string Tag = "CreateChannelPage";

        /// <summary>
        /// Put before the username to form a public channel's link once updateUsername succeeds.
        /// </summary>
        public const string PublicLinkPrefix = "t.me/";

        /// <summary>
        /// Chooses the form the view shows. Tags are 0, 1 and 3; only ManageChannel carries the
        /// created channel, and the other two are single shared instances.
        /// </summary>
        public sealed class Steps
        {
            public readonly int Tag;
            public readonly InputChannel item;
            Steps(int tag, InputChannel item) { Tag = tag; this.item = item; }
            public static Steps CreateChannel { get; } = new Steps(0, null);
            public static Steps ChangeChannelType { get; } = new Steps(3, null);
            public static Steps NewManageChannel(InputChannel channel) => new Steps(1, channel);
            public bool IsCreateChannel => Tag == 0;
            public bool IsManageChannel => Tag == 1;
            public bool IsChangeChannelType => Tag == 3;
        }

        /// <summary>
        /// Channel visibility with a localized title, read when the static instances are built.
        /// Equality is by Tag, so compare with Equals rather than ==.
        /// </summary>
        public sealed class Type
        {
            public readonly int Tag;
            readonly string title;
            Type(int tag, string title) { Tag = tag; this.title = title; }
            public static Type Private { get; } = new Type(0, Localization.Resources.CreateChannelPage_Private);
            public static Type Public { get; } = new Type(1, Localization.Resources.CreateChannelPage_Public);
            public string Title => title;
            public override bool Equals(object obj) => obj is Type t && t.Tag == Tag;
            public override int GetHashCode() => Tag;
        }

        /// <summary>A link's state: created (Url is the link), being created, or neither (Url is the error text).</summary>
        public sealed class Link
        {
            public readonly bool IsCreated;
            public readonly string Url;
            public readonly bool IsCreating;
            public Link(bool isCreated, string url, bool isCreating) { IsCreated = isCreated; Url = url; IsCreating = isCreating; }
            /// <summary>
            /// All flags false and an empty Url: nothing created, nothing pending and no error to
            /// show.
            /// </summary>
            public static Link Empty { get; } = new Link(false, "", false);
        }

        public sealed class LinkState
        {
            public readonly bool err;
            public readonly string error_message;
            public readonly bool create_link;
            public LinkState(bool err, string errorMessage, bool createLink) { this.err = err; error_message = errorMessage; create_link = createLink; }
        }

        public sealed class ChannelState
        {
            public readonly bool CreatingChannel;
            public ChannelState(bool creatingChannel) { CreatingChannel = creatingChannel; }
        }

        public sealed class ChannelDraft
        {
            public readonly string Link;
            public ChannelDraft(string link) { Link = link; }
        }

        public sealed class Model
        {
            public readonly Steps Step;
            public readonly string ChannelName;
            public readonly string Description;
            public readonly Type ChannelType;
            public readonly string Username;
            public readonly Link LinkStatus;
            public readonly Link ChannelLink;
            public readonly InputChannel CreatedChannel;
            public readonly ChannelState State;
            public readonly bool IsBusy;

            public Model(Steps step, string channelName, string description, Type channelType, string username, Link linkStatus, Link channelLink,
                InputChannel createdChannel, ChannelState state, bool isBusy)
            {
                Step = step; ChannelName = channelName; Description = description; ChannelType = channelType; Username = username;
                LinkStatus = linkStatus; ChannelLink = channelLink; CreatedChannel = createdChannel; State = state; IsBusy = isBusy;
            }

            public string LinkPrefix => PublicLinkPrefix;
            public string InfoTitle => Localization.Resources.CreateChannelPage_ChannelType;
            public Type SelectedInfo => ChannelType;
            public ChannelDraft CreateChannelModel => new ChannelDraft(Username);
            /// <summary>
            /// err is true only when the link is neither created nor being created and Url is
            /// non-empty, which means Url holds error text. For example, after Failed it is true
            /// with the error message.
            /// </summary>
            public LinkState link_state => new LinkState(!ChannelLink.IsCreated && !ChannelLink.IsCreating && ChannelLink.Url.Length > 0, ChannelLink.Url, ChannelLink.IsCreating);

            /// <summary>
            /// A null argument keeps the current value, so With cannot set a field to null; busy is
            /// a bool? so that a missing argument can be told apart.
            /// </summary>
            internal Model With(Steps step = null, string channelName = null, string description = null, Type channelType = null, string username = null,
                Link linkStatus = null, Link channelLink = null, InputChannel createdChannel = null, ChannelState state = null, bool? busy = null) =>
                new Model(step ?? Step, channelName ?? ChannelName, description ?? Description, channelType ?? ChannelType, username ?? Username,
                    linkStatus ?? LinkStatus, channelLink ?? ChannelLink, createdChannel ?? CreatedChannel, state ?? State, busy ?? IsBusy);
        }

        public abstract class Message
        {
            public sealed class ChangeStep : Message { public readonly Steps item; public ChangeStep(Steps item) { this.item = item; } }
            public sealed class SetChannelName : Message { public readonly string item; public SetChannelName(string item) { this.item = item; } }
            public sealed class SetDescription : Message { public readonly string item; public SetDescription(string item) { this.item = item; } }
            public sealed class SetType : Message { public readonly Type item; public SetType(Type item) { this.item = item; } }
            public sealed class SetUsername : Message { public readonly string item; public SetUsername(string item) { this.item = item; } }
            public sealed class UsernameChecked : Message
            {
                public readonly string username; public readonly bool available; public readonly string text;
                public UsernameChecked(string username, bool available, string text) { this.username = username; this.available = available; this.text = text; }
            }
            public sealed class Created : Message { public readonly InputChannel item; public Created(InputChannel item) { this.item = item; } }
            public sealed class LinkCreated : Message { public readonly Link item; public LinkCreated(Link item) { this.item = item; } }
            public sealed class Failed : Message { }
            public sealed class Copied : Message { }
            public sealed class OpenChannel : Message { }
            public sealed class OpenInfo : Message { }
            /// <summary>
            /// The three parameterless messages are separate Simple instances compared by reference
            /// in update; the other cases are matched by type.
            /// </summary>
            sealed class Simple : Message { }
            public static Message Return { get; } = new Simple();
            public static Message CreateChannel { get; } = new Simple();
            public static Message SaveManageChannel { get; } = new Simple();
            public static Message NewChangeStep(Steps item) => new ChangeStep(item);
            public static Message NewSetChannelName(string item) => new SetChannelName(item);
        }

        /// <summary>
        /// Builds a new model on each read: create step, private type, empty texts and links,
        /// nothing created and nothing in progress.
        /// </summary>
        public static Model empty => new Model(Steps.CreateChannel, "", "", Type.Private, "", Link.Empty, Link.Empty, null, new ChannelState(false), false);

        /// <summary>
        /// For example, a public channel whose username "abc" was checked as free can be saved,
        /// while a public one mid-check, with IsCreated false, cannot.
        /// </summary>
        internal static class Helper
        {
            /// <summary>A public channel needs a free username; a private one can always be saved.</summary>
            internal static bool canSaveSettingsChannel(Model model) =>
                !model.ChannelType.Equals(Type.Public) || (model.LinkStatus.IsCreated && model.Username.Length > 0);
        }

        /// <summary>The username being checked (read when the check runs, so the latest text is used).</summary>
        internal sealed class UsernameCheckStart : FSharpFunc<Unit, FSharpAsync<string>>
        {
            /// <summary>
            /// Public and settable; the username is read from it only when Invoke runs.
            /// </summary>
            public Model model;
            internal UsernameCheckStart(Model model) { this.model = model; }
            public override FSharpAsync<string> Invoke(Unit unitVar) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(model.Username);
        }

        /// <summary>Checks the username with the server and answers UsernameChecked.</summary>
        internal sealed class UsernameCheckBinder : FSharpFunc<string, FSharpAsync<Message>>
        {
            public override FSharpAsync<Message> Invoke(string username)
            {
                // The request and the username go to UsernameCheckAsync, and its (available, text)
                // pair is wrapped into UsernameChecked together with the username that was
                // checked.
                var request = MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current,
                    MtProto.Client.Api.Channels.checkUsername(InputChannel.InputChannelEmpty, username));
                FSharpAsync<Tuple<bool, string>> check = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new UsernameCheckAsync(username, request));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(check, FuncConvert.FromFunc<Tuple<bool, string>, FSharpAsync<Message>>(r =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Message>(new Message.UsernameChecked(username, r.Item1, r.Item2))));
            }
        }

        /// <summary>The new channel among the chats of createChannel's answer.</summary>
        static InputChannel createdChannel(Updates updates)
        {
            // Only UpdatesEntry and UpdatesCombined carry chats here; any other answer is treated
            // as having none.
            Chat[] chats = updates is Updates.UpdatesEntry e ? e.Item.Chats : updates is Updates.UpdatesCombined c ? c.Item.Chats : new Chat[0];
            Chat.Channel channel = chats.OfType<Chat.Channel>().FirstOrDefault();
            // A missing access hash becomes 0. When no Channel is among the chats the result is
            // null, which the create command turns into Failed.
            return channel == null ? null : PageRequests.inputChannel(channel.Item.Id, OptionModule.DefaultValue(0L, channel.Item.AccessHash));
        }

        static FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> makeLink(Model model, InputChannel channel)
        {
            // The channel comes from createdChannel, which builds it through
            // PageRequests.inputChannel as an InputChannelEntry, so the cast holds.
            var entry = ((InputChannel.InputChannelEntry)channel).Item;
            // Public: set the username, where success needs both an Ok answer and a true Bool, and
            // the link is the prefix plus the username. Private: export an invite for the same
            // channel as a peer, and the link is the one the server returns. Any other outcome
            // becomes the link error text.
            if (model.ChannelType.Equals(Type.Public))
                return PageRequests.run<Bool, Message>(MtProto.Client.Api.Channels.updateUsername(channel, model.Username),
                    r => new Message.LinkCreated(r.IsOk && Bool.toBoolean(r.ResultValue)
                        ? new Link(true, PublicLinkPrefix + model.Username, false) : new Link(false, Localization.Resources.CreateChannelPage_CreateLinkError, false)));
            return PageRequests.run<ExportedChatInvite, Message>(
                MtProto.Client.Api.Messages.exportChatInvite(InputPeer.NewInputPeerChannel(new InputPeerChannel(entry.ChannelId, entry.AccessHash))),
                r => new Message.LinkCreated(r.IsOk && r.ResultValue is ExportedChatInvite.ChatInviteExported x
                    ? new Link(true, x.Item.Link, false) : new Link(false, Localization.Resources.CreateChannelPage_CreateLinkError, false)));
        }

        /// <summary>
        /// Resolves every user to an InputUser in parallel, then invites them all in one request.
        /// An Ok answer goes to handleUpdates and an error is dropped, so the async completes
        /// either way.
        /// </summary>
        static FSharpAsync<Unit> inviteMembers(InputChannel channel, IEnumerable<UserEntry> users) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(FSharpAsync.Parallel(users.Select(u => Messenger.Shared.InputUser.fromUserIdAsync(u.Id)).ToList()),
                FuncConvert.FromFunc<InputUser[], FSharpAsync<Unit>>(inputUsers =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                        MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current, MtProto.Client.Api.Channels.inviteToChannel(channel, inputUsers)),
                        FuncConvert.FromFunc<FSharpResult<Updates, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>>(r =>
                        {
                            if (r.IsOk) Update.handleUpdates(r.ResultValue);
                            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                        }))));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            switch (msg)
            {
                case Message.ChangeStep step:
                    return Tuple.Create(model.With(step: step.item), none, NavigationMessage.NoOp);
                case Message.SetChannelName m:
                    return Tuple.Create(model.With(channelName: m.item ?? ""), none, NavigationMessage.NoOp);
                case Message.SetDescription m:
                    return Tuple.Create(model.With(description: m.item ?? ""), none, NavigationMessage.NoOp);
                case Message.SetType m:
                    return Tuple.Create(model.With(channelType: m.item), none, NavigationMessage.NoOp);
                case Message.SetUsername m:
                    // The link status is marked as checking at once, so the view shows the
                    // checking text while the request runs.
                    var checking = model.With(username: m.item ?? "", linkStatus: new Link(false, "", true));
                    return Tuple.Create(checking, Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new UsernameCheckWorkflow(checking))), NavigationMessage.NoOp);
                // Answers for an older username are dropped: after typing ab then abc, a late
                // answer for ab no longer matches and falls through to the unchanged-model return.
                case Message.UsernameChecked m when m.username == model.Username:
                    return Tuple.Create(model.With(linkStatus: new Link(m.available, m.text, false)), none, NavigationMessage.NoOp);
                case Message.Created m:
                    // Moves to the manage step, clears busy and marks the link as being created
                    // before makeLink's request answers.
                    var created = model.With(step: Steps.NewManageChannel(m.item), createdChannel: m.item, state: new ChannelState(false), channelLink: new Link(false, "", true), busy: false);
                    return Tuple.Create(created, makeLink(created, m.item), NavigationMessage.NoOp);
                case Message.LinkCreated m:
                    return Tuple.Create(model.With(channelLink: m.item), none, NavigationMessage.NoOp);
                case Message.Failed _:
                    // The error text is kept in ChannelLink.Url, and the create form shows it in
                    // red because the link is not created.
                    return Tuple.Create(model.With(state: new ChannelState(false), channelLink: new Link(false, Localization.Resources.CreateChannelPage_Error, false), busy: false), none, NavigationMessage.NoOp);
                case Message.Copied _:
                    // The clipboard write is started but not awaited, and only when the link
                    // exists.
                    if (model.ChannelLink.IsCreated) global::Xamarin.Essentials.Clipboard.SetTextAsync(model.ChannelLink.Url);
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
            // A blank name, or a create already in progress, ignores the message, so repeated taps
            // send one request. Name and description are sent trimmed; the username is set later
            // by makeLink.
            if (msg == Message.CreateChannel && model.ChannelName.Trim().Length > 0 && !model.State.CreatingChannel)
                return Tuple.Create(model.With(state: new ChannelState(true), busy: true), PageRequests.run<Updates, Message>(
                    MtProto.Client.Api.Channels.createChannel(true, false, model.ChannelName.Trim(), model.Description.Trim(), null, null),
                    r => r.IsOk && createdChannel(r.ResultValue) != null ? new Message.Created(createdChannel(r.ResultValue)) : (Message)new Message.Failed()),
                    NavigationMessage.NoOp);
            if (msg is Message.OpenChannel && model.CreatedChannel != null)
            {
                // The int id is widened through uint so a negative value does not sign-extend,
                // then ORed with Peer.ChannelFlag to form the peer id.
                NotificationActions.tryOpenChat(null, (long)(uint)((InputChannel.InputChannelEntry)model.CreatedChannel).Item.ChannelId | Peer.ChannelFlag);
                return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
            if (msg is Message.OpenInfo && model.CreatedChannel != null)
            {
                var created = ((InputChannel.InputChannelEntry)model.CreatedChannel).Item;
                // The link is passed only once it is created; otherwise the null option, None, is
                // passed.
                return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewChannelInfo(created.ChannelId, created.AccessHash, model.ChannelName,
                    model.ChannelLink.IsCreated ? FSharpOption<string>.Some(model.ChannelLink.Url) : null)));
            }
            // Adding members: the picker's chosen users are invited with channels.inviteToChannel.
            if (msg == Message.SaveManageChannel && model.CreatedChannel != null)
                return Tuple.Create(model, none, NavigationMessage.NewShowHoverPage(HoverPage.NewSelectUsers(new Dictionary<int, UserEntry>(),
                    FuncConvert.FromFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>>(users => inviteMembers(model.CreatedChannel, users)))));
            // From the type step, Return goes back to the create form without navigation; from any
            // other step it pops the page.
            if (msg == Message.Return)
                return Tuple.Create(model.Step.IsChangeChannelType ? model.With(step: Steps.CreateChannel) : model, none,
                    model.Step.IsChangeChannelType ? NavigationMessage.NoOp : NavigationMessage.Pop);
            return Tuple.Create(model, none, NavigationMessage.NoOp);
        }

        static ViewElement button(string text, Action tap) => View.Button(text: text, command: tap);

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            var rows = new List<ViewElement>();
            // The step picks one of three forms; ManageChannel takes the last branch.
            if (model.Step.IsCreateChannel)
            {
                rows.Add(PageRequests.entry(model.ChannelName, Localization.Resources.CreateChannelPage_PlaceName, t => dispatch.Invoke(Message.NewSetChannelName(t))));
                rows.Add(PageRequests.entry(model.Description, Localization.Resources.CreateChannelPage_PlaceDescription, t => dispatch.Invoke(new Message.SetDescription(t))));
                rows.Add(View.Label(text: model.InfoTitle + ": " + model.SelectedInfo.Title, padding: new Thickness(16, 8),
                    gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(Message.NewChangeStep(Steps.ChangeChannelType))) }));
                // The tap does nothing until canSaveSettingsChannel passes, so a public channel
                // first needs an available username. The button text switches while the create is
                // in progress.
                rows.Add(button(model.State.CreatingChannel ? Localization.Resources.CreateChannelPage_Creating : Localization.Resources.CreateChannelPage_CreateButtonAndroid,
                    () => { if (Helper.canSaveSettingsChannel(model)) dispatch.Invoke(Message.CreateChannel); }));
                // Shows the error text left by Failed.
                if (model.ChannelLink.Url.Length > 0 && !model.ChannelLink.IsCreated)
                    rows.Add(View.Label(text: model.ChannelLink.Url, textColor: Color.Red));
            }
            else if (model.Step.IsChangeChannelType)
            {
                // The selected type is marked with (x); tapping one sets the type and stays on
                // this step.
                rows.Add(button((model.ChannelType.Equals(Type.Public) ? "(x) " : "( ) ") + Type.Public.Title, () => dispatch.Invoke(new Message.SetType(Type.Public))));
                rows.Add(button((model.ChannelType.Equals(Type.Private) ? "(x) " : "( ) ") + Type.Private.Title, () => dispatch.Invoke(new Message.SetType(Type.Private))));
                if (model.ChannelType.Equals(Type.Public))
                {
                    rows.Add(View.Label(text: Localization.Resources.CreateChannelPage_ChannelLink + " " + model.LinkPrefix));
                    rows.Add(PageRequests.entry(model.Username, Localization.Resources.CreateChannelPage_PlaceLink, t => dispatch.Invoke(new Message.SetUsername(t))));
                    // Shows the checking text while IsCreating, else the server's text, in green
                    // when available and red otherwise.
                    rows.Add(View.Label(text: model.LinkStatus.IsCreating ? Localization.Resources.CreateChannelPage_Checking : model.LinkStatus.Url,
                        textColor: model.LinkStatus.IsCreated ? Color.Green : Color.Red));
                }
                rows.Add(button(Localization.Resources.CreateChannelPage_BackButtonAndroid, () => dispatch.Invoke(Message.Return)));
            }
            else
            {
                rows.Add(View.Label(text: model.ChannelName, fontAttributes: FontAttributes.Bold));
                // Shows the created link, the creating text while the request runs, or the error
                // text from makeLink.
                rows.Add(View.Label(text: model.ChannelLink.IsCreated ? model.ChannelLink.Url
                    : model.ChannelLink.IsCreating ? Localization.Resources.CreateChannelPage_Creating : model.ChannelLink.Url));
                if (model.ChannelLink.IsCreated)
                    rows.Add(button(Localization.Resources.CreateChannelPage_CopyLink,
                        () => dispatch.Invoke(new Message.Copied())));
                // Add members goes through SaveManageChannel, which opens the user picker and
                // invites the chosen users.
                rows.Add(button("Add members", () => dispatch.Invoke(Message.SaveManageChannel)));
                rows.Add(button("Open channel", () => dispatch.Invoke(new Message.OpenChannel())));
                rows.Add(button("Channel info", () => dispatch.Invoke(new Message.OpenInfo())));
            }
            return View.ScrollView(View.StackLayout(children: rows, padding: new Thickness(16)));
        }
    }
}
