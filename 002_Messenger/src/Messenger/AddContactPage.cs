/*
 * Runs the page that adds a contact by phone as a Fabulous model, update and view. Typing updates
 * the model. Save sends contacts.importContacts through the current client and turns the result
 * into Saved or Failed. On Saved, store keeps the returned user entries if any contact was
 * imported; otherwise it keeps the person in the local address book, the view offers Invite, and
 * the page stays open. Every branch of update returns the new model, a command and a navigation
 * message.
 */
using System;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;
using ImportedContacts = MtProto.Api.Scheme.Contacts.ImportedContacts;
using LocalContact = Messenger.Shared.SystemTypes.LocalContact;

namespace Messenger
{
    /// <summary>
    /// Add a contact by phone (contacts.importContacts); the users the server answers are stored, so
    /// the contacts list shows them.
    /// </summary>
    public static class AddContactPage
    {
        /// <summary>
        /// Immutable: each change makes a new Model through With.
        /// </summary>
        public sealed class Model
        {
            public readonly bool Edit;
            public readonly bool FromContactsPage;
            public readonly string FirstName;
            public readonly string LastName;
            public readonly string Phone;
            public readonly bool Saving;
            /// <summary>
            /// None (null) means no message is shown. The value is also compared against
            /// NotOnServer to choose the button.
            /// </summary>
            public readonly FSharpOption<string> Error;

            public Model(bool edit, bool fromContactsPage, string firstName, string lastName, string phone, bool saving, FSharpOption<string> error)
            {
                Edit = edit; FromContactsPage = fromContactsPage; FirstName = firstName; LastName = lastName; Phone = phone; Saving = saving; Error = error;
            }

            /// <summary>
            /// Null arguments keep the old value, so With cannot set a field to null. error is not
            /// defaulted: any call without it clears the message. For example, typing a name after
            /// NotOnServer brings back the Add button.
            /// </summary>
            internal Model With(string firstName = null, string lastName = null, string phone = null, bool? saving = null, FSharpOption<string> error = null) =>
                new Model(Edit, FromContactsPage, firstName ?? FirstName, lastName ?? LastName, phone ?? Phone, saving ?? Saving, error);
        }

        public abstract class Message
        {
            public sealed class UpdateFirstName : Message { public readonly string item; public UpdateFirstName(string item) { this.item = item; } }
            public sealed class UpdateLastName : Message { public readonly string item; public UpdateLastName(string item) { this.item = item; } }
            public sealed class UpdatePhone : Message { public readonly string item; public UpdatePhone(string item) { this.item = item; } }
            public sealed class Save : Message { }
            /// <summary>
            /// found is true when the server imported at least one contact.
            /// </summary>
            public sealed class Saved : Message { public readonly bool found; public Saved(bool found) { this.found = found; } }
            public sealed class Failed : Message { }
            public sealed class Close : Message { }
            public sealed class Invite : Message { }
        }

        /// <summary>
        /// Shown as the error, and also the marker the view compares to swap Add for Invite.
        /// </summary>
        const string NotOnServer = "Not on the server: kept in the address book; invite them.";

        /// <summary>The person as an address-book entry (one who is not on the server is kept there, to invite).</summary>
        static LocalContact local(Model model) =>
            new LocalContact("added_" + model.Phone.Trim(), SetModule.Singleton(model.Phone.Trim()), model.FirstName.Trim(), model.LastName.Trim());

        /// <summary>
        /// A new page starts with empty fields, not saving and no error.
        /// </summary>
        public static Model empty(bool edit, bool fromContactsPage) => new Model(edit, fromContactsPage, "", "", "", false, null);

        /// <summary>Stores the answered users; one not imported (no account) goes to the stored address book instead.</summary>
        static FSharpAsync<bool> store(ImportedContacts imported, Model model)
        {
            // Only the UserEntry cases of the returned users are kept and stored.
            var users = imported.Users.OfType<MtProto.Api.Scheme.Common.User.UserEntry>().Select(u => u.Item).ToList();
            // found comes from Imported, not from the user list: one imported contact is enough.
            bool found = imported.Imported.Length > 0;
            // The Boolean the storage call returns is ignored. The async always yields found once
            // storing finishes.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(found ? Messenger.Shared.Storage.User.storeAsync(users)
                : Messenger.Shared.Storage.LocalContacts.storeAsync(new[] { local(model) }, false),
                FuncConvert.FromFunc<Unit, FSharpAsync<bool>>(_ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(found)));
        }

