/*
 * Loads the data behind a chat list as a chain of asynchronous steps, each of which waits for one
 * storage query and then starts the next. Starting from peer infos and a set of peer ids, it
 * fetches the last message per peer and runs a pass over those messages with the same id set. It
 * then fetches peer data and indexes it by key, fetches drafts for the id set, and fetches all
 * contacts. The peer infos, messages, peer data and map are carried forward through constructor
 * fields until the drafts step hands them, with the drafts, to ContactsContinuation. Every step is
 * only built when the previous one completes, so nothing runs until the outer async is started.
 */
using System;
using System.Collections.Generic;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;

using StoredDraftMessage = Messenger.Shared.Storage.DraftMessage.StoredDraftMessage;

namespace Messenger
{
    public static partial class ChatsInfoPage
    {
        /// <summary>
        /// Last step in this chain: it receives the drafts and queues the contacts load, passing
        /// along everything gathered so far.
        /// </summary>
        internal sealed class DraftsChatInfoContinuation : FSharpFunc<FSharpList<StoredDraftMessage>, FSharpAsync<ChatInfoModel[]>>
        {
            /// <summary>
            /// These fields are only copied forward, so peer infos and messages from the first
            /// steps reach ContactsContinuation unchanged.
            /// </summary>
            public IEnumerable<PeerInfo> peers;
            public FSharpList<DialogMessage> messages;
            public FSharpList<PeerData> peersData;
            public FSharpMap<long, PeerData> peersDataMap;

            internal DraftsChatInfoContinuation(IEnumerable<PeerInfo> peers, FSharpList<DialogMessage> messages, FSharpList<PeerData> peersData, FSharpMap<long, PeerData> peersDataMap)
            {
                this.peers = peers;
                this.messages = messages;
                this.peersData = peersData;
                this.peersDataMap = peersDataMap;
            }

            public override FSharpAsync<ChatInfoModel[]> Invoke(FSharpList<StoredDraftMessage> drafts)
            {
                // Unlike the earlier queries, this one is not limited to the peer id set; it loads
                // every contact.
                var contacts = Messenger.Shared.Storage.Contacts.getAllAsync();

                var next = new ContactsContinuation(peers, messages, peersData, peersDataMap, drafts);

                // The contacts computation and the continuation are handed to AsyncChain together,
                // so the final ChatInfoModel array comes from ContactsContinuation.
                return AsyncPrimitives.MakeAsync<ChatInfoModel[]>(new AsyncChain(contacts, next));
            }
        }

        /// <summary>
        /// Body of the async that waits for the drafts query and then calls the binder. Because
        /// Bind runs under the caller's activation, cancellation and exceptions from either part
        /// reach the same continuation.
        /// </summary>
        internal sealed class AsyncBindDrafts : FSharpFunc<AsyncActivation<ChatInfoModel[]>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<StoredDraftMessage>> computation;
            public FSharpFunc<FSharpList<StoredDraftMessage>, FSharpAsync<ChatInfoModel[]>> binder;

