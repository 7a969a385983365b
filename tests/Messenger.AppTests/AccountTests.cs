// Profiles, settings and contact pages: another account's photo reaches the app's chats list; users' notifications
// turned off in Settings keep a message from posting one; Channel info and Invite friends show their content when shown again;
// the channel link copied and the invitation shared reach the host; a channel username that no channel may have gets the error.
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
using AndroidNotificationManager = Android.App.NotificationManager;

namespace Messenger.AppTests
{
    /// <summary>
    /// Runs account and settings scenarios against the in-process server and the app from AppHost.
    /// SignedIn connects a bare protocol client and ties it to a new server user, Run executes one
    /// request and fails the test on an error, Say sends the app's own user a text from such a
    /// client, and Home returns the app to the chats list between steps. The photo and notification
    /// tests poll the app's stored data, since both arrive asynchronously. The page tests drive the
    /// screen through taps and typed fields, then check the host's clipboard and share results.
    /// </summary>
    public class AccountTests
    {
        sealed class Other : Client.MtProtoClient
        {
            public Other(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        static async Task<Other> SignedIn(UserRecord u, CancellationToken ct)
        {
            var client = new Other(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(ct);
            // Finds the server's entry for the client's key by its bytes and sets its UserId, so
            // requests on this client run as user u without going through sign-in; First throws if
            // no entry matches.
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = u.Id;
            return client;
        }

        static async Task<T> Run<T>(Other client, Client.Request<T, Client.RequestError> request, CancellationToken ct)
        {
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, request), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            return res.ResultValue;
        }

        static Task<Updates> Say(Other client, string text, CancellationToken ct)
        {
            // The recipient is the app's own account, whose id the app keeps in
            // Config.Current.SelfId; the peer needs that user's id and access hash.
            var me = AppHost.Server.Store.Users[Messenger.Shared.Config.Current.SelfId];
            // The random id is the first eight bytes of a new Guid, so each Say sends a new one.
            return Run(client, Api.Messages.sendMessage(false, false, false, false, InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, text,
                BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0), null, null, null), ct);
        }

        static void Home(AppHost app)
        {
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Chats >");
        }

        [Fact]
        public async Task AnotherAccountsPhotoReachesTheChatsList()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var ava = AppHost.Server.Store.AddUser("15552320", "Ava23", "Photo");
            var client = await SignedIn(ava, cts.Token);
            // A fixed 200-byte pattern, each byte i*7 cut to eight bits (i = 40 gives 280, stored
            // as 24), so the downloaded avatar can be compared byte for byte.
            var bytes = Enumerable.Range(0, 200).Select(i => (byte)(i * 7)).ToArray();
            Assert.True(Bool.toBoolean(await Run(client, Api.Upload.saveFilePart(2320, 0, bytes), cts.Token)));
            await Run(client, Api.Photos.uploadProfilePhoto(InputFile.NewInputFileEntry(new InputFileEntry(2320, 1, "ava.png", ""))), cts.Token);
            await Say(client, "Ava23 has a photo", cts.Token);

            Home(app);
            app.WaitFor("Ava23 has a photo");
            // The app's storage key for a user peer: the id taken as unsigned 32 bits, then
            // combined with Peer.UserFlag.
            long peerId = (uint)ava.Id | Shared.SystemTypes.Peer.UserFlag;
            Shared.Storage.Types.PeerData peer = null;
            // Up to 40 tries 250 ms apart (about ten seconds) until the stored peer's avatar is a
            // photo; peer starts null, so the first read always happens.
            for (int i = 0; i < 40 && peer?.PeerAvatar.IsPhoto != true; i++, Thread.Sleep(250))
                peer = (await FSharpAsync.StartAsTask(Shared.Storage.PeerData.getAsync(new[] { peerId }), null, cts.Token)).SingleOrDefault();
            Assert.True(peer?.PeerAvatar.IsPhoto);
            // The file at the avatar location matches the uploaded bytes, so the photo itself was
            // fetched, not only marked.
            Assert.Equal(bytes, File.ReadAllBytes(Shared.Storage.Storage.Images.GetPath(peer.AvatarLocation.Value)));
            // The row shows the photo, not the initials.
            Assert.DoesNotContain("\n  AP\n  Ava23 Photo", app.Screen());
        }

        [Fact]
        public async Task UsersNotificationsOffInSettingsPostNoNotification()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var client = await SignedIn(AppHost.Server.Store.AddUser("15552321", "Nat23", "Quiet"), cts.Token);
            Home(app);
            app.Tap("Settings");
            app.WaitFor("< Notifications and sounds >");
            app.Tap("Notifications and sounds");
            app.WaitFor("< Users: on >");
            app.Tap("Users: on");
            app.WaitFor("< Users: off >");
            // What the notifier reads has it once the server took it.
            for (int i = 0; i < 40 && (await FSharpAsync.StartAsTask(Shared.Storage.NotificationSettings.getAsync(), null, cts.Token)).User.ShowNotifications; i++) Thread.Sleep(250);

