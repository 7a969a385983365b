/*
 * Processes server differences as F# async computations built from FSharpFunc subclasses.
 * ProcessChanges starts processChanges on a list of differences as a Task. Users and chats are
 * collected into dictionaries keyed by id. Messages, grouped by peer, are stored into each peer's
 * batch, and other updates pass through Update.applyDifferenceUpdate, which skips new-message
 * updates. The unread counts of the peers that got messages are counted again, and refreshAllData
 * is published. The Bind, Chain and Return classes are the pieces that sequence one async after
 * another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Common = MtProto.Api.Scheme.Common;
using Difference = MtProto.Api.Scheme.Updates.Difference;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using UnitAsync = Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>;
using UnitAsyncFunc = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>;
using AsyncStep = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>;

namespace Messenger
{
    /// <summary>
    /// What a difference brings after a gap or a reconnect: its messages are stored by peer, its
    /// other updates are handled like pushed ones, the unread counts are counted again, and the
    /// pages reload (refreshAllData).
    /// </summary>
    public static partial class Differences
    {
        /// <summary>
        /// Starts the F# async right away as a Task with default options and no cancellation token;
        /// isGapFilling is passed through unchanged.
        /// </summary>
        static Task ProcessChanges(List<Difference> diffs, bool isGapFilling) =>
            FSharpAsync.StartAsTask(processChanges(diffs, isGapFilling), null, null);

        /// <summary>
        /// Only UserEntry cases are kept, keyed by their id. A later user with the same id replaces
        /// the earlier one, and other User cases are ignored.
        /// </summary>
        internal static void processTLUsers(Dictionary<int, Common.User> users, IEnumerable<Common.User> items)
        {
            foreach (Common.User user in items)
                if (user is Common.User.UserEntry entry)
                    users[entry.Item.Id] = user;
        }

        /// <summary>
        /// ChatEntry and Channel share one dictionary keyed by id, so whichever comes last for an
        /// id wins. Other Chat cases are ignored.
        /// </summary>
        internal static void processTLChats(Dictionary<int, Common.Chat> chats, IEnumerable<Common.Chat> items)
        {
            foreach (Common.Chat chat in items)
            {
                if (chat is Common.Chat.ChatEntry entry)
                    chats[entry.Item.Id] = chat;
                else if (chat is Common.Chat.Channel channel)
                    chats[channel.Item.Id] = chat;
            }
        }

        /// <summary>
        /// Delays the Collect call until the async is run. If Collect's task faults, reading
        /// t.Result in the continuation rethrows, so the awaited async fails as well.
        /// </summary>
        internal sealed class DifferenceCollector2 : FSharpFunc<Unit, FSharpAsync<Tuple<List<Difference>, Tuple<int, int>>>>
        {
            readonly FSharpOption<int> count;
            readonly MtProtoClient client;
            readonly int pts;
            readonly int date;
            readonly List<Difference> diffs;

            internal DifferenceCollector2(FSharpOption<int> count, MtProtoClient client, int pts, int date, List<Difference> diffs)
            {
                this.count = count;
                this.client = client;
                this.pts = pts;
                this.date = date;
                this.diffs = diffs;
            }

            public override FSharpAsync<Tuple<List<Difference>, Tuple<int, int>>> Invoke(Unit _) =>
                FSharpAsync.AwaitTask(Collect(count, client, pts, date, diffs).ContinueWith(t =>
                    Tuple.Create(t.Result.Item1, Tuple.Create(t.Result.Item2.Item1, t.Result.Item2.Item2))));
        }

        /// <summary>Loads what changed since the stored pts (after a reconnect or at start).</summary>
        internal sealed class LoadDifferencesStep : UnitAsyncFunc
        {
            readonly FSharpOption<FSharpFunc<FirstLoad.LoadingState, Unit>> updateState;
            readonly MtProtoClient client;

            internal LoadDifferencesStep(FSharpOption<FSharpFunc<FirstLoad.LoadingState, Unit>> updateState, MtProtoClient client)
            {
                this.updateState = updateState;
                this.client = client;
            }

            /// <summary>
            /// Each invocation awaits LoadDifferences with no count, against the client captured at
            /// construction.
            /// </summary>
            public override UnitAsync Invoke(Unit _) => FSharpAsync.AwaitTask(LoadDifferences((FSharpOption<int>)null, client));
        }

        internal sealed class FillUpdatesGapStep : UnitAsyncFunc
        {
            readonly int count;
            internal FillUpdatesGapStep(int count) { this.count = count; }
            /// <summary>
            /// Messenger.Shared.Client.current is read at invocation time, not at construction.
            /// </summary>
            public override UnitAsync Invoke(Unit _) => FSharpAsync.AwaitTask(LoadDifferences((FSharpOption<int>)null, Messenger.Shared.Client.current));
        }

        internal sealed partial class PendingUpdatesBatch
        {
            public IEnumerable<Common.Update> updates;
            public IEnumerable<long> peers;

            internal PendingUpdatesBatch(IEnumerable<Common.Update> updates, IEnumerable<long> peers)
            {
                this.updates = updates;
                this.peers = peers;
            }
        }

        /// <summary>One of the difference's other updates, handled as if it had been pushed.</summary>
        internal sealed class ApplyUpdateDifferences : FSharpFunc<Common.Update, UnitAsync>
        {
            readonly Dictionary<long, long> peerPts;
            internal ApplyUpdateDifferences(Dictionary<long, long> peerPts) { this.peerPts = peerPts; }
            /// <summary>
            /// Each update goes through applyDifferenceUpdate, which skips new messages and hands
            /// everything else to handle.
            /// </summary>
            public override UnitAsync Invoke(Common.Update update) => Update.applyDifferenceUpdate(update);
        }

        internal sealed class BindUnitAsync : AsyncStep
        {
            readonly UnitAsync computation;
            readonly UnitAsyncFunc binder;
            internal BindUnitAsync(UnitAsync computation, UnitAsyncFunc binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs computation, then the async that binder returns, in the same activation, so
            /// errors and cancellation in either one end the chain.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// The same bind, for a computation that yields a map from peer id to a pair of longs, such
        /// as the batches SaveMessagesByPeerAsync takes.
        /// </summary>
        internal sealed class BindPeerMapAsync : AsyncStep
        {
            readonly FSharpAsync<FSharpMap<long, Tuple<long, long>>> computation;
            readonly FSharpFunc<FSharpMap<long, Tuple<long, long>>, UnitAsync> binder;
            internal BindPeerMapAsync(FSharpAsync<FSharpMap<long, Tuple<long, long>>> computation, FSharpFunc<FSharpMap<long, Tuple<long, long>>, UnitAsync> binder) { this.computation = computation; this.binder = binder; }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class ChainAsyncParts : AsyncStep
        {
            readonly UnitAsync computation;
            readonly UnitAsyncFunc part2;
            internal ChainAsyncParts(UnitAsync computation, UnitAsyncFunc part2) { this.computation = computation; this.part2 = part2; }
            /// <summary>
            /// Runs part2 after computation completes, in the same way as BindUnitAsync.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, part2);
        }

        internal sealed class DelayedZeroAsync : UnitAsyncFunc
        {
            /// <summary>
            /// Completes with unit without doing anything.
            /// </summary>
            public override UnitAsync Invoke(Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal sealed class ReturnSecondComputation : UnitAsyncFunc
        {
            readonly UnitAsync computation2;
            internal ReturnSecondComputation(UnitAsync computation2) { this.computation2 = computation2; }
            /// <summary>
            /// Ignores its argument and returns computation2 without starting it; the bind that
            /// calls it runs it.
            /// </summary>
            public override UnitAsync Invoke(Unit _) => computation2;
        }

        /// <summary>The unread counts of the peers with new messages are counted again; then the pages reload.</summary>
        internal sealed class UpdateUnreadCountsIfAny : UnitAsyncFunc
        {
            readonly IEnumerable<long> peers;
            internal UpdateUnreadCountsIfAny(IEnumerable<long> peers) { this.peers = peers; }

            public override UnitAsync Invoke(Unit _)
            {
                // The peers are collected once, so the emptiness check and the recount see the
                // same ids even when the sequence is lazy.
                List<long> ids = peers.ToList();
                // With no peers there is nothing to recount, and Zero completes at once.
                UnitAsync count = ids.Count == 0 ? ExtraTopLevelOperators.DefaultAsyncBuilder.Zero() : Messenger.Shared.Storage.PeerInfo.updateUnreadCountAsync(ids);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(count, FuncConvert.FromFunc((Unit __) =>
                {
                    // The pages reload only when some peer got messages. A difference with none
                    // leaves them as they are.
                    if (ids.Count > 0)
                        refreshAllData.Pub(null);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }));
            }
        }

        /// <summary>The messages of each peer go into the peer's current batch (a new one when it has none).</summary>
        internal sealed class SaveMessagesByPeerAsync : FSharpFunc<FSharpMap<long, Tuple<long, long>>, UnitAsync>
        {
            readonly IEnumerable<DialogMessage> messages;
            readonly IEnumerable<Tuple<long, IEnumerable<DialogMessage>>> grouped;

            internal SaveMessagesByPeerAsync(IEnumerable<DialogMessage> messages, IEnumerable<Tuple<long, IEnumerable<DialogMessage>>> grouped)
            {
                this.messages = messages;
                this.grouped = grouped;
            }

            public override UnitAsync Invoke(FSharpMap<long, Tuple<long, long>> batches)
            {
                // Each peer group looks up its batch by peer id. When there is one, the tuple's
                // second item is passed as the batch id; otherwise None is passed. For example,
                // with batches {42 → (a, 7)}, the messages of peer 42 are stored with Some 7.
                IEnumerable<UnitAsync> stores = grouped.Select(group =>
                {
                    FSharpOption<Tuple<long, long>> batch = batches.TryFind(group.Item1);
                    return Messenger.Shared.Storage.Message.storeWithBatchAsync(batch == null ? null : FSharpOption<long>.Some(batch.Value.Item2), group.Item2.ToList());
                }).ToList();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.For(stores, FuncConvert.FromFunc((UnitAsync store) => store));
            }
        }

        internal sealed partial class OptionalIntHandler
        {
            internal OptionalIntHandler(FSharpFunc<FSharpOption<int>, FSharpFunc<int, Unit>> handler) { Handler = handler; }
            /// <summary>
            /// Passes the optional int straight to Handler and returns the function Handler gives
            /// back.
            /// </summary>
            public override FSharpFunc<int, Unit> Invoke(FSharpOption<int> value) => Handler.Invoke(value);
        }
    }

    public static partial class Update
    {
        /// <summary>An update a difference brought (not a new message: those are stored with the difference).</summary>
        internal static FSharpAsync<Unit> applyDifferenceUpdate(MtProto.Api.Scheme.Common.Update update) =>
            update is MtProto.Api.Scheme.Common.Update.UpdateNewMessage ? ExtraTopLevelOperators.DefaultAsyncBuilder.Zero() : handle(update);
    }
}
