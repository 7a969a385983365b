/*
 * Finishes handling a fetched set of dialog messages as a chain of F# closure objects, each an
 * FSharpFunc that builds an FSharpAsync through AsyncPrimitives. A bind step awaits a list of
 * batch ids and hands it to StoreBatchThenLoad, which logs them, stores the messages under one
 * batch id and then, through UpdateBatchesThenLoad, updates the batch ids for the peer.
 * LoadMessagesByDirection then returns the messages sorted to match the requested direction. The
 * Bind* classes run two asyncs one after the other, so each write completes before the next step
 * starts. Smaller closures supply curried partial application, id selectors, message mapping, a
 * random id and sort keys.
 */
using System;
using System.Collections.Generic;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Messenger.Storage
{
    public static partial class MessageStorage
    {
#nullable disable warnings
        /// <summary>
        /// Curried wrapper over a function taking int, Direction and int: Invoke applies the first
        /// int and wraps the remaining function in DirectionToIntClosure, so the arguments can be
        /// supplied one call at a time.
        /// </summary>
        [Serializable]
        internal sealed class ApplyOffsetClosure : FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>>
        {
            public FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>> CapturedFunc;

            internal ApplyOffsetClosure(FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>> capturedFunc)
            {
                CapturedFunc = capturedFunc;
            }

            public override FSharpFunc<Direction, FSharpFunc<int, Unit>> Invoke(int value)
            {
                var next = CapturedFunc.Invoke(value);
                return new DirectionToIntClosure(next);
            }
        }

        /// <summary>
        /// Adds one long argument in front of ApplyOffsetClosure: Invoke applies it and returns an
        /// ApplyOffsetClosure over the rest.
        /// </summary>
        [Serializable]
        internal sealed class ApplyPeerClosure : FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>>>
        {
            public FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>>> CapturedFunc;

            internal ApplyPeerClosure(FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>>> capturedFunc)
            {
                CapturedFunc = capturedFunc;
            }

            public override FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>> Invoke(long value)
            {
                var next = CapturedFunc.Invoke(value);
                return new ApplyOffsetClosure(next);
            }
        }

        /// <summary>
        /// Outermost layer of the currying chain: Invoke(a) gives ApplyPeerClosure, its Invoke(b)
        /// gives ApplyOffsetClosure, then Invoke(c) gives DirectionToIntClosure, each applying one
        /// argument of CapturedFunc.
        /// </summary>
        [Serializable]
        internal sealed class ApplyBatchClosure : FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>>>>
        {
            public FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>>>> CapturedFunc;

            internal ApplyBatchClosure(FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>>>> capturedFunc)
            {
                CapturedFunc = capturedFunc;
            }

            public override FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, Unit>>>> Invoke(long value)
            {
                var next = CapturedFunc.Invoke(value);
                return new ApplyPeerClosure(next);
            }
        }

        /// <summary>
        /// Projects a message to its Id; gives the same result as SelectMessageId.
        /// </summary>
        [Serializable]
        internal sealed class GetMessageId : FSharpFunc<DialogMessage, long>
        {
            internal GetMessageId()
            {
            }

            public override long Invoke(DialogMessage s) => s.Id;
        }

        [Serializable]
        internal sealed class MapToDialogMessage : FSharpFunc<MtProto.Api.Scheme.Common.Message, DialogMessage>
        {
            internal MapToDialogMessage()
            {
            }

            /// <summary>
            /// Function value that converts a protocol Message into a DialogMessage with
            /// DialogMessageModule.map, so it can be passed to F# collection functions.
            /// </summary>
            public override DialogMessage Invoke(MtProto.Api.Scheme.Common.Message mi) => DialogMessageModule.map(mi);
        }

        [Serializable]
        internal sealed class RandomPositiveId : FSharpFunc<Unit, long>
        {
            internal RandomPositiveId()
            {
            }

            /// <summary>
            /// Reads 8 bytes from Core.getRandomBytes as one Int64 starting at offset 0 and returns
            /// its absolute value; the Unit argument is ignored.
            /// </summary>
            public override long Invoke(Unit _) =>
                Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
        }

        [Serializable]
        internal sealed class SelectMessageId : FSharpFunc<DialogMessage, long>
        {
            internal SelectMessageId()
            {
            }

            public override long Invoke(DialogMessage x) => x.Id;
        }

        // Orders messages by date, then id, newest first.
        [Serializable]
        internal sealed class DialogMessageComparer : OptimizedClosures.FSharpFunc<DialogMessage, DialogMessage, int>
        {
            internal DialogMessageComparer()
            {
            }

            /// <summary>
            /// Example: a dated 5 and b dated 7 gives 7.CompareTo(5) = 1, so b sorts before a; with
            /// equal dates, ids 4 and 9 put 9 first.
            /// </summary>
            public override int Invoke(DialogMessage a, DialogMessage b)
            {
                // Comparing b to a rather than a to b is what reverses the order to newest first.
                var byDate = b.Date.CompareTo(a.Date);
                if (byDate != 0)
                {
                    return byDate;
                }
                return b.Id.CompareTo(a.Id);
            }
        }

        /// <summary>
        /// Async body that finishes at once by handing the captured list to OnSuccess; it awaits
        /// nothing. The two classes below have the same body.
        /// </summary>
        [Serializable]
        internal sealed class SuccessContinuation : FSharpFunc<AsyncActivation<FSharpList<DialogMessage>>, AsyncReturn>
        {
            public FSharpList<DialogMessage> value;

            internal SuccessContinuation(FSharpList<DialogMessage> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<DialogMessage>> ctxt) => ctxt.OnSuccess(value);
        }

        [Serializable]
        internal sealed class DialogMessageDateIdKey : FSharpFunc<DialogMessage, Tuple<int, long>>
        {
            internal DialogMessageDateIdKey()
            {
            }

            /// <summary>
            /// The tuple key compares Date first and falls back to Id only when dates are equal,
            /// which gives oldest-first order with ties broken by smaller id.
            /// </summary>
            public override Tuple<int, long> Invoke(DialogMessage x) => new Tuple<int, long>(x.Date, x.Id);
        }

        [Serializable]
        internal sealed class ForwardOrderContinuation : FSharpFunc<AsyncActivation<FSharpList<DialogMessage>>, AsyncReturn>
        {
            public FSharpList<DialogMessage> value;

            internal ForwardOrderContinuation(FSharpList<DialogMessage> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<DialogMessage>> ctxt) => ctxt.OnSuccess(value);
        }

        [Serializable]
        internal sealed class UnsortedContinuation : FSharpFunc<AsyncActivation<FSharpList<DialogMessage>>, AsyncReturn>
        {
            public FSharpList<DialogMessage> value;

            internal UnsortedContinuation(FSharpList<DialogMessage> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<DialogMessage>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Final step of the chain: sorts the messages captured in result to match direction and
        /// returns them as an async that completes at once.
        /// </summary>
        [Serializable]
        internal sealed class LoadMessagesByDirection : FSharpFunc<Unit, FSharpAsync<FSharpList<DialogMessage>>>
        {
            public Direction direction;
            public IEnumerable<DialogMessage> result;

            internal LoadMessagesByDirection(Direction direction, IEnumerable<DialogMessage> result)
            {
                this.direction = direction;
                this.result = result;
            }

            public override FSharpAsync<FSharpList<DialogMessage>> Invoke(Unit _)
            {
                if (direction.IsForward)
                {
                    // Example: (date 10, id 3), (10, 1), (9, 5) become (9, 5), (10, 1), (10, 3),
                    // oldest first.
                    var ascending = SeqModule.ToList(SeqModule.SortBy(new DialogMessageDateIdKey(), result));
                    return AsyncPrimitives.MakeAsync(new ForwardOrderContinuation(ascending));
                }

                if (direction.IsBackward)
                {
                    // The same input sorted with DialogMessageComparer becomes (10, 3), (10, 1),
                    // (9, 5), newest first.
                    var descending = SeqModule.ToList(SeqModule.SortWith(new DialogMessageComparer(), result));
                    return AsyncPrimitives.MakeAsync(new SuccessContinuation(descending));
                }

                // Any direction that is neither forward nor backward is logged as an error, and
                // the messages still come back in their enumeration order, so the caller gets data
                // rather than a failure.
                Log.error(MessageStorage.Tag).Invoke("Unexpected 'ForwardAndBackward' direction in loadFromServer");
                var unsorted = SeqModule.ToList(result);
                return AsyncPrimitives.MakeAsync(new UnsortedContinuation(unsorted));
            }
        }

        /// <summary>
        /// AsyncPrimitives.Bind runs computation in ctxt and passes its Unit result to binder; if
        /// computation fails or is cancelled, ctxt receives that outcome and binder does not run.
        /// </summary>
        [Serializable]
        internal sealed class BindLoadAsync : FSharpFunc<AsyncActivation<FSharpList<DialogMessage>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<FSharpList<DialogMessage>>> binder;

            internal BindLoadAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpList<DialogMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<DialogMessage>> ctxt) =>
                AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// Third step: carries the peer id, direction, messages, current batch id and the batch ids
        /// from the first step so the update and the sort can both run.
        /// </summary>
        [Serializable]
        internal sealed class UpdateBatchesThenLoad : FSharpFunc<Unit, FSharpAsync<FSharpList<DialogMessage>>>
        {
            public long peerId;
            public Direction direction;
            public IEnumerable<DialogMessage> result;
            public long batchId;
            public FSharpList<long> batchIds;

            internal UpdateBatchesThenLoad(long peerId, Direction direction, IEnumerable<DialogMessage> result, long batchId, FSharpList<long> batchIds)
            {
                this.peerId = peerId;
                this.direction = direction;
                this.result = result;
                this.batchId = batchId;
                this.batchIds = batchIds;
            }

            public override FSharpAsync<FSharpList<DialogMessage>> Invoke(Unit _)
            {
                // The update is built from the peer, the awaited batch ids and the current batch
                // id; the load runs only after it completes, because BindLoadAsync sequences them.
                var update = Messenger.Shared.Storage.Message.Batch.updateBatchIds(peerId, batchIds, batchId);
                var load = new LoadMessagesByDirection(direction, result);
                return AsyncPrimitives.MakeAsync(new BindLoadAsync(update, load));
            }
        }

        /// <summary>
        /// Same sequencing as BindLoadAsync, used here so storing the messages completes before the
        /// batch update starts.
        /// </summary>
        [Serializable]
        internal sealed class BindStoreAsync : FSharpFunc<AsyncActivation<FSharpList<DialogMessage>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<FSharpList<DialogMessage>>> binder;

            internal BindStoreAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpList<DialogMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<DialogMessage>> ctxt) =>
                AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// Receives the batch ids produced by the awaited computation and begins the store, update
        /// and sort sequence.
        /// </summary>
        [Serializable]
        internal sealed class StoreBatchThenLoad : FSharpFunc<FSharpList<long>, FSharpAsync<FSharpList<DialogMessage>>>
        {
            public long peerId;
            public Direction direction;
            public IEnumerable<DialogMessage> result;
            public long batchId;

            internal StoreBatchThenLoad(long peerId, Direction direction, IEnumerable<DialogMessage> result, long batchId)
            {
                this.peerId = peerId;
                this.direction = direction;
                this.result = result;
                this.batchId = batchId;
            }

            public override FSharpAsync<FSharpList<DialogMessage>> Invoke(FSharpList<long> batchIds)
            {
                // Trace-level log of the batch ids as received, printed with %A before anything is
                // written.
                Log.kprintf<FSharpFunc<FSharpList<long>, Unit>>(
                        MessageStorage.Tag,
                        new PrintfFormat<FSharpFunc<FSharpList<long>, Unit>, Unit, string, Unit, FSharpList<long>>("Batches to update: %A"),
                        Log.LogType.Trace)
                    .Invoke(batchIds);
                // Stores the same messages that are later sorted and returned, tagging them with
                // Some(batchId).
                var store = Messenger.Shared.Storage.Message.storeNoStream(FSharpOption<long>.Some(batchId), result);
                // The batch ids are carried forward unchanged so the update step can use them
                // after the store finishes.
                var next = new UpdateBatchesThenLoad(peerId, direction, result, batchId, batchIds);
                return AsyncPrimitives.MakeAsync(new BindStoreAsync(store, next));
            }
        }

        /// <summary>
        /// Like the other Bind classes, but the awaited value is a list of batch ids, which Bind
        /// passes straight to binder, typically a StoreBatchThenLoad.
        /// </summary>
        [Serializable]
        internal sealed class BindBatchIdsAsync : FSharpFunc<AsyncActivation<FSharpList<DialogMessage>>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<long>> computation;
            public FSharpFunc<FSharpList<long>, FSharpAsync<FSharpList<DialogMessage>>> binder;

            internal BindBatchIdsAsync(FSharpAsync<FSharpList<long>> computation, FSharpFunc<FSharpList<long>, FSharpAsync<FSharpList<DialogMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<DialogMessage>> ctxt) =>
                AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        [Serializable]
        internal sealed partial class LoadBatchContinuation : FSharpFunc<FSharpOption<long>, FSharpAsync<FSharpList<DialogMessage>>>
        {
            /// <summary>
            /// Values kept for a function from an optional long to the async message list: the
            /// peer, the offset id, the direction that will choose the sort order, and the fetched
            /// messages.
            /// </summary>
            public long peerId;
            public long offsetId;
            public Direction direction;
            public IEnumerable<DialogMessage> result;

            internal LoadBatchContinuation(long peerId, long offsetId, Direction direction, IEnumerable<DialogMessage> result)
            {
                this.peerId = peerId;
                this.offsetId = offsetId;
                this.direction = direction;
                this.result = result;
            }
        }
    }
}
