// Contacts and groups: the app adds two contacts by phone and creates a group with them through its pages; the
// group reaches the members' chats lists (two raw 008 clients of the same in-process server) with its title, and a member
// who leaves it no longer has it.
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
using Dialogs = MtProto.Api.Scheme.Messages.Dialogs;
using Chat = MtProto.Api.Scheme.Common.Chat;
using Dialog = MtProto.Api.Scheme.Common.Dialog;
using Peer = MtProto.Api.Scheme.Common.Peer;

namespace Messenger.AppTests
{
    /// <summary>
    /// These tests drive the app's pages, then check the results through raw clients of the same
    /// server and through its store.
    /// </summary>
    public class ContactsTests
    {
        /// <summary>
        /// A plain MtProtoClient built with "test" and an endpoint, used as a group or channel
        /// member.
        /// </summary>
        sealed class Member : Client.MtProtoClient
        {
            public Member(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        /// <summary>
        /// Connecting creates a fresh auth key. The key is then bound to the user directly in the
        /// server store, matched byte for byte with SequenceEqual, so the client acts as u without
        /// any sign-in steps.
        /// </summary>
        static async Task<Member> SignedIn(UserRecord u, CancellationToken ct)
        {
            var client = new Member(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(ct);
            AppHost.Server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = u.Id;
            return client;
        }

        /// <summary>The titles of the groups in the member's chats list (messages.getDialogs).</summary>
        static async Task<string[]> GroupTitles(Member client, CancellationToken ct)
        {
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.getDialogs(false, null, 0, 0, InputPeer.InputPeerEmpty, 50, 0)), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            var d = Assert.IsType<Dialogs.DialogsEntry>(res.ResultValue).Item;
            // Keeps only the ids of PeerChat dialogs. Titles come only from chats that have a row
            // in the list, and user dialogs and other Chat cases are dropped.
            var chatIds = d.Dialogs.OfType<Dialog.DialogEntry>().Select(x => x.Item.Peer).OfType<Peer.PeerChat>().Select(p => p.Item.ChatId).ToArray();
            return d.Chats.OfType<Chat.ChatEntry>().Where(c => chatIds.Contains(c.Item.Id)).Select(c => c.Item.Title).ToArray();
        }

        /// <summary>
        /// Runs on the page that offers "Add contact", pausing half a second after each field. It
        /// finishes when a screen shows "&lt; " followed by the first name.
        /// </summary>
        void AddContact(AppHost app, string first, string phone)
        {
            app.Tap("Add contact");
            app.WaitFor("Phone");
            app.Type("First name " + first);
            Thread.Sleep(500);
            app.Type("Phone " + phone);
            Thread.Sleep(500);
            app.Tap("Add");
            app.WaitFor("< " + first);
        }

        [Fact]
        public async Task GroupReachesMembersChatsListsAndLeavingRemovesIt()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var ben = AppHost.Server.Store.AddUser("15551201", "Ben12", "Member");
            var cal = AppHost.Server.Store.AddUser("15551202", "Cal12", "Member");
            var cb = await SignedIn(ben, cts.Token);
            var cc = await SignedIn(cal, cts.Token);

            // From the chats list, its header's add icon opens the new message page.
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("Search");
            app.Tap(Icons.addFilled.Item1);
            app.WaitFor("Create group");
            // Both contacts are added first so that they appear in the member list of Create
            // group.
            AddContact(app, "Ben12", "+15551201");
            AddContact(app, "Cal12", "+15551202");
            app.Tap("Create group");
            app.WaitFor("Next");
            app.Tap("Ben12");
            app.Tap("Cal12");
            app.Tap("Next");
            app.WaitFor("Group name");
            app.Type("Group name Team 12");
            Thread.Sleep(500);
            app.Tap("Create group");
            // The new group's chat opens.
            app.WaitFor("Message:");

            // Right after creation, the group is in both members' getDialogs.
            Assert.Contains("Team 12", await GroupTitles(cb, cts.Token));
            Assert.Contains("Team 12", await GroupTitles(cc, cts.Token));

            // The chat id is read straight from the server store, and Single needs exactly one
            // "Team 12".
            var chatId = AppHost.Server.Store.Chats.Values.Single(g => g.Title == "Team 12").Id;
            // Ben leaves by naming himself with InputUserSelf. Only his list loses the group, and
            // Cal's keeps it.
            var left = await FSharpAsync.StartAsTask(Client.Request.executeAsync(cb, Api.Messages.deleteChatUser(chatId, InputUser.InputUserSelf)), null, cts.Token);
            Assert.True(left.IsOk, left.IsError ? left.ErrorValue.ToString() : "");
            Assert.DoesNotContain("Team 12", await GroupTitles(cb, cts.Token));
            Assert.Contains("Team 12", await GroupTitles(cc, cts.Token));
        }