            // Sent only once what the notifier reads shows Users notifications off.
            await Say(client, "Nat23 says nothing loud", cts.Token);
            Home(app);
            app.WaitFor("Nat23 says nothing loud");
            // A second's pause lets any notification for the message be posted before checking
            // that none was; without it the check could pass too early.
            Thread.Sleep(1000);
            Assert.DoesNotContain(AndroidNotificationManager.Shown.Values, n => n.Text?.Contains("Nat23 says nothing loud") == true);

            // On again for the tests after this one.
            app.Tap("Settings");
            app.Tap("Notifications and sounds");
            app.WaitFor("< Users: off >");
            app.Tap("Users: off");
            app.WaitFor("< Users: on >");
            for (int i = 0; i < 40 && !(await FSharpAsync.StartAsTask(Shared.Storage.NotificationSettings.getAsync(), null, cts.Token)).User.ShowNotifications; i++) Thread.Sleep(250);
            Home(app);
        }

        [Fact]
        public void ChannelInfoShowsItsContentAgainAndItsLinkIsCopiedOnTheHost()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            Home(app);
            app.Tap(Icons.addFilled.Item1);
            app.WaitFor("New channel");
            app.Tap("New channel");
            app.WaitFor("Channel name");
            app.Type("Channel name Info 23");
            Thread.Sleep(500);
            app.Tap("CREATE");
            app.WaitFor("< Channel info >");
            // Opens Channel info twice: the second visit checks that the page still shows its
            // member count when shown again.
            for (int visit = 0; visit < 2; visit++)
            {
                app.Tap("Channel info");
                app.WaitFor("1 members");
                app.Back();
                app.WaitFor("< Channel info >");
            }
            // The invite link is read off the screen as the trimmed line containing "joinchat/",
            // the path the server builds invite links with.
            var link = app.Screen().Split('\n').Select(l => l.Trim()).First(l => l.Contains("joinchat/"));
            app.Tap("Copy link");
            for (int i = 0; i < 20 && global::Xamarin.Essentials.Platform.ClipboardText != link; i++) Thread.Sleep(100);
            Assert.Equal(link, global::Xamarin.Essentials.Platform.ClipboardText);
            Home(app);
        }

        [Fact]
        public void InviteFriendsShowsItsContentAgainAndSharesTheInvitationOnTheHost()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            Home(app);
            app.Tap("Contacts");
            app.WaitFor("< Add contact >");
            app.Tap("Add contact");
            app.WaitFor("First name:");
            // Typed text is a field number, a space, then the text: field 2 is the first name and
            // field 4 the phone.
            app.Type("2 Ivy23");
            app.WaitFor("First name: Ivy23");
            app.Type("4 15552399");
            app.WaitFor("Phone: 15552399");
            // Adding this number leads to an Invite prompt; Cancel closes it and leaves the
            // contacts page showing Invite friends.
            app.Tap("Add");
            app.WaitFor("< Invite >");
            app.Tap("Cancel");
            app.WaitFor("< Invite friends >");
            app.Tap("Invite friends");
            app.WaitFor("Ivy23");
            // Leaving and opening Invite friends again checks that the list shows its content on
            // the second visit.
            app.Back();
            app.WaitFor("< Invite friends >");
            app.Tap("Invite friends");
            app.WaitFor("Ivy23");
            app.Tap("Ivy23");
            // Tapping the contact shares an invitation; the host's shared texts are polled for up
            // to two seconds for the name-prefixed invitation.
            for (int i = 0; i < 20 && !global::Xamarin.Essentials.Platform.Shared.Contains("Ivy23: Join me on Messenger!"); i++) Thread.Sleep(100);
            Assert.Contains("Ivy23: Join me on Messenger!", global::Xamarin.Essentials.Platform.Shared);
            Home(app);
        }

        [Fact]
        public void AChannelNameNoChannelMayHaveGetsTheError()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            Home(app);
            app.Tap(Icons.addFilled.Item1);
            app.WaitFor("New channel");
            app.Tap("New channel");
            app.WaitFor("Channel name");
            app.Type("Channel name Name 23");
            Thread.Sleep(500);
            app.Tap("Channel type: Private");
            app.WaitFor("( ) Public");
            app.Tap("( ) Public");
            app.WaitFor("[1] link:");
            app.Type("1 ab");
            // Typing "ab" must bring up the page's general error line, and the already-taken
            // message must not be on the same screen.
            var shown = app.WaitFor("\n  " + Localization.Resources.CreateChannelPage_Error + "\n");
            Assert.DoesNotContain(Localization.Resources.CreateChannelPage_AlreadyTaken, shown);
            app.Back();
            Home(app);
        }
    }
}
