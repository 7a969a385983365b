/*
 * Builds two asynchronous chains out of function objects. In the first chain, CollectDifferences
 * gathers every Difference into fresh message, update, user and chat collections.
 * DiffsCollectedContinuation then logs their sizes, raises the shared skipDatabaseUpdates flag
 * when anything was collected, and hands the collections to DiffsProcessingStep. In the second
 * chain, ImportContacts runs the import, FetchServerContacts fetches the server contacts, and
 * SyncAddressBookAndStore syncs the address book and stores users and then peer data. Each Bind*
 * class runs one step and feeds its result to the next, so a failing step stops the steps after
 * it.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static MtProto.Client.Client;
using Messenger.Platform;
using Difference = MtProto.Api.Scheme.Updates.Difference;
using PeerData = Messenger.Shared.Storage.Types.PeerData;
using PeerDataStore = Messenger.Shared.Storage.PeerData;
using UserStore = Messenger.Shared.Storage.User;
using IntQuadFunc = Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>>>>;

namespace Messenger
{
    public static partial class Differences
    {
        /// <summary>
        /// Runs after collection. Its fields hold the same collection objects that the
        /// DifferenceCollector filled, passed by reference. They must be complete before Invoke
        /// runs, and the bind in CollectDifferences ensures this.
        /// </summary>
        internal sealed class DiffsCollectedContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public bool isGapFilling;
            public List<Message> messages;
            public List<global::MtProto.Api.Scheme.Common.Update> otherUpdates;
            public Dictionary<int, global::MtProto.Api.Scheme.Common.User> users;
            public Dictionary<int, Chat> chats;

            internal DiffsCollectedContinuation(bool isGapFilling, List<Message> messages, List<global::MtProto.Api.Scheme.Common.Update> otherUpdates, Dictionary<int, global::MtProto.Api.Scheme.Common.User> users, Dictionary<int, Chat> chats)
            {
                this.isGapFilling = isGapFilling;
                this.messages = messages;
                this.otherUpdates = otherUpdates;
                this.users = users;
                this.chats = chats;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // SeqModule.Map is lazy. User and chat values pass through IdentityUserFunc and
                // IdentityChatFunc only when they are enumerated later, and they are read from the
                // dictionaries as they are at that time.
                IEnumerable<global::MtProto.Api.Scheme.Common.User> mappedUsers = SeqModule.Map<global::MtProto.Api.Scheme.Common.User, global::MtProto.Api.Scheme.Common.User>(new IdentityUserFunc(), users.Values);
                IEnumerable<Chat> mappedChats = SeqModule.Map<Chat, Chat>(new IdentityChatFunc(), chats.Values);

                // Builds a curried Trace-level logger that takes four ints. The format has four %i
                // slots, which match the four Count arguments below in the same order.
                IntQuadFunc log = Log.kprintf<IntQuadFunc>(Tag, new PrintfFormat<IntQuadFunc, Unit, string, Unit, Tuple<int, int, int, int>>("Diffs collected! %i messages, %i users, %i chats, %i updates"), Log.LogType.Trace);
                FSharpFunc<int, int>.InvokeFast<int, int, Unit>(new IntQuadPrinter(log), messages.Count, users.Count, chats.Count, otherUpdates.Count);

                // Example: 3 messages and nothing else give a total of 3, so hasChanges is true.
                // Four empty collections give 0, and the flag below stays as it was.
                int total = messages.Count + users.Count + chats.Count + otherUpdates.Count;
                bool hasChanges = total >= 1;
                FSharpAsync<Unit> markChanges;
                if (hasChanges)
                {
                    // Set only when something was collected. A run that collects nothing leaves
                    // any earlier value of the shared flag in place.
                    skipDatabaseUpdates = true;
                    // Both branches yield the same empty async, so markChanges adds no work. The
                    // flag itself is set eagerly while the chain is being built, before the
                    // processing step starts.
                    markChanges = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    markChanges = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // Delay defers building DiffsProcessingStep until the chain reaches it, after
                // markChanges completes. hasChanges is passed so that step sees the same
                // count-based decision.
                FSharpAsync<Unit> processing = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DiffsProcessingStep(isGapFilling, messages, otherUpdates, mappedUsers, mappedChats, hasChanges));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ReturnComputationStep(processing);
                return AsyncPrimitives.MakeAsync<Unit>(new BindPartStep(markChanges, next));
            }
        }

        /// <summary>
        /// A binder that ignores its unit input and returns the stored computation. This lets an
        /// already built async follow another one inside a bind.
        /// </summary>
        internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ReturnComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 in the given activation context, then runs part2 with its result.
        /// Errors and cancellation flow through the same context, so part2 never runs when
        /// computation1 fails.
        /// </summary>
        internal sealed class BindAsyncActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindAsyncActivation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Entry point of the collection chain. The collections are created inside Invoke, so each
        /// start of the async begins with empty lists and dictionaries.
        /// </summary>
        internal sealed class CollectDifferences : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public List<Difference> diffs;
            public bool isGapFilling;

            internal CollectDifferences(List<Difference> diffs, bool isGapFilling)
            {
                this.diffs = diffs;
                this.isGapFilling = isGapFilling;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var messages = new List<Message>();
                var otherUpdates = new List<global::MtProto.Api.Scheme.Common.Update>();
                var users = new Dictionary<int, global::MtProto.Api.Scheme.Common.User>();
                var chats = new Dictionary<int, Chat>();

                // For runs DifferenceCollector once per Difference, in list order, to fill the
                // four collections. An empty diffs list gives an empty loop, and the continuation
                // then logs four zeros and leaves the flag alone.
                FSharpAsync<Unit> collect = ExtraTopLevelOperators.DefaultAsyncBuilder.For<Difference>(diffs, new DifferenceCollector(messages, otherUpdates, users, chats));
                FSharpAsync<Unit> continuation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DiffsCollectedContinuation(isGapFilling, messages, otherUpdates, users, chats));
                // The collection step is bound first, so DiffsCollectedContinuation starts only
                // after every Difference has been processed.
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncActivation(collect, new ReturnComputation(continuation)));
            }
        }

        /// <summary>
        /// Converts one user entry with PeerData.OfUserEntry. SyncAddressBookAndStore applies it
        /// lazily through SeqModule.Map.
        /// </summary>
        internal sealed class ToPeerData : FSharpFunc<UserEntry, PeerData>
        {
            internal ToPeerData()
            {
            }

            public override PeerData Invoke(UserEntry entry)
            {
                return PeerData.OfUserEntry(entry);
            }
        }

        /// <summary>
        /// Completes an async with the unit result. F# represents unit as null, so OnSuccess(null)
        /// signals plain completion.
        /// </summary>
        internal sealed class CompleteAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Final binder of the contacts chain. It ignores its input and returns an async that only
        /// completes.
        /// </summary>
        internal sealed class CompleteUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal CompleteUnit()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteAsync());
            }
        }

        /// <summary>
        /// Runs the peer-data store and then the binder, which here is CompleteUnit.
        /// </summary>
        internal sealed class BindStoreNotExists : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindStoreNotExists(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Last storage step. It receives the peer data built from the server contacts and runs
        /// only after the user records were stored.
        /// </summary>
        internal sealed class StoreNotExistsThen : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IEnumerable<PeerData> peersData;

            internal StoreNotExistsThen(IEnumerable<PeerData> peersData)
            {
                this.peersData = peersData;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Any enumeration of peersData by the store is the moment ToPeerData runs over the
                // contact entries, because the mapped sequence is lazy.
                FSharpAsync<Unit> store = PeerDataStore.storeNotExistsAsync(peersData);
                return AsyncPrimitives.MakeAsync<Unit>(new BindStoreNotExists(store, new CompleteUnit()));
            }
        }

        /// <summary>
        /// Binds the user store to the peer-data step, so peer data is written only after
        /// storeAsync succeeds.
        /// </summary>
        internal sealed class BindStoreUsers : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindStoreUsers(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Binder that receives the fetched server contacts and drives the address-book sync and
        /// both stores.
        /// </summary>
        internal sealed class SyncAddressBookAndStore : FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>>
        {
            internal SyncAddressBookAndStore()
            {
            }

            public override FSharpAsync<Unit> Invoke(IEnumerable<UserEntry> entries)
            {
                // A plain synchronous call made as soon as the binder is invoked, before either
                // store starts. If it throws, the chain fails before anything is stored.
                AddressBookContacts.syncAddressBook(entries);
                // Lazy: no PeerData exists until a later consumer enumerates this sequence, so the
                // entries must still be readable at that point.
                IEnumerable<PeerData> peers = SeqModule.Map<UserEntry, PeerData>(new ToPeerData(), entries);
                FSharpAsync<Unit> storeUsers = UserStore.storeAsync(entries);
                return AsyncPrimitives.MakeAsync<Unit>(new BindStoreUsers(storeUsers, new StoreNotExistsThen(peers)));
            }
        }

        /// <summary>
        /// Unlike the other binds, this one passes a value on: the fetched contact sequence becomes
        /// the argument of SyncAddressBookAndStore.
        /// </summary>
        internal sealed class BindServerContacts : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<IEnumerable<UserEntry>> computation;
            public FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>> binder;

            internal BindServerContacts(FSharpAsync<IEnumerable<UserEntry>> computation, FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, IEnumerable<UserEntry>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second step of the contacts chain. It fetches the server contacts using the same client
        /// that ran the import.
        /// </summary>
        internal sealed class FetchServerContacts : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProtoClient client;

            internal FetchServerContacts(MtProtoClient client)
            {
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<IEnumerable<UserEntry>> serverContacts = Messenger.Shared.Contacts.getServerContacts(client);
                return AsyncPrimitives.MakeAsync<Unit>(new BindServerContacts(serverContacts, new SyncAddressBookAndStore()));
            }
        }

        internal sealed class BindImport : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindImport(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Entry point of the contacts chain. BindImport calls FetchServerContacts only after the
        /// import succeeds, so the fetch always follows a finished import.
        /// </summary>
        internal sealed class ImportContacts : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProtoClient client;

            internal ImportContacts(MtProtoClient client)
            {
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> import = Messenger.Shared.Contacts.import(client);
                return AsyncPrimitives.MakeAsync<Unit>(new BindImport(import, new FetchServerContacts(client)));
            }
        }

        /// <summary>
        /// Wraps another int handler and forwards each value to it unchanged. The Unit it returns
        /// is whatever Handler returns.
        /// </summary>
        internal sealed class DelegatingIntHandler : FSharpFunc<int, Unit>
        {
            public FSharpFunc<int, Unit> Handler;

            internal DelegatingIntHandler(FSharpFunc<int, Unit> handler)
            {
                this.Handler = handler;
            }

            public override Unit Invoke(int value)
            {
                return Handler.Invoke(value);
            }
        }

        internal sealed partial class OptionalIntHandler : FSharpFunc<FSharpOption<int>, FSharpFunc<int, Unit>>
        {
            public FSharpFunc<FSharpOption<int>, FSharpFunc<int, Unit>> Handler;
        }
    }
}
