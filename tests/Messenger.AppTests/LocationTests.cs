// Media in the chat page, the location: the attach sheet's Location sends the current position (the setting
// MESSENGER_LOCATION gives the stand-in's position); the other account gets it as a geo point with those coordinates, and a
// tap on the message's map preview opens the location view at that place.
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
using Messages = MtProto.Api.Scheme.Messages.Messages;
using Message = MtProto.Api.Scheme.Common.Message;

namespace Messenger.AppTests
{
    /// <summary>
    /// Tests the Location entry of a chat's attach sheet end to end. The test sets
    /// MESSENGER_LOCATION, adds a friend and binds a raw client to it, and has the friend write
    /// first so the app knows the chat. It opens that chat, taps the attach icon and then Location.
    /// It then polls the friend's history through ReceivedGeo until a geo point arrives and
    /// compares its coordinates. Next it uses Find to locate the message's map bubble, runs the
    /// bubble's click command, and waits for a map whose pin sits at those coordinates. Find walks
    /// the page on the main thread, and the test ends back at the root page.
    /// </summary>
    public class LocationTests
    {
        /// <summary>
        /// A raw client that acts as the friend once the server's record for its auth key is given
        /// the friend's user id.
        /// </summary>
        sealed class Other : Client.MtProtoClient
        {
            public Other(IPEndPoint endPoint) : base("location", endPoint) { }
        }

        /// <summary>
        /// Fetches up to 20 messages of the history with `from` and returns the first geo point
        /// among them. It returns null when none has arrived yet, so the caller polls it.
        /// </summary>
        static async Task<GeoPointEntry> ReceivedGeo(Other client, UserRecord from, CancellationToken ct)
        {
            var peer = InputPeer.NewInputPeerUser(new InputPeerUser(from.Id, from.AccessHash));
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.getHistory(peer, 0, 0, 0, 20, 0, 0, 0)), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            // Both the full and the sliced history carry a message list. Any other result shape
            // counts as no messages, so the caller keeps polling.
            var messages = res.ResultValue switch
            {
                Messages.MessagesEntry e => e.Item.Messages,
                Messages.MessagesSlice s => s.Item.Messages,
                _ => new Message[0],
            };
            // Messages without media, or with media other than a geo point holding an entry, map
            // to null, and FirstOrDefault then skips them.
            return messages.OfType<Message.MessageEntry>().Select(m => m.Item.Media?.Value is MessageMedia.MessageMediaGeo g && g.Item.Geo is GeoPoint.GeoPointEntry p ? p.Item : null)
                .FirstOrDefault(p => p != null);
        }

        /// <summary>The first view of the shown page (logical tree) that matches.</summary>
        static T Find<T>(Func<T, bool> match) where T : global::Xamarin.Forms.Element
        {
            T found = null;
            // A depth-first walk in which the first match in tree order wins. Later matches don't
            // replace it, but the walk still visits every child.
            void Walk(global::Xamarin.Forms.Element e)
            {
                if (found == null && e is T t && match(t)) found = t;
                foreach (var c in ((global::Xamarin.Forms.IElementController)e).LogicalChildren) Walk(c);
            }
            // The element tree is read on the main thread. The result is null when no element
            // matches.
            AppHost.OnMain(() => Walk(Start.Screen.CurrentPage()));
            return found;
        }

        [Fact]
        public async Task LocationFromAttachSheetReachesTheOtherAccountAndOpensItsPlace()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            // The app's reported position comes from this setting, so it has to be set before
            // Location is tapped. The two numbers are the ones asserted below.
            System.Environment.SetEnvironmentVariable("MESSENGER_LOCATION", "48.8566,2.3522");
            var me = AppHost.Server.Store.FindByPhone("15550100");
            var friend = AppHost.Server.Store.AddUser("15550471", "Geo", "Friend");
            var other = new Other(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await other.ConnectAsync(cts.Token);
            // The server record for the client's new auth key is pointed at the friend, so its
            // requests count as the friend's.
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(other.AuthKey)).UserId = friend.Id;
            var toMe = InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash));
            // A message from the friend gives the app this chat before tryOpenChat is called.
            var hello = await FSharpAsync.StartAsTask(Client.Request.executeAsync(other, Api.Messages.sendMessage(false, false, false, false, toMe, null, "Where are you?", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(hello.IsOk, hello.IsError ? hello.ErrorValue.ToString() : "");

            // The chat with the friend, then the attach sheet's Location.
            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            // Asks to open the chat once a second for up to 20 s, because the app may not know the
            // peer yet. The WaitFor below fails if the text never shows.
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until && !app.Screen().Contains("Where are you?"); Thread.Sleep(1000))
                AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer));
            app.WaitFor("Where are you?");
            app.Tap(Icons.fileCircuit.Item1);
            app.WaitFor("Location");
            app.Tap("Location");

            GeoPointEntry geo = null;
            // Polls every 300 ms for up to 20 s. Each request also obeys the 60 s token.
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until && geo == null; Thread.Sleep(300))
                geo = await ReceivedGeo(other, me, cts.Token);
            Assert.True(geo != null, "no location reached the other account\n" + app.Screen());
            // The coordinates are compared to 6 decimal places.
            Assert.Equal(48.8566, geo.Lat, 6);
            Assert.Equal(2.3522, geo.Long, 6);

            // The message's map preview: a tap on its bubble opens the location view, its pin at the place (named by its coordinates).
            global::Xamarin.Forms.View bubble = null;
            // The map bubble is a view with a click router that has a command and a child layout
            // holding a Map.
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until && bubble == null; Thread.Sleep(300))
                bubble = Find<global::Xamarin.Forms.View>(v => v.Effects.OfType<Messenger.Xamarin.Effects.ClickEffectRouter>().Any(r => r.ClickCommand != null)
                    && v.LogicalChildren.OfType<global::Xamarin.Forms.Layout>().Any(l => l.LogicalChildren.OfType<global::Xamarin.Forms.Maps.Map>().Any()));
            Assert.True(bubble != null, "no map preview\n" + app.Screen());
            // Runs the bubble's click command directly on the main thread instead of tapping the
            // screen.
            AppHost.OnMain(() => bubble.Effects.OfType<Messenger.Xamarin.Effects.ClickEffectRouter>().First().ClickCommand());
            global::Xamarin.Forms.Maps.Map place = null;
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until && place == null; Thread.Sleep(300))
                place = Find<global::Xamarin.Forms.Maps.Map>(m => m.Pins.Any(p => p.Label == "48.8566, 2.3522"
                    && Math.Abs(p.Position.Latitude - 48.8566) < 1e-6 && Math.Abs(p.Position.Longitude - 2.3522) < 1e-6));
            Assert.True(place != null, "the location view did not open\n" + app.Screen());

            // Returns to the chats list, where the tests after this one start.
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Contacts >");
        }
    }
}
