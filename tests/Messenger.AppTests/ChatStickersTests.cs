// The sticker icon of a chat's input panel: a tap opens the sticker panel under the input (it starts on the
// "Choose a sticker set below" page); the set's tile opens the set, its sticker's tile sends it to the other account; a
// second tap on the icon closes the panel. The bar's last icon opens the sticker store, where a set added shows in the panel.
using System;
using System.Collections.Generic;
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
    public class ChatStickersTests
    {
        sealed class Friend : Client.MtProtoClient
        {
            public Friend(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        static async Task Until(Func<bool> done, Func<string> what, CancellationToken ct)
        {
            while (!done())
            {
                if (ct.IsCancellationRequested) Assert.Fail("timed out waiting for: " + what());
                await Task.Delay(300);
            }
        }

        /// <summary>Taps the first tappable view holding an element of type (under the stack that shows the label text).</summary>
        static bool TapIn(string label, Type type)
        {
            bool done = false;
            AppHost.OnMain(() =>
            {
                global::Xamarin.Forms.Element root = Start.Screen.CurrentPage();
                // As the screen shows it: of a container of pages, only the page in front (not the pages it keeps, e.g. the store).
                IEnumerable<global::Xamarin.Forms.Element> All(global::Xamarin.Forms.Element e) => new[] { e }.Concat((e.GetType().GetProperty("CurrentPage")?.GetValue(e) is global::Xamarin.Forms.Page front
                    ? new global::Xamarin.Forms.Element[] { front } : ((global::Xamarin.Forms.IElementController)e).LogicalChildren.ToArray()).SelectMany(All));
                if (label != null)
                    root = All(root).FirstOrDefault(e => e is global::Xamarin.Forms.Label l && l.Text == label)?.Parent;
                var target = root == null ? null : All(root).Where(e => e is global::Xamarin.Forms.View v && v.GestureRecognizers.OfType<global::Xamarin.Forms.TapGestureRecognizer>().Any()
                    && (type == null || All(e).Any(c => type.IsInstanceOfType(c)))).LastOrDefault() as global::Xamarin.Forms.View;
                if (target != null)
                {
                    target.GestureRecognizers.OfType<global::Xamarin.Forms.TapGestureRecognizer>().First().SendTapped(target);
                    done = true;
                }
            });
            return done;
        }

        [Fact]
        public async Task StickerIconOpensAndClosesThePanel()
        {
            var app = AppHost.App;
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser("15550440", "Sticker", "Friend");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;
            var hi = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, "Stickers?", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(hi.IsOk, hi.IsError ? hi.ErrorValue.ToString() : "");
            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            await Until(() => { AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer)); Thread.Sleep(1000); return app.Screen().Contains("Stickers?"); }, app.Screen, cts.Token);

            // The server reads its sticker sets once, when first asked: a one-sticker set is given while none was read yet.
            bool sets = typeof(Messenger.Server.Store).GetField("stickerSets", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(store) == null;
            if (sets)
            {
                var dir = System.IO.Directory.CreateTempSubdirectory().FullName;
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "Dots"));
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, "Dots", "dot.png"), Convert.FromHexString("89504E470D0A1A0A0000000D49484452000000020000000208060000007BA55F6D0000001049444154789C63F8CF00C4FF191810000035F104FCA6E0B8E80000000049454E44AE426082"));
                System.Environment.SetEnvironmentVariable("MESSENGER_SERVER_STICKERS", dir);
            }

            // The sticker icon (its glyph) opens the panel; again closes it.
            app.Tap("\ue88b");
            await Until(() => app.Screen().Contains("Choose a sticker set below"), app.Screen, cts.Token);
            if (sets)
            {
                // The set's tile in the bar under the panel opens the set; its sticker's tile sends it.
                int n = 0;
                await Until(() => { app.Type("Message " + (n++ % 2 == 0 ? "a" : "b")); return TapIn(null, typeof(global::Xamarin.Forms.Image)); }, app.Screen, cts.Token);
                await Until(() => { app.Type("Message " + (n++ % 2 == 0 ? "a" : "b")); return app.Screen().Contains("Dots"); }, app.Screen, cts.Token);
                Assert.True(TapIn("Dots", null));
                await Until(() => { lock (store.Gate) return friend.Dialogs.Values.Any(d => d.Messages.Values.Any(m => m.Media != null)); }, app.Screen, cts.Token);
            }
            app.Tap("\ue88b");
            await Until(() => !app.Screen().Contains("Choose a sticker set below"), app.Screen, cts.Token);

            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            await Until(() => app.Screen().Contains("< Chats >"), app.Screen, cts.Token);
        }

        [Fact]
        public async Task SetAddedFromTheStoreShowsInThePanel()
        {
            var app = AppHost.App;
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser("15550441", "Store", "Friend");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;
            var hi = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, "Store?", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(hi.IsOk, hi.IsError ? hi.ErrorValue.ToString() : "");
            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            await Until(() => { AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer)); Thread.Sleep(1000); return app.Screen().Contains("Store?"); }, app.Screen, cts.Token);

            // The server serves one set, "Hearts", which the app's account has not installed.
            var dir = System.IO.Directory.CreateTempSubdirectory().FullName;
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "Hearts"));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, "Hearts", "heart.png"), Convert.FromHexString("89504E470D0A1A0A0000000D49484452000000020000000208060000007BA55F6D0000001049444154789C63F8CF00C4FF191810000035F104FCA6E0B8E80000000049454E44AE426082"));
            System.Environment.SetEnvironmentVariable("MESSENGER_SERVER_STICKERS", dir);
            typeof(Messenger.Server.Store).GetField("stickerSets", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(store, null);
            store.InstalledStickerSets[me.Id] = new List<long>();

            // The panel's last icon opens the store; "Add" installs the set.
            app.Tap("\ue88b");
            await Until(() => app.Screen().Contains("Choose a sticker set below"), app.Screen, cts.Token);
            app.Tap("+");
            await Until(() => app.Screen().Contains("Hearts"), app.Screen, cts.Token);
            app.Tap("Add");
            await Until(() => app.Screen().Contains("Remove"), app.Screen, cts.Token);
            Assert.Equal(new[] { "Hearts" }, store.Installed(me).Select(id => store.StickerSets.Single(s => s.Set.Id == id).Set.Title));

            // Back in the chat, the set's tile in the panel's bar opens the set.
            app.Back();
            await Until(() => app.Screen().Contains("Store?"), app.Screen, cts.Token);
            int n = 0;
            await Until(() => { app.Type("Message " + (n++ % 2 == 0 ? "a" : "b")); return TapIn(null, typeof(global::Xamarin.Forms.Image)) && app.Screen().Contains("Hearts"); }, app.Screen, cts.Token);

            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            await Until(() => app.Screen().Contains("< Chats >"), app.Screen, cts.Token);
        }
    }
}
