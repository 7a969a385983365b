/*
 * Runs the "new message" page in update/view form: an immutable Model, Message cases, an update
 * that returns the new model, a command list and a navigation message, and a view that builds
 * tappable rows. When the scroll view is created it dispatches Load, which reads all contacts
 * asynchronously; the Loaded reply replaces Peers. Typing dispatches Search, which clears earlier
 * server results and, for text of three or more characters, queries the server. A Found reply is
 * applied only while its text still equals SearchText. The other messages either open a chat
 * directly or return navigation without changing the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatsInfoPage;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>
    /// New message: the contacts and the server's search results; a tap opens the chat with that
    /// user. Its first rows lead to a new group, a new channel and adding a contact.
    /// </summary>
    public static class CreateDialogPage
    {
        /// <summary>
        /// One listed user: its peer data and an optional online status.
        /// </summary>
        public sealed class CreateDialogPeer
        {
            public readonly PeerData Peer;
            public readonly FSharpOption<UserStatus> Status;
            public CreateDialogPeer(PeerData peer, FSharpOption<UserStatus> status) { Peer = peer; Status = status; }
            public static CreateDialogPeer ofUserEntry(UserEntry u) => new CreateDialogPeer(PeerData.OfUserEntry(u), u.Status);
        }

        public sealed class Model
        {
            public readonly FSharpList<CreateDialogPeer> Peers;
            /// <summary>
            /// Every update case copies this set unchanged, and view never reads it.
            /// </summary>
            public readonly FSharpSet<long> SelectedPeers;
            public readonly FSharpList<CreateDialogPeer> FoundPeers;
            public readonly string SearchText;
            public readonly SearchStatus Status;

            public Model(FSharpList<CreateDialogPeer> peers, FSharpSet<long> selectedPeers, FSharpList<CreateDialogPeer> foundPeers, string searchText, SearchStatus status)
            {
                Peers = peers; SelectedPeers = selectedPeers; FoundPeers = foundPeers; SearchText = searchText; Status = status;
            }
        }

        public abstract class Message
        {
            public sealed class Load : Message { }
            public sealed class Loaded : Message { public readonly FSharpList<CreateDialogPeer> item; public Loaded(FSharpList<CreateDialogPeer> item) { this.item = item; } }
            public sealed class Search : Message { public readonly string item; public Search(string item) { this.item = item; } }
            /// <summary>
            /// Carries the text it answers, so update can drop replies to an earlier search.
            /// </summary>
            public sealed class Found : Message { public readonly string text; public readonly FSharpList<CreateDialogPeer> item; public Found(string text, FSharpList<CreateDialogPeer> item) { this.text = text; this.item = item; } }
            public sealed class SelectPeer : Message { public readonly CreateDialogPeer item; public SelectPeer(CreateDialogPeer item) { this.item = item; } }
            public sealed class NewGroup : Message { }
            public sealed class NewChannel : Message { }
            public sealed class AddContact : Message { }
            public sealed class InviteFriends : Message { }
            public sealed class JoinLink : Message { public readonly string hash; public JoinLink(string hash) { this.hash = hash; } }
            public sealed class Navigate : Message { public readonly NavigationMessage item; public Navigate(NavigationMessage item) { this.item = item; } }
        }

        public static readonly FSharpList<CreateDialogPeer> DefaultPeers = FSharpList<CreateDialogPeer>.Empty;
        public static readonly FSharpSet<long> DefaultSelectedPeers = SetModule.Empty<long>();
        public static readonly FSharpList<CreateDialogPeer> DefaultFoundPeers = FSharpList<CreateDialogPeer>.Empty;
        public static readonly SearchStatus DefaultStatus = SearchStatus.Disabled;

        public static Model empty => global::App.Layout.SessionState.DefaultDialogModel;

        /// <summary>
        /// Binds the async work and returns f applied to its result, so any async value becomes an
        /// async Message that Cmd.ofAsyncMsg can dispatch.
        /// </summary>
        static FSharpAsync<Message> map<T>(FSharpAsync<T> work, Func<T, Message> f) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(work, FuncConvert.FromFunc<T, FSharpAsync<Message>>(x => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(f(x))));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            switch (msg)
            {
                // Leaves the model unchanged; Peers is filled only when the Loaded message comes
                // back.
                case Message.Load _:
                    return Tuple.Create(model, Cmd.ofAsyncMsg(map(Messenger.Shared.Storage.Contacts.getAllAsync(),
                        users => new Message.Loaded(ListModule.OfSeq(users.Select(CreateDialogPeer.ofUserEntry))))), NavigationMessage.NoOp);
                case Message.Loaded loaded:
                    return Tuple.Create(new Model(loaded.item, model.SelectedPeers, model.FoundPeers, model.SearchText, model.Status), none, NavigationMessage.NoOp);
                case Message.Search search:
                    // Clears FoundPeers so results for older text never show for the new text; the
                    // status is Disabled for empty text and Searching otherwise.
                    var searching = new Model(model.Peers, model.SelectedPeers, FSharpList<CreateDialogPeer>.Empty, search.item,
                        string.IsNullOrEmpty(search.item) ? SearchStatus.Disabled : SearchStatus.NewSearching(search.item));
                    // Text under three characters only filters contacts locally, e.g. "ab"; "abc"
                    // also asks the server for up to 50 users. view replaces null with "" before
                    // dispatching.
                    return Tuple.Create(searching, search.item.Length < 3 ? none : Cmd.ofAsyncMsg(map(Messenger.Shared.Contacts.searchUsers(search.item, 50, Messenger.Shared.Client.current),
                        users => new Message.Found(search.item, ListModule.OfSeq(users.Select(CreateDialogPeer.ofUserEntry))))), NavigationMessage.NoOp);
                // If the user types "abc" and then "abcd", the reply Found("abc") fails this
                // guard, falls to default and leaves the model as it is.
                case Message.Found found when found.text == model.SearchText:
                    return Tuple.Create(new Model(model.Peers, model.SelectedPeers, found.item, model.SearchText, model.Status), none, NavigationMessage.NoOp);
                case Message.SelectPeer select:
                    // Opens the chat for the peer's Id on the spot; the model stays the same and
                    // no navigation message is returned.
                    NotificationActions.tryOpenChat(null, select.item.Peer.Id);
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
                case Message.NewGroup _:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.CreateGroup));
                case Message.NewChannel _:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.CreateChannel));
                case Message.JoinLink join:
                    // openLink's command reports navigation wrapped as Navigate, which update then
                    // returns as its navigation message.
                    return Tuple.Create(model, JoinChannelPage.openLink<Message>(join.hash, nav => new Message.Navigate(nav)), NavigationMessage.NoOp);
                case Message.Navigate navigate:
                    return Tuple.Create(model, none, navigate.item);
                case Message.InviteFriends _:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.InviteContacts));
                case Message.AddContact _:
                    return Tuple.Create(model, none, NavigationMessage.NewShowHoverPage(HoverPage.NewAddContact(0, false, false)));
                // Covers stale Found replies and any other message without a case of its own:
                // model unchanged, no command, no navigation.
                default:
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// A padded, tappable label; the key gives each row a stable identity between renders.
        /// </summary>
        static ViewElement row(string text, Color color, Action tap, string key) =>
            View.Label(text: text, textColor: color, padding: new Thickness(16, 8), key: key, gestureRecognizers: new[] { View.TapGestureRecognizer(tap) });

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            var rows = new List<ViewElement>
            {
                PageRequests.entry(model.SearchText, Localization.Resources.ChatsInfoPage_Search, t => dispatch.Invoke(new Message.Search(t ?? ""))),
                row(Localization.Resources.ChatsInfoPage_CreateGroup, Colors.selveliaGreen, () => dispatch.Invoke(new Message.NewGroup()), "new_group"),
                row("New channel", Colors.selveliaGreen, () => dispatch.Invoke(new Message.NewChannel()), "new_channel"),
                row(Localization.Resources.ChatsInfoPage_AddContact, Colors.selveliaGreen, () => dispatch.Invoke(new Message.AddContact()), "add_contact"),
                row("Invite friends", Colors.selveliaGreen, () => dispatch.Invoke(new Message.InviteFriends()), "invite_friends"),
            };
            // When the search text yields an invite hash, a join row follows the fixed action
            // rows.
            string hash = JoinChannelPage.inviteHash(model.SearchText);
            if (hash != null)
                rows.Add(row("Join by link", Colors.selveliaGreen, () => dispatch.Invoke(new Message.JoinLink(hash)), "join_link"));
            // Contacts whose full name contains the search text, ignoring case (empty text matches
            // all of them), followed by server results whose Id isn't among the contacts. A
            // contact found by the server but not matching the name filter appears in neither
            // part.
            var shown = model.Peers.Where(p => p.Peer.Title.Fullname.IndexOf(model.SearchText, StringComparison.OrdinalIgnoreCase) >= 0)
                .Concat(model.FoundPeers.Where(f => !model.Peers.Any(p => p.Peer.Id == f.Peer.Id)));
            // The peer's Id serves as the row key, so rows keep their identity when the list
            // changes.
            rows.AddRange(shown.Select(p => row(p.Peer.Title.Fullname, Color.Black, () => dispatch.Invoke(new Message.SelectPeer(p)), p.Peer.Id.ToString())));
            // Load is dispatched from the created callback, so contacts are fetched when the
            // scroll view is created rather than at each view call.
            return View.ScrollView(View.StackLayout(children: rows, spacing: 0d), created: FuncConvert.FromAction<object>(_ => dispatch.Invoke(new Message.Load())));
        }
    }
}
