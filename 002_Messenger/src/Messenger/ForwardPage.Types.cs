/*
 * Types behind the forward page: the target chat record, the page's message union, and the handler
 * that turns the page model into one async forward job. PeerForwardHandler chains one step per
 * selected chat so chats are handled one after another: each step resolves the chat's input peer,
 * builds its queue items (the typed text, if any, then the forward) and puts them on the message
 * queue in order. Message cases are built through the New factories, or shared instances for the
 * cases without data, and told apart by Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    public static partial class ForwardPage
    {
        /// <summary>A chat the messages can be forwarded to, with its rank (the last message date) for ordering.</summary>
        [Serializable]
        public sealed partial class ForwardToPeer
        {
            /// <summary>
            /// The chat this entry stands for.
            /// </summary>
            public readonly PeerData peer;
            /// <summary>
            /// Rank returns this same value, so ordering by Rank orders by it.
            /// </summary>
            public readonly int Messages;
            public ForwardToPeer(PeerData peer, int messages) { this.peer = peer; Messages = messages; }
            /// <summary>
            /// peerInfo and Peer both return the same peer field.
            /// </summary>
            public PeerData peerInfo => peer;
            public int Rank => Messages;
            public PeerData Peer => peer;
        }

        internal sealed partial class DelayedModelWork
        {
            /// <summary>
            /// Public and writable, so holders can swap the model it carries.
            /// </summary>
            public ForwardPage.Model model;
            internal DelayedModelWork(ForwardPage.Model model) { this.model = model; }
        }

        /// <summary>
        /// Forwards the messages to every chosen chat (with the typed text sent first) through the message queue, each with
        /// fresh random ids (ForwardMessageIdFactory, ForwardMessagesRequest): the copies show at once as pending and are sent
        /// again while the server can't be reached.
        /// </summary>
        internal sealed class PeerForwardHandler : FSharpFunc<InputPeer, FSharpAsync<Unit>>
        {
            readonly ForwardPage.Model model;
            /// <summary>
            /// Only the model is kept; the steps built in Invoke read its selection, text and
            /// messages.
            /// </summary>
            internal PeerForwardHandler(ForwardPage.Model model, int selfId) { this.model = model; }
            /// <summary>
            /// fromPeer is the chat the messages come from; it goes into each chat's forward
            /// request.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(InputPeer fromPeer)
            {
                // The chain starts as an async that does nothing; nothing below runs until the
                // returned async is started.
                var work = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                // The selection is read when Invoke runs; chats picked afterwards are not in this
                // job.
                foreach (var peerId in model.selectedPeers.ToList())
                {
                    // Read per chat inside the loop, so each step's closure holds its own copy.
                    var text = model.message;
                    // The lambda binds to this copy of the chain so far; binding to work itself
                    // would pick up the later reassignments and make a step wait on itself.
                    var previous = work;
                    // Each chat's step starts only after the previous chat's step finishes, so
                    // chats go in selection order.
                    work = Then(previous, _ => Then(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), toPeer =>
                    {
                        var requests = new List<Messenger.Shared.MessageQueue.QueueItemType>();
                        // Whitespace-only text adds no send; otherwise the text is trimmed and
                        // sent first, with a random 64-bit id from eight random bytes.
                        if (!string.IsNullOrWhiteSpace(text))
                            requests.Add(Messenger.Shared.MessageQueue.QueueItemType.NewSendMessage(new MtProto.Api.Scheme.Params.Messages_SendMessage(false, false, false, true, toPeer, null, text.Trim(), BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0), null, null, null)));
                        // A new id factory per chat, seeded with the current Unix time, so each
                        // chat's copies get their own ids.
                        var idFactory = new ForwardMessageIdFactory(Date.getUnixTimestamp());
                        // Each message with its index gives a three-part tuple; the parts are
                        // passed below as separate arrays, Item2 before Item1, then Item3.
                        var items = model.messagesToForward.Select((m, i) => idFactory.Invoke(i, m)).ToArray();
                        // The request object is invoked at once with the same list that is queued
                        // next, so anything it adds to requests is queued after the text.
                        new ForwardMessagesRequest(model, fromPeer, requests, toPeer, items.Select(x => x.Item2).ToArray(), items.Select(x => x.Item1).ToArray(), items.Select(x => x.Item3).ToArray()).Invoke(null);
                        // Items are put on the queue in list order, each awaited before the next.
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.For(requests, FSharpFunc<Messenger.Shared.MessageQueue.QueueItemType, FSharpAsync<Unit>>.FromConverter(r =>
                            Messenger.Server.MessageQueue.putAsync(r, Messenger.Shared.Client.current)));
                    }));
                }
                // Returned cold: starting it runs every chat's step.
                return work;
            }

            /// <summary>
            /// Executes one request on the shared current client and drops its result.
            /// </summary>
            static FSharpAsync<Unit> Run<T>(MtProto.Client.Client.Request<T, MtProto.Client.Client.RequestError> request) =>
                Then(MtProto.Client.Client.Request.executeAsync((MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current, request), _ => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());

            /// <summary>
            /// Async bind taking a C# lambda: next runs with first's result once first completes.
            /// </summary>
            static FSharpAsync<U> Then<T, U>(FSharpAsync<T> first, Func<T, FSharpAsync<U>> next) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(first, FSharpFunc<T, FSharpAsync<U>>.FromConverter(x => next(x)));
        }

        /// <summary>
        /// An async step that, in the given activation, runs computation and then continues with
        /// the async binder returns for its input peer.
        /// </summary>
        internal sealed class PeerBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<InputPeer> computation; readonly FSharpFunc<InputPeer, FSharpAsync<Unit>> binder;
            internal PeerBindStep(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>The forward page's messages.</summary>
        [Serializable]
        public abstract partial class Message
        {
            /// <summary>
            /// Each case's Tag value; Close, Return and Forward have no class of their own and are
            /// told apart only by it.
            /// </summary>
            public static class Tags
            {
                public const int Init = 0; public const int Close = 1; public const int Return = 2; public const int UpdateKeyboardHeight = 3;
                public const int UpdateSearchStatus = 4; public const int CheckParticipants = 5; public const int UpdateParticipants = 6;
                public const int UpdateUserStatus = 7; public const int Draft = 8; public const int Forward = 9; public const int UpdateSelection = 10;
                public const int PeersDataChanged = 11; public const int LoadPeers = 12;
            }
            public abstract int Tag { get; }
            /// <summary>
            /// The data-less cases share this class and differ only by tag.
            /// </summary>
            sealed class Simple : Message { readonly int tag; internal Simple(int tag) { this.tag = tag; } public override int Tag => tag; }

            /// <summary>
            /// Carries the messages to forward and an optional callback.
            /// </summary>
            public sealed class Init : Message { public readonly FSharpList<DialogMessage> _messages; public readonly FSharpOption<FSharpFunc<Unit, Unit>> _doneFn; public Init(FSharpList<DialogMessage> messages, FSharpOption<FSharpFunc<Unit, Unit>> doneFn) { _messages = messages; _doneFn = doneFn; } public override int Tag => Tags.Init; }
            public sealed class UpdateKeyboardHeight : Message { public readonly double item; public UpdateKeyboardHeight(double item) { this.item = item; } public override int Tag => Tags.UpdateKeyboardHeight; }
            public sealed class UpdateSearchStatus : Message { public readonly Models.ChatsInfoPage.SearchStatus _status; public UpdateSearchStatus(Models.ChatsInfoPage.SearchStatus status) { _status = status; } public override int Tag => Tags.UpdateSearchStatus; }
            public sealed class CheckParticipants : Message { public readonly FSharpList<ForwardToPeer> item; public CheckParticipants(FSharpList<ForwardToPeer> item) { this.item = item; } public override int Tag => Tags.CheckParticipants; }
            /// <summary>
            /// Same key and value types as the participant counts in LoadPeers.
            /// </summary>
            public sealed class UpdateParticipants : Message { public readonly Tuple<long, int>[] item; public UpdateParticipants(Tuple<long, int>[] item) { this.item = item; } public override int Tag => Tags.UpdateParticipants; }
            public sealed class UpdateUserStatus : Message { public readonly Tuple<int, UserStatus>[] item; public UpdateUserStatus(Tuple<int, UserStatus>[] item) { this.item = item; } public override int Tag => Tags.UpdateUserStatus; }
            public sealed class Draft : Message { public readonly string _text; public Draft(string text) { _text = text; } public override int Tag => Tags.Draft; }
            public sealed class UpdateSelection : Message { public readonly long _peer; public UpdateSelection(long peer) { _peer = peer; } public override int Tag => Tags.UpdateSelection; }
            public sealed class PeersDataChanged : Message { public readonly IEnumerable<PeerData> item; public PeersDataChanged(IEnumerable<PeerData> item) { this.item = item; } public override int Tag => Tags.PeersDataChanged; }
            /// <summary>
            /// Carries the chats to show, user statuses by user id and participant counts by peer
            /// id.
            /// </summary>
            public sealed class LoadPeers : Message { public readonly FSharpList<ForwardToPeer> item1; public readonly Dictionary<int, UserStatus> item2; public readonly Dictionary<long, int> _participantCount; public LoadPeers(FSharpList<ForwardToPeer> item1, Dictionary<int, UserStatus> item2, Dictionary<long, int> participantCount) { this.item1 = item1; this.item2 = item2; _participantCount = participantCount; } public override int Tag => Tags.LoadPeers; }

            public static Message NewInit(FSharpList<DialogMessage> messages, FSharpOption<FSharpFunc<Unit, Unit>> doneFn) => new Init(messages, doneFn);
            /// <summary>
            /// Close, Return and Forward are single shared instances holding no data.
            /// </summary>
            public static Message Close { get; } = new Simple(Tags.Close);
            public static Message Return { get; } = new Simple(Tags.Return);
            public static Message NewUpdateKeyboardHeight(double item) => new UpdateKeyboardHeight(item);
            public static Message NewUpdateSearchStatus(Models.ChatsInfoPage.SearchStatus status) => new UpdateSearchStatus(status);
            public static Message NewCheckParticipants(FSharpList<ForwardToPeer> item) => new CheckParticipants(item);
            public static Message NewUpdateParticipants(Tuple<long, int>[] item) => new UpdateParticipants(item);
            public static Message NewUpdateUserStatus(Tuple<int, UserStatus>[] item) => new UpdateUserStatus(item);
            public static Message NewDraft(string text) => new Draft(text);
            public static Message Forward { get; } = new Simple(Tags.Forward);
            public static Message NewUpdateSelection(long peer) => new UpdateSelection(peer);
            public static Message NewPeersDataChanged(IEnumerable<PeerData> item) => new PeersDataChanged(item);
            public static Message NewLoadPeers(FSharpList<ForwardToPeer> item1, Dictionary<int, UserStatus> item2, Dictionary<long, int> participantCount) => new LoadPeers(item1, item2, participantCount);
        }
    }
}
