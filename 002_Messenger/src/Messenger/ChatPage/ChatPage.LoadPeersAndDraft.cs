/*
 * Builds the F# async workflows that read a chat's peer data, peer info and saved draft from
 * storage and turn them into chat-page messages, written as closure classes. Each Bind class hands
 * its stored computation and continuation to AsyncPrimitives.Bind, and each Return class completes
 * its activation at once with a message built beforehand. LoadPeerInfo reads the PeerInfo for a
 * peer, then LoadPeerContext reads that peer's PeerData, and InitContextBuilder yields an
 * InitContext message, falling back to PeerData.OfId when no record is stored. LoadDraftMessage
 * reads the stored draft and yields a DraftMessage holding its entry or None. PeerContext and
 * FetchMissingPeers load data for the other listed peers and dispatch it as AddPeersData instead
 * of returning it.
 */
using System;
using System.Collections.Generic;

using Messenger.ChatPage.Model;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

using PeerDataStore = Messenger.Shared.Storage.PeerData;
using PeerInfoStore = Messenger.Shared.Storage.PeerInfo;
using DraftMessageStore = Messenger.Shared.Storage.DraftMessage;
using StoredDraftMessage = Messenger.Shared.Storage.DraftMessage.StoredDraftMessage;
using Message = Messenger.ChatPage.Model.Message;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        internal sealed partial class AddPeersContinuation : FSharpFunc<FSharpList<PeerData>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Callback that receives the AddPeersData message; this is the continuation's only
            /// output, since the async it returns carries no value.
            /// </summary>
            public FSharpFunc<Message, Unit> dispatch;

            internal AddPeersContinuation(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// Runs once the peer data has loaded: it dispatches synchronously inside the async
            /// step, then returns the builder's empty computation so the bound workflow ends with
            /// unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpList<PeerData> peersData)
            {
                // The flag is passed as false, and the loaded list is sent as it is, even when the
                // store returns an empty list.
                dispatch.Invoke(Message.NewAddPeersData(false, peersData));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Async step for FetchMissingPeers: when started, it runs the peer-data load and feeds the
        /// resulting list to the binder in the same activation, so a failed or cancelled load skips
        /// the binder and reaches the caller's continuation.
        /// </summary>
        [Serializable]
        internal sealed class BindPeersStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<PeerData>> computation;
            public FSharpFunc<FSharpList<PeerData>, FSharpAsync<Unit>> binder;

            internal BindPeersStep(FSharpAsync<FSharpList<PeerData>> computation, FSharpFunc<FSharpList<PeerData>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind<Unit, FSharpList<PeerData>>(ctxt, computation, binder);
        }

        [Serializable]
        internal sealed class FetchMissingPeers : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public long peerId;
            public FSharpFunc<Message, Unit> dispatch;
            public IEnumerable<long> peers;

            internal FetchMissingPeers(long peerId, FSharpFunc<Message, Unit> dispatch, IEnumerable<long> peers)
            {
                this.peerId = peerId;
                this.dispatch = dispatch;
                this.peers = peers;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Keeps only the ids accepted by the PeerIdNotEqual predicate built from this
                // chat's peerId. Seq.filter is lazy, so peers is enumerated again by IsEmpty and
                // again by the store call.
                var otherPeers = SeqModule.Filter<long>(new PeerIdNotEqual(peerId), peers);
                // If nothing is left after filtering, no store read is made and nothing is
                // dispatched; the returned Zero completes at once.
                if (!SeqModule.IsEmpty(otherPeers))
                {
                    var loadPeers = PeerDataStore.getAsync(otherPeers);
                    var addPeers = new AddPeersContinuation(dispatch);
                    // Wraps the bind step as an FSharpAsync; the dispatch in AddPeersContinuation
                    // happens only after the load has finished.
                    return AsyncPrimitives.MakeAsync<Unit>(new BindPeersStep(loadPeers, addPeers));
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns a fixed async. Paired with
        /// SequenceAsyncUnits, it runs a second unit workflow after the first.
        /// </summary>
        [Serializable]
        internal sealed class ReturnAsyncUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ReturnAsyncUnit(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar) => computation2;
        }

        /// <summary>
        /// Runs computation1 and, only after it completes, calls part2 with its unit result to get
        /// the next async, so two side-effecting workflows run in order.
        /// </summary>
        [Serializable]
        internal sealed class SequenceAsyncUnits : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal SequenceAsyncUnits(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
        }

        [Serializable]
        internal sealed partial class PeerContext : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public long peerId;
            public FSharpFunc<Message, Unit> dispatch;
            public IEnumerable<long> peers;
            public FSharpOption<IEnumerable<PeerInfo>> peersFull;

            internal PeerContext(long peerId, FSharpFunc<Message, Unit> dispatch, IEnumerable<long> peers, FSharpOption<IEnumerable<PeerInfo>> peersFull)
            {
                this.peerId = peerId;
                this.dispatch = dispatch;
                this.peers = peers;
                this.peersFull = peersFull;
            }

            /// <summary>
            /// Delegates to a new FetchMissingPeers built from peerId, dispatch and peers, so every
            /// call filters and loads again; peersFull plays no part in this path.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) => new FetchMissingPeers(peerId, dispatch, peers).Invoke(unitVar);
        }

        /// <summary>
        /// Reduces the store's list result to its first entry, or None when the list is empty.
        /// LoadPeerContext asks for a single id, so this picks that peer's record when one is
        /// stored.
        /// </summary>
        [Serializable]
        internal sealed class TryFirstPeer : FSharpFunc<FSharpList<PeerData>, FSharpOption<PeerData>>
        {
            internal TryFirstPeer()
            {
            }

            public override FSharpOption<PeerData> Invoke(FSharpList<PeerData> source) =>
                SeqModule.TryHead<PeerData>(source);
        }

        /// <summary>
        /// Lazy fallback for DefaultWith: PeerData.OfId(peerId) is built only when no stored record
        /// was found.
        /// </summary>
        [Serializable]
        internal sealed class PeerDataById : FSharpFunc<Unit, PeerData>
        {
            public long peerId;

            internal PeerDataById(long peerId)
            {
                this.peerId = peerId;
            }

            public override PeerData Invoke(Unit unitVar) => PeerData.OfId(peerId);
        }

        /// <summary>
        /// Async body that completes at once with the InitContext message built earlier; no more
        /// work is done here.
        /// </summary>
        [Serializable]
        internal sealed class ReturnInitMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public Message value;

            internal ReturnInitMessage(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => ctxt.OnSuccess(value);
        }

        [Serializable]
        internal sealed class InitContextBuilder : FSharpFunc<FSharpOption<PeerData>, FSharpAsync<Message>>
        {
            public long peerId;
            public PeerInfo peerInfo;

            internal InitContextBuilder(long peerId, PeerInfo peerInfo)
            {
                this.peerId = peerId;
                this.peerInfo = peerInfo;
            }

            /// <summary>
            /// Example: for peerId 42 with no stored PeerData, firstPeer is None, so DefaultWith
            /// calls PeerDataById and the message carries PeerData.OfId(42) together with the
            /// PeerInfo already loaded.
            /// </summary>
            public override FSharpAsync<Message> Invoke(FSharpOption<PeerData> firstPeer)
            {
                var peerData = OptionModule.DefaultWith<PeerData>(new PeerDataById(peerId), firstPeer);
                var message = Message.NewInitContext(peerInfo, peerData);
                return AsyncPrimitives.MakeAsync<Message>(new ReturnInitMessage(message));
            }
        }

        /// <summary>
        /// Binds the optional peer lookup to InitContextBuilder, so the InitContext message exists
        /// only after both the PeerInfo read and the PeerData read have finished.
        /// </summary>
        [Serializable]
        internal sealed class BindPeerDataOption : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<PeerData>> computation;
            public FSharpFunc<FSharpOption<PeerData>, FSharpAsync<Message>> binder;

            internal BindPeerDataOption(FSharpAsync<FSharpOption<PeerData>> computation, FSharpFunc<FSharpOption<PeerData>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) =>
                AsyncPrimitives.Bind<Message, FSharpOption<PeerData>>(ctxt, computation, binder);
        }

        [Serializable]
        internal sealed class LoadPeerContext : FSharpFunc<PeerInfo, FSharpAsync<Message>>
        {
            public long peerId;

            internal LoadPeerContext(long peerId)
            {
                this.peerId = peerId;
            }

            /// <summary>
            /// Second stage of the init chain: it receives the PeerInfo that LoadPeerInfo read and
            /// queries the peer-data store with a one-element list holding this peer's id.
            /// </summary>
            public override FSharpAsync<Message> Invoke(PeerInfo peerInfo)
            {
                // Async.map is given TryFirstPeer and the loaded list, turning the list into an
                // option before the bind.
                var firstPeer = global::Async.map<FSharpList<PeerData>, FSharpOption<PeerData>>(
                    new TryFirstPeer(),
                    PeerDataStore.getAsync(ListModule.Singleton(peerId)));
                var buildInit = new InitContextBuilder(peerId, peerInfo);
                return AsyncPrimitives.MakeAsync<Message>(new BindPeerDataOption(firstPeer, buildInit));
            }
        }

        /// <summary>
        /// Feeds the PeerInfo result to LoadPeerContext, whose Invoke is the step that issues the
        /// peer-data query, so the two reads run one after the other rather than together.
        /// </summary>
        [Serializable]
        internal sealed class BindPeerInfo : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<PeerInfo> computation;
            public FSharpFunc<PeerInfo, FSharpAsync<Message>> binder;

            internal BindPeerInfo(FSharpAsync<PeerInfo> computation, FSharpFunc<PeerInfo, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) =>
                AsyncPrimitives.Bind<Message, PeerInfo>(ctxt, computation, binder);
        }

        [Serializable]
        internal sealed class LoadPeerInfo : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public long peerId;

            internal LoadPeerInfo(long peerId)
            {
                this.peerId = peerId;
            }

            /// <summary>
            /// Entry point of the init chain: PeerInfo read, then PeerData read, then the
            /// InitContext message. The resulting async returns the message and does not dispatch
            /// it.
            /// </summary>
            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                var peerInfo = PeerInfoStore.Db.getAsync(peerId);
                return AsyncPrimitives.MakeAsync<Message>(new BindPeerInfo(peerInfo, new LoadPeerContext(peerId)));
            }
        }

        /// <summary>
        /// Projects a stored draft to its Draft entry, for use with Option.map.
        /// </summary>
        [Serializable]
        internal sealed class SelectDraftEntry : FSharpFunc<StoredDraftMessage, DraftMessageEntry>
        {
            internal SelectDraftEntry()
            {
            }

            public override DraftMessageEntry Invoke(StoredDraftMessage sdm) => sdm.Draft;
        }

        /// <summary>
        /// Completes the draft workflow at once with the DraftMessage that was already built.
        /// </summary>
        [Serializable]
        internal sealed class ReturnDraftMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public Message value;

            internal ReturnDraftMessage(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => ctxt.OnSuccess(value);
        }

        [Serializable]
        internal sealed class BuildDraftMessage : FSharpFunc<FSharpOption<StoredDraftMessage>, FSharpAsync<Message>>
        {
            internal BuildDraftMessage()
            {
            }

            /// <summary>
            /// Wraps Some entry when a draft is stored and None when it is not, so every successful
            /// read yields a DraftMessage, even for a chat with no draft.
            /// </summary>
            public override FSharpAsync<Message> Invoke(FSharpOption<StoredDraftMessage> storedDraft)
            {
                var message = Message.NewDraftMessage(
                    OptionModule.Map<StoredDraftMessage, DraftMessageEntry>(new SelectDraftEntry(), storedDraft));
                return AsyncPrimitives.MakeAsync<Message>(new ReturnDraftMessage(message));
            }
        }

        /// <summary>
        /// Binds the draft-store read to BuildDraftMessage, so the message is built only after the
        /// read has finished.
        /// </summary>
        [Serializable]
        internal sealed class BindDraftMessageOption : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<StoredDraftMessage>> computation;
            public FSharpFunc<FSharpOption<StoredDraftMessage>, FSharpAsync<Message>> binder;

            internal BindDraftMessageOption(FSharpAsync<FSharpOption<StoredDraftMessage>> computation, FSharpFunc<FSharpOption<StoredDraftMessage>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) =>
                AsyncPrimitives.Bind<Message, FSharpOption<StoredDraftMessage>>(ctxt, computation, binder);
        }

        [Serializable]
        internal sealed class LoadDraftMessage : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public long peerId;

            internal LoadDraftMessage(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                // The draft store's get already returns an async option of StoredDraftMessage for
                // this peerId, so it is bound directly with no mapping step.
                var storedDraft = DraftMessageStore.get(peerId);
                return AsyncPrimitives.MakeAsync<Message>(new BindDraftMessageOption(storedDraft, new BuildDraftMessage()));
            }
        }
    }
}
