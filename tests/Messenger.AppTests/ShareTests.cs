// Notifications and push: another account (a raw 008 client of the in-process server) writes to the app's user;
// the push of that message, handed to the app's FcmPushListenerService as Firebase would, shows a notification with the
// sender and the text; its Reply action, sent with a typed reply, sends the reply, which the other account reads.
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;
using Messages = MtProto.Api.Scheme.Messages.Messages;
using Message = MtProto.Api.Scheme.Common.Message;
using AndroidNotificationManager = Android.App.NotificationManager;

namespace Messenger.AppTests
{
    public class ShareTests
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

        internal static async Task<string[]> History(Client.MtProtoClient client, UserRecord with, CancellationToken ct)
        {
            var peer = InputPeer.NewInputPeerUser(new MtProto.Api.Scheme.Common.InputPeerUser(with.Id, with.AccessHash));
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.getHistory(peer, 0, 0, 0, 20, 0, 0, 0)), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            var messages = res.ResultValue switch
            {
                Messages.MessagesEntry e => e.Item.Messages,
                Messages.MessagesSlice s => s.Item.Messages,
                _ => new Message[0],
            };
            return messages.OfType<Message.MessageEntry>().Select(m => m.Item.Message).ToArray();
        }

        [Fact]
        public async Task PushedMessageShowsNotificationWhoseReplyReachesTheSender()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var me = AppHost.Server.Store.FindByPhone("15550100");
            Assert.True(me != null, app.Screen());
            var ann = AppHost.Server.Store.AddUser("15550401", "Ann", "Sender");
            var other = await SignedIn(ann, cts.Token);
            var peer = InputPeer.NewInputPeerUser(new MtProto.Api.Scheme.Common.InputPeerUser(me.Id, me.AccessHash));
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(other, Api.Messages.sendMessage(false, false, false, false, peer, null, "Hello from Ann", 4015, null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk, sent.IsError ? sent.ErrorValue.ToString() : "");
            var msgId = ann.Dialogs[PeerKey.User(me.Id)].Messages.Keys.Max();
            // A notification of the app's own (the message over the session's updates) goes first: only the push's counts.
            AppHost.OnMain(() => AndroidNotificationManager.Shown.Clear());

            AppHost.OnMain(() => Start.Host.Push($"{{\"loc_key\":\"MESSAGE_TEXT\",\"loc_args\":[\"Ann Sender\",\"Hello from Ann\"],\"custom\":{{\"from_id\":{ann.Id},\"msg_id\":{msgId}}}}}"));
            var shown = AndroidNotificationManager.Shown.Single();
            Assert.Equal("Ann Sender", shown.Value.Title);
            Assert.Contains("Hello from Ann", shown.Value.Text);

            AppHost.OnMain(() => Start.Host.Act(shown.Key, "Reply", "Hi Ann, got it"));
            var history = new string[0];
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until && !history.Contains("Hi Ann, got it"); Thread.Sleep(300))
                history = await History(other, me, cts.Token);
            Assert.Contains("Hi Ann, got it", history);
            // The reply takes the chat's notification away.
            for (var until = DateTime.UtcNow.AddSeconds(5); DateTime.UtcNow < until && AndroidNotificationManager.Shown.ContainsKey(shown.Key); Thread.Sleep(100)) { }
            Assert.False(AndroidNotificationManager.Shown.ContainsKey(shown.Key));

            // A pushed pin of a document in a group is told as a file.
            AppHost.OnMain(() => Start.Host.Push($"{{\"loc_key\":\"PINNED_DOC\",\"loc_args\":[\"Ann Sender\",\"Team\"],\"custom\":{{\"chat_id\":5,\"chat_from_id\":{ann.Id},\"msg_id\":7}}}}"));
            Assert.Contains(AndroidNotificationManager.Shown.Values, n => n.Text == "Ann Sender pinned a file in the group Team");
        }
    }
}
