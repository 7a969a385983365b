/*
 * Reads a peer's stored history one page at a time and fetches messages by id, with each step
 * written as an F# async closure chained through Then and Value. A page request first looks up the
 * batch that holds the offset id and falls back to the peer's current batch. It then reads a page
 * from that batch with the query from getLoadLocalQuery and sorts the page by id. The count
 * workflow wraps that page with its length. A lookup by ids reads storage, works out which ids
 * were not found, and asks the server for only those when a client is given. The server messages
 * are stored before they are appended to the stored ones.
 */
namespace Messenger.Storage
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using MtProto.Api.Scheme.Common;
    using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
    using DialogMessageModule = Messenger.Shared.SystemTypes.DialogMessageModule;
    using Direction = Messenger.Shared.SystemTypes.Direction;
    using Message = MtProto.Api.Scheme.Common.Message;
    using MtProtoClient = MtProto.Client.Client.MtProtoClient;
    using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
    using RequestError = MtProto.Client.Client.RequestError;
    using StoredMessage = Messenger.Shared.Storage.Message;
    using LoadedMessages = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.SystemTypes.DialogMessage>, long>;
    using BatchPage = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.SystemTypes.DialogMessage>, System.Tuple<long, long>>;

    /// <summary>
    /// The local and server reads of a peer's history: a page is read from the batch (a run of
    /// messages known to follow each other) that holds the offset; messages by id come from
    /// storage first and from the server for the ids storage lacks.
    /// </summary>
    public static partial class MessageStorage
    {
        /// <summary>
        /// Binds first to next through the default F# async builder, so next runs only after first
        /// has produced its value. An exception in first skips next and goes to the caller's
        /// handler.
        /// </summary>
        static FSharpAsync<B> Then<A, B>(FSharpAsync<A> first, Func<A, FSharpAsync<B>> next) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(first, FuncConvert.FromFunc(next));

        /// <summary>
        /// Returns an already known value as a finished async, so a branch can answer without
        /// touching storage.
        /// </summary>
        static FSharpAsync<T> Value<T>(T value) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(value);

        internal sealed partial class MessageToDialogFunction
        {
            /// <summary>
            /// Converts one API message into the app's DialogMessage through
            /// DialogMessageModule.map.
            /// </summary>
            public override DialogMessage Invoke(Message msg) => DialogMessageModule.map(msg);
        }

        internal sealed partial class LogPartialApplication
        {
            /// <summary>
            /// Applies Handler to the first argument only and returns the function that still waits
            /// for the string, in the way a curried F# call does.
            /// </summary>
            public override FSharpFunc<string, Unit> Invoke(long value) => Handler.Invoke(value);
        }

        /// <summary>Backward paging continues from the oldest id.</summary>
        internal sealed partial class LongSequenceSelector
        {
            /// <summary>
            /// Min throws on an empty sequence, so the caller must pass at least one id.
            /// </summary>
            public override long Invoke(IEnumerable<long> ids) => ids.Min();
        }

        /// <summary>Forward paging continues from the newest id.</summary>
        internal sealed partial class LongSequenceReducer
        {
            /// <summary>
            /// Like the backward selector, this needs at least one id, because Max throws on an
            /// empty sequence.
            /// </summary>
            public override long Invoke(IEnumerable<long> ids) => ids.Max();
        }

        internal sealed partial class LogLoadedMessages2
        {
            public PeerInfo peer;
            public Stopwatch watch;
            internal LogLoadedMessages2(PeerInfo peer, Stopwatch watch) { this.peer = peer; this.watch = watch; }
        }

        /// <summary>
        /// Supplies only the count to the wrapped curried logger and returns the function that
        /// still takes the two longs. It adds nothing besides holding the logger.
        /// </summary>
        internal sealed class GotMessagesLogClosure : FSharpFunc<int, FSharpFunc<long, FSharpFunc<long, Unit>>>
        {
            readonly FSharpFunc<int, FSharpFunc<long, FSharpFunc<long, Unit>>> log;
            internal GotMessagesLogClosure(FSharpFunc<int, FSharpFunc<long, FSharpFunc<long, Unit>>> log) { this.log = log; }
            public override FSharpFunc<long, FSharpFunc<long, Unit>> Invoke(int count) => log.Invoke(count);
        }

        /// <summary>
        /// Same pattern as the count closure: it fixes the first long and leaves the second long
        /// and the direction to be supplied later.
        /// </summary>
        internal sealed class GettingMessagesLogClosure : FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>>
        {
            readonly FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>> log;
            internal GettingMessagesLogClosure(FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>> log) { this.log = log; }
            public override FSharpFunc<long, FSharpFunc<Direction, Unit>> Invoke(long peer) => log.Invoke(peer);
        }

        /// <summary>
        /// Fixes the peer for a five-argument curried logger and returns the function that takes
        /// the remaining four.
        /// </summary>
        internal sealed class LoadAsyncLogClosure : FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<FSharpOption<long>, Unit>>>>>
        {
            readonly FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<FSharpOption<long>, Unit>>>>> log;
            internal LoadAsyncLogClosure(FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<FSharpOption<long>, Unit>>>>> log) { this.log = log; }
            public override FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<FSharpOption<long>, Unit>>>> Invoke(long peer) => log.Invoke(peer);
        }

        /// <summary>
        /// Completes the async activation with a result fixed at construction, which is the
        /// hand-written form of returning a value from an async.
        /// </summary>
        internal sealed class ReturnLoadedMessages : FSharpFunc<AsyncActivation<LoadedMessages>, AsyncReturn>
        {
            readonly LoadedMessages result;
            internal ReturnLoadedMessages(LoadedMessages result) { this.result = result; }
            public override AsyncReturn Invoke(AsyncActivation<LoadedMessages> ctxt) => ctxt.OnSuccess(result);
        }

        /// <summary>(page, (batch id, offset)): the page of the batch holding offsetId (the peer's current batch when none does).</summary>
        internal sealed class LocalBatchLoadWorkflow : FSharpFunc<Unit, FSharpAsync<BatchPage>>
        {
            readonly PeerInfo peer;
            readonly long offsetId;
            readonly int loadSize;
            readonly Direction direction;

            internal LocalBatchLoadWorkflow(PeerInfo peer, long offsetId, int loadSize, Direction direction)
            {
                this.peer = peer;
                this.offsetId = offsetId;
                this.loadSize = loadSize;
                this.direction = direction;
            }

            /// <summary>
            /// Three steps run in order: find the batch of offsetId, else take the peer's current
            /// batch (Item2 of that pair is the batch id), then read the page. Example: offset 500
            /// is in no batch and the current batch is (x, 7), so batch 7 is read, giving (page,
            /// (7, 500)).
            /// </summary>
            public override FSharpAsync<BatchPage> Invoke(Unit _) =>
                Then(StoredMessage.Batch.getBatchId(peer.Id, offsetId), (FSharpOption<long> batchOfOffset) =>
                    Then(batchOfOffset != null
                            ? Value(FSharpOption<long>.Some(batchOfOffset.Value))
                            : Then(StoredMessage.Batch.getCurrentBatchForPeer(peer.Id), (FSharpOption<Tuple<long, long>> current) =>
                                Value(current == null ? null : FSharpOption<long>.Some(current.Value.Item2))),
                        (FSharpOption<long> batch) =>
                        {
                            // With neither a batch for the offset nor a current batch, nothing is
                            // read. Batch id 0 and an empty page mark that case, and the offset is
                            // passed back unchanged.
                            if (batch == null)
                                return Value(Tuple.Create(FSharpList<DialogMessage>.Empty, Tuple.Create(0L, offsetId)));
                            // Whatever order storage returns, the page is re-sorted ascending by
                            // id, so backward and forward pages both run oldest to newest.
                            return Then(StoredMessage.getByBatchId(peer.Id, batch.Value, getLoadLocalQuery(offsetId, loadSize, direction)), (FSharpList<DialogMessage> page) =>
                                Value(Tuple.Create(ListModule.OfSeq(page.OrderBy(m => m.Id)), Tuple.Create(batch.Value, offsetId))));
                        }));
        }

        internal sealed class BatchToMessagesMapper : FSharpFunc<BatchPage, FSharpList<DialogMessage>>
        {
            /// <summary>
            /// Keeps the page and drops the (batch id, offset) pair.
            /// </summary>
            public override FSharpList<DialogMessage> Invoke(BatchPage page) => page.Item1;
        }

        /// <summary>A local page with the number of messages it holds.</summary>
        internal sealed class LocalWithTotalCountWorkflow : FSharpFunc<Unit, FSharpAsync<LoadedMessages>>
        {
            readonly PeerInfo peer;
            readonly long offsetId;
            readonly int loadSize;
            readonly Direction direction;

            internal LocalWithTotalCountWorkflow(PeerInfo peer, long offsetId, int loadSize, Direction direction)
            {
                this.peer = peer;
                this.offsetId = offsetId;
                this.loadSize = loadSize;
                this.direction = direction;
            }

            /// <summary>
            /// The reported count is the length of this page only, not of the peer's whole history.
            /// For example, a 20-message page gives (page, 20), and an empty result gives (empty,
            /// 0).
            /// </summary>
            public override FSharpAsync<LoadedMessages> Invoke(Unit _) =>
                Then(loadLocalWithBatchId(peer, offsetId, loadSize, direction), (BatchPage page) =>
                    Value(Tuple.Create(page.Item1, (long)page.Item1.Length)));
        }

        /// <summary>(the stored messages of the ids, the ids storage does not have).</summary>
        internal sealed class LocalIdsLoadWorkflow : FSharpFunc<Unit, FSharpAsync<Tuple<FSharpList<DialogMessage>, FSharpSet<long>>>>
        {
            readonly long peer;
            readonly FSharpSet<long> ids;
            internal LocalIdsLoadWorkflow(long peer, FSharpSet<long> ids) { this.peer = peer; this.ids = ids; }

            /// <summary>
            /// The missing set is the requested ids minus the ids storage returned. Example: ids
            /// {1, 2, 3} with messages 1 and 3 stored gives (those two, {2}). Because the input is
            /// a set, duplicate ids are already merged.
            /// </summary>
            public override FSharpAsync<Tuple<FSharpList<DialogMessage>, FSharpSet<long>>> Invoke(Unit _) =>
                Then(StoredMessage.getByIdsAsync(peer, ids), (FSharpList<DialogMessage> found) =>
                    Value(Tuple.Create(found, SetModule.Difference(ids, SetModule.OfSeq(found.Select(m => m.Id))))));
        }

        /// <summary>Messages by id from the server (stored as they come).</summary>
        internal sealed class ServerIdsLoadWorkflow : FSharpFunc<Unit, FSharpAsync<IEnumerable<DialogMessage>>>
        {
            readonly IEnumerable<long> ids;
            readonly MtProtoClient client;
            internal ServerIdsLoadWorkflow(IEnumerable<long> ids, MtProtoClient client) { this.ids = ids; this.client = client; }

            public override FSharpAsync<IEnumerable<DialogMessage>> Invoke(Unit _)
            {
                // Builds one InputMessageID request entry per id, casting each id to int.
                InputMessage[] request = ids.Select(id => InputMessage.NewInputMessageID(new InputMessageID((int)id))).ToArray();
                return Then(global::MtProto.Client.Client.Request.executeAsync(client, global::MtProto.Client.Api.Messages.getMessages(request)),
                    (FSharpResult<MtProto.Api.Scheme.Messages.Messages, RequestError> result) =>
                    {
                        // A failed request gives an empty sequence rather than an exception, so
                        // the caller still returns the stored messages.
                        if (result.IsError)
                            return Value(Enumerable.Empty<DialogMessage>());
                        MtProto.Api.Scheme.Messages.Messages messages = result.ResultValue;
                        // Each of the three answer shapes carries the message array in its own
                        // record. Any other shape yields no messages.
                        Message[] list = messages is MtProto.Api.Scheme.Messages.Messages.MessagesEntry entry ? entry.Item.Messages
                            : messages is MtProto.Api.Scheme.Messages.Messages.MessagesSlice slice ? slice.Item.Messages
                            : messages is MtProto.Api.Scheme.Messages.Messages.ChannelMessages channel ? channel.Item.Messages
                            : new Message[0];
                        // Empty placeholders are dropped before mapping. ToList fixes the result
                        // so the same list is both stored and returned without running map twice.
                        List<DialogMessage> mapped = map(list.Where(m => !m.IsMessageEmpty)).ToList();
                        // The fetched messages are stored before being returned, so a later lookup
                        // of the same ids finds them in storage.
                        return Then(StoredMessage.storeNoStream(null, mapped), (Unit __) => Value((IEnumerable<DialogMessage>)mapped));
                    });
            }
        }

        /// <summary>Messages by id: stored ones, then (with a client) the rest from the server.</summary>
        internal sealed class ClientIdsLoadWorkflow<a> : FSharpFunc<Unit, FSharpAsync<FSharpList<DialogMessage>>> where a : MtProtoClient
        {
            readonly long peer;
            readonly FSharpSet<long> ids;
            readonly FSharpOption<a> client;

            internal ClientIdsLoadWorkflow(long peer, FSharpSet<long> ids, FSharpOption<a> client)
            {
                this.peer = peer;
                this.ids = ids;
                this.client = client;
            }

            /// <summary>
            /// Storage is always read first, and the server is asked only for the ids left over.
            /// The result puts the stored messages before the server ones and is not re-sorted by
            /// id.
            /// </summary>
            public override FSharpAsync<FSharpList<DialogMessage>> Invoke(Unit _) =>
                Then(loadMessagesByIdsLocalAsync(peer, ids), (Tuple<FSharpList<DialogMessage>, FSharpSet<long>> local) =>
                {
                    // Nothing goes to the server when every id was found or when no client is
                    // given. In both cases the stored messages alone are returned.
                    if (local.Item2.IsEmpty || client == null)
                        return Value(local.Item1);
                    return Then(loadMessagesFromServerByIds(local.Item2, client.Value), (IEnumerable<DialogMessage> fromServer) =>
                        Value(ListModule.OfSeq(local.Item1.Concat(fromServer))));
                });
        }
    }
}
