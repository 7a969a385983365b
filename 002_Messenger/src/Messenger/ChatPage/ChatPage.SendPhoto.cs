/*
 * Builds the async steps a chat page uses to load a saved draft as a message, upload and send a
 * photo captioned with the message text, delete the draft once sent, and save draft text as it
 * changes. Each step is a function object that holds its inputs (page model, file path, peer id,
 * upload result) until it is invoked. The Bind* classes join one async computation to the next
 * through AsyncPrimitives.Bind, so a later step starts only after the earlier one has produced its
 * value. The photo path runs: upload result, HandleUploadResultFunc, peer lookup by chatId,
 * SendPhotoFunc, HandleSendResultFunc, then DeleteDraftAsync. Failed upload or send results are
 * logged at error level and the chain then completes normally with unit instead of raising.
 */
namespace Messenger.ChatPage {
    using System;

    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;

    using MtProto.Api.Scheme.Common;

    using PageModel = Messenger.Models.ChatPage.Model;
    using ChatMessage = Messenger.ChatPage.Model.Message;
    using SharedClient = Messenger.Shared.Client;
    using MtClient = MtProto.Client.Client;
    using PhotoApi = Messenger.Shared.ApiExtensions.MediaApi.Photo;
    using UploadResult = Microsoft.FSharp.Core.FSharpResult<Messenger.Shared.ApiExtensions.MediaApi.Photo.UploadPhotoResult, Microsoft.FSharp.Core.FSharpChoice<MtProto.Client.Client.RequestError, MtProto.Api.Scheme.Common.MessageMedia>>;

    using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
    using static Messenger.Core.Core;
    using static Log;

    using StorageDraftMessage = Messenger.Shared.Storage.DraftMessage;
    using StoragePeer = Messenger.Shared.Storage.Peer;

    public static partial class ChatPage {
        /// <summary>
        /// Async step that builds the text message for an already resolved peer. It uses the saved
        /// draft entry of model.peerInfo.
        /// </summary>
        internal sealed class GetDraftMessageFunc : FSharpFunc<InputPeer, FSharpAsync<FSharpOption<ChatMessage>>> {
            /// <summary>
            /// Page model held from construction; its peerInfo selects the draft, and it is passed
            /// on to DraftSendBuilder.
            /// </summary>
            public PageModel model;

            internal GetDraftMessageFunc(PageModel model) {
                this.model = model;
            }

            public override FSharpAsync<FSharpOption<ChatMessage>> Invoke(InputPeer inputPeer) {
                // Eight random bytes become a signed 64-bit value, and Math.Abs makes it
                // non-negative; for the single value Int64.MinValue, Math.Abs throws
                // OverflowException instead.
                var randomId = Math.Abs(BitConverter.ToInt64(getRandomBytes(8), 0));
                FSharpAsync<FSharpOption<DraftMessageEntry>> formattedDraft = ChatPage.getFormattedDraft(model.peerInfo);
                FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<ChatMessage>>> send = new DraftSendBuilder(model, inputPeer, randomId);
                // The draft lookup and the builder are handed together to
                // BindDraftEntryContinuation, so nothing runs until the returned async is started.
                return AsyncPrimitives.MakeAsync<FSharpOption<ChatMessage>>(new BindDraftEntryContinuation(formattedDraft, send));
            }
        }

        /// <summary>
        /// Runs the peer lookup first, then passes the resolved InputPeer to the binder, which is
        /// GetDraftMessageFunc when built by LoadDraftMessageAsync.
        /// </summary>
        internal sealed class BindDraftMessageAsync : FSharpFunc<AsyncActivation<FSharpOption<ChatMessage>>, AsyncReturn> {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<FSharpOption<ChatMessage>>> binder;

            internal BindDraftMessageAsync(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<FSharpOption<ChatMessage>>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Bind starts computation under ctxt and calls binder with its result; an exception or
            /// cancellation goes to ctxt and skips the binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatMessage>> ctxt) =>
                AsyncPrimitives.Bind<FSharpOption<ChatMessage>, InputPeer>(ctxt, computation, binder);
        }

        internal sealed class LoadDraftMessageAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<ChatMessage>>> {
            public PageModel model;

            internal LoadDraftMessageAsync(PageModel model) {
                this.model = model;
            }

            /// <summary>
            /// Entry point for loading a draft as a message: the peer is resolved from
            /// model.peerInfo.Id before GetDraftMessageFunc needs it.
            /// </summary>
            public override FSharpAsync<FSharpOption<ChatMessage>> Invoke(Unit unitVar) {
                FSharpAsync<InputPeer> inputPeer = StoragePeer.toInputPeerAsync(model.peerInfo.Id);
                FSharpFunc<InputPeer, FSharpAsync<FSharpOption<ChatMessage>>> withPeer = new GetDraftMessageFunc(model);
                return AsyncPrimitives.MakeAsync<FSharpOption<ChatMessage>>(new BindDraftMessageAsync(inputPeer, withPeer));
            }
        }

