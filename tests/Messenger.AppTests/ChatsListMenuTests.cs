// The chats list's row menu and typing, from another account's message (a raw client, as ChatsListTests):
// Add contact puts the user on the Contacts tab; Clear and delete removes the row every time; Clear history of a group
// clears it on the server; Mark as unread stays on the dialog (getDialogs) and over a difference after a reconnect; typing
// in the chat reaches the other side.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;
using Dialogs = MtProto.Api.Scheme.Messages.Dialogs;

namespace Messenger.AppTests
{
    public partial class ChatsListTests
    {
        static void Hold(string text) => AppHost.OnMain(() => Start.Screen.Hold(text));

        /// <summary>
        /// Adds a user to the in-process server's store, signs a raw client in as that user, sends
        /// text to the account found by phone 15550100 and blocks until the chats list shows the
        /// new row. It returns that recipient, the new user and its client, so a test can send more
        /// messages or watch the client's updates.
        /// </summary>
        static async Task<(UserRecord me, UserRecord other, Other client)> MessageFrom(string phone, string first, string last, string text, CancellationToken ct)
        {
            AppHost.App.EnsureSignedIn();
            var store = AppHost.Server.Store;
            var other = store.AddUser(phone, first, last);
            var client = await SignedIn(other, ct);
            await Send(client, store.FindByPhone("15550100"), text, ct);
            // The row must read name, a two-digit clock time and the text, separated only by
            // whitespace, e.g. "Eve Adder  09:41  Add me".
            WaitForMatch(AppHost.App, $@"{first} {last}\s+\d\d:\d\d\s+{text}");
            return (store.FindByPhone("15550100"), other, client);
        }

        [Fact]
        public async Task AddContactFromTheRowMenuShowsOnTheContactsTab()
        {
            // The token goes only to the async client calls. The screen waits use their own
            // limits, and WaitForMatch defaults to 20 seconds.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            await MessageFrom("15552101", "Eve", "Adder", "Add me", cts.Token);
            var app = AppHost.App;
            Hold("Eve Adder");
            app.Tap("Add contact");
            app.Tap("Contacts");
            app.WaitFor("Eve Adder");
            // Returning to the Chats tab leaves the app on the list after the Contacts check.
            app.Tap("Chats");
        }

        [Fact]
        public async Task ClearAndDeleteRemovesTheRowEveryTime()
        {
            // The limit is twice the other tests' because the loop below runs five rounds of send,
            // wait and delete.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(120));
            var (me, _, fay) = await MessageFrom("15552102", "Fay", "Deleter", "Delete me", cts.Token);
            var app = AppHost.App;
            // Round 1 deletes the row that MessageFrom made. Rounds 2 to 5 bring it back with
            // "Delete me 2" to "Delete me 5", so deletion is exercised again on a chat that was
            // already deleted.
            for (int i = 1; i <= 5; i++)
            {
                if (i > 1)
                {
                    await Send(fay, me, "Delete me " + i, cts.Token);
                    WaitForMatch(app, $@"Fay Deleter\s+\d\d:\d\d\s+Delete me {i}");
                }
                Hold("Fay Deleter");
                app.Tap("Clear and delete");
                app.WaitFor("Delete this chat?");
                app.Tap("Yes");
                // Gone, and no reload brings it back.
                WaitForMatch(app, @"^(?![\s\S]*Fay Deleter)");
                // After the row is gone, waiting 1.5 seconds and checking again catches a late
                // redraw that brings the row back.
                Thread.Sleep(1500);
                Assert.DoesNotContain("Fay Deleter", app.Screen());
            }
        }

