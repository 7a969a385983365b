/*
 * Holds the calls page's state and its update function in Fabulous's message-driven style. Each
 * message goes to update, which returns a new immutable Model, the commands to run and a
 * navigation request. A CallList removes duplicates and sorts itself in its constructor, so adding
 * calls and replacing them both go through the same step. A change to the list also returns a
 * command that loads peer data. Peer data is merged into the map through SetPeersData and
 * UpdateAvatar, and those messages return no command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.Models.Calls;
using Messenger.Shared.Storage.Types;

namespace Messenger.Models.Calls
{
    /// <summary>The call history the calls page shows, newest first, keyed by message id.</summary>
    public sealed class CallList
    {
        /// <summary>
        /// Holds at most one call per Id, sorted newest first, so every reader sees the calls in
        /// that order.
        /// </summary>
        readonly Call[] calls;
        /// <summary>
        /// GroupBy keeps source order within a group, so Last picks the entry supplied latest for
        /// an id. For example, [1 (date 5), 2 (date 3), 1 (date 7)] becomes [1 (date 7), 2 (date
        /// 3)]. The input order only decides which duplicate wins, because the Date sort comes
        /// after.
        /// </summary>
        public CallList(IEnumerable<Call> calls) { this.calls = calls.GroupBy(c => c.Id).Select(g => g.Last()).OrderByDescending(c => c.Date).ToArray(); }
        public static CallList Empty { get; } = new CallList(Array.Empty<Call>());
        public IEnumerable<Call> Values => calls;
        /// <summary>Incoming calls that ended as missed.</summary>
        public IEnumerable<Call> GetMissed => calls.Where(c => !c.Out && c.Action.Reason != null && c.Action.Reason.Value.Tag == 0);
        /// <summary>The peers the list needs titles and avatars for.</summary>
        public IEnumerable<long> Ids => calls.Select(c => c.PeerId).Distinct();
        /// <summary>
        /// The new items come after the existing ones in Concat, so a call in more replaces an
        /// existing call with the same Id.
        /// </summary>
        public CallList Add(IEnumerable<Call> more) => new CallList(calls.Concat(more));
    }
}

namespace Messenger
{
    // Model and Message of the calls page, written from their callers (CallsPage*.cs, AppPageCache).
    public static partial class CallsPage
    {
        public sealed class Model
        {
            public Model(long chatId, bool isAtCallsTab, CallList calls, FSharpMap<long, PeerData> peers)
            {
                this.chatId = chatId;
                this.isAtCallsTab = isAtCallsTab;
                this.calls = calls;
                this.peers = peers;
            }
            /// <summary>The account the list belongs to.</summary>
            public long chatId { get; }
            /// <summary>True when the Missed tab is selected.</summary>
            public bool isAtCallsTab { get; }
            public CallList calls { get; }
            public FSharpMap<long, PeerData> peers { get; }
            /// <summary>
            /// A peer that is not yet in the map gets PeerData.OfId(id) instead of failing, so a
            /// call can be shown before its peer loads. F# None is null, which is why the null
            /// check catches a miss.
            /// </summary>
            public PeerData peerData(long id) => peers.TryFind(id) is FSharpOption<PeerData> p && p != null ? p.Value : PeerData.OfId(id);
        }

        /// <summary>
        /// A hand-written form of an F# union: each case is a nested subclass, and the NewX
        /// factories return it typed as Message so update can switch on the case.
        /// </summary>
        public abstract class Message
        {
            public sealed class AddBatch : Message { public readonly IEnumerable<Call> item; public AddBatch(IEnumerable<Call> item) { this.item = item; } }
            public sealed class CallsChanged : Message { public readonly IEnumerable<Call> item; public CallsChanged(IEnumerable<Call> item) { this.item = item; } }
            public sealed class Navigate : Message { public readonly Tuple<AppPage, bool> item; public Navigate(Tuple<AppPage, bool> item) { this.item = item; } }
            public sealed class SetPeersData : Message { public readonly FSharpList<PeerData> item; public SetPeersData(FSharpList<PeerData> item) { this.item = item; } }
            public sealed class UpdateAvatar : Message { public readonly long peerId; public readonly FSharpOption<string> path; public UpdateAvatar(long peerId, FSharpOption<string> path) { this.peerId = peerId; this.path = path; } }
            public sealed class SelectTab : Message { public readonly bool missed; public SelectTab(bool missed) { this.missed = missed; } }
            public static Message NewAddBatch(IEnumerable<Call> item) => new AddBatch(item);
            public static Message NewCallsChanged(IEnumerable<Call> item) => new CallsChanged(item);
            public static Message NewNavigate(Tuple<AppPage, bool> item) => new Navigate(item);
            public static Message NewSetPeersData(FSharpList<PeerData> item) => new SetPeersData(item);
            public static Message NewUpdateAvatar(long peerId, FSharpOption<string> path) => new UpdateAvatar(peerId, path);
            public static Message NewSelectTab(bool missed) => new SelectTab(missed);
        }

        /// <summary>
        /// A fresh page starts on the all-calls tab (isAtCallsTab false), with no calls and no
        /// peers.
        /// </summary>
        public static Model empty(long chatId) => new Model(chatId, false, CallList.Empty, MapModule.Empty<long, PeerData>());

        /// <summary>
        /// The result for messages that change only the model: no commands and no navigation.
        /// </summary>
        static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> only(Model m) =>
            Tuple.Create(m, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);

        /// <summary>A new list of calls: its peers' titles and avatars are loaded next.</summary>
        static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> withPeers(Model m) =>
            Tuple.Create(m, Fabulous.Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LoadPeersForModel(m))), NavigationMessage.NoOp);

        /// <summary>
        /// Never mutates the given model. Changes to the list ask for peer data again, and peer
        /// messages merge into the existing map.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            switch (msg)
            {
                // Merges into the current list, where the new batch wins on a duplicate Id, then
                // requests peers for the merged list.
                case Message.AddBatch m: return withPeers(new Model(model.chatId, model.isAtCallsTab, model.calls.Add(m.item), model.peers));
                // Replaces the whole list instead of merging, so calls that are absent from m.item
                // disappear.
                case Message.CallsChanged m: return withPeers(new Model(model.chatId, model.isAtCallsTab, new CallList(m.item), model.peers));
                // Map.Add overwrites, so when a peer id appears twice, in the batch or already in
                // the map, the last value folded in is kept.
                case Message.SetPeersData m: return only(new Model(model.chatId, model.isAtCallsTab, model.calls, m.item.Aggregate(model.peers, (acc, p) => acc.Add(p.Id, p))));
                case Message.UpdateAvatar m:
                    // An avatar can arrive before the peer's data. In that case the placeholder
                    // from peerData is stored with the path, and a later SetPeersData for that id
                    // replaces the whole entry.
                    var old = model.peerData(m.peerId);
                    // A None path is null, so IsAvatarLoaded becomes false and AvatarLocation is
                    // cleared.
                    return only(new Model(model.chatId, model.isAtCallsTab, model.calls,
                        model.peers.Add(m.peerId, old with { AvatarLocation = m.path, IsAvatarLoaded = m.path != null })));
                case Message.SelectTab m: return only(new Model(model.chatId, m.missed, model.calls, model.peers));
                case Message.Navigate m:
                    // Leaves the model unchanged and pushes only the page in Item1.
                    return Tuple.Create(model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty, NavigationMessage.NewPush(m.item.Item1));
                // A message subtype that is not matched leaves the model unchanged.
                default: return only(model);
            }
        }
    }
}