        internal sealed class GetMediaClientFunc : FSharpFunc<Unit, SharedClient.MessengerClient> {
            internal GetMediaClientFunc() {
            }

            /// <summary>
            /// The media client is fetched each time this is invoked, not when the object is built.
            /// </summary>
            public override SharedClient.MessengerClient Invoke(Unit unitVar) => SharedClient.getMediaClient();
        }

        /// <summary>
        /// File path and peer id are fixed at construction and the client comes in as the argument.
        /// The result is Ok with an UploadPhotoResult, or Error holding either a RequestError or a
        /// MessageMedia.
        /// </summary>
        internal sealed class UploadPhotoFunc : FSharpFunc<SharedClient.MessengerClient, FSharpAsync<UploadResult>> {
            public string @file;
            public long peer;

            internal UploadPhotoFunc(string @file, long peer) {
                this.@file = @file;
                this.peer = peer;
            }

            public override FSharpAsync<UploadResult> Invoke(SharedClient.MessengerClient client) =>
                PhotoApi.uploadPhoto(peer, @file, client);
        }

        internal sealed class CompleteUnitAsync2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            internal CompleteUnitAsync2() {
            }

            /// <summary>
            /// Completes at once; null is how the F# unit value is passed.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => ctxt.OnSuccess(null);
        }

        internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
            internal ReturnUnitAsync() {
            }

            /// <summary>
            /// Final step after draft deletion, returning an async that finishes immediately with
            /// unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
                AsyncPrimitives.MakeAsync<Unit>(new CompleteUnitAsync2());
        }

        /// <summary>
        /// Runs a unit async and then the unit-taking binder, in that order.
        /// </summary>
        internal sealed class BindUnitAsync3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsync3(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }

        internal sealed class DeleteDraftAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public PageModel model;

