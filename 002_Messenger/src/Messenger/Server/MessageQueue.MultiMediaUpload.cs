/*
 * Builds the per-item upload pipeline for a multi-media send out of F# async closures, then gates
 * the final send on the items' results. The per-item chain is UploadSingleMediaFunc, then
 * DelayedMediaUpload, then TryUploadMedia. TryUploadMedia wraps LookupMediaCts so that any
 * exception is routed to HandleUploadMediaFailure. LookupMediaCts finds the item's
 * CancellationTokenSource in QueuesCommon.messageCts by RandomId, compresses the media with that
 * token, uploads it, then marks the temp file Uploaded before yielding the media.
 * SendMultiMediaFunc then receives every item's result and calls SendMultiMedia only when no item
 * failed with anything other than cancellation.
 */
using Messenger.Shared.Storage;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using System;
using System.Collections.Generic;
using System.Threading;
using MediaResult = Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.InputMedia, System.Exception>;
using BytesResult = Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>;
using SingleMediaResult = Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.InputSingleMedia, System.Exception>;
using FileLink = Messenger.Shared.Storage.FileLink;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        internal sealed partial class ReleaseTempFileAfterUpload : FSharpFunc<InputMedia, FSharpAsync<MediaResult>>
        {
            /// <summary>
            /// Runs after a successful upload, so the temp file is flagged Uploaded before the
            /// caller sees the media.
            /// </summary>
            public override FSharpAsync<MediaResult> Invoke(InputMedia media)
            {
                // Only this item's RandomId is passed, so sibling items in the same album keep
                // their temp state.
                FSharpAsync<Unit> markTempState = FileLink.setTempStates(new long[] { x.RandomId }, TempFileState.Uploaded);
                FSharpFunc<Unit, FSharpAsync<MediaResult>> returnMedia = new OkMediaResultFactory(media);
                // The state update is bound first and the Ok result is produced only after it
                // completes.
                return AsyncPrimitives.MakeAsync<MediaResult>(new BindAsyncComputation(markTempState, returnMedia));
            }
        }

        /// <summary>
        /// Continuation that runs the upload computation and feeds the uploaded InputMedia to the
        /// temp-release step.
        /// </summary>
        [Serializable]
        internal sealed class BindMediaContinuation : FSharpFunc<AsyncActivation<MediaResult>, AsyncReturn>
        {
            public FSharpAsync<InputMedia> computation;
            public FSharpFunc<InputMedia, FSharpAsync<MediaResult>> binder;

            internal BindMediaContinuation(FSharpAsync<InputMedia> computation, FSharpFunc<InputMedia, FSharpAsync<MediaResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MediaResult> ctxt)
            {
                // Bind shares the caller's activation, so cancellation and exceptions from either
                // step reach the same continuation, and TryUploadMedia's handler sees them.
                return AsyncPrimitives.Bind<MediaResult, InputMedia>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Receives the compression outcome, an option that is null (None) or holds the compressed
        /// media, and chains upload then temp-file release.
        /// </summary>
        [Serializable]
        internal sealed class CompressedMediaHandler : FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<MediaResult>>
        {
            public InputSingleMedia x;
            /// <summary>
            /// The same token source used for compression, so cancelling the message also stops the
            /// upload.
            /// </summary>
            public CancellationTokenSource cts;

            internal CompressedMediaHandler(InputSingleMedia x, CancellationTokenSource cts)
            {
                this.x = x;
                this.cts = cts;
            }

            public override FSharpAsync<MediaResult> Invoke(FSharpOption<InputMedia> compressed)
            {
                // Delay defers the upload thunk until this async is started, so no upload work
                // begins while the pipeline is only being assembled.
                FSharpAsync<InputMedia> upload = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<InputMedia>(new SingleMediaUploadThunk(x, cts, compressed));
                FSharpFunc<InputMedia, FSharpAsync<MediaResult>> releaseTemp = new ReleaseTempFileAfterUpload(x);
                return AsyncPrimitives.MakeAsync<MediaResult>(new BindMediaContinuation(upload, releaseTemp));
            }
        }

        /// <summary>
        /// Continuation that runs the compression step and passes its optional result to
        /// CompressedMediaHandler.
        /// </summary>
        [Serializable]
        internal sealed class BindCompressedMedia : FSharpFunc<AsyncActivation<MediaResult>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<InputMedia>> computation;
            public FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<MediaResult>> binder;

            internal BindCompressedMedia(FSharpAsync<FSharpOption<InputMedia>> computation, FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<MediaResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MediaResult> ctxt)
            {
                return AsyncPrimitives.Bind<MediaResult, FSharpOption<InputMedia>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Core step for one item: resolves its cancellation source, then starts compression,
        /// upload and release.
        /// </summary>
        [Serializable]
        internal sealed class LookupMediaCts : FSharpFunc<Unit, FSharpAsync<MediaResult>>
        {
            public InputSingleMedia x;

            internal LookupMediaCts(InputSingleMedia x)
            {
                this.x = x;
            }

            public override FSharpAsync<MediaResult> Invoke(Unit unitVar)
            {
                // The token is looked up when the async runs, not when the pipeline is built, so
                // an entry removed in between is caught here.
                FSharpOption<Tuple<long, CancellationTokenSource>> entry = ConcurrentDictionary.tryFind<long, Tuple<long, CancellationTokenSource>>(x.RandomId, QueuesCommon.messageCts);
                // A missing entry is taken to mean the item has no live cancellation source;
                // nothing is uploaded on this path.
                if (entry == null)
                {
                    Log.kprintf<FSharpFunc<long, Unit>>(MessageQueue.Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Map does not contain media cts id: %i"), Log.LogType.Trace).Invoke(x.RandomId);
                    // The item's temporary file record is removed first, and the cancelled result
                    // is produced only after that removal finishes.
                    FSharpAsync<Unit> removeTemporary = FileLink.removeTemporaryByIdAsync(x.RandomId);
                    FSharpFunc<Unit, FSharpAsync<MediaResult>> cancelled = new CancelledMediaResult();
                    return AsyncPrimitives.MakeAsync<MediaResult>(new CleanupMissingMediaFlow(removeTemporary, cancelled));
                }
                // Item1 of the tuple is not used here; only the token source matters for this
                // flow.
                CancellationTokenSource cts = entry.Value.Item2;
                Log.kprintf<FSharpFunc<long, Unit>>(MessageQueue.Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Uploading media with random id %i"), Log.LogType.Trace).Invoke(x.RandomId);
                // Compression gets the RandomId and the same token source, so a cancel stops it as
                // well.
                FSharpAsync<FSharpOption<InputMedia>> compress = VideoCompressionQueue.compressMedia(x.Media, x.RandomId, cts);
                FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<MediaResult>> handleCompressed = new CompressedMediaHandler(x, cts);
                return AsyncPrimitives.MakeAsync<MediaResult>(new BindCompressedMedia(compress, handleCompressed));
            }
        }

        /// <summary>
        /// Exception filter for TryWith that always returns Some, so every error caught there is
        /// turned into a result by HandleUploadMediaFailure, never rethrown.
        /// </summary>
        [Serializable]
        internal sealed class MediaErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<MediaResult>>>
        {
            public InputSingleMedia x;

            internal MediaErrorHandler(InputSingleMedia x)
            {
                this.x = x;
            }

            public override FSharpOption<FSharpAsync<MediaResult>> Invoke(Exception error)
            {
                return FSharpOption<FSharpAsync<MediaResult>>.Some(HandleUploadMediaFailure(x, error));
            }
        }

        /// <summary>
        /// Wraps the whole per-item computation in try-with, so a failure becomes a value in the
        /// result sequence rather than aborting the album.
        /// </summary>
        [Serializable]
        internal sealed class TryUploadMedia : FSharpFunc<AsyncActivation<MediaResult>, AsyncReturn>
        {
            public InputSingleMedia x;
            public FSharpAsync<MediaResult> computation;

            internal TryUploadMedia(InputSingleMedia x, FSharpAsync<MediaResult> computation)
            {
                this.x = x;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<MediaResult> ctxt)
            {
                return AsyncPrimitives.TryWith<MediaResult>(ctxt, computation, new MediaErrorHandler(x));
            }
        }

        /// <summary>
        /// Builds the guarded pipeline on demand. Because it runs inside Delay, each start creates
        /// fresh closures.
        /// </summary>
        [Serializable]
        internal sealed class DelayedMediaUpload : FSharpFunc<Unit, FSharpAsync<MediaResult>>
        {
            public InputSingleMedia x;

            internal DelayedMediaUpload(InputSingleMedia x)
            {
                this.x = x;
            }

            public override FSharpAsync<MediaResult> Invoke(Unit unitVar)
            {
                FSharpAsync<MediaResult> upload = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MediaResult>(new LookupMediaCts(x));
                return AsyncPrimitives.MakeAsync<MediaResult>(new TryUploadMedia(x, upload));
            }
        }

        /// <summary>
        /// Entry point mapped over each InputSingleMedia of the album, giving one async result per
        /// item.
        /// </summary>
        [Serializable]
        internal sealed class UploadSingleMediaFunc : FSharpFunc<InputSingleMedia, FSharpAsync<MediaResult>>
        {
            internal UploadSingleMediaFunc()
            {
            }

            public override FSharpAsync<MediaResult> Invoke(InputSingleMedia x)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MediaResult>(new DelayedMediaUpload(x));
            }
        }

        /// <summary>
        /// Predicate used to decide whether an album can still be sent. Ok results and
        /// cancellations both count as not failed.
        /// </summary>
        [Serializable]
        internal sealed class IsNonCancellationError : FSharpFunc<SingleMediaResult, bool>
        {
            internal IsNonCancellationError()
            {
            }

            public override bool Invoke(SingleMediaResult res)
            {
                if (res.IsError)
                {
                    // Example: Error(OperationCanceledException) gives false. Error(IOException)
                    // gives true.
                    return !(res.ErrorValue is OperationCanceledException);
                }
                return false;
            }
        }

        /// <summary>
        /// Completes immediately with a precomputed bytes result, without doing any further async
        /// work.
        /// </summary>
        [Serializable]
        internal sealed class ReturnBytesResult : FSharpFunc<AsyncActivation<BytesResult>, AsyncReturn>
        {
            public BytesResult value;

            internal ReturnBytesResult(BytesResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<BytesResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Final step of the album send, bound to the combined per-item results.
        /// </summary>
        [Serializable]
        internal sealed class SendMultiMediaFunc : FSharpFunc<IEnumerable<SingleMediaResult>, FSharpAsync<BytesResult>>
        {
            public Messages_SendMultiMedia m;

            internal SendMultiMediaFunc(Messages_SendMultiMedia m)
            {
                this.m = m;
            }

            public override FSharpAsync<BytesResult> Invoke(IEnumerable<SingleMediaResult> results)
            {
                FSharpFunc<SingleMediaResult, bool> isFailure = new IsNonCancellationError();
                // Example: results Ok, Error(OperationCanceledException), Ok leave zero failures,
                // so the album is sent. Ok, Error(IOException) leaves one failure, so the error
                // below is returned and nothing is sent.
                if (SeqModule.Length(SeqModule.Filter(isFailure, results)) == 0)
                {
                    // Cancelled items are still inside results at this point; SendMultiMedia
                    // receives the full sequence with null as its third argument.
                    return SendMultiMedia(m, results, null);
                }
                // This error is returned when at least one item failed with a non-cancellation
                // exception, even if other items succeeded.
                BytesResult failed = BytesResult.NewError(new Exception("All media failed"));
                return AsyncPrimitives.MakeAsync<BytesResult>(new ReturnBytesResult(failed));
            }
        }

        /// <summary>
        /// Continuation that awaits the sequence of per-item results and hands it to
        /// SendMultiMediaFunc.
        /// </summary>
        [Serializable]
        internal sealed class BindMediaResults : FSharpFunc<AsyncActivation<BytesResult>, AsyncReturn>
        {
            public FSharpAsync<IEnumerable<SingleMediaResult>> computation;
            public FSharpFunc<IEnumerable<SingleMediaResult>, FSharpAsync<BytesResult>> binder;

            internal BindMediaResults(FSharpAsync<IEnumerable<SingleMediaResult>> computation, FSharpFunc<IEnumerable<SingleMediaResult>, FSharpAsync<BytesResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<BytesResult> ctxt)
            {
                return AsyncPrimitives.Bind<BytesResult, IEnumerable<SingleMediaResult>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Same immediate-success behaviour as ReturnBytesResult, used by the missing-token path.
        /// </summary>
        [Serializable]
        internal sealed class ReturnBytesValue : FSharpFunc<AsyncActivation<BytesResult>, AsyncReturn>
        {
            public BytesResult value;

            internal ReturnBytesValue(BytesResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<BytesResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Produces an error result for an album whose cancellation entry is absent, without
        /// contacting the server.
        /// </summary>
        [Serializable]
        internal sealed class MissingMediaCtsFailure : FSharpFunc<Unit, FSharpAsync<BytesResult>>
        {
            internal MissingMediaCtsFailure()
            {
            }

            public override FSharpAsync<BytesResult> Invoke(Unit unitVar)
            {
                // The result is built when this function is invoked, but it is delivered only when
                // the async runs.
                BytesResult failed = BytesResult.NewError(new Exception("Map does not contain media cts"));
                return AsyncPrimitives.MakeAsync<BytesResult>(new ReturnBytesValue(failed));
            }
        }
    }
}
