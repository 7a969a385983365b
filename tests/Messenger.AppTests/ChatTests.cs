// A chat, through the chat page as the app runs it: a text sent from the page reaches the other account
// (a raw 008 client of the same in-process server) through the message queue, a reply carries the quoted message, a
// message deleted for everyone leaves both sides, and a message sent while the server is down shows as pending and
// is sent once the server is back.
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;

namespace Messenger.AppTests
{
    public class ChatTests
    {
        sealed class Friend : Client.MtProtoClient
        {
            public Friend(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        /// <summary>The texts (with the id they reply to) in the friend's chat with me, as the server keeps them.</summary>
        static (string Text, int? ReplyTo)[] FriendSees(Store store, UserRecord friend, UserRecord me)
        {
            lock (store.Gate)
                return friend.Dialogs.TryGetValue(PeerKey.User(me.Id), out var d) ? d.Messages.Values.Select(m => (m.Text, m.ReplyTo)).ToArray() : new (string, int?)[0];
        }

        static async Task Until(Func<bool> done, string what, CancellationToken ct)
        {
            while (!done())
            {
                if (ct.IsCancellationRequested) Assert.Fail("timed out waiting for: " + what);
                await Task.Delay(200);
            }
        }

        void Send(AppHost app, string text)
        {
            app.Type("Message " + text);
            Thread.Sleep(500);
            app.Tap("Send");
        }

        [Fact]
        public async Task SendReplyDeleteAndSendWhileTheServerIsDown()
        {
            var app = AppHost.App;
            // Signed up is enough here (the first sync may still show "Syncing...").
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser("15550410", "Chat", "Friend");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;

            // The friend writes first; the chat opens (as from a notification) once the app has it.
            var hi = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, "Hi from friend", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(hi.IsOk, hi.IsError ? hi.ErrorValue.ToString() : "");
            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            await Until(() => { AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer)); Thread.Sleep(1000); return app.Screen().Contains("Hi from friend"); }, "the chat", cts.Token);

            Send(app, "Hello friend");
            await Until(() => FriendSees(store, friend, me).Any(m => m.Text == "Hello friend"), "the sent text", cts.Token);
            app.WaitFor("Hello friend");

            // Tapping a message replies to it.
            app.Tap("Hi from friend");
            app.WaitFor("↪ Hi from friend");
            Send(app, "My reply");
            int hiId;
            lock (store.Gate) hiId = friend.Dialogs[PeerKey.User(me.Id)].Messages.Values.First(m => m.Text == "Hi from friend").Id;
            await Until(() => FriendSees(store, friend, me).Any(m => m.Text == "My reply" && m.ReplyTo == hiId), "the reply", cts.Token);

            // Select "Hello friend" (the second box; the first is unselected again) and delete it for both.
            app.Tap("☐");
            app.Tap("☐");
            app.Tap("☑");
            app.Tap("Delete for everyone");
            await Until(() => !FriendSees(store, friend, me).Any(m => m.Text == "Hello friend"), "the deletion on the server", cts.Token);
            await Until(() => !app.Screen().Contains("Hello friend"), "the deletion in the chat", cts.Token);

            // The server goes down: the message shows at once as pending (…); the server comes back with its store on the
            // same port and the queue sends it.
            var down = AppHost.Server;
            down.Dispose();
            Send(app, "While down");
            await Until(() => Regex.IsMatch(app.Screen(), @"While down\s+\d\d:\d\d …"), "the pending message", cts.Token);
            Thread.Sleep(2000);
            Assert.DoesNotContain(FriendSees(store, friend, me), m => m.Text == "While down");
            var back = new MessengerServer(down.Key, store) { Log = _ => { } };
            back.Start(down.Port);
            await Until(() => FriendSees(store, friend, me).Count(m => m.Text == "While down") == 1, "the message sent after the server came back", cts.Token);
            await Until(() => Regex.IsMatch(app.Screen(), @"While down\s+\d\d:\d\d ✓"), "the sent mark", cts.Token);

            // Back to the chats list for the next test.
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            await Until(() => app.Screen().Contains("< Chats >"), "the chats list", cts.Token);
        }

        [Fact]
        public async Task LinkInAChatOpensTheWebPageWithItsAddress()
        {
            var app = AppHost.App;
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var sender = store.AddUser("15550412", "Link", "Sender");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = sender.Id;
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, "Docs: https://example.com/docs", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk, sent.IsError ? sent.ErrorValue.ToString() : "");
            long peer = (uint)sender.Id | Shared.SystemTypes.Peer.UserFlag;
            await Until(() => { AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer)); Thread.Sleep(1000); return app.Screen().Contains("Docs: https://example.com/docs"); }, "the chat", cts.Token);
            // The link's tap opens the web page, which shows the address.
            app.Tap("Docs: https://example.com/docs");
            app.WaitFor("web page: https://example.com/docs");
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            await Until(() => app.Screen().Contains("< Chats >"), "the chats list", cts.Token);
        }

        /// <summary>A chat opened before the app has stored a non-contact who writes in it gets the writer's name as its title.</summary>
        [Fact]
        public async Task ChatOpenedBeforeTheAppHasAWriterGetsTheirName()
        {
            var app = AppHost.App;
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var stranger = store.AddUser("15550411", "Stranger", "Writer");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = stranger.Id;
            long peer = (uint)stranger.Id | Shared.SystemTypes.Peer.UserFlag;
            // The chat opens before the app has the writer (as when it opens while the app still fetches them).
            AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer));
            app.WaitFor("Message:");
            var hi = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, "Hi from a stranger", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(hi.IsOk, hi.IsError ? hi.ErrorValue.ToString() : "");
            app.WaitFor("Hi from a stranger");
            app.WaitFor("Stranger Writer", 5);
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            await Until(() => app.Screen().Contains("< Chats >"), "the chats list", cts.Token);
        }
    }
}