            internal DeleteDraftAsync(PageModel model) {
                this.model = model;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar) {
                // The draft is removed by model.chatId, with false passed as the second argument.
                FSharpAsync<Unit> deleteDraft = StorageDraftMessage.delete(model.chatId, false);
                FSharpFunc<Unit, FSharpAsync<Unit>> done = new ReturnUnitAsync();
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync3(deleteDraft, done));
            }
        }

        /// <summary>
        /// Same behavior as BindUnitAsync3: run computation, then binder with its unit result.
        /// </summary>
        internal sealed class SequenceUnitAsync2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal SequenceUnitAsync2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }

        /// <summary>
        /// Sends an uploaded photo to a resolved peer and, on success, deletes the chat draft.
        /// </summary>
        internal sealed class SendPhotoFunc : FSharpFunc<InputPeer, FSharpAsync<Unit>> {
            public PageModel model;
            public PhotoApi.UploadPhotoResult res;

            internal SendPhotoFunc(PageModel model, PhotoApi.UploadPhotoResult res) {
                this.model = model;
                this.res = res;
            }

            public override FSharpAsync<Unit> Invoke(InputPeer inputPeer) {
                PhotoEntry photo = res.Photo;
                // The photo id and access hash come from the upload response, and the caption is
                // the model's MessageText at the moment this runs.
                PhotoApi.SendPhoto sendPhoto = PhotoApi.SendPhotoModule.create(photo.Id, photo.AccessHash, model.MessageText);
                var request = PhotoApi.sendPhoto(inputPeer, sendPhoto);
                // The send goes through SharedClient.current, a separate call from the
                // getMediaClient used by GetMediaClientFunc.
                SharedClient.MessengerClient client = SharedClient.current;
                // The Updates response is discarded. The draft is deleted only after this request
                // has completed successfully.
                FSharpAsync<FSharpResult<Updates, MtClient.RequestError>> send = MtClient.Request.executeAsync<Updates, MtClient.RequestError>(client, request);
                FSharpFunc<FSharpResult<Updates, MtClient.RequestError>, FSharpAsync<Unit>> deleteDraft = new HandleSendResultFunc(model);
                return AsyncPrimitives.MakeAsync<Unit>(new BindSendResultAsync(send, deleteDraft));
            }
        }

        /// <summary>
        /// Chooses the follow-up for the send result: draft deletion on Ok, logging only on Error.
        /// </summary>
        private sealed class HandleSendResultFunc : FSharpFunc<FSharpResult<Updates, MtClient.RequestError>, FSharpAsync<Unit>> {
            private readonly PageModel model;

            internal HandleSendResultFunc(PageModel model) {
                this.model = model;
            }

            public override FSharpAsync<Unit> Invoke(FSharpResult<Updates, MtClient.RequestError> result) {
                if (result.IsOk) {
                    return new DeleteDraftAsync(model).Invoke(null);
                }
                // The whole result is printed with %A under ChatPage.Tag at error level.
                kprintf<FSharpFunc<FSharpResult<Updates, MtClient.RequestError>, Unit>>(ChatPage.Tag,
                    new PrintfFormat<FSharpFunc<FSharpResult<Updates, MtClient.RequestError>, Unit>, Unit, string, Unit, FSharpResult<Updates, MtClient.RequestError>>("%A"),
                    LogType.Error).Invoke(result);
                // Zero completes with unit, so the caller sees normal completion while the draft
                // stays stored.
                return DefaultAsyncBuilder.Zero();
            }
        }

        private sealed class BindSendResultAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            private readonly FSharpAsync<FSharpResult<Updates, MtClient.RequestError>> computation;
            private readonly FSharpFunc<FSharpResult<Updates, MtClient.RequestError>, FSharpAsync<Unit>> binder;

            internal BindSendResultAsync(FSharpAsync<FSharpResult<Updates, MtClient.RequestError>> computation, FSharpFunc<FSharpResult<Updates, MtClient.RequestError>, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind<Unit, FSharpResult<Updates, MtClient.RequestError>>(ctxt, computation, binder);
        }

        /// <summary>
        /// Joins the peer lookup to SendPhotoFunc: the photo is sent only once the InputPeer is
        /// available.
        /// </summary>
        internal sealed class BindInputPeerToUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<Unit>> binder;

            internal BindInputPeerToUnitAsync(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind<Unit, InputPeer>(ctxt, computation, binder);
        }

        internal sealed class HandleUploadResultFunc : FSharpFunc<UploadResult, FSharpAsync<Unit>> {
            public PageModel model;

            internal HandleUploadResultFunc(PageModel model) {
                this.model = model;
            }

            /// <summary>
            /// On Ok the uploaded photo is carried into SendPhotoFunc; on Error nothing is sent and
            /// the draft is left as is.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(UploadResult result) {
                if (result.IsOk) {
                    PhotoApi.UploadPhotoResult uploaded = result.ResultValue;
                    // The send target is looked up from model.chatId, while draft loading and
                    // storing use model.peerInfo.Id.
                    FSharpAsync<InputPeer> inputPeer = StoragePeer.toInputPeerAsync(model.chatId);
                    FSharpFunc<InputPeer, FSharpAsync<Unit>> send = new SendPhotoFunc(model, uploaded);
                    return AsyncPrimitives.MakeAsync<Unit>(new BindInputPeerToUnitAsync(inputPeer, send));
                }
                // Logs either error case, RequestError or MessageMedia, in one %A line at error
                // level.
                kprintf<FSharpFunc<UploadResult, Unit>>(ChatPage.Tag,
                    new PrintfFormat<FSharpFunc<UploadResult, Unit>, Unit, string, Unit, UploadResult>("%A"),
                    LogType.Error).Invoke(result);
                // Ends the failed-upload path with unit rather than an exception.
                return DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Joins the upload async to HandleUploadResultFunc, so the upload result decides whether
        /// the send steps run.
        /// </summary>
        internal sealed class BindUploadResultAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<UploadResult> computation;
            public FSharpFunc<UploadResult, FSharpAsync<Unit>> binder;

            internal BindUploadResultAsync(FSharpAsync<UploadResult> computation, FSharpFunc<UploadResult, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind<Unit, UploadResult>(ctxt, computation, binder);
        }

        internal sealed partial class DraftTextChangedHandler : FSharpFunc<FSharpOption<string>, FSharpAsync<Unit>> {
            /// <summary>
            /// Model whose peerInfo.Id keys the stored draft and whose reply target is read on each
            /// change.
            /// </summary>
            public PageModel model;

            internal DraftTextChangedHandler(PageModel model) {
                this.model = model;
            }

            /// <summary>
            /// A None text is null in F#, so it is stored as an empty string; each call writes a
            /// new DraftMessageEntry with the current reply id and Unix timestamp, and the last
            /// argument is passed as false.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpOption<string> text) =>
                StorageDraftMessage.store(model.peerInfo.Id, new DraftMessageEntry(true, ChatPage.replyToMessageId(model, null), text == null ? string.Empty : text.Value, null, Messenger.Core.Date.getUnixTimestamp()), false);
        }
    }
}
