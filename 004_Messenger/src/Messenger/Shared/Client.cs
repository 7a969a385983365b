/*
 * Builds the pieces of F# async workflows used by a client connection, written as F# function
 * objects that create, chain and complete Unit-returning asyncs through AsyncPrimitives. Each
 * Bind-style class holds a computation and a binder: when invoked, it runs the computation and
 * passes the result to the binder, whose async decides what runs next. SaltRefreshAsync is the
 * main step. It compares the connection's salt expiry with the current Unix time, then swaps in a
 * future salt, fetches future salts, takes a valid salt or does nothing. It reads and writes the
 * connection's Salt and SaltExpiresAt. The other classes cancel and dispose token sources, test a
 * source for cancellation, pause for ten seconds, run refreshSaltAsync for a client, and chain an
 * acks async.
 */
using System;
using System.Threading;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

using MtProto;
using MtProto.Api.Utils;
using Messenger.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Shared
{
    public static partial class Client
    {
        internal sealed partial class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Completes the activation at once with the Unit value, so an async built from this
            /// object finishes without doing any work.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // F# represents Unit as null, so null here is the ordinary Unit result, not a
                // missing value.
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncFactory()
            {
            }

            /// <summary>
            /// Each call wraps a fresh UnitSuccessContinuation and ignores its argument. Used as a
            /// binder, it ends a chain as soon as the preceding step finishes.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _arg7)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new UnitSuccessContinuation());
            }
        }

        [Serializable]
        internal sealed class BindUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Runs first, under the caller's activation.
            /// </summary>
            public FSharpAsync<Unit> computation;
            /// <summary>
            /// Receives the Unit result of computation and returns the async that continues the
            /// chain.
            /// </summary>
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind starts computation with the continuations of ctxt, so failure and
                // cancellation of computation reach the caller, and only on success does it call
                // binder.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// Ensure that the current salt stays valid for a bunch of next requests.
        /// When it expires within five minutes, a new one is taken from the future salts.
        [Serializable]
        internal sealed class SaltRefreshAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The connection whose FutureSalts and SaltExpiresAt this step reads and whose Salt
            /// and SaltExpiresAt it overwrites when refreshing.
            /// </summary>
            public ProtoConnection client;

            internal SaltRefreshAsync(ProtoConnection client)
            {
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Whole seconds since Date.unixDate in UTC, truncated to int so they compare
                // directly with the int expiry held by the client.
                int unixNow = (int)(DateTime.UtcNow - Date.unixDate).TotalSeconds;
                FSharpOption<FutureSalts> futureSalts = client.FutureSalts;
                FSharpOption<int> saltExpiresAt = client.SaltExpiresAt;

                // FSharpOption uses null for None, so both null checks mean the option is Some.
                // The gap test also passes for an expiry already in the past. Example: with an
                // expiry of 1000 and unixNow 800, the gap is 200 and a refresh starts; with
                // unixNow 600 the gap is 400 and this branch is skipped.
                if (futureSalts != null && saltExpiresAt != null && saltExpiresAt.Value - unixNow <= 300)
                {
                    int expiresAt = saltExpiresAt.Value;
                    FutureSalts salts = futureSalts.Value;

                    // Builds a curried trace logger whose %s slot takes the display name and whose
                    // %i slot takes the expiry time.
                    FSharpFunc<string, FSharpFunc<int, Unit>> logExpiry = Log.kprintf<FSharpFunc<string, FSharpFunc<int, Unit>>>(
                        Tag,
                        new PrintfFormat<FSharpFunc<string, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<string, int>>("(%s) Salt expires at %i. Trying to find new salt..."),
                        Log.LogType.Trace);
                    // InvokeFast applies both curried arguments in one call, instead of one
                    // application per argument.
                    FSharpFunc<string, int>.InvokeFast<Unit>(new ExpiryLogCallback(logExpiry), client.DisplayName, expiresAt);

                    // findValidSalt yields None when no salt is picked. Otherwise it yields the
                    // salt and a flag, and a true flag makes this step call fetchFutureSaltsAsync
                    // afterwards.
                    FSharpOption<Tuple<FutureSalt, bool>> found = findValidSalt(client, salts);
                    if (found != null)
                    {
                        FutureSalt newSalt = found.Value.Item1;
                        bool needFetch = found.Value.Item2;

                        // Three slots this time: the display name, the chosen salt printed with
                        // %A, and the needFetch flag printed with %b.
                        FSharpFunc<string, FSharpFunc<FutureSalt, FSharpFunc<bool, Unit>>> logNewSalt = Log.kprintf<FSharpFunc<string, FSharpFunc<FutureSalt, FSharpFunc<bool, Unit>>>>(
                            Tag,
                            new PrintfFormat<FSharpFunc<string, FSharpFunc<FutureSalt, FSharpFunc<bool, Unit>>>, Unit, string, Unit, Tuple<string, FutureSalt, bool>>("(%s) Got new salt %A (needFetch %b)"),
                            Log.LogType.Trace);
                        FSharpFunc<string, FutureSalt>.InvokeFast<bool, Unit>(new NewSaltLogCallback(logNewSalt), client.DisplayName, newSalt, needFetch);

                        // The salt and its expiry are stored before any fetch is started, so they
                        // are already in place whether or not a fetch follows.
                        client.Salt = newSalt.Salt;
                        // The new expiry is the absolute ValidUntil time carried in the chosen
                        // salt, not a value derived from the local unixNow.
                        client.SaltExpiresAt = FSharpOption<int>.Some(newSalt.ValidUntil);

                        if (needFetch)
                        {
                            // Fetching only happens when findValidSalt asked for it. Otherwise the new salt
                            // is enough and the async finishes at once.
                            return AsyncPrimitives.MakeAsync<Unit>(new SaltFetchAsyncBody(fetchFutureSaltsAsync(client, null), new SaltFetchContinuation()));
                        }

                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }

                    // No salt was picked from the future salts, so fetchFutureSaltsAsync runs and the retry binder
                    // then continues with this client.
                    return AsyncPrimitives.MakeAsync<Unit>(new RetryAsyncBody(fetchFutureSaltsAsync(client, null), new RetryWithClientBinder(client)));
                }

                // Reached only when the refresh condition did not hold. With no future salts at
                // all, there is nothing to pick from, so fetchFutureSaltsAsync runs first.
                if (futureSalts == null)
                {
                    return AsyncPrimitives.MakeAsync<Unit>(new NullSaltAsyncBody(fetchFutureSaltsAsync(client, null), new NullSaltBinder()));
                }

                // The future salts are known but no expiry is set yet, so takeValidSaltAsync runs with the known
                // salts before the step completes.
                if (saltExpiresAt == null)
                {
                    // UnitAsyncFactory is the binder, so the step completes as soon as
                    // takeValidSaltAsync does.
                    return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(takeValidSaltAsync(client, futureSalts.Value), new UnitAsyncFactory()));
                }

                // Reached when both options are set and the expiry is more than 300 seconds away.
                // The current salt is kept and the step completes with Unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Binder that ignores a UserFull request result, whether it is a success or a
        /// RequestError, and completes with Unit.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreUserFullResult : FSharpFunc<FSharpResult<UserFull, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>>
        {
            internal IgnoreUserFullResult()
            {
            }

            public override FSharpAsync<Unit> Invoke(FSharpResult<UserFull, MtProto.Client.Client.RequestError> _arg17)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Chains a request yielding UserFull or RequestError into an async of Unit, so the binder
        /// decides how the outer async ends.
        /// </summary>
        [Serializable]
        internal sealed class BindUserFullResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<UserFull, MtProto.Client.Client.RequestError>> computation;
            public FSharpFunc<FSharpResult<UserFull, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>> binder;

            internal BindUserFullResult(FSharpAsync<FSharpResult<UserFull, MtProto.Client.Client.RequestError>> computation, FSharpFunc<FSharpResult<UserFull, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind passes the result of computation to binder only on success; an exception or
                // cancellation goes straight to ctxt.
                return AsyncPrimitives.Bind<Unit, FSharpResult<UserFull, MtProto.Client.Client.RequestError>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Cancels first and disposes second. Calling Cancel on a disposed CancellationTokenSource
        /// throws ObjectDisposedException, so the order matters.
        /// </summary>
        [Serializable]
        internal sealed class StopTokenSource : FSharpFunc<CancellationTokenSource, Unit>
        {
            internal StopTokenSource()
            {
            }

            public override Unit Invoke(CancellationTokenSource x)
            {
                x.Cancel();
                x.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Performs the same cancel-then-dispose sequence as StopTokenSource, in the same order.
        /// </summary>
        [Serializable]
        internal sealed class ReleaseTokenSource : FSharpFunc<CancellationTokenSource, Unit>
        {
            internal ReleaseTokenSource()
            {
            }

            public override Unit Invoke(CancellationTokenSource x)
            {
                x.Cancel();
                x.Dispose();
                return null;
            }
        }

        [Serializable]
        internal sealed class IsNotCancelled : FSharpFunc<Unit, bool>
        {
            /// <summary>
            /// Read on every invocation rather than copied, so a later Cancel on this source
            /// changes the answer.
            /// </summary>
            public CancellationTokenSource TokenSource;

            internal IsNotCancelled(CancellationTokenSource tokenSource)
            {
                TokenSource = tokenSource;
            }

            public override bool Invoke(Unit unitVar)
            {
                // True while no cancellation has been requested, for example as a loop condition
                // that stops once the source is cancelled.
                return !TokenSource.IsCancellationRequested;
            }
        }

        /// <summary>
        /// Completes its activation immediately with Unit, like UnitSuccessContinuation.
        /// </summary>
        [Serializable]
        internal sealed class CompleteUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteUnitContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class CompleteUnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal CompleteUnitAsyncFactory()
            {
            }

            /// <summary>
            /// Each call returns a new async that completes at once, and the argument is ignored.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _arg12)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnitContinuation());
            }
        }

        [Serializable]
        internal sealed class BindUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs computation and then binder, with failure and cancellation passed to ctxt.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class ClientStepAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The connection handed to refreshSaltAsync each time this factory runs; every run
            /// uses the same client.
            /// </summary>
            public ProtoConnection client;

            internal ClientStepAsyncFactory(ProtoConnection client)
            {
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg11)
            {
                // Runs refreshSaltAsync for this client, then completes with no further work.
                FSharpAsync<Unit> step = refreshSaltAsync(client, null);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new CompleteUnitAsyncFactory();
                // Because of the bind, the returned async finishes only after refreshSaltAsync for
                // this client has finished.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitStep(step, next));
            }
        }

        [Serializable]
        internal sealed class BindUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        internal sealed class FinishUnitAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal FinishUnitAsyncStep()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Ends the activation with Unit; it is reached through FinishUnitAsyncFactory.
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class FinishUnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal FinishUnitAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg14)
            {
                // A new immediately-completing async is built on each call.
                return AsyncPrimitives.MakeAsync<Unit>(new FinishUnitAsyncStep());
            }
        }

        [Serializable]
        internal sealed class BindUnitAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsyncStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind continues to binder only after computation succeeds.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class DelayTenSecondsAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal DelayTenSecondsAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg13)
            {
                // FSharpAsync.Sleep takes milliseconds, so 10000 is a ten-second pause. The pause
                // ends early if the running async is cancelled.
                FSharpAsync<Unit> delay = FSharpAsync.Sleep(10000);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new FinishUnitAsyncFactory();
                // After the pause, FinishUnitAsyncFactory completes the chain with Unit.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsyncStep(delay, next));
            }
        }

        [Serializable]
        internal sealed class BindSendAcks : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Runs first; its Unit result goes to binder.
            /// </summary>
            public FSharpAsync<Unit> sendAcks;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindSendAcks(FSharpAsync<Unit> sendAcks, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.sendAcks = sendAcks;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // If sendAcks fails or is cancelled, binder is never called and ctxt receives the
                // outcome.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, sendAcks, binder);
            }
        }

        [Serializable]
        internal sealed partial class SendAcksHolder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The acks async given once at construction and kept for the lifetime of this function
            /// object.
            /// </summary>
            public FSharpAsync<Unit> sendAcks;

            internal SendAcksHolder(FSharpAsync<Unit> sendAcks)
            {
                this.sendAcks = sendAcks;
            }
        }
    }
}
