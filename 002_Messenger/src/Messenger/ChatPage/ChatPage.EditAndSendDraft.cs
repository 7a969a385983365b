/*
 * Sends or edits a chat message from the draft saved for the peer, written as F# async closures
 * chained through small continuation objects. For an edit, PeerLoader resolves the chat's input
 * peer, DraftInputPeerHandler loads the formatted draft, and DraftEditBuilder builds the edit
 * request from that draft and the message held in model.replyTo, then loads the stored copy of
 * that message and hands all three to the edit handler. For a send, DraftSendBuilder builds a send
 * request and queues it for the current client, then SendCleanupContinuation starts deleting the
 * draft and, on Android, refocuses the editor after a reply. Each Bind* class runs one async step
 * and passes its result to the next closure, and every step shares the same ChatPageModel.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Xamarin.TextEditor;

using ChatPageModel = Messenger.Models.ChatPage.Model;
using ChatMessage = Messenger.Models.ChatPage.ChatMessage;
using Message = Messenger.ChatPage.Model.Message;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using DraftMessageEntry = MtProto.Api.Scheme.Common.DraftMessageEntry;
using InputPeer = MtProto.Api.Scheme.Common.InputPeer;
using Messages_SendMessage = MtProto.Api.Scheme.Params.Messages_SendMessage;
using Messages_EditMessage = MtProto.Api.Scheme.Params.Messages_EditMessage;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        internal sealed partial class BindDialogMessageAsync : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            /// <summary>
            /// Runs the stored-message lookup held in computation and passes its option result to
            /// binder through the same activation, so errors and cancellation of the lookup reach
            /// ctxt.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Message>, FSharpOption<DialogMessage>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Builds the edit request from the saved draft and continues with the stored message being edited.
        /// </summary>
        internal sealed class DraftEditBuilder : FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>>
        {
            /// <summary>
            /// Chat state shared along the chain; replyTo must hold the message being edited by the
            /// time Invoke runs.
            /// </summary>
            public ChatPageModel model;
            public InputPeer inputPeer;

            internal DraftEditBuilder(ChatPageModel model, InputPeer inputPeer)
            {
                this.model = model;
                this.inputPeer = inputPeer;
            }

            /// <summary>
            /// Both draft and model.replyTo are read through .Value with no check, so both must be
            /// Some here. The edit targets the replied-to message's Id cast to int and carries the
            /// trimmed draft text and its entities, with the remaining optional parameters left
            /// null.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpOption<DraftMessageEntry> draft)
            {
                DraftMessageEntry entry = draft.Value;
                // Trim drops leading and trailing whitespace, so a draft of "  ok \n" goes out as
                // "ok".
                Messages_EditMessage edit = new Messages_EditMessage(false, inputPeer, (int)model.replyTo.Value.message.Id, FSharpOption<string>.Some(entry.Message.Trim()), null, null, entry.Entities, null);

                ChatMessage editedMessage = model.replyTo.Value.message;
                // The stored copy is looked up by the same Id used in the request, so the handler
                // receives both the request and the locally saved message.
                FSharpAsync<FSharpOption<DialogMessage>> storedMessage = Messenger.Shared.Storage.Message.getByIdAsync(editedMessage.Id);
                FSharpFunc<FSharpOption<DialogMessage>, FSharpAsync<FSharpOption<Message>>> handler = new EditMessageHandler(model, draft, edit);
                // MakeAsync only wraps the bind; the lookup and the handler run when the returned
                // async is started.
                return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new BindDialogMessageAsync(storedMessage, handler));
            }
        }

        /// <summary>
        /// Binds the draft-lookup step of the edit path: runs computation, then calls binder with
        /// the draft option.
        /// </summary>
        internal sealed class BindDraftContinuation : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<DraftMessageEntry>> computation;
            public FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>> binder;

            internal BindDraftContinuation(FSharpAsync<FSharpOption<DraftMessageEntry>> computation, FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Message>, FSharpOption<DraftMessageEntry>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Loads the formatted draft for the current peer and builds the edit request from it.
        /// </summary>
        internal sealed class DraftInputPeerHandler : FSharpFunc<InputPeer, FSharpAsync<FSharpOption<Message>>>
        {
            public ChatPageModel model;

            internal DraftInputPeerHandler(ChatPageModel model)
            {
                this.model = model;
            }

            /// <summary>
            /// The draft is keyed by model.peer, while the request uses the inputPeer resolved in
            /// the previous step.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(InputPeer inputPeer)
            {
                FSharpAsync<FSharpOption<DraftMessageEntry>> draft = getFormattedDraft(model.peer);
                FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>> builder = new DraftEditBuilder(model, inputPeer);
                return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new BindDraftContinuation(draft, builder));
            }
        }

        /// <summary>
        /// Binds the input-peer lookup to the draft-loading step, so the draft is fetched only
        /// after the peer is resolved.
        /// </summary>
        internal sealed class BindPeerContinuation : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<FSharpOption<Message>>> binder;

            internal BindPeerContinuation(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<FSharpOption<Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Message>, InputPeer>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Resolves the input peer of the chat and starts the message edit.
        /// </summary>
        internal sealed class PeerLoader : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            public ChatPageModel model;

            internal PeerLoader(ChatPageModel model)
            {
                this.model = model;
            }

            /// <summary>
            /// Resolves the input peer from model.peerInfo.Id; each later step starts only after
            /// the one before it completes.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
            {
                FSharpAsync<InputPeer> inputPeer = Messenger.Shared.Storage.Peer.toInputPeerAsync(model.peerInfo.Id);
                FSharpFunc<InputPeer, FSharpAsync<FSharpOption<Message>>> handler = new DraftInputPeerHandler(model);
                return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new BindPeerContinuation(inputPeer, handler));
            }
        }

        internal sealed class FocusEditorAction : FSharpFunc<TextEditorView, Unit>
        {
            internal FocusEditorAction()
            {
            }

            /// <summary>
            /// F# Unit is represented by null in compiled code, hence the null return.
            /// </summary>
            public override Unit Invoke(TextEditorView x)
            {
                x.Focus();
                return null;
            }
        }

        /// <summary>
        /// Completes the async at once with the stored option and does no further work.
        /// </summary>
        internal sealed class ReturnMessageContinuation2 : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;

            internal ReturnMessageContinuation2(FSharpOption<Message> value)
            {
                this.value = value;
            }

            /// <summary>
            /// A null value here is F# None.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        internal sealed class EmptyMessageFactory : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            internal EmptyMessageFactory()
            {
            }

            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
            {
                // Passing null yields None, so the send path finishes with no Message.
                return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new ReturnMessageContinuation2(null));
            }
        }

        internal sealed class DelayedMessageResult : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            public FSharpAsync<FSharpOption<Message>> computation2;

            internal DelayedMessageResult(FSharpAsync<FSharpOption<Message>> computation2)
            {
                this.computation2 = computation2;
            }

            /// <summary>
            /// Ignores its unit argument and returns the delayed computation, whose
            /// EmptyMessageFactory is invoked again each time it runs.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        internal sealed class SequenceContinuation : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> part2;

            internal SequenceContinuation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            /// <summary>
            /// Runs computation1 for its effect, then continues with part2; in the send cleanup
            /// this places the empty result after the focus step.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Message>, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// After the message is queued: deletes the stored draft and, on Android, refocuses the editor after a reply.
        /// </summary>
        internal sealed class SendCleanupContinuation : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            public ChatPageModel model;
            public Messages_SendMessage message;

            internal SendCleanupContinuation(ChatPageModel model, Messages_SendMessage message)
            {
                this.model = model;
                this.message = message;
            }

            /// <summary>
            /// The cleanup runs only after the queue put has completed, so the draft is removed
            /// once the request is queued.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> deleteDraft = Messenger.Shared.Storage.DraftMessage.delete(model.chatId, false);
                // Start launches the delete without waiting for it, and the null token means the
                // default cancellation token, so the chain carries on at once.
                FSharpAsync.Start(deleteDraft, null);

                // Keyboard handling applies only to Android replies; ReplyToMsgId is the option
                // from replyToMessageId, where null means None.
                if (Runtime.isAndroid && message.ReplyToMsgId != null)
                {
                    model.keepKeyboardOpen.contents = true;
                    // Focuses the editor only when inputRef currently holds a view; an empty
                    // reference skips the focus.
                    OptionModule.Iterate<TextEditorView>(new FocusEditorAction(), model.inputRef.TryValue);
                }
                // Zero is a no-op async; sequencing through it keeps the focus work above
                // synchronous and ahead of the empty result.
                FSharpAsync<Unit> focusStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

                FSharpAsync<FSharpOption<Message>> emptyResult = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<Message>>(new EmptyMessageFactory());
                FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> result = new DelayedMessageResult(emptyResult);
                return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new SequenceContinuation(focusStep, result));
            }
        }

        /// <summary>
        /// Binds the queue put to the cleanup step, so SendCleanupContinuation runs only after
        /// putAsync completes.
        /// </summary>
        internal sealed class BindUnitContinuation : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder;

            internal BindUnitContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Message>, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Builds the send request from the saved draft and puts it into the outgoing message queue.
        /// </summary>
        internal sealed class DraftSendBuilder : FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>>
        {
            public ChatPageModel model;
            public InputPeer inputPeer;
            public long randomId;

            internal DraftSendBuilder(ChatPageModel model, InputPeer inputPeer, long randomId)
            {
                this.model = model;
                this.inputPeer = inputPeer;
                this.randomId = randomId;
            }

            /// <summary>
            /// The draft must be Some, since .Value is read without a check. The reply target comes
            /// from replyToMessageId with a null second argument, and None sends a message that is
            /// not a reply.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpOption<DraftMessageEntry> draft)
            {
                FSharpOption<int> replyTo = replyToMessageId(model, null);
                DraftMessageEntry entry = draft.Value;
                // Only the fourth flag is true. randomId is passed through from the constructor
                // unchanged, and the text is trimmed the same way as for edits.
                Messages_SendMessage message = new Messages_SendMessage(false, false, false, true, inputPeer, replyTo, entry.Message.Trim(), randomId, null, entry.Entities, null);

                // The request is wrapped as a NewSendMessage queue item for
                // Messenger.Shared.Client.current.
                FSharpAsync<Unit> queued = Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMessage(message), Messenger.Shared.Client.current);
                FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> cleanup = new SendCleanupContinuation(model, message);
                return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new BindUnitContinuation(queued, cleanup));
            }
        }

        /// <summary>
        /// Binds a draft lookup to a builder with the same signature as DraftSendBuilder and
        /// DraftEditBuilder.
        /// </summary>
        internal sealed class BindDraftEntryContinuation : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<DraftMessageEntry>> computation;
            public FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>> binder;

            internal BindDraftEntryContinuation(FSharpAsync<FSharpOption<DraftMessageEntry>> computation, FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                // Runs computation, then hands the draft option to binder within the same
                // activation context.
                return AsyncPrimitives.Bind<FSharpOption<Message>, FSharpOption<DraftMessageEntry>>(ctxt, computation, binder);
            }
        }
    }
}
