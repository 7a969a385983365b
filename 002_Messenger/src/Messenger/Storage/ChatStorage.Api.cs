namespace Messenger.Storage
{
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using MtProto.Api.Scheme.Common;
    using ChatMessage = Messenger.Models.ChatPage.ChatMessage;
    using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
    using MtProtoClient = MtProto.Client.Client.MtProtoClient;
    using Model = Messenger.Models.ChatPage.Model;
    using PeerData = Messenger.Shared.Storage.Types.PeerData;
    using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;

    /// <summary>
    /// The chat page's model from storage: its peer info and data, then its first page of messages.
    /// </summary>
    public static partial class ChatStorage
    {
        internal const string Tag = "Messenger/ChatStorage";

        public static FSharpAsync<Model> createModelAsync(PeerInfo peerInfo, PeerData peerData) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LoggedModelCreation(
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CreateModelComputation(peerInfo, peerData))));

        public static FSharpAsync<Model> createModelFromPeerIdAsync(long peerId) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ModelFromPeerIdWorkflow(peerId));

        /// <summary>Chat page rows from stored messages: their replies and senders are read first.</summary>
        public static FSharpAsync<IEnumerable<ChatMessage>> dialogMessagesToChatMessages(Model model, FSharpOption<MtProtoClient> client, IEnumerable<DialogMessage> messages) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ChatMessagesBuilder(model, client, messages));

        /// <summary>The peers the messages name (senders, users of actions) that the page has no data for.</summary>
        internal static FSharpSet<long> getSendersIdsToLoad(Model model, IEnumerable<DialogMessage> messages) =>
            SetModule.OfSeq(new ReplyIdSequence(model, messages, null, null, null, null, null, null, null, 0, 0L).Where(id => !model.peersData.ContainsKey(id)));

        internal static void processSenders(Model model, FSharpList<Messenger.Shared.Storage.Types.PeerData> peersData)
        {
            foreach (Messenger.Shared.Storage.Types.PeerData peer in peersData)
                model.peersData[peer.Id] = peer;
        }

        /// <summary>The peer ids a page of messages names: each sender, and the users an action adds or removes.</summary>
        internal sealed partial class ReplyIdSequence
        {
            public Model model;
            public IEnumerable<DialogMessage> messages;
            public IEnumerator<DialogMessage> @enum;
            public MessageService service;
            public object item5;
            public object item6;
            public IEnumerator<long> enum0;
            public IEnumerator<long> enum1;
            public IEnumerator<int> enum2;
            public int State;
            public long current;

            public ReplyIdSequence(Model model, IEnumerable<DialogMessage> messages, IEnumerator<DialogMessage> @enum, MessageService service, object item5, object item6,
                IEnumerator<long> enum0, IEnumerator<long> enum1, IEnumerator<int> enum2, int state, long current)
            {
                this.model = model;
                this.messages = messages;
                this.@enum = @enum;
                this.service = service;
                this.item5 = item5;
                this.item6 = item6;
                this.enum0 = enum0;
                this.enum1 = enum1;
                this.enum2 = enum2;
                this.State = state;
                this.current = current;
            }

            static IEnumerable<long> PeersOf(DialogMessage message)
            {
                const long userFlag = Messenger.Shared.SystemTypes.Peer.UserFlag;
                if (message.FromId != null)
                    yield return (long)(uint)message.FromId.Value | userFlag;
                if (message.Message is Message.MessageService s)
                {
                    if (s.Item.Action is MessageAction.MessageActionChatAddUser add)
                        foreach (int user in add.Item.Users)
                            yield return (long)(uint)user | userFlag;
                    else if (s.Item.Action is MessageAction.MessageActionChatDeleteUser delete)
                        yield return (long)(uint)delete.Item.UserId | userFlag;
                }
            }

            public override int GenerateNext(ref IEnumerable<long> next)
            {
                if (State == 0)
                {
                    enum0 = messages.SelectMany(PeersOf).ToList().GetEnumerator();
                    State = 2;
                }
                if (State == 2 && enum0.MoveNext())
                {
                    current = enum0.Current;
                    return 1;
                }
                Close();
                return 0;
            }
        }

        internal sealed partial class ServerBindClosure
        {
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, server, binder);
        }
    }
}
