/*
 * Implements the group-creation page as a model, a set of messages, an update function and a view.
 * The view dispatches Message values. update answers each one with a new immutable Model, a list
 * of commands and a NavigationMessage for the host. Load reads the stored contacts asynchronously
 * and returns them as Loaded, which fills ContactIds. Create, once the model is valid and no
 * creation is running, runs CreateGroupAction through runCmds, and its outcome comes back as
 * Created or CreateFailed. The FSharpFunc subclasses at the end are async steps: they pass the
 * request's updates to the update handler and turn the request's result into a page message.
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
using Cmds = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.CreateGroupPage.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>;

namespace Messenger
{
    /// <summary>
    /// New group: pick members among the contacts (SelectContacts), then give the title (CreateGroup)
    /// and create it with messages.createChat; the group then reaches the chats list by the updates.
    /// </summary>
    public static partial class CreateGroupPage
    {
        /// <summary>
        /// Only the two static instances exist because the constructor is private, so a step can be
        /// tested with IsSelectContacts/IsCreateGroup or by reference. Tag 0 is SelectContacts and
        /// 1 is CreateGroup.
        /// </summary>
        public sealed class Steps
        {
            public readonly int Tag;
            Steps(int tag) { Tag = tag; }
            public static Steps SelectContacts { get; } = new Steps(0);
            public static Steps CreateGroup { get; } = new Steps(1);
            public bool IsSelectContacts => Tag == 0;
            public bool IsCreateGroup => Tag == 1;
        }

        /// <summary>
        /// update uses Peer.Id as the selection key, and view uses Peer.Title.Fullname both for
        /// display and for the search filter.
        /// </summary>
        public sealed class CreateGroupUserItem
        {
            public readonly PeerData Peer;
            public readonly FSharpOption<UserStatus> Status;
            public CreateGroupUserItem(PeerData peer, FSharpOption<UserStatus> status) { Peer = peer; Status = status; }
        }

        /// <summary>
        /// Every change goes through With, which builds a new Model. SearchFieldRef, FrameRef,
        /// FilteredUsers and FoundIds are copied over unchanged, so they keep the values of the
        /// starting model.
        /// </summary>
        public sealed class Model
        {
            public readonly Steps Step;
            public readonly string SearchText;
            public readonly FSharpOption<UI.MediaPath> SelectedImage;
            public readonly ViewRef<Messenger.Xamarin.InputField.InputFieldControl> SearchFieldRef;
            public readonly ViewRef<Frame> FrameRef;
            /// <summary>
            /// Keyed by peer id. The view shows only ids found here, so a contact id or selected id
            /// without an entry is skipped rather than throwing.
            /// </summary>
            public readonly Dictionary<long, CreateGroupUserItem> FilteredUsers;
            public readonly long[] ContactIds;
            public readonly long[] FoundIds;
            /// <summary>
            /// An immutable F# set: toggling a user yields a new set, and the same id can never be
            /// selected twice.
            /// </summary>
            public readonly FSharpSet<long> SelectedUserIds;
            public readonly SearchStatus SearchStatus;
            public readonly string GroupName;
            /// <summary>
            /// IsCreating makes update drop further Create messages while the request runs. Failed
            /// keeps the error label visible until the next accepted Create clears it.
            /// </summary>
            public readonly bool IsCreating;
            public readonly bool Failed;

            public Model(Steps step, string searchText, FSharpOption<UI.MediaPath> selectedImage, ViewRef<Messenger.Xamarin.InputField.InputFieldControl> searchFieldRef,
                ViewRef<Frame> frameRef, Dictionary<long, CreateGroupUserItem> filteredUsers, long[] contactIds, long[] foundIds, FSharpSet<long> selectedUserIds,
                SearchStatus searchStatus, string groupName, bool isCreating, bool failed)
            {
                Step = step; SearchText = searchText; SelectedImage = selectedImage; SearchFieldRef = searchFieldRef; FrameRef = frameRef;
                FilteredUsers = filteredUsers; ContactIds = contactIds; FoundIds = foundIds; SelectedUserIds = selectedUserIds;
                SearchStatus = searchStatus; GroupName = groupName; IsCreating = isCreating; Failed = failed;
            }

            /// <summary>
            /// Needs a name with at least one non-whitespace character and at least one selected
            /// user. For example, the name "  " with 3 users is invalid, so Create is ignored.
            /// </summary>
            public bool IsValid => !string.IsNullOrWhiteSpace(GroupName) && SelectedUserIds.Count > 0;

            /// <summary>
            /// A null argument keeps the current value, so no field can be set back to null through
            /// With. A non-null image is wrapped in Some; otherwise SelectedImage stays, so a
            /// picked photo can be replaced but not cleared here. The nullable bools let false be
            /// passed explicitly.
            /// </summary>
            internal Model With(Steps step = null, string searchText = null, long[] contactIds = null, FSharpSet<long> selected = null, SearchStatus searchStatus = null,
                string groupName = null, bool? isCreating = null, bool? failed = null, UI.MediaPath image = null) =>
                new Model(step ?? Step, searchText ?? SearchText, image != null ? FSharpOption<UI.MediaPath>.Some(image) : SelectedImage, SearchFieldRef, FrameRef, FilteredUsers, contactIds ?? ContactIds, FoundIds,
                    selected ?? SelectedUserIds, searchStatus ?? SearchStatus, groupName ?? GroupName, isCreating ?? IsCreating, failed ?? Failed);
        }

        /// <summary>
        /// Cases that carry data are nested classes matched by type in update. SearchFocused, Load
        /// and Create are separate instances of the one private Simple class, so update tells them
        /// apart only by reference. SearchFocused matches no branch and leaves the model unchanged.
        /// </summary>
        public abstract class Message
        {
            public sealed class SelectUser : Message { public readonly CreateGroupUserItem item; public SelectUser(CreateGroupUserItem item) { this.item = item; } }
            public sealed class UpdateSearchStatus : Message { public readonly SearchStatus item; public UpdateSearchStatus(SearchStatus item) { this.item = item; } }
            public sealed class ChangeStep : Message { public readonly Steps item; public ChangeStep(Steps item) { this.item = item; } }
            public sealed class UpdateGroupName : Message { public readonly string item; public UpdateGroupName(string item) { this.item = item; } }
            public sealed class Loaded : Message { public readonly UserEntry[] item; public Loaded(UserEntry[] item) { this.item = item; } }
            public sealed class Created : Message { public readonly long peerId; public Created(long peerId) { this.peerId = peerId; } }
            public sealed class CreateFailed : Message { }
            public sealed class ImagePicked : Message { public readonly UI.MediaPath item; public ImagePicked(UI.MediaPath item) { this.item = item; } }
            sealed class Simple : Message { }
            public static Message SearchFocused { get; } = new Simple();
            public static Message Load { get; } = new Simple();
            public static Message Create { get; } = new Simple();
            public static Message NewSelectUser(CreateGroupUserItem item) => new SelectUser(item);
            public static Message NewUpdateSearchStatus(SearchStatus item) => new UpdateSearchStatus(item);
            public static Message NewChangeStep(Steps item) => new ChangeStep(item);
        }

        /// <summary>
        /// Read from App.Layout.CreateGroupDefaults.DefaultModel on every access.
        /// </summary>
        public static Model empty => global::App.Layout.CreateGroupDefaults.DefaultModel;

        /// <summary>Runs the async of command lists and sends their messages to dispatch.</summary>
        static Cmds runCmds(FSharpAsync<FSharpList<Cmds>> work) =>
            FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Cons(FuncConvert.FromAction<FSharpFunc<Message, Unit>>(dispatch =>
                FSharpAsync.StartAsTask(work, null, null).ContinueWith(t =>
                {
                    // A faulted task becomes CreateFailed, which clears IsCreating and sets
                    // Failed. t.Result is read only after this check, because reading it on a
                    // faulted task would throw.
                    if (t.IsFaulted) { dispatch.Invoke(new Message.CreateFailed()); return; }
                    // Each returned command list runs in order, and every command gets the same
                    // dispatch.
                    foreach (Cmds cmds in t.Result) foreach (var cmd in cmds) cmd.Invoke(dispatch);
                })), FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty);

        /// <summary>
        /// Messages that carry data are matched in the switch. The three shared simple messages are
        /// compared by reference after it.
        /// </summary>
        public static Tuple<Model, Cmds, NavigationMessage> update(Message msg, Model model)
        {
            Cmds none = Cmd.none<Message>();
            switch (msg)
            {
                case Message.SelectUser select:
                    // Tapping a row toggles that id. For example, with {5} selected, tapping 5
                    // gives {} and tapping 7 gives {5, 7}.
                    long id = select.item.Peer.Id;
                    return Tuple.Create(model.With(selected: model.SelectedUserIds.Contains(id) ? model.SelectedUserIds.Remove(id) : model.SelectedUserIds.Add(id)), none, NavigationMessage.NoOp);
                case Message.UpdateSearchStatus search:
                    // The text comes from a Searching or an Enabled payload. Any other status, or
                    // a null payload, gives "", and since IndexOf("") is 0 the view then matches
                    // every name.
                    string text = (search.item is SearchStatus.Searching s ? s.item : search.item is SearchStatus.Enabled e ? e.item : "") ?? "";
                    return Tuple.Create(model.With(searchText: text, searchStatus: search.item), none, NavigationMessage.NoOp);
                case Message.ChangeStep step:
                    return Tuple.Create(model.With(step: step.item), none, NavigationMessage.NoOp);
                case Message.UpdateGroupName name:
                    return Tuple.Create(model.With(groupName: name.item), none, NavigationMessage.NoOp);
                case Message.Loaded loaded:
                    // The peers produced by FoundPeersSequence from the model and the loaded
                    // entries become ContactIds in that order, and the contact list is drawn in
                    // the same order.
                    long[] ids = new FoundPeersSequence(model, loaded.item, null, 0, null).Select(p => p.Id).ToArray();
                    return Tuple.Create(model.With(contactIds: ids), none, NavigationMessage.NoOp);
                // A peer id of 0 means there is no chat to open. In that case no chat opens, no
                // photo is set and the page pops to the root; with a nonzero id navigation stays
                // NoOp.
                case Message.Created created:
                    // The new group's chat opens over the chats list (tryOpenChat goes back to the root itself: a PopToRoot here could
                    // come after it and close the chat); the chosen photo is uploaded and set meanwhile.
                    if (created.peerId != 0L) NotificationActions.tryOpenChat(null, created.peerId);
                    // The photo upload is started but not awaited, so update returns at once.
                    if (created.peerId != 0L && model.SelectedImage != null) CommunicationProfile.CommunicationEditPage.setPhotoAsync(created.peerId, model.SelectedImage.Value);
                    // IsCreating is cleared in both cases; Failed is left as it was.
                    return Tuple.Create(model.With(isCreating: false), none, created.peerId != 0L ? NavigationMessage.NoOp : NavigationMessage.PopToRoot);
                case Message.ImagePicked picked:
                    return Tuple.Create(model.With(image: picked.item), none, NavigationMessage.NoOp);
                // Clearing IsCreating lets the user retry Create, and Failed shows the error
                // label.
                case Message.CreateFailed _:
                    return Tuple.Create(model.With(isCreating: false, failed: true), none, NavigationMessage.NoOp);
            }
            // The model stays the same until Loaded arrives with the contacts as an array. The
            // view dispatches Load from the scroll view's created callback.
            if (msg == Message.Load)
                return Tuple.Create(model, Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Messenger.Shared.Storage.Contacts.getAllAsync(),
                    FuncConvert.FromFunc<FSharpList<UserEntry>, FSharpAsync<Message>>(users =>
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Message>(new Message.Loaded(users.ToArray()))))), NavigationMessage.NoOp);
            // The model is marked as creating and Failed is cleared before the request runs, so a
            // quick second tap finds IsCreating set and is dropped. Delay waits to build the
            // CreateGroupAction computation until runCmds starts it.
            if (msg == Message.Create && model.IsValid && !model.IsCreating)
                return Tuple.Create(model.With(isCreating: true, failed: false), runCmds(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CreateGroupAction(model))), NavigationMessage.NoOp);
            // Any other message, such as SearchFocused or a refused Create, returns the model
            // unchanged with no command and no navigation.
            return Tuple.Create(model, none, NavigationMessage.NoOp);
        }

        /// <summary>One contact row: avatar initials, name, and the check box when showCheckbox.</summary>
        internal static ViewElement drawUser(FSharpFunc<Message, Unit> dispatch, CreateGroupUserItem user, bool isSelected, bool showCheckbox) =>
            View.StackLayout(orientation: StackOrientation.Horizontal, key: "create_group_user_" + user.Peer.Id,
                children: new[] { View.Label(text: (isSelected ? "[x] " : "[ ] ") + user.Peer.Title.Fullname) }.Concat(new CheckboxSequence(dispatch, user, showCheckbox, 0, null)).ToList(),
                gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(Message.NewSelectUser(user))) });

        internal static IEnumerable<ViewElement> checkbox(FSharpFunc<Message, Unit> dispatch, CreateGroupUserItem contact, Unit _)
        {
            yield break;
        }

        /// <summary>
        /// Sets padding as the margin of each view. Select is lazy, so this happens only when the
        /// result is enumerated.
        /// </summary>
        internal static IEnumerable<ViewElement> contactList(Thickness padding, ViewElement[] views, Unit _) =>
            views.Select(v => v.WithAttribute(ViewAttributes.MarginAttribKey, padding));

        internal static IEnumerable<ViewElement> photoPlaceholder(Unit _)
        {
            yield return View.Label(text: "No group photo", textColor: Colors.darkGray);
        }

        /// <summary>
        /// Builds a Xamarin.Forms Entry element by hand from a creation function, an update
        /// function and an attached-property function. Its attributes come from entryAttributes.
        /// </summary>
        static ViewElement entry(string text, string placeholder, Action<string> changed) =>
            ViewElement.Create(FuncConvert.FromFunc(() => new Entry()),
                FuncConvert.FromAction((FSharpValueOption<ViewElement> p, ViewElement c, Entry t) => ViewBuilders.UpdateEntry(p, c, t)),
                FuncConvert.FromAction((int k, FSharpValueOption<ViewElement> p, ViewElement c, object t) => ViewBuilders.UpdateViewAttachedProperties(k, p, c, t)),
                entryAttributes(text, placeholder, changed));

        static AttributesBuilder entryAttributes(string text, string placeholder, Action<string> changed)
        {
            // The capacity of 3 matches the three attributes added below.
            var b = new AttributesBuilder(3);
            b.Add(ViewAttributes.TextAttribKey, text);
            b.Add(ViewAttributes.PlaceholderAttribKey, placeholder);
            // Each text change dispatches the new text, so the model follows every keystroke.
            b.Add(ViewAttributes.TextChangedAttribKey, new EventHandler<TextChangedEventArgs>((_, a) => changed(a.NewTextValue)));
            return b;
        }

        /// <summary>
        /// Step chooses which rows are built. All rows go into one stack layout inside a scroll
        /// view.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            var rows = new List<ViewElement>();
            if (model.Step.IsSelectContacts)
            {
                rows.Add(entry(model.SearchText, Localization.Resources.ChatsInfoPage_Search,
                    t => dispatch.Invoke(Message.NewUpdateSearchStatus(SearchStatus.NewSearching(t)))));
                // Contacts keep ContactIds order, are limited to ids that have an item, and must
                // have a full name containing the search text, ignoring case. For example, "an"
                // matches both "Ann" and "Dan".
                rows.AddRange(model.ContactIds.Where(model.FilteredUsers.ContainsKey).Select(id => model.FilteredUsers[id])
                    .Where(u => u.Peer.Title.Fullname.IndexOf(model.SearchText, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(u => drawUser(dispatch, u, model.SelectedUserIds.Contains(u.Peer.Id), true)));
                // The Next button hands dispatch to CreateGroupStepDispatcher, which is invoked
                // with null.
                rows.Add(View.Button(text: Localization.Resources.CreateGroupPage_Next, command: () => new CreateGroupStepDispatcher(dispatch).Invoke(null)));
            }
            else
            {
                // The rows from ViewElementSequence over the model come first on the second step.
                rows.AddRange(new ViewElementSequence(model, 0, null));
                // The avatar is shown only once a photo has been picked, drawn at size 64.
                if (model.SelectedImage != null) rows.Add(Avatars.circleAvatar(64.0, model.SelectedImage.Value.Path, "create_group_photo"));
                rows.Add(View.Button(text: Localization.Resources.Common_Photo,
                    command: () => CommunicationProfile.CommunicationEditPage.pickPhoto(p => dispatch.Invoke(new Message.ImagePicked(p)))));
                rows.Add(entry(model.GroupName, Localization.Resources.CommunicationEditPage_GroupName, t => dispatch.Invoke(new Message.UpdateGroupName(t))));
                // Members appear in the F# set's ascending id order, and ids without an item in
                // FilteredUsers are skipped.
                rows.AddRange(model.SelectedUserIds.Where(model.FilteredUsers.ContainsKey).Select(id => View.Label(text: model.FilteredUsers[id].Peer.Title.Fullname)));
                // The label changes while creating. A tap during that time sends Create, which
                // update drops.
                rows.Add(View.Button(text: model.IsCreating ? Localization.Resources.CreateChannelPage_Creating : Localization.Resources.ChatsInfoPage_CreateGroup,
                    command: () => dispatch.Invoke(Message.Create)));
                if (model.Failed) rows.Add(View.Label(text: Localization.Resources.CreateChannelPage_Error, textColor: Color.Red));
            }
            // Load is dispatched when the scroll view is created, so the contacts are requested as
            // the page is built.
            return View.ScrollView(View.StackLayout(children: rows), created: FuncConvert.FromAction<object>(_ => dispatch.Invoke(Message.Load)));
        }

        internal sealed partial class HeaderListElements
        {
            /// <summary>Yields the selected users' chips, then ends.</summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // On the first call pc is 0: it becomes 1 and the result 2 hands enumeration to
                // the selectedUsers sequence. The next call clears current and returns 0, which
                // ends the sequence.
                if (pc == 0) { pc = 1; next = selectedUsers; return 2; }
                current = null;
                return 0;
            }
        }

        internal sealed partial class CreateChatFunc
        {
            public FSharpFunc<Updates, Updates> choose;
            internal CreateChatFunc(FSharpFunc<Updates, Updates> choose) { this.choose = choose; }
        }

        /// <summary>The created chat's updates, as createChat answers them.</summary>
        internal sealed class KeepUpdates : FSharpFunc<Updates, Updates>
        {
            public override Updates Invoke(Updates updates) => updates;
        }

        internal sealed class HandleCreatedChatUpdates : FSharpFunc<Updates, Updates>
        {
            public FSharpFunc<Updates, Updates> choose;
            internal HandleCreatedChatUpdates(FSharpFunc<Updates, Updates> choose) { this.choose = choose; }
            public override Updates Invoke(Updates updates)
            {
                // The answer carries the new chat; the update handler stores it and the chats list shows it.
                Update.handleUpdates(updates);
                // After the updates are handled, choose decides what is passed on; with
                // KeepUpdates it is the same updates object.
                return choose.Invoke(updates);
            }
        }

        /// <summary>Turns createChat's result into the message the page receives.</summary>
        internal sealed class CreateChatResultToMessage : FSharpFunc<FSharpResult<Updates, MtProto.Client.Client.RequestError>, FSharpAsync<FSharpList<Cmds>>>
        {
            /// <summary>
            /// An Ok result becomes Created with the peer id that JoinChannelPage.joinedPeer finds
            /// in the updates. Any RequestError becomes CreateFailed. Either way the result is a
            /// list with one command.
            /// </summary>
            public override FSharpAsync<FSharpList<Cmds>> Invoke(FSharpResult<Updates, MtProto.Client.Client.RequestError> result) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpList<Cmds>.Cons(
                    Cmd.ofMsg<Message>(result.IsOk ? new Message.Created(JoinChannelPage.joinedPeer(result.ResultValue)) : new Message.CreateFailed()), FSharpList<Cmds>.Empty));
        }

        /// <summary>
        /// An async step that runs computation and passes its result to binder.
        /// AsyncPrimitives.Bind carries failure and cancellation through the same activation.
        /// </summary>
        internal sealed class BindCreateChatResult : FSharpFunc<AsyncActivation<FSharpList<Cmds>>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<Updates, MtProto.Client.Client.RequestError>> computation;
            public FSharpFunc<FSharpResult<Updates, MtProto.Client.Client.RequestError>, FSharpAsync<FSharpList<Cmds>>> binder;

            internal BindCreateChatResult(FSharpAsync<FSharpResult<Updates, MtProto.Client.Client.RequestError>> computation, FSharpFunc<FSharpResult<Updates, MtProto.Client.Client.RequestError>, FSharpAsync<FSharpList<Cmds>>> binder)
            {
                this.computation = computation; this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<Cmds>> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class ReturnCommands : FSharpFunc<AsyncActivation<FSharpList<Cmds>>, AsyncReturn>
        {
            public FSharpList<Cmds> value;
            internal ReturnCommands(FSharpList<Cmds> value) { this.value = value; }
            /// <summary>
            /// Completes the async at once with the given command lists, without running anything
            /// else.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpList<Cmds>> ctxt) => ctxt.OnSuccess(value);
        }

        internal sealed class UserIdToInt : FSharpFunc<long, int>
        {
            public override int Invoke(long peerId) => (int)peerId;
        }
    }
}
