// Media in a chat: a photo the app sends through its message queue (the queue uploads the file in parts) reaches
// the other account, whose download of it by its file location gives the same bytes; and a photo the other account uploads in
// parts and sends is downloaded by the app's media storage (as the chat's image view does) with the same bytes; an upload whose
// connection drops after its first part goes on from the next part once connected again, and the photo arrives whole.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MtProto.Client;
using Xunit;
using Shared = Messenger.Shared;

namespace Messenger.AppTests
{
    public class MediaTests
    {
        sealed class OtherClient : Client.MtProtoClient
        {
            public OtherClient(IPEndPoint endPoint) : base("other", endPoint) { }
        }

        static Task<T> Run<T>(FSharpAsync<T> a, CancellationToken ct) => FSharpAsync.StartAsTask(a, null, ct);

        [Fact]
        public async Task PhotoSentFromTheAppIsDownloadedByTheOtherAccountWithTheSameBytes()
        {
            var app = AppHost.App;
            // Signed up is enough here (the first sync may still show "Syncing...").
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var other = store.AddUser("15550177", "Photo", "Friend");
            var client = new OtherClient(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = other.Id;

            // A PNG header (100 x 80) and 150000 more bytes: three parts of 64 KiB.
            var bytes = Convert.FromHexString("89504E470D0A1A0A0000000D4948445200000064000000500806000000").Concat(new byte[150000].Select((_, i) => (byte)(i * 7))).ToArray();
            var dir = Directory.CreateTempSubdirectory("messenger-media-").FullName;
            var path = Path.Combine(dir, "photo.png");
            File.WriteAllBytes(path, bytes);
            string md5;
            using (var f = File.OpenRead(path)) md5 = Convert.ToHexString(Messenger.Core.Hash.md5(f)).ToLowerInvariant();

            // As the chat page sends a picked photo: a file link, then the uploaded-photo media through the message queue.
            long randomId = Random.Shared.NextInt64();
            var link = await Run(Shared.Storage.Helpers.getFileLinkForMd5(randomId, "photo.png", path, Shared.Storage.Types.FileLinkType.Photo, md5), cts.Token);
            var media = InputMedia.NewInputMediaUploadedPhoto(new InputMediaUploadedPhoto(InputFile.NewInputFileEntry(new InputFileEntry(link.Id, 0, "photo.png", md5)), null, null));
            var peer = InputPeer.NewInputPeerUser(new InputPeerUser(other.Id, other.AccessHash));
            await Run(Messenger.Server.MessageQueue.putAsync(Shared.MessageQueue.QueueItemType.NewSendMedia(
                new Messages_SendMedia(false, false, true, peer, null, media, "", randomId, null, null, null)), Shared.Client.current), cts.Token);

            MessageRecord sent = null;
            while (sent == null)
            {
                await Task.Delay(100, cts.Token);
                lock (store.Gate)
                    sent = other.Dialogs.TryGetValue(PeerKey.User(me.Id), out var d) ? d.Messages.Values.FirstOrDefault(m => m.Media != null) : null;
            }
            var photo = (Photo.PhotoEntry)((MessageMedia.MessageMediaPhoto)sent.Media).Item.Photo.Value;
            var size = photo.Item.Sizes.OfType<PhotoSize.PhotoSizeEntry>().Single(s => s.Item.Type == "x").Item;
            Assert.Equal((100, 80), (size.W, size.H));

            var location = InputFileLocation.NewInputPhotoFileLocation(new InputPhotoFileLocation(photo.Item.Id, photo.Item.AccessHash, photo.Item.FileReference, "x"));
            var got = await Run(Shared.FileApi.download(client, location, size.Size, Path.Combine(dir, "got.png"), cts), cts.Token);
            Assert.NotNull(got);
            Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(dir, "got.png")));

