/*
 * Runs the contacts tab as a model, an update function and a view. The view dispatches Load when
 * its scroll view is created, and update answers with loadCmd. loadCmd refreshes server contacts
 * into storage and then sends Loaded with the stored users and the address book. Loaded builds the
 * status map, drops address-book entries that duplicate a server contact by phone, and sorts the
 * peers by name. Search messages only change the search text, which both the peer filter and the
 * address-book filter read, and update returns navigation as the third element of its tuple for
 * the caller to carry out.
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
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;
using LocalContact = Messenger.Shared.SystemTypes.LocalContact;
using UserEntry = MtProto.Api.Scheme.Common.UserEntry;
using UserStatus = MtProto.Api.Scheme.Common.UserStatus;

namespace Messenger
{
    /// <summary>
    /// The contacts tab: the server's contacts (stored users with Contact set) and the address book's
    /// entries not on the server, which can be invited.
    /// </summary>
    public static partial class ContactsPage
    {
        /// <summary>
        /// Holds the contact lists plus the search text. Every search change builds a new instance,
        /// so the filtered list is computed at most once per text.
        /// </summary>
        public sealed class Contacts
        {
            public readonly FSharpList<PeerData> peers;
            public readonly FSharpList<LocalContact> local;
            public readonly string searchText;
            public readonly Lazy<IEnumerable<PeerData>> filteredPeers;

            public Contacts(FSharpList<PeerData> peers, FSharpList<LocalContact> local, string searchText)
            {
                this.peers = peers;
                this.local = local;
                this.searchText = searchText;
                // An empty or null search keeps every peer; otherwise it is a case-insensitive
                // substring match on Fullname, so "an" keeps "Ann Lee" and "Dan". Lazy defers the
                // work until the value is first read.
                filteredPeers = new Lazy<IEnumerable<PeerData>>(() => string.IsNullOrEmpty(searchText)
                    ? peers.ToList()
                    : peers.Where(p => p.Title.Fullname.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0).ToList());
            }
        }

        public sealed class Model
        {
            public readonly Contacts contacts;
            /// <summary>
            /// Maps a user Id to that user's last known status, filled only from users whose Status
            /// is set.
            /// </summary>
            public readonly Dictionary<int, UserStatus> statuses;
            public readonly OSAppTheme theme;
            public readonly SearchStatus searchStatus;
            public readonly bool userDeniedContactsPermissions;

            public Model(Contacts contacts, Dictionary<int, UserStatus> statuses, OSAppTheme theme, SearchStatus searchStatus, bool userDeniedContactsPermissions)
            {
                this.contacts = contacts;
                this.statuses = statuses;
                this.theme = theme;
                this.searchStatus = searchStatus;
                this.userDeniedContactsPermissions = userDeniedContactsPermissions;
            }
        }

        /// <summary>The page's messages (an F# union: Tag, IsX, NewX).</summary>
        public abstract class Message
        {
            /// <summary>
            /// Parameterless cases share one Simple instance each and are told apart only by Tag,
            /// as update's default branch does.
            /// </summary>
            public static class Tags { public const int ShowProfile = 0, RequestAddContact = 1, SearchFocused = 2, UpdateSearchStatus = 3, Load = 4, Loaded = 5, Invite = 6, Navigate = 7; }
            public abstract int Tag { get; }
            sealed class Simple : Message { readonly int tag; public Simple(int tag) { this.tag = tag; } public override int Tag => tag; }
            public sealed class ShowProfile : Message { public readonly PeerData item; public ShowProfile(PeerData item) { this.item = item; } public override int Tag => Tags.ShowProfile; }
            public sealed class UpdateSearchStatus : Message { public readonly SearchStatus item; public UpdateSearchStatus(SearchStatus item) { this.item = item; } public override int Tag => Tags.UpdateSearchStatus; }
            public sealed class Loaded : Message
            {
                public readonly FSharpList<UserEntry> users; public readonly FSharpList<LocalContact> local;
                public Loaded(FSharpList<UserEntry> users, FSharpList<LocalContact> local) { this.users = users; this.local = local; }
                public override int Tag => Tags.Loaded;
            }
            public sealed class Invite : Message { public readonly LocalContact item; public Invite(LocalContact item) { this.item = item; } public override int Tag => Tags.Invite; }
            /// <summary>
            /// Has no New factory; the link rows build it directly to push another page.
            /// </summary>
            public sealed class Navigate : Message { public readonly NavigationMessage item; public Navigate(NavigationMessage item) { this.item = item; } public override int Tag => Tags.Navigate; }
            public static Message RequestAddContact { get; } = new Simple(Tags.RequestAddContact);
            public static Message SearchFocused { get; } = new Simple(Tags.SearchFocused);
            public static Message Load { get; } = new Simple(Tags.Load);
            public static Message NewShowProfile(PeerData item) => new ShowProfile(item);
            public static Message NewUpdateSearchStatus(SearchStatus item) => new UpdateSearchStatus(item);
            public static Message NewLoaded(FSharpList<UserEntry> users, FSharpList<LocalContact> local) => new Loaded(users, local);
            public static Message NewInvite(LocalContact item) => new Invite(item);
        }

        /// <summary>Published when a contact was added elsewhere (the add-contact hover); the shown list loads again.</summary>
        public static readonly EventStream<Unit> changed = new EventStream<Unit>();

        /// <summary>
        /// The starting state before any load: no contacts, empty search text, light theme and
        /// search disabled.
        /// </summary>
        public static Model empty(bool userDeniedContactsPermissions) =>
            new Model(new Contacts(FSharpList<PeerData>.Empty, FSharpList<LocalContact>.Empty, ""), new Dictionary<int, UserStatus>(),
                OSAppTheme.Light, SearchStatus.Disabled, userDeniedContactsPermissions);

        /// <summary>
        /// Asks the server for the contacts and stores them, then reads the stored contacts and the address
        /// book (offline, the stored ones are shown); the page sends Load when it shows.
        /// </summary>
        public static FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> loadCmd() =>
            Cmd.ofAsyncMsg(FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
            {
                // Only the server fetch and store sit inside the try, so a server failure is
                // logged and the stored contacts and address book are still read and sent.
                try
                {
                    var server = (await FSharpAsync.StartAsTask(Messenger.Shared.Contacts.getServerContacts(Messenger.Shared.Client.current), null, null)).ToList();
                    // Storing is skipped when the server returned no contacts, leaving the stored
                    // ones as they were.
                    if (server.Count > 0)
                        await FSharpAsync.StartAsTask(Messenger.Shared.Storage.User.storeAsync(server), null, null);
                }
                catch (Exception e)
                {
                    Log.error("ContactsPage").Invoke(e.Message);
                }
                // Stored contacts are read after the store finishes, so freshly fetched server
                // data arrives in the same Loaded message.
                FSharpList<UserEntry> users = await FSharpAsync.StartAsTask(Messenger.Shared.Storage.Contacts.getAllAsync(), null, null);
                FSharpList<LocalContact> local = await FSharpAsync.StartAsTask(Messenger.Platform.AddressBookContacts.getAll(), null, null);
                return Message.NewLoaded(users, local);
            })));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            switch (msg)
            {
                case Message.ShowProfile show:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewChatProfile(show.item)));
                case Message.UpdateSearchStatus search:
                    // Searching and Enabled carry the text; any other status, or a null text,
                    // yields "". The peers and local lists are reused and only the search text
                    // changes, so no reload happens.
                    string text = (search.item is SearchStatus.Searching s ? s.item : search.item is SearchStatus.Enabled e ? e.item : "") ?? "";
                    return Tuple.Create(new Model(new Contacts(model.contacts.peers, model.contacts.local, text), model.statuses, model.theme, search.item,
                        model.userDeniedContactsPermissions), none, NavigationMessage.NoOp);
                case Message.Loaded loaded:
                    var statuses = new Dictionary<int, UserStatus>();
                    // If two users share an Id, the later one's status wins.
                    foreach (UserEntry u in loaded.users)
                        if (u.Status != null) statuses[u.Id] = u.Status.Value;
                    // Address-book entries whose phone is a server contact's are shown once, as the server contact.
                    var phones = new HashSet<string>(loaded.users.Where(u => u.Phone != null).Select(u => u.Phone.Value));
                    // Phones are compared as exact strings: an entry listing "123" is dropped when
                    // a server user's Phone is "123", but not when it is "+123".
                    var local = ListModule.OfSeq(loaded.local.Where(c => !c.Phones.Any(phones.Contains)));
                    // Peers are sorted by full name, ignoring case. The current search text is
                    // carried over, so a reload keeps the filter.
                    var peers = ListModule.OfSeq(loaded.users.Select(PeerData.OfUserEntry).OrderBy(p => p.Title.Fullname, StringComparer.OrdinalIgnoreCase));
                    return Tuple.Create(new Model(new Contacts(peers, local, model.contacts.searchText), statuses, model.theme, model.searchStatus,
                        model.userDeniedContactsPermissions), none, NavigationMessage.NoOp);
                case Message.Invite invite:
                    return Tuple.Create(model, InviteContactsPage.inviteCmd<Message>(invite.item), NavigationMessage.NoOp);
                case Message.Navigate navigate:
                    return Tuple.Create(model, none, navigate.item);
                default:
                    // Parameterless messages arrive as Simple instances, so they are matched by
                    // Tag here; SearchFocused and any other tag leave the model unchanged.
                    if (msg.Tag == Message.Tags.RequestAddContact)
                        return Tuple.Create(model, none, NavigationMessage.NewShowHoverPage(HoverPage.NewAddContact(0, true, false)));
                    // Load starts loadCmd; the view dispatches Load each time its scroll view is
                    // created.
                    if (msg.Tag == Message.Tags.Load)
                        return Tuple.Create(model, loadCmd(), NavigationMessage.NoOp);
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
        }

        /// <summary>One contact row: the name and the status, tapping opens the profile.</summary>
        internal static ViewElement drawContact(FSharpFunc<Message, Unit> dispatch, PeerData peer, UserStatus status, OSAppTheme theme) =>
            View.StackLayout(
                children: new[]
                {
                    View.Label(text: peer.Title.Fullname, textColor: theme == OSAppTheme.Dark ? Color.White : Color.Black),
                    View.Label(text: UserStatusManager.toStringOrig(status), textColor: Colors.darkGray),
                },
                padding: new Thickness(16, 6),
                gestureRecognizers: new[] { View.TapGestureRecognizer(new ShowProfileDispatcher(dispatch, peer)) },
                key: peer.Id.ToString());

        /// <summary>
        /// Draws an address-book entry that is not a server contact; tapping it sends Invite. Trim
        /// removes the stray space when one name part is empty, and the "local_" key prefix keeps
        /// these keys apart from the numeric peer keys.
        /// </summary>
        static ViewElement localContact(FSharpFunc<Message, Unit> dispatch, LocalContact contact) =>
            View.StackLayout(
                children: new[]
                {
                    View.Label(text: (contact.FirstName + " " + contact.LastName).Trim()),
                    View.Label(text: string.Join(", ", contact.Phones), textColor: Colors.darkGray),
                },
                padding: new Thickness(16, 6),
                gestureRecognizers: new[] { View.TapGestureRecognizer(new MessageDispatcher(dispatch, Message.NewInvite(contact))) },
                key: "local_" + contact.Id);

        /// <summary>A header row that opens another page (new group, new channel, new message, invite).</summary>
        static ViewElement link(FSharpFunc<Message, Unit> dispatch, string text, AppPage page) =>
            View.Label(text: text, textColor: Colors.selveliaGreen, padding: new Thickness(16, 10),
                gestureRecognizers: new[] { View.TapGestureRecognizer(new MessageDispatcher(dispatch, new Message.Navigate(NavigationMessage.NewPush(page)))) });

        /// <summary>
        /// Row order: search bar, add-contact row, four page links, then the rows
        /// ContactRowsGenerator makes from the model, then the matching address-book entries.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            var rows = new List<ViewElement>
            {
                SharedControls.SearchBar.DrawSearchBar(dispatch, model.searchStatus, model.contacts.searchText,
                    FuncConvert.FromFunc<SearchStatus, Message>(Message.NewUpdateSearchStatus), new MessageDispatcher(dispatch, Message.SearchFocused), "contacts",
                    null, null, null, null, null, null, null, null, null, null, null),
                View.Label(text: Localization.Resources.ChatsInfoPage_AddContact, textColor: Colors.selveliaGreen, padding: new Thickness(16, 10),
                    gestureRecognizers: new[] { View.TapGestureRecognizer(new AddContactRequester(dispatch)) }),
                link(dispatch, Localization.Resources.ChatsInfoPage_CreateGroup, AppPage.CreateGroup),
                link(dispatch, "New channel", AppPage.CreateChannel),
                link(dispatch, "New message", AppPage.CreateDialog),
                link(dispatch, "Invite friends", AppPage.InviteContacts),
            };
            rows.AddRange(new ContactRowsGenerator(model, dispatch, null, 0, null));
            // Address-book entries are matched on "First Last", ignoring case. With an empty
            // search IndexOf returns 0, so every entry is shown.
            rows.AddRange(model.contacts.local.Where(c => (c.FirstName + " " + c.LastName).IndexOf(model.contacts.searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(c => localContact(dispatch, c)));
            // created fires when the scroll view is built, which dispatches Load and so refreshes
            // the contacts every time the page's view is created.
            return View.ScrollView(View.StackLayout(children: rows, spacing: 0d),
                created: FuncConvert.FromAction<object>(_ => dispatch.Invoke(Message.Load)));
        }

        internal sealed partial class HeaderRowsGenerator
        {
            /// <summary>Yields the header views in order; pc is the index of the next one, 7 once closed.</summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // Returning 1 hands the caller current, which is the next header view with the
                // header margin applied. A null views array, or running past its end, returns 0
                // and ends the sequence. With three views, the calls yield indexes 0, 1 and 2, and
                // the fourth returns 0.
                if (pc != 7 && views != null && pc < views.Length)
                {
                    current = views[pc].WithAttribute(ViewAttributes.MarginAttribKey, headerMargin);
                    pc++;
                    return 1;
                }
                pc = 7;
                current = null;
                return 0;
            }
        }

        internal sealed partial class GenericAttributeUpdater<T>
        {
            /// <summary>
            /// Ignores its arguments and does nothing; null is the F# unit value.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) => null;
        }
    }
}
