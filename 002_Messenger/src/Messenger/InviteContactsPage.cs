/*
 * Lists the contacts from the platform address book and shares an invitation when one is tapped.
 * Load runs the contact fetch as a command whose result comes back as Loaded, which replaces the
 * model. Invite returns inviteCmd, which opens the share sheet and dispatches nothing. Done and
 * any other message leave the state as it is. view draws one tappable label per contact, keyed by
 * its Id.
 */
using System;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;
using LocalContact = Messenger.Shared.SystemTypes.LocalContact;

namespace Messenger
{
    /// <summary>
    /// The address book's people who are not on the server; tapping one shares an invitation text.
    /// </summary>
    public static class InviteContactsPage
    {
        public sealed class Model
        {
            public readonly FSharpList<LocalContact> contacts;
            public Model(FSharpList<LocalContact> contacts) { this.contacts = contacts; }
        }

        public abstract class Message
        {
            public sealed class Load : Message { }
            public sealed class Loaded : Message { public readonly FSharpList<LocalContact> item; public Loaded(FSharpList<LocalContact> item) { this.item = item; } }
            public sealed class Invite : Message { public readonly LocalContact item; public Invite(LocalContact item) { this.item = item; } }
            public sealed class Done : Message { }
        }

        /// <summary>
        /// This is the starting state, with no rows shown until a Loaded message arrives.
        /// </summary>
        public static readonly Model empty = new Model(FSharpList<LocalContact>.Empty);

        /// <summary>
        /// The same text goes into the share request and, when sharing fails, into the log line.
        /// </summary>
        public const string InviteText = "Join me on Messenger!";

        /// <summary>Opens the system's share sheet with the invitation text for one address-book entry.</summary>
        public static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> inviteCmd<TMsg>(LocalContact contact) =>
            FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>.Cons(FuncConvert.FromAction<FSharpFunc<TMsg, Unit>>(_ =>
            {
                // The command ignores dispatch, so sharing never feeds a message back into update.
                try
                {
                    // The share title is the full name trimmed, so a contact with first name "Ann"
                    // and an empty last name gives "Ann". The returned task is not awaited, so
                    // only exceptions thrown while starting the request reach the catch.
                    global::Xamarin.Essentials.Share.RequestAsync(new global::Xamarin.Essentials.ShareTextRequest(InviteText, (contact.FirstName + " " + contact.LastName).Trim()));
                }
                catch (Exception e)
                {
                    // The log line records the exception type, the first name, the phones joined
                    // with ", ", and the invitation text.
                    Log.warn("InviteContactsPage").Invoke("no share sheet (" + e.GetType().Name + "); the invitation to " + contact.FirstName + " " + string.Join(", ", contact.Phones) + ": " + InviteText);
                }
            }), FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>.Empty);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            switch (msg)
            {
                case Message.Load _:
                    // The address-book fetch runs as a task, and its continuation wraps the
                    // resulting list in Loaded; the model is left unchanged until then.
                    return Tuple.Create(model, Cmd.ofAsyncMsg(FSharpAsync.AwaitTask(FSharpAsync.StartAsTask(Messenger.Platform.AddressBookContacts.getAll(), null, null)
                        .ContinueWith(t => (Message)new Message.Loaded(t.Result)))), NavigationMessage.NoOp);
                case Message.Loaded loaded:
                    // The whole list is replaced, not merged, so a second Load followed by Loaded
                    // replaces the earlier rows.
                    return Tuple.Create(new Model(loaded.item), Cmd.none<Message>(), NavigationMessage.NoOp);
                case Message.Invite invite:
                    return Tuple.Create(model, inviteCmd<Message>(invite.item), NavigationMessage.NoOp);
                default:
                    // Done and any other message change nothing and issue no command.
                    return Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// Each row reads the trimmed name, two spaces, then the phones joined with ", "; key c.Id
        /// lets Fabulous match rows across updates.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            View.ScrollView(View.StackLayout(
                children: model.contacts.Select(c => View.Label(text: (c.FirstName + " " + c.LastName).Trim() + "  " + string.Join(", ", c.Phones),
                    padding: new Thickness(16, 8), key: c.Id,
                    gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(new Message.Invite(c))) })).ToList()));
    }
}
