/*
 * Holds the small function objects behind the server message queue's asynchronous media-sending
 * steps, each one piece of an F# async workflow built directly on FSharpAsync primitives.
 * Bind-step classes store a first computation and a continuation, and on activation they run the
 * first and feed its unit result into the continuation. Return classes complete an activation at
 * once with a stored value. Results travel as FSharpResult values on the success path, so a
 * failure is a value, not a raised exception. Storage writes mark messages Pending by random id,
 * and PendingMediaFilter keeps only successful media whose random id is still a key in
 * QueuesCommon.messageCts.
 */
using MtProto.Api.Scheme;
using Messenger.Shared.MessageQueue;
using static Messenger.Shared.SystemTypes;
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Messenger.Shared.Storage;
using MtProto.Api.Scheme.Common;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        internal sealed partial class SingleMediaErrorThunk : FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>>
        {
            public override FSharpAsync<FSharpResult<InputMedia, Exception>> Invoke(Unit unitVar)
            {
                // Marks the single message identified by Media.RandomId as Pending; the
                // one-element array is needed because setSentStatuses takes a batch of ids.
                FSharpAsync<Unit> s3 = Messenger.Shared.Storage.Message.setSentStatuses(new long[1] { Media.RandomId }, SentStatus.Pending);
                // _arg5 is handed to MediaErrorWrapper, which becomes the continuation that runs
                // only after the status write completes.
                FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder = new MediaErrorWrapper(_arg5);
                // MakeAsync defers the work to activation: the bind step runs s3 under the
                // caller's activation context and then invokes binder with its unit result.
                return AsyncPrimitives.MakeAsync(new BindUnitMediaContinuation(s3, binder));
            }
        }

        /// <summary>
        /// One bind step whose final value is a media result: it holds a unit computation and the
        /// continuation that produces the result after it.
        /// </summary>
        [Serializable]
        internal sealed class AsyncMediaBindStep : FSharpFunc<AsyncActivation<FSharpResult<InputMedia, Exception>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            /// <summary>
            /// Receives the unit result of computation; the async it returns decides the step's
            /// final media result.
            /// </summary>
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder;

            [DebuggerNonUserCode]
            internal AsyncMediaBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpResult<InputMedia, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<InputMedia, Exception>> ctxt)
            {
                // Bind runs computation under ctxt's cancellation and exception handling; if
                // computation fails or is cancelled, binder is never called and the outcome goes
                // to ctxt's continuations.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Unwraps an option of InputSingleMedia into its content.
        /// </summary>
        [Serializable]
        internal sealed class OptionValueGetter : FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.InputSingleMedia>, MtProto.Api.Scheme.Common.InputSingleMedia>
        {
            [DebuggerNonUserCode]
            internal OptionValueGetter()
            {
            }

            public override MtProto.Api.Scheme.Common.InputSingleMedia Invoke(FSharpOption<MtProto.Api.Scheme.Common.InputSingleMedia> x)
            {
                // Precondition: x is Some. F# represents None as null, so reading Value on None
                // throws a NullReferenceException instead of returning a default.
                return x.Value;
            }
        }

        [Serializable]
        internal sealed class OptionHasValueTest : FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.InputSingleMedia>, bool>
        {
            [DebuggerNonUserCode]
            internal OptionHasValueTest()
            {
            }

            public override bool Invoke(FSharpOption<MtProto.Api.Scheme.Common.InputSingleMedia> option)
            {
                // None is null at runtime, so this null check is exactly the Some test.
                return option != null;
            }
        }

        /// <summary>
        /// Turns a media result into an option, keeping only successful media that are still
        /// registered in messageCts.
        /// </summary>
        [Serializable]
        internal sealed class PendingMediaFilter : FSharpFunc<FSharpResult<MtProto.Api.Scheme.Common.InputSingleMedia, Exception>, FSharpOption<MtProto.Api.Scheme.Common.InputSingleMedia>>
        {
            [DebuggerNonUserCode]
            internal PendingMediaFilter()
            {
            }

            public override FSharpOption<MtProto.Api.Scheme.Common.InputSingleMedia> Invoke(FSharpResult<MtProto.Api.Scheme.Common.InputSingleMedia, Exception> r)
            {
                // Error results fall through to None, and their exception is dropped here.
                if (r.IsOk)
                {
                    MtProto.Api.Scheme.Common.InputSingleMedia media = r.ResultValue;
                    // An Ok media survives only while its RandomId is still a key in messageCts.
                    // Example: Ok results with RandomIds 10 and 11, where only 10 is a key, give
                    // Some(media 10) and None.
                    if (QueuesCommon.messageCts.ContainsKey(media.RandomId))
                        return FSharpOption<MtProto.Api.Scheme.Common.InputSingleMedia>.Some(r.ResultValue);
                }
                // Reached for every Error and for each Ok media whose id is no longer a key; null
                // is the runtime form of None.
                return null;
            }
        }

        /// <summary>
        /// Completes an activation immediately with a stored byte-array result.
        /// </summary>
        [Serializable]
        internal sealed class BytesResultReturnA : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            public FSharpResult<byte[], Exception> value;

            [DebuggerNonUserCode]
            internal BytesResultReturnA(FSharpResult<byte[], Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                // An Error value still goes through OnSuccess: the async succeeds, and the caller
                // must inspect the Result to see the failure.
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Same immediate return of a stored result as BytesResultReturnA, kept as a separate type.
        /// </summary>
        [Serializable]
        internal sealed class BytesResultReturnB : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            public FSharpResult<byte[], Exception> value;

            [DebuggerNonUserCode]
            internal BytesResultReturnB(FSharpResult<byte[], Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Same immediate return of a stored result as BytesResultReturnA and B.
        /// </summary>
        [Serializable]
        internal sealed class BytesResultReturnC : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            public FSharpResult<byte[], Exception> value;

            [DebuggerNonUserCode]
            internal BytesResultReturnC(FSharpResult<byte[], Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed class UnitCompletionA : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal UnitCompletionA()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // null is how F# unit is represented, so this completes the activation with unit
                // without waiting on anything.
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class SendMediaNoopContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal SendMediaNoopContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Builds a fresh, already-complete unit async on each call, so it can close a
                // chain and ignore its input.
                return AsyncPrimitives.MakeAsync(new UnitCompletionA());
            }
        }

        /// <summary>
        /// Runs computation, then the async that binder returns, both under the same activation
        /// context; it holds no cancellation logic of its own.
        /// </summary>
        [Serializable]
        internal sealed class SendMediaCancelActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal SendMediaCancelActivation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // If computation fails, binder is skipped and the failure passes to ctxt's
                // exception continuation.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class UnitCompletionB : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal UnitCompletionB()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Completes with unit at once; same behaviour as UnitCompletionA.
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class UnitAsyncFactoryB : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitAsyncFactoryB()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Returns a new completed unit async each call, used below to finish the
                // status-update chain.
                return AsyncPrimitives.MakeAsync(new UnitCompletionB());
            }
        }

        [Serializable]
        internal sealed class UnitAsyncBindStepB : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal UnitAsyncBindStepB(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Sequences computation before binder; binder sees only unit, so no value passes
                // between them.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continuation that, given unit, returns an async marking the request's message Pending
        /// and then finishing with unit.
        /// </summary>
        [Serializable]
        internal sealed class MediaSendStatusStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The send-media request; only its RandomId is read here.
            /// </summary>
            public MtProto.Api.Scheme.Params.Messages_SendMedia Request;

            [DebuggerNonUserCode]
            internal MediaSendStatusStep(MtProto.Api.Scheme.Params.Messages_SendMedia request)
            {
                this.Request = request;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Being a continuation, this runs only after the preceding computation completes,
                // and the unit argument carries nothing from it.
                FSharpAsync<Unit> s7 = Messenger.Shared.Storage.Message.setSentStatuses(new long[1] { Request.RandomId }, SentStatus.Pending);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new UnitAsyncFactoryB();
                return AsyncPrimitives.MakeAsync(new UnitAsyncBindStepB(s7, binder));
            }
        }

        [Serializable]
        internal sealed class SendMediaSuccessActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal SendMediaSuccessActivation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Plain sequencing of a unit computation and its continuation under one activation
                // context.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delivers the Error result that ErrorResultFactory builds, through the success path.
        /// </summary>
        [Serializable]
        internal sealed class BytesResultReturnD : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            public FSharpResult<byte[], Exception> value;

            [DebuggerNonUserCode]
            internal BytesResultReturnD(FSharpResult<byte[], Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed class ErrorResultFactory : FSharpFunc<Unit, FSharpAsync<FSharpResult<byte[], Exception>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Exception error;

            [DebuggerNonUserCode]
            internal ErrorResultFactory(Exception error)
            {
                this.error = error;
            }

            public override FSharpAsync<FSharpResult<byte[], Exception>> Invoke(Unit unitVar)
            {
                // Wrapping the exception as a value means the returned async completes normally,
                // carrying Error(error) instead of raising it.
                FSharpResult<byte[], Exception> value = FSharpResult<byte[], Exception>.NewError(error);
                return AsyncPrimitives.MakeAsync(new BytesResultReturnD(value));
            }
        }

        [Serializable]
        internal sealed class SendMediaRetryBind : FSharpFunc<Unit, FSharpAsync<FSharpResult<byte[], Exception>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<byte[], Exception>> computation2;

            [DebuggerNonUserCode]
            internal SendMediaRetryBind(FSharpAsync<FSharpResult<byte[], Exception>> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<FSharpResult<byte[], Exception>> Invoke(Unit unitVar0)
            {
                // Ignores its unit argument and returns the same stored async; because an F# async
                // is cold, each run of it re-executes computation2 from the start.
                return computation2;
            }
        }

        [Serializable]
        internal sealed class BytesResultBindStep : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;

            public FSharpFunc<Unit, FSharpAsync<FSharpResult<byte[], Exception>>> part2;

            [DebuggerNonUserCode]
            internal BytesResultBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<byte[], Exception>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                // Runs computation1 for its effects, then continues with the async part2 produces;
                // the overall value is part2's byte-array result, and a failure in computation1
                // skips part2.
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed class BytesResultCompletion : FSharpFunc<AsyncActivation<FSharpResult<byte[], Exception>>, AsyncReturn>
        {
            public FSharpResult<byte[], Exception> value;

            [DebuggerNonUserCode]
            internal BytesResultCompletion(FSharpResult<byte[], Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<byte[], Exception>> ctxt)
            {
                // Returns the stored result as success, whether it is Ok or Error.
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed class UnitCompletionC : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal UnitCompletionC()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Completes with unit immediately, like UnitCompletionA and B.
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal ReturnUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Fresh completed unit async per call, fit to end a bind chain.
                return AsyncPrimitives.MakeAsync(new UnitCompletionC());
            }
        }

        [Serializable]
        internal sealed class BindUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs computation, then binder's async; the step finishes only when the async
                // returned by binder does.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class QueueItemHandler<a> : FSharpFunc<QueueItemType, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Client instance kept by the handler for processing queue items; its type is the
            /// class's generic parameter a.
            /// </summary>
            public a client;
        }
    }
}
