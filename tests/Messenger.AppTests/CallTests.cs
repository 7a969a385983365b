// Calls: the app's CallManager against a second account that is a raw client driving the call requests
// (one app per process). Signalling goes through the server replacement both ways; media through the org.webrtc stand-in.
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
using CallScheme = MtProto.Api.Scheme.Call;
using ApiUpdate = MtProto.Api.Scheme.Common.Update;

namespace Messenger.AppTests
{
    /// <summary>
    /// Tests share the one app and server in AppHost. Each test uses its own phone number for the
    /// peer, so one test's call updates never reach another test's peer queue.
    /// </summary>
    public class CallTests
    {
        /// <summary>
        /// Only fixes the base client's first constructor argument; it adds no behaviour of its
        /// own.
        /// </summary>
        sealed class RawClient : Client.MtProtoClient
        {
            public RawClient(IPEndPoint endPoint) : base("calls", endPoint) { }
        }

        /// <summary>The other account: a client whose auth key the server counts as signed in, and its call updates.</summary>
        static async Task<(RawClient client, UserRecord user, BlockingQueue updates)> Peer(string phone, CancellationToken ct)
        {
            var server = AppHost.Server;
            // If the phone already has a user, that user is reused, so running a test twice in one
            // process adds no duplicate account.
            var user = server.Store.FindByPhone(phone) ?? server.Store.AddUser(phone, "Bob", "Peer");
            var client = new RawClient(new IPEndPoint(IPAddress.Loopback, server.Port));
            await client.ConnectAsync(ct);
            // The handshake leaves the new auth key bound to no user. Setting UserId on the store
            // record with the same key bytes makes Bob's later requests count as signed in. First
            // throws if no stored key matches.
            server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = user.Id;
            // Run asserts success and the state itself is discarded; only the request having gone
            // through as Bob matters.
            await Run(client, Api.Updates.getState, ct);
            var updates = new BlockingQueue();
            // Updates can arrive as a batch (UpdatesEntry) or as one update (UpdateShort). Both
            // are flattened into single queue items, and any other shape adds nothing.
            client.UpdatesStream.Sub(FuncConvert.FromAction((Updates u) =>
            {
                foreach (var x in u is Updates.UpdatesEntry e ? e.Item.Updates : u is Updates.UpdateShort s ? new[] { s.Item.Update } : Array.Empty<ApiUpdate>())
                    updates.Add(x);
            }));
            return (client, user, updates);
        }

        /// <summary>
        /// The default BlockingCollection backs onto a concurrent FIFO queue, so updates are taken
        /// in arrival order.
        /// </summary>
        sealed class BlockingQueue : System.Collections.Concurrent.BlockingCollection<ApiUpdate>
        {
            /// <summary>
            /// Every update taken that is not a T, or that fails the filter, is thrown away and
            /// cannot be seen by a later Next. Take throws OperationCanceledException once the
            /// token cancels, and that is the only way out of the loop without a match.
            /// </summary>
            public T Next<T>(CancellationToken ct, Func<T, bool> where = null) where T : ApiUpdate
            {
                while (true)
                    if (Take(ct) is T t && (where == null || where(t)))
                        return t;
            }
        }

        /// <summary>
        /// The F# async starts as a task with no creation options and the test's token. An error
        /// result fails the assertion with its text, so ResultValue is read only on success.
        /// </summary>
        static async Task<T> Run<T>(Client.MtProtoClient client, Client.Request<T, Client.RequestError> request, CancellationToken ct)
        {
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, request), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            return res.ResultValue;
        }

        static int SelfId => Messenger.Shared.Config.Current.SelfId;

        /// <summary>Waits for the app's session to report the state.</summary>
        static Task<string> StateOf(string state)
        {
            // Continuations run asynchronously, so the awaiting test does not resume inline inside
            // the publisher's event callback.
            var seen = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The subscription is never removed. TrySetResult keeps the first matching event and
            // ignores later ones. The task's value is the session id (Item1).
            CallManager.sessionEvents.Sub(FuncConvert.FromAction((Tuple<string, CallManager.SessionEvent> e) =>
            {
                if (e.Item2.IsOnStateChanged && e.Item2.State.ToString() == state) seen.TrySetResult(e.Item1);
            }));
            return seen.Task;
        }

