/*
 * Turns a picked local contact into a queued contact message for the current recipient. The chain
 * starts from the model's draft (ContactNumberStep's `formatted` is built by FormatDraftStep) and
 * continues through each step's async bind. ContactNumberStep builds the contact media and reply
 * id, then BuildContactSendStep adds the caption and random id and resolves the peer.
 * SendContactMediaStep queues a send-media request, and DeleteDraftStep then removes the stored
 * draft. ReadAddressBookStep separately loads the address book and hands the list to
 * ReturnContactsMessage to produce a Message. The other small classes are single-purpose closures
 * (field getters, option wrappers, immediate-success continuations) used by these steps.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static Messenger.Shared.SystemTypes;

namespace Messenger
{
    public static partial class SendContactPage
    {
        internal sealed partial class BindContactsContinuation : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            /// <summary>
            /// Holds the address-book read and the function that turns its list into a Message, so
            /// that both are available when the async is started.
            /// </summary>
            internal BindContactsContinuation(FSharpAsync<FSharpList<LocalContact>> computation, FSharpFunc<FSharpList<LocalContact>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                // Runs the contact read and feeds its list to the binder; the binder's Message
                // becomes this async's result. If the read fails or is cancelled, the binder is
                // not called.
                return AsyncPrimitives.Bind<Message, FSharpList<LocalContact>>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class ReadAddressBookStep : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            internal ReadAddressBookStep()
            {
            }

            /// <summary>
            /// Logs a trace line, then returns an async that reads every local contact and maps the
            /// list to a Message through ReturnContactsMessage.
            /// </summary>
            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                Log.kprintf<Unit>(SendContactPage.Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Reading local address book"), Log.LogType.Trace);
                FSharpAsync<FSharpList<LocalContact>> contacts = Messenger.Platform.AddressBookContacts.getAll();
                FSharpFunc<FSharpList<LocalContact>, FSharpAsync<Message>> toMessage = new ReturnContactsMessage();
                return AsyncPrimitives.MakeAsync<Message>(new BindContactsContinuation(contacts, toMessage));
            }
        }

        [Serializable]
        internal sealed class ReturnDraftOption : FSharpFunc<AsyncActivation<FSharpOption<DraftMessageEntry>>, AsyncReturn>
        {
            /// <summary>
            /// Value handed to the continuation unchanged; null here is F#'s None.
            /// </summary>
            public FSharpOption<DraftMessageEntry> value;

            internal ReturnDraftOption(FSharpOption<DraftMessageEntry> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<DraftMessageEntry>> ctxt)
            {
                // Completes at once with the stored option, so a missing draft still gives a valid
                // async result.
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed class WrapDraftOption : FSharpFunc<DraftMessageEntry, FSharpOption<DraftMessageEntry>>
        {
            internal WrapDraftOption()
            {
            }

            public override FSharpOption<DraftMessageEntry> Invoke(DraftMessageEntry draft)
            {
                // Lifts the formatted draft into Some so both branches of FormatDraftStep yield
                // the same option type.
                return FSharpOption<DraftMessageEntry>.Some(draft);
            }
        }

        [Serializable]
        internal sealed class FormatDraftStep : FSharpFunc<Unit, FSharpAsync<FSharpOption<DraftMessageEntry>>>
        {
            public Model model;

            internal FormatDraftStep(Model model)
            {
                this.model = model;
            }

            /// <summary>
            /// Yields None when the model has no draft, otherwise Some of the draft formatted
            /// through DraftApi with the current client.
            /// </summary>
            public override FSharpAsync<FSharpOption<DraftMessageEntry>> Invoke(Unit unitVar)
            {
                FSharpOption<DraftMessageEntry> draftOption = model.DraftMessage;
                // F# represents None as null, so this is the "no draft" branch.
                if (draftOption == null)
                {
                    return AsyncPrimitives.MakeAsync<FSharpOption<DraftMessageEntry>>(new ReturnDraftOption(null));
                }
                DraftMessageEntry draft = draftOption.Value;
                // Formatting is asynchronous; Async.map wraps its result without blocking.
                return global::Async.map<DraftMessageEntry, FSharpOption<DraftMessageEntry>>(new WrapDraftOption(), DraftApi.formatDraft(draft, Messenger.Shared.Client.current));
            }
        }

        [Serializable]
        internal sealed class ReturnMessageOption : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;

            internal ReturnMessageOption(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                // Completes immediately with the captured option, whether Some or None.
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed class GetReplyToMsgId : FSharpFunc<DraftMessageEntry, FSharpOption<int>>
        {
            internal GetReplyToMsgId()
            {
            }

            public override FSharpOption<int> Invoke(DraftMessageEntry x)
            {
                // Used with Option.bind: no draft or a draft without a reply id both give None,
                // and a draft replying to message 42 gives Some 42.
                return x.ReplyToMsgId;
            }
        }

        [Serializable]
        internal sealed class GetDraftText : FSharpFunc<DraftMessageEntry, string>
        {
            internal GetDraftText()
            {
            }

            public override string Invoke(DraftMessageEntry x)
            {
                // Read through Option.map in BuildContactSendStep, where a missing draft falls
                // back to "".
                return x.Message;
            }
        }

        [Serializable]
        internal sealed class GetDraftEntities : FSharpFunc<DraftMessageEntry, FSharpOption<MessageEntity[]>>
        {
            internal GetDraftEntities()
            {
            }

            public override FSharpOption<MessageEntity[]> Invoke(DraftMessageEntry d)
            {
                // Used with Option.bind, so entities are sent only when a formatted draft exists
                // and carries them.
                return d.Entities;
            }
        }

        [Serializable]
        internal sealed class ReturnUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal ReturnUnitContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Unit's runtime value is null, so this completes the async with ().
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ReturnUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Final binder after the draft delete; ends the chain with ().
                return AsyncPrimitives.MakeAsync<Unit>(new ReturnUnitContinuation());
            }
        }

        [Serializable]
        internal sealed class BindDeleteDraftResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindDeleteDraftResult(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs the draft delete and then the finishing binder; a failed delete skips the
                // binder and surfaces the failure.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class DeleteDraftStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Model model;

            internal DeleteDraftStep(Model model)
            {
                this.model = model;
            }

            /// <summary>
            /// Removes the stored draft for the model's recipient once the message is queued, then
            /// completes with unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> deleteDraft = Messenger.Shared.Storage.DraftMessage.delete(model.Recipient, false);
                FSharpFunc<Unit, FSharpAsync<Unit>> done = new ReturnUnitAsync();
                return AsyncPrimitives.MakeAsync<Unit>(new BindDeleteDraftResult(deleteDraft, done));
            }
        }

        [Serializable]
        internal sealed class BindQueuePutResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindQueuePutResult(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class SendContactMediaStep : FSharpFunc<InputPeer, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Captured values from the earlier steps, kept until the resolved peer arrives.
            /// </summary>
            public Model model;
            public FSharpOption<int> replyId;
            public FSharpOption<DraftMessageEntry> formattedDraft;
            public string text;
            public long randomId;
            public InputMedia media;

            internal SendContactMediaStep(Model model, FSharpOption<int> replyId, FSharpOption<DraftMessageEntry> formattedDraft, string text, long randomId, InputMedia media)
            {
                this.model = model;
                this.replyId = replyId;
                this.formattedDraft = formattedDraft;
                this.text = text;
                this.randomId = randomId;
                this.media = media;
            }

            /// <summary>
            /// Builds the send-media request for the resolved peer, puts it into the outgoing
            /// message queue, and only after that deletes the draft.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(InputPeer peer)
            {
                // Caption and entities come from the formatted draft and the reply id from the raw
                // draft, so the contact is sent with the draft's text as its caption.
                MtProto.Api.Scheme.Params.Messages_SendMedia sendMedia = new MtProto.Api.Scheme.Params.Messages_SendMedia(false, false, true, peer, replyId, media, text, randomId, FSharpOption<ReplyMarkup>.None, OptionModule.Bind<DraftMessageEntry, MessageEntity[]>(new GetDraftEntities(), formattedDraft), FSharpOption<int>.None);
                FSharpAsync<Unit> putInQueue = Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(sendMedia), Messenger.Shared.Client.current);
                FSharpFunc<Unit, FSharpAsync<Unit>> deleteDraft = new DeleteDraftStep(model);
                // Bind order means the draft is removed only if queuing succeeded; a failed put
                // leaves the draft in storage.
                return AsyncPrimitives.MakeAsync<Unit>(new BindQueuePutResult(putInQueue, deleteDraft));
            }
        }

        [Serializable]
        internal sealed class BindInputPeerAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<Unit>> binder;

            internal BindInputPeerAsync(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Waits for the recipient's InputPeer, then passes it to SendContactMediaStep.
                return AsyncPrimitives.Bind<Unit, InputPeer>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class BuildContactSendStep : FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<Unit>>
        {
            public Model model;
            public InputMediaContact contactMedia;
            public FSharpOption<int> replyId;

            internal BuildContactSendStep(Model model, InputMediaContact contactMedia, FSharpOption<int> replyId)
            {
                this.model = model;
                this.contactMedia = contactMedia;
                this.replyId = replyId;
            }

            /// <summary>
            /// Receives the formatted draft option and prepares every remaining request value
            /// before resolving the peer.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpOption<DraftMessageEntry> formattedDraft)
            {
                // With no draft the caption is the empty string. With a draft holding "hi" the
                // caption is "hi".
                string text = OptionModule.DefaultValue<string>("", OptionModule.Map<DraftMessageEntry, string>(new GetDraftText(), formattedDraft));
                // Eight random bytes are read as a 64-bit integer and made non-negative. For
                // example, a raw value of -5 becomes 5.
                long randomId = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
                InputMedia media = InputMedia.NewInputMediaContact(contactMedia);
                // Peer lookup is asynchronous, so the send continues inside the bind below.
                FSharpAsync<InputPeer> peer = Messenger.Shared.Storage.Peer.toInputPeerAsync(model.Recipient);
                FSharpFunc<InputPeer, FSharpAsync<Unit>> send = new SendContactMediaStep(model, replyId, formattedDraft, text, randomId, media);
                return AsyncPrimitives.MakeAsync<Unit>(new BindInputPeerAsync(peer, send));
            }
        }

        [Serializable]
        internal sealed class BindFormattedDraft : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<DraftMessageEntry>> formatted;
            public FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<Unit>> binder;

            internal BindFormattedDraft(FSharpAsync<FSharpOption<DraftMessageEntry>> formatted, FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<Unit>> binder)
            {
                this.formatted = formatted;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs the draft-formatting async and passes its option to BuildContactSendStep.
                return AsyncPrimitives.Bind<Unit, FSharpOption<DraftMessageEntry>>(ctxt, formatted, binder);
            }
        }

        [Serializable]
        internal sealed class ContactNumberStep : FSharpFunc<string, FSharpAsync<Unit>>
        {
            public Model model;
            /// <summary>
            /// Async from FormatDraftStep, not yet run. Formatting happens only when
            /// BindFormattedDraft binds it, after a phone number is chosen.
            /// </summary>
            public FSharpAsync<FSharpOption<DraftMessageEntry>> formatted;
            public LocalContact contact;

            internal ContactNumberStep(Model model, FSharpAsync<FSharpOption<DraftMessageEntry>> formatted, LocalContact contact)
            {
                this.model = model;
                this.formatted = formatted;
                this.contact = contact;
            }

            /// <summary>
            /// Called with the chosen phone number of the captured contact; starts the
            /// formatting-and-send chain.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(string phoneNumber)
            {
                // Name fields come from the local contact; the fourth argument is always the empty
                // string here.
                InputMediaContact contactMedia = new InputMediaContact(phoneNumber, contact.FirstName, contact.LastName, "");
                // Reply id is taken from the unformatted model draft, not from the formatted copy.
                FSharpOption<int> replyId = OptionModule.Bind<DraftMessageEntry, int>(new GetReplyToMsgId(), model.DraftMessage);
                FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<Unit>> send = new BuildContactSendStep(model, contactMedia, replyId);
                return AsyncPrimitives.MakeAsync<Unit>(new BindFormattedDraft(formatted, send));
            }
        }

        [Serializable]
        internal sealed class CompleteMessageOption : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;

            internal CompleteMessageOption(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                // Same immediate success as ReturnMessageOption: the stored option is returned
                // without any further work.
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed partial class CloseMessageAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            /// <summary>
            /// Captures no values, so each instance is stateless.
            /// </summary>
            internal CloseMessageAsync()
            {
            }
        }
    }
}
