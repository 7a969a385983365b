/*
 * Runs a channel's info page in the model, update and view style. init builds a model from what
 * the caller already knows, update turns each message into a new model plus commands and a
 * navigation message, and view renders the model as a stack of labels and a button. Load starts
 * two server requests side by side, one for the full channel and one for its participants, and
 * their answers come back as Loaded, MembersLoaded or Failed, each filling in only its own fields.
 * Leave sends the leave request, and once it succeeds Left pops navigation back to the root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using static MtProto.Client.Client;
using View = Fabulous.XamarinForms.View;
using ChatFullResult = MtProto.Api.Scheme.Messages.ChatFull;

namespace Messenger
{
    /// <summary>
    /// A channel's info: title, description, members count and the link (public username or the
    /// exported invite link), read with channels.getFullChannel.
    /// </summary>
    public static partial class ChannelInfoPage
    {
        /// <summary>
        /// Immutable: every change in update builds a new Model, copying each field it does not
        /// replace.
        /// </summary>
        public sealed class Model
        {
            /// <summary>
            /// ChannelId and AccessHash together build the input channel for every server request
            /// made from this page.
            /// </summary>
            public readonly int ChannelId;
            public readonly long AccessHash;
            public readonly string Title;
            /// <summary>
            /// Starts as an empty string from init and is replaced by the server's about text when
            /// Loaded is handled.
            /// </summary>
            public readonly string About;
            /// <summary>
            /// Null (None) while no link is known. Loaded keeps an existing value and only fills it
            /// in from the exported invite when it is still None.
            /// </summary>
            public readonly FSharpOption<string> Link;
            /// <summary>
            /// Null until Loaded arrives, and view shows an empty members row meanwhile.
            /// </summary>
            public readonly FSharpOption<int> MembersCount;
            /// <summary>
            /// Full names of the participants. The list is empty from init until MembersLoaded
            /// replaces it.
            /// </summary>
            public readonly FSharpList<string> Members;

            public Model(int channelId, long accessHash, string title, string about, FSharpOption<string> link, FSharpOption<int> membersCount, FSharpList<string> members)
            {
                ChannelId = channelId; AccessHash = accessHash; Title = title; About = about; Link = link; MembersCount = membersCount; Members = members;
            }
        }

        /// <summary>
        /// Load starts the requests. Loaded, MembersLoaded, Failed and Left carry request results,
        /// and CopyLink and Leave come from taps in view.
        /// </summary>
        public abstract class Message
        {
            public sealed class Load : Message { }
            /// <summary>
            /// update acts on this only when FullChat is a ChannelFull; any other full-chat kind
            /// falls to the default case and leaves the model as it was.
            /// </summary>
            public sealed class Loaded : Message { public readonly ChatFullResult item; public Loaded(ChatFullResult item) { this.item = item; } }
            public sealed class CopyLink : Message { }
            public sealed class MembersLoaded : Message { public readonly FSharpList<string> item; public MembersLoaded(FSharpList<string> item) { this.item = item; } }
            /// <summary>
            /// Has no case of its own in update, so it reaches the default branch: the model stays
            /// unchanged and nothing navigates.
            /// </summary>
            public sealed class Failed : Message { }
            public sealed class Leave : Message { }
            public sealed class Left : Message { }
        }

        /// <summary>The model of a channel known by id, title and (when public) username.</summary>
        public static Model init(int channelId, long accessHash, string title, FSharpOption<string> username) =>
            new Model(channelId, accessHash, title, "", username, null, FSharpList<string>.Empty);

        /// <summary>
        /// Returns the new model, the commands to run and a navigation message. Only Left yields
        /// something other than NoOp.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            switch (msg)
            {
                // The two commands are appended into one list and run independently, so their
                // answers can arrive in either order. That is why the Loaded and MembersLoaded
                // cases each copy the other's fields from the current model.
                case Message.Load _:
                    // Built once and shared by both requests.
                    var channel = PageRequests.inputChannel(model.ChannelId, model.AccessHash);
                    return Tuple.Create(model, ListModule.Append(
                        PageRequests.run<ChatFullResult, Message>(MtProto.Client.Api.Channels.getFullChannel(channel),
                            r => r.IsOk ? new Message.Loaded(r.ResultValue) : (Message)new Message.Failed()),
                        PageRequests.run<MtProto.Api.Scheme.Channels.ChannelParticipants, Message>(
                            MtProto.Client.Api.Channels.getParticipantsRaw(new MtProto.Api.Scheme.Params.Channels_GetParticipants(channel, new ChannelParticipantsFilter(), 0, 200, 0)),
                            r => r.IsOk && r.ResultValue is MtProto.Api.Scheme.Channels.ChannelParticipants.ChannelParticipantsEntry e
                                ? new Message.MembersLoaded(ListModule.OfSeq(e.Item.Users.OfType<MtProto.Api.Scheme.Common.User.UserEntry>()
                                    .Select(u => Messenger.Shared.Storage.Types.PeerData.OfUserEntry(u.Item).Title.Fullname)))
                                : (Message)new Message.Failed())), NavigationMessage.NoOp);
                // Replaces only Members and copies everything else, so About, Link and
                // MembersCount from an earlier Loaded are kept.
                case Message.MembersLoaded members:
                    return Tuple.Create(new Model(model.ChannelId, model.AccessHash, model.Title, model.About, model.Link, model.MembersCount, members.item),
                        Cmd.none<Message>(), NavigationMessage.NoOp);
                // FSharpOption None is null, so ?? keeps a known link. Example: a page opened with
                // username Some("x") keeps "x" even when the channel has an exported invite. A
                // page opened with None gets the invite's link when ExportedInvite is
                // ChatInviteExported, and otherwise stays None.
                case Message.Loaded loaded when loaded.item.FullChat is ChatFull.ChannelFull full:
                    FSharpOption<string> link = model.Link ?? (full.Item.ExportedInvite is ExportedChatInvite.ChatInviteExported invite
                        ? FSharpOption<string>.Some(invite.Item.Link) : null);
                    // The title stays the one given to init; only About, Link and the participants
                    // count come from the server.
                    return Tuple.Create(new Model(model.ChannelId, model.AccessHash, model.Title, full.Item.About, link, full.Item.ParticipantsCount, model.Members),
                        Cmd.none<Message>(), NavigationMessage.NoOp);
                // The model is unchanged here. Left or Failed arrives when the request completes.
                case Message.Leave _:
                    // channels.leaveChannel; its updates take the channel out of the chats list.
                    return Tuple.Create(model, PageRequests.run<Updates, Message>(MtProto.Client.Api.Channels.leaveChannel(PageRequests.inputChannel(model.ChannelId, model.AccessHash)),
                        r => r.IsOk ? new Message.Left() : (Message)new Message.Failed()), NavigationMessage.NoOp);
                // Navigation happens only after the server confirmed the leave; a failed request
                // gives Failed and the page stays.
                case Message.Left _:
                    return Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.PopToRoot);
                // When Link is None, nothing is copied. The model never changes.
                case Message.CopyLink _:
                    if (model.Link != null)
                        global::Xamarin.Essentials.Clipboard.SetTextAsync(model.Link.Value);
                    return Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.NoOp);
                // Reached by Failed and by a Loaded whose FullChat is not a ChannelFull.
                default:
                    return Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// Rows in order: title, about, members count, one row per member name, the link when
        /// known, then the leave button.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // The members count row is always present; its text is empty until MembersCount is
            // known.
            var rows = new List<ViewElement>
            {
                View.Label(text: model.Title, fontAttributes: FontAttributes.Bold, padding: new Thickness(16, 8)),
                View.Label(text: model.About, padding: new Thickness(16, 4)),
                View.Label(text: model.MembersCount == null ? "" : string.Format(Localization.Resources.CommunicationProfileHelper_Members, model.MembersCount.Value),
                    padding: new Thickness(16, 4)),
            };
            // Member rows are indented 32 against the other rows' 16 and shown in dark gray.
            foreach (string member in model.Members)
                rows.Add(View.Label(text: member, padding: new Thickness(32, 2), textColor: Colors.darkGray));
            // Only a known link gets a row, and tapping it dispatches CopyLink.
            if (model.Link != null)
                rows.Add(View.Label(text: model.Link.Value, textColor: Colors.hyperlink, padding: new Thickness(16, 4),
                    gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(new Message.CopyLink())) }));
            // The button is shown in every state, before or after loading.
            rows.Add(View.Button(text: "Leave channel", command: () => dispatch.Invoke(new Message.Leave())));
            return View.StackLayout(children: rows);
        }

        internal static partial class Views
        {
            /// <summary>
            /// Each creator returns a fresh control of its type whenever it is invoked with unit.
            /// </summary>
            internal sealed class IconLabelCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit u) => new Label(); }
            internal sealed class TitleLabelCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit u) => new Label(); }
            internal sealed class DetailLabelCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit u) => new Label(); }
            internal sealed class ContentViewCreator : FSharpFunc<Unit, ContentView> { public override ContentView Invoke(Unit u) => new ContentView(); }
            internal sealed class InfoStackLayoutCreator : FSharpFunc<Unit, StackLayout> { public override StackLayout Invoke(Unit u) => new StackLayout(); }
            internal sealed class TapGestureCreator : FSharpFunc<Unit, TapGestureRecognizer> { public override TapGestureRecognizer Invoke(Unit u) => new TapGestureRecognizer(); }

            /// <summary>
            /// Forwards the previous and current view descriptions and the target label to
            /// ViewBuilders.UpdateLabel, then returns null as the unit value.
            /// </summary>
            internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
            }
            /// <summary>
            /// Curried form: given only the previous description, it partially applies a
            /// LabelUpdater. The title and detail updaters below do the same.
            /// </summary>
            internal sealed class IconLabelUpdater : FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Label, Unit>>>
            {
                public override FSharpFunc<ViewElement, FSharpFunc<Label, Unit>> Invoke(FSharpValueOption<ViewElement> prev) => new LabelUpdater().Invoke(prev);
            }
            internal sealed class TitleLabelUpdater : FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Label, Unit>>>
            {
                public override FSharpFunc<ViewElement, FSharpFunc<Label, Unit>> Invoke(FSharpValueOption<ViewElement> prev) => new LabelUpdater().Invoke(prev);
            }
            internal sealed class DetailLabelUpdater : FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Label, Unit>>>
            {
                public override FSharpFunc<ViewElement, FSharpFunc<Label, Unit>> Invoke(FSharpValueOption<ViewElement> prev) => new LabelUpdater().Invoke(prev);
            }
            internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target) { ViewBuilders.UpdateContentView(prev, curr, target); return null; }
            }
            internal sealed class InfoStackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target) { ViewBuilders.UpdateStackLayout(prev, curr, target); return null; }
            }
            internal sealed class TapGestureUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) { ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null; }
            }

            /// <summary>
            /// Ignores attached properties entirely. The icon, title and detail label attachers and
            /// the tap gesture attacher inherit it unchanged.
            /// </summary>
            internal class NoAttached : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
            }
            internal sealed class IconLabelAttacher : NoAttached { }
            internal sealed class TitleLabelAttacher : NoAttached { }
            internal sealed class DetailLabelAttacher : NoAttached { }
            internal sealed class TapGestureAttacher : NoAttached { }
            /// <summary>
            /// Unlike NoAttached, this forwards the key, both descriptions and the target to
            /// ViewBuilders.UpdateViewAttachedProperties. The stack layout attacher below does the
            /// same.
            /// </summary>
            internal sealed class ContentViewAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target); return null; }
            }
            internal sealed class InfoStackLayoutAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target); return null; }
            }
        }
    }
}