        [Fact]
        public async Task OfferedCallAcceptedReachesConnectedInBothSessions()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            // This one token bounds every wait in the test, including each Next and Run.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var (bob, bobUser, bobUpdates) = await Peer("15550177", cts.Token);
            // Subscribed before the call starts, so the Connected event cannot fire before anyone
            // listens for it.
            var connected = StateOf("Connected");

            // The app calls Bob; Bob's client rings, acknowledges and answers (call.connected).
            var created = await FSharpAsync.StartAsTask(CallManager.CallInitializer.createOutgoing(bobUser.Id, false), null, cts.Token);
            Assert.True(created.IsOk, created.IsError ? created.ErrorValue.ToString() : "");
            // The first incoming-call update is taken as this call. Updates of other kinds that
            // come before it are dropped.
            var incoming = bobUpdates.Next<ApiUpdate.UpdateCallIncoming>(cts.Token).Item;
            Assert.Equal(SelfId, incoming.FromId);
            // Bob acknowledges the ring before answering, in that order.
            await Run(bob, Api.Phone.receivedCall(incoming.CallId), cts.Token);
            await Run(bob, Api.Call.connected(incoming.CallId, bobUser.Id), cts.Token);

            // The app (the caller) offers through the server (its candidates may come first); Bob answers; both sides are connected.
            var offer = bobUpdates.Next<ApiUpdate.UpdateCallSignaling>(cts.Token, u => u.Item.Message.Data.IsSignalingSdp).Item.Message;
            var sdp = Assert.IsType<CallScheme.SignalingData.SignalingSdp>(offer.Data).Item;
            Assert.True(sdp.Type.IsOffer);
            Assert.Equal(SelfId, offer.FromId);
            await Run(bob, Api.Call.sendSignalingMessage(new CallScheme.SignalingMessage(incoming.CallId, bobUser.Id, SelfId,
                CallScheme.SignalingData.NewSignalingSdp(new CallScheme.SignalingSdp("v=0 answer", CallScheme.SdpType.Answer)))), cts.Token);
            // The session id carried by the Connected event must be the one createOutgoing
            // returned.
            Assert.Equal(created.ResultValue.Item1, await connected.WaitAsync(cts.Token));

