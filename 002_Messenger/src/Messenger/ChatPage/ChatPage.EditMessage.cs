/*
 * Builds the asynchronous work that edits a chat message and then returns page commands, with each
 * F# async step written as its own closure class. EditMessageCmdAsync looks up the chat's input
 * peer, and PeerEditContinuation then runs EditMessageAsync. EditMessageAsync either sends an edit
 * request at once or first formats the current draft and sends its text and entities through
 * DraftEditContinuation. After the edit completes, InputPanelResetCmds yields a single command
 * that returns the input panel to normal. The Bind continuation classes chain one computation into
 * the next through AsyncPrimitives.Bind, so a failure in an earlier step stops the later ones from
 * running.
 */
using Fabulous;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using MtProto.Api.Scheme.Common;
using static MtProto.Client.Client;
using static MtProto.Client.Api;
using static Messenger.Shared.SystemTypes;

namespace Messenger.ChatPage
{
    using ChatModel = Messenger.Models.ChatPage.Model;
    using ChatMessage = Messenger.Models.ChatPage.ChatMessage;
    using ChatPageMessage = Messenger.ChatPage.Model.Message;
    using ContextMenuItem = Messenger.Xamarin.Effects.ContextMenuItem;
    using InputPanelState = Messenger.Models.ChatPage.State.InputPanelState;
    using SharedClient = Messenger.Shared.Client;
    using StoragePeer = Messenger.Shared.Storage.Peer;
    using MessageCmd = FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, Unit>>;
    using MessageCmdList = FSharpList<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, Unit>>>;

    public static partial class ChatPage
    {
        /// <summary>
        /// When invoked with unit, it wraps ContextMenuItemBody in the default async builder's
        /// Delay, so the body only runs once the async starts, and hands that delayed computation
        /// to ContextMenuItemRunner through MakeAsync; the result is an optional page message.
        /// </summary>
        internal sealed class ContextMenuItemAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<ChatPageMessage>>>
        {
            public ChatModel model;
            public ChatMessage msg;
            public ContextMenuItem item;

            internal ContextMenuItemAsync(ChatModel model, ChatMessage msg, ContextMenuItem item)
            {
                this.model = model;
                this.msg = msg;
                this.item = item;
            }

            public override FSharpAsync<FSharpOption<ChatPageMessage>> Invoke(Unit unit)
            {
                var body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<ChatPageMessage>>(
                    new ContextMenuItemBody(model, msg, item));
                return AsyncPrimitives.MakeAsync<FSharpOption<ChatPageMessage>>(new ContextMenuItemRunner(body));
            }
        }

        /// <summary>
        /// Final step of an edit that has a draft: it receives the draft after DraftApi.formatDraft
        /// and sends the edit request for the captured message and peer.
        /// </summary>
        internal sealed class DraftEditContinuation : FSharpFunc<DraftMessageEntry, FSharpAsync<Unit>>
        {
            public DialogMessage editMessage;
            public InputPeer inputPeer;
            public DraftMessageEntry draft;

            internal DraftEditContinuation(DialogMessage editMessage, InputPeer inputPeer, DraftMessageEntry draft)
            {
                this.editMessage = editMessage;
                this.inputPeer = inputPeer;
                this.draft = draft;
            }

            public override FSharpAsync<Unit> Invoke(DraftMessageEntry formattedDraft)
            {
                // The text and the entities both come from the formatted result. The reply
                // markup of the message being edited is kept.
                var request = Messages.editMessage(true, inputPeer, (int) editMessage.Id,
                    FSharpOption<string>.Some(formattedDraft.Message), FSharpOption<InputMedia>.None,
                    editMessage.ReplyMarkup, formattedDraft.Entities, FSharpOption<int>.None);
                // The request goes through the shared current client, and Ignore drops the
                // server's reply so this step yields unit, which is the type
                // DraftBindContinuation's caller expects.
                return FSharpAsync.Ignore(Request.executeAsync(SharedClient.current, request));
            }
        }

        /// <summary>
        /// Runs computation in the given activation and, on success, passes its DraftMessageEntry
        /// to binder, which is how draft formatting is ordered before the edit request.
        /// </summary>
        internal sealed class DraftBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<DraftMessageEntry> computation;
            public FSharpFunc<DraftMessageEntry, FSharpAsync<Unit>> binder;

            internal DraftBindContinuation(FSharpAsync<DraftMessageEntry> computation,
                FSharpFunc<DraftMessageEntry, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// Performs the edit itself, choosing one of two requests by whether the model holds a
        /// draft at the moment Invoke runs.
        /// </summary>
        internal sealed class EditMessageAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public ChatModel model;
            public DialogMessage editMessage;
            public InputPeer inputPeer;

            internal EditMessageAsync(ChatModel model, DialogMessage editMessage, InputPeer inputPeer)
            {
                this.model = model;
                this.editMessage = editMessage;
                this.inputPeer = inputPeer;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                var draft = model.draftMessage;
                // An F# option None is null at runtime, so this branch covers a chat without a
                // draft: the edit is sent with no text and no entities, carrying only the
                // message's own reply markup.
                if (draft == null)
                {
                    var request = Messages.editMessage(true, inputPeer, (int) editMessage.Id,
                        FSharpOption<string>.None, FSharpOption<InputMedia>.None, editMessage.ReplyMarkup,
                        FSharpOption<MessageEntity[]>.None, FSharpOption<int>.None);
                    return FSharpAsync.Ignore(Request.executeAsync(SharedClient.current, request));
                }

                var messageDraft = draft.Value;
                // Formatting uses the shared client, and the edit request is only built in the
                // continuation, so if formatting fails nothing is sent.
                var formatDraft = DraftApi.formatDraft(messageDraft, SharedClient.current);
                return AsyncPrimitives.MakeAsync<Unit>(new DraftBindContinuation(formatDraft,
                    new DraftEditContinuation(editMessage, inputPeer, messageDraft)));
            }
        }

