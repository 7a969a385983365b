/*
 * Elmish-style page for adding members. Load reads the stored contacts into Users, Search asks the
 * server and puts the hits in FoundUsers, and Toggle flips a user id in SelectedIds. Confirm runs
 * ConfirmOnClick with the chosen entries, and Done closes the hover page. The model's dictionaries
 * and set are changed in place by update, and every returned Model shares them with the previous
 * one. view merges contacts and search hits into one deduplicated list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;

namespace Messenger.CommunicationProfile
{
    /// <summary>
    /// The "add members" overlay (HoverPage.SelectUsers): the contacts and the server's search results
    /// minus the given users (already members); Confirm hands the chosen users to confirmOnClick.
    /// </summary>
    public static class SelectUsersPage
    {
        public sealed class Model
        {
            /// <summary>
            /// Holds only the latest search's hits. A Found message replaces it, and a new search
            /// doesn't clear it until its results arrive.
            /// </summary>
            public readonly IEnumerable<UserEntry> FoundUsers;
            public readonly HashSet<int> SelectedIds;
            /// <summary>
            /// Keyed by user id. Any id in here is hidden from the list: these are the users who
            /// are already members.
            /// </summary>
            public readonly Dictionary<int, UserEntry> ExcludedUsers;
            /// <summary>
            /// Stored contacts plus every user ever toggled, keyed by id. Confirm looks selected
            /// ids up here, so it must hold each selected user.
            /// </summary>
            public readonly Dictionary<int, UserEntry> Users;
            public readonly bool Searching;
            public readonly bool Confirming;
            public readonly FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>> ConfirmOnClick;

            public Model(IEnumerable<UserEntry> foundUsers, HashSet<int> selectedIds, Dictionary<int, UserEntry> excludedUsers, Dictionary<int, UserEntry> users,
                bool searching, bool confirming, FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>> confirmOnClick)
            {
                FoundUsers = foundUsers; SelectedIds = selectedIds; ExcludedUsers = excludedUsers; Users = users;
                Searching = searching; Confirming = confirming; ConfirmOnClick = confirmOnClick;
            }

            /// <summary>
            /// Copies the model with only the given parts replaced. The selection, the excluded
            /// users, Users and the callback are the same objects, not copies.
            /// </summary>
            internal Model With(IEnumerable<UserEntry> found = null, bool? searching = null, bool? confirming = null) =>
                new Model(found ?? FoundUsers, SelectedIds, ExcludedUsers, Users, searching ?? Searching, confirming ?? Confirming, ConfirmOnClick);
        }

        public abstract class Message
        {
            public sealed class Load : Message { }
            public sealed class Loaded : Message { public readonly FSharpList<UserEntry> item; public Loaded(FSharpList<UserEntry> item) { this.item = item; } }
            public sealed class Search : Message { public readonly string item; public Search(string item) { this.item = item; } }
            public sealed class Found : Message { public readonly FSharpList<UserEntry> item; public Found(FSharpList<UserEntry> item) { this.item = item; } }
            public sealed class Toggle : Message { public readonly UserEntry item; public Toggle(UserEntry item) { this.item = item; } }
            public sealed class Confirm : Message { }
            public sealed class Done : Message { }
        }

        /// <summary>
        /// Runs the async work and turns its result into a page message, so Cmd.ofAsyncMsg can
        /// dispatch it when the work ends.
        /// </summary>
        static FSharpAsync<Message> map<T>(FSharpAsync<T> work, Func<T, Message> f) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(work, FuncConvert.FromFunc<T, FSharpAsync<Message>>(x => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(f(x))));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            switch (msg)
            {
                case Message.Load _:
                    return Tuple.Create(model, Cmd.ofAsyncMsg(map(Messenger.Shared.Storage.Contacts.getAllAsync(), users => new Message.Loaded(users))), NavigationMessage.NoOp);
                case Message.Loaded loaded:
                    // Writes into the shared dictionary. An id that is already present is
                    // overwritten with the stored entry.
                    foreach (UserEntry u in loaded.item) model.Users[u.Id] = u;
                    return Tuple.Create(model.With(), none, NavigationMessage.NoOp);
                // A blank or whitespace-only query matches no case and reaches the default branch,
                // so the previous results stay shown and no request is made.
                case Message.Search search when !string.IsNullOrWhiteSpace(search.item):
                    return Tuple.Create(model.With(searching: true), Cmd.ofAsyncMsg(map(Messenger.Shared.Contacts.searchUsers(search.item, 50, Messenger.Shared.Client.current),
                        users => new Message.Found(users))), NavigationMessage.NoOp);
                case Message.Found found:
                    return Tuple.Create(model.With(found: found.item, searching: false), none, NavigationMessage.NoOp);
                case Message.Toggle toggle:
                    // Remove returns false when the id wasn't selected, and only then is it added.
                    // Toggling the same user twice leaves it unselected.
                    if (!model.SelectedIds.Remove(toggle.item.Id)) model.SelectedIds.Add(toggle.item.Id);
                    // Keeps the tapped entry in Users. A user picked from search results can then
                    // still be found by Confirm after a later search replaces FoundUsers.
                    model.Users[toggle.item.Id] = toggle.item;
                    return Tuple.Create(model.With(), none, NavigationMessage.NoOp);
                // Ignored while a confirmation is running or when nothing is selected. A second
                // tap during the async call does nothing.
                case Message.Confirm _ when !model.Confirming && model.SelectedIds.Count > 0:
                    var chosen = model.SelectedIds.Select(id => model.Users[id]).ToList();
                    return Tuple.Create(model.With(confirming: true), Cmd.ofAsyncMsg(map(model.ConfirmOnClick.Invoke(chosen), _ => new Message.Done())), NavigationMessage.NoOp);
                case Message.Done _:
                    // Clears the busy flag and closes the overlay once ConfirmOnClick has
                    // finished.
                    return Tuple.Create(model.With(confirming: false), none, NavigationMessage.CloseHoverPage);
                default:
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            var rows = new List<ViewElement> { PageRequests.entry("", Localization.Resources.ChatsInfoPage_Search, t => dispatch.Invoke(new Message.Search(t))) };
            // Contacts come before search hits, so when the same id is in both, First keeps the
            // Users entry. For example, user 7 found again by a search shows once, with its
            // contact data. The signed-in user is never listed.
            var shown = model.Users.Values.Concat(model.FoundUsers).Where(u => !model.ExcludedUsers.ContainsKey(u.Id) && !u.Self)
                .GroupBy(u => u.Id).Select(g => g.First());
            rows.AddRange(shown.Select(u => View.Label(text: (model.SelectedIds.Contains(u.Id) ? "[x] " : "[ ] ") + PeerData.OfUserEntry(u).Title.Fullname,
                padding: new Thickness(16, 8), key: u.Id.ToString(), gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(new Message.Toggle(u))) })));
            // The button always dispatches Confirm, and update decides whether it acts.
            rows.Add(View.Button(text: model.Confirming ? Localization.Resources.CreateChannelPage_Creating : "Add selected", command: () => dispatch.Invoke(new Message.Confirm())));
            // The created event dispatches Load when the layout is first built.
            return View.StackLayout(backgroundColor: Color.White, children: new[] { View.ScrollView(View.StackLayout(children: rows)) },
                created: FuncConvert.FromAction<object>(_ => dispatch.Invoke(new Message.Load())));
        }
    }
}
