/*
 * Builds a queue item's request bytes, uploading its media first, and sends them. A send is either
 * awaited on a given connection or started in the background on the queue's client. The answer
 * decides what follows: success moves stored rows from random ids to server ids, a server refusal
 * marks the messages Failed, and an unreachable server means another try after 3 s while the
 * message is still Pending. The agent loop handles messages one at a time: Init records the client
 * in queueClient and posts one Execute for each stored unsent item, and Execute registers a
 * cancellation source in QueuesCommon.messageCts before starting the send. The nested function
 * objects carry the retry, cancel, payload-building and upload steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Messenger.Shared.MessageQueue;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using static Messenger.Shared.SystemTypes;
using Client = Messenger.Shared.Client.MessengerClient;
using StorageMessage = Messenger.Shared.Storage.Message;
using UnsentMediaStore = Messenger.Shared.Storage.UnsentMedia;
using Unsent = Messenger.Shared.Storage.Unsent;
using FileLinkStore = Messenger.Shared.Storage.FileLink;
using MediaResult = Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.InputMedia, System.Exception>;
using BytesResult = Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>;
using SingleMediaResult = Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.InputSingleMedia, System.Exception>;

namespace Messenger.Server
{
    /// <summary>
    /// The queue's send step, written from its callers: a queue item's payload (its request, its media
    /// uploaded first) is filed in PayloadQueue and sent with 008's request functions; a send the server
    /// can't be reached for is tried again every 3 s while its message still waits; the answer moves the
    /// stored message from its random id to the server's id. The agent resends what storage still holds.
    /// </summary>
    public static partial class MessageQueue
    {
        /// <summary>
        /// Async bind: runs first, then passes its result to next. It is used throughout instead of
        /// async computation expressions.
        /// </summary>
        static FSharpAsync<B> Then<A, B>(FSharpAsync<A> first, Func<A, FSharpAsync<B>> next) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(first, FuncConvert.FromFunc(next));

        /// <summary>
        /// An async that returns value at once.
        /// </summary>
        static FSharpAsync<T> Ret<T>(T value) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(value);

        /// <summary>
        /// An async that completes at once with Unit.
        /// </summary>
        static FSharpAsync<Unit> Done => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

        /// <summary>The client the agent was started with (Init); the current one before that.</summary>
        static Client queueClient;

        /// <summary>
        /// Read on each access: after Init it is queueClient, and before that it is whatever client
        /// is current at that moment.
        /// </summary>
        static MtProto.Client.Client.MtProtoClient sendClient => queueClient ?? Messenger.Shared.Client.current;

        /// <summary>Builds the item's payload, files it in PayloadQueue and starts sending it (unsentId: its row in UnsentMedia; via: the connection to send on, waited for).</summary>
        internal static FSharpAsync<Unit> sendQueueItemAsync(QueueItemType message, FSharpOption<long> unsentId, MtProto.Client.Client.MtProtoClient via = null)
        {
            // 0 stands for "no unsent row" when the item has not been stored, as on the putSync
            // path.
            long id = unsentId == null ? 0L : unsentId.Value;
            // The payload is built first, then HandlePayloadResult runs on the result whether it
            // is Ok or Error, and only after that is the send considered. An Error result never
            // reaches the server.
            return Then(getPayloadDataForMessageAsync<object>(message, null), result =>
                Then(new HandlePayloadResult(message, id).Invoke(result), _ =>
                {
                    // The send goes on by itself: the item is queued once its payload is filed.
                    if (result.IsOk && via != null) return sendPayloadAsync(message, result.ResultValue, unsentId, via);
                    // Without via, the send is started in the background, so the returned async
                    // completes before the send and its retries are done.
                    if (result.IsOk) start(sendPayloadAsync(message, result.ResultValue, unsentId));
                    return Done;
                }));
        }

        /// <summary>The request a payload holds, through 008's request functions.</summary>
        static MtProto.Client.Client.Request<Updates, MtProto.Client.Client.RequestError> toRequest(QueueItemType message, byte[] payload)
        {
            var bytes = new ArraySegment<byte>(payload);
            // The item's case picks the decoder, so the payload must be the serialized params of
            // that request type. SendSticker shares the sendMedia decoding, SendMessageDate shares
            // sendMessage, and every other case, EditMessage included, is decoded as an edit.
            switch (message)
            {
                case QueueItemType.SendMessage _:
                case QueueItemType.SendMessageDate _:
                    return MtProto.Client.Api.Messages.sendMessageRaw(Messages_SendMessage.decode(bytes));
                case QueueItemType.SendMedia _:
                case QueueItemType.SendSticker _:
                    return MtProto.Client.Api.Messages.sendMediaRaw(Messages_SendMedia.decode(bytes));
                case QueueItemType.SendMultiMedia _:
                    return MtProto.Client.Api.Messages.sendMultiMediaRaw(Messages_SendMultiMedia.decode(bytes));
                case QueueItemType.ForwardMessages _:
                    return MtProto.Client.Api.Messages.forwardMessagesRaw(Messages_ForwardMessages.decode(bytes));
                default:
                    return MtProto.Client.Api.Messages.editMessageRaw(Messages_EditMessage.decode(bytes));
            }
        }

        /// <summary>Whether the item's message still waits to be sent (not deleted, cancelled or failed).</summary>
        static FSharpAsync<bool> isStillPending(QueueItemType message)
        {
            // Edits always count as pending, so an edit that did not reach the server is tried
            // again without checking storage.
            if (message.IsEditMessage) return Ret(true);
            // Pending only when the row under the item's first id exists and its status is still
            // Pending. An item with no ids looks up id 0.
            return global::Async.map(FuncConvert.FromFunc<FSharpOption<DialogMessage>, bool>(m => m != null && m.Value.SentStatus == SentStatus.Pending),
                StorageMessage.getByIdAsync(QueuesCommon.getQueueItemIds(message).FirstOrDefault()));
        }

        static FSharpAsync<Unit> sendPayloadAsync(QueueItemType message, byte[] payload, FSharpOption<long> unsentId, MtProto.Client.Client.MtProtoClient via = null)
        {
            // Materialised once, then used for the log, the cancellation entries, the drop and the
            // Failed status.
            var ids = QueuesCommon.getQueueItemIds(message).ToArray();
            var client = via ?? sendClient;
            // With no client, the answer is an exception, which takes the retry branch: wait 3 s
            // and try again. Since via stays null, sendClient is read again on each try, so a
            // client set meanwhile by Init is picked up.
            FSharpAsync<FSharpChoice<FSharpResult<Updates, MtProto.Client.Client.RequestError>, Exception>> answer = client == null
                ? Ret(FSharpChoice<FSharpResult<Updates, MtProto.Client.Client.RequestError>, Exception>.NewChoice2Of2(new InvalidOperationException("No client")))
                : FSharpAsync.Catch(MtProto.Client.Client.Request.executeAsync(client, toRequest(message, payload)));
            // Catch has turned any thrown exception into Choice2Of2, which leaves ok null and
            // leads to the retry branch below, as does any RequestError that is not an RpcError.
            return Then(answer, a =>
            {
                var ok = a as FSharpChoice<FSharpResult<Updates, MtProto.Client.Client.RequestError>, Exception>.Choice1Of2;
                if (ok != null && ok.Item.IsOk)
                {
                    // Trace log of the random ids that were sent.
                    Log.kprintf<FSharpFunc<IEnumerable<long>, Unit>>(Tag, new PrintfFormat<FSharpFunc<IEnumerable<long>, Unit>, Unit, string, Unit, IEnumerable<long>>("Sent: %A"), Log.LogType.Trace).Invoke(ids);
                    // The cancellation entries are removed first, so a later cancel of these ids
                    // finds nothing to cancel.
                    foreach (var i in ids) QueuesCommon.messageCts.TryRemove(i, out _);
                    // PayloadQueue entries and the unsent row go before the answer is stored, so a
                    // resend from storage can no longer pick the item up.
                    return Then(dropAsync(ids, unsentId), _ => storeAnswerAsync(message, ok.Item.ResultValue));
                }
                if (ok != null && ok.Item.ErrorValue.IsRpcError)
                {
                    // The server refused it: the message is marked failed and kept in UnsentMedia for a retry.
                    FSharpAsync<long> keep = unsentId != null ? Ret(unsentId.Value) : UnsentMediaStore.storeAsync(message);
                    // The item stays in UnsentMedia: its existing row is reused, or it is stored
                    // now. dropAsync with null then clears only the PayloadQueue entries and keeps
                    // that row, and the messages are marked Failed so isStillPending stops any
                    // retry.
                    return Then(keep, _ => Then(dropAsync(ids, null), __ => StorageMessage.setSentStatuses(ids, SentStatus.Failed)));
                }
                // Not reached the server: try again while the message still waits.
                return Then(FSharpAsync.Sleep(3000), _ => Then(isStillPending(message), pending =>
                    pending ? sendPayloadAsync(message, payload, unsentId, via) : Done));
            });
        }

        /// <summary>
        /// Cancels each id in PayloadQueue one after another, ignoring whether each cancel found
        /// something, and only then removes the unsent row if one is given.
        /// </summary>
        static FSharpAsync<Unit> dropAsync(long[] ids, FSharpOption<long> unsentId) =>
            Then(ExtraTopLevelOperators.DefaultAsyncBuilder.For(ids, FuncConvert.FromFunc<long, FSharpAsync<Unit>>(i =>
                global::Async.map(FuncConvert.FromFunc<bool, Unit>(_ => null), PayloadQueue.cancelAsync(i)))), _ =>
                unsentId == null ? Done : UnsentMediaStore.removeAsync(unsentId.Value));

        /// <summary>
        /// The server's answer moves each pending row from its random id to the server's id: a short answer
        /// (a text) from the row itself, a full one from its UpdateMessageID and the new message beside it.
        /// </summary>
        static FSharpAsync<Unit> storeAnswerAsync(QueueItemType message, Updates updates)
        {
            // Each entry holds the random id, the server id and the server's message, or null when
            // the message has to be rebuilt from the stored row.
            var sent = new List<Tuple<long, int, Message>>();
            // A short answer carries no message and no random id, so the item's first id is paired
            // with the server id.
            if (updates is Updates.UpdateShortSentMessage s)
                sent.Add(Tuple.Create(QueuesCommon.getQueueItemIds(message).FirstOrDefault(), s.Item.Id, (Message)null));
            else if (updates is Updates.UpdatesEntry e)
                foreach (var u in e.Item.Updates.OfType<MtProto.Api.Scheme.Common.Update.UpdateMessageID>())
                {
                    // Looks for the new message with the same server id among plain and channel
                    // new-message updates, and gives null if there is none. For example,
                    // UpdateMessageID(random 77, id 5) next to UpdateNewMessage(message 5) yields
                    // (77, 5, message 5).
                    var stored = e.Item.Updates.Select(x => x is MtProto.Api.Scheme.Common.Update.UpdateNewMessage n ? n.Item.Message : x is MtProto.Api.Scheme.Common.Update.UpdateNewChannelMessage c ? c.Item.Message : null)
                        .FirstOrDefault(m => m is Message.MessageEntry me && me.Item.Id == u.Item.Id);
                    sent.Add(Tuple.Create(u.Item.RandomId, u.Item.Id, stored));
                }
            // The entries are stored one after another, in the order of the UpdateMessageID
            // updates.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.For(sent, FuncConvert.FromFunc<Tuple<long, int, Message>, FSharpAsync<Unit>>(x =>
                Then(StorageMessage.getByIdAsync(x.Item1), pending =>
                {
                    Message msg = x.Item3;
                    // The stored pending entry is copied under the server id. For a short answer,
                    // its date, and its media and entities when present, replace the stored ones;
                    // for a full answer without a matching message, sh is null, so only the id
                    // changes.
                    if (msg == null && pending != null && pending.Value.Message is Message.MessageEntry pe)
                    {
                        var sh = (updates as Updates.UpdateShortSentMessage)?.Item;
                        msg = Message.NewMessageEntry(pe.Item with { Id = x.Item2, Date = sh != null ? sh.Date : pe.Item.Date,
                            Media = sh?.Media ?? pe.Item.Media, Entities = sh?.Entities ?? pe.Item.Entities });
                    }
                    // Neither a message from the server nor a stored row (for example, the row was
                    // deleted meanwhile): nothing is written.
                    if (msg == null) return Done;
                    // The row is first moved from the random id to the server id, then the message
                    // is written again in its dialog form.
                    return Then(StorageMessage.updateIdAsync(x.Item1, x.Item2, msg), _ => StorageMessage.upsertAsync(DialogMessageModule.map(msg)));
                })));
        }

        /// <summary>Registers the cancellation of each of the item's messages under its unsent row.</summary>
        static CancellationTokenSource registerCts(QueueItemType message, long unsentId)
        {
            // One source is shared by all of the item's ids, so cancelling through any one of them
            // cancels the whole item. An existing entry for an id is replaced.
            var cts = new CancellationTokenSource();
            foreach (var i in QueuesCommon.getQueueItemIds(message))
                QueuesCommon.messageCts[i] = Tuple.Create(unsentId, cts);
            return cts;
        }

        /// <summary>
        /// Runs the work in the background with no token; the caller goes on without waiting for
        /// it.
        /// </summary>
        static void start(FSharpAsync<Unit> work) => FSharpAsync.Start(work, null);

        /// <summary>The agent's loop: Init starts the queue with its client and resends what storage holds; Execute sends one stored item.</summary>
        internal sealed class AgentLoop<T> : FSharpFunc<Unit, FSharpAsync<T>>
        {
            readonly FSharpMailboxProcessor<AgentMessage> inbox;
            internal AgentLoop(FSharpMailboxProcessor<AgentMessage> inbox) { this.inbox = inbox; }

            /// <summary>
            /// Receives one message, runs its handling to the end, then calls itself, so agent
            /// messages are never handled concurrently. The loop never returns a T.
            /// </summary>
            public override FSharpAsync<T> Invoke(Unit _) =>
                Then(inbox.Receive(null), msg => Then(handle(msg), __ => Invoke(null)));

            FSharpAsync<Unit> handle(AgentMessage msg)
            {
                if (msg is AgentMessage.Init init)
                {
                    // Set before the resends are posted, so sends started from here on use this
                    // client through sendClient.
                    queueClient = init.item;
                    return Then(Messenger.Shared.Storage.Unsent.getAllAsync(), items =>
                    {
                        // The Execute messages go to the same inbox, so they are handled after
                        // this Init finishes.
                        foreach (var item in items) inbox.Post(AgentMessage.NewExecute(item.Id, init.item));
                        return Done;
                    });
                }
                // Every message that is not Init is taken to be Execute.
                var execute = (AgentMessage.Execute)msg;
                return Then(UnsentMediaStore.getByIdAsync(execute.item1), found =>
                {
                    // The row is gone (sent or dropped meanwhile), so there is nothing to send.
                    if (found == null) return Done;
                    // The cancellation is registered before the send starts, so the item can be
                    // cancelled during its uploads. Item1 is the unsent row id and Item2 the queue
                    // item.
                    registerCts(found.Value.Item2, found.Value.Item1);
                    // Started, not awaited, so the agent can take its next message while this send
                    // runs.
                    start(sendQueueItemAsync(found.Value.Item2, FSharpOption<long>.Some(found.Value.Item1)));
                    return Done;
                });
            }
        }

        /// <summary>A reply from outside the chat (a notification): sent at once, not stored first.</summary>
        internal sealed class SendMessageToPeerId : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly long peerId; readonly FSharpOption<int> msgId; readonly long rndId; readonly string msgTxt; readonly Client client;
            readonly FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>> startFn;
            internal SendMessageToPeerId(long peerId, FSharpOption<int> msgId, long rndId, string msgTxt, Client client, FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>> startFn)
            { this.peerId = peerId; this.msgId = msgId; this.rndId = rndId; this.msgTxt = msgTxt; this.client = client; this.startFn = startFn; }
            /// <summary>
            /// All the captured fields are passed on unchanged.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) => toSentMessagePayload(peerId, msgId, rndId, msgTxt, client, startFn);
        }

        internal sealed class CancelMessageAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly long id;
            internal CancelMessageAsync(long id) { this.id = id; }
            public override FSharpAsync<Unit> Invoke(Unit _) => cancelMessageSendingAsync(id);
        }

        /// <summary>cancelFailedAsync: a failed message is dropped with its stored queue item.</summary>
        internal sealed class CancelFailedMessageAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly long msgId;
            internal CancelFailedMessageAsync(long msgId) { this.msgId = msgId; }
            /// <summary>
            /// The unsent row is removed when one is found, and the message is deleted by id either
            /// way.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) =>
                Then(getFailedMessageInUnsentAsync(msgId), data =>
                    Then(data == null ? Done : UnsentMediaStore.removeAsync(data.Value.Id), __ =>
                        StorageMessage.deleteByIdsAsync(new[] { msgId })));
        }

        /// <summary>retryMessageAsync: a failed message waits again and its stored queue item is sent again.</summary>
        internal sealed class RetryMessageAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly long msgId;
            internal RetryMessageAsync(long msgId) { this.msgId = msgId; }
            public override FSharpAsync<Unit> Invoke(Unit _) =>
                Then(getFailedMessageInUnsentAsync(msgId), data =>
                {
                    // No failed item stored for the message: nothing happens and its status stays
                    // as it is.
                    if (data == null) return Done;
                    // Set to Pending before the Execute is posted, so isStillPending lets the new
                    // send keep retrying.
                    return Then(StorageMessage.setSentStatuses(new[] { msgId }, SentStatus.Pending), __ =>
                    {
                        // Uses the queue's client, or the current one before Init has run.
                        agent.Post(AgentMessage.NewExecute(data.Value.Id, queueClient ?? Messenger.Shared.Client.current));
                        return Done;
                    });
                });
        }

        internal sealed partial class UnsentIdPredicate
        {
            /// <summary>
            /// True for a stored item whose ids include TargetId, which also covers every message
            /// of an album or a forward.
            /// </summary>
            public override bool Invoke(Unsent.Data data) => QueuesCommon.getQueueItemIds(data.Item).Contains(TargetId);
        }

        internal sealed class ResumeUploadCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Resumes at once with Unit.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => ctxt.OnSuccess(null);
        }

        /// <summary>The item waits in UnsentMedia (stored id): its uploads can be cancelled, then it is sent.</summary>
        internal sealed class UnsentMediaStoredHandler : FSharpFunc<long, FSharpAsync<Unit>>
        {
            readonly QueueItemType message; readonly Client client;
            internal UnsentMediaStoredHandler(QueueItemType message, Client client) { this.message = message; this.client = client; }
            /// <summary>
            /// Registers the cancellation, starts the send and returns without waiting for it.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(long unsentId)
            {
                registerCts(message, unsentId);
                start(sendQueueItemAsync(message, FSharpOption<long>.Some(unsentId)));
                return Done;
            }
        }

        internal sealed class StoreUnsentMediaRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<long> computation; readonly FSharpFunc<long, FSharpAsync<Unit>> binder;
            internal StoreUnsentMediaRunner(FSharpAsync<long> computation, FSharpFunc<long, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs computation in ctxt and passes the id it returns to binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// The payloads of a forward with its text (each request and its ids), in order; the items are
        /// then sent one after another in that order.
        /// </summary>
        internal sealed class ForwardPayloadSequence : IEnumerable<Tuple<byte[], IEnumerable<long>>>
        {
            readonly QueueItemType[] items;
            /// <summary>
            /// Only items is kept; the other arguments are ignored.
            /// </summary>
            internal ForwardPayloadSequence(QueueItemType[] items, object a, object b, int state, object current) { this.items = items; }
            public IEnumerator<Tuple<byte[], IEnumerable<long>>> GetEnumerator()
            {
                // The sends are built here but started only once the enumeration reaches its end,
                // all of them together as one chain.
                var sends = new List<FSharpAsync<Unit>>();
                foreach (var item in items)
                {
                    byte[] payload = item switch
                    {
                        QueueItemType.SendMessage x => x.Item.toBytes(),
                        QueueItemType.SendMessageDate x => x.Item1.toBytes(),
                        QueueItemType.ForwardMessages x => x.Item1.toBytes(),
                        _ => null,
                    };
                    // Only SendMessage, SendMessageDate and ForwardMessages items produce a
                    // payload; any other item is neither yielded nor sent.
                    if (payload == null) continue;
                    sends.Add(sendPayloadAsync(item, payload, null));
                    yield return Tuple.Create(payload, QueuesCommon.getQueueItemIds(item));
                }
                // For runs each send to completion before the next one, so a send that keeps
                // retrying holds back every item after it.
                start(ExtraTopLevelOperators.DefaultAsyncBuilder.For(sends, FuncConvert.FromFunc<FSharpAsync<Unit>, FSharpAsync<Unit>>(s => s)));
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        internal sealed partial class EmptyUnitStep
        {
            /// <summary>
            /// An async that completes at once with Unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) => Done;
        }

        /// <summary>
        /// putSync's send: connects when needed (startFn), then builds, files and sends the payload. startFn starts the
        /// given (reply) connection only while the main one is down: then the send goes on it and is waited for (the
        /// reply connection stops after it); else on the queue's.
        /// </summary>
        internal sealed partial class DelayedSendMessageAsync
        {
            /// <summary>
            /// startFn gets 30000 and a callback that does nothing. When it reports true and client
            /// is connected, the send goes on client and is awaited; otherwise via is null and the
            /// send runs in the background on the queue's client.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) =>
                Then(startFn.Invoke(30000).Invoke(FuncConvert.FromAction(() => { })), started =>
                    sendQueueItemAsync(message, null, started && client.ConnectionState.Equals(MtProto.Client.Client.ConnectionState.Connected) ? client : null));
        }

        internal sealed partial class MessageSendThunk
        {
            public override FSharpAsync<Unit> Invoke(Unit _) => Done;
        }

        /// <summary>The payload of an item: its request, once its media are uploaded (an error as Error).</summary>
        internal sealed partial class PayloadDataDelay
        {
            public override FSharpAsync<BytesResult> Invoke(Unit _)
            {
                FSharpAsync<BytesResult> work;
                switch (message)
                {
                    // Requests that need no upload are serialized as they are.
                    case QueueItemType.SendMessage x: work = Ret(BytesResult.NewOk(x.Item.toBytes())); break;
                    case QueueItemType.SendMessageDate x: work = Ret(BytesResult.NewOk(x.Item1.toBytes())); break;
                    case QueueItemType.SendSticker x: work = Ret(BytesResult.NewOk(x.Item1.toBytes())); break;
                    case QueueItemType.ForwardMessages x: work = Ret(BytesResult.NewOk(x.Item1.toBytes())); break;
                    case QueueItemType.SendMedia x:
                        // A file to upload sends the request through SendMediaWorkflow wrapped in
                        // SendMediaWithErrorHandling; any other media is serialized as it is.
                        work = QueuesCommon.isUploadingRequired(message)
                            ? AsyncPrimitives.MakeAsync(new SendMediaWithErrorHandling(x.Item, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new SendMediaWorkflow(x.Item))))
                            : Ret(BytesResult.NewOk(x.Item.toBytes()));
                        break;
                    case QueueItemType.SendMultiMedia x:
                        // Each album item is uploaded in parallel. Each result becomes the item
                        // with its uploaded media or the upload's error, then SendMultiMediaFunc
                        // builds the request from all of the results.
                        work = Then(FSharpAsync.Parallel(x.Item.MultiMedia.Select(m => global::Async.map(FuncConvert.FromFunc<MediaResult, SingleMediaResult>(r =>
                                r.IsOk ? SingleMediaResult.NewOk(m with { Media = r.ResultValue }) : SingleMediaResult.NewError(r.ErrorValue)), new UploadSingleMediaFunc().Invoke(m))), null),
                            results => new SendMultiMediaFunc(x.Item).Invoke(results));
                        break;
                    // Deferred, so EditMessageThunk looks up the cancellation only when the work
                    // runs.
                    case QueueItemType.EditMessage x: work = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new EditMessageThunk(x.Item1)); break;
                    // Any other case, ForwardMessagesWithText among them, becomes an Error here.
                    default: work = Ret(BytesResult.NewError(new ArgumentException("Not a single request"))); break;
                }
                // The whole work is wrapped once in TryWithBytesContinuation.
                return AsyncPrimitives.MakeAsync(new TryWithBytesContinuation(work));
            }
        }

        /// <summary>An edit: its new media (if it is a file) is uploaded first.</summary>
        internal sealed partial class EditMessageThunk
        {
            public override FSharpAsync<BytesResult> Invoke(Unit _)
            {
                // The cancellation registered under the edited message's id, if any.
                var entry = ConcurrentDictionary.tryFind((long)EditMessage.Id, QueuesCommon.messageCts);
                // The edit is sent as it is when it has no media, when its media is not a file to
                // upload, or when no cancellation is registered for its id.
                if (EditMessage.Media == null || !QueuesCommon.isUploadingRequired(QueueItemType.NewEditMessage(EditMessage, null)) || entry == null)
                    return Ret(BytesResult.NewOk(EditMessage.toBytes()));
                var cts = entry.Value.Item2;
                var media = EditMessage.Media.Value;
                // The media goes through compressMedia with the edit's id and cancellation, then
                // EditMessageAsyncFunc continues with it.
                return AsyncPrimitives.MakeAsync(new BindOptionalMediaContinuation(VideoCompressionQueue.compressMedia(media, EditMessage.Id, cts),
                    new EditMessageAsyncFunc(EditMessage, media, cts)));
            }
        }

        internal sealed partial class EditMediaContinuation
        {
            /// <summary>
            /// The edit request with its media replaced by the uploaded one, serialized.
            /// </summary>
            public override FSharpAsync<BytesResult> Invoke(InputMedia uploaded) =>
                Ret(BytesResult.NewOk((EditRequest with { Media = FSharpOption<InputMedia>.Some(uploaded) }).toBytes()));
        }

        internal sealed partial class SendMediaCompletion
        {
            /// <summary>
            /// The request with its media replaced by uploadedMedia, serialized.
            /// </summary>
            public override FSharpAsync<BytesResult> Invoke(Unit _) =>
                Ret(BytesResult.NewOk((Request with { Media = uploadedMedia }).toBytes()));
        }

        /// <summary>An album: the media uploaded (cancelled ones left out) go in one request.</summary>
        internal static FSharpAsync<BytesResult> SendMultiMedia(Messages_SendMultiMedia m, IEnumerable<SingleMediaResult> results, Unit _)
        {
            // Failed or cancelled items are left out. For example, with three items and one Error,
            // two go in the request; if all three fail, the result is OperationCanceledException.
            var uploaded = results.Where(r => r.IsOk).Select(r => r.ResultValue).ToArray();
            return Ret(uploaded.Length == 0
                ? BytesResult.NewError(new OperationCanceledException())
                : BytesResult.NewOk((m with { MultiMedia = uploaded }).toBytes()));
        }

        /// <summary>Uploads the file of an uploaded photo/document (found by its temporary id); other media are sent as they are.</summary>
        internal sealed class TemporaryMediaUploader : FSharpFunc<Unit, FSharpAsync<InputMedia>>
        {
            readonly long temporaryId; readonly InputMedia media; readonly CancellationTokenSource cts;
            internal TemporaryMediaUploader(long temporaryId, InputMedia media, CancellationTokenSource cts) { this.temporaryId = temporaryId; this.media = media; this.cts = cts; }
            public override FSharpAsync<InputMedia> Invoke(Unit _)
            {
                // toMedia puts the uploaded file back into the same kind of media.
                FSharpFunc<InputFile, InputMedia> toMedia = media switch
                {
                    InputMedia.InputMediaUploadedPhoto p => new InputFileToPhotoMedia(p.Item),
                    InputMedia.InputMediaUploadedDocument d => new DocumentUploadMapper(d.Item),
                    _ => null,
                };
                // Media that is not an uploaded photo or document is returned unchanged, without
                // looking up a file link.
                if (toMedia == null) return Ret(media);
                // The file link stored under the temporary id is uploaded, and the resulting file
                // is mapped into the photo or document.
                return Then(FileLinkStore.getFileLinkByTemporaryIdAsync(temporaryId), link =>
                    global::Async.map(toMedia, uploadInputFileAsync(link, temporaryId, cts)));
            }
        }

        internal sealed partial class DocumentUploadMapper
        {
            /// <summary>
            /// The document with its file replaced by the uploaded one; its other fields are kept.
            /// </summary>
            public override InputMedia Invoke(InputFile file) => InputMedia.NewInputMediaUploadedDocument(doc with { File = file });
        }

        internal sealed partial class ReleaseTempFileAfterUpload
        {
            public InputSingleMedia x;
            internal ReleaseTempFileAfterUpload(InputSingleMedia x) { this.x = x; }
        }

        internal sealed class OkMediaResultFactory : FSharpFunc<Unit, FSharpAsync<MediaResult>>
        {
            readonly InputMedia media;
            internal OkMediaResultFactory(InputMedia media) { this.media = media; }
            /// <summary>
            /// Wraps the media as Ok, unchanged.
            /// </summary>
            public override FSharpAsync<MediaResult> Invoke(Unit _) => Ret(MediaResult.NewOk(media));
        }

        internal sealed class BindAsyncComputation : FSharpFunc<AsyncActivation<MediaResult>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> computation; readonly FSharpFunc<Unit, FSharpAsync<MediaResult>> binder;
            internal BindAsyncComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<MediaResult>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs computation in ctxt, then continues with binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<MediaResult> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class CleanupMissingMediaFlow : FSharpFunc<AsyncActivation<MediaResult>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> computation; readonly FSharpFunc<Unit, FSharpAsync<MediaResult>> binder;
            internal CleanupMissingMediaFlow(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<MediaResult>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs computation in ctxt, then continues with binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<MediaResult> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class CancelledMediaResult : FSharpFunc<Unit, FSharpAsync<MediaResult>>
        {
            /// <summary>
            /// Reports the media as cancelled.
            /// </summary>
            public override FSharpAsync<MediaResult> Invoke(Unit _) => Ret(MediaResult.NewError(new OperationCanceledException()));
        }

        internal sealed class SingleMediaUploadThunk : FSharpFunc<Unit, FSharpAsync<InputMedia>>
        {
            readonly InputSingleMedia x; readonly CancellationTokenSource cts; readonly FSharpOption<InputMedia> compressed;
            internal SingleMediaUploadThunk(InputSingleMedia x, CancellationTokenSource cts, FSharpOption<InputMedia> compressed) { this.x = x; this.cts = cts; this.compressed = compressed; }
            /// <summary>
            /// Uploads the compressed media when there is one, otherwise the item's own media.
            /// </summary>
            public override FSharpAsync<InputMedia> Invoke(Unit _) => uploadMediaAsync(x.RandomId, compressed == null ? x.Media : compressed.Value, cts);
        }
    }
}

