/*
 * Sends a media message as a chain of F# async steps, each step a small closure class that
 * captures what it needs and hands its result to the next. SendMediaWorkflow looks up the
 * message's CancellationTokenSource, runs video compression, then uploads either the compressed or
 * the original media. After the upload it logs, marks the temp file Uploaded and passes control to
 * SendMediaCompletion. If no token source is registered, the temp file is removed and
 * MissingMediaCtsFailure supplies the result. SendMediaWithErrorHandling wraps a send so
 * exceptions go to HandleSendMediaFailure; a parallel set of classes uploads media for message
 * edits.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Messenger.Shared.Storage;
using Messenger.Shared.Storage.Types;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using SendResult = Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>;
using FileLink = Messenger.Shared.Storage.FileLink;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        /// <summary>
        /// Runs a unit-returning async, then calls binder to produce the send result.
        /// SendMediaWorkflow uses it to finish removing the temporary file before the failure
        /// result is built.
        /// </summary>
        internal sealed class BindAsyncResult : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<SendResult>> binder;

            internal BindAsyncResult(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<SendResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                // Bind reuses the caller's activation context, so cancellation and exceptions from
                // either step reach the same continuations as the outer workflow.
                return AsyncPrimitives.Bind<SendResult, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Deferred upload body, where Request.RandomId keys the upload and cts lets it be
        /// cancelled.
        /// </summary>
        internal sealed class UploadMediaDelay : FSharpFunc<Unit, FSharpAsync<InputMedia>>
        {
            public Messages_SendMedia Request;
            public CancellationTokenSource cts;
            public FSharpOption<InputMedia> compressedMedia;

            internal UploadMediaDelay(Messages_SendMedia request, CancellationTokenSource cts, FSharpOption<InputMedia> compressedMedia)
            {
                this.Request = request;
                this.cts = cts;
                this.compressedMedia = compressedMedia;
            }

            public override FSharpAsync<InputMedia> Invoke(Unit unitVar)
            {
                // An F# option of None is null, so an empty compression result falls back to the
                // original Request.Media.
                if (compressedMedia == null)
                {
                    return MessageQueue.uploadMediaAsync(Request.RandomId, Request.Media, cts);
                }
                return MessageQueue.uploadMediaAsync(Request.RandomId, compressedMedia.Value, cts);
            }
        }

        /// <summary>
        /// Completes the async at once with a result computed earlier, without further work.
        /// </summary>
        internal sealed class SuccessResultContinuation : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public SendResult value;

            internal SuccessResultContinuation(SendResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        internal sealed partial class SendMediaCompletion : FSharpFunc<Unit, FSharpAsync<SendResult>>
        {
            /// <summary>
            /// Captured state for the step that runs after the temp file is marked Uploaded, where
            /// uploadedMedia is the value returned by uploadMediaAsync, not Request.Media.
            /// </summary>
            public Messages_SendMedia Request;
            public InputMedia uploadedMedia;

            internal SendMediaCompletion(Messages_SendMedia request, InputMedia uploadedMedia)
            {
                this.Request = request;
                this.uploadedMedia = uploadedMedia;
            }
        }

        /// <summary>
        /// Same shape as BindAsyncResult, sequencing the temp-state update before the completion
        /// step.
        /// </summary>
        internal sealed class BindUploadResult2 : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<SendResult>> binder;

            internal BindUploadResult2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<SendResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                return AsyncPrimitives.Bind<SendResult, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continuation after a successful upload, which receives the uploaded InputMedia.
        /// </summary>
        internal sealed class OnMediaUploaded : FSharpFunc<InputMedia, FSharpAsync<SendResult>>
        {
            public Messages_SendMedia Request;

            internal OnMediaUploaded(Messages_SendMedia request)
            {
                this.Request = request;
            }

            public override FSharpAsync<SendResult> Invoke(InputMedia uploadedMedia)
            {
                Log.kprintf<FSharpFunc<long, Unit>>(MessageQueue.Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Media with random id %i uploaded successfully!"), Log.LogType.Trace).Invoke(Request.RandomId);
                // The state update takes an array of ids, here holding just this message's
                // RandomId.
                FSharpAsync<Unit> setStates = FileLink.setTempStates(new long[] { Request.RandomId }, TempFileState.Uploaded);
                FSharpFunc<Unit, FSharpAsync<SendResult>> completion = new SendMediaCompletion(Request, uploadedMedia);
                // Because the binder runs only after setStates finishes, SendMediaCompletion sees
                // the file already marked Uploaded.
                return AsyncPrimitives.MakeAsync<SendResult>(new BindUploadResult2(setStates, completion));
            }
        }

        /// <summary>
        /// Runs the upload async and feeds the InputMedia it yields to OnMediaUploaded.
        /// </summary>
        internal sealed class BindUploadedMedia : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public FSharpAsync<InputMedia> computation;
            public FSharpFunc<InputMedia, FSharpAsync<SendResult>> binder;

            internal BindUploadedMedia(FSharpAsync<InputMedia> computation, FSharpFunc<InputMedia, FSharpAsync<SendResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                return AsyncPrimitives.Bind<SendResult, InputMedia>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continuation after compression, which receives Some compressed media or None and starts
        /// the upload with the same cts.
        /// </summary>
        internal sealed class CompressedMediaHandler2 : FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<SendResult>>
        {
            public Messages_SendMedia Request;
            public CancellationTokenSource cts;

            internal CompressedMediaHandler2(Messages_SendMedia request, CancellationTokenSource cts)
            {
                this.Request = request;
                this.cts = cts;
            }

            public override FSharpAsync<SendResult> Invoke(FSharpOption<InputMedia> compressedMedia)
            {
                Log.kprintf<FSharpFunc<long, Unit>>(MessageQueue.Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Uploading media with random id %i"), Log.LogType.Trace).Invoke(Request.RandomId);
                // Wrapping in Delay means uploadMediaAsync is not called while the chain is built,
                // only when Bind starts this async.
                FSharpAsync<InputMedia> upload = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<InputMedia>(new UploadMediaDelay(Request, cts, compressedMedia));
                FSharpFunc<InputMedia, FSharpAsync<SendResult>> onUploaded = new OnMediaUploaded(Request);
                return AsyncPrimitives.MakeAsync<SendResult>(new BindUploadedMedia(upload, onUploaded));
            }
        }

        /// <summary>
        /// Runs the compression async and passes its optional result to CompressedMediaHandler2.
        /// </summary>
        internal sealed class BindCompressedMedia2 : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<InputMedia>> computation;
            public FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<SendResult>> binder;

            internal BindCompressedMedia2(FSharpAsync<FSharpOption<InputMedia>> computation, FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<SendResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                return AsyncPrimitives.Bind<SendResult, FSharpOption<InputMedia>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry step of the send, run once per Messages_SendMedia request.
        /// </summary>
        internal sealed class SendMediaWorkflow : FSharpFunc<Unit, FSharpAsync<SendResult>>
        {
            public Messages_SendMedia Request;

            internal SendMediaWorkflow(Messages_SendMedia request)
            {
                this.Request = request;
            }

            public override FSharpAsync<SendResult> Invoke(Unit unitVar)
            {
                // QueuesCommon.messageCts maps RandomId to a tuple whose Item2 is the token
                // source, and only Item2 is read here.
                FSharpOption<Tuple<long, CancellationTokenSource>> entry = ConcurrentDictionary.tryFind<long, Tuple<long, CancellationTokenSource>>(Request.RandomId, QueuesCommon.messageCts);
                if (entry == null)
                {
                    // The temporary file for this RandomId is cleaned up before the failure result
                    // is produced, so no upload is tried.
                    FSharpAsync<Unit> removeTemporary = FileLink.removeTemporaryByIdAsync(Request.RandomId);
                    FSharpFunc<Unit, FSharpAsync<SendResult>> failure = new MissingMediaCtsFailure();
                    return AsyncPrimitives.MakeAsync<SendResult>(new BindAsyncResult(removeTemporary, failure));
                }
                CancellationTokenSource cts = entry.Value.Item2;
                // Compression shares the upload's token source, so one cancel can stop either
                // stage. Its None result means the original media is uploaded.
                FSharpAsync<FSharpOption<InputMedia>> compress = VideoCompressionQueue.compressMedia(Request.Media, Request.RandomId, cts);
                FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<SendResult>> onCompressed = new CompressedMediaHandler2(Request, cts);
                return AsyncPrimitives.MakeAsync<SendResult>(new BindCompressedMedia2(compress, onCompressed));
            }
        }

        /// <summary>
        /// Returns Some for every exception, so TryWith treats every error it catches as handled
        /// and runs HandleSendMediaFailure's async in its place.
        /// </summary>
        internal sealed class MediaSendErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<SendResult>>>
        {
            public Messages_SendMedia Request;

            internal MediaSendErrorHandler(Messages_SendMedia request)
            {
                this.Request = request;
            }

            public override FSharpOption<FSharpAsync<SendResult>> Invoke(Exception edi)
            {
                return FSharpOption<FSharpAsync<SendResult>>.Some(MessageQueue.HandleSendMediaFailure(Request, edi));
            }
        }

        /// <summary>
        /// Wraps a send computation so failures in any Bind step inside it reach
        /// MediaSendErrorHandler with the same Request.
        /// </summary>
        internal sealed class SendMediaWithErrorHandling : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public Messages_SendMedia Request;
            public FSharpAsync<SendResult> computation;

            internal SendMediaWithErrorHandling(Messages_SendMedia request, FSharpAsync<SendResult> computation)
            {
                this.Request = request;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                return AsyncPrimitives.TryWith<SendResult>(ctxt, computation, new MediaSendErrorHandler(Request));
            }
        }

        /// <summary>
        /// Completes immediately with a stored send result.
        /// </summary>
        internal sealed class ReturnUploadResult : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public SendResult value;

            internal ReturnUploadResult(SendResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Completes immediately with a stored send result, the same behaviour as
        /// ReturnUploadResult.
        /// </summary>
        internal sealed class ReturnMediaResult : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public SendResult value;

            internal ReturnMediaResult(SendResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Edit counterpart of UploadMediaDelay, where EditRequest.Id, not a random id, keys the
        /// upload and media is passed separately from the request.
        /// </summary>
        internal sealed class UploadEditedMediaDelay : FSharpFunc<Unit, FSharpAsync<InputMedia>>
        {
            public Messages_EditMessage EditRequest;
            public InputMedia media;
            public CancellationTokenSource cts;
            public FSharpOption<InputMedia> compressedMedia;

            internal UploadEditedMediaDelay(Messages_EditMessage editRequest, InputMedia media, CancellationTokenSource cts, FSharpOption<InputMedia> compressedMedia)
            {
                this.EditRequest = editRequest;
                this.media = media;
                this.cts = cts;
                this.compressedMedia = compressedMedia;
            }

            public override FSharpAsync<InputMedia> Invoke(Unit unitVar)
            {
                // None (null) means no compressed version, so the captured media is uploaded as
                // given.
                if (compressedMedia == null)
                {
                    return MessageQueue.uploadMediaAsync(EditRequest.Id, media, cts);
                }
                return MessageQueue.uploadMediaAsync(EditRequest.Id, compressedMedia.Value, cts);
            }
        }

        /// <summary>
        /// Completes immediately with a stored edit result.
        /// </summary>
        internal sealed class ReturnEditResult : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            public SendResult value;

            internal ReturnEditResult(SendResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<SendResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        internal sealed partial class EditMediaContinuation : FSharpFunc<InputMedia, FSharpAsync<SendResult>>
        {
            /// <summary>
            /// The edit request whose Id matches the key used by UploadEditedMediaDelay for the
            /// upload.
            /// </summary>
            public Messages_EditMessage EditRequest;

            internal EditMediaContinuation(Messages_EditMessage editRequest)
            {
                this.EditRequest = editRequest;
            }
        }

        internal sealed partial class BindEditMedia : FSharpFunc<AsyncActivation<SendResult>, AsyncReturn>
        {
            /// <summary>
            /// The upload async and the continuation it feeds, matching the fields of
            /// BindUploadedMedia on the send path.
            /// </summary>
            public FSharpAsync<InputMedia> computation;
            public FSharpFunc<InputMedia, FSharpAsync<SendResult>> binder;
        }
    }
}
