/*
 * Builds the message queue agent's async steps as F# closure objects: storing one dialog message
 * under an optional batch id, running the mailbox loop, and handling the payload fetched for a
 * queued item. Each Bind or Chain class wraps AsyncPrimitives.Bind, so its computation finishes
 * before its binder receives the result. Each Start and Complete pair produces an async that
 * succeeds at once with unit, closing a chain. In the payload handler, success sends the bytes to
 * PayloadQueue. A cancelled fetch removes matching entries from QueuesCommon.messageCts and the
 * unsent media record, then logs the ids; any other error is only logged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Shared.SystemTypes;
using SchemeCommon = MtProto.Api.Scheme.Common;
using MessageStore = Messenger.Shared.Storage.Message;
using UnsentMediaStore = Messenger.Shared.Storage.UnsentMedia;
using CtsEntry = System.Collections.Generic.KeyValuePair<long, System.Tuple<long, System.Threading.CancellationTokenSource>>;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        [Serializable]
        internal sealed partial class StoreMessageAsync : FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(FSharpOption<Tuple<long, long>> batch)
            {
                // Keeps only the first value of the optional pair, so Some(7, 3) gives Some 7 and
                // None stays None.
                FSharpOption<long> batchId = OptionModule.Map<Tuple<long, long>, long>(new SelectFirstItem(), batch);
                // Wraps the single message in a one-element list, because the store takes a list.
                FSharpAsync<Unit> store = MessageStore.storeWithBatchAsync(batchId, FSharpList<DialogMessage>.Cons(message, FSharpList<DialogMessage>.Empty));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new CompletedUnitAsyncAlt();
                // The store runs first and the empty continuation runs after it, so the returned
                // async completes only once the write is done.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsyncStep(store, next));
            }
        }

        /// <summary>
        /// Runs a computation that yields an optional pair of longs, then passes that option to the
        /// binder. The binder's input type matches StoreMessageAsync.
        /// </summary>
        [Serializable]
        internal sealed class BindOptionIdStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Tuple<long, long>>> computation;
            public FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder;

            internal BindOptionIdStep(FSharpAsync<FSharpOption<Tuple<long, long>>> computation, FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpOption<Tuple<long, long>>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Forwards each int unchanged to the wrapped function.
        /// </summary>
        [Serializable]
        internal sealed class ForwardIntAction : FSharpFunc<int, Unit>
        {
            public FSharpFunc<int, Unit> Next;

            internal ForwardIntAction(FSharpFunc<int, Unit> next)
            {
                this.Next = next;
            }

            public override Unit Invoke(int value)
            {
                return Next.Invoke(value);
            }
        }

        /// <summary>
        /// Curried forwarder: given a long, it asks Factory for the matching int function and wraps
        /// it, so f(a)(b) reaches Factory(a)(b).
        /// </summary>
        [Serializable]
        internal sealed class ForwardLongAction : FSharpFunc<long, FSharpFunc<int, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<int, Unit>> Factory;

            internal ForwardLongAction(FSharpFunc<long, FSharpFunc<int, Unit>> factory)
            {
                this.Factory = factory;
            }

            public override FSharpFunc<int, Unit> Invoke(long value)
            {
                FSharpFunc<int, Unit> next = Factory.Invoke(value);
                return new ForwardIntAction(next);
            }
        }

        /// <summary>
        /// Picks the MessageEntry payload out of a dialog message. Any other Raw case yields None,
        /// so a choose-style pass drops those messages.
        /// </summary>
        [Serializable]
        internal sealed class ExtractMessageEntry : FSharpFunc<DialogMessage, FSharpOption<SchemeCommon.MessageEntry>>
        {
            internal ExtractMessageEntry()
            {
            }

            public override FSharpOption<SchemeCommon.MessageEntry> Invoke(DialogMessage x)
            {
                if ((object)x.Raw is SchemeCommon.Message.MessageEntry entry)
                    return FSharpOption<SchemeCommon.MessageEntry>.Some(entry.Item);

                // F# represents None as null, so this is the "no entry" result.
                return null;
            }
        }

        /// <summary>
        /// Finishes at once by reporting success; null is the runtime form of unit.
        /// </summary>
        [Serializable]
        internal sealed class CompleteUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteUnitAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Returns an already-completed unit async, used as the final binder of a chain.
        /// </summary>
        [Serializable]
        internal sealed class StartCompletedAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal StartCompletedAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnitAsync());
            }
        }

        /// <summary>
        /// Binds two unit steps: the computation runs to completion, then the binder runs with
        /// unit.
        /// </summary>
        [Serializable]
        internal sealed class ChainUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ChainUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Body of the agent that manages messages coming from the application
        /// </summary>
        [Serializable]
        internal sealed class RunMailboxLoop : FSharpFunc<FSharpMailboxProcessor<AgentMessage>, FSharpAsync<Unit>>
        {
            internal RunMailboxLoop()
            {
            }

            /// <summary>
            /// Hands the agent's inbox to RunAgentLoop. The async it returns is what the mailbox
            /// processor runs as its body.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<AgentMessage> inbox)
            {
                return RunAgentLoop<Unit>(inbox, null);
            }
        }

        /// <summary>
        /// Removes one entry from QueuesCommon.messageCts by its key. TryRemove returns false for a
        /// missing key, so removing an already-removed entry does nothing, and the removed value is
        /// discarded.
        /// </summary>
        [Serializable]
        internal sealed class RemoveMessageCts : FSharpFunc<CtsEntry, Unit>
        {
            internal RemoveMessageCts()
            {
            }

            public override Unit Invoke(CtsEntry x)
            {
                Tuple<long, CancellationTokenSource> removed = null;
                QueuesCommon.messageCts.TryRemove(x.Key, out removed);
                return null;
            }
        }

        /// <summary>
        /// Matches on the first item of the entry's value, not on the dictionary key. Several keys
        /// can therefore match the same id.
        /// </summary>
        [Serializable]
        internal sealed class MatchesCtsId : FSharpFunc<CtsEntry, bool>
        {
            public long id;

            internal MatchesCtsId(long id)
            {
                this.id = id;
            }

            public override bool Invoke(CtsEntry x)
            {
                return x.Value.Item1 == id;
            }
        }

        /// <summary>
        /// Trace-logs the ids of the queue item whose unsent media was removed, then returns a
        /// completed async.
        /// </summary>
        [Serializable]
        internal sealed class LogRemovedQueueIds : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Messenger.Shared.MessageQueue.QueueItemType msg;

            internal LogRemovedQueueIds(Messenger.Shared.MessageQueue.QueueItemType msg)
            {
                this.msg = msg;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                Log.kprintf<FSharpFunc<IEnumerable<long>, Unit>>(Tag,
                    new PrintfFormat<FSharpFunc<IEnumerable<long>, Unit>, Unit, string, Unit, IEnumerable<long>>("Removed UnsentMedia for randomIds: %A"),
                    Log.LogType.Trace).Invoke(QueuesCommon.getQueueItemIds(msg));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Runs the unsent-media removal, then the logging binder. The log line therefore appears
        /// only after the removal completes.
        /// </summary>
        [Serializable]
        internal sealed class ChainAfterRemove : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ChainAfterRemove(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Completes at once with unit. It ends the success path after the payload put.
        /// </summary>
        [Serializable]
        internal sealed class CompleteSuccessAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteSuccessAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Supplies the completed async that follows PayloadQueue.putAsync.
        /// </summary>
        [Serializable]
        internal sealed class StartSuccessAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal StartSuccessAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteSuccessAsync());
            }
        }

        /// <summary>
        /// Binds the payload put to its completion step.
        /// </summary>
        [Serializable]
        internal sealed class ChainAfterLog : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ChainAfterLog(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Handles the payload received for a queued message
        /// </summary>
        [Serializable]
        internal sealed class HandlePayloadResult : FSharpFunc<FSharpResult<byte[], Exception>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The queue item whose ids are used both for the payload put and for the removal log.
            /// </summary>
            public Messenger.Shared.MessageQueue.QueueItemType msg;
            /// <summary>
            /// Compared against the first item of each messageCts value, and used as the key for
            /// unsent media removal.
            /// </summary>
            public long id;

            internal HandlePayloadResult(Messenger.Shared.MessageQueue.QueueItemType msg, long id)
            {
                this.msg = msg;
                this.id = id;
            }

            /// <summary>
            /// Builds the async to run after the payload fetch, choosing among three outcomes:
            /// success, cancellation, or another error.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<byte[], Exception> result)
            {
                FSharpAsync<Unit> step;
                FSharpFunc<Unit, FSharpAsync<Unit>> next;

                if (result.IsError)
                {
                    // Every error is logged at Error level before the code branches on its type.
                    Exception error = result.ErrorValue;
                    Log.kprintf<FSharpFunc<Exception, Unit>>(Tag,
                        new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Can't get payload for message: %O"),
                        Log.LogType.Error).Invoke(error);

                    // Cleanup happens only for cancellation, including subclasses such as
                    // TaskCanceledException. Other failures leave the CTS entries and unsent media
                    // in place.
                    if (error is OperationCanceledException)
                    {
                        // Collects every messageCts entry whose value id equals id, then removes
                        // each of them by key. Zero matches means nothing is removed.
                        SeqModule.Iterate<CtsEntry>(new RemoveMessageCts(),
                            SeqModule.Cache<CtsEntry>(SeqModule.Filter<CtsEntry>(new MatchesCtsId(id), QueuesCommon.messageCts)));
                        // The unsent media removal runs before the ids are logged, through the
                        // ChainAfterRemove binding.
                        step = UnsentMediaStore.removeAsync(id);
                        next = new LogRemovedQueueIds(msg);
                        return AsyncPrimitives.MakeAsync<Unit>(new ChainAfterRemove(step, next));
                    }

                    // For non-cancellation errors, returns an async that does nothing, so the
                    // agent keeps going without cleanup.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                byte[] payload = result.ResultValue;
                Log.trace(Tag).Invoke("Payload data received successfully!");
                // Stores the received bytes under the queue item's ids. The chain then completes
                // with unit.
                step = PayloadQueue.putAsync(QueuesCommon.getQueueItemIds(msg), payload);
                next = new StartSuccessAsync();
                return AsyncPrimitives.MakeAsync<Unit>(new ChainAfterLog(step, next));
            }
        }

        /// <summary>
        /// Runs the payload fetch, whose result is Ok bytes or Error exception, and hands that
        /// result to the binder, which is normally HandlePayloadResult.
        /// </summary>
        [Serializable]
        internal sealed class ChainPayloadResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<byte[], Exception>> computation;
            public FSharpFunc<FSharpResult<byte[], Exception>, FSharpAsync<Unit>> binder;

            internal ChainPayloadResult(FSharpAsync<FSharpResult<byte[], Exception>> computation, FSharpFunc<FSharpResult<byte[], Exception>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpResult<byte[], Exception>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Completes at once with unit when invoked.
        /// </summary>
        [Serializable]
        internal sealed class CompleteEmptyAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteEmptyAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Wraps CompleteEmptyAsync in an async so it can serve as a unit binder.
        /// </summary>
        [Serializable]
        internal sealed class StartEmptyAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal StartEmptyAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteEmptyAsync());
            }
        }

        /// <summary>
        /// Binds a unit step to the binder that follows it, so the binder starts only after the
        /// step succeeds.
        /// </summary>
        [Serializable]
        internal sealed class ChainAfterPut : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ChainAfterPut(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        internal sealed partial class EmptyUnitStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Constructor with no state; the closure captures nothing.
            /// </summary>
            internal EmptyUnitStep()
            {
            }
        }
    }
}
