// Files in a chat: a file picked from the chat's attach sheet ("Documents": the Android picker answers with the newest
// file of the picker's folder, MESSENGER_MEDIA_DIR) reaches the other account with its name, and its download gives the same bytes.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;

namespace Messenger.AppTests
{
    public class DocumentTests
    {
        sealed class Receiver : Client.MtProtoClient
        {
            public Receiver(IPEndPoint endPoint) : base("docs", endPoint) { }
        }

        static Task<T> Run<T>(FSharpAsync<T> a, CancellationToken ct) => FSharpAsync.StartAsTask(a, null, ct);

        /// <summary>A new friend (a raw client) who writes first, so the app knows the chat; the app opens it.</summary>
        static async Task<(UserRecord me, UserRecord friend, Receiver client)> OpenChatWithNewFriend(string phone, CancellationToken ct)
        {
            var app = AppHost.App;
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser(phone, "File", "Friend");
            var client = new Receiver(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(ct);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;
            Assert.True((await Run(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, "Send it to me", Random.Shared.NextInt64(), null, null, null)), ct)).IsOk);
            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            while (!app.Screen().Contains("Send it to me"))
            {
                ct.ThrowIfCancellationRequested();
                AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer));
                await Task.Delay(1000, ct);
            }
            return (me, friend, client);
        }

        /// <summary>The picker's folder (MESSENGER_MEDIA_DIR) holding one file; the attach icon, then the sheet's choice.</summary>
        static string PickFromAttachSheet(string fileName, byte[] bytes, string choice)
        {
            var dir = Directory.CreateTempSubdirectory("messenger-docs-").FullName;
            File.WriteAllBytes(Path.Combine(dir, fileName), bytes);
            System.Environment.SetEnvironmentVariable("MESSENGER_MEDIA_DIR", dir);
            AppHost.App.Tap(Messenger.Icons.fileCircuit.Item1);
            AppHost.App.WaitFor(choice);
            AppHost.App.Tap(choice);
            return dir;
        }

        /// <summary>The friend's copy of the app's first message with media, its document and the document's bytes downloaded.</summary>
        static async Task<(DocumentEntry document, byte[] bytes)> Received(UserRecord me, UserRecord friend, Receiver client, string dir, CancellationToken ct)
        {
            var store = AppHost.Server.Store;
            MessageRecord sent = null;
            while (sent == null)
            {
                await Task.Delay(200, ct);
                lock (store.Gate)
                    sent = friend.Dialogs.TryGetValue(PeerKey.User(me.Id), out var d) ? d.Messages.Values.FirstOrDefault(m => m.Media != null) : null;
            }
            var document = ((Document.DocumentEntry)((MessageMedia.MessageMediaDocument)sent.Media).Item.Document.Value).Item;
            var location = InputFileLocation.NewInputDocumentFileLocation(new InputDocumentFileLocation(document.Id, document.AccessHash, document.FileReference, ""));
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
            Assert.NotNull(await Run(Shared.FileApi.download(client, location, document.Size, Path.Combine(dir, "got"), cts), ct));
            return (document, File.ReadAllBytes(Path.Combine(dir, "got")));
        }

        [Fact]
        public async Task FilePickedFromTheAttachSheetArrivesWithItsNameAndTheSameBytes()
        {
            var app = AppHost.App;
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var (me, friend, client) = await OpenChatWithNewFriend("15550530", cts.Token);

            // "Documents": the picker hands over the folder's file, 150000 bytes (three upload parts).
            var bytes = new byte[150000].Select((_, i) => (byte)(i * 13 + i / 256)).ToArray();
            var dir = PickFromAttachSheet("notes.bin", bytes, global::Localization.Resources.ChatPage_Documents);

            var (document, got) = await Received(me, friend, client, dir, cts.Token);
            Assert.Equal("notes.bin", document.Attributes.OfType<DocumentAttribute.DocumentAttributeFilename>().Single().Item.FileName);
            Assert.Equal(bytes, got);

            // The sent row shows the file's name; back to the chats list for the next test.
            app.WaitFor("notes.bin");
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            app.WaitFor("< Contacts >");
        }

        [Fact]
        public async Task VideoPickedFromTheAttachSheetArrivesAsAVideoThatPlaysFullScreen()
        {
            var app = AppHost.App;
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var (me, friend, client) = await OpenChatWithNewFriend("15550531", cts.Token);

            // "Photo or video": the gallery hands over the folder's video (an mp4 header and 100000 more bytes).
            var bytes = Convert.FromHexString("00000018667479706D7034320000000006D703432069736F6D").Concat(new byte[100000].Select((_, i) => (byte)(i * 7))).ToArray();
            var dir = PickFromAttachSheet("clip.mp4", bytes, global::Localization.Resources.ChatPage_PhotoOrVideo);

            var (document, got) = await Received(me, friend, client, dir, cts.Token);
            Assert.Equal("video/mp4", document.MimeType);
            Assert.Contains(document.Attributes, a => a.IsDocumentAttributeVideo);
            Assert.Equal(bytes, got);

            // The sent row is a video (its length shows); a tap on it opens the full-screen view, which plays the file.
            app.WaitFor("0:00");
            app.Tap(Messenger.Icons.selveliaPlayFilled.Item1);
            string views = null;
            for (int i = 0; i < 50 && (views == null || !views.Contains("CustomVideoPlayer")); i++)
            {
                await Task.Delay(200, cts.Token);
                var activity = (AndroidX.Fragment.App.FragmentActivity)typeof(AppHost).GetField("activity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(app);
                AppHost.OnMain(() => views = Start.Screen.Views(activity));
            }
            Assert.Contains("CustomVideoPlayer -> CustomVideoPlayerRenderer", views);

            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            app.WaitFor("< Contacts >");
        }
    }
}