        [Fact]
        public async Task MarkAsUnreadStaysOnTheDialog()
        {
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var (me, gil, _) = await MessageFrom("15552103", "Gil", "Marker", "Mark me", cts.Token);
            var app = AppHost.App;
            // Read (the chat opened), then marked unread; the app stores the mark once the server took it.
            app.Tap("Mark me");
            app.WaitFor("Message:");
            app.Back();
            // The row's line must end after the text, and the next line must not be a bare number.
            // A badge line such as "  1" under the row makes the match fail.
            WaitForMatch(app, @"Gil Marker\s+\d\d:\d\d\s+Mark me\r?\n(?!\s*\d+\r?\n)");
            Hold("Gil Marker");
            app.Tap("Mark as unread");
            // Polls the local peer store synchronously until UnreadMark is set. The key is the
            // user id taken as unsigned 32 bits and ORed with Peer.UserFlag.
            Until(() => FSharpAsync.RunSynchronously(Shared.Storage.PeerInfo.Db.getAsync((uint)gil.Id | Shared.SystemTypes.Peer.UserFlag), null, null).UnreadMark);

            // The server keeps it: getDialogs (after the app's connection dropped and came back) returns the mark.
            Shared.Client.current.Socket.Value.Close();
            // Declared outside the lambda so that the last result Until got is kept for the
            // assertion below.
            FSharpResult<Dialogs, Client.RequestError> dialogs = default;
            // Repeats getDialogs every 200 ms until it succeeds, so an error right after the
            // socket close is retried instead of failing the test.
            Until(() => (dialogs = FSharpAsync.RunSynchronously(Client.Request.executeAsync(Shared.Client.current,
                Api.Messages.getDialogs(false, null, 0, 0, InputPeer.InputPeerEmpty, 100, 0)), null, cts.Token)).IsOk);
            // Casts every dialog to DialogEntry and takes the single one whose peer is Gil's user.
            // Its UnreadMark must have survived on the server.
            Assert.True(Assert.IsType<Dialogs.DialogsEntry>(dialogs.ResultValue).Item.Dialogs.Select(d => ((Dialog.DialogEntry)d).Item)
                .Single(d => d.Peer is Peer.PeerUser u && u.Item.UserId == gil.Id).UnreadMark);
            // The difference after the reconnect brings no older read over it (as at the next start).
            Until(() => Shared.Config.Current.Pts.Item1 == me.Pts);
            Thread.Sleep(1000);
            Hold("Gil Marker");
            // The menu must offer "Mark as read", which shows that the mark is still set after the
            // difference.
            app.WaitFor("< Mark as read >", 1);
            app.Tap("Mark as read");
        }

        [Fact]
        public async Task ClearHistoryOfAGroupClearsItOnTheServer()
        {
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            AppHost.App.EnsureSignedIn();
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var ivy = await SignedIn(store.AddUser("15552105", "Ivy", "Grouper"), cts.Token);
            // Ivy creates "Clear group" with the recipient as its only other member.
            var made = await FSharpAsync.StartAsTask(Client.Request.executeAsync(ivy, Api.Messages.createChat(
                new[] { InputUser.NewInputUserEntry(new InputUserEntry(me.Id, me.AccessHash)) }, "Clear group")), null, cts.Token);
            Assert.True(made.IsOk, made.IsError ? made.ErrorValue.ToString() : "");
            ChatRecord group;
            // Reads the server's chats under store.Gate, as the check at the end does. Single
            // needs exactly one chat with this title.
            lock (store.Gate) group = store.Chats.Values.Single(c => c.Title == "Clear group");
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(ivy, Api.Messages.sendMessage(false, false, false, true,
                InputPeer.NewInputPeerChat(new InputPeerChat(group.Id)), null, "Clear me", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk, sent.IsError ? sent.ErrorValue.ToString() : "");
            var app = AppHost.App;
            // [^\n]* allows any text on the row's line before "Clear me".
            WaitForMatch(app, @"Clear group\s+\d\d:\d\d\s+[^\n]*Clear me");
            Hold("Clear group");
            app.Tap("Clear history");
            app.WaitFor("Delete this chat?");
            app.Tap("Yes");
            // The group's own history is cleared on the server.
            Until(() => { lock (store.Gate) return me.Dialogs[group.Key].Messages.Count == 0; });
        }

        /// <summary>
        /// done is tested first and then every 200 ms. The deadline is checked only after a failed
        /// test, so the default of 20 seconds gives about 100 tries before "timed out".
        /// </summary>
        static void Until(Func<bool> done, int seconds = 20)
        {
            for (var until = DateTime.UtcNow.AddSeconds(seconds); !done(); Thread.Sleep(200))
                Assert.True(DateTime.UtcNow < until, "timed out");
        }

        [Fact]
        public async Task TypingInTheChatTellsTheOtherSide()
        {
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var (me, _, hal) = await MessageFrom("15552104", "Hal", "Watcher", "Type to me", cts.Token);
            // TrySetResult is used so that repeated typing updates do not throw once the task is
            // complete.
            var typing = new TaskCompletionSource<bool>();
            // The subscription starts before the app types, so the update cannot arrive
            // unobserved.
            hal.UpdatesStream.Sub(FuncConvert.FromAction((Updates u) =>
            {
                // Only an UpdateShort carrying UpdateUserTyping from the recipient with the typing
                // action counts.
                if (u is Updates.UpdateShort s && s.Item.Update is MtProto.Api.Scheme.Common.Update.UpdateUserTyping t && t.Item.UserId == me.Id && t.Item.Action.IsSendMessageTypingAction)
                    typing.TrySetResult(true);
            }));
            var app = AppHost.App;
            app.Tap("Type to me");
            app.WaitFor("Message:");
            // The string starts with the field label, in the same label-then-text form as "First
            // name", "Phone" and "Group name".
            app.Type("Message Hello Hal");
            // WaitAsync throws a TimeoutException if no typing update arrives within 20 seconds.
            Assert.True(await typing.Task.WaitAsync(TimeSpan.FromSeconds(20)));
        }
    }
}