            // The app hangs up: Bob's side ends too.
            var ended = StateOf("Ended");
            CallManager.CallSession.endCall(created.ResultValue.Item1);
            Assert.Equal(incoming.CallId, bobUpdates.Next<ApiUpdate.UpdateCallDiscarded>(cts.Token).Item.CallId);
            await ended.WaitAsync(cts.Token);
            Assert.False(await FSharpAsync.StartAsTask(CallManager.CallSession.hasActiveCall, null, cts.Token));
            // The call lands in the history (from the server's messages.search) with its duration.
            var stored = await StoredCall(c => c.Out && c.PeerId == (bobUser.Id | 4294967296L), cts.Token);
            // Reason is an option, and Value throws if the stored call has no reason.
            Assert.True(stored.Action.Duration != null && stored.Action.Reason.Value.IsPhoneCallDiscardReasonHangup);
        }

        [Fact]
        public async Task IncomingCallAnsweredFromTheNotificationJoins()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var (bob, _, bobUpdates) = await Peer("15550179", cts.Token);
            // Indexing throws if the app's own user is not in the server's store.
            var self = AppHost.Server.Store.Users[SelfId];

            // Bob calls; the app's call notification offers Answer; sending it joins the call (Bob is told it connected).
            var call = await Run(bob, Api.Call.initiate(InputPeer.NewInputPeerUser(new InputPeerUser(self.Id, self.AccessHash)), "Bob"), cts.Token);
            app.WaitFor("Accept");
            global::Android.App.Notification shown = null;
            // Checks for notification id 202 every 200 ms, for up to 10 seconds.
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && !global::Android.App.NotificationManager.Shown.TryGetValue(202, out shown);)
                await Task.Delay(200);
            var answer = Assert.Single(shown.Actions, a => a.Title == "Answer");
            // The Answer action's intent is sent on the main thread, as a tap on the notification
            // would send it.
            AppHost.OnMain(() => answer.ActionIntent.Send(global::Android.App.Application.Context, global::Android.App.Result.Ok, new global::Android.Content.Intent()));
            Assert.Equal(call.CallId, bobUpdates.Next<ApiUpdate.UpdateCallConnected>(cts.Token).Item.CallId);
            // Bob hangs up so the next test starts without an active call. The loop then gives the
            // app up to 10 seconds to drop it.
            await Run(bob, Api.Call.disconnect(call.CallId, CallScheme.DisconnectReason.Hangup), cts.Token);
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && await FSharpAsync.StartAsTask(CallManager.CallSession.hasActiveCall, null, cts.Token);)
                await Task.Delay(200);
        }

        [Fact]
        public void GroupCallPageShowsTheConferenceOfTheGroup()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            // Pushes the group call page for group 77 straight onto navigation, with no chat
            // involved.
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.NewPush(AppPage.NewGroupCallPage(77, "Test User")))));
            Messenger.Xamarin.GroupCallView.GroupCallView view = null;
            // The test is synchronous, so Thread.Sleep blocks between lookups. The search runs on
            // the main thread because it walks the live page tree.
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && view == null; Thread.Sleep(200))
                AppHost.OnMain(() => view = Find(Start.Screen.CurrentPage()));
            Assert.NotNull(view);
            // What the head's renderer loads.
            Assert.Equal("https://conference.example/group77#userInfo.displayName=\"Test User\"", Messenger.Server.GroupCalls.getUrl(view.GroupName, view.Username));
            // The conference ends: the page closes.
            AppHost.OnMain(() => view.ConferenceEnded(null));
            // Closing the page returns to the previous screen, which shows Search.
            app.WaitFor("Search");
        }

        [Fact]
        public async Task GroupChatsCallButtonOpensTheGroupCallPage()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var (bob, _, _) = await Peer("15550176", cts.Token);
            var self = AppHost.Server.Store.Users[SelfId];
            // Bob makes a group with the app's user; the app opens its chat and taps the header's call button.
            await Run(bob, Api.Messages.createChat(new[] { InputUser.NewInputUserEntry(new InputUserEntry(self.Id, self.AccessHash)) }, "Call group"), cts.Token);
            long peer;
            // The chat id is cast to uint before the chat flag is ORed in. The store is read under
            // its Gate lock. Single throws unless exactly one chat has this title.
            lock (AppHost.Server.Store.Gate) peer = (uint)AppHost.Server.Store.Chats.Values.Single(c => c.Title == "Call group").Id | Messenger.Shared.SystemTypes.Peer.ChatFlag;
            // Reopening every second covers the app not yet having the new chat. The loop stops
            // once the header's call icon is on screen, or after 20 seconds.
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until && !app.Screen().Contains(Messenger.Icons.newCallCircuit.Item1); await Task.Delay(1000))
                AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer));
            app.Tap(Messenger.Icons.newCallCircuit.Item1);
            // The page address ends with the flagged peer value, not the raw chat id.
            app.WaitFor("web page: https://conference.example/group" + peer);
        }

        [Fact]
        public async Task LeftCallScreenShowsTheReturnStripUntilTheCallEnds()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var (bob, _, bobUpdates) = await Peer("15550175", cts.Token);
            var self = AppHost.Server.Store.Users[SelfId];
            var call = await Run(bob, Api.Call.initiate(InputPeer.NewInputPeerUser(new InputPeerUser(self.Id, self.AccessHash)), "Bob"), cts.Token);
            app.WaitFor("Accept");
            app.Tap("Accept");
            Assert.Equal(call.CallId, bobUpdates.Next<ApiUpdate.UpdateCallConnected>(cts.Token).Item.CallId);
            // Back from the call screen: the strip shows; tapping it brings the call screen back.
            const string strip = "Tap to return to the call";
            app.Back();
            app.WaitFor(strip);
            app.Tap(strip);
            // WaitFor returns the screen text. Once the call screen is back, the return strip must
            // be gone.
            Assert.DoesNotContain(strip, app.WaitFor("Microphone on"));
            // Left again, then Bob hangs up: the strip goes.
            app.Back();
            app.WaitFor(strip);
            await Run(bob, Api.Call.disconnect(call.CallId, CallScheme.DisconnectReason.Hangup), cts.Token);
            // Polls every 200 ms, for up to 10 seconds, until the app drops the strip after Bob's
            // hang-up.
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && app.Screen().Contains(strip);)
                await Task.Delay(200);
            Assert.DoesNotContain(strip, app.Screen());
        }

        /// <summary>
        /// Searches depth first: an element that is a GroupCallView is returned itself, otherwise
        /// the first match among its logical children. A null element yields null, because the
        /// null-conditional operator skips the rest of the chain.
        /// </summary>
        static Messenger.Xamarin.GroupCallView.GroupCallView Find(global::Xamarin.Forms.Element e) =>
            e as Messenger.Xamarin.GroupCallView.GroupCallView
            ?? ((global::Xamarin.Forms.IElementController)e)?.LogicalChildren.Select(Find).FirstOrDefault(v => v != null);

        [Fact]
        public void CallInfoReadsBackFromTheIntentsJson()
        {
            var info = new Messenger.Platform.Calls.CallsApi.CallInfo(1002, 7, "Bob", Messenger.Platform.Calls.CallsApi.CallType.Outgoing, true);
            // Round-trips through Newtonsoft JSON. Assert.Equal then uses the type's Equals, so
            // any field lost in serialization fails it.
            var back = Newtonsoft.Json.JsonConvert.DeserializeObject<Messenger.Platform.Calls.CallsApi.CallInfo>(Newtonsoft.Json.JsonConvert.SerializeObject(info));
            Assert.Equal(info, back);
            Assert.True(back.Type.IsOutgoing);
        }

        [Fact]
        public async Task DeclinedCallEndsBothSides()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var (bob, bobUser, bobUpdates) = await Peer("15550178", cts.Token);
            var self = AppHost.Server.Store.Users[SelfId];

            // Bob calls the app: its call screen rings; the app declines.
            var call = await Run(bob, Api.Call.initiate(InputPeer.NewInputPeerUser(new InputPeerUser(self.Id, self.AccessHash)), "Bob"), cts.Token);
            app.WaitFor("Accept");
            // Tapping End while the call is still ringing declines it instead of hanging up.
            app.Tap("End");
            Assert.Equal(call.CallId, bobUpdates.Next<ApiUpdate.UpdateCallDiscarded>(cts.Token).Item.CallId);
            // Waits up to 10 seconds for the session to drop, then asserts it did.
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && await FSharpAsync.StartAsTask(CallManager.CallSession.hasActiveCall, null, cts.Token);)
                await Task.Delay(200);
            Assert.False(await FSharpAsync.StartAsTask(CallManager.CallSession.hasActiveCall, null, cts.Token));
            // A declined call is a missed one in the history.
            var stored = await StoredCall(c => !c.Out && c.PeerId == (bobUser.Id | 4294967296L), cts.Token);
            // The call was never connected, so no duration is stored.
            Assert.True(stored.Action.Reason.Value.IsPhoneCallDiscardReasonMissed && stored.Action.Duration == null);
        }

        /// <summary>Waits for the app's call store to hold a call like that.</summary>
        static async Task<Messenger.Shared.Storage.Types.Call> StoredCall(Func<Messenger.Shared.Storage.Types.Call, bool> like, CancellationToken ct)
        {
            while (true)
            {
                // Each pass rereads every stored call. Task.Delay with the token throws on
                // cancellation, and that is the only way the loop ends without a match.
                var found = (await FSharpAsync.StartAsTask(Messenger.Shared.Storage.Calls.getAllAsync(), null, ct)).FirstOrDefault(like);
                if (found != null) return found;
                await Task.Delay(200, ct);
            }
        }
    }
}
