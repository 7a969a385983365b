/*
 * Shows a confirmation screen for leaving a group or channel and sends the leave request. The
 * outer update keeps the state as an F# option. Show installs a model, any other message is
 * ignored while there is none, and otherwise the inner update runs and its result is wrapped
 * again. Leave marks the model as leaving and sends the request; the reply becomes Left, which
 * pops to the root, or Failed, which shows the error and allows another try. Cancel pops at any
 * time.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;
using Peer = Messenger.Shared.SystemTypes.Peer;

namespace Messenger
{
    /// <summary>
    /// Leave a group (messages.deleteChatUser of oneself) or a channel (channels.leaveChannel); the
    /// answer's updates remove it from the chats list.
    /// </summary>
    public static class LeaveGroupPage
    {
        public sealed class Model
        {
            public readonly long PeerId;
            public readonly long AccessHash;
            public readonly string Title;
            /// <summary>
            /// Set while a request is pending, so further Leave messages are dropped until Left or
            /// Failed arrives.
            /// </summary>
            public readonly bool Leaving;
            /// <summary>
            /// Makes the error label visible; the next Leave clears it, because that step builds a
            /// model with failed set to false.
            /// </summary>
            public readonly bool Failed;

            public Model(long peerId, long accessHash, string title, bool leaving, bool failed)
            {
                PeerId = peerId; AccessHash = accessHash; Title = title; Leaving = leaving; Failed = failed;
            }
        }

        public abstract class Message
        {
            public sealed class Leave : Message { }
            public sealed class Left : Message { }
            public sealed class Failed : Message { }
            public sealed class Cancel : Message { }
            public sealed class Show : Message { public readonly Model item; public Show(Model item) { this.item = item; } }
        }

        /// <summary>
        /// A fresh model is neither leaving nor failed.
        /// </summary>
        public static Model init(long peerId, long accessHash, string title) => new Model(peerId, accessHash, title, false, false);

        /// <summary>
        /// Turns a null model into None (null) and any other model into Some, so the inner update's
        /// results fit the option-typed state.
        /// </summary>
        static Tuple<FSharpOption<Model>, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> some(
            Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> r) =>
            Tuple.Create(r.Item1 == null ? null : FSharpOption<Model>.Some(r.Item1), r.Item2, r.Item3);

        /// <summary>The page's state is an option: None until Show gives the group to leave.</summary>
        public static Tuple<FSharpOption<Model>, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, FSharpOption<Model> model) =>
            msg is Message.Show show ? some(Tuple.Create(show.item, Cmd.none<Message>(), NavigationMessage.NoOp))
            : model == null ? Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.NoOp)
            : some(update(msg, model.Value));

        /// <summary>
        /// Works on a model that is known to exist; the outer update calls it only after Show has
        /// supplied one.
        /// </summary>
        static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            switch (msg)
            {
                // The guard drops repeated taps while a request is in flight, so they reach
                // default and change nothing.
                case Message.Leave _ when !model.Leaving:
                    // If PeerId yields a channel id, the request is channels.leaveChannel with the
                    // stored access hash; otherwise the peer is treated as a basic group and the
                    // user removes itself by chat id.
                    FSharpOption<int> channelId = Peer.TryGetChannelId(model.PeerId);
                    var request = channelId != null
                        ? MtProto.Client.Api.Channels.leaveChannel(PageRequests.inputChannel(channelId.Value, model.AccessHash))
                        : MtProto.Client.Api.Messages.deleteChatUser(Peer.TryGetChatId(model.PeerId).Value, InputUser.InputUserSelf);
                    return Tuple.Create(new Model(model.PeerId, model.AccessHash, model.Title, true, false),
                        PageRequests.run<Updates, Message>(request, r => r.IsOk ? new Message.Left() : (Message)new Message.Failed()), NavigationMessage.NoOp);
                case Message.Left _:
                    // PopToRoot rather than Pop, so screens belonging to the group that was left
                    // are closed as well.
                    return Tuple.Create(model, none, NavigationMessage.PopToRoot);
                case Message.Failed _:
                    // Leaving is reset along with setting Failed, so the Leave button works again
                    // for a retry.
                    return Tuple.Create(new Model(model.PeerId, model.AccessHash, model.Title, false, true), none, NavigationMessage.NoOp);
                case Message.Cancel _:
                    // Cancel has no guard, so it pops even while a leave request is still pending.
                    return Tuple.Create(model, none, NavigationMessage.Pop);
                default:
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// With no model yet, the page shows an empty StackLayout.
        /// </summary>
        public static ViewElement view(FSharpOption<Model> model, FSharpFunc<Message, Unit> dispatch) =>
            model == null ? View.StackLayout() : view(model.Value, dispatch);

        /// <summary>
        /// Both buttons stay enabled; Leave pressed during a pending request is filtered out by
        /// update, not by the view.
        /// </summary>
        static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            View.StackLayout(padding: new Thickness(16), children: new[]
            {
                View.Label(text: Localization.Resources.CommunicationProfilePage_LeaveTitle, fontAttributes: FontAttributes.Bold),
                View.Label(text: model.Title),
                View.Label(text: Localization.Resources.CreateChannelPage_Error, textColor: Color.Red, isVisible: model.Failed),
                View.Button(text: Localization.Resources.ChatsInfoPage_LeaveGroup, command: () => dispatch.Invoke(new Message.Leave())),
                View.Button(text: Localization.Resources.ChannelInfoPage_CancelButton, command: () => dispatch.Invoke(new Message.Cancel())),
            });
    }
}
