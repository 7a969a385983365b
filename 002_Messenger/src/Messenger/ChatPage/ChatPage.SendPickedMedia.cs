/*
 * Sends a media file the user picked as a chat message, built as hand-written F# async closures.
 * StartSendMediaAction starts a delayed SendMediaWorkflow in the background. That workflow rejects
 * oversized files with an alert. Otherwise it resolves the chat's peer, queues a
 * Messages_SendMedia request with the draft's text and entities, deletes the stored draft and
 * publishes ResetPanel. Each Bind*Step class is one continuation link that runs its computation
 * and then hands the result to its binder, fixing that order. FormatDraftAsync and
 * ResolveReplyMessageAsync build other async values: an optional formatted draft, and an Edit
 * message carrying a reply context.
 */
using Localization;
using Messenger.Server;
using Messenger.Shared;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;

using System;
using System.Collections.Concurrent;
using ChatModel = Messenger.Models.ChatPage.Model;
using ChatMsg = Messenger.ChatPage.Model.Message;
using ReplyContext = Messenger.Models.ChatPage.ReplyContext;
using ChatMessage = Messenger.Models.ChatPage.ChatMessage;
using MediaResult = System.Tuple<long, long, MtProto.Api.Scheme.Common.InputMedia, Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.DraftMessageEntry>>;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        /// <summary>
        /// Last link of the send chain: it publishes ResetPanel on the page's command stream and
        /// completes with unit.
        /// </summary>
        internal sealed class ResetPanelHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ResetPanelHandler()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // This runs when the binder is invoked, which is after the draft deletion has
                // finished; the Zero async that follows adds no further work.
                ChatPage.commandStream.Pub(ChatMsg.ResetPanel);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Continuation link that runs the draft deletion and then the panel-reset binder; because
        /// Bind only calls the binder after the computation succeeds, a failed delete skips the
        /// reset.
        /// </summary>
        internal sealed class BindDeleteDraftStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindDeleteDraftStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Binding through the activation ctxt keeps the binder's async on the same
                // continuation and cancellation chain.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Binder run after the media request is queued: it removes the stored draft for the
        /// model's peer, then resets the panel.
        /// </summary>
        internal sealed class DeleteDraftThenResetStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public ChatModel model;

            internal DeleteDraftThenResetStep(ChatModel model)
            {
                this.model = model;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> deleteDraft = Messenger.Shared.Storage.DraftMessage.delete(model.peerInfo.Id, false);
                FSharpFunc<Unit, FSharpAsync<Unit>> resetPanel = new ResetPanelHandler();
                // MakeAsync only wraps the link, so deletion starts when the queue-put bind runs
                // this async, not when it is built.
                return AsyncPrimitives.MakeAsync<Unit>(new BindDeleteDraftStep(deleteDraft, resetPanel));
            }
        }

        /// <summary>
        /// Same shape as BindDeleteDraftStep, one class per link: it runs the queue put and then
        /// hands control to the draft-deletion binder.
        /// </summary>
        internal sealed class BindQueuePutStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindQueuePutStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Binder that receives the InputPeer resolved for the chat and turns the captured send
        /// parameters into a queued request.
        /// </summary>
        internal sealed class SendMediaToPeer : FSharpFunc<InputPeer, FSharpAsync<Unit>>
        {
            public ChatModel model;
            public long mediaRandomId;
            public InputMedia media;
            public FSharpOption<DraftMessageEntry> formattedDraft;
            public string text;
            public FSharpOption<int> replyId;

            internal SendMediaToPeer(ChatModel model, long mediaRandomId, InputMedia media, FSharpOption<DraftMessageEntry> formattedDraft, string text, FSharpOption<int> replyId)
            {
                this.model = model;
                this.mediaRandomId = mediaRandomId;
                this.media = media;
                this.formattedDraft = formattedDraft;
                this.text = text;
                this.replyId = replyId;
            }

            public override FSharpAsync<Unit> Invoke(InputPeer inputPeer)
            {
                // Entities come from the formatted draft via OptionModule.Bind, which gives None
                // when there is no formatted draft or the selector returns None, so the request
                // then carries only the plain text.
                var sendMedia = new Messages_SendMedia(false, false, true, inputPeer, replyId, media, text, mediaRandomId, null,
                    OptionModule.Bind<DraftMessageEntry, MessageEntity[]>(new DraftEntitiesSelector(), formattedDraft), null);
                // The request is put into the message queue for Client.current rather than sent
                // from here.
                FSharpAsync<Unit> putInQueue = Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(sendMedia), Messenger.Shared.Client.current);
                FSharpFunc<Unit, FSharpAsync<Unit>> deleteDraft = new DeleteDraftThenResetStep(model);
                // Draft deletion is bound after the queue put, so if putAsync fails the draft is
                // kept and the panel is not reset.
                return AsyncPrimitives.MakeAsync<Unit>(new BindQueuePutStep(putInQueue, deleteDraft));
            }
        }

        /// <summary>
        /// First link of the send chain: it waits for the peer lookup, then passes the InputPeer to
        /// SendMediaToPeer.
        /// </summary>
        internal sealed class BindInputPeerStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<Unit>> binder;

            internal BindInputPeerStep(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // The result type stays Unit while the intermediate value is an InputPeer.
                return AsyncPrimitives.Bind<Unit, InputPeer>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body of the delayed workflow; the payload tuple holds the random id, the file size, the
        /// media and the formatted draft, in that order.
        /// </summary>
        internal sealed class SendMediaWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public ChatModel model;
            public FSharpOption<MediaResult> MediaPayload;

            internal SendMediaWorkflow(ChatModel model, FSharpOption<MediaResult> mediaPayload)
            {
                this.model = model;
                this.MediaPayload = mediaPayload;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // A null option is F#'s None: with no payload the workflow completes without
                // effect.
                if (MediaPayload != null)
                {
                    MediaResult payload = MediaPayload.Value;
                    long mediaRandomId = payload.Item1;
                    InputMedia media = payload.Item3;
                    FSharpOption<DraftMessageEntry> formattedDraft = payload.Item4;
                    long fileSize = payload.Item2;

                    // The limit is 1500 * 1024 * 1024 = 1,572,864,000; a size of 2,147,483,648
                    // takes the alert path, while a size exactly at the limit is still sent
                    // because the comparison is strict.
                    if (fileSize > 1500L * 1024L * 1024L)
                    {
                        FSharpAsync<Unit> alert = global::UI.Alert.show("", string.Format(global::Localization.Resources.ChatPage_UploadLimitReached, Other.maxFileSizeInMbString), global::Localization.Resources.ChatPage_ReportOk);
                        // After the alert the workflow just completes: nothing is queued and the
                        // draft is kept.
                        return AsyncPrimitives.MakeAsync<Unit>(new BindAlertThenNothing(alert, new ZeroUnitAsync()));
                    }

                    // The caption is the formatted draft's text, or the empty string when there is
                    // no formatted draft.
                    string text = OptionModule.DefaultValue<string>("", OptionModule.Map<DraftMessageEntry, string>(new DraftTextSelector(), formattedDraft));
                    // replyId is None when model.draftMessage is None, so the media is sent without a
                    // reply target.
                    FSharpOption<int> replyId = OptionModule.Bind<DraftMessageEntry, int>(new DraftReplyToIdSelector(), model.draftMessage);
                    // Peer resolution is asynchronous, so the remaining steps live in
                    // SendMediaToPeer and run only once the InputPeer is known.
                    FSharpAsync<InputPeer> inputPeer = Messenger.Shared.Storage.Peer.toInputPeerAsync(model.peerInfo.Id);
                    FSharpFunc<InputPeer, FSharpAsync<Unit>> sendToPeer = new SendMediaToPeer(model, mediaRandomId, media, formattedDraft, text, replyId);
                    return AsyncPrimitives.MakeAsync<Unit>(new BindInputPeerStep(inputPeer, sendToPeer));
                }

                // Reached only for a None payload.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Fire-and-forget entry point: it returns at once while the send workflow runs on the
        /// thread pool.
        /// </summary>
        internal sealed class StartSendMediaAction : FSharpFunc<FSharpOption<MediaResult>, Unit>
        {
            public ChatModel model;

            internal StartSendMediaAction(ChatModel model)
            {
                this.model = model;
            }

            public override Unit Invoke(FSharpOption<MediaResult> mediaPayload)
            {
                // Delay postpones SendMediaWorkflow.Invoke until the async starts, so the size
                // check and peer lookup happen in the background computation, not on the caller's
                // thread.
                FSharpAsync<Unit> workflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SendMediaWorkflow(model, mediaPayload));
                // With a null token the default cancellation token is used, and the caller gets no
                // result or error back.
                FSharpAsync.Start(workflow, null);
                // Null is the runtime value of unit.
                return null;
            }
        }

        /// <summary>
        /// Completes at once with the captured option; FormatDraftAsync uses it to yield None when
        /// there is no draft.
        /// </summary>
        internal sealed class ReturnDraftEntry : FSharpFunc<AsyncActivation<FSharpOption<DraftMessageEntry>>, AsyncReturn>
        {
            public FSharpOption<DraftMessageEntry> value;

            internal ReturnDraftEntry(FSharpOption<DraftMessageEntry> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<DraftMessageEntry>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Lifts a formatted draft into Some so that both branches of FormatDraftAsync share one
        /// result type.
        /// </summary>
        internal sealed class WrapDraftEntryAsOption : FSharpFunc<DraftMessageEntry, FSharpOption<DraftMessageEntry>>
        {
            internal WrapDraftEntryAsOption()
            {
            }

            public override FSharpOption<DraftMessageEntry> Invoke(DraftMessageEntry draft)
            {
                return FSharpOption<DraftMessageEntry>.Some(draft);
            }
        }

        /// <summary>
        /// None stays None; Some draft is run through DraftApi.formatDraft for the current client
        /// and wrapped back in Some.
        /// </summary>
        internal sealed class FormatDraftAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<DraftMessageEntry>>>
        {
            public FSharpOption<DraftMessageEntry> draftMessage;

            internal FormatDraftAsync(FSharpOption<DraftMessageEntry> draftMessage)
            {
                this.draftMessage = draftMessage;
            }

            public override FSharpAsync<FSharpOption<DraftMessageEntry>> Invoke(Unit unitVar)
            {
                // A null option is None, so there is nothing to format.
                if (draftMessage == null)
                {
                    return AsyncPrimitives.MakeAsync<FSharpOption<DraftMessageEntry>>(new ReturnDraftEntry(null));
                }

                DraftMessageEntry draft = draftMessage.Value;
                // Async.map applies the Some wrapper once formatting completes.
                return global::Async.map<DraftMessageEntry, FSharpOption<DraftMessageEntry>>(new WrapDraftEntryAsOption(), DraftApi.formatDraft(draft, Messenger.Shared.Client.current));
            }
        }

        /// <summary>
        /// Completes at once with the captured message option, without any awaiting.
        /// </summary>
        internal sealed class ReturnMessageOption : FSharpFunc<AsyncActivation<FSharpOption<ChatMsg>>, AsyncReturn>
        {
            public FSharpOption<ChatMsg> value;

            internal ReturnMessageOption(FSharpOption<ChatMsg> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatMsg>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Binder that wraps a resolved reply context in an Edit message, always as Some.
        /// </summary>
        internal sealed class CreateEditMessage : FSharpFunc<ReplyContext, FSharpAsync<FSharpOption<ChatMsg>>>
        {
            internal CreateEditMessage()
            {
            }

            public override FSharpAsync<FSharpOption<ChatMsg>> Invoke(ReplyContext replyContext)
            {
                ChatMsg edit = ChatMsg.NewEdit(replyContext);
                FSharpOption<ChatMsg> result = FSharpOption<ChatMsg>.Some(edit);
                return AsyncPrimitives.MakeAsync<FSharpOption<ChatMsg>>(new ReturnMessageOption(result));
            }
        }

        /// <summary>
        /// Link that waits for the reply context and passes it to the binder, producing an optional
        /// chat message.
        /// </summary>
        internal sealed class BindReplyContextStep : FSharpFunc<AsyncActivation<FSharpOption<ChatMsg>>, AsyncReturn>
        {
            public FSharpAsync<ReplyContext> computation;
            public FSharpFunc<ReplyContext, FSharpAsync<FSharpOption<ChatMsg>>> binder;

            internal BindReplyContextStep(FSharpAsync<ReplyContext> computation, FSharpFunc<ReplyContext, FSharpAsync<FSharpOption<ChatMsg>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatMsg>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<ChatMsg>, ReplyContext>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Gets reply data for msg using the peersData map and always ends in Some Edit message,
        /// never None.
        /// </summary>
        internal sealed class ResolveReplyMessageAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<ChatMsg>>>
        {
            public ChatMessage msg;
            public ConcurrentDictionary<long, PeerData> peersData;

            internal ResolveReplyMessageAsync(ChatMessage msg, ConcurrentDictionary<long, PeerData> peersData)
            {
                this.msg = msg;
                this.peersData = peersData;
            }

            public override FSharpAsync<FSharpOption<ChatMsg>> Invoke(Unit unitVar)
            {
                // getReplyToData runs first, and its reply context is then passed to
                // CreateEditMessage.
                FSharpAsync<ReplyContext> replyContext = ChatPage.getReplyToData(msg, peersData);
                FSharpFunc<ReplyContext, FSharpAsync<FSharpOption<ChatMsg>>> createEdit = new CreateEditMessage();
                return AsyncPrimitives.MakeAsync<FSharpOption<ChatMsg>>(new BindReplyContextStep(replyContext, createEdit));
            }
        }

        internal sealed partial class ChatMessageActionHandler : FSharpFunc<string, FSharpAsync<FSharpOption<ChatMsg>>>
        {
            /// <summary>
            /// The message the handler acts on, with the peer data map keyed by long id; both are
            /// set once in the constructor.
            /// </summary>
            public ChatMessage msg;
            public ConcurrentDictionary<long, PeerData> peersData;

            internal ChatMessageActionHandler(ChatMessage msg, ConcurrentDictionary<long, PeerData> peersData)
            {
                this.msg = msg;
                this.peersData = peersData;
            }
        }
    }
}
