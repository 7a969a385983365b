/*
 * Parses invite links, checks them with the server and runs the join overlay as an Elmish-style
 * page. inviteHash pulls the hash out of pasted text; openLink checks it and either shows this
 * page as a hover page or opens a chat already joined. The hover page's callback opens the new
 * chat by its peer id. Inside the page, update and view cycle through an immutable Model. Join
 * starts the import, whose result comes back as Joined or Failed; Joined fires OnJoined and closes
 * the overlay.
 */
using System;
using System.Linq;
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
    /// Join a channel or group by its invite link: shows the invite's title and members count; Join
    /// imports the invite (messages.importChatInvite) and hands the joined chat's peer id to onJoined.
    /// </summary>
    public static class JoinChannelPage
    {
        /// <summary>
        /// Immutable; update builds a new Model for each state change.
        /// </summary>
        public sealed class Model
        {
            public readonly ChatInviteEntry Invite;
            public readonly string Hash;
            public readonly FSharpFunc<long, Unit> OnJoined;
            /// <summary>
            /// True while an import request is pending; update uses it to ignore a repeated Join.
            /// </summary>
            public readonly bool Joining;
            /// <summary>
            /// Shows the error label; cleared again when Join is retried.
            /// </summary>
            public readonly bool Failed;

            public Model(ChatInviteEntry invite, string hash, FSharpFunc<long, Unit> onJoined, bool joining, bool failed)
            {
                Invite = invite; Hash = hash; OnJoined = onJoined; Joining = joining; Failed = failed;
            }
        }

        public abstract class Message
        {
            public sealed class Join : Message { }
            public sealed class Joined : Message { public readonly long peerId; public Joined(long peerId) { this.peerId = peerId; } }
            public sealed class Failed : Message { }
            public sealed class Close : Message { }
        }

        /// <summary>
        /// A freshly opened page is neither joining nor failed.
        /// </summary>
        public static Model empty(ChatInviteEntry invite, string hash, FSharpFunc<long, Unit> onJoined) => new Model(invite, hash, onJoined, false, false);

        /// <summary>The invite hash of a link such as https://t.me/joinchat/HASH, +HASH or t.me/NAME; null when text is no invite link.</summary>
        public static string inviteHash(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            text = text.Trim();
            // Case-insensitive, so "JoinChat/" also matches; any text before it, such as the
            // scheme and host, is skipped.
            int i = text.IndexOf("joinchat/", StringComparison.OrdinalIgnoreCase);
            string hash = i >= 0 ? text.Substring(i + "joinchat/".Length) : text.StartsWith("+") ? text.Substring(1) : text.Contains("/+") ? text.Substring(text.IndexOf("/+") + 2)
                // A public channel's link (t.me/NAME or the server's link prefix and NAME): the server takes the name as its invite.
                : text.StartsWith(CreateChannelPage.PublicLinkPrefix, StringComparison.OrdinalIgnoreCase) || text.Contains("://") ? text.TrimEnd('/').Substring(text.TrimEnd('/').LastIndexOf('/') + 1) : null;
            // A link ending right after the marker, such as "joinchat/", leaves an empty hash and
            // returns null.
            return string.IsNullOrEmpty(hash) ? null : hash.TrimEnd('/');
        }

        /// <summary>
        /// Checks an invite (messages.checkChatInvite): a chat not joined yet opens this page as an overlay; one
        /// already joined opens its chat. The answer is the navigation to do (NoOp when the link is unknown).
        /// </summary>
        public static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> openLink<TMsg>(string hash, Func<NavigationMessage, TMsg> toMsg) =>
            PageRequests.run<ChatInvite, TMsg>(MtProto.Client.Api.Messages.checkChatInvite(hash), r =>
            {
                // The callback stored in the hover page opens the chat once the join reports its
                // peer id.
                if (r.IsOk && r.ResultValue is ChatInvite.ChatInviteEntry entry)
                    return toMsg(NavigationMessage.NewShowHoverPage(HoverPage.NewJoinChannel(Tuple.Create(entry.Item, hash,
                        FuncConvert.FromAction<long>(peerId => NotificationActions.tryOpenChat(null, peerId))))));
                if (r.IsOk && r.ResultValue is ChatInvite.ChatInviteAlready already)
                {
                    var chat = already.Item.Chat;
                    // Casting the id through uint stops a negative Id from filling the upper 32
                    // bits with ones before the flag is ORed in.
                    long peerId = chat is Chat.Channel ch ? (long)(uint)ch.Item.Id | Peer.ChannelFlag : chat is Chat.ChatEntry ce ? (long)(uint)ce.Item.Id | Peer.ChatFlag : 0L;
                    // A chat of any other kind leaves peerId at 0, and nothing is opened.
                    if (peerId != 0L) NotificationActions.tryOpenChat(null, peerId);
                }
                // Already-joined and failed checks both leave navigation unchanged; the chat, if
                // any, was opened directly above.
                return toMsg(NavigationMessage.NoOp);
            });

        /// <summary>The peer id of the first chat or channel an Updates answer carries.</summary>
        internal static long joinedPeer(Updates updates)
        {
            // Any other Updates shape carries no chats here and yields 0.
            Chat[] chats = updates is Updates.UpdatesEntry e ? e.Item.Chats : updates is Updates.UpdatesCombined c ? c.Item.Chats : new Chat[0];
            foreach (Chat chat in chats)
            {
                if (chat is Chat.Channel ch) return (long)(uint)ch.Item.Id | Peer.ChannelFlag;
                if (chat is Chat.ChatEntry ce) return (long)(uint)ce.Item.Id | Peer.ChatFlag;
            }
            return 0L;
        }

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            switch (msg)
            {
                // While Joining, a further Join falls to the default branch, so only one import
                // request is in flight.
                case Message.Join _ when !model.Joining:
                    return Tuple.Create(new Model(model.Invite, model.Hash, model.OnJoined, true, false),
                        PageRequests.run<Updates, Message>(MtProto.Client.Api.Messages.importChatInvite(model.Hash),
                            r => r.IsOk ? new Message.Joined(joinedPeer(r.ResultValue)) : (Message)new Message.Failed()), NavigationMessage.NoOp);
                case Message.Joined joined:
                    // With a null callback the page still closes.
                    model.OnJoined?.Invoke(joined.peerId);
                    return Tuple.Create(model, none, NavigationMessage.CloseHoverPage);
                case Message.Failed _:
                    // Resetting Joining lets the user press Join again after an error.
                    return Tuple.Create(new Model(model.Invite, model.Hash, model.OnJoined, false, true), none, NavigationMessage.NoOp);
                case Message.Close _:
                    return Tuple.Create(model, none, NavigationMessage.CloseHoverPage);
                default:
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            View.StackLayout(padding: new Thickness(16), backgroundColor: Color.White, children: new[]
            {
                View.Label(text: model.Invite.Title, fontAttributes: FontAttributes.Bold),
                View.Label(text: string.Format(Localization.Resources.CommunicationProfileHelper_Members, model.Invite.ParticipantsCount), textColor: Colors.darkGray),
                View.Label(text: Localization.Resources.CreateChannelPage_Error, textColor: Color.Red, isVisible: model.Failed),
                View.Button(text: "Join", command: () => dispatch.Invoke(new Message.Join())),
                View.Button(text: Localization.Resources.ChannelInfoPage_CancelButton, command: () => dispatch.Invoke(new Message.Close())),
            });
    }
}
