/*
 * Forwards stored messages from one peer to another as a chain of asynchronous closures.
 * ForwardMessagesAsync loads the requested originals from the source peer.
 * ForwardBatchContinuation rebuilds each one under its new id for the target peer, and
 * StoreMessagesContinuation saves them under that peer's current batch. The Bind-style
 * continuation classes link each step's result to the next step, so loading, rebuilding, batch
 * lookup and storing run strictly in that order. ForwardedMessageSaveLogger,
 * SequentialAsyncContinuation and ReturnComputation are separate helpers for logging saved ids and
 * for running two unit computations one after the other.
 */
using Microsoft.FSharp.Core;
using Messenger.Shared;
using MtProto;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Control;
using System;
namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        internal sealed partial class ForwardedMessageSaveLogger : FSharpFunc<KeyValuePair<int, long>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Logs the new (forwarded) id from an entry of the original-to-new id map at Trace
            /// level, then returns a computation that completes at once with unit; the key is
            /// ignored.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(KeyValuePair<int, long> entry)
            {
                long forwardedId = entry.Value;
                Log.kprintf<FSharpFunc<long, Unit>>(MessageQueue.Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Saving forwarded messaged id = %i"), Log.LogType.Trace).Invoke(forwardedId);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Widens each requested int message id to the long ids the storage lookup expects.
        /// </summary>
        [Serializable]
        internal sealed class IntToLongConverter : FSharpFunc<int, long>
        {
            [DebuggerNonUserCode]
            internal IntToLongConverter()
            {
            }
            public override long Invoke(int value)
            {
                return (long)value;
            }
        }
        /// <summary>
        /// Rebuilds one original message as its forwarded copy; the four fields are captured once
        /// and shared by every element of the list being mapped.
        /// </summary>
        [Serializable]
        internal sealed class ForwardedMessageMapper : OptimizedClosures.FSharpFunc<int, DialogMessage, DialogMessage>
        {
            /// <summary>
            /// Passed through unchanged, together with the element's position, to
            /// SaveForwardedMessage.
            /// </summary>
            public int[] dates;
            public long toPeer;
            public int self;
            /// <summary>
            /// Maps each original message id (narrowed to int) to the id the forwarded copy gets.
            /// </summary>
            public FSharpMap<int, long> idMap;
            [DebuggerNonUserCode]
            internal ForwardedMessageMapper(int[] dates, long toPeer, int self, FSharpMap<int, long> idMap)
            {
                this.dates = dates;
                this.toPeer = toPeer;
                this.self = self;
                this.idMap = idMap;
            }
            /// <summary>
            /// i is the zero-based position of x in the loaded list. For example, an original with
            /// Id 42 and idMap {42 → 1001} becomes a DialogMessage with id 1001, server id Some
            /// 1001, peer toPeer and status Sent.
            /// </summary>
            public override DialogMessage Invoke(int i, DialogMessage x)
            {
                int originalId = (int)x.Id;
                // The F# map indexer throws if the id has no entry, so every loaded original must
                // have a mapping or the whole forward fails.
                long newId = idMap[originalId];
                FSharpOption<long> serverId = FSharpOption<long>.Some(newId);
                Message raw = x.Raw;
                Message updated;
                // Only full message entries are rewritten through SaveForwardedMessage; any other
                // kind of Message is kept as its original Raw value.
                if (raw is Message.MessageEntry)
                {
                    updated = MessageQueue.SaveForwardedMessage(dates, toPeer, self, i, newId, raw, null);
                }
                else
                {
                    updated = x.Raw;
                }
                // The local id and the server id are both set to the mapped id, and the message is
                // marked Sent with no further send step.
                return new DialogMessage(newId, serverId, toPeer, SentStatus.Sent, updated);
            }
        }
        /// <summary>
        /// Picks the second long of the current-batch tuple, which is the value the store call
        /// receives as the batch id.
        /// </summary>
        [Serializable]
        internal sealed class SecondItemSelector : FSharpFunc<Tuple<long, long>, long>
        {
            [DebuggerNonUserCode]
            internal SecondItemSelector()
            {
            }
            public override long Invoke(Tuple<long, long> tupledArg)
            {
                return tupledArg.Item2;
            }
        }
        /// <summary>
        /// Finishes an async activation successfully with unit, which F# represents as null.
        /// </summary>
        [Serializable]
        internal sealed class CompleteAsyncReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompleteAsyncReturn()
            {
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }
        /// <summary>
        /// Produces an async that completes immediately; it ends the chain after the store step.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitAsyncFactory()
            {
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteAsyncReturn());
            }
        }
        /// <summary>
        /// Runs computation, then passes its unit result to binder, through the F# async Bind
        /// primitive.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindAsyncContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Last step of the forward chain: stores the rebuilt messages under the target peer's
        /// current batch, if there is one.
        /// </summary>
        [Serializable]
        internal sealed class StoreMessagesContinuation : FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
        {
            public FSharpList<DialogMessage> messages;
            [DebuggerNonUserCode]
            internal StoreMessagesContinuation(FSharpList<DialogMessage> messages)
            {
                this.messages = messages;
            }
            public override FSharpAsync<Unit> Invoke(FSharpOption<Tuple<long, long>> currentBatch)
            {
                // None stays None, and Some((a, b)) becomes Some b; for example, Some(3, 17) gives
                // batch id Some 17.
                FSharpOption<long> batchId = OptionModule.Map<Tuple<long, long>, long>(new SecondItemSelector(), currentBatch);
                FSharpAsync<Unit> store = Messenger.Shared.Storage.Message.storeWithBatchAsync(batchId, this.messages);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new UnitAsyncFactory();
                // The store runs first, and only after it succeeds does the chain end with
                // UnitAsyncFactory's empty completion.
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncContinuation(store, next));
            }
        }
        /// <summary>
        /// Waits for the target peer's current-batch lookup, then hands its optional result to the
        /// storing step.
        /// </summary>
        [Serializable]
        internal sealed class BatchBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<Tuple<long, long>>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BatchBindContinuation(FSharpAsync<FSharpOption<Tuple<long, long>>> computation, FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpOption<Tuple<long, long>>>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Middle step of the chain: receives the originals loaded from the source peer and turns
        /// them into forwarded copies for toPeer.
        /// </summary>
        [Serializable]
        internal sealed class ForwardBatchContinuation : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>>
        {
            public int[] dates;
            public long toPeer;
            public int self;
            public FSharpMap<int, long> idMap;
            [DebuggerNonUserCode]
            internal ForwardBatchContinuation(int[] dates, long toPeer, int self, FSharpMap<int, long> idMap)
            {
                this.dates = dates;
                this.toPeer = toPeer;
                this.self = self;
                this.idMap = idMap;
            }
            public override FSharpAsync<Unit> Invoke(FSharpList<DialogMessage> originals)
            {
                // Mapping is done first and purely in memory, so a missing id in idMap fails here,
                // before any batch lookup or store happens.
                FSharpList<DialogMessage> forwarded = ListModule.MapIndexed<DialogMessage, DialogMessage>(new ForwardedMessageMapper(this.dates, this.toPeer, this.self, this.idMap), originals);
                // The batch is looked up for the target peer, not the source, because the copies
                // are stored under toPeer.
                FSharpAsync<FSharpOption<Tuple<long, long>>> currentBatch = Messenger.Shared.Storage.Message.Batch.getCurrentBatchForPeer(this.toPeer);
                FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> next = new StoreMessagesContinuation(forwarded);
                return AsyncPrimitives.MakeAsync<Unit>(new BatchBindContinuation(currentBatch, next));
            }
        }
        /// <summary>
        /// Waits for the list of loaded originals, then passes it to the forwarding step.
        /// </summary>
        [Serializable]
        internal sealed class MessageListBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<DialogMessage>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal MessageListBindContinuation(FSharpAsync<FSharpList<DialogMessage>> computation, FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpList<DialogMessage>>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Entry point of the forward chain: invoking it with unit builds the whole load, rebuild
        /// and store computation. Nothing runs until the returned async is started.
        /// </summary>
        [Serializable]
        internal sealed class ForwardMessagesAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Only its Id array is read here; those are the message ids to copy from sourcePeer.
            /// </summary>
            public Messages_ForwardMessages ForwardRequest;
            public int[] dates;
            public long toPeer;
            public int self;
            public long sourcePeer;
            public FSharpMap<int, long> idMap;
            [DebuggerNonUserCode]
            internal ForwardMessagesAsync(Messages_ForwardMessages forwardRequest, int[] dates, long toPeer, int self, long sourcePeer, FSharpMap<int, long> idMap)
            {
                this.ForwardRequest = forwardRequest;
                this.dates = dates;
                this.toPeer = toPeer;
                this.self = self;
                this.sourcePeer = sourcePeer;
                this.idMap = idMap;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                int[] ids = ForwardRequest.Id;
                // Originals are read from sourcePeer. The order of the returned list sets the
                // index each message gets in ForwardedMessageMapper.
                FSharpAsync<FSharpList<DialogMessage>> originals = Messenger.Shared.Storage.Message.getByIdsAsync(sourcePeer, SeqModule.Map<int, long>(new IntToLongConverter(), (IEnumerable<int>)ids));
                FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> next = new ForwardBatchContinuation(dates, toPeer, self, idMap);
                // Sets the chain's order: the load must finish before ForwardBatchContinuation
                // gets its list.
                return AsyncPrimitives.MakeAsync<Unit>(new MessageListBindContinuation(originals, next));
            }
        }
        /// <summary>
        /// Wraps an already-built computation so it can serve as the second half of a sequential
        /// bind; each invocation returns that same instance.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return this.computation2;
            }
        }
        /// <summary>
        /// Runs computation1 to completion and only then starts the computation that part2 returns,
        /// so two unit computations execute in sequence.
        /// </summary>
        [Serializable]
        internal sealed class SequentialAsyncContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal SequentialAsyncContinuation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
            }
        }
        [Serializable]
        internal sealed partial class QueueItemProcessor<TClient> : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The queued item being processed, kept with the client it is handled for so the
            /// closure can run later with both available.
            /// </summary>
            public Messenger.Shared.MessageQueue.QueueItemType message;
            public TClient client;
            [DebuggerNonUserCode]
            internal QueueItemProcessor(Messenger.Shared.MessageQueue.QueueItemType message, TClient client)
            {
                this.message = message;
                this.client = client;
            }
        }
    }
}