            var back = bytes.Reverse().ToArray();
            long fileId = Random.Shared.NextInt64() & long.MaxValue;
            for (int part = 0; part * 65536 < back.Length; part++)
                Assert.True((await Run(Client.Request.executeAsync(client, Api.Upload.saveFilePart(fileId, part, back.Skip(part * 65536).Take(65536).ToArray())), cts.Token)).IsOk);
            var upload = InputMedia.NewInputMediaUploadedPhoto(new InputMediaUploadedPhoto(InputFile.NewInputFileEntry(new InputFileEntry(fileId, 3, "back.png", "")), null, null));
            Assert.True((await Run(Client.Request.executeAsync(client, Api.Messages.sendMedia(false, false, true, InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)),
                null, upload, "", Random.Shared.NextInt64(), null, null, null)), cts.Token)).IsOk);
            var received = store.Photos.Values.Single(p => store.PhotoFiles[p.Id].SequenceEqual(back));
            var locations = Microsoft.FSharp.Core.FuncConvert.FromFunc((long id, long hash, string type) =>
                InputFileLocation.NewInputPhotoFileLocation(new InputPhotoFileLocation(id, hash, new byte[0], type)));
            var file = await Run(Messenger.Storage.MediaStorage.downloadPhotoSize(Shared.Storage.Storage.Images, received.Sizes.OfType<PhotoSize.PhotoSizeEntry>().Last().Item,
                received.Id, received.AccessHash, locations, new CancellationTokenSource(), Shared.Client.getMediaClient()), cts.Token);
            Assert.True(file.IsOk, file.IsError ? file.ErrorValue.ToString() : "");
            Assert.Equal(back, File.ReadAllBytes(file.ResultValue));
        }

        [Fact]
        public async Task PhotoUploadInterruptedByADroppedConnectionResumesAndArrivesWhole()
        {
            var app = AppHost.App;
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var other = store.AddUser("15550178", "Resume", "Friend");

            // A PNG header and 400000 more bytes: seven parts of 64 KiB.
            var bytes = Convert.FromHexString("89504E470D0A1A0A0000000D4948445200000064000000500806000000").Concat(new byte[400000].Select((_, i) => (byte)(i * 13))).ToArray();
            var path = Path.Combine(Directory.CreateTempSubdirectory("messenger-media-").FullName, "resume.png");
            File.WriteAllBytes(path, bytes);
            string md5;
            using (var f = File.OpenRead(path)) md5 = Convert.ToHexString(Messenger.Core.Hash.md5(f)).ToLowerInvariant();
            long randomId = Random.Shared.NextInt64();
            var link = await Run(Shared.Storage.Helpers.getFileLinkForMd5(randomId, "resume.png", path, Shared.Storage.Types.FileLinkType.Photo, md5), cts.Token);

            // Once the first part is acknowledged, the connection the upload goes on drops.
            int dropped = 0;
            var acknowledged = new System.Collections.Generic.List<int>();
            using var progress = Shared.FileApi.fileEventStream.Sub(Microsoft.FSharp.Core.FuncConvert.FromAction<Tuple<string, Shared.FileEvent>>(e =>
            {
                if (e.Item1 != randomId.ToString()) return;
                lock (acknowledged) acknowledged.Add(((Shared.FileEvent.UploadDownload)e.Item2).Item);
                if (Interlocked.CompareExchange(ref dropped, 1, 0) == 0)
                    Shared.Client.getMediaClient().Socket.Value.Shutdown(System.Net.Sockets.SocketShutdown.Both);
            }));
            var media = InputMedia.NewInputMediaUploadedPhoto(new InputMediaUploadedPhoto(InputFile.NewInputFileEntry(new InputFileEntry(link.Id, 0, "resume.png", md5)), null, null));
            await Run(Messenger.Server.MessageQueue.putAsync(Shared.MessageQueue.QueueItemType.NewSendMedia(new Messages_SendMedia(false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(other.Id, other.AccessHash)), null, media, "", randomId, null, null, null)), Shared.Client.current), cts.Token);

            MessageRecord sent = null;
            while (sent == null)
            {
                await Task.Delay(100, cts.Token);
                lock (store.Gate)
                    sent = other.Dialogs.TryGetValue(PeerKey.User(me.Id), out var d) ? d.Messages.Values.FirstOrDefault(m => m.Media != null) : null;
            }
            // Each part was acknowledged once, in order: the upload went on from the part the drop interrupted.
            lock (acknowledged) Assert.Equal(new[] { 14, 28, 42, 57, 71, 85, 100 }, acknowledged);
            var photo = (Photo.PhotoEntry)((MessageMedia.MessageMediaPhoto)sent.Media).Item.Photo.Value;
            Assert.Equal(bytes, store.PhotoFiles[photo.Item.Id]);
        }
    }
}
