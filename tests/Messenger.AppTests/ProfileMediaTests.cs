// Shared media: a file sent in a chat is listed on the Media tab of the peer's profile, and a tap opens it full screen.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Xunit;

namespace Messenger.AppTests
{
    public class ProfileMediaTests
    {
        [Fact]
        public async Task AFileSentInAChatIsListedInThePeersSharedMedia()
        {
            var app = AppHost.App;
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            app.EnsureSignedIn();
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser("15550560", "Media", "Friend");

            // The friend added as a contact; the chat opens as from a notification once the app knows the contact.
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("< Contacts >");
            app.Tap("Contacts");
            app.WaitFor("< Add contact >");
            app.Tap("Add contact");
            app.WaitFor("First name:");
            app.Type("2 Media");
            app.WaitFor("First name: Media");
            app.Type("3 Friend");
            app.WaitFor("Last name: Friend");
            app.Type("4 15550560");
            app.WaitFor("Phone: 15550560");
            app.Tap("Add");
            app.WaitFor("last seen");
            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            while (!app.Screen().Contains("Message:"))
            {
                AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer));
                await Task.Delay(1000, cts.Token);
            }

            // "Documents" on the attach sheet: the picker hands over the folder's file.
            var dir = Directory.CreateTempSubdirectory("messenger-shmedia-").FullName;
            File.WriteAllBytes(Path.Combine(dir, "minutes.txt"), new byte[3000]);
            System.Environment.SetEnvironmentVariable("MESSENGER_MEDIA_DIR", dir);
            app.Tap(Messenger.Icons.fileCircuit.Item1);
            app.WaitFor(global::Localization.Resources.ChatPage_Documents);
            app.Tap(global::Localization.Resources.ChatPage_Documents);
            MessageRecord sent = null;
            while (sent == null)
            {
                await Task.Delay(200, cts.Token);
                lock (store.Gate)
                    sent = friend.Dialogs.TryGetValue(PeerKey.User(me.Id), out var d) ? d.Messages.Values.FirstOrDefault(m => m.Media != null) : null;
            }

            // The chat's title opens the profile: its Media tab lists the file with its size; a tap opens it full screen (its date in the header).
            app.Tap("Media Friend");
            app.WaitFor("+15550560");
            app.WaitFor("minutes.txt");
            Assert.Contains("2.9 KB", app.Screen());
            app.Tap("minutes.txt");
            app.WaitFor(DateTimeOffset.FromUnixTimeSeconds(sent.Date).LocalDateTime.ToString("g"));

            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            app.WaitFor("< Contacts >");
        }
    }
}
