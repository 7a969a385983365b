// Settings: the app's account reaches Settings by the bottom navigation panel's tab and, on the privacy page,
// lets nobody see its phone number; another account (a raw 008 client of the same in-process server) sees the phone
// in users.getFullUser before, and no phone after. Language: switching to French changes the settings page's strings.
// A last-seen rule also holds in the lists another account gets (its contacts list shows "last seen recently").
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

namespace Messenger.AppTests
{
    public class SettingsTests
    {
        sealed class Other : Client.MtProtoClient
        {
            public Other(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        /// <summary>The phone of user u as the other account sees it (null: hidden).</summary>
        static async Task<string> PhoneSeen(Other client, UserRecord u, CancellationToken ct)
        {
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client,
                Api.Users.getFullUser(InputUser.NewInputUserEntry(new InputUserEntry(u.Id, u.AccessHash)))), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            return Assert.IsType<MtProto.Api.Scheme.Common.User.UserEntry>(res.ResultValue.User).Item.Phone?.Value;
        }

        [Fact]
        public async Task PhoneHiddenFromNobodyOnThePrivacyPageIsNotSeenByAnotherAccount()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var me = AppHost.Server.Store.Users[Messenger.Shared.Config.Current.SelfId];
            var other = new Other(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await other.ConnectAsync(cts.Token);
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(other.AuthKey)).UserId = AppHost.Server.Store.AddUser("15550401", "Olga", "Other").Id;
            Assert.Equal(me.Phone, await PhoneSeen(other, me, cts.Token));

            // Earlier tests may leave the app on a page without the panel: back to the chats list, then the Settings tab.
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Settings >");
            app.Tap("Settings");
            app.WaitFor("< Privacy >");
            app.Tap("Privacy");
            app.WaitFor("Phone number: Everybody");
            app.Tap("Phone number: Everybody");
            app.WaitFor("< Nobody >");
            app.Tap("Nobody");
            app.WaitFor("* Nobody");

            Assert.Null(await PhoneSeen(other, me, cts.Token));
        }

        [Fact]
        public void TheChatTitleOpensThePeersProfile()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            var petra = AppHost.Server.Store.AddUser("15550430", "Petra", "");
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Contacts >");
            app.Tap("Contacts");
            app.WaitFor("< Add contact >");
            app.Tap("Add contact");
            app.WaitFor("First name:");
            app.Type("2 Petra");
            app.WaitFor("First name: Petra");
            app.Type("4 15550430");
            app.WaitFor("Phone: 15550430");
            app.Tap("Add");
            // Her row in the contacts list (name, then last seen) shows once the app has stored her; the rows of
            // contacts earlier tests added show "last seen" already.
            app.WaitFor("\n  Petra\n  last seen");
            // The chat opens as from a notification once the app knows the contact.
            long peer = (uint)petra.Id | Shared.SystemTypes.Peer.UserFlag;
            for (var until = DateTime.UtcNow.AddSeconds(20); !app.Screen().Contains("Message:") && DateTime.UtcNow < until; Thread.Sleep(1000))
                AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer));
            app.WaitFor("Message:");

            // The chat's title opens the profile (name and phone); back is the chat again.
            app.Tap("Petra");
            app.WaitFor("+15550430");
            Assert.Contains("Petra", app.Screen());
            app.Back();
            app.WaitFor("Message:");
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Chats >");
        }

        [Fact]
        public void SwitchingTheLanguageChangesTheSettingsPagesStrings()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Settings >");
            app.Tap("Settings");
            app.WaitFor("< Language >");
            app.Tap("Language");
            app.WaitFor("< fr >");
            app.Tap("fr");
            app.WaitFor("< * fr >");
            Assert.Contains("Langue", app.Screen());
            app.Back();
            app.WaitFor("< Confidentialité >");
            Assert.Contains("Paramètres", app.Screen());
            Assert.DoesNotContain("< Privacy >", app.Screen());

            // Back to English for the tests after this one.
            app.Tap("Langue");
            app.WaitFor("< en >");
            app.Tap("en");
            app.WaitFor("< * en >");
            app.Back();
            app.WaitFor("< Privacy >");
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Chats >");
        }

        [Fact]
        public async Task LastSeenHiddenFromNobodyIsNotShownInTheOtherAccountsContactsList()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var vera = AppHost.Server.Store.AddUser("15550450", "Vera", "Hidden");
            var other = new Other(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await other.ConnectAsync(cts.Token);
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(other.AuthKey)).UserId = vera.Id;
            // Vera is online and lets nobody see her last seen time.
            Assert.True((await FSharpAsync.StartAsTask(Client.Request.executeAsync(other, Api.Account.setPrivacy(InputPrivacyKey.InputPrivacyKeyStatusTimestamp,
                new[] { InputPrivacyRule.InputPrivacyValueDisallowAll })), null, cts.Token)).IsOk);
            Assert.True((await FSharpAsync.StartAsTask(Client.Request.executeAsync(other, Api.Account.updateStatus(Bool.BoolFalse)), null, cts.Token)).IsOk);

            // The app's account adds her as a contact: the contacts list shows her as seen recently, not online.
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Contacts >");
            app.Tap("Contacts");
            app.WaitFor("< Add contact >");
            app.Tap("Add contact");
            app.WaitFor("First name:");
            app.Type("2 Vera");
            app.WaitFor("First name: Vera");
            app.Type("4 15550450");
            app.WaitFor("Phone: 15550450");
            app.Tap("Add");
            app.WaitFor("Vera Hidden");
            var lines = app.Screen().Split('\n').Select(l => l.Trim()).ToList();
            Assert.Equal("last seen recently", lines[lines.IndexOf("Vera Hidden") + 1]);
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Chats >");
        }
    }
}