        /// <summary>
        /// Executes the request for the client and fails the test with the error text if it fails.
        /// It returns the result value.
        /// </summary>
        static async Task<T> Run<T>(Member client, Client.Request<T, Client.RequestError> request, CancellationToken ct)
        {
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, request), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            return res.ResultValue;
        }

        /// <summary>The app creates a group with a photo picked from the gallery; the member's chats list carries the
        /// group's photo and its file downloads with the picked bytes. The member then sets another photo: the app's chats list
        /// gets it (the group's avatar is loaded on the device with those bytes).</summary>
        [Fact]
        public async Task GroupPhotoReachesTheMembersChatsLists()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var dan = AppHost.Server.Store.AddUser("15551203", "Dan12", "Member");
            var cd = await SignedIn(dan, cts.Token);
            var media = Directory.CreateTempSubdirectory("grpphoto").FullName;
            // The 300 bytes are 0 to 255 and then wrap around to 0 to 43, because the cast to byte
            // takes i modulo 256 (256 becomes 0).
            var red = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(media, "red.png"), red);
            // The folder is set in MESSENGER_MEDIA_DIR before the Photo tap. The group's photo
            // file is later expected to hold exactly these bytes.
            System.Environment.SetEnvironmentVariable("MESSENGER_MEDIA_DIR", media);

            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("Search");
            app.Tap(Icons.addFilled.Item1);
            app.WaitFor("Create group");
            AddContact(app, "Dan12", "+15551203");
            app.Tap("Create group");
            app.WaitFor("[ ] Dan12");
            app.Tap("Dan12");
            app.Tap("Next");
            app.WaitFor("Group name");
            app.Tap("Photo");
            // Polls for up to 40 × 250 ms = 10 s until "No group photo" is gone, and continues
            // either way. A missing photo then fails at the chat.Photo check.
            for (int i = 0; i < 40 && app.Screen().Contains("No group photo"); i++) Thread.Sleep(250);
            app.Type("Group name Photo 12");
            Thread.Sleep(500);
            app.Tap("Create group");
            app.WaitFor("Message:");

            ChatEntry chat = null;
            // Up to 40 getDialogs calls, 250 ms apart, until "Photo 12" carries a photo. The sleep
            // sits in the increment, so it runs only between passes.
            for (int i = 0; i < 40 && chat?.Photo == null; i++, Thread.Sleep(250))
            {
                var d = Assert.IsType<Dialogs.DialogsEntry>(await Run(cd, Api.Messages.getDialogs(false, null, 0, 0, InputPeer.InputPeerEmpty, 50, 0), cts.Token)).Item;
                chat = d.Chats.OfType<Chat.ChatEntry>().Select(c => c.Item).FirstOrDefault(c => c.Title == "Photo 12");
            }
            Assert.NotNull(chat?.Photo);
            // The small size's VolumeId and LocalId, together with the chat as an InputPeerChat,
            // locate the photo file.
            var small = chat.Photo.Value.PhotoSmall.Item;
            var file = await Run(cd, Api.Upload.getFile(false, InputFileLocation.NewInputPeerPhotoFileLocation(
                new InputPeerPhotoFileLocation(false, InputPeer.NewInputPeerChat(new InputPeerChat(chat.Id)), small.VolumeId, small.LocalId)), 0, 1 << 20), cts.Token);
            Assert.Equal(red, file.Bytes);