            internal AsyncBindDrafts(FSharpAsync<FSharpList<StoredDraftMessage>> computation, FSharpFunc<FSharpList<StoredDraftMessage>, FSharpAsync<ChatInfoModel[]>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<ChatInfoModel[]> ctxt)
            {
                return AsyncPrimitives.Bind<ChatInfoModel[], FSharpList<StoredDraftMessage>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Runs when peer data arrives: it logs the count, builds a lookup map, and starts the
        /// drafts query.
        /// </summary>
        internal sealed class PeersDataContinuation : FSharpFunc<FSharpList<PeerData>, FSharpAsync<ChatInfoModel[]>>
        {
            public IEnumerable<PeerInfo> peers;
            public HashSet<long> peerIds;
            public FSharpList<DialogMessage> messages;

            internal PeersDataContinuation(IEnumerable<PeerInfo> peers, HashSet<long> peerIds, FSharpList<DialogMessage> messages)
            {
                this.peers = peers;
                this.peerIds = peerIds;
                this.messages = messages;
            }

            public override FSharpAsync<ChatInfoModel[]> Invoke(FSharpList<PeerData> peersData)
            {
                // With a %i placeholder, kprintf returns a function that takes the int, so the
                // trace is written by the Invoke call. For example, 3 entries log "Got 3 peers
                // data!".
                Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Got %i peers data!"), Log.LogType.Trace).Invoke(peersData.Length);

                // Keys each entry with PeerDataKeyer. Map.ofSeq keeps the last entry when two
                // share a key, and an empty list gives an empty map.
                var peersDataMap = MapModule.OfSeq<long, PeerData>(SeqModule.Map<PeerData, Tuple<long, PeerData>>(new PeerDataKeyer(), peersData));

                // Uses the same peerIds set as the peer data query, so both see any ids the
                // message pass added.
                var drafts = Messenger.Shared.Storage.DraftMessage.getForPeers(peerIds);

                var next = new DraftsChatInfoContinuation(peers, messages, peersData, peersDataMap);

                return AsyncPrimitives.MakeAsync<ChatInfoModel[]>(new AsyncBindDrafts(drafts, next));
            }
        }

        internal sealed class AsyncBindPeersData : FSharpFunc<AsyncActivation<ChatInfoModel[]>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<PeerData>> computation;
            public FSharpFunc<FSharpList<PeerData>, FSharpAsync<ChatInfoModel[]>> binder;

            internal AsyncBindPeersData(FSharpAsync<FSharpList<PeerData>> computation, FSharpFunc<FSharpList<PeerData>, FSharpAsync<ChatInfoModel[]>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<ChatInfoModel[]> ctxt)
            {
                return AsyncPrimitives.Bind<ChatInfoModel[], FSharpList<PeerData>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delayed step that queries peer data for the id set once the message pass has finished.
        /// </summary>
        internal sealed class PeersDataFetch : FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>>
        {
            public IEnumerable<PeerInfo> peers;
            public HashSet<long> peerIds;
            public FSharpList<DialogMessage> messages;

            internal PeersDataFetch(IEnumerable<PeerInfo> peers, HashSet<long> peerIds, FSharpList<DialogMessage> messages)
            {
                this.peers = peers;
                this.peerIds = peerIds;
                this.messages = messages;
            }

            public override FSharpAsync<ChatInfoModel[]> Invoke(Unit unitVar)
            {
                // This format has no placeholders, so kprintf writes the trace directly with no
                // further call.
                Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Getting peers data..."), Log.LogType.Trace);

                // peerIds is read here, at Invoke time, not when this object is built.
                var peersData = Messenger.Shared.Storage.PeerData.getAsync(peerIds);

                var next = new PeersDataContinuation(peers, peerIds, messages);

                return AsyncPrimitives.MakeAsync<ChatInfoModel[]>(new AsyncBindPeersData(peersData, next));
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns a computation built in advance. It acts as the
        /// second half of a bind that only orders two steps.
        /// </summary>
        internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>>
        {
            public FSharpAsync<ChatInfoModel[]> computation2;

            internal ReturnComputation(FSharpAsync<ChatInfoModel[]> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<ChatInfoModel[]> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs the unit computation first and, when it finishes, continues with part2 under the
        /// same activation.
        /// </summary>
        internal sealed class AsyncBindUnit : FSharpFunc<AsyncActivation<ChatInfoModel[]>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>> part2;

            internal AsyncBindUnit(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<ChatInfoModel[]> ctxt)
            {
                return AsyncPrimitives.Bind<ChatInfoModel[], Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Receives the last messages, runs a pass over them with the shared id set, then moves on
        /// to peer data.
        /// </summary>
        internal sealed class DialogMessagesContinuation : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<ChatInfoModel[]>>
        {
            public IEnumerable<PeerInfo> peers;
            public HashSet<long> peerIds;

            internal DialogMessagesContinuation(IEnumerable<PeerInfo> peers, HashSet<long> peerIds)
            {
                this.peers = peers;
                this.peerIds = peerIds;
            }

            public override FSharpAsync<ChatInfoModel[]> Invoke(FSharpList<DialogMessage> messages)
            {
                // For builds an async that visits each message in list order with a visitor
                // holding the peerIds set. It does nothing until it is bound and started.
                var collectPeerIds = ExtraTopLevelOperators.DefaultAsyncBuilder.For<DialogMessage>(messages, new PeerIdDialogMessageVisitor(peerIds));

                // Delay is needed so that PeersDataFetch.Invoke, which reads peerIds, runs only
                // after the loop above. Calling it here directly would query with the set as it
                // was before the loop.
                var fetchPeersData = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ChatInfoModel[]>(new PeersDataFetch(peers, peerIds, messages));

                var next = new ReturnComputation(fetchPeersData);

                return AsyncPrimitives.MakeAsync<ChatInfoModel[]>(new AsyncBindUnit(collectPeerIds, next));
            }
        }

        /// <summary>
        /// Waits for the last-messages query, then passes the list to the binder.
        /// </summary>
        internal sealed class AsyncBindDialogMessages : FSharpFunc<AsyncActivation<ChatInfoModel[]>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<DialogMessage>> computation;
            public FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<ChatInfoModel[]>> binder;

            internal AsyncBindDialogMessages(FSharpAsync<FSharpList<DialogMessage>> computation, FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<ChatInfoModel[]>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<ChatInfoModel[]> ctxt)
            {
                return AsyncPrimitives.Bind<ChatInfoModel[], FSharpList<DialogMessage>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// First step shown here: it queries the last message for each id in peerIds and binds the
        /// result to DialogMessagesContinuation.
        /// </summary>
        internal sealed class LastMessagesFetch : FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>>
        {
            public IEnumerable<PeerInfo> peers;
            public HashSet<long> peerIds;

            internal LastMessagesFetch(IEnumerable<PeerInfo> peers, HashSet<long> peerIds)
            {
                this.peers = peers;
                this.peerIds = peerIds;
            }

            public override FSharpAsync<ChatInfoModel[]> Invoke(Unit unitVar)
            {
                var lastMessages = Messenger.Shared.Storage.Message.getLastMessagesForPeers(peerIds);

                var next = new DialogMessagesContinuation(peers, peerIds);

                return AsyncPrimitives.MakeAsync<ChatInfoModel[]>(new AsyncBindDialogMessages(lastMessages, next));
            }
        }

        /// <summary>
        /// Same shape as ReturnComputation: it returns its stored computation whatever unit it
        /// receives.
        /// </summary>
        internal sealed class ReturnChatInfoComputation : FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>>
        {
            public FSharpAsync<ChatInfoModel[]> computation2;

            internal ReturnChatInfoComputation(FSharpAsync<ChatInfoModel[]> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<ChatInfoModel[]> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Same shape as AsyncBindUnit: it sequences a unit computation before part2 under the
        /// caller's activation.
        /// </summary>
        internal sealed class AsyncBindUnitStep : FSharpFunc<AsyncActivation<ChatInfoModel[]>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>> part2;

            internal AsyncBindUnitStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ChatInfoModel[]>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<ChatInfoModel[]> ctxt)
            {
                return AsyncPrimitives.Bind<ChatInfoModel[], Unit>(ctxt, computation1, part2);
            }
        }

        internal sealed partial class PeerInfosContinuation : FSharpFunc<IEnumerable<PeerInfo>, FSharpAsync<ChatInfoModel[]>>
        {
            /// <summary>
            /// This constructor captures nothing, so it holds no state of its own.
            /// </summary>
            internal PeerInfosContinuation()
            {
            }
        }
    }
}
