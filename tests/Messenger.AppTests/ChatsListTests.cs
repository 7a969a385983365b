// The chats list, as the app shows it: a message from another account (a raw 008 client of the same in-process
// server) reaches the list through the update path and puts that chat on top with one unread; a message whose push the
// app never got arrives after a reconnect, through the difference; typing shows in the row; online status reaches the app.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MtProto.Client;
using Xunit;

namespace Messenger.AppTests
{
    public partial class ChatsListTests
    {
        sealed class Other : Client.MtProtoClient
        {
            public Other(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        static async Task<Other> SignedIn(UserRecord u, CancellationToken ct)
        {
            var client = new Other(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(ct);
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = u.Id;
            return client;
        }

        static InputPeer PeerOf(UserRecord u) => InputPeer.NewInputPeerUser(new InputPeerUser(u.Id, u.AccessHash));

        static async Task Send(Other from, UserRecord to, string text, CancellationToken ct)
        {
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(from, Api.Messages.sendMessage(false, false, false, true, PeerOf(to), null, text, Random.Shared.NextInt64(), null, null, null)), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
        }

        /// <summary>Waits until the screen matches the pattern; fails with the screen.</summary>
        static string WaitForMatch(AppHost app, string pattern, int seconds = 20)
        {
            string s = null;
            for (var until = DateTime.UtcNow.AddSeconds(seconds); DateTime.UtcNow < until; Thread.Sleep(200))
                if (Regex.IsMatch(s = app.Screen(), pattern))
                    return s;
            Assert.Fail($"the screen does not match {pattern}:\n{s}");
            return s;
        }

        [Fact]
        public async Task IncomingMessageTopsTheListAndTheDifferenceBringsAMissedOne()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var ann = store.AddUser("15550901", "Ann", "Lister");
            var ben = store.AddUser("15550902", "Ben", "Lister");
            var ca = await SignedIn(ann, cts.Token);
            var cb = await SignedIn(ben, cts.Token);

            // Row: initials, title, time, last message, unread count.
            await Send(ca, me, "Hello from Ann", cts.Token);
            WaitForMatch(app, @"Ann Lister\s+\d\d:\d\d\s+Hello from Ann\s+1\s");
            // The list orders by message date (seconds): each next message comes a second later.
            Thread.Sleep(1100);
            await Send(cb, me, "Hello from Ben", cts.Token);
            var s = WaitForMatch(app, @"Ben Lister\s+\d\d:\d\d\s+Hello from Ben\s+1\s");
            Assert.True(s.IndexOf("Ben Lister") < s.IndexOf("Ann Lister"), s);

            // Ann writes again, but the push never reaches the app (it goes to a connection that sends nothing); the app's
            // connection then drops, and after the reconnect the difference brings the message: Ann is on top, two unread.
            Thread.Sleep(1100);
            var annSession = store.Sessions.Values.First(x => x.AuthKey.UserId == ann.Id && x.Connection != null);
            using (var nowhere = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                AppHost.Server.Rpc.Answer(new RpcContext(new Connection(AppHost.Server, nowhere), annSession, 0),
                    new Messages_SendMessage(false, false, false, true, PeerOf(me), null, "While you were away", Random.Shared.NextInt64(), null, null, null));
            Thread.Sleep(1000);
            Assert.DoesNotContain("While you were away", app.Screen());
            Shared.Client.current.Socket.Value.Close();
            s = WaitForMatch(app, @"Ann Lister\s+\d\d:\d\d\s+While you were away\s+2\s", 30);
            Assert.True(s.IndexOf("Ann Lister") < s.IndexOf("Ben Lister"), s);

            // Ben types: his row says so.
            var typing = await FSharpAsync.StartAsTask(Client.Request.executeAsync(cb, Api.Messages.setTyping(PeerOf(me), SendMessageAction.SendMessageTypingAction)), null, cts.Token);
            Assert.True(typing.IsOk, typing.IsError ? typing.ErrorValue.ToString() : "");
            WaitForMatch(app, @"Ben Lister\s+\d\d:\d\d\s+typing…");

            // Ben comes online: the app hears it (its rows draw it as the green dot over the avatar).
            var online = new TaskCompletionSource<bool>();
            using (ObservableModule.Subscribe(FuncConvert.FromAction((Tuple<int, UserStatus>[] statuses) =>
                {
                    if (statuses.Any(x => x.Item1 == ben.Id && x.Item2.IsUserStatusOnline)) online.TrySetResult(true);
                }), UserStatusManager.stream))
            {
                var status = await FSharpAsync.StartAsTask(Client.Request.executeAsync(cb, Api.Account.updateStatus(Bool.BoolFalse)), null, cts.Token);
                Assert.True(status.IsOk, status.IsError ? status.ErrorValue.ToString() : "");
                Assert.True(await online.Task.WaitAsync(TimeSpan.FromSeconds(20)));
            }
        }

        [Fact]
        public async Task OpeningTheChatClearsTheRowsUnreadCount()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var me = AppHost.Server.Store.FindByPhone("15550100");
            var dee = AppHost.Server.Store.AddUser("15550903", "Dee", "Reader");
            var cd = await SignedIn(dee, cts.Token);
            await Send(cd, me, "Read me", cts.Token);
            WaitForMatch(app, @"Dee Reader\s+\d\d:\d\d\s+Read me\s+1\s");
            app.Tap("Read me");
            app.WaitFor("Message:");
            // One more comes while the chat is open: it is read too.
            await Send(cd, me, "And me", cts.Token);
            app.WaitFor("And me");
            Thread.Sleep(1000);
            app.Back();
            // The row keeps no unread count (the app read the chat itself; the server tells only its other sessions).
            WaitForMatch(app, @"Dee Reader\s+\d\d:\d\d\s+And me\r?\n(?!\s*\d+\r?\n)");
            Thread.Sleep(1000);
            WaitForMatch(app, @"Dee Reader\s+\d\d:\d\d\s+And me\r?\n(?!\s*\d+\r?\n)", 1);
        }
    }
}
