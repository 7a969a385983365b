using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using MtProto.Api.Scheme.Common;
using ConnectResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>;
using EndpointAttempt = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>, System.Net.IPEndPoint, int>>;

namespace MtProto.Client
{
    public static partial class Client
    {
        internal sealed partial class RollbackContinuation : FSharpFunc<Unit, FSharpAsync<ConnectResult>>
        {
            internal RollbackContinuation(FSharpAsync<ConnectResult> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<ConnectResult> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 first and then part2. The Bind classes in this file differ only in
        /// which step they join.
        /// </summary>
        [Serializable]
        internal sealed class RollbackBind : FSharpFunc<AsyncActivation<ConnectResult>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<ConnectResult>> part2;

            internal RollbackBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ConnectResult>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<ConnectResult> ctxt)
            {
                return AsyncPrimitives.Bind<ConnectResult, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Runs after the endpoint loop. It optionally tries the fallback host and then produces
        /// the connect result.
        /// </summary>
        [Serializable]
        internal sealed class RollbackStep : FSharpFunc<Unit, FSharpAsync<ConnectResult>>
        {
            public MtProtoClient x;
            public FSharpRef<EndpointAttempt> result;
            public FSharpRef<bool> loop;

            internal RollbackStep(MtProtoClient x, FSharpRef<EndpointAttempt> result, FSharpRef<bool> loop)
            {
                this.x = x;
                this.result = result;
                this.loop = loop;
            }

            public override FSharpAsync<ConnectResult> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> rollback;
                // The fallback host is tried only while the loop flag is still set, no endpoint
                // attempt has stored a result, and RollbackHostname is present. If any condition
                // fails, the fallback step does nothing.
                if (loop.contents && result.contents == null && x.RollbackHostname != null)
                {
                    FSharpAsync<Unit> attempt = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new RollbackAttempt(x, result, loop));
                    rollback = AsyncPrimitives.MakeAsync<Unit>(new IgnoreRollbackErrors(attempt));
                }
                else
                {
                    rollback = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // The final result is built from the shared result cell whether or not the
                // fallback ran, so every path ends in EndpointSearchResult.
                FSharpAsync<ConnectResult> finish = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ConnectResult>(new EndpointSearchResult(x, result));
                // The fallback step runs to completion before the final result step starts.
                return AsyncPrimitives.MakeAsync<ConnectResult>(new RollbackBind(rollback, new RollbackContinuation(finish)));
            }
        }

        [Serializable]
        internal sealed class EndpointLoopContinuation : FSharpFunc<Unit, FSharpAsync<ConnectResult>>
        {
            public FSharpAsync<ConnectResult> computation2;

            internal EndpointLoopContinuation(FSharpAsync<ConnectResult> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<ConnectResult> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        [Serializable]
        internal sealed class EndpointLoopBind : FSharpFunc<AsyncActivation<ConnectResult>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<ConnectResult>> part2;

            internal EndpointLoopBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ConnectResult>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<ConnectResult> ctxt)
            {
                return AsyncPrimitives.Bind<ConnectResult, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Tries each known endpoint in order and then runs the fallback step, all inside a single
        /// async computation.
        /// </summary>
        [Serializable]
        internal sealed class EndpointLoop : FSharpFunc<IEnumerator<Tuple<IPEndPoint, int>>, FSharpAsync<ConnectResult>>
        {
            public MtProtoClient x;
            public FSharpRef<EndpointAttempt> result;
            public FSharpRef<bool> loop;

            internal EndpointLoop(MtProtoClient x, FSharpRef<EndpointAttempt> result, FSharpRef<bool> loop)
            {
                this.x = x;
                this.result = result;
                this.loop = loop;
            }

            public override FSharpAsync<ConnectResult> Invoke(IEnumerator<Tuple<IPEndPoint, int>> enumerator)
            {
                // The while condition reads both the loop flag and the enumerator, and the body
                // gets the same result and loop cells. A successful attempt can therefore stop
                // later endpoints from being tried and block the fallback.
                FSharpAsync<Unit> attempts = ExtraTopLevelOperators.DefaultAsyncBuilder.While(
                    new EndpointLoopCondition(loop, enumerator),
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new TryNextEndpoint(x, result, loop, enumerator)));
                // Delay defers the fallback check until all endpoint attempts are done, so it sees
                // their final flag and result.
                FSharpAsync<ConnectResult> rollback = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ConnectResult>(new RollbackStep(x, result, loop));
                return AsyncPrimitives.MakeAsync<ConnectResult>(new EndpointLoopBind(attempts, new EndpointLoopContinuation(rollback)));
            }
        }

        /// <summary>
        /// Sets up the shared state for one connect attempt over the client's known endpoints.
        /// </summary>
        [Serializable]
        internal sealed class EndpointSearch : FSharpFunc<Unit, FSharpAsync<ConnectResult>>
        {
            public MtProtoClient x;

            internal EndpointSearch(MtProtoClient x)
            {
                this.x = x;
            }

