/*
 * Builds F# async computations, as plain function objects, that edit a message whose media may
 * first need uploading, and that turn failures into Error results instead of thrown exceptions.
 * EditMessageAsyncFunc is the entry point on the edit path: given an optional media value, it
 * delays an upload step and binds its InputMedia result into EditMediaContinuation. Each
 * Bind-style class holds a first computation and a binder, and runs them in order through
 * AsyncPrimitives.Bind. TryWithBytesContinuation wraps a computation with FallbackOnExceptionFunc,
 * so an exception it raises ends as an Error value. The InputMedia-side classes build Error
 * results and deliver them through the success path, so callers match on the result instead of
 * catching.
 */
namespace Messenger.Server
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Threading;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using MtProto.Api.Scheme.Common;
    using MtProto.Api.Scheme.Params;

    public static partial class MessageQueue
    {
        internal sealed partial class BindEditMedia : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindEditMedia(FSharpAsync<InputMedia> computation, FSharpFunc<InputMedia, FSharpAsync<FSharpResult<byte[], Exception>>> binder)
            {
                // Only stores the two stages; nothing runs until Invoke is called with an
                // activation context.
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                // Bind starts the upload computation, passes the InputMedia it yields to the
                // binder, and hands the binder's async the same context, so the final byte[]
                // result or failure reaches the caller's continuations.
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Curried step that receives the optional media produced earlier and returns the
        /// edit-and-upload async without starting it.
        /// </summary>
        [Serializable]
        internal sealed class EditMessageAsyncFunc : FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<FSharpResult<byte[], Exception>>>
        {
            /// <summary>
            /// The edit request that is captured here and passed to both the upload step and the
            /// continuation.
            /// </summary>
            public Messages_EditMessage EditMessage;

            /// <summary>
            /// Media captured when this function is built, passed to the upload step alongside the
            /// optional media from the earlier stage.
            /// </summary>
            public InputMedia media;

            /// <summary>
            /// Handed to the upload step only; this class never cancels or disposes it.
            /// </summary>
            public CancellationTokenSource cts;

            [DebuggerNonUserCode]
            internal EditMessageAsyncFunc(Messages_EditMessage editMessage, InputMedia media, CancellationTokenSource cts)
            {
                this.EditMessage = editMessage;
                this.media = media;
                this.cts = cts;
            }

            /// <summary>
            /// Only composes the pipeline: delay the upload, bind to the edit continuation, wrap as
            /// an async. No network or upload work happens during this call.
            /// </summary>
            public override FSharpAsync<FSharpResult<byte[], Exception>> Invoke(FSharpOption<InputMedia> mediaOption)
            {
                // Delay defers constructing the upload work until the async is started, so each
                // start of the returned async invokes UploadEditedMediaDelay again rather than
                // reusing an earlier result.
                FSharpAsync<InputMedia> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new UploadEditedMediaDelay(EditMessage, media, cts, mediaOption));
                // Receives the InputMedia produced by the upload step and builds the async that
                // yields the final byte[] result.
                FSharpFunc<InputMedia, FSharpAsync<FSharpResult<byte[], Exception>>> binder = new EditMediaContinuation(EditMessage);
                // MakeAsync turns the Bind activation into an FSharpAsync so callers can start or
                // compose it like any other async.
                return AsyncPrimitives.MakeAsync<FSharpResult<byte[], Exception>>(new BindEditMedia(computation, binder));
            }
        }

        /// <summary>
        /// Same two-stage shape as BindEditMedia, but the first stage yields an optional
        /// InputMedia; EditMessageAsyncFunc matches the binder type.
        /// </summary>
        [Serializable]
        internal sealed class BindOptionalMediaContinuation : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<InputMedia>> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<FSharpResult<byte[], Exception>>> binder;

            [DebuggerNonUserCode]
            internal BindOptionalMediaContinuation(FSharpAsync<FSharpOption<InputMedia>> computation, FSharpFunc<FSharpOption<InputMedia>, FSharpAsync<FSharpResult<byte[], Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                // The optional media from the first stage becomes the argument of the binder,
                // whose async then drives this context to completion.
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Completes at once with a precomputed result, with no waiting involved.
        /// </summary>
        [Serializable]
        internal sealed class SuccessBytesContinuation : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpResult<byte[], Exception> value;

            [DebuggerNonUserCode]
            internal SuccessBytesContinuation(FSharpResult<byte[], Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                // OnSuccess is used even when value is an Error case: the failure travels as data
                // in the result, not through the async exception path.
                return ctxt.OnSuccess(this.value);
            }
        }

        [Serializable]
        internal sealed partial class EditMessageThunk : FSharpFunc<Unit, FSharpAsync<FSharpResult<byte[], Exception>>>
        {
            /// <summary>
            /// The request kept for the deferred body that runs when this thunk is invoked with
            /// unit.
            /// </summary>
            public Messages_EditMessage EditMessage;

            [DebuggerNonUserCode]
            internal EditMessageThunk(Messages_EditMessage editMessage)
            {
                this.EditMessage = editMessage;
            }
        }

        /// <summary>
        /// Exception filter for TryWith that accepts every exception, since it never returns None.
        /// </summary>
        [Serializable]
        internal sealed class FallbackOnExceptionFunc : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<byte[], Exception>>>>
        {
            [DebuggerNonUserCode]
            internal FallbackOnExceptionFunc()
            {
            }

            public override FSharpOption<FSharpAsync<FSharpResult<byte[], Exception>>> Invoke(Exception error)
            {
                // ErrorResultAsync is given the caught exception, so the caller gets an async
                // result built from the error instead of a rethrow.
                return FSharpOption<FSharpAsync<FSharpResult<byte[], Exception>>>.Some(MessageQueue.ErrorResultAsync(error));
            }
        }

        [Serializable]
        internal sealed class TryWithBytesContinuation : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<byte[], Exception>> computation;

            [DebuggerNonUserCode]
            internal TryWithBytesContinuation(FSharpAsync<FSharpResult<byte[], Exception>> computation)
            {
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                // Any exception raised by the computation goes to FallbackOnExceptionFunc, whose
                // Some result means it is handled here and does not propagate through ctxt's
                // exception continuation.
                return AsyncPrimitives.TryWith(ctxt, this.computation, new MessageQueue.FallbackOnExceptionFunc());
            }
        }

        [Serializable]
        internal sealed partial class PayloadDataDelay : FSharpFunc<Unit, FSharpAsync<FSharpResult<byte[], Exception>>>
        {
            /// <summary>
            /// The queued item this delayed step reads its payload from when run.
            /// </summary>
            public global::Messenger.Shared.MessageQueue.QueueItemType message;

            [DebuggerNonUserCode]
            internal PayloadDataDelay(global::Messenger.Shared.MessageQueue.QueueItemType message)
            {
                this.message = message;
            }
        }

        /// <summary>
        /// Pass-through wrapper: calling it calls innerAction with the same string and returns its
        /// Unit.
        /// </summary>
        [Serializable]
        internal sealed class StringActionWrapper : FSharpFunc<string, Unit>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, Unit> innerAction;

            [DebuggerNonUserCode]
            internal StringActionWrapper(FSharpFunc<string, Unit> innerAction)
            {
                this.innerAction = innerAction;
            }

            public override Unit Invoke(string value)
            {
                // No checks or changes are applied; value may be null and is forwarded as is.
                return this.innerAction.Invoke(value);
            }
        }

        /// <summary>
        /// Two-argument function applied one argument at a time: an id first, then a string.
        /// </summary>
        [Serializable]
        internal sealed class LongToStringActionFunc : FSharpFunc<long, FSharpFunc<string, Unit>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<string, Unit>> innerFunc;

            [DebuggerNonUserCode]
            internal LongToStringActionFunc(FSharpFunc<long, FSharpFunc<string, Unit>> innerFunc)
            {
                this.innerFunc = innerFunc;
            }

            public override FSharpFunc<string, Unit> Invoke(long id)
            {
                // For example, Invoke(42) calls innerFunc.Invoke(42) to get action f; the wrapper
                // returned below, when called with a string s, then calls f.Invoke(s).
                FSharpFunc<string, Unit> action = this.innerFunc.Invoke(id);
                return new MessageQueue.StringActionWrapper(action);
            }
        }

        /// <summary>
        /// Same role as SuccessBytesContinuation, for results that carry InputMedia.
        /// </summary>
        [Serializable]
        internal sealed class SuccessMediaContinuation : FSharpFunc<AsyncActivation<FSharpResult<InputMedia, Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpResult<InputMedia, Exception> value;

            [DebuggerNonUserCode]
            internal SuccessMediaContinuation(FSharpResult<InputMedia, Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<InputMedia, Exception>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Turns a captured exception into an async that finishes normally with an Error value.
        /// </summary>
        [Serializable]
        internal sealed class MediaErrorThunk : FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Exception error;

            [DebuggerNonUserCode]
            internal MediaErrorThunk(Exception error)
            {
                this.error = error;
            }

            public override FSharpAsync<FSharpResult<InputMedia, Exception>> Invoke(Unit unit)
            {
                // Builds the Error case from the stored exception; nothing is thrown here.
                FSharpResult<InputMedia, Exception> value = FSharpResult<InputMedia, Exception>.NewError(this.error);
                // Completing via a success continuation lets a caller handle the Error by matching
                // on the result.
                return AsyncPrimitives.MakeAsync<FSharpResult<InputMedia, Exception>>(new MessageQueue.SuccessMediaContinuation(value));
            }
        }

        /// <summary>
        /// Runs a unit-returning async first, then the binder that produces the media result; the
        /// binder starts only after the first stage succeeds.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitToMediaContinuation : FSharpFunc<AsyncActivation<FSharpResult<InputMedia, Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder;

            [DebuggerNonUserCode]
            internal BindUnitToMediaContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<InputMedia, Exception>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Predicate that is true for OperationCanceledException and any subclass of it, and false
        /// otherwise, including for null.
        /// </summary>
        [Serializable]
        internal sealed class AggregateCancelPredicate : FSharpFunc<Exception, bool>
        {
            [DebuggerNonUserCode]
            internal AggregateCancelPredicate()
            {
            }

            public override bool Invoke(Exception x)
            {
                // An is-check accepts derived types, so a TaskCanceledException also gives true.
                return x is OperationCanceledException;
            }
        }

        [Serializable]
        internal sealed class SuccessMediaResultContinuation : FSharpFunc<AsyncActivation<FSharpResult<InputMedia, Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpResult<InputMedia, Exception> value;

            [DebuggerNonUserCode]
            internal SuccessMediaResultContinuation(FSharpResult<InputMedia, Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<InputMedia, Exception>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Reports an aggregate failure by its first inner exception only.
        /// </summary>
        [Serializable]
        internal sealed class AggregateCancelContinuation : FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>>
        {
            public AggregateException exn;

            [DebuggerNonUserCode]
            internal AggregateCancelContinuation(AggregateException exn)
            {
                this.exn = exn;
            }

            public override FSharpAsync<FSharpResult<InputMedia, Exception>> Invoke(Unit unit)
            {
                // Requires at least one inner exception, since indexing an empty InnerExceptions
                // collection throws. With inners [OperationCanceledException, IOException], the
                // result is Error(OperationCanceledException) and the IOException is dropped.
                FSharpResult<InputMedia, Exception> value = FSharpResult<InputMedia, Exception>.NewError(this.exn.InnerExceptions[0]);
                // As elsewhere, the Error is delivered through OnSuccess, so the async itself does
                // not fault.
                return AsyncPrimitives.MakeAsync<FSharpResult<InputMedia, Exception>>(new MessageQueue.SuccessMediaResultContinuation(value));
            }
        }

        /// <summary>
        /// Sequences a unit async before the binder; used with AggregateCancelContinuation as the
        /// binder shape allows.
        /// </summary>
        [Serializable]
        internal sealed class AggregateCancelActivation : FSharpFunc<AsyncActivation<FSharpResult<InputMedia, Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder;

            [DebuggerNonUserCode]
            internal AggregateCancelActivation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<InputMedia, Exception>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Completes the context immediately with the stored media result, whether Ok or Error.
        /// </summary>
        [Serializable]
        internal sealed class SuccessMediaWrapper : FSharpFunc<AsyncActivation<FSharpResult<InputMedia, Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpResult<InputMedia, Exception> value;

            [DebuggerNonUserCode]
            internal SuccessMediaWrapper(FSharpResult<InputMedia, Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<InputMedia, Exception>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Same behavior as MediaErrorThunk: stores an exception and, when invoked, yields an async
        /// completing with Error of it.
        /// </summary>
        [Serializable]
        internal sealed class MediaErrorWrapper : FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Exception error;

            [DebuggerNonUserCode]
            internal MediaErrorWrapper(Exception error)
            {
                this.error = error;
            }

            public override FSharpAsync<FSharpResult<InputMedia, Exception>> Invoke(Unit unit)
            {
                FSharpResult<InputMedia, Exception> value = FSharpResult<InputMedia, Exception>.NewError(this.error);
                return AsyncPrimitives.MakeAsync<FSharpResult<InputMedia, Exception>>(new MessageQueue.SuccessMediaWrapper(value));
            }
        }

        /// <summary>
        /// Another unit-then-media sequencing step; the binder is not called if the first
        /// computation fails or is cancelled.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitMediaContinuation : FSharpFunc<AsyncActivation<FSharpResult<InputMedia, Exception>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder;

            [DebuggerNonUserCode]
            internal BindUnitMediaContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<InputMedia, Exception>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        [Serializable]
        internal sealed partial class SingleMediaErrorThunk : FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>>
        {
            /// <summary>
            /// The single media item this thunk refers to when invoked.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public InputSingleMedia Media;

            /// <summary>
            /// Exception captured together with Media for use when the thunk runs.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Exception _arg5;

            [DebuggerNonUserCode]
            internal SingleMediaErrorThunk(InputSingleMedia media, Exception _arg5)
            {
                this.Media = media;
                this._arg5 = _arg5;
            }
        }
    }
}