        /// <summary>
        /// Mapping function that turns one page message into a command dispatching it, via
        /// Cmd.ofMsg.
        /// </summary>
        internal sealed class MessageToCmd : FSharpFunc<ChatPageMessage, MessageCmd>
        {
            internal MessageToCmd()
            {
            }

            public override MessageCmd Invoke(ChatPageMessage msg) => Cmd.ofMsg(msg);
        }

        /// <summary>
        /// Completes an async immediately with a precomputed command list by calling the
        /// activation's success continuation, so a plain value can be bound like any other async
        /// step.
        /// </summary>
        internal sealed class ReturnCmdList : FSharpFunc<AsyncActivation<MessageCmdList>, AsyncReturn>
        {
            public MessageCmdList value;

            internal ReturnCmdList(MessageCmdList value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageCmdList> ctxt) => ctxt.OnSuccess(value);
        }

        internal sealed class InputPanelResetCmds : FSharpFunc<Unit, FSharpAsync<MessageCmdList>>
        {
            internal InputPanelResetCmds()
            {
            }

            public override FSharpAsync<MessageCmdList> Invoke(Unit unit)
            {
                // Maps the one-element list holding ChangeInputPanelState Normal to commands, so
                // the result holds exactly one command.
                var commands = ListModule.Map<ChatPageMessage, MessageCmd>(new MessageToCmd(),
                    FSharpList<ChatPageMessage>.Cons(
                        ChatPageMessage.NewChangeInputPanelState(InputPanelState.Normal),
                        FSharpList<ChatPageMessage>.Empty));
                // Wrapping the list in an async lets it serve as the binder's result after the
                // edit.
                return AsyncPrimitives.MakeAsync<MessageCmdList>(new ReturnCmdList(commands));
            }
        }

        /// <summary>
        /// Orders a unit-returning computation before binder; here the edit runs first and the
        /// panel-reset commands are produced only when it succeeds.
        /// </summary>
        internal sealed class CmdListBindContinuation : FSharpFunc<AsyncActivation<MessageCmdList>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<MessageCmdList>> binder;

            internal CmdListBindContinuation(FSharpAsync<Unit> computation,
                FSharpFunc<Unit, FSharpAsync<MessageCmdList>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageCmdList> ctxt) =>
                AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// Receives the resolved InputPeer and builds the async that edits the message and then
        /// resets the panel for that peer.
        /// </summary>
        internal sealed class PeerEditContinuation : FSharpFunc<InputPeer, FSharpAsync<MessageCmdList>>
        {
            public ChatModel model;
            public DialogMessage editMessage;

            internal PeerEditContinuation(ChatModel model, DialogMessage editMessage)
            {
                this.model = model;
                this.editMessage = editMessage;
            }

            /// <summary>
            /// The edit is delayed so that model.draftMessage is read when the async runs, not when this
            /// continuation is made. Because of the bind, the panel is reset only after the edit
            /// completes without error.
            /// </summary>
            public override FSharpAsync<MessageCmdList> Invoke(InputPeer inputPeer)
            {
                var edit = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                    new EditMessageAsync(model, editMessage, inputPeer));
                return AsyncPrimitives.MakeAsync<MessageCmdList>(
                    new CmdListBindContinuation(edit, new InputPanelResetCmds()));
            }
        }

        /// <summary>
        /// Feeds the InputPeer from the lookup into binder; if the lookup fails, binder is not
        /// called, so neither the edit nor the reset happens.
        /// </summary>
        internal sealed class PeerBindContinuation : FSharpFunc<AsyncActivation<MessageCmdList>, AsyncReturn>
        {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<MessageCmdList>> binder;

            internal PeerBindContinuation(FSharpAsync<InputPeer> computation,
                FSharpFunc<InputPeer, FSharpAsync<MessageCmdList>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageCmdList> ctxt) =>
                AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// Entry point of the chain: peer lookup, then edit, then panel reset, each bound to the
        /// one before. For a chat with no draft, the trace is the lookup, then an edit request
        /// carrying only the reply markup, then a result of one ChangeInputPanelState Normal
        /// command.
        /// </summary>
        internal sealed class EditMessageCmdAsync : FSharpFunc<Unit, FSharpAsync<MessageCmdList>>
        {
            public ChatModel model;
            public DialogMessage editMessage;

            internal EditMessageCmdAsync(ChatModel model, DialogMessage editMessage)
            {
                this.model = model;
                this.editMessage = editMessage;
            }

            public override FSharpAsync<MessageCmdList> Invoke(Unit unit)
            {
                // The peer lookup is keyed by the chat's peer id.
                var peer = StoragePeer.toInputPeerAsync(model.peerInfo.Id);
                // The lookup result is not used here directly; PeerBindContinuation passes it to
                // PeerEditContinuation once the async runs.
                return AsyncPrimitives.MakeAsync<MessageCmdList>(
                    new PeerBindContinuation(peer, new PeerEditContinuation(model, editMessage)));
            }
        }
    }
}