            public override FSharpAsync<ConnectResult> Invoke(Unit unitVar)
            {
                // KnownEndpoints builds a fresh endpoint sequence from the client each time the search runs,
                // so its contents reflect the client's state at that moment.
                IEnumerable<Tuple<IPEndPoint, int>> knownEndpoints = new KnownEndpoints(x, 0, null);
                // The result cell starts as None, which the fallback step reads as no endpoint
                // having answered.
                FSharpRef<EndpointAttempt> result = new FSharpRef<EndpointAttempt>(null);
                // The loop flag starts true; the attempt and fallback steps share this one cell.
                FSharpRef<bool> loop = new FSharpRef<bool>(true);
                // Using disposes the enumerator when the async computation finishes, whether it
                // succeeds, fails or is cancelled.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IEnumerator<Tuple<IPEndPoint, int>>, ConnectResult>(
                    knownEndpoints.GetEnumerator(),
                    new EndpointLoop(x, result, loop));
            }
        }

        [Serializable]
        internal sealed class DcSelectionContinuation : FSharpFunc<Unit, FSharpAsync<ConnectResult>>
        {
            public FSharpAsync<ConnectResult> computation2;

            internal DcSelectionContinuation(FSharpAsync<ConnectResult> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<ConnectResult> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        [Serializable]
        internal sealed class DcSelectionBind : FSharpFunc<AsyncActivation<ConnectResult>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<ConnectResult>> part2;

            internal DcSelectionBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ConnectResult>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<ConnectResult> ctxt)
            {
                return AsyncPrimitives.Bind<ConnectResult, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Filters the configured server options and fixes the current data-center id the first
        /// time through, then starts the endpoint search.
        /// </summary>
        [Serializable]
        internal sealed class ConnectBody : FSharpFunc<Unit, FSharpAsync<ConnectResult>>
        {
            public MtProtoClient x;

            internal ConnectBody(MtProtoClient x)
            {
                this.x = x;
            }

            public override FSharpAsync<ConnectResult> Invoke(Unit unitVar)
            {
                bool mediaOnly = x.MediaOnly;
                DcOptionToEndPoint toEndpoint = new DcOptionToEndPoint();
                FSharpOption<DcOption[]> configured = OptionModule.Map<Config, DcOption[]>(new ConfigDcOptions(), x.Config);
                // A missing Config gives an empty option array, so the endpoint sequence is empty,
                // not null.
                DcOption[] dcOptions = OptionModule.DefaultValue<DcOption[]>(new DcOption[0], configured);
                // Options are filtered by the MediaOnly flag before cgr maps them, and options cgr
                // maps to None are dropped.
                IEnumerable<Tuple<IPEndPoint, int>> endpoints = SeqModule.Choose<DcOption, Tuple<IPEndPoint, int>>(
                    toEndpoint,
                    SeqModule.Filter<DcOption>(new MatchesMediaOnly(mediaOnly), dcOptions));

                // CurrentDcId of -1 means no data center has been chosen yet; only then is it set
                // from the filtered endpoints, so a later reconnect keeps the id picked earlier.
                if (x.CurrentDcId == -1)
                {
                    // If no filtered endpoint passes the IsClientEndpoint test, the id stays -1, so the next
                    // connect runs this search again.
                    x.CurrentDcId = OptionModule.DefaultValue<int>(-1,
                        OptionModule.Map<Tuple<IPEndPoint, int>, int>(new EndpointDcId(),
                            SeqModule.TryFind<Tuple<IPEndPoint, int>>(new IsClientEndpoint(x), endpoints)));
                    // PreviousDcId starts equal to the first chosen id, so the two match until
                    // something else changes CurrentDcId.
                    x.PreviousDcId = x.CurrentDcId;
                }
                // The selection step does no async work; it exists only so the endpoint search is
                // bound after it.
                FSharpAsync<Unit> selection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

                FSharpAsync<ConnectResult> search = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ConnectResult>(new EndpointSearch(x));
                return AsyncPrimitives.MakeAsync<ConnectResult>(new DcSelectionBind(selection, new DcSelectionContinuation(search)));
            }
        }

        [Serializable]
        internal sealed class ConnectContinuation : FSharpFunc<Unit, FSharpAsync<ConnectResult>>
        {
            public FSharpAsync<ConnectResult> computation2;

            internal ConnectContinuation(FSharpAsync<ConnectResult> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<ConnectResult> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        [Serializable]
        internal sealed class ConnectBind : FSharpFunc<AsyncActivation<ConnectResult>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<ConnectResult>> part2;

            internal ConnectBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ConnectResult>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<ConnectResult> ctxt)
            {
                return AsyncPrimitives.Bind<ConnectResult, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Completes the async computation at once with a result that was already computed.
        /// </summary>
#if REPEAT // exact repeat of Client.ReturnResult in Client.WaitForAuthorization.cs (ConnectResult = FSharpResult<Unit, Exception>)
        [Serializable]
        internal sealed class ReturnResult : FSharpFunc<AsyncActivation<ConnectResult>, AsyncReturn>
        {
            public ConnectResult value;

            internal ReturnResult(ConnectResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<ConnectResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

#endif
        [Serializable]
        internal sealed partial class ConnectDelay : FSharpFunc<Unit, FSharpAsync<ConnectResult>>
        {
            public MtProtoClient x;
        }
    }
}
