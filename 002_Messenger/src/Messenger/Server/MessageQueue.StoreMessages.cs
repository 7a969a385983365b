/*
 * Builds the asynchronous steps that write queued dialog messages to storage, as F# function
 * objects. Each store step takes an optional (long, long) pair, keeps its second value as the
 * batch id, and passes it with one message or a sequence of messages to storeWithBatchAsync. That
 * write is then bound to a continuation that just completes with unit, so the step finishes only
 * after the write does. The store classes fit as binders of the OptionalBatchIdBind classes, whose
 * computation yields that optional pair. MapInputMediaToDialogMessage turns each item of a
 * multi-media send request into an unsent dialog message, and QueueItemHandler stores one queue
 * item for a held client.
 */
using System;
using System.Collections.Generic;
using static Messenger.Shared.SystemTypes;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        internal sealed partial class QueueItemHandler<a> : FSharpFunc<Messenger.Shared.MessageQueue.QueueItemType, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The client is captured once, so every later Invoke on this instance stores items for
            /// that same client.
            /// </summary>
            internal QueueItemHandler(a client)
            {
                this.client = client;
            }

            /// <summary>
            /// Returns a fresh async per queue item; MakeAsync only wraps the bind action, which
            /// runs when the returned async is started.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Messenger.Shared.MessageQueue.QueueItemType item)
            {
                FSharpAsync<Unit> store = storeQueueItemAsync<a>(item, client);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ReturnUnitAsync();
                // Binding the store to ReturnUnitAsync makes the result complete with unit only
                // after the store succeeds; an exception from the store goes to the caller's error
                // path and the continuation is skipped.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(store, next));
            }
        }

        /// <summary>
        /// Wraps an int -&gt; unit function in its own function object; Invoke only forwards the
        /// value, so results and exceptions are those of the inner handler.
        /// </summary>
        [Serializable]
        internal sealed class IntHandlerInvoker : FSharpFunc<int, Unit>
        {
            public FSharpFunc<int, Unit> IntHandler;

            internal IntHandlerInvoker(FSharpFunc<int, Unit> intHandler)
            {
                IntHandler = intHandler;
            }

            public override Unit Invoke(int value)
            {
                return IntHandler.Invoke(value);
            }
        }

        /// <summary>
        /// Curried two-argument handler: applying a long yields an int -&gt; unit function. For
        /// example Invoke(5L) calls the factory with 5 and wraps what it returns, so a later
        /// Invoke(3) on that result runs the factory's handler with 3.
        /// </summary>
        [Serializable]
        internal sealed class LongArgCurriedHandler : FSharpFunc<long, FSharpFunc<int, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<int, Unit>> LongHandlerFactory;

            internal LongArgCurriedHandler(FSharpFunc<long, FSharpFunc<int, Unit>> longHandlerFactory)
            {
                LongHandlerFactory = longHandlerFactory;
            }

            public override FSharpFunc<int, Unit> Invoke(long value)
            {
                // The factory is called on every Invoke, so each long gets its own handler;
                // nothing is cached between calls.
                FSharpFunc<int, Unit> handler = LongHandlerFactory.Invoke(value);
                return new IntHandlerInvoker(handler);
            }
        }

        /// <summary>
        /// Picks the batch id out of a (long, long) pair: for (10, 42) it returns 42, and the first
        /// value is dropped.
        /// </summary>
        [Serializable]
        internal sealed class EntryBatchIdSelector : FSharpFunc<Tuple<long, long>, long>
        {
            internal EntryBatchIdSelector()
            {
            }

            public override long Invoke(Tuple<long, long> batch)
            {
                return batch.Item2;
            }
        }

        /// <summary>
        /// Completes the activation at once with unit; F# represents the unit value as null, which
        /// is why OnSuccess receives null.
        /// </summary>
        [Serializable]
        internal sealed class FirstUnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal FirstUnitSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Binder that ignores the unit from the store step and returns an async that just finishes
        /// with unit, ending the chain.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ContinueWithUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new FirstUnitSuccessContinuation());
            }
        }

        /// <summary>
        /// Runs computation under the given activation and, on success, feeds its unit result to
        /// binder; an exception or cancellation from computation goes to the activation's handlers
        /// and binder never runs.
        /// </summary>
        [Serializable]
        internal sealed class UnitBindAction : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal UnitBindAction(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Second half of a store step: receives the optional batch pair and writes the one
        /// captured message under it.
        /// </summary>
        [Serializable]
        internal sealed class StoreSingleMessageAsync : FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
        {
            public DialogMessage message;

            internal StoreSingleMessageAsync(DialogMessage message)
            {
                this.message = message;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<Tuple<long, long>> batch)
            {
                // None stays None, so the message is stored with no batch id; Some (7, 42) becomes
                // Some 42.
                FSharpOption<long> batchId = OptionModule.Map<Tuple<long, long>, long>(new EntryBatchIdSelector(), batch);
                // The single message is wrapped in a one-item list because storeWithBatchAsync
                // takes a sequence of messages.
                FSharpAsync<Unit> store = Messenger.Shared.Storage.Message.storeWithBatchAsync(batchId, FSharpList<DialogMessage>.Cons(message, FSharpList<DialogMessage>.Empty));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ContinueWithUnitAsync();
                // The returned async performs the write first and completes with unit only once
                // the write has succeeded.
                return AsyncPrimitives.MakeAsync<Unit>(new UnitBindAction(store, next));
            }
        }

        /// <summary>
        /// Runs computation to get the optional batch pair, then passes that pair to binder, such
        /// as StoreSingleMessageAsync, which produces the store step.
        /// </summary>
        [Serializable]
        internal sealed class OptionalBatchIdBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Tuple<long, long>>> computation;
            public FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder;

            internal OptionalBatchIdBind(FSharpAsync<FSharpOption<Tuple<long, long>>> computation, FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder)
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
        /// Same selection as EntryBatchIdSelector: returns the second value of the pair.
        /// </summary>
        [Serializable]
        internal sealed class ReplacedBatchIdSelector : FSharpFunc<Tuple<long, long>, long>
        {
            internal ReplacedBatchIdSelector()
            {
            }

            public override long Invoke(Tuple<long, long> batch)
            {
                return batch.Item2;
            }
        }

        /// <summary>
        /// Finishes immediately with unit (null), like FirstUnitSuccessContinuation.
        /// </summary>
        [Serializable]
        internal sealed class SecondUnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal SecondUnitSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Ignores the unit from the store and ends the chain through
        /// SecondUnitSuccessContinuation.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithUnitAsyncSecond : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ContinueWithUnitAsyncSecond()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new SecondUnitSuccessContinuation());
            }
        }

        /// <summary>
        /// Same bind as UnitBindAction: computation first, then binder with its unit result.
        /// </summary>
        [Serializable]
        internal sealed class UnitBindActionB : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal UnitBindActionB(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Same steps as StoreSingleMessageAsync, built from ReplacedBatchIdSelector and the second
        /// continuation set; None again stores without a batch id.
        /// </summary>
        [Serializable]
        internal sealed class StoreSingleMessageReplacedAsync : FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
        {
            public DialogMessage message;

            internal StoreSingleMessageReplacedAsync(DialogMessage message)
            {
                this.message = message;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<Tuple<long, long>> batch)
            {
                FSharpOption<long> batchId = OptionModule.Map<Tuple<long, long>, long>(new ReplacedBatchIdSelector(), batch);
                FSharpAsync<Unit> store = Messenger.Shared.Storage.Message.storeWithBatchAsync(batchId, FSharpList<DialogMessage>.Cons(message, FSharpList<DialogMessage>.Empty));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ContinueWithUnitAsyncSecond();
                return AsyncPrimitives.MakeAsync<Unit>(new UnitBindActionB(store, next));
            }
        }

        /// <summary>
        /// Same bind as OptionalBatchIdBind, here paired with StoreSingleMessageReplacedAsync as
        /// the usual binder type.
        /// </summary>
        [Serializable]
        internal sealed class OptionalBatchIdBindB : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Tuple<long, long>>> computation;
            public FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder;

            internal OptionalBatchIdBindB(FSharpAsync<FSharpOption<Tuple<long, long>>> computation, FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder)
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
        /// Builds an unsent dialog message for one media item of a multi-media send; fields the
        /// request or the item supply are set, and every other field is copied from the default
        /// message entry.
        /// </summary>
        [Serializable]
        internal sealed class MapInputMediaToDialogMessage : FSharpFunc<InputSingleMedia, DialogMessage>
        {
            /// <summary>
            /// self goes into the entry wrapped in Some, so that field is never None for messages
            /// made here.
            /// </summary>
            public int self;
            public Messages_SendMultiMedia SendMultiMediaRequest;

            internal MapInputMediaToDialogMessage(int self, Messages_SendMultiMedia sendMultiMediaRequest)
            {
                this.self = self;
                SendMultiMediaRequest = sendMultiMediaRequest;
            }

            public override DialogMessage Invoke(InputSingleMedia media)
            {
                MessageEntry template = DialogMessageModule.defaultMessageEntry;
                // The request's input peer is converted to the system peer type and back to a
                // scheme Peer; every item of one request gets the same target.
                MtProto.Api.Scheme.Common.Peer target = Messenger.Shared.SystemTypes.Peer.toPeer(Messenger.Shared.SystemTypes.Peer.fromInputPeer(SendMultiMediaRequest.Peer));
                // getMessageMediaFromInputMedia is applied to the item's media and Some RandomId
                // in one call; its optional result becomes the entry's media as it is.
                FSharpOption<MessageMedia> messageMedia = FSharpFunc<InputMedia, FSharpOption<long>>.InvokeFast<FSharpOption<MessageMedia>>(getMessageMediaFromInputMedia, media.Media, FSharpOption<long>.Some(media.RandomId));
                // Silent and ReplyToMsgId come from the request, so all items share them; text,
                // entities and media come from the item; the date is read per item, so items of
                // one request can get different timestamps if a second boundary passes.
                var entry = new MessageEntry(
                    template.Out, template.Mentioned, template.MediaUnread, SendMultiMediaRequest.Silent,
                    template.Post, template.FromScheduled, template.Legacy, template.EditHide, template.Id,
                    FSharpOption<int>.Some(self), target, template.FwdFrom, template.ViaBotId,
                    SendMultiMediaRequest.ReplyToMsgId, Date.getUnixTimestamp(), media.Message, messageMedia,
                    template.ReplyMarkup, media.Entities, template.Views, template.EditDate,
                    template.PostAuthor, template.GroupedId, template.RestrictionReason);
                // The item's RandomId is passed to mapUnsent together with the entry, tying each
                // unsent message to that item's random id.
                return DialogMessageModule.mapUnsent(media.RandomId, MtProto.Api.Scheme.Common.Message.NewMessageEntry(entry));
            }
        }

        /// <summary>
        /// Same selection as the other selectors: the second value of the pair is the batch id.
        /// </summary>
        [Serializable]
        internal sealed class MessagesBatchIdSelector : FSharpFunc<Tuple<long, long>, long>
        {
            internal MessagesBatchIdSelector()
            {
            }

            public override long Invoke(Tuple<long, long> batch)
            {
                return batch.Item2;
            }
        }

        /// <summary>
        /// Finishes immediately with unit (null), closing the batch store chain.
        /// </summary>
        [Serializable]
        internal sealed class ThirdUnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal ThirdUnitSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Ignores the unit from the batch write and ends the chain through
        /// ThirdUnitSuccessContinuation.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithUnitAsyncThird : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ContinueWithUnitAsyncThird()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new ThirdUnitSuccessContinuation());
            }
        }

        /// <summary>
        /// Same bind as UnitBindAction, used by StoreMessagesBatchAsync.
        /// </summary>
        [Serializable]
        internal sealed class UnitBindActionC : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal UnitBindActionC(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Stores a whole sequence of messages under one optional batch id with a single
        /// storeWithBatchAsync call instead of one call per message.
        /// </summary>
        [Serializable]
        internal sealed class StoreMessagesBatchAsync : FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Kept as given and passed straight to storage, unlike the single-message classes,
            /// which build a one-item list.
            /// </summary>
            public IEnumerable<DialogMessage> messages;

            internal StoreMessagesBatchAsync(IEnumerable<DialogMessage> messages)
            {
                this.messages = messages;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<Tuple<long, long>> batch)
            {
                // None leaves every message in the sequence without a batch id; Some (1, 9) stores
                // them all under 9.
                FSharpOption<long> batchId = OptionModule.Map<Tuple<long, long>, long>(new MessagesBatchIdSelector(), batch);
                FSharpAsync<Unit> store = Messenger.Shared.Storage.Message.storeWithBatchAsync(batchId, messages);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ContinueWithUnitAsyncThird();
                return AsyncPrimitives.MakeAsync<Unit>(new UnitBindActionC(store, next));
            }
        }

        /// <summary>
        /// Same bind as OptionalBatchIdBind, with StoreMessagesBatchAsync as the matching binder
        /// type.
        /// </summary>
        [Serializable]
        internal sealed class OptionalBatchIdBindC : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Tuple<long, long>>> computation;
            public FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder;

            internal OptionalBatchIdBindC(FSharpAsync<FSharpOption<Tuple<long, long>>> computation, FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpOption<Tuple<long, long>>>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class ForwardedMessageSaveLogger : FSharpFunc<KeyValuePair<int, long>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Captures no state, so one instance can serve every call.
            /// </summary>
            internal ForwardedMessageSaveLogger()
            {
            }
        }
    }
}
