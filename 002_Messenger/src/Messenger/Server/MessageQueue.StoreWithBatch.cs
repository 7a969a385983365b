/*
 * Turns one queued outgoing request into an asynchronous step that saves the resulting message or
 * messages to local storage, picking the path from the request's case. Single-message and
 * multi-media sends first build DialogMessage values from the request, then look up the peer's
 * current batch, and only after that lookup finishes do they store, so the batch option can be
 * passed into the store call. Forwards log each message-id pair and then run the forwarding work
 * in sequence. Cases not matched by the checks are routed by their tag to media, sticker or edit
 * processing. The small FSharpFunc classes below are the lambdas, binders and continuations these
 * async chains are built from.
 */
using System;
using System.Collections.Generic;
using Messenger.Shared;
using Messenger.Shared.MessageQueue;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using Peer = Messenger.Shared.SystemTypes.Peer;
using Storage = Messenger.Shared.Storage;
using Config = Messenger.Shared.Config;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        internal sealed partial class QueueItemProcessor<TClient> : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Returns a computation rather than doing the work, so nothing is stored until the
            /// caller runs the returned async. The case checks go in a fixed order, and the first
            /// match returns.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The sender id used for every message built below is read once here from the
                // current configuration.
                int selfId = Config.Current.SelfId;
                if (message.IsForwardMessagesWithText)
                {
                    QueueItemType[] items = ((QueueItemType.ForwardMessagesWithText)message).Item;
                    // Runs a QueueItemHandler over each nested item one after another, waiting for
                    // each before the next. An empty array gives a computation that completes at
                    // once.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.For<QueueItemType>(items, new QueueItemHandler<TClient>(client));
                }
                if (message.IsSendMessageDate)
                {
                    QueueItemType.SendMessageDate byteParams = (QueueItemType.SendMessageDate)message;
                    Messages_SendMessage request = byteParams.Item1;
                    // The date saved with the message comes from the queue item, not from the
                    // clock, so the stored entry keeps the time recorded when the item was queued.
                    int date = byteParams.date;
                    MessageEntry defaults = DialogMessageModule.defaultMessageEntry;
                    // Every field of the default entry is kept except silent, sender, peer,
                    // reply-to id, date, text, reply markup and entities, which come from the
                    // request and selfId. mapUnsent also receives the request's RandomId.
                    DialogMessage dialogMessage1 = DialogMessageModule.mapUnsent(request.RandomId, Message.NewMessageEntry(new MessageEntry(defaults.Out, defaults.Mentioned, defaults.MediaUnread, request.Silent, defaults.Post, defaults.FromScheduled, defaults.Legacy, defaults.EditHide, defaults.Id, FSharpOption<int>.Some(selfId), Peer.toPeer(Peer.fromInputPeer(request.Peer)), defaults.FwdFrom, defaults.ViaBotId, request.ReplyToMsgId, date, request.Message, defaults.Media, request.ReplyMarkup, request.Entities, defaults.Views, defaults.EditDate, defaults.PostAuthor, defaults.GroupedId, defaults.RestrictionReason))); // by date
                    FSharpFunc<long, FSharpFunc<int, Unit>> logSave = Log.kprintf<FSharpFunc<long, FSharpFunc<int, Unit>>>(MessageQueue.Tag, new PrintfFormat<FSharpFunc<long, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<long, int>>("Saving message with id = %i date = %i from sending queue"), Log.LogType.Trace);
                    // InvokeFast supplies both curried arguments in one call, logging the mapped
                    // message's id and date at trace level.
                    FSharpFunc<long, int>.InvokeFast<Unit>(new LongArgCurriedHandler(logSave), dialogMessage1.Id, dialogMessage1.Date);
                    // The batch lookup is keyed by the peer of the built message, so the message
                    // joins whatever batch is current for that dialog.
                    FSharpAsync<FSharpOption<Tuple<long, long>>> batch = Messenger.Shared.Storage.Message.Batch.getCurrentBatchForPeer(dialogMessage1.Peer);
                    FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> store = new StoreSingleMessageAsync(dialogMessage1);
                    // Binding makes the store wait for the batch lookup to finish and receive its
                    // option result, whether a batch exists or not.
                    return AsyncPrimitives.MakeAsync<Unit>(new OptionalBatchIdBind(batch, store));
                }
                if (message.IsSendMessage)
                {
                    Messages_SendMessage request = ((QueueItemType.SendMessage)message).Item;
                    MessageEntry defaults = DialogMessageModule.defaultMessageEntry;
                    // Unlike the dated path, the date here is the Unix timestamp taken when this
                    // item is processed.
                    DialogMessage dialogMessage2 = DialogMessageModule.mapUnsent(request.RandomId, Message.NewMessageEntry(new MessageEntry(defaults.Out, defaults.Mentioned, defaults.MediaUnread, request.Silent, defaults.Post, defaults.FromScheduled, defaults.Legacy, defaults.EditHide, defaults.Id, FSharpOption<int>.Some(selfId), Peer.toPeer(Peer.fromInputPeer(request.Peer)), defaults.FwdFrom, defaults.ViaBotId, request.ReplyToMsgId, Date.getUnixTimestamp(), request.Message, defaults.Media, request.ReplyMarkup, request.Entities, defaults.Views, defaults.EditDate, defaults.PostAuthor, defaults.GroupedId, defaults.RestrictionReason))); // by now
                    Log.kprintf<FSharpFunc<long, Unit>>(MessageQueue.Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Saving message with id %i from sending queue"), Log.LogType.Trace).Invoke(dialogMessage2.Id);
                    FSharpAsync<FSharpOption<Tuple<long, long>>> batch = Messenger.Shared.Storage.Message.Batch.getCurrentBatchForPeer(dialogMessage2.Peer);
                    // This path stores through StoreSingleMessageReplacedAsync rather than
                    // StoreSingleMessageAsync, which the dated path uses.
                    FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> store = new StoreSingleMessageReplacedAsync(dialogMessage2);
                    return AsyncPrimitives.MakeAsync<Unit>(new OptionalBatchIdBindB(batch, store));
                }
                if (message.IsSendMultiMedia)
                {
                    Messages_SendMultiMedia request = ((QueueItemType.SendMultiMedia)message).Item;
                    // Seq.map is lazy, so each InputSingleMedia becomes a DialogMessage only when
                    // the store step enumerates the sequence. An empty MultiMedia yields an empty
                    // sequence.
                    IEnumerable<DialogMessage> dialogMessages = SeqModule.Map<InputSingleMedia, DialogMessage>(new MapInputMediaToDialogMessage(selfId, request), request.MultiMedia);
                    // The batch is looked up from the request's peer directly, because there is no
                    // single built message to take it from.
                    FSharpAsync<FSharpOption<Tuple<long, long>>> batch = Messenger.Shared.Storage.Message.Batch.getCurrentBatchForPeer(Peer.fromInputPeer(request.Peer));
                    FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> store = new StoreMessagesBatchAsync(dialogMessages);
                    return AsyncPrimitives.MakeAsync<Unit>(new OptionalBatchIdBindC(batch, store));
                }
                if (message.IsForwardMessages)
                {
                    QueueItemType.ForwardMessages byteParams = (QueueItemType.ForwardMessages)message;
                    Messages_ForwardMessages request = byteParams.Item1;
                    int[] dates = byteParams.dates;
                    // Both peer ids are converted up front and captured by ForwardMessagesAsync,
                    // along with a second read of the sender id.
                    long toPeer = Peer.fromInputPeer(request.ToPeer);
                    int selfId2 = Config.Current.SelfId;
                    long fromPeer = Peer.fromInputPeer(request.FromPeer);
                    // Pairs message ids with random ids by position, stopping at the shorter list,
                    // then builds a map. A repeated message id keeps the last random id. Example:
                    // Id [10; 11] and RandomId [7; 8] give {10→7, 11→8}.
                    FSharpMap<int, long> updateNumIdMap = MapModule.OfSeq<int, long>(SeqModule.Zip<int, long>(request.Id, request.RandomId));
                    // Logs one entry per map pair, in ascending message-id order, since F# maps
                    // enumerate sorted by key.
                    FSharpAsync<Unit> logSaves = ExtraTopLevelOperators.DefaultAsyncBuilder.For<KeyValuePair<int, long>>(updateNumIdMap, new ForwardedMessageSaveLogger());
                    // Delay keeps the forwarding body from being built before the logging loop has
                    // run.
                    FSharpAsync<Unit> forward = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ForwardMessagesAsync(request, dates, toPeer, selfId2, fromPeer, updateNumIdMap));
                    FSharpFunc<Unit, FSharpAsync<Unit>> next = new ReturnComputation(forward);
                    // Runs the logging loop to completion, then continues into the delayed forward
                    // computation.
                    return AsyncPrimitives.MakeAsync<Unit>(new SequentialAsyncContinuation(logSaves, next));
                }

                // Any item not matched above goes by tag: tag 1 goes to ProcessSendMedia, tag 5 to
                // ProcessSendSticker, and every other tag to ProcessEditMessage.
                switch (message.Tag)
                {
                    case 1:
                        return ProcessSendMedia(message, selfId, null);
                    case 5:
                        return ProcessSendSticker(message, selfId, null);
                    default:
                        return ProcessEditMessage(message, selfId, null);
                }
            }
        }

        /// <summary>
        /// Wraps another function and passes each request straight through to it.
        /// </summary>
        [Serializable]
        internal sealed class SendMediaHandler : FSharpFunc<Messages_SendMedia, Unit>
        {
            public FSharpFunc<Messages_SendMedia, Unit> Inner;

            internal SendMediaHandler(FSharpFunc<Messages_SendMedia, Unit> inner)
            {
                this.Inner = inner;
            }

            public override Unit Invoke(Messages_SendMedia request)
            {
                return Inner.Invoke(request);
            }
        }

        [Serializable]
        internal sealed class SendMediaFactory : FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>> Inner;

            internal SendMediaFactory(FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Applies the wrapped curried function to the id, then wraps the returned handler in a
            /// SendMediaHandler that passes requests through.
            /// </summary>
            public override FSharpFunc<Messages_SendMedia, Unit> Invoke(long id)
            {
                FSharpFunc<Messages_SendMedia, Unit> handler = Inner.Invoke(id);
                return new SendMediaHandler(handler);
            }
        }

        /// <summary>
        /// Takes the second value of a batch tuple. It is used below to pull the batch id out of
        /// the lookup result.
        /// </summary>
        [Serializable]
        internal sealed class SecondItemSelector2 : FSharpFunc<Tuple<long, long>, long>
        {
            internal SecondItemSelector2()
            {
            }

            public override long Invoke(Tuple<long, long> tupledArg)
            {
                return tupledArg.Item2;
            }
        }

        [Serializable]
        internal sealed class CompleteAsyncUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteAsyncUnit()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Completes the async with the unit value, which compiled F# code represents as
                // null.
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class CompletedUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal CompletedUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg8)
            {
                // Gives an async that finishes at once with unit. It is used as the final binder
                // so the chain's result is unit after the store.
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteAsyncUnit());
            }
        }

        [Serializable]
        internal sealed class BindUnitAsync2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsync2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Starts the computation under the given context and hands its result to the
                // binder, whose async then continues the same context.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class StoreMessageWithBatch : FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
        {
            public DialogMessage message;

            internal StoreMessageWithBatch(DialogMessage message)
            {
                this.message = message;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<Tuple<long, long>> _arg7)
            {
                // Keeps None as None and turns Some of a tuple into Some of its second item. For
                // example, Some (3, 42) becomes Some 42.
                FSharpOption<long> batchId = OptionModule.Map<Tuple<long, long>, long>(new SecondItemSelector2(), _arg7);
                // The single message is stored as a one-element list, so the batch store call
                // serves single messages as well.
                FSharpAsync<Unit> response = Messenger.Shared.Storage.Message.storeWithBatchAsync(batchId, FSharpList<DialogMessage>.Cons(message, FSharpList<DialogMessage>.Empty));
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new CompletedUnitAsync();
                // Storing finishes before the completed-unit binder runs, so the returned async
                // ends only after the write.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync2(response, binder));
            }
        }

        [Serializable]
        internal sealed class BindBatchOptionAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Tuple<long, long>>> computation;

            public FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder;

            internal BindBatchOptionAsync(FSharpAsync<FSharpOption<Tuple<long, long>>> computation, FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Waits for the batch lookup, then passes its option result to the binder that
                // performs the store.
                return AsyncPrimitives.Bind<Unit, FSharpOption<Tuple<long, long>>>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class SendMediaAdapter : FSharpFunc<Messages_SendMedia, Unit>
        {
            public FSharpFunc<Messages_SendMedia, Unit> Inner;

            internal SendMediaAdapter(FSharpFunc<Messages_SendMedia, Unit> inner)
            {
                this.Inner = inner;
            }

            public override Unit Invoke(Messages_SendMedia request)
            {
                return Inner.Invoke(request);
            }
        }

        [Serializable]
        internal sealed class SendMediaCurried : FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>> Inner;

            internal SendMediaCurried(FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<Messages_SendMedia, Unit> Invoke(long id)
            {
                FSharpFunc<Messages_SendMedia, Unit> handler = Inner.Invoke(id);
                // Same pass-through wrapping as SendMediaFactory: the id is applied first, then
                // the resulting handler is wrapped.
                return new SendMediaAdapter(handler);
            }
        }

        [Serializable]
        internal sealed class SelectFirstItem : FSharpFunc<Tuple<long, long>, long>
        {
            internal SelectFirstItem()
            {
            }

            public override long Invoke(Tuple<long, long> tupledArg)
            {
                // Returns the tuple's second item, Item2.
                return tupledArg.Item2;
            }
        }

        [Serializable]
        internal sealed class CompleteAsyncNoop : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteAsyncNoop()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Ends the async successfully with unit, represented as null.
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class CompletedUnitAsyncAlt : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal CompletedUnitAsyncAlt()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg10)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteAsyncNoop());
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
                // Runs the unit computation, then continues with the binder's async under the same
                // context.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class StoreMessageAsync : FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The message to store, captured when the instance is created and used when the batch
            /// option arrives.
            /// </summary>
            public DialogMessage message;

            internal StoreMessageAsync(DialogMessage message)
            {
                this.message = message;
            }
        }
    }
}
