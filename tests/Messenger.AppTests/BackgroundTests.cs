// Background sync: with the app's activity paused and stopped the app goes to the background (its session stops,
// the sync alarm is set); another account (a raw 008 client of the in-process server) writes; the alarm's sync loads the
// difference (and the server replacement pushes it to the stopped app's token): the message shows as a notification with the
// sender and the text; its Reply action, sent while the app is still in the background, reaches the other account.
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;
using AndroidNotificationManager = Android.App.NotificationManager;

namespace Messenger.AppTests
{
    /// <summary>
    /// Two tests put the signed-in app in the background by pausing and stopping its activity. A
    /// second account, a bare client tied to a new server user through its auth key's UserId, then
    /// sends the app's user a message, and the test runs the host's alarms and polls the posted
    /// notifications for it. The first test checks that the notification's title is the sender's
    /// name. The second triggers the notification's Reply action while the app's main connection is
    /// down, then reads the sender's side for the reply. Each ends by resuming the activity and
    /// waiting for the chats list to show the message.
    /// </summary>
    public class BackgroundTests
    {
        sealed class Other : Client.MtProtoClient
        {
            public Other(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        [Fact]
        public async Task MessageWhileInBackgroundShowsNotification()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var me = AppHost.Server.Store.FindByPhone("15550100");
            var bob = AppHost.Server.Store.AddUser("15550402", "Bob", "Later");
            var other = new Other(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await other.ConnectAsync(cts.Token);
            // Setting UserId on the server's entry for the client's key signs the client in as Bob
            // directly.
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(other.AuthKey)).UserId = bob.Id;
            var activity = (Messenger.Android.MainActivity)Messenger.Android.Static.CurrentActivity.Value;
            // Runs on the main looper; clearing Shown here means only notifications posted after
            // going to the background are searched later.
            AppHost.OnMain(() => { activity.PerformPause(); activity.PerformStop(); AndroidNotificationManager.Shown.Clear(); });
            // In the background the sync alarm is set.
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && global::Android.App.AlarmManager.Host.Pending.Length == 0; Thread.Sleep(100)) { }
            // The wait above allows up to ten seconds for the app to set its sync alarm; a pending
            // alarm shows that it went to the background.
            Assert.NotEmpty(global::Android.App.AlarmManager.Host.Pending);
            Thread.Sleep(500);

            var peer = InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash));
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(other, Api.Messages.sendMessage(false, false, false, false, peer, null, "Bob writes late", 4025, null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk, sent.IsError ? sent.ErrorValue.ToString() : "");
            // Runs the host's alarms on the main looper, starting the background sync that should
            // fetch the message.
            AppHost.OnMain(() => Start.Host.Alarms());
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until && !AndroidNotificationManager.Shown.Values.Any(n => n.Text?.Contains("Bob writes late") == true); Thread.Sleep(200)) { }
            var shown = AndroidNotificationManager.Shown.Values.FirstOrDefault(n => n.Text?.Contains("Bob writes late") == true);
            // On failure the message lists every posted notification as title: text.
            Assert.True(shown != null, string.Concat(AndroidNotificationManager.Shown.Values.Select(n => n.Title + ": " + n.Text + "\n")));
            // The title is the sender's first and last name.
            Assert.Equal("Bob Later", shown.Title);

            // Back to the foreground, with notifications cleared for the tests that follow.
            AppHost.OnMain(() => { activity.PerformStart(); activity.PerformResume(); AndroidNotificationManager.Shown.Clear(); });
            app.WaitFor("Bob writes late");
        }

        [Fact]
        public async Task ReplyFromNotificationInBackgroundReachesTheSender()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var me = AppHost.Server.Store.FindByPhone("15550100");
            var cleo = AppHost.Server.Store.AddUser("15550403", "Cleo", "Night");
            var other = new Other(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await other.ConnectAsync(cts.Token);
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(other.AuthKey)).UserId = cleo.Id;
            var activity = (Messenger.Android.MainActivity)Messenger.Android.Static.CurrentActivity.Value;
            AppHost.OnMain(() => { activity.PerformPause(); activity.PerformStop(); AndroidNotificationManager.Shown.Clear(); });
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && global::Android.App.AlarmManager.Host.Pending.Length == 0; Thread.Sleep(100)) { }
            Thread.Sleep(500);
            var peer = InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash));
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(other, Api.Messages.sendMessage(false, false, false, false, peer, null, "Cleo asks late", 4035, null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk, sent.IsError ? sent.ErrorValue.ToString() : "");
            AppHost.OnMain(() => Start.Host.Alarms());
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until && !AndroidNotificationManager.Shown.Values.Any(n => n.Text?.Contains("Cleo asks late") == true); Thread.Sleep(200)) { }
            // Keeps the whole entry because its key names the notification that Act works on.
            var shown = AndroidNotificationManager.Shown.FirstOrDefault(n => n.Value.Text?.Contains("Cleo asks late") == true);
            Assert.True(shown.Value != null, string.Concat(AndroidNotificationManager.Shown.Values.Select(n => n.Title + ": " + n.Text + "\n")));
            // The alarm's sync ends with the main session stopped: the reply goes out on the reply connection.
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && Shared.Client.current.ConnectionState.IsConnected; Thread.Sleep(100)) { }
            Assert.False(Shared.Client.current.ConnectionState.IsConnected);

            // Triggers the notification's Reply action with the reply text, on the main looper.
            AppHost.OnMain(() => Start.Host.Act(shown.Key, "Reply", "Cleo, tomorrow"));
            var history = new string[0];
            // Polls ShareTests.History for the sender's client and the app's user every 300 ms, up
            // to 20 seconds, until it contains the reply.
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until && !history.Contains("Cleo, tomorrow"); Thread.Sleep(300))
                history = await ShareTests.History(other, me, cts.Token);
            Assert.Contains("Cleo, tomorrow", history);

            AppHost.OnMain(() => { activity.PerformStart(); activity.PerformResume(); AndroidNotificationManager.Shown.Clear(); });
            // The chats list previews the app user's own last message with "You: ", so the reply
            // shows as sent.
            app.WaitFor("You: Cleo, tomorrow");
        }
    }
}
