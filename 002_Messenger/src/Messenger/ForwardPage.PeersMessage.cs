/*
 * Builds, as an F# async computation, the LoadPeers message for the forward page from a stored
 * peer list. PeerListBind awaits a peer list and passes it to a binder whose type matches
 * PeerListToMessage. PeerListToMessage then awaits AllChatIdsAsync, which reads every stored chat
 * and collects the ids of chats that are neither left nor kicked into a set. BuildMessageFromPeers
 * uses that set in ForwardPeerSequence to drop group peers that are not active. It then sorts the
 * remaining targets by Rank, highest first, and completes with Message.LoadPeers, which also
 * carries the captured statuses and last-message map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtApi = MtProto.Api.Scheme;

namespace Messenger{
public static partial class ForwardPage{
    internal sealed partial class UserStatusMapper : FSharpFunc<KeyValuePair<int, Tuple<MtApi.Common.UserStatus, MtApi.Common.SendMessageAction>>, Tuple<int, MtApi.Common.UserStatus>>{
        /// <summary>
        /// Keeps the key and the first tuple item, the status, and drops the SendMessageAction, so
        /// an id → (status, action) entry becomes an (id, status) pair.
        /// </summary>
        public override Tuple<int, MtApi.Common.UserStatus> Invoke(KeyValuePair<int, Tuple<MtApi.Common.UserStatus, MtApi.Common.SendMessageAction>> entry){
            var id = entry.Key;
            var tuple = entry.Value;
            return new Tuple<int, MtApi.Common.UserStatus>(id, tuple.Item1);
        }
    }

    /// <summary>
    /// When the delayed sequence is forced, it hands back the query as is, so the LINQ filter runs
    /// only while the FSharpSet is being built.
    /// </summary>
    internal sealed class GroupIdsProvider : FSharpFunc<Unit, IEnumerable<long>>{
        public IEnumerable<long> groupIds;

        internal GroupIdsProvider(IEnumerable<long> groupIds){
            this.groupIds = groupIds;
        }

        public override IEnumerable<long> Invoke(Unit unitVar){
            return groupIds;
        }
    }

    /// <summary>
    /// Completes the async at once with the captured set, with nothing to wait on.
    /// </summary>
    internal sealed class SetSuccessContinuation : FSharpFunc<AsyncActivation<FSharpSet<long>>, AsyncReturn>{
        public FSharpSet<long> value;

        internal SetSuccessContinuation(FSharpSet<long> value){
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpSet<long>> ctxt){
            return ctxt.OnSuccess(value);
        }
    }

    internal sealed class ChatIdSetBuilder : FSharpFunc<FSharpList<MtApi.Common.ChatEntry>, FSharpAsync<FSharpSet<long>>>{
        internal ChatIdSetBuilder(){
        }

        public override FSharpAsync<FSharpSet<long>> Invoke(FSharpList<MtApi.Common.ChatEntry> chats){
            // Keeps only chats whose Left and Kicked flags are both false, and ORs each Id with
            // 8589934592. ForwardPeerSequence compares peer.Id against these combined values; for
            // example, Id 5 becomes 8589934597.
            var groupIds =
            from s in chats
            where (s.Left == false && s.Kicked == false)
            select s.Id | 8589934592;

            // Building the FSharpSet enumerates the query once and merges duplicate ids. An empty
            // chat list gives an empty set, which later rejects every peer that reaches the second
            // check in ForwardPeerSequence.
            var notLeftOrKickedGoupIdsSet =
            new FSharpSet<long>(Operators.CreateSequence(SeqModule.Delay<long>(new GroupIdsProvider(groupIds))));
            return AsyncPrimitives.MakeAsync<FSharpSet<long>>(new SetSuccessContinuation(notLeftOrKickedGoupIdsSet));
        }
    }

    /// <summary>
    /// Runs the storage read and feeds its chat list to the binder, continuing in the same
    /// activation, so a failure in the read reaches the caller instead of a set.
    /// </summary>
    internal sealed class ChatIdSetBind : FSharpFunc<AsyncActivation<FSharpSet<long>>, AsyncReturn>{
        public FSharpAsync<FSharpList<MtApi.Common.ChatEntry>> computation;
        public FSharpFunc<FSharpList<MtApi.Common.ChatEntry>, FSharpAsync<FSharpSet<long>>> binder;

        internal ChatIdSetBind(FSharpAsync<FSharpList<MtApi.Common.ChatEntry>> computation,
        FSharpFunc<FSharpList<MtApi.Common.ChatEntry>, FSharpAsync<FSharpSet<long>>> binder){
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpSet<long>> ctxt){
            return AsyncPrimitives.Bind<FSharpSet<long>, FSharpList<MtApi.Common.ChatEntry>>(ctxt, computation, binder);
        }
    }

    internal sealed class AllChatIdsAsync : FSharpFunc<Unit, FSharpAsync<FSharpSet<long>>>{
        internal AllChatIdsAsync(){
        }

        public override FSharpAsync<FSharpSet<long>> Invoke(Unit unitVar){
            // Because PeerListToMessage wraps this in Delay, the storage read starts only when the
            // async runs, and each run reads the chats afresh.
            var chats = Shared.Storage.Chat.getAllAsync();
            FSharpFunc<FSharpList<MtApi.Common.ChatEntry>, FSharpAsync<FSharpSet<long>>> buildSet = new ChatIdSetBuilder();
            return AsyncPrimitives.MakeAsync<FSharpSet<long>>(new ChatIdSetBind(chats, buildSet));
        }
    }

    /// <summary>
    /// Turns peers into forward targets in their stored order. A peer for which
    /// __n6d65a289540a1265b1b8f8af returns non-null is always kept. Otherwise, a peer for which
    /// __n931bb28792945b44698b9c2c returns non-null is kept only if its Id is in activeGroupIds.
    /// Any other peer is skipped.
    /// </summary>
    static IEnumerable<ForwardToPeer> ForwardPeerSequence(Dictionary<long, int> peersDict,
    long selfId,
    FSharpList<Shared.Storage.Types.PeerData> peers,
    FSharpSet<long> activeGroupIds){
        foreach (var peer in peers)
        {
            var matchValue = peer.Id;

            var tmp = Messenger.Shared.SystemTypes.Peer.__n6d65a289540a1265b1b8f8af(matchValue);
            if (tmp != null)
            {
                yield return BuildForwardTarget(peersDict, selfId, peer);
                // Without this continue, a peer that passed the first check would also be tested,
                // and possibly yielded, a second time.
                continue;
            }

            var tmp2 = Messenger.Shared.SystemTypes.Peer.__n931bb28792945b44698b9c2c(matchValue);
            if (tmp2 != null && activeGroupIds.Contains(peer.Id))
                yield return BuildForwardTarget(peersDict, selfId, peer);
        }
    }

    internal sealed class ForwardOrderComparer : OptimizedClosures.FSharpFunc<ForwardToPeer, ForwardToPeer, int>{
        internal ForwardOrderComparer(){
        }

        /// <summary>
        /// Higher Rank sorts first (descending). Equal ranks return 0, so their relative order is
        /// left to SortWith.
        /// </summary>
        public override int Invoke(ForwardToPeer first, ForwardToPeer second){
            // For example, first.Rank 5 and second.Rank 2 gives -1, so first sorts ahead. SortWith
            // is stable, so peers with equal ranks keep their stored order.
            int secondRank = second.Rank;
            int firstRank = first.Rank;
            if (secondRank < firstRank)
                return -1;

            return secondRank > firstRank ? 1 : 0;
        }
    }

    internal sealed class MessageResult : FSharpFunc<AsyncActivation<Message>, AsyncReturn>{
        public Message value;

        internal MessageResult(Message value){
            this.value = value;
        }

        /// <summary>
        /// Completes the async at once with the finished message.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Message> ctxt){
            return ctxt.OnSuccess(value);
        }
    }

    internal sealed class BuildMessageFromPeers : FSharpFunc<FSharpSet<long>, FSharpAsync<Message>>{
        public Dictionary<long, int> peersDict;
        public long selfId;
        public Dictionary<long, int> chatLastMessages;
        public Dictionary<int, MtApi.Common.UserStatus> statuses;
        public FSharpList<Shared.Storage.Types.PeerData> peers;

        internal BuildMessageFromPeers(Dictionary<long, int> peersDict,
        long selfId,
        Dictionary<long, int> chatLastMessages,
        Dictionary<int, MtApi.Common.UserStatus> statuses,
        FSharpList<Shared.Storage.Types.PeerData> peers){
            this.peersDict = peersDict;
            this.selfId = selfId;
            this.chatLastMessages = chatLastMessages;
            this.statuses = statuses;
            this.peers = peers;
        }

        public override FSharpAsync<Message> Invoke(FSharpSet<long> activeGroupIds){
            // ForwardPeerSequence is lazy; SortWith forces it, so the peer checks and
            // BuildForwardTarget calls run here. ToList then fixes the sorted order in an F# list.
            var orderedPeers =
            SeqModule.ToList<ForwardToPeer>(
            SeqModule.SortWith<ForwardToPeer>(new ForwardOrderComparer(),
            ForwardPeerSequence(peersDict, selfId, peers, activeGroupIds)));

            var msg = Message.NewLoadPeers(
            orderedPeers,
            statuses,
            chatLastMessages);
            return AsyncPrimitives.MakeAsync<Message>(new MessageResult(msg));
        }
    }

    internal sealed class MessageBind : FSharpFunc<AsyncActivation<Message>, AsyncReturn>{
        public FSharpAsync<FSharpSet<long>> computation;
        public FSharpFunc<FSharpSet<long>, FSharpAsync<Message>> binder;

        internal MessageBind(FSharpAsync<FSharpSet<long>> computation,
        FSharpFunc<FSharpSet<long>, FSharpAsync<Message>> binder){
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Message> ctxt){
            // Awaits the active group id set, then runs BuildMessageFromPeers on it in the same
            // activation.
            return AsyncPrimitives.Bind<Message, FSharpSet<long>>(ctxt, computation, binder);
        }
    }

    internal sealed class PeerListToMessage : FSharpFunc<FSharpList<Shared.Storage.Types.PeerData>, FSharpAsync<Message>>{
        public Dictionary<long, int> peersDict;
        public long selfId;
        public Dictionary<long, int> chatLastMessages;
        public Dictionary<int, MtApi.Common.UserStatus> statuses;

        internal PeerListToMessage(Dictionary<long, int> peersDict,
        long selfId,
        Dictionary<long, int> chatLastMessages,
        Dictionary<int, MtApi.Common.UserStatus> statuses){
            this.peersDict = peersDict;
            this.selfId = selfId;
            this.chatLastMessages = chatLastMessages;
            this.statuses = statuses;
        }

        public override FSharpAsync<Message> Invoke(FSharpList<Shared.Storage.Types.PeerData> peers){
            // The chat set is requested only after the peer list has arrived, so the two storage
            // reads run one after the other, not in parallel.
            var activeGroupIds = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpSet<long>>(new AllChatIdsAsync());

            FSharpFunc<FSharpSet<long>, FSharpAsync<Message>> buildMessage = new BuildMessageFromPeers(
            peersDict,
            selfId,
            chatLastMessages,
            statuses,
            peers);

            return AsyncPrimitives.MakeAsync<Message>(new MessageBind(activeGroupIds, buildMessage));
        }
    }

    internal sealed class PeerListBind : FSharpFunc<AsyncActivation<Message>, AsyncReturn>{
        public FSharpAsync<FSharpList<Shared.Storage.Types.PeerData>> computation;
        public FSharpFunc<FSharpList<Shared.Storage.Types.PeerData>, FSharpAsync<Message>> binder;

        internal PeerListBind(FSharpAsync<FSharpList<Shared.Storage.Types.PeerData>> computation,
        FSharpFunc<FSharpList<Shared.Storage.Types.PeerData>, FSharpAsync<Message>> binder){
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Message> ctxt){
            // Awaits the peer list computation, then passes the list to the binder; the binder's
            // async result becomes the final Message.
            return AsyncPrimitives.Bind<Message, FSharpList<Shared.Storage.Types.PeerData>>(ctxt, computation, binder);
        }
    }
}
}
