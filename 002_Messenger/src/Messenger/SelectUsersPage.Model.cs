/*
 * Page that picks users for a privacy exception list. init dispatches Load, and update answers it
 * with the shared InitialCommand. The Loaded items, minus the excluded ids, are sorted by
 * SortContactsByName and shown as rows. SelectUser toggles an id in an immutable F# set, and the
 * remaining message, Done, pops the page. State changes always build a new Model rather than
 * changing the old one.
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

namespace Messenger
{
    /// <summary>
    /// Picks users for a privacy exception list (AppPage.SelectPrivacyUsers): the contacts minus the
    /// excluded ones; Done goes back with the chosen ids.
    /// </summary>
    public static partial class SelectUsersPage
    {
        /// <summary>
        /// One pickable row: the user id, online status, display data and whether the user is a
        /// contact.
        /// </summary>
        public sealed class CreateGroupUserItem
        {
            public readonly int Id;
            public readonly UserStatus Status;
            public readonly PeerData Peer;
            public readonly bool Contact;

            public CreateGroupUserItem(int id, UserStatus status, PeerData peer, bool contact)
            {
                Id = id; Status = status; Peer = peer; Contact = contact;
            }
        }

        public sealed class Model
        {
            public readonly string ChatTitle;
            public readonly Models.PrivacyModel.SelectUsersNavigationMessage Type;
            /// <summary>
            /// Ids left out of the list whenever a Loaded message arrives, set once by
            /// defaultModel.
            /// </summary>
            public readonly FSharpSet<int> ExcludedUsers;
            public readonly CreateGroupUserItem[] Users;
            /// <summary>
            /// Immutable F# set, so each toggle produces a new set and a new Model.
            /// </summary>
            public readonly FSharpSet<int> SelectedUserIds;

            public Model(string chatTitle, Models.PrivacyModel.SelectUsersNavigationMessage type, FSharpSet<int> excludedUsers, CreateGroupUserItem[] users, FSharpSet<int> selectedUserIds)
            {
                ChatTitle = chatTitle; Type = type; ExcludedUsers = excludedUsers; Users = users; SelectedUserIds = selectedUserIds;
            }
        }

        public abstract class Message
        {
            public sealed class SelectUser : Message { public readonly CreateGroupUserItem item; public SelectUser(CreateGroupUserItem item) { this.item = item; } }
            public sealed class Loaded : Message { public readonly CreateGroupUserItem[] item; public Loaded(CreateGroupUserItem[] item) { this.item = item; } }
            public sealed class Load : Message { }
            public sealed class Done : Message { }
            public static Message NewSelectUser(CreateGroupUserItem item) => new SelectUser(item);
        }

        /// <summary>
        /// Starts with no users and nothing selected. Duplicate excluded ids collapse in the set.
        /// </summary>
        public static Model defaultModel(string chatTitle, Models.PrivacyModel.SelectUsersNavigationMessage type, IEnumerable<int> excludedUsers) =>
            new Model(chatTitle, type, SetModule.OfSeq(excludedUsers), new CreateGroupUserItem[0], SetModule.Empty<int>());

        /// <summary>Each time the page starts: its users load (a page shown again keeps its views: their created event doesn't come again).</summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, FSharpList<IDisposable>> init(FSharpFunc<Message, Unit> dispatch) =>
            Tuple.Create(Cmd.ofMsg<Message>(new Message.Load()), FSharpList<IDisposable>.Empty);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            switch (msg)
            {
                case Message.Load _:
                    // The model is unchanged here, and the items arrive later as Loaded.
                    return Tuple.Create(model, global::App.Layout.SelectUsersSharedState.InitialCommand, NavigationMessage.NoOp);
                case Message.Loaded loaded:
                    // Exclusion is applied before sorting, so excluded users never reach the
                    // array. A Loaded message replaces the whole list, but the current selection
                    // is kept.
                    var users = global::App.Layout.SelectUsersSharedState.SortContactsByName.Invoke(loaded.item.Where(u => !model.ExcludedUsers.Contains(u.Id))).ToArray();
                    return Tuple.Create(new Model(model.ChatTitle, model.Type, model.ExcludedUsers, users, model.SelectedUserIds), Cmd.none<Message>(), NavigationMessage.NoOp);
                case Message.SelectUser select:
                    // Adding or removing returns a new set, for example {3} plus a tap on 5 gives
                    // {3, 5}, and a second tap on 5 gives {3} again.
                    var selected = model.SelectedUserIds.Contains(select.item.Id) ? model.SelectedUserIds.Remove(select.item.Id) : model.SelectedUserIds.Add(select.item.Id);
                    return Tuple.Create(new Model(model.ChatTitle, model.Type, model.ExcludedUsers, model.Users, selected), Cmd.none<Message>(), NavigationMessage.NoOp);
                default:
                    // Done is the only message left for this branch. It pops the page and leaves
                    // the model as it is.
                    return Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.Pop);
            }
        }

        /// <summary>The tap box of one user row.</summary>
        internal static IEnumerable<ViewElement> checkbox(FSharpFunc<Message, Unit> dispatch, CreateGroupUserItem contact, Unit _)
        {
            // The label text never changes with the selection; the "[x] " prefix on the name label
            // in view shows the state.
            yield return View.Label(text: "[ ]", gestureRecognizers: new[] { View.TapGestureRecognizer(new SelectUserHandler(dispatch, contact)) });
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // Uses the text that SettingsRows.text gives for the title and falls back to the raw
            // title when that is null.
            var rows = new List<ViewElement> { View.Label(text: SettingsPage.SettingsRows.text(model.ChatTitle) ?? model.ChatTitle, fontAttributes: FontAttributes.Bold, padding: new Thickness(16, 8)) };
            // Rows are keyed by user id, in the order the Loaded handler sorted them.
            foreach (CreateGroupUserItem u in model.Users)
                rows.Add(View.StackLayout(orientation: StackOrientation.Horizontal, key: u.Id.ToString(),
                    children: new[] { View.Label(text: (model.SelectedUserIds.Contains(u.Id) ? "[x] " : "") + u.Peer.Title.Fullname) }
                        .Concat(new CheckboxItemSequence(dispatch, u, true, 0, null)).ToList()));
            // Dispatches Done, which update answers by popping the page.
            rows.Add(View.Button(text: "Done", command: () => dispatch.Invoke(new Message.Done())));
            return View.ScrollView(View.StackLayout(children: rows));
        }

        internal sealed class UserFullName : FSharpFunc<CreateGroupUserItem, string>
        {
            /// <summary>
            /// Gives the display name of an item, for example as a string key for sorting.
            /// </summary>
            public override string Invoke(CreateGroupUserItem item) => item.Peer.Title.Fullname;
        }

        internal sealed class ItemsAsSequence : FSharpFunc<CreateGroupUserItem[], IEnumerable<CreateGroupUserItem>>
        {
            /// <summary>
            /// Hands back the same array, typed as a sequence, without copying it.
            /// </summary>
            public override IEnumerable<CreateGroupUserItem> Invoke(CreateGroupUserItem[] items) => items;
        }

        /// <summary>Reads the stored contacts as pickable items.</summary>
        internal sealed class LoadContacts : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            /// <summary>
            /// Reads every stored contact, converts each with fromUserItem and wraps the array in a
            /// Loaded message.
            /// </summary>
            public override FSharpAsync<Message> Invoke(Unit unitVar) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Messenger.Shared.Storage.Contacts.getAllAsync(),
                    FuncConvert.FromFunc<FSharpList<UserEntry>, FSharpAsync<Message>>(users =>
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Message>(new Message.Loaded(users.Select(CreateGroupUserItemModule.fromUserItem).ToArray()))));
        }
    }
}

namespace App.Layout
{
    /// <summary>F# Seq helpers the layouts use.</summary>
    internal static class Seq
    {
        /// <summary>
        /// Builds a function that sorts by the key under the given comparison. OrderBy is stable,
        /// so with OrdinalIgnoreCase "bob" and "Bob" keep their input order. ToList makes the sort
        /// run once, when the function is called.
        /// </summary>
        internal static FSharpFunc<IEnumerable<T>, IEnumerable<T>> sortStringBy<T>(FSharpFunc<T, string> key, StringComparison comparison) =>
            FuncConvert.FromFunc<IEnumerable<T>, IEnumerable<T>>(items => items.OrderBy(key.Invoke, StringComparer.FromComparison(comparison)).ToList());
    }
}
