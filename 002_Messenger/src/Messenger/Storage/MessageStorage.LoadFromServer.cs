/*
 * Loads one page of a dialog's history from the server as a chain of async steps, each step being
 * its own closure class. LoadFromServer picks an add offset, resolves the server peer and hands it
 * to LoadHistoryFromPeer, which sends the history request. HandleMessagesResult turns the response
 * into DialogMessages sorted by id and looks up the batch id stored for offsetId.
 * LoadBatchContinuation then gathers the ids involved and passes them to StoreBatchThenLoad. Each
 * Bind* class only chains one async result into the next closure, and constructor arguments carry
 * peerId, offsetId, direction and loadSize down the chain.
 */
using System;
using System.Collections.Generic;
using MtProto.Api.Scheme.Common;
using static MtProto.Client.Client;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using messages = MtProto.Client.Api.Messages;
using dPeer = Messenger.Shared.Storage.Peer;
using dMessage = Messenger.Shared.Storage.Message;
using ApiMessage = MtProto.Api.Scheme.Common.Message;
using MessagesResult = MtProto.Api.Scheme.Messages.Messages;
using MessageList = Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.SystemTypes.DialogMessage>;
using MessagesResponse = Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Messages.Messages, MtProto.Client.Client.RequestError>;
using HistoryLogger = Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.Direction, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>>>>>;

namespace Messenger.Storage
{
    public static partial class MessageStorage
    {
        internal sealed partial class LoadBatchContinuation : FSharpFunc<FSharpOption<long>, FSharpAsync<MessageList>>
        {
            /// <summary>
            /// Receives the batch id stored for offsetId, or None, and builds the next step from
            /// the messages this load produced.
            /// </summary>
            public override FSharpAsync<MessageList> Invoke(FSharpOption<long> batchId)
            {
                // DefaultWith calls RandomPositiveId only when batchId is None, so an existing
                // stored batch id is kept as is.
                long batch = OptionModule.DefaultWith<long>(new RandomPositiveId(), batchId);
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("server load batch: %A"), Log.LogType.Trace).Invoke(batch);

                IEnumerable<long> messageIds = SeqModule.Map<DialogMessage, long>(new SelectMessageId(), result);
                // offsetId goes ahead of the loaded ids, and Distinct keeps first occurrences in
                // order, so the offset appears once even if the server returned it. Example:
                // offsetId 1000 with loaded ids 1000, 1001, 1002 gives 1000, 1001, 1002. With no
                // loaded messages, ids is just 1000.
                FSharpList<long> offsets = FSharpList<long>.Cons(offsetId, FSharpList<long>.Empty);
                IEnumerable<long> ids = SeqModule.Distinct<long>(SeqModule.Append<long>(offsets, messageIds));

                // The batch ids found for these ids are the input of StoreBatchThenLoad, which
                // also receives result and the batch id chosen above.
                FSharpAsync<FSharpList<long>> batchIds = dMessage.Batch.getBatchIds(peerId, ids);
                FSharpFunc<FSharpList<long>, FSharpAsync<MessageList>> next = new StoreBatchThenLoad(peerId, direction, result, batch);
                // Same effect as let! on batchIds in an async block: next runs only once the
                // lookup finishes, and it gets that lookup's value.
                return AsyncPrimitives.MakeAsync<MessageList>(new BindBatchIdsAsync(batchIds, next));
            }
        }

        /// <summary>
        /// Runs computation, then passes its option result to binder within the same activation, so
        /// ctxt's continuation and cancellation carry over as with let!.
        /// </summary>
        [Serializable]
        internal sealed class BindBatchComputation : FSharpFunc<AsyncActivation<MessageList>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<long>> computation;
            public FSharpFunc<FSharpOption<long>, FSharpAsync<MessageList>> binder;

