/*
 * Serializes connection attempts on an MtProtoClient by wrapping ConnectNoLockAsync in an F# async
 * pipeline guarded by the client's semaphore. ConnectAsyncClosure is the outermost step: it delays
 * EnterSemaphoreClosure, which logs the free count, awaits WaitAsync(ct) and binds to
 * SemaphoreEnteredClosure. That closure builds a try/finally whose body is ConnectProtectedClosure
 * and whose finally is ReleaseSemaphoreClosure, so the release is attached only once the wait has
 * succeeded. Inside the protected body, ConnectNoLockClosure runs the real connect, and failures
 * there go to connectNoLockFailed while the lock is still held. Anything escaping the outer
 * layers, such as a cancelled wait, is routed to connectAsyncFailed.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
namespace MtProto.Client;

/// <summary>
/// Module for client types and functions.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Client
{
    /// <summary>
    /// Forwards the count argument to the curried log function for the "entered semaphore" trace,
    /// finishing the string-then-int application started by EnteredLogNameClosure.
    /// </summary>
    [Serializable]
    internal sealed class EnteredLogCountClosure : FSharpFunc<int, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, Unit> clo3;

        [DebuggerNonUserCode]
        internal EnteredLogCountClosure(FSharpFunc<int, Unit> clo3)
        {
            this.clo3 = clo3;
        }

        /// <summary>
        /// Returns whatever the wrapped function returns, so the log call's result passes through
        /// unchanged.
        /// </summary>
        public override Unit Invoke(int arg30)
        {
            return clo3.Invoke(arg30);
        }
    }

    /// <summary>
    /// First stage of the curried "entered semaphore" log call: it takes the client name and
    /// returns a closure that still waits for the count.
    /// </summary>
    [Serializable]
    internal sealed class EnteredLogNameClosure : FSharpFunc<string, FSharpFunc<int, Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<int, Unit>> clo2;

        [DebuggerNonUserCode]
        internal EnteredLogNameClosure(FSharpFunc<string, FSharpFunc<int, Unit>> clo2)
        {
            this.clo2 = clo2;
        }

        /// <summary>
        /// Applying the name first yields the partially applied logger, which is rewrapped so the
        /// count can be supplied separately by InvokeFast.
        /// </summary>
        public override FSharpFunc<int, Unit> Invoke(string arg20)
        {
            FSharpFunc<int, Unit> clo3 = clo2.Invoke(arg20);

            return new EnteredLogCountClosure(clo3);
        }
    }

    /// <summary>
    /// The innermost work step: it captures the client and token so the actual connect starts only
    /// when the delayed async is run, not when the pipeline is built.
    /// </summary>
    [Serializable]
    internal sealed class ConnectNoLockClosure : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
        public MtProtoClient x;
        public CancellationToken ct;

        [DebuggerNonUserCode]
        internal ConnectNoLockClosure(MtProtoClient x, CancellationToken ct)
        {
            this.x = x;
            this.ct = ct;
        }

        public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
        {
            // ConnectNoLockAsync is started as a task with ct as its cancellation token and then
            // awaited, so cancelling ct can stop the connect itself and not just the await.
            return FSharpAsync.AwaitTask(
                FSharpAsync.StartAsTask(
                    x.ConnectNoLockAsync(),
                    FSharpOption<TaskCreationOptions>.None,
                    FSharpOption<CancellationToken>.Some(ct)
                )
            );
        }
    }

    /// <summary>
    /// Exception filter for the connect step; it always returns Some, so every exception from
    /// ConnectNoLockAsync is handled and none is passed on to the outer handler.
    /// </summary>
    [Serializable]
    internal sealed class ConnectFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>>>
    {
        public MtProtoClient x;

        [DebuggerNonUserCode]
        internal ConnectFailureHandler(MtProtoClient x)
        {
            this.x = x;
        }

        /// <summary>
        /// Builds the recovery async from the client and the caught exception; its result becomes
        /// the result of the protected body.
        /// </summary>
        public override FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>> Invoke(Exception edi)
        {
            return FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>>.Some(connectNoLockFailed(x, edi));
        }
    }

    /// <summary>
    /// Binds the delayed connect computation to ConnectFailureHandler as one try/with step.
    /// </summary>
    [Serializable]
    internal sealed class ConnectTryWithClosure : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
        public MtProtoClient x;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<FSharpResult<Unit, Exception>> computation;

        [DebuggerNonUserCode]
        internal ConnectTryWithClosure(MtProtoClient x, FSharpAsync<FSharpResult<Unit, Exception>> computation)
        {
            this.x = x;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
        {
            // Exceptions from ConnectNoLockAsync are turned into a recovery computation by connectNoLockFailed
            // while the semaphore is still held, so the recovery runs under the same exclusion and
            // before the release in the enclosing finally.
            return AsyncPrimitives.TryWith(ctxt, computation, new ConnectFailureHandler(x));
        }
    }

    /// <summary>
    /// Body of the try/finally: it wraps the delayed connect in its own try/with, so a connect
    /// failure is recovered before the finally releases the semaphore.
    /// </summary>
    [Serializable]
    internal sealed class ConnectProtectedClosure : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
        public MtProtoClient x;

        public CancellationToken ct;

        [DebuggerNonUserCode]
        internal ConnectProtectedClosure(MtProtoClient x, CancellationToken ct)
        {
            this.x = x;
            this.ct = ct;
        }

        public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
        {
            // Delay postpones creating ConnectNoLockClosure's task until this async is activated,
            // which happens only after the semaphore has been entered.
            FSharpAsync<FSharpResult<Unit, Exception>> computation =
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ConnectNoLockClosure(x, ct));

            return AsyncPrimitives.MakeAsync(new ConnectTryWithClosure(x, computation));
        }
    }

    /// <summary>
    /// Forwards the count to the curried "releasing semaphore" log function, mirroring
    /// EnteredLogCountClosure.
    /// </summary>
    [Serializable]
    internal sealed class ReleasedLogCountClosure : FSharpFunc<int, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, Unit> clo3;

        [DebuggerNonUserCode]
        internal ReleasedLogCountClosure(FSharpFunc<int, Unit> clo3)
        {
            this.clo3 = clo3;
        }

        public override Unit Invoke(int arg30)
        {
            return clo3.Invoke(arg30);
        }
    }

    /// <summary>
    /// Takes the client name for the "releasing semaphore" trace and returns the closure that takes
    /// the count.
    /// </summary>
    [Serializable]
    internal sealed class ReleasedLogNameClosure : FSharpFunc<string, FSharpFunc<int, Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<int, Unit>> clo2;

        [DebuggerNonUserCode]
        internal ReleasedLogNameClosure(FSharpFunc<string, FSharpFunc<int, Unit>> clo2)
        {
            this.clo2 = clo2;
        }

        public override FSharpFunc<int, Unit> Invoke(string arg20)
        {
            FSharpFunc<int, Unit> clo3 = clo2.Invoke(arg20);

            return new ReleasedLogCountClosure(clo3);
        }
    }

    /// <summary>
    /// Compensation for the try/finally: it runs whether the protected body succeeds, returns a
    /// recovered result or throws, and gives back the slot taken by WaitAsync.
    /// </summary>
    [Serializable]
    internal sealed class ReleaseSemaphoreClosure : FSharpFunc<Unit, Unit>
    {
        public MtProtoClient x;

        [DebuggerNonUserCode]
        internal ReleaseSemaphoreClosure(MtProtoClient x)
        {
            this.x = x;
        }

        public override Unit Invoke(Unit unitVar)
        {
            FSharpFunc<string, FSharpFunc<int, Unit>> clo2 = Log.kprintf(
                "MtProto/Client",
                new PrintfFormat<FSharpFunc<string, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<string, int>>(
                    "(%s) Releasing semaphore in ConnectAsync: CurrentCount %i"
                ),
                Log.LogType.Trace
            );

            // CurrentCount is read before Release, so the log shows the count while the slot is
            // still held; with one free slot at the start it logs 0, and Release raises it back to
            // 1.
            int arg20 = x.semaphore.CurrentCount;

            FSharpFunc<string, int>.InvokeFast(
                new ReleasedLogNameClosure(clo2),
                x.name,
                arg20
            );

            // Exactly one Release matches the one successful WaitAsync that led here; releasing
            // again elsewhere would free an extra slot and let two connects overlap.
            x.semaphore.Release();

            // Unit is represented as null, so returning null completes the compensation normally.
            return null;
        }
    }

    /// <summary>
    /// Combines the protected connect with the release step so the release runs after the body
    /// finishes, however it finishes.
    /// </summary>
    [Serializable]
    internal sealed class ConnectTryFinallyClosure : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<FSharpResult<Unit, Exception>> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, Unit> compensation;

        [DebuggerNonUserCode]
        internal ConnectTryFinallyClosure(FSharpAsync<FSharpResult<Unit, Exception>> computation, FSharpFunc<Unit, Unit> compensation)
        {
            this.computation = computation;
            this.compensation = compensation;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
        {
            return AsyncPrimitives.TryFinally(ctxt, computation, compensation);
        }
    }
    /// <summary>
    /// Continuation that runs only after WaitAsync has completed, which means the semaphore slot is
    /// now held by this connect attempt.
    /// </summary>
    [Serializable]
    internal sealed class SemaphoreEnteredClosure : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
        public MtProtoClient x;

        public CancellationToken ct;

        [DebuggerNonUserCode]
        internal SemaphoreEnteredClosure(MtProtoClient x, CancellationToken ct)
        {
            this.x = x;
            this.ct = ct;
        }

        public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit _arg35)
        {
            FSharpFunc<string, FSharpFunc<int, Unit>> clo2 = Log.kprintf(
                "MtProto/Client",
                new PrintfFormat<FSharpFunc<string, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<string, int>>(
                    "(%s) Successfully entered semaphore in ConnectAsync: CurrentCount %i"
                ),
                Log.LogType.Trace
            );

            // After entering, the count has already gone down by one; with a single-slot semaphore
            // the "entering" log shows 1 and this one shows 0.
            int arg20 = x.semaphore.CurrentCount;
            FSharpFunc<string, int>.InvokeFast(
                new EnteredLogNameClosure(clo2),
                x.name,
                arg20
            );


            // Delay ensures the protected body is built and run inside the try/finally, so
            // exceptions raised while starting it still trigger the release.
            FSharpAsync<FSharpResult<Unit, Exception>> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ConnectProtectedClosure(x, ct));
            // The release is created here and not earlier, so a wait that is cancelled or fails
            // never releases a slot it did not take.
            FSharpFunc<Unit, Unit> compensation = new ReleaseSemaphoreClosure(x);


            return AsyncPrimitives.MakeAsync(new ConnectTryFinallyClosure(computation, compensation));
        }
    }
    /// <summary>
    /// Binds the semaphore wait to its continuation: once WaitAsync finishes,
    /// SemaphoreEnteredClosure is invoked with unit.
    /// </summary>
    [Serializable]
    internal sealed class SemaphoreWaitBindClosure : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder;

        [DebuggerNonUserCode]
        internal SemaphoreWaitBindClosure(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
        {
            // If the wait throws or is cancelled, Bind does not call the binder, so the error goes
            // straight to the outer try/with in ConnectAsyncTryWithClosure.
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// First step after entry into ConnectAsync: it logs the free count, then waits for the
    /// semaphore using the caller's token.
    /// </summary>
    [Serializable]
    internal sealed class EnterSemaphoreClosure : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
        public MtProtoClient x;

        public CancellationToken ct;

        [DebuggerNonUserCode]
        internal EnterSemaphoreClosure(MtProtoClient x, CancellationToken ct)
        {
            this.x = x;
            this.ct = ct;
        }

        public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
        {
            FSharpFunc<string, FSharpFunc<int, Unit>> clo2 = Log.kprintf(
                "MtProto/Client",
                new PrintfFormat<FSharpFunc<string, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<string, int>>(
                    "(%s) Entering semaphore in ConnectAsync: CurrentCount %i"
                ),
                Log.LogType.Trace
            );

            // The count is logged before waiting; 0 here means another connect holds the slot and
            // this call will wait.
            int arg20 = x.semaphore.CurrentCount;

            FSharpFunc<string, int>.InvokeFast(
                new SemaphoreCountLogFormat(clo2),
                x.name,
                arg20
            );


            // WaitAsync(ct) lets a cancelled caller stop waiting without ever taking the slot.
            FSharpAsync<Unit> computation = FSharpAsync.AwaitTask(x.semaphore.WaitAsync(ct));
            // The continuation carries the same client and token so the connect step that follows
            // uses the same cancellation.
            FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder = new SemaphoreEnteredClosure(x, ct);

            return AsyncPrimitives.MakeAsync(new SemaphoreWaitBindClosure(computation, binder));
        }
    }

    /// <summary>
    /// Outer exception filter; like ConnectFailureHandler it always returns Some, so every
    /// exception reaching this level is turned into the result of connectAsyncFailed.
    /// </summary>
    [Serializable]
    internal sealed class ConnectAsyncFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>>>
    {
        public MtProtoClient x;

        [DebuggerNonUserCode]
        internal ConnectAsyncFailureHandler(MtProtoClient x)
        {
            this.x = x;
        }

        public override FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>> Invoke(Exception edi)
        {
            return FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>>.Some(connectAsyncFailed(x, edi));
        }
    }

    /// <summary>
    /// Wraps the whole semaphore-guarded sequence in a single try/with bound to
    /// ConnectAsyncFailureHandler.
    /// </summary>
    [Serializable]
    internal sealed class ConnectAsyncTryWithClosure : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
        public MtProtoClient x;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<FSharpResult<Unit, Exception>> computation;

        [DebuggerNonUserCode]
        internal ConnectAsyncTryWithClosure(MtProtoClient x, FSharpAsync<FSharpResult<Unit, Exception>> computation)
        {
            this.x = x;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
        {
            // Outermost handler: catches anything not handled inside, including a cancelled or
            // failed semaphore wait, and hands it to connectAsyncFailed, so ConnectAsync ends with a result from
            // the recovery routine rather than an unhandled exception.
            return AsyncPrimitives.TryWith(ctxt, computation, new ConnectAsyncFailureHandler(x));
        }
    }

    /// <summary>
    /// Entry closure for ConnectAsync: it captures the client and token and assembles the outer
    /// try/with around the semaphore sequence.
    /// </summary>
    [Serializable]
    internal sealed class ConnectAsyncClosure : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
        public MtProtoClient x;

        public CancellationToken ct;

        [DebuggerNonUserCode]
        internal ConnectAsyncClosure(MtProtoClient x, CancellationToken ct)
        {
            this.x = x;
            this.ct = ct;
        }

        public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
        {
            // Delaying EnterSemaphoreClosure makes the first log line and the WaitAsync call
            // happen inside the try/with, so their exceptions are caught too.
            FSharpAsync<FSharpResult<Unit, Exception>> computation =
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new EnterSemaphoreClosure(x, ct));

            return AsyncPrimitives.MakeAsync(new ConnectAsyncTryWithClosure(x, computation));
        }
    }
    

    /// <summary>
    /// Async step that completes at once with a fixed Result value and does no other work.
    /// </summary>
    [Serializable]
    internal sealed class ReturnResultClosure : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, Exception> value;

        [DebuggerNonUserCode]
        internal ReturnResultClosure(FSharpResult<Unit, Exception> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
        {
            // OnSuccess passes the stored value to the continuation without starting any further
            // asynchronous work.
            return ctxt.OnSuccess(value);
        }
    }
}
