// Media in the chat page: a photo the other account sends shows in its row of the chat (the row's image view
// downloads it) and tapping it opens the full-screen media view.
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;

namespace Messenger.AppTests
{
    /// <summary>
    /// A fact that drives the shared AppHost app while a second raw client, playing the photo's
    /// sender, talks to the same in-process server.
    /// </summary>
    public class ChatMediaTests
    {
        /// <summary>
        /// The other account: it connects with its own auth key, which the test then binds to the
        /// friend user in the store.
        /// </summary>
        sealed class Sender : Client.MtProtoClient
        {
            public Sender(IPEndPoint endPoint) : base("media", endPoint) { }
        }

        /// <summary>
        /// Lists the Android views the activity shows, for timeout messages. The activity is read
        /// from AppHost's non-public field, and listing runs on the main looper because views
        /// belong to the UI thread.
        /// </summary>
        static string Views()
        {
            string s = null;
            var activity = (AndroidX.Fragment.App.FragmentActivity)typeof(AppHost).GetField("activity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(AppHost.App);
            AppHost.OnMain(() => s = Start.Screen.Views(activity));
            return s;
        }

        /// <summary>The files the shown page's images show (as "Image:path").</summary>
        static string Images()
        {
            string s = "";
            // Walks the Forms logical tree depth-first and writes one line per Image. A source
            // that is not a file prints as "Image:" with nothing after it, so "Image:/" matches
            // only once a photo has a local absolute path.
            void Walk(global::Xamarin.Forms.Element e)
            {
                if (e is global::Xamarin.Forms.Image i) s += $"{e.GetType().Name}:{(i.Source as global::Xamarin.Forms.FileImageSource)?.File}\n";
                foreach (var c in ((global::Xamarin.Forms.IElementController)e).LogicalChildren) Walk(c);
            }
            AppHost.OnMain(() => Walk(Start.Screen.CurrentPage()));
            return s;
        }

        /// <summary>
        /// Polls every 300 ms and checks the token only between polls. On expiry it fails with
        /// what(), computed at that moment, so the message shows the state at timeout.
        /// </summary>
        static async Task Until(Func<bool> done, Func<string> what, CancellationToken ct)
        {
            while (!done())
            {
                if (ct.IsCancellationRequested) Assert.Fail("timed out waiting for: " + what());
                await Task.Delay(300);
            }
        }

        [Fact]
        public async Task ReceivedPhotoShowsInItsRowAndOpensFullScreen()
        {
            var app = AppHost.App;
            // Sign-in may throw while the list still shows "Syncing"; that case counts as signed
            // in, and any other failure propagates.
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser("15550420", "Photo", "Sender");
            var client = new Sender(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            // The auth key is matched by its bytes, so the client's requests act as the friend
            // from here on.
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;

            // A 2 x 2 PNG uploaded in one part and sent with a caption.
            var png = Convert.FromHexString("89504E470D0A1A0A0000000D49484452000000020000000208060000007BA55F6D0000001049444154789C63F8CF00C4FF191810000035F104FCA6E0B8E80000000049454E44AE426082");
            // Clearing the sign bit keeps the file id non-negative.
            long fileId = Random.Shared.NextInt64() & long.MaxValue;
            // The whole file goes up as part 0, matching the one part that the InputFileEntry
            // below declares under the same id.
            Assert.True((await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Upload.saveFilePart(fileId, 0, png)), null, cts.Token)).IsOk);
            var media = InputMedia.NewInputMediaUploadedPhoto(new InputMediaUploadedPhoto(InputFile.NewInputFileEntry(new InputFileEntry(fileId, 1, "dot.png", "")), null, null));
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMedia(false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, media, "A dot", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk, sent.IsError ? sent.ErrorValue.ToString() : "");

            // The id is widened as unsigned, so it cannot sign-extend into the flag bits before
            // the user flag is OR'ed in.
            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            // Opening is retried on each poll because the app may not have the message yet; each
            // try waits a second before checking for the caption.
            await Until(() => { AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer)); Thread.Sleep(1000); return app.Screen().Contains("A dot"); }, app.Screen, cts.Token);
            // The row's image view shows the downloaded photo.
            await Until(() => Images().Contains("Image:/"), () => Images() + Views(), cts.Token);

            // A tap on it opens the full-screen view, where SelveliaImageView shows the photo.
            AppHost.OnMain(() =>
            {
                global::Xamarin.Forms.Image image = null;
                void Find(global::Xamarin.Forms.Element e)
                {
                    // Keeps the last file-sourced image in tree order. If there is none, the tap
                    // below throws and OnMain rethrows the error.
                    if (e is global::Xamarin.Forms.Image i && i.Source is global::Xamarin.Forms.FileImageSource) image = i;
                    foreach (var c in ((global::Xamarin.Forms.IElementController)e).LogicalChildren) Find(c);
                }
                Find(Start.Screen.CurrentPage());
                image.GestureRecognizers.OfType<global::Xamarin.Forms.TapGestureRecognizer>().First().SendTapped(image);
            });
            // The full-screen view is recognised by its type in the Android view list, not by the
            // rendered page text.
            await Until(() => Views().Contains("SelveliaImageView"), () => app.Screen() + Views(), cts.Token);
            // Its header shows the photo's size.
            app.WaitFor($"  {png.Length} B\n");

            // The full-screen view closes, then back to the chats list for the next test.
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            // Waits for the root page before the next test runs.
            app.WaitFor("< Contacts >");
        }
    }
}
