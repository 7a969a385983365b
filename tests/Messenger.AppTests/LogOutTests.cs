// Log out: the profile page's Log out forgets the signed-in state (what the next start reads says signed out) and
// the account's database; another account signing in then sees none of its chats. The test ends signed in as the first
// account again, as the tests after it expect.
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
    public class LogOutTests
    {
        sealed class Other : Client.MtProtoClient
        {
            public Other(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        static void LogOut(AppHost app)
        {
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Settings >");
            app.Tap("Settings");
            app.WaitFor("< Profile >");
            app.Tap("Profile");
            app.WaitFor("< Log out >");
            app.Tap("Log out");
            app.WaitFor("Start Messaging");
            // What the next start reads: signed out.
            for (int i = 0; i < 40 && new Shared.Config().SelfId != 0; i++) Thread.Sleep(250);
            Assert.True(System.IO.File.Exists(Shared.Config.defaultPath()));
            Assert.Equal(0, new Shared.Config().SelfId);
        }

        [Fact]
        public async Task LogOutForgetsTheAccountAndAnotherSeesNoneOfItsChats()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var me = AppHost.Server.Store.FindByPhone("15550100");
            var lou = new Other(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await lou.ConnectAsync(cts.Token);
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(lou.AuthKey)).UserId = AppHost.Server.Store.AddUser("15552330", "Lou23", "Before").Id;
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(lou, Api.Messages.sendMessage(false, false, false, false,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, "Lou23 was here", 2330, null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk);
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("Lou23 was here");

            LogOut(app);
            app.EnsureSignedIn("15552331", "Nova", "Account");
            Assert.DoesNotContain("Lou23", app.WaitFor("No chats yet"));

            // Back to the first account (known: no name to give).
            LogOut(app);
            app.Tap("Start Messaging");
            app.WaitFor("Phone number");
            app.Type("1 1");
            Thread.Sleep(1500);
            app.Type("2 5550100");
            Thread.Sleep(1500);
            app.Tap("Next");
            app.WaitFor("Enter the code");
            app.Type("1 " + AppHost.CodeFor("15550100"));
            Thread.Sleep(1500);
            app.Tap("Next");
            app.WaitFor("Lou23 was here", 60);
        }
    }
}