            // The member sets another photo; the app loads it as the group's avatar.
            var blue = red.Reverse().ToArray();
            // Stores all of blue as part 0 of file id 77, and the InputFileEntry below declares
            // the same id with one part.
            Assert.True(Bool.toBoolean(await Run(cd, Api.Upload.saveFilePart(77, 0, blue), cts.Token)));
            await Run(cd, Api.Messages.editChatPhoto(chat.Id, InputChatPhoto.NewInputChatUploadedPhoto(
                new InputChatUploadedPhoto(InputFile.NewInputFileEntry(new InputFileEntry(77, 1, "blue.png", ""))))), cts.Token);
            // The local peer id is the chat id taken as unsigned 32 bits and ORed with ChatFlag.
            // Going through uint zero-extends, so a negative int cannot fill the high bits.
            long peerId = (long)(uint)chat.Id | Messenger.Shared.SystemTypes.Peer.ChatFlag;
            Messenger.Shared.Storage.Types.PeerData peer = null;
            // Polls local storage for up to 10 s until the avatar is a photo and its stored image
            // file equals blue. The asserts after the loop report a timeout.
            for (int i = 0; i < 40; i++, Thread.Sleep(250))
            {
                peer = (await FSharpAsync.StartAsTask(Messenger.Shared.Storage.PeerData.getAsync(new[] { peerId }), null, cts.Token)).Single();
                if (peer.PeerAvatar.IsPhoto && File.ReadAllBytes(Messenger.Shared.Storage.Storage.Images.GetPath(peer.AvatarLocation.Value)).SequenceEqual(blue)) break;
            }
            Assert.True(peer.PeerAvatar.IsPhoto);
            Assert.Equal(blue, File.ReadAllBytes(Messenger.Shared.Storage.Storage.Images.GetPath(peer.AvatarLocation.Value)));
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            // Back on the root page, the chats list must show the service line for the photo
            // change.
            app.WaitFor("Dan12 Member changed the group photo of Photo 12");
        }

        /// <summary>The app's owner types a channel's description on its edit page (the channel's profile > More >
        /// Edit channel); a member who joins gets it in the channel's full info.</summary>
        [Fact]
        public async Task ChannelDescriptionReachesMembers()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var cf = await SignedIn(AppHost.Server.Store.AddUser("15551204", "Fay13", "Member"), cts.Token);

            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("Search");
            app.Tap(Icons.addFilled.Item1);
            app.WaitFor("New channel");
            app.Tap("New channel");
            app.WaitFor("Channel name");
            app.Type("Channel name Desc 13");
            Thread.Sleep(500);
            app.Tap("CREATE");
            app.WaitFor("Open channel");
            app.Tap("Open channel");
            app.WaitFor("Message:");
            app.Tap("Desc 13");
            app.WaitFor("More");
            app.Tap("More");
            app.WaitFor("Edit channel");
            app.Tap("Edit channel");
            app.WaitFor("Enter a description");
            app.Type("Enter a description Notes of 13");
            Thread.Sleep(500);
            app.Tap("Edit");

            // The channel is read from the server store, and its id and access hash make the
            // InputChannel the member joins with.
            var g = AppHost.Server.Store.Chats.Values.Single(x => x.Title == "Desc 13");
            var channel = InputChannel.NewInputChannelEntry(new InputChannelEntry(g.Id, g.AccessHash));
            await Run(cf, Api.Channels.joinChannel(channel), cts.Token);
            string about = null;
            // Retries getFullChannel for up to 40 × 250 ms until About holds the text, so an edit
            // that reaches the server after the join still passes. Any other ChatFull case gives
            // null.
            for (int i = 0; i < 40 && about != "Notes of 13"; i++, Thread.Sleep(250))
                about = (await Run(cf, Api.Channels.getFullChannel(channel), cts.Token)).FullChat is ChatFull.ChannelFull full ? full.Item.About : null;
            Assert.Equal("Notes of 13", about);
            // Returns the app to the root page.
            AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
            app.WaitFor("Search");
        }
    }
}
