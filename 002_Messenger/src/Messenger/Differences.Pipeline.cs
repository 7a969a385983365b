/*
 * Turns one server difference (messages, users, chats and updates) into storage writes by chaining
 * F# async computations built from hand-written closure classes. DiffPipeline converts the raw
 * entities, stores channels and asks storage which message peers already exist.
 * EntityDiffProcessor then stores the missing peers, and MessageDiffProcessor stores the messages.
 * After that, PendingUpdatesBatch applies the updates and refreshes unread counts, and chats that
 * were left are removed last. Each stage is bound to the previous one, so it starts only after
 * that one completes, and both Parallel calls use a maximum degree of 1. ProfilingStopper and its
 * helpers log the elapsed time under the name "Process diffs".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Shared.SystemTypes;
using Common = MtProto.Api.Scheme.Common;
using Storage = Messenger.Shared.Storage;
using UnitAsync = Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>;
using UnitAsyncFunc = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>;
using AsyncStep = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>;

namespace Messenger
{
    /// Contains functions to process diffs from the server
    public static partial class Differences
    {
        /// Applies pending updates one at a time, then refreshes unread counts of the peers
        internal sealed partial class PendingUpdatesBatch : UnitAsyncFunc
        {
            /// <summary>
            /// Builds the computation without running it: the update step, or an empty step, is
            /// followed by the unread-count refresh, which is added even when there are no updates.
            /// </summary>
            public override UnitAsync Invoke(Unit unitVar)
            {
                UnitAsync updatesApplied;
                if (!SeqModule.IsEmpty(updates))
                {
                    // One dictionary is shared by every ApplyUpdateDifferences call of this batch,
                    // so per-peer values written while applying one update are visible to the
                    // later ones.
                    var peerPts = new Dictionary<long, long>();
                    IEnumerable<UnitAsync> applyUpdates = SeqModule.Map<Common.Update, UnitAsync>(new ApplyUpdateDifferences(peerPts), updates);
                    // A maximum degree of 1 makes Parallel start the update computations one at a
                    // time, so the shared dictionary is never touched by two at once; Ignore drops
                    // the resulting array of units.
                    UnitAsync applied = FSharpAsync.Ignore(FSharpAsync.Parallel(applyUpdates, FSharpOption<int>.Some(1)));
                    updatesApplied = AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(applied, new DelayedZeroAsync()));
                }
                else
                {
                    updatesApplied = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // Delay defers creating the unread-count work until the chain reaches it, so it
                // runs after the updates have been applied.
                UnitAsync unreadCounts = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new UpdateUnreadCountsIfAny(peers));
                // ChainAsyncParts runs updatesApplied first, and ReturnSecondComputation then
                // supplies unreadCounts as the next step.
                return AsyncPrimitives.MakeAsync<Unit>(new ChainAsyncParts(updatesApplied, new ReturnSecondComputation(unreadCounts)));
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns the same prebuilt computation on every call,
        /// letting an already built computation act as the binder of a Bind.
        /// </summary>
        internal sealed class ComputationWrapper : UnitAsyncFunc
        {
            public UnitAsync computation2;

            internal ComputationWrapper(UnitAsync computation2)
            {
                this.computation2 = computation2;
            }

            public override UnitAsync Invoke(Unit unitVar)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 in the given activation and, when it succeeds, passes its unit result
        /// to part2 and continues with the computation part2 returns.
        /// </summary>
        internal sealed class BindComputation : AsyncStep
        {
            public UnitAsync computation1;
            public UnitAsyncFunc part2;

            internal BindComputation(UnitAsync computation1, UnitAsyncFunc part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// Stores messages from diffs, then applies pending updates
        internal sealed class MessageDiffProcessor : UnitAsyncFunc
        {
            public IEnumerable<Common.Update> updates;
            public bool isGapFilling;
            public IEnumerable<DialogMessage> messages;
            public IEnumerable<long> peers;

            internal MessageDiffProcessor(IEnumerable<Common.Update> updates, bool isGapFilling, IEnumerable<DialogMessage> messages, IEnumerable<long> peers)
            {
                this.updates = updates;
                this.isGapFilling = isGapFilling;
                this.messages = messages;
                this.peers = peers;
            }

            /// <summary>
            /// Picks one of three storage paths for the messages, then always chains the pending
            /// updates after the storage step, whichever path was taken.
            /// </summary>
            public override UnitAsync Invoke(Unit unitVar)
            {
                UnitAsync messagesStored;
                // With no messages nothing is stored, but the pending updates and the left-chat
                // removals are still chained below.
                if (SeqModule.IsEmpty(messages))
                {
                    messagesStored = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else if (isGapFilling)
                {
                    // during gap filling, we need to just store messages, consider there is no existing messages as we tried
                    // to delete gap at the beggining
                    UnitAsync store = Messenger.Shared.Storage.Message.storeAsync(messages);
                    // In gap filling the messages are written directly, without reading the
                    // current per-peer batches first.
                    messagesStored = AsyncPrimitives.MakeAsync<Unit>(new AsyncBindContinuation(store, new UnitAsyncFactory()));
                }
                else
                {
                    // here we need to get biggest pts container for each of the peers, and determine if there is a gap or not.
                    // if container is not in db, groupby by peer id in order to add new record about peer current pts container
                    // and current pts value
                    IEnumerable<Tuple<long, IEnumerable<DialogMessage>>> grouped = SeqModule.GroupBy<DialogMessage, long>(new DialogMessagePeerKeySelector(), messages);
                    // Reads, for the distinct peers, a map keyed by peer id whose values are pairs
                    // of longs; SaveMessagesByPeerAsync receives this map together with the
                    // messages grouped by peer.
                    FSharpAsync<FSharpMap<long, Tuple<long, long>>> messagesContainers = Messenger.Shared.Storage.Message.Batch.getCurrentBatchesForPeers(peers);
                    FSharpFunc<FSharpMap<long, Tuple<long, long>>, UnitAsync> saveMessages = new SaveMessagesByPeerAsync(messages, grouped);
                    messagesStored = AsyncPrimitives.MakeAsync<Unit>(new BindPeerMapAsync(messagesContainers, saveMessages));
                }

                // Delay keeps PendingUpdatesBatch from building its computation until the message
                // storage step has finished.
                UnitAsync pendingUpdates = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PendingUpdatesBatch(updates, peers));
                // Groups we left go from the chats list.
                foreach (long left in messages.Where(Update.leavesChat).Select(m => m.Peer).Distinct().ToList())
                    pendingUpdates = ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(pendingUpdates, FuncConvert.FromFunc((Unit _) => Messenger.Shared.Storage.PeerInfo.removeAsync.Invoke(left)));
                // The left-chat removals were bound after the pending updates, so they run after
                // the updates and the unread counts; their peer list was materialized with ToList
                // during this call, and Distinct means each such peer is removed once. Message
                // storage runs first, then this whole chain.
                return AsyncPrimitives.MakeAsync<Unit>(new BindComputation(messagesStored, new ComputationWrapper(pendingUpdates)));
            }
        }

        /// <summary>
        /// Runs computation and, when it succeeds, continues with the computation that binder
        /// returns for its unit result.
        /// </summary>
        internal sealed class ChainedComputation : AsyncStep
        {
            public UnitAsync computation;
            public UnitAsyncFunc binder;

            internal ChainedComputation(UnitAsync computation, UnitAsyncFunc binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// Stores chats and users of peers that are not in the database yet, then processes the messages
        internal sealed class EntityDiffProcessor : FSharpFunc<FSharpSet<long>, UnitAsync>
        {
            public IEnumerable<Common.Update> updates;
            public bool isGapFilling;
            public IEnumerable<DialogMessage> messages;
            public IEnumerable<Common.ChatEntry> chats;
            public IEnumerable<Common.UserEntry> users;
            public IEnumerable<long> peers;

            internal EntityDiffProcessor(IEnumerable<Common.Update> updates, bool isGapFilling, IEnumerable<DialogMessage> messages, IEnumerable<Common.ChatEntry> chats, IEnumerable<Common.UserEntry> users, IEnumerable<long> peers)
            {
                this.updates = updates;
                this.isGapFilling = isGapFilling;
                this.messages = messages;
                this.chats = chats;
                this.users = users;
                this.peers = peers;
            }

            /// <summary>
            /// Receives the set of peers already in storage, stores chat and user data only for
            /// message peers outside that set, and then hands off to MessageDiffProcessor.
            /// </summary>
            public override UnitAsync Invoke(FSharpSet<long> existingPeers)
            {
                // Choose keeps the peer of each message whose peer is not in existingPeers, in
                // message order and once per matching message.
                FSharpList<long> peersNotInDb = SeqModule.ToList(SeqModule.Choose<DialogMessage, long>(new PeerNotInSetSelector(existingPeers), messages));

                // maxDegreeOfParallelism is 1 because we have single connection with database and single lambda to process string with queries,
                // but sooner or later we need to create connections pool to speed up database operations and allow higher degree of paralellism
                IEnumerable<UnitAsync> storePeers = new StorePeersSequence(chats, users, peersNotInDb, 0, null);
                // With a maximum degree of 1 the store computations run one after another; Ignore
                // discards the array of units.
                UnitAsync peersStored = FSharpAsync.Ignore(FSharpAsync.Parallel(storePeers, FSharpOption<int>.Some(1)));

                UnitAsyncFunc processMessages = new MessageDiffProcessor(updates, isGapFilling, messages, peers);
                // Message processing is bound after the peer stores, so messages are written only
                // once their peers have been stored.
                return AsyncPrimitives.MakeAsync<Unit>(new ChainedComputation(peersStored, processMessages));
            }
        }

        /// <summary>
        /// Bind step whose first computation yields a set of peer ids; the set is passed to binder,
        /// which returns the rest of the chain.
        /// </summary>
        internal sealed class PeerSetBinder : AsyncStep
        {
            public FSharpAsync<FSharpSet<long>> computation;
            public FSharpFunc<FSharpSet<long>, UnitAsync> binder;

            internal PeerSetBinder(FSharpAsync<FSharpSet<long>> computation, FSharpFunc<FSharpSet<long>, UnitAsync> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// The activation is typed by the final unit result, and the set only flows between
            /// computation and binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpSet<long>>(ctxt, computation, binder);
            }
        }

        /// Process differences (updates)
        internal sealed class DiffPipeline : UnitAsyncFunc
        {
            public IEnumerable<Common.Message> messages;
            public IEnumerable<Common.User> users;
            public IEnumerable<Common.Update> updates;
            public IEnumerable<Common.Chat> chats;
            public bool isGapFilling;

            internal DiffPipeline(IEnumerable<Common.Message> messages, IEnumerable<Common.User> users, IEnumerable<Common.Update> updates, IEnumerable<Common.Chat> chats, bool isGapFilling)
            {
                this.messages = messages;
                this.users = users;
                this.updates = updates;
                this.chats = chats;
                this.isGapFilling = isGapFilling;
            }

            /// <summary>
            /// Prepares the converted entity sequences and starts with the channel store and the
            /// peer-existence query, handing their result to EntityDiffProcessor.
            /// </summary>
            public override UnitAsync Invoke(Unit unitVar)
            {
                // Cache makes the mapping run once even though dialogMessages is enumerated
                // several times later: for peers, for the missing-peer check, for grouping and for
                // the left-chat scan.
                IEnumerable<DialogMessage> dialogMessages = SeqModule.Cache(SeqModule.Map<Common.Message, DialogMessage>(new DialogMessageMapper(), messages));
                // Choose keeps only the chats for which ChatEntryFilter returns Some; the same
                // applies to users and UserEntryConverter on the next line.
                IEnumerable<Common.ChatEntry> chatEntries = SeqModule.Choose<Common.Chat, Common.ChatEntry>(new ChatEntryFilter(), chats);
                IEnumerable<Common.UserEntry> userEntries = SeqModule.Choose<Common.User, Common.UserEntry>(new UserEntryConverter(), users);
                // Distinct is lazy, so the peer ids are recomputed from the cached messages each
                // time this sequence is enumerated.
                IEnumerable<long> peers = SeqModule.Distinct(SeqModule.Map<DialogMessage, long>(new DialogMessagePeerSelector(), dialogMessages));

                // The result feeds EntityDiffProcessor, which stores only the peers missing from
                // this set. Channels, which the filter drops, are stored first (with their peer data).
                FSharpAsync<FSharpSet<long>> existingPeers = ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Messenger.Shared.Storage.Chat.storeAsync(chats.OfType<Common.Chat.Channel>()),
                    FuncConvert.FromFunc((Unit _) => Messenger.Shared.Storage.PeerInfo.getPeersExistInDbByIdsAsync(peers)));
                // The original update sequence and the gap-filling flag travel with the converted
                // sequences through every later stage.
                FSharpFunc<FSharpSet<long>, UnitAsync> processEntities = new EntityDiffProcessor(updates, isGapFilling, dialogMessages, chatEntries, userEntries, peers);
                // Nothing has run yet; the returned async performs the channel store and the
                // existence query when it is started.
                return AsyncPrimitives.MakeAsync<Unit>(new PeerSetBinder(existingPeers, processEntities));
            }
        }

        /// <summary>
        /// Adapts an F# function of one double to a named closure class and forwards the elapsed
        /// value to it unchanged.
        /// </summary>
        internal sealed class ElapsedLogger : FSharpFunc<double, Unit>
        {
            public FSharpFunc<double, Unit> Formatter;

            internal ElapsedLogger(FSharpFunc<double, Unit> formatter)
            {
                Formatter = formatter;
            }

            public override Unit Invoke(double elapsed)
            {
                return Formatter.Invoke(elapsed);
            }
        }

        /// <summary>
        /// Curried logging step: given the name of the measured operation, it returns a function
        /// that logs an elapsed time in milliseconds for that name.
        /// </summary>
        internal sealed class ElapsedLogFormatter : FSharpFunc<string, FSharpFunc<double, Unit>>
        {
            public FSharpFunc<string, FSharpFunc<double, Unit>> FormatPrinter;

            internal ElapsedLogFormatter(FSharpFunc<string, FSharpFunc<double, Unit>> formatPrinter)
            {
                FormatPrinter = formatPrinter;
            }

            public override FSharpFunc<double, Unit> Invoke(string name)
            {
                // The kprintf printer consumes the %s argument here, and the returned function
                // still waits for the %f value.
                FSharpFunc<double, Unit> printElapsed = FormatPrinter.Invoke(name);
                return new ElapsedLogger(printElapsed);
            }
        }

        /// <summary>
        /// Completes the activation at once with the stored unit result, without any asynchronous
        /// work.
        /// </summary>
        internal sealed class ReturnUnit : AsyncStep
        {
            public Unit result;

            internal ReturnUnit(Unit result)
            {
                this.result = result;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(result);
            }
        }

        /// Stops the stopwatch and logs how long processing of the diffs took
        internal sealed class ProfilingStopper : UnitAsyncFunc
        {
            public System.Diagnostics.Stopwatch Stopwatch;

            internal ProfilingStopper(System.Diagnostics.Stopwatch stopwatch)
            {
                Stopwatch = stopwatch;
            }

            /// <summary>
            /// The stopwatch is stopped and the time is logged when Invoke is called, not when the
            /// returned async is started. For example, 1.5 seconds elapsed gives TotalMilliseconds
            /// 1500 and the trace entry Execution of "Process diffs" elapsed 1500.000000 ms.
            /// </summary>
            public override UnitAsync Invoke(Unit unitVar)
            {
                Stopwatch.Stop();
                FSharpFunc<string, FSharpFunc<double, Unit>> printer = Log.kprintf<FSharpFunc<string, FSharpFunc<double, Unit>>>(
                    "Profiling",
                    new PrintfFormat<FSharpFunc<string, FSharpFunc<double, Unit>>, Unit, string, Unit, Tuple<string, double>>("Execution of \"%s\" elapsed %f ms"),
                    Log.LogType.Trace);
                var formatter = new ElapsedLogFormatter(printer);
                // InvokeFast applies the curried formatter to the name and the milliseconds in one
                // call, which fills %s and then %f.
                FSharpFunc<string, double>.InvokeFast<Unit>(formatter, "Process diffs", Stopwatch.Elapsed.TotalMilliseconds);
                return AsyncPrimitives.MakeAsync<Unit>(new ReturnUnit(unitVar));
            }
        }

        /// <summary>
        /// Same bind shape as BindComputation: it runs arg and then the computation that binder
        /// returns for arg's unit result.
        /// </summary>
        internal sealed class ComputationBinder : AsyncStep
        {
            public UnitAsync arg;
            public UnitAsyncFunc binder;

            internal ComputationBinder(UnitAsync arg, UnitAsyncFunc binder)
            {
                this.arg = arg;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, arg, binder);
            }
        }

        internal sealed partial class ComputationHolder : UnitAsyncFunc
        {
            public UnitAsync arg;
        }
    }
}
