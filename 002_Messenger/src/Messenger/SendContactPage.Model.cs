/*
 * Overlay that sends one contact into a chat. Load reads the stored server contacts and then the
 * address book into one list, with server entries first. Choosing a contact preselects all its
 * numbers, and ToggleNumber edits that set in place. Send builds a delayed computation that
 * formats the draft, sends the contact media and answers Close. Close calls OnSent and closes the
 * overlay. view lists every contact when none is chosen; otherwise it shows only the chosen one
 * with its numbers and a send button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using static Messenger.Shared.SystemTypes;
using View = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>
    /// The "send a contact" overlay of a chat: pick one of the server's contacts or an address-book
    /// entry (and its numbers) and send it as contact media to Recipient.
    /// </summary>
    public static partial class SendContactPage
    {
        public const string Tag = "SendContactPage";

        /// <summary>A contact to send: an address-book entry or a user known to the server.</summary>
        public abstract class Contact
        {
            public sealed class Local : Contact { public readonly LocalContact item; public Local(LocalContact item) { this.item = item; } }
            public sealed class Server : Contact { public readonly UserEntry item; public Server(UserEntry item) { this.item = item; } }
            /// <summary>
            /// Empty name parts fall away through Trim. For example, a local entry with first name
            /// "Ann" and an empty last name gives "Ann", and a server user with no first name gives
            /// just the last name.
            /// </summary>
            public string Name => this is Local l ? (l.item.FirstName + " " + l.item.LastName).Trim()
                : string.Join(" ", OptionModule.DefaultValue("", ((Server)this).item.FirstName), OptionModule.DefaultValue("", ((Server)this).item.LastName)).Trim();
            /// <summary>
            /// A local entry gives all of its phones. A server user gives one number, or none when
            /// Phone is None, which is null.
            /// </summary>
            public FSharpList<string> Numbers => this is Local l ? ListModule.OfSeq(l.item.Phones)
                : ((Server)this).item.Phone == null ? FSharpList<string>.Empty : FSharpList<string>.Cons(((Server)this).item.Phone.Value, FSharpList<string>.Empty);
        }

        public sealed class Model
        {
            public readonly long Recipient;
            /// <summary>
            /// The chat's draft, if any. The send step formats it.
            /// </summary>
            public readonly FSharpOption<DraftMessageEntry> DraftMessage;
            public readonly FSharpFunc<Unit, Unit> OnSent;
            public readonly FSharpList<Contact> Contacts;
            /// <summary>
            /// None, which is null, means no contact is chosen and the full list is shown.
            /// </summary>
            public readonly FSharpOption<Contact> SelectedContact;
            /// <summary>
            /// Mutable set shared between models. ToggleNumber changes it in place, and with()
            /// replaces it whenever the selection changes.
            /// </summary>
            public readonly HashSet<string> SelectedNumbers;

            public Model(long recipient, FSharpOption<DraftMessageEntry> draftMessage, FSharpFunc<Unit, Unit> onSent, FSharpList<Contact> contacts,
                FSharpOption<Contact> selectedContact, HashSet<string> selectedNumbers)
            {
                Recipient = recipient; DraftMessage = draftMessage; OnSent = onSent; Contacts = contacts;
                SelectedContact = selectedContact; SelectedNumbers = selectedNumbers;
            }
        }

        public abstract class Message
        {
            public sealed class Load : Message { }
            public sealed class ContactsLoaded : Message { public readonly FSharpList<Contact> item; public ContactsLoaded(FSharpList<Contact> item) { this.item = item; } }
            public sealed class SelectContact : Message { public readonly FSharpOption<Contact> item; public SelectContact(FSharpOption<Contact> item) { this.item = item; } }
            public sealed class ToggleNumber : Message { public readonly string item; public ToggleNumber(string item) { this.item = item; } }
            public sealed class Send : Message { }
            public sealed class Close : Message { }
            public static Message NewSelectContact(FSharpOption<Contact> item) => new SelectContact(item);
        }

        /// <summary>
        /// A fresh overlay state: no contacts, no selection and no numbers ticked.
        /// </summary>
        public static Model empty(long peerId, FSharpOption<DraftMessageEntry> draft, FSharpFunc<Unit, Unit> onSent) =>
            new Model(peerId, draft, onSent, FSharpList<Contact>.Empty, null, new HashSet<string>());

        /// <summary>
        /// The selected parameter is an option of an option so that "keep" can be told apart from
        /// "clear". Null keeps the selection and the ticked numbers. Some(None) clears both.
        /// Some(Some c) selects c and ticks every one of its numbers, so a local entry with two
        /// phones starts with both ticked.
        /// </summary>
        static Model with(Model m, FSharpList<Contact> contacts = null, FSharpOption<FSharpOption<Contact>> selected = null) =>
            new Model(m.Recipient, m.DraftMessage, m.OnSent, contacts ?? m.Contacts, selected == null ? m.SelectedContact : selected.Value,
                selected == null ? m.SelectedNumbers : new HashSet<string>(selected.Value == null ? Enumerable.Empty<string>() : selected.Value.Value.Numbers));

        /// <summary>
        /// Runs on the thread pool. It first waits for the stored contacts and then for the
        /// address-book step, one after the other.
        /// </summary>
        static FSharpAsync<Message> loadContacts() =>
            FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
            {
                FSharpList<UserEntry> users = await FSharpAsync.StartAsTask(Messenger.Shared.Storage.Contacts.getAllAsync(), null, null);
                // The address-book step is expected to answer with a ContactsLoaded message, whose
                // list is read through the cast below.
                Message local = await FSharpAsync.StartAsTask(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ReadAddressBookStep()), null, null);
                var server = users.Select(u => (Contact)new Contact.Server(u));
                // Server contacts are placed before address-book entries in the final list.
                return (Message)new Message.ContactsLoaded(ListModule.OfSeq(server.Concat(((Message.ContactsLoaded)local).item)));
            }));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            switch (msg)
            {
                case Message.Load _:
                    return Tuple.Create(model, Cmd.ofAsyncMsg(loadContacts()), NavigationMessage.NoOp);
                case Message.ContactsLoaded loaded:
                    // Replaces the list but keeps any current selection.
                    return Tuple.Create(with(model, contacts: loaded.item), none, NavigationMessage.NoOp);
                case Message.SelectContact select:
                    // Wrapped in Some so that with() applies the message's option. Even None
                    // clears the selection and its numbers.
                    return Tuple.Create(with(model, selected: FSharpOption<FSharpOption<Contact>>.Some(select.item)), none, NavigationMessage.NoOp);
                case Message.ToggleNumber toggle:
                    // Same model returned: the change lives only in the shared set.
                    if (!model.SelectedNumbers.Remove(toggle.item)) model.SelectedNumbers.Add(toggle.item);
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
                case Message.Send _:
                    // ofAsyncMsgOption dispatches the result only when it is Some. The inner
                    // delayed step formats the draft, and FormattedDraftState carries the model
                    // and that computation into the sending steps.
                    return Tuple.Create(model, Cmd.ofAsyncMsgOption(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new FormattedDraftState(model,
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new FormatDraftStep(model))))), NavigationMessage.NoOp);
                case Message.Close _:
                    // OnSent may be null. Unit is passed as null, as F# represents it.
                    model.OnSent?.Invoke(null);
                    return Tuple.Create(model, none, NavigationMessage.CloseHoverPage);
                default:
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
        }

        /// <summary>One contact row: name and numbers; tapping selects it.</summary>
        internal static ViewElement drawContact(FSharpFunc<Message, Unit> dispatch, Contact contact) =>
            View.StackLayout(
                children: new[] { View.Label(text: contact.Name), View.Label(text: string.Join(", ", contact.Numbers), textColor: Colors.darkGray) },
                padding: new Thickness(16, 6),
                gestureRecognizers: new[] { View.TapGestureRecognizer(new ContactSelectionCommand(dispatch, contact)) });

        /// <summary>
        /// The created event dispatches Load when the layout is first built, which starts
        /// loadContacts.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            View.StackLayout(children: new ContactViewSequence(model, dispatch, null, 0, null).ToList(),
                created: FuncConvert.FromAction<object>(_ => dispatch.Invoke(new Message.Load())));

        internal sealed partial class ContactViewSequence
        {
            /// <summary>Yields the contact list, or the selected contact with its numbers and a send button.</summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // The sequence yields one block and then ends: any call after the first returns 0,
                // which means finished.
                if (StepCounter != 0) { current = null; return 0; }
                // Set before building so that a later call ends the sequence.
                StepCounter = 1;
                if (model.SelectedContact == null)
                {
                    next = model.Contacts.Select(c => drawContact(dispatch, c)).ToList();
                    // Returning 2 splices the whole of next into the output instead of yielding
                    // one element.
                    return 2;
                }
                Contact c = model.SelectedContact.Value;
                // Tapping the name goes through ClearSelectionCommand, which leads back to the
                // full list.
                var views = new List<ViewElement> { View.Label(text: c.Name, gestureRecognizers: new[] { View.TapGestureRecognizer(new ClearSelectionCommand(dispatch)) }) };
                // Only address-book entries show selectable numbers; a server contact shows just
                // its name and the send button.
                if (c is Contact.Local)
                    views.AddRange(c.Numbers.Select(n => View.Label(text: (model.SelectedNumbers.Contains(n) ? "[x] " : "[ ] ") + n,
                        gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(new Message.ToggleNumber(n))) })));
                views.Add(View.Button(text: Localization.Resources.Common_Contact, command: () => dispatch.Invoke(new Message.Send())));
                next = views;
                return 2;
            }

            /// <summary>
            /// Marks the sequence finished so a later GenerateNext returns 0.
            /// </summary>
            public override void Close() { StepCounter = 1; }
            public override bool CheckClose => false;
            public override ViewElement LastGenerated => current;
            /// <summary>
            /// Starts again from step 0 with the same model, so the views can be enumerated again.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator() => new ContactViewSequence(model, dispatch, contacts, 0, null);
        }

        internal sealed partial class BindContactsContinuation
        {
            /// <summary>
            /// The async that yields the address-book entries, with binder as the step that
            /// receives them.
            /// </summary>
            public FSharpAsync<FSharpList<LocalContact>> computation;
            public FSharpFunc<FSharpList<LocalContact>, FSharpAsync<Message>> binder;
        }

        internal sealed class ReturnContactsMessage : FSharpFunc<FSharpList<LocalContact>, FSharpAsync<Message>>
        {
            /// <summary>
            /// Wraps each address-book entry as a Local contact inside ContactsLoaded, which is the
            /// shape loadContacts expects.
            /// </summary>
            public override FSharpAsync<Message> Invoke(FSharpList<LocalContact> contacts) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Message>(new Message.ContactsLoaded(ListModule.OfSeq(contacts.Select(c => (Contact)new Contact.Local(c)))));
        }

        internal sealed partial class FormattedDraftState
        {
            public Model model;
            /// <summary>
            /// Async that yields the formatted draft, or None.
            /// </summary>
            public FSharpAsync<FSharpOption<DraftMessageEntry>> formatted;

            internal FormattedDraftState(Model model, FSharpAsync<FSharpOption<DraftMessageEntry>> formatted)
            {
                this.model = model;
                this.formatted = formatted;
            }
        }

        internal sealed class ReplyToMsgIdSelector : FSharpFunc<DraftMessageEntry, FSharpOption<int>>
        {
            /// <summary>
            /// Delegates to GetReplyToMsgId for the draft's reply target.
            /// </summary>
            public override FSharpOption<int> Invoke(DraftMessageEntry draft) => new GetReplyToMsgId().Invoke(draft);
        }

        /// <summary>Sends the server contact's media with the formatted draft, then answers Close.</summary>
        internal sealed class ContactMediaBuilder : FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>>
        {
            public Model model; public InputMediaContact media; public FSharpOption<int> replyToMsgId;

            internal ContactMediaBuilder(Model model, InputMediaContact media, FSharpOption<int> replyToMsgId)
            {
                this.model = model; this.media = media; this.replyToMsgId = replyToMsgId;
            }

            /// <summary>
            /// After BuildContactSendStep completes, this yields Some(Close). Close then runs
            /// OnSent and closes the overlay.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpOption<DraftMessageEntry> formattedDraft) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(new BuildContactSendStep(model, media, replyToMsgId).Invoke(formattedDraft),
                    FuncConvert.FromFunc<Unit, FSharpAsync<FSharpOption<Message>>>(_ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpOption<Message>.Some(new Message.Close()))));
        }

        internal sealed class BindFormattedDraft2 : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<DraftMessageEntry>> computation; public FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>> binder;

            internal BindFormattedDraft2(FSharpAsync<FSharpOption<DraftMessageEntry>> computation, FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>> binder)
            {
                this.computation = computation; this.binder = binder;
            }

            /// <summary>
            /// Chains computation into binder through the async primitives, so binder runs with the
            /// formatted draft once it is ready.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class StoredComputation : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            public FSharpAsync<FSharpOption<Message>> computation;
            internal StoredComputation(FSharpAsync<FSharpOption<Message>> computation) { this.computation = computation; }
            /// <summary>
            /// Ignores its unit argument and hands back the stored computation each time.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar) => computation;
        }

        internal sealed class BindContinuation : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation; public FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder;
            internal BindContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs the unit-returning computation first and then the binder, which yields the
            /// optional message.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class SuccessReturn : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;
            internal SuccessReturn(FSharpOption<Message> value) { this.value = value; }
            /// <summary>
            /// Completes at once with the stored value, without any waiting.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) => ctxt.OnSuccess(value);
        }

        internal sealed partial class CloseMessageAsync
        {
            /// <summary>
            /// An async that yields Some(Close) through CompleteMessageOption.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar) =>
                AsyncPrimitives.MakeAsync(new CompleteMessageOption(FSharpOption<Message>.Some(new Message.Close())));
        }

        /// <summary>The contact list control (a plain CollectionView).</summary>
        internal sealed class CustomCollectionView : CollectionView { }
    }
}