        /// <summary>
        /// Returns the new model, the commands to run and a navigation message. Only Saved (when
        /// found), Invite and Close close the page.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            switch (msg)
            {
                case Message.UpdateFirstName m: return Tuple.Create(model.With(firstName: m.item), none, NavigationMessage.NoOp);
                case Message.UpdateLastName m: return Tuple.Create(model.With(lastName: m.item), none, NavigationMessage.NoOp);
                case Message.UpdatePhone m: return Tuple.Create(model.With(phone: m.item), none, NavigationMessage.NoOp);
                // Save is ignored while a request runs or when the phone is blank after trimming;
                // such a message falls to default.
                case Message.Save _ when !model.Saving && model.Phone.Trim().Length > 0:
                    // DateTime.UtcNow.Ticks serves as the contact's client id, and names and phone
                    // are trimmed.
                    var contact = InputContact.NewInputPhoneContact(new InputPhoneContact(DateTime.UtcNow.Ticks, model.Phone.Trim(), model.FirstName.Trim(), model.LastName.Trim()));
                    var request = MtProto.Client.Api.Contacts.importContacts(new[] { contact });
                    // Saving is set before the request runs. An Ok answer is stored and then
                    // becomes Saved, while an error result becomes Failed without storing.
                    return Tuple.Create(model.With(saving: true), Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                        MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current, request),
                        FuncConvert.FromFunc<FSharpResult<ImportedContacts, MtProto.Client.Client.RequestError>, FSharpAsync<Message>>(r => r.IsOk
                            ? ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(store(r.ResultValue, model), FuncConvert.FromFunc<bool, FSharpAsync<Message>>(found =>
                                ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Message>(new Message.Saved(found))))
                            : ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Message>(new Message.Failed())))), NavigationMessage.NoOp);
                case Message.Saved saved:
                    // Publishes the change whether or not the contact was found, since either
                    // branch of store may have stored something.
                    ContactsPage.changed.Pub(null);
                    return saved.found
                        ? Tuple.Create(model.With(saving: false), none, NavigationMessage.CloseHoverPage)
                        : Tuple.Create(model.With(saving: false, error: FSharpOption<string>.Some(NotOnServer)), none, NavigationMessage.NoOp);
                case Message.Invite _:
                    // Starts the invite for the address-book entry and closes the page in the same
                    // step.
                    return Tuple.Create(model, InviteContactsPage.inviteCmd<Message>(local(model)), NavigationMessage.CloseHoverPage);
                case Message.Failed _:
                    // Any request error clears Saving and shows one fixed localized message.
                    return Tuple.Create(model.With(saving: false, error: FSharpOption<string>.Some(Localization.Resources.CreateChannelPage_Error)), none, NavigationMessage.NoOp);
                case Message.Close _:
                    return Tuple.Create(model, none, NavigationMessage.CloseHoverPage);
                default:
                    // Also catches Save rejected by the guard, returning the model unchanged.
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// Error text decides the main button: NotOnServer shows Invite, any other state shows Add.
        /// The label is hidden when there is no error.
        /// </summary>
        public static ViewElement view(FSharpFunc<Unit, FSharpOption<VisualElement>> getView, Model model, FSharpFunc<Message, Unit> dispatch) =>
            View.StackLayout(padding: new Thickness(16), backgroundColor: Color.White, children: new[]
            {
                View.Label(text: Localization.Resources.ChatsInfoPage_AddContact, fontAttributes: FontAttributes.Bold),
                PageRequests.entry(model.FirstName, "First name", t => dispatch.Invoke(new Message.UpdateFirstName(t))),
                PageRequests.entry(model.LastName, "Last name", t => dispatch.Invoke(new Message.UpdateLastName(t))),
                PageRequests.entry(model.Phone, "Phone", t => dispatch.Invoke(new Message.UpdatePhone(t)), Keyboard.Telephone),
                View.Label(text: model.Error == null ? "" : model.Error.Value, textColor: Color.Red, isVisible: model.Error != null),
                model.Error != null && model.Error.Value == NotOnServer
                    ? View.Button(text: "Invite", command: () => dispatch.Invoke(new Message.Invite()))
                    : View.Button(text: "Add", command: () => dispatch.Invoke(new Message.Save())),
                View.Button(text: Localization.Resources.ChannelInfoPage_CancelButton, command: () => dispatch.Invoke(new Message.Close())),
            });
    }
}
