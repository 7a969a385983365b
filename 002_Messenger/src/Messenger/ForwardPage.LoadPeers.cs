/*
 * Loads the peers shown for forwarding and ends in a Message, built as a chain of F# async closure
 * classes. Running starts at LoadPeerInfoContinuation: stored peer infos are loaded, then all
 * contacts, then one Dictionary<long, int> is filled from the peer infos, the own peer and the
 * contacts. That same dictionary instance is captured by every later stage. Those stages compute
 * participant counts, fetch user statuses for ids drawn from it, and load PeerData for its keys,
 * before PeerListToMessage produces the result. Each Bind* class passes one computation's result
 * to the next continuation, and Delay keeps a stage from reading the dictionary before earlier
 * loops have written to it.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Messenger.Shared.Storage.Types;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    public static partial class ForwardPage
    {
        /// <summary>
        /// Last stage of the chain. It receives the fetched statuses, loads PeerData for every key
        /// in peersDict, and hands all collected state to PeerListToMessage.
        /// </summary>
        [Serializable]
        internal sealed class StatusMapContinuation : FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<Message>>
        {
            public Dictionary<long, int> peersDict;
            public long selfId;
            public Dictionary<long, int> participantCounts;

            internal StatusMapContinuation(Dictionary<long, int> peersDict, long selfId, Dictionary<long, int> participantCounts)
            {
                this.peersDict = peersDict;
                this.selfId = selfId;
                this.participantCounts = participantCounts;
            }

            public override FSharpAsync<Message> Invoke(Dictionary<int, Tuple<UserStatus, SendMessageAction>> statuses)
            {
                // Converts each status entry to an (int, UserStatus) pair through UserStatusMapper
                // and builds a new dictionary from them. Dictionary.ofSeq raises on duplicate
                // keys, but the source is itself a dictionary keyed by int, so ids arrive unique
                // unless the mapper changes them.
                Dictionary<int, UserStatus> userStatuses = Dictionary.ofSeq<int, UserStatus>(
                    SeqModule.Map<KeyValuePair<int, Tuple<UserStatus, SendMessageAction>>, Tuple<int, UserStatus>>(new UserStatusMapper(), statuses));
                // Uses the keys of peersDict, which are the long peer ids including the own peer
                // id set in AddSelfAndUsersContinuation, not the int user ids sent to the status
                // lookup.
                FSharpAsync<FSharpList<PeerData>> peersData = Messenger.Shared.Storage.PeerData.getAsync(peersDict.Keys);
                FSharpFunc<FSharpList<PeerData>, FSharpAsync<Message>> continuation = new PeerListToMessage(peersDict, selfId, participantCounts, userStatuses);
                // MakeAsync wraps the bind closure so that the PeerData load only starts when the
                // returned async is run.
                return AsyncPrimitives.MakeAsync<Message>(new PeerListBind(peersData, continuation));
            }
        }

        /// <summary>
        /// Runs the status computation in the caller's activation and passes its dictionary to
        /// binder, which is StatusMapContinuation here.
        /// </summary>
        [Serializable]
        internal sealed class BindStatusMapAsync : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>> computation;
            public FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<Message>> binder;

            internal BindStatusMapAsync(FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>> computation, FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> context)
            {
                // AsyncPrimitives.Bind continues with binder only if computation succeeds; an
                // exception or cancellation goes to the context's handlers instead.
                return AsyncPrimitives.Bind<Message, Dictionary<int, Tuple<UserStatus, SendMessageAction>>>(context, computation, binder);
            }
        }

        /// <summary>
        /// Receives the participant counts and starts the user-status fetch, carrying the counts
        /// forward for the final stage.
        /// </summary>
        [Serializable]
        internal sealed class FetchStatusesContinuation : FSharpFunc<Dictionary<long, int>, FSharpAsync<Message>>
        {
            public Dictionary<long, int> peersDict;
            public long selfId;

            internal FetchStatusesContinuation(Dictionary<long, int> peersDict, long selfId)
            {
                this.peersDict = peersDict;
                this.selfId = selfId;
            }

            public override FSharpAsync<Message> Invoke(Dictionary<long, int> participantCounts)
            {
                // PeerValueSequence derives the int user ids from peersDict. It is built after
                // both filling loops have finished, so it sees every peer, contact and the own
                // entry.
                IEnumerable<int> userIds = new PeerValueSequence(peersDict);
                FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>> statuses = UserStatusManager.getStatuses(userIds);
                FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<Message>> continuation = new StatusMapContinuation(peersDict, selfId, participantCounts);
                return AsyncPrimitives.MakeAsync<Message>(new BindStatusMapAsync(statuses, continuation));
            }
        }

        /// <summary>
        /// Runs the participant-count computation and passes its dictionary to
        /// FetchStatusesContinuation.
        /// </summary>
        [Serializable]
        internal sealed class BindPeersDictAsync : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<Dictionary<long, int>> computation;
            public FSharpFunc<Dictionary<long, int>, FSharpAsync<Message>> binder;

            internal BindPeersDictAsync(FSharpAsync<Dictionary<long, int>> computation, FSharpFunc<Dictionary<long, int>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> context)
            {
                return AsyncPrimitives.Bind<Message, Dictionary<long, int>>(context, computation, binder);
            }
        }

        /// <summary>
        /// Body of a Delay, so it runs only after the contact loop has finished writing to
        /// peersDict.
        /// </summary>
        [Serializable]
        internal sealed class DelayPeersContinuation : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public Dictionary<long, int> peersDict;
            /// <summary>
            /// The combined long peer id of the own user, not the raw int SelfId from config.
            /// </summary>
            public long selfId;

            internal DelayPeersContinuation(Dictionary<long, int> peersDict, long selfId)
            {
                this.peersDict = peersDict;
                this.selfId = selfId;
            }

            public override FSharpAsync<Message> Invoke(Unit unit)
            {
                // ParticipantCountComputation is also delayed, so the counts are read from
                // peersDict only when this stage runs.
                FSharpAsync<Dictionary<long, int>> participantCounts = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Dictionary<long, int>>(new ParticipantCountComputation(peersDict));
                FSharpFunc<Dictionary<long, int>, FSharpAsync<Message>> continuation = new FetchStatusesContinuation(peersDict, selfId);
                return AsyncPrimitives.MakeAsync<Message>(new BindPeersDictAsync(participantCounts, continuation));
            }
        }

        /// <summary>
        /// Ignores the unit produced by the preceding loop and continues with an async that was
        /// built in advance. The async is a Delay, so building it early started no work.
        /// </summary>
        [Serializable]
        internal sealed class ReturnForwardMessage : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public FSharpAsync<Message> computation2;

            internal ReturnForwardMessage(FSharpAsync<Message> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Message> Invoke(Unit unit)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences a unit-returning loop before the Message computation. The first computation
        /// must complete before part2 runs, and this order guarantees the dictionary writes precede
        /// the reads.
        /// </summary>
        [Serializable]
        internal sealed class SequenceUnitAsync : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Message>> part2;

            internal SequenceUnitAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Message>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> context)
            {
                return AsyncPrimitives.Bind<Message, Unit>(context, computation1, part2);
            }
        }

        /// <summary>
        /// Adds the own user and then every contact to the shared peersDict after the peer-info
        /// loop has filled it.
        /// </summary>
        [Serializable]
        internal sealed class AddSelfAndUsersContinuation : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public FSharpList<UserEntry> contacts;
            public Dictionary<long, int> peersDict;

            internal AddSelfAndUsersContinuation(FSharpList<UserEntry> contacts, Dictionary<long, int> peersDict)
            {
                this.contacts = contacts;
                this.peersDict = peersDict;
            }

            public override FSharpAsync<Message> Invoke(Unit unit)
            {
                long selfPeerId;
                int selfId = Messenger.Shared.Config.Current.SelfId;
                // Sets bit 32 on the user id to form a long peer id; for example, selfId 5 gives
                // 4294967296 + 5 = 4294967301. A negative int is sign-extended to long first, so
                // bit 32 is already set and the value stays negative.
                selfPeerId = selfId | 4294967296L;
                // The indexer overwrites any entry the peer-info loop already stored under this
                // id, so the own peer always starts with int.MaxValue, the largest possible value.
                peersDict[selfPeerId] = int.MaxValue;
                // For runs UserEntryAdder once per contact, in list order, inside the async;
                // nothing is added until the returned async is run.
                FSharpAsync<Unit> addContacts = ExtraTopLevelOperators.DefaultAsyncBuilder.For<UserEntry>(contacts, new UserEntryAdder(peersDict));
                // selfPeerId, the long form, is passed on as selfId to every later stage.
                FSharpAsync<Message> rest = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Message>(new DelayPeersContinuation(peersDict, selfPeerId));
                FSharpFunc<Unit, FSharpAsync<Message>> continuation = new ReturnForwardMessage(rest);
                return AsyncPrimitives.MakeAsync<Message>(new SequenceUnitAsync(addContacts, continuation));
            }
        }

        /// <summary>
        /// Same role as ReturnForwardMessage, used after the peer-info loop.
        /// </summary>
        [Serializable]
        internal sealed class ReturnForwardComputation : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public FSharpAsync<Message> computation2;

            internal ReturnForwardComputation(FSharpAsync<Message> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Message> Invoke(Unit unit)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs the peer-info loop to completion before AddSelfAndUsersContinuation is started.
        /// </summary>
        [Serializable]
        internal sealed class SequenceUnitThenUsers : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Message>> part2;

            internal SequenceUnitThenUsers(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Message>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> context)
            {
                return AsyncPrimitives.Bind<Message, Unit>(context, computation1, part2);
            }
        }

        /// <summary>
        /// Receives the loaded contacts and creates the single peersDict that all later stages
        /// share and mutate.
        /// </summary>
        [Serializable]
        internal sealed class LoadContactsContinuation : FSharpFunc<FSharpList<UserEntry>, FSharpAsync<Message>>
        {
            public FSharpList<PeerInfo> peerInfos;

            internal LoadContactsContinuation(FSharpList<PeerInfo> peerInfos)
            {
                this.peerInfos = peerInfos;
            }

            public override FSharpAsync<Message> Invoke(FSharpList<UserEntry> contacts)
            {
                // A new dictionary is created on each run of the chain, so repeated loads never
                // mix their peers.
                Dictionary<long, int> peersDict = new Dictionary<long, int>();
                // PeerAdder writes each PeerInfo into peersDict; an empty peer list leaves it
                // empty and the chain still continues.
                FSharpAsync<Unit> addPeers = ExtraTopLevelOperators.DefaultAsyncBuilder.For<PeerInfo>(peerInfos, new PeerAdder(peersDict));
                // Delayed so that the own-user and contact additions happen only after addPeers
                // has run.
                FSharpAsync<Message> rest = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Message>(new AddSelfAndUsersContinuation(contacts, peersDict));
                FSharpFunc<Unit, FSharpAsync<Message>> continuation = new ReturnForwardComputation(rest);
                return AsyncPrimitives.MakeAsync<Message>(new SequenceUnitThenUsers(addPeers, continuation));
            }
        }

        /// <summary>
        /// Runs the contacts load and passes the list to LoadContactsContinuation.
        /// </summary>
        [Serializable]
        internal sealed class BindContactsAsync : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<UserEntry>> computation;
            public FSharpFunc<FSharpList<UserEntry>, FSharpAsync<Message>> binder;

            internal BindContactsAsync(FSharpAsync<FSharpList<UserEntry>> computation, FSharpFunc<FSharpList<UserEntry>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> context)
            {
                return AsyncPrimitives.Bind<Message, FSharpList<UserEntry>>(context, computation, binder);
            }
        }

        /// <summary>
        /// Holds no state; it only chains the contacts load after the peer infos are available.
        /// </summary>
        [Serializable]
        internal sealed class ProcessPeerInfoContinuation : FSharpFunc<FSharpList<PeerInfo>, FSharpAsync<Message>>
        {
            internal ProcessPeerInfoContinuation()
            {
            }

            public override FSharpAsync<Message> Invoke(FSharpList<PeerInfo> peerInfos)
            {
                // Contacts are loaded only after the peer-info load has completed, not in parallel
                // with it.
                FSharpAsync<FSharpList<UserEntry>> contacts = Messenger.Shared.Storage.Contacts.getAllAsync();
                FSharpFunc<FSharpList<UserEntry>, FSharpAsync<Message>> continuation = new LoadContactsContinuation(peerInfos);
                return AsyncPrimitives.MakeAsync<Message>(new BindContactsAsync(contacts, continuation));
            }
        }

        /// <summary>
        /// Runs the peer-info load and passes the list to ProcessPeerInfoContinuation.
        /// </summary>
        [Serializable]
        internal sealed class BindPeerInfoAsync : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<PeerInfo>> computation;
            public FSharpFunc<FSharpList<PeerInfo>, FSharpAsync<Message>> binder;

            internal BindPeerInfoAsync(FSharpAsync<FSharpList<PeerInfo>> computation, FSharpFunc<FSharpList<PeerInfo>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> context)
            {
                return AsyncPrimitives.Bind<Message, FSharpList<PeerInfo>>(context, computation, binder);
            }
        }

        /// <summary>
        /// Entry of the chain: invoking it with unit yields the whole peer-loading async, and no
        /// storage call starts until that async is run.
        /// </summary>
        [Serializable]
        internal sealed class LoadPeerInfoContinuation : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            internal LoadPeerInfoContinuation()
            {
            }

            public override FSharpAsync<Message> Invoke(Unit unit)
            {
                FSharpAsync<FSharpList<PeerInfo>> peerInfos = Messenger.Shared.Storage.PeerInfo.Db.loadAllAsync();
                FSharpFunc<FSharpList<PeerInfo>, FSharpAsync<Message>> continuation = new ProcessPeerInfoContinuation();
                return AsyncPrimitives.MakeAsync<Message>(new BindPeerInfoAsync(peerInfos, continuation));
            }
        }

        /// <summary>
        /// Adapts a PeerData sequence to the Elmish-style dispatch function by wrapping it in
        /// Message.PeersDataChanged; the returned Unit is whatever dispatch returns.
        /// </summary>
        [Serializable]
        internal sealed class DispatchPeersDataChanged : FSharpFunc<IEnumerable<PeerData>, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;

            internal DispatchPeersDataChanged(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(IEnumerable<PeerData> x)
            {
                return dispatch.Invoke(Message.NewPeersDataChanged(x));
            }
        }

        [Serializable]
        internal sealed partial class DispatchStatusArray : FSharpFunc<Tuple<int, UserStatus>[], Unit>
        {
            /// <summary>
            /// Dispatch function captured by this status-array callback, of the same
            /// Message-to-Unit shape as in DispatchPeersDataChanged.
            /// </summary>
            public FSharpFunc<Message, Unit> dispatch;
        }
    }
}