            internal BindBatchComputation(FSharpAsync<FSharpOption<long>> computation, FSharpFunc<FSharpOption<long>, FSharpAsync<MessageList>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageList> ctxt)
            {
                return AsyncPrimitives.Bind<MessageList, FSharpOption<long>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Turns the history response into messages. Its fields keep the request parameters so they
        /// can be logged next to the loaded count and passed on.
        /// </summary>
        [Serializable]
        internal sealed class HandleMessagesResult : FSharpFunc<MessagesResponse, FSharpAsync<MessageList>>
        {
            public long peerId;
            public int loadSize;
            public long offsetId;
            public Direction direction;
            public int addOffset;

            internal HandleMessagesResult(long peerId, int loadSize, long offsetId, Direction direction, int addOffset)
            {
                this.peerId = peerId;
                this.loadSize = loadSize;
                this.offsetId = offsetId;
                this.direction = direction;
                this.addOffset = addOffset;
            }

            public override FSharpAsync<MessageList> Invoke(MessagesResponse response)
            {
                // loaded starts empty. An error, a not-modified answer or any unmatched variant
                // therefore leaves no messages, and the chain still goes on to the batch lookup.
                ApiMessage[] loaded = Array.Empty<ApiMessage>();
                if (response.IsError)
                {
                    Log.kprintf(Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("getHistory error.  Message = %A"), Log.LogType.Error).Invoke(response.ErrorValue);
                }
                else
                {
                    // Entry, slice and channel responses each carry a Messages array. Each of
                    // these is logged with its length and becomes loaded.
                    switch (response.ResultValue)
                    {
                        case MessagesResult.MessagesEntry entry:
                            LogHistoryLoad(peerId, loadSize, offsetId, direction, addOffset, entry.Item.Messages.Length);
                            loaded = entry.Item.Messages;
                            break;
                        case MessagesResult.MessagesSlice slice:
                            LogHistoryLoad(peerId, loadSize, offsetId, direction, addOffset, slice.Item.Messages.Length);
                            loaded = slice.Item.Messages;
                            break;
                        case MessagesResult.ChannelMessages channel:
                            LogHistoryLoad(peerId, loadSize, offsetId, direction, addOffset, channel.Item.Messages.Length);
                            loaded = channel.Item.Messages;
                            break;
                        // A not-modified answer carries only a count, which is logged, and loaded
                        // stays empty.
                        case MessagesResult.MessagesNotModified notModified:
                            Log.kprintf(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Messages not modified count: %i"), Log.LogType.Trace).Invoke(notModified.Item.Count);
                            break;
                    }
                }

                // Maps each API message to a DialogMessage and sorts ascending by id, whatever
                // order the server used. For example, ids 1003, 1001, 1002 become 1001, 1002,
                // 1003.
                IEnumerable<DialogMessage> mappedMessages = SeqModule.SortBy<DialogMessage, long>(
                    new GetMessageId(),
                    SeqModule.Map<ApiMessage, DialogMessage>(new MapToDialogMessage(), loaded));

                // The batch lookup is keyed by peerId and offsetId, not by any of the loaded ids.
                FSharpAsync<FSharpOption<long>> batchId = dMessage.Batch.getBatchId(peerId, offsetId);
                FSharpFunc<FSharpOption<long>, FSharpAsync<MessageList>> next = new LoadBatchContinuation(peerId, offsetId, direction, mappedMessages);
                return AsyncPrimitives.MakeAsync<MessageList>(new BindBatchComputation(batchId, next));
            }
        }

        /// <summary>
        /// Chains the history request into HandleMessagesResult. A response carrying an Error value
        /// still reaches the binder, which logs it.
        /// </summary>
        [Serializable]
        internal sealed class BindMessagesResult : FSharpFunc<AsyncActivation<MessageList>, AsyncReturn>
        {
            public FSharpAsync<MessagesResponse> computation;
            public FSharpFunc<MessagesResponse, FSharpAsync<MessageList>> binder;

            internal BindMessagesResult(FSharpAsync<MessagesResponse> computation, FSharpFunc<MessagesResponse, FSharpAsync<MessageList>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageList> ctxt)
            {
                return AsyncPrimitives.Bind<MessageList, MessagesResponse>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second step of the chain: receives the server-side peer for peerId and sends the history
        /// request.
        /// </summary>
        [Serializable]
        internal sealed class LoadHistoryFromPeer : FSharpFunc<InputPeer, FSharpAsync<MessageList>>
        {
            public long peerId;
            public int loadSize;
            public long offsetId;
            public Direction direction;
            public MtProtoClient client;
            public int addOffset;

            internal LoadHistoryFromPeer(long peerId, int loadSize, long offsetId, Direction direction, MtProtoClient client, int addOffset)
            {
                this.peerId = peerId;
                this.loadSize = loadSize;
                this.offsetId = offsetId;
                this.direction = direction;
                this.client = client;
                this.addOffset = addOffset;
            }

            public override FSharpAsync<MessageList> Invoke(InputPeer serverPeer)
            {
                // kprintf returns a curried logger whose five arguments must follow the
                // placeholders in order: peerId, offsetId, addOffset, direction, loadSize.
                HistoryLogger log = Log.kprintf(
                    Tag,
                    new PrintfFormat<HistoryLogger, Unit, string, Unit, Tuple<long, long, int, Direction, int>>("Loading history from server for peer = %A, offsetId = %i, addOffset = %i (%A), loadSize = %i"),
                    Log.LogType.Trace);
                // InvokeFast applies all five arguments in one call, and their order here matches
                // the format string.
                FSharpFunc<long, long>.InvokeFast<int, Direction, int, Unit>(new ApplyBatchClosure(log), peerId, offsetId, addOffset, direction, loadSize);

                // loadSize is the page size and addOffset comes from LoadFromServer. The remaining
                // numeric arguments of the history request are all 0.
                FSharpAsync<MessagesResponse> request = Request.executeAsync<MessagesResult, RequestError>(
                    client,
                    messages.getHistory(serverPeer, (int)offsetId, 0, addOffset, loadSize, 0, 0, 0));
                // The request parameters are copied into the handler so the response can be logged
                // together with them.
                FSharpFunc<MessagesResponse, FSharpAsync<MessageList>> next = new HandleMessagesResult(peerId, loadSize, offsetId, direction, addOffset);
                return AsyncPrimitives.MakeAsync<MessageList>(new BindMessagesResult(request, next));
            }
        }

        /// <summary>
        /// Chains the peer lookup into LoadHistoryFromPeer, so no request is built before an
        /// InputPeer is available.
        /// </summary>
        [Serializable]
        internal sealed class BindInputPeer : FSharpFunc<AsyncActivation<MessageList>, AsyncReturn>
        {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<MessageList>> binder;

            internal BindInputPeer(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<MessageList>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageList> ctxt)
            {
                return AsyncPrimitives.Bind<MessageList, InputPeer>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry of the chain, invoked with unit. It computes addOffset at once, but the peer
        /// lookup and server request run only when the returned async is started.
        /// </summary>
        [Serializable]
        internal sealed class LoadFromServer : FSharpFunc<Unit, FSharpAsync<MessageList>>
        {
            public long peerId;
            public int loadSize;
            public long offsetId;
            public Direction direction;
            public MtProtoClient client;

            internal LoadFromServer(long peerId, int loadSize, long offsetId, Direction direction, MtProtoClient client)
            {
                this.peerId = peerId;
                this.loadSize = loadSize;
                this.offsetId = offsetId;
                this.direction = direction;
                this.client = client;
            }

            public override FSharpAsync<MessageList> Invoke(Unit unitVar)
            {
                // With offsetId 0, addOffset is 0 whatever the direction. Otherwise Direct gives
                // -loadSize and Backward gives 0. Example: offsetId 1000 and loadSize 50 give -50
                // for Direct and 0 for Backward.
                int addOffset;
                if (offsetId == 0L)
                {
                    addOffset = 0;
                }
                else if (direction.IsDirect)
                {
                    addOffset = -loadSize;
                }
                else if (direction.IsBackward)
                {
                    addOffset = 0;
                }
                else
                {
                    // Any other direction is logged as an error together with offsetId, and
                    // loading continues with addOffset 0 rather than failing.
                    Log.kprintf(Tag, new PrintfFormat<FSharpFunc<Tuple<long, Direction>, Unit>, Unit, string, Unit, Tuple<long, Direction>>("Unexpected value in LoadFromServer - addOffset - %A"), Log.LogType.Error)
                        .Invoke(new Tuple<long, Direction>(offsetId, direction));
                    addOffset = 0;
                }

                // Peer resolution is the first async step, and everything after it runs only once
                // it completes.
                FSharpAsync<InputPeer> serverPeer = dPeer.toInputPeerAsync(peerId);
                FSharpFunc<InputPeer, FSharpAsync<MessageList>> next = new LoadHistoryFromPeer(peerId, loadSize, offsetId, direction, client, addOffset);
                return AsyncPrimitives.MakeAsync<MessageList>(new BindInputPeer(serverPeer, next));
            }
        }

        /// <summary>
        /// Last layer of the curried adapter chain: forwards the final int unchanged to the wrapped
        /// function.
        /// </summary>
        [Serializable]
        internal sealed class IntFunctionAdapter : FSharpFunc<int, Unit>
        {
            public FSharpFunc<int, Unit> Inner;

            internal IntFunctionAdapter(FSharpFunc<int, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(int value)
            {
                return Inner.Invoke(value);
            }
        }

        /// <summary>
        /// Applies the first int to the inner function and wraps the returned function in
        /// IntFunctionAdapter, so every partial application stays inside these adapters.
        /// </summary>
        [Serializable]
        internal sealed class CurriedIntAdapter : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            public FSharpFunc<int, FSharpFunc<int, Unit>> InnerCurried;

            internal CurriedIntAdapter(FSharpFunc<int, FSharpFunc<int, Unit>> innerCurried)
            {
                InnerCurried = innerCurried;
            }

            public override FSharpFunc<int, Unit> Invoke(int value)
            {
                return new IntFunctionAdapter(InnerCurried.Invoke(value));
            }
        }

        /// <summary>
        /// Outermost adapter: applying a Direction yields a CurriedIntAdapter, and two more ints
        /// complete the call. For example, Invoke(d).Invoke(1).Invoke(2) ends in the inner function
        /// applied to d, 1 and 2.
        /// </summary>
        [Serializable]
        internal sealed class DirectionFunctionAdapter : FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>
        {
            public FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>> InnerDirectional;

            internal DirectionFunctionAdapter(FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>> innerDirectional)
            {
                InnerDirectional = innerDirectional;
            }

            public override FSharpFunc<int, FSharpFunc<int, Unit>> Invoke(Direction value)
            {
                return new CurriedIntAdapter(InnerDirectional.Invoke(value));
            }
        }
    }
}
