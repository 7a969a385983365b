/*
 * Function objects that chain the async steps of difference processing: each class keeps its
 * inputs in fields and overrides Invoke, and the F# async primitives link them together. A
 * DifferenceCollector is applied to a difference. It appends new messages and other updates to
 * shared lists and passes users and chats to processTLUsers and processTLChats. A
 * DiffsProcessingStep then hands the collected data to processDiffs, wrapped by
 * AppModule.notifyInBackground, and binds a ManualRefreshStep to run after it. ProfiledUpdateStart
 * and ComputationHolder start a Stopwatch and write a Trace line under "Profiling" before a
 * computation runs, and StopwatchElapsedStep stops the watch and logs the elapsed milliseconds.
 * The printer classes wrap curried log formatters one argument at a time.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Updates;

namespace Messenger
{
    public static partial class Differences
    {
        internal sealed partial class ComputationHolder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ComputationHolder(FSharpAsync<Unit> arg)
            {
                this.arg = arg;
            }

            /// <summary>
            /// The stopwatch starts when Invoke is called, not when the returned async is started.
            /// The async, once run, executes arg and passes its result to a ProfilingStopper that
            /// holds this same stopwatch. Any delay before the async is started is therefore
            /// counted in the measured time.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                // Log.kprintf returns a function that waits for the %s argument. Applying "Process
                // diffs" to it produces the line Execution "Process diffs" at Trace level in the
                // Profiling category.
                Log.kprintf<FSharpFunc<string, Unit>>("Profiling", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Execution \"%s\""), Log.LogType.Trace).Invoke("Process diffs");
                FSharpFunc<Unit, FSharpAsync<Unit>> stopper = new ProfilingStopper(stopwatch);
                return AsyncPrimitives.MakeAsync<Unit>(new ComputationBinder(arg, stopper));
            }
        }

        internal sealed class ElapsedMillisPrinter : FSharpFunc<double, Unit>
        {
            public FSharpFunc<double, Unit> Inner;

            internal ElapsedMillisPrinter(FSharpFunc<double, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(double milliseconds)
            {
                return Inner.Invoke(milliseconds);
            }
        }

        internal sealed class ElapsedLogPrinter : FSharpFunc<string, FSharpFunc<double, Unit>>
        {
            public FSharpFunc<string, FSharpFunc<double, Unit>> Inner;

            internal ElapsedLogPrinter(FSharpFunc<string, FSharpFunc<double, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<double, Unit> Invoke(string name)
            {
                FSharpFunc<double, Unit> printer = Inner.Invoke(name);
                return new ElapsedMillisPrinter(printer);
            }
        }

        /// <summary>
        /// Async body that finishes at once by handing the stored unit to the activation's success
        /// continuation, with no scheduling in between.
        /// </summary>
        internal sealed class CompletedAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public Unit Result;

            internal CompletedAsyncStep(Unit result)
            {
                Result = result;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(Result);
            }
        }

        internal sealed class StopwatchElapsedStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Stopwatch Stopwatch;

            internal StopwatchElapsedStep(Stopwatch stopwatch)
            {
                Stopwatch = stopwatch;
            }

            /// <summary>
            /// The watch is stopped before Elapsed is read so the logged value is final. The label
            /// "Processing update" matches the start line written by ProfiledUpdateStart, so the
            /// two lines can be paired in the log.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                Stopwatch.Stop();
                FSharpFunc<string, FSharpFunc<double, Unit>> format = Log.kprintf<FSharpFunc<string, FSharpFunc<double, Unit>>>("Profiling", new PrintfFormat<FSharpFunc<string, FSharpFunc<double, Unit>>, Unit, string, Unit, System.Tuple<string, double>>("Execution of \"%s\" elapsed %f ms"), Log.LogType.Trace);
                var printer = new ElapsedLogPrinter(format);
                // InvokeFast supplies both arguments. ElapsedLogPrinter is a plain one-argument
                // function object, so this amounts to printer.Invoke(label).Invoke(ms). For
                // example, 12.5 elapsed ms gives: Execution of "Processing update" elapsed
                // 12.500000 ms.
                FSharpFunc<string, double>.InvokeFast(printer, "Processing update", Stopwatch.Elapsed.TotalMilliseconds);
                // The step returns an already completed async, so the bind that called it finishes
                // with unit.
                return AsyncPrimitives.MakeAsync<Unit>(new CompletedAsyncStep(unit));
            }
        }

        internal sealed class BindAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> Computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAsyncStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                Computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs Computation in the given activation and continues with binder on its result.
            /// Binder is reached only if Computation succeeds.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, Computation, binder);
            }
        }

        internal sealed class ProfiledUpdateStart : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> Computation;

            internal ProfiledUpdateStart(FSharpAsync<Unit> computation)
            {
                Computation = computation;
            }

            /// <summary>
            /// Works like ComputationHolder, but for a single update. The stopwatch starts here,
            /// then Computation runs, and StopwatchElapsedStep logs the elapsed time only if
            /// Computation succeeds. If Computation fails, no elapsed line is written.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                Log.kprintf<FSharpFunc<string, Unit>>("Profiling", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Execution \"%s\""), Log.LogType.Trace).Invoke("Processing update");
                FSharpFunc<Unit, FSharpAsync<Unit>> elapsedStep = new StopwatchElapsedStep(stopwatch);
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncStep(Computation, elapsedStep));
            }
        }

        internal sealed class DifferenceCollector : FSharpFunc<Difference, FSharpAsync<Unit>>
        {
            /// <summary>
            /// These accumulators are shared with whoever built the collector. Every call appends
            /// to the same lists and dictionaries, so data from several differences builds up
            /// across calls.
            /// </summary>
            public List<Message> messages;
            public List<global::MtProto.Api.Scheme.Common.Update> otherUpdates;
            public Dictionary<int, global::MtProto.Api.Scheme.Common.User> users;
            public Dictionary<int, Chat> chats;

            internal DifferenceCollector(List<Message> messages, List<global::MtProto.Api.Scheme.Common.Update> otherUpdates, Dictionary<int, global::MtProto.Api.Scheme.Common.User> users, Dictionary<int, Chat> chats)
            {
                this.messages = messages;
                this.otherUpdates = otherUpdates;
                this.users = users;
                this.chats = chats;
            }

            public override FSharpAsync<Unit> Invoke(Difference difference)
            {
                // DifferenceEntry and DifferenceSlice carry the same kinds of data and are merged
                // in the same way. Any other case adds nothing and just returns a completed async.
                switch (difference)
                {
                    case Difference.DifferenceEntry entry:
                    {
                        var de = entry.Item;
                        // AddRange appends without checking for duplicates, so a message present
                        // in two differences appears twice in the list.
                        messages.AddRange(de.NewMessages);
                        otherUpdates.AddRange(de.OtherUpdates);
                        // Users and chats are not appended. They go into int-keyed dictionaries
                        // through processTLUsers and processTLChats.
                        processTLUsers(users, de.Users);
                        processTLChats(chats, de.Chats);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                    case Difference.DifferenceSlice slice:
                    {
                        var de = slice.Item;
                        messages.AddRange(de.NewMessages);
                        otherUpdates.AddRange(de.OtherUpdates);
                        processTLUsers(users, de.Users);
                        processTLChats(chats, de.Chats);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                    default:
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }
        }

        /// <summary>
        /// Returns the user it is given, unchanged.
        /// </summary>
        internal sealed class IdentityUserFunc : FSharpFunc<global::MtProto.Api.Scheme.Common.User, global::MtProto.Api.Scheme.Common.User>
        {
            internal IdentityUserFunc()
            {
            }

            public override global::MtProto.Api.Scheme.Common.User Invoke(global::MtProto.Api.Scheme.Common.User x)
            {
                return x;
            }
        }

        /// <summary>
        /// Returns the chat it is given, unchanged.
        /// </summary>
        internal sealed class IdentityChatFunc : FSharpFunc<Chat, Chat>
        {
            internal IdentityChatFunc()
            {
            }

            public override Chat Invoke(Chat x)
            {
                return x;
            }
        }

        /// <summary>
        /// Final stage of the int formatters: it forwards the last int to the inner function, which
        /// completes the output.
        /// </summary>
        internal sealed class IntArgPrinter : FSharpFunc<int, Unit>
        {
            public FSharpFunc<int, Unit> Inner;

            internal IntArgPrinter(FSharpFunc<int, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(int value)
            {
                return Inner.Invoke(value);
            }
        }

        /// <summary>
        /// Applies one int to the inner function and wraps the result as an IntArgPrinter, leaving
        /// one int still to come.
        /// </summary>
        internal sealed class IntPairPrinter : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            public FSharpFunc<int, FSharpFunc<int, Unit>> Inner;

            internal IntPairPrinter(FSharpFunc<int, FSharpFunc<int, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<int, Unit> Invoke(int value)
            {
                FSharpFunc<int, Unit> rest = Inner.Invoke(value);
                return new IntArgPrinter(rest);
            }
        }

        /// <summary>
        /// Applies one int and wraps the result as an IntPairPrinter, leaving two ints still to
        /// come.
        /// </summary>
        internal sealed class IntTriplePrinter : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>
        {
            public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> Inner;

            internal IntTriplePrinter(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<int, FSharpFunc<int, Unit>> Invoke(int value)
            {
                FSharpFunc<int, FSharpFunc<int, Unit>> rest = Inner.Invoke(value);
                return new IntPairPrinter(rest);
            }
        }

        /// <summary>
        /// Splits a four-int formatter into one-int stages. Invoke(a) returns an IntTriplePrinter,
        /// Invoke(b) an IntPairPrinter, Invoke(c) an IntArgPrinter, and Invoke(d) runs the
        /// innermost function.
        /// </summary>
        internal sealed class IntQuadPrinter : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>
        {
            public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>> Inner;

            internal IntQuadPrinter(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> Invoke(int value)
            {
                FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> rest = Inner.Invoke(value);
                return new IntTriplePrinter(rest);
            }
        }

        internal sealed class ManualRefreshStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public bool needManualRefresh;

            internal ManualRefreshStep(bool needManualRefresh)
            {
                this.needManualRefresh = needManualRefresh;
            }

            /// <summary>
            /// Both branches return a completed async. The flag only decides whether the side
            /// effects run.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                if (needManualRefresh)
                {
                    // Publishes null on refreshAllData and then sets the shared static
                    // skipDatabaseUpdates to false. When needManualRefresh is false, neither of
                    // these happens.
                    refreshAllData.Pub(null);
                    skipDatabaseUpdates = false;
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class BindComputationStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindComputationStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Same behaviour as BindAsyncStep: runs computation, then binder on its result, within
            /// one activation.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class DiffsProcessingStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public bool isGapFilling;
            public List<Message> messages;
            public List<global::MtProto.Api.Scheme.Common.Update> otherUpdates;
            public IEnumerable<global::MtProto.Api.Scheme.Common.User> usersSeq;
            public IEnumerable<Chat> chatsSeq;
            public bool needManualRefresh;

            internal DiffsProcessingStep(bool isGapFilling, List<Message> messages, List<global::MtProto.Api.Scheme.Common.Update> otherUpdates, IEnumerable<global::MtProto.Api.Scheme.Common.User> usersSeq, IEnumerable<Chat> chatsSeq, bool needManualRefresh)
            {
                this.isGapFilling = isGapFilling;
                this.messages = messages;
                this.otherUpdates = otherUpdates;
                this.usersSeq = usersSeq;
                this.chatsSeq = chatsSeq;
                this.needManualRefresh = needManualRefresh;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // ToArray copies otherUpdates at the moment this step runs, so updates added to
                // the list later are not seen by processDiffs. In contrast, messages is passed as
                // the live list both to processDiffs and to notifyInBackground.
                FSharpAsync<Unit> processing = AppModule.notifyInBackground(processDiffs(messages, usersSeq, otherUpdates.ToArray(), chatsSeq, isGapFilling), messages);
                FSharpFunc<Unit, FSharpAsync<Unit>> refresh = new ManualRefreshStep(needManualRefresh);
                // ManualRefreshStep is bound after processing, so the refresh runs only once the
                // notified processing has succeeded.
                return AsyncPrimitives.MakeAsync<Unit>(new BindComputationStep(processing, refresh));
            }
        }

        internal sealed class ReturnComputationStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ReturnComputationStep(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            /// <summary>
            /// Ignores its unit argument and returns computation2 unchanged, so that a Bind starts
            /// computation2 after the first part finishes.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return computation2;
            }
        }

        internal sealed class BindPartStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindPartStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            /// <summary>
            /// With a ReturnComputationStep as part2, this runs computation1 and then computation2
            /// in sequence within one activation. If computation1 fails, computation2 never starts.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
    }
}
