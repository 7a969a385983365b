namespace Messenger.Storage
{
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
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
    }
}
