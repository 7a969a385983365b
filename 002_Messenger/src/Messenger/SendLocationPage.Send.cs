using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Platform;
using Messenger.Platform.Dependency;
using Msg = Messenger.ChatPage.Model.Message;

namespace Messenger
{
    public static partial class SendLocationPage
    {
        /// <summary>
        /// The current position (the platform's last known one) sent to the chat as a geo point through the message
        /// queue (it shows at once as pending); nothing is sent when the platform has no position.
        /// </summary>
        public static FSharpAsync<FSharpOption<Msg>> sendCurrentAsync(long peerId) => FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
        {
            var position = global::Xamarin.Forms.DependencyService.Resolve<IDependency<IGeolocation>>().Dependency.LastKnownPosition();
            if (position == null) return (FSharpOption<Msg>)null;
            long randomId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
            var ip = await FSharpAsync.StartAsTask(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), null, null);
            var media = InputMedia.NewInputMediaGeoPoint(new InputMediaGeoPoint(InputGeoPoint.NewInputGeoPointEntry(position.Value)));
            await FSharpAsync.StartAsTask(Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(
                new MtProto.Api.Scheme.Params.Messages_SendMedia(false, false, true, ip, null, media, "", randomId, null, null, null)), Messenger.Shared.Client.current), null, null);
            return (FSharpOption<Msg>)null;
        }));
    }
}
