// Voice messages in the chat page: held down, the microphone records (over the host's audio stand-in) and, let
// go, sends the recording as a voice document with its duration and waveform; a voice message shows as a row with its
// duration and plays (the audio panel's player position advances, the panel closes at its end).
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;

namespace Messenger.AppTests
{
    public class VoiceTests
    {
        sealed class Friend : Client.MtProtoClient
        {
            public Friend(IPEndPoint endPoint) : base("voice", endPoint) { }
        }

        static async Task Until(Func<bool> done, Func<string> what, CancellationToken ct)
        {
            while (!done())
            {
                if (ct.IsCancellationRequested) Assert.Fail("timed out waiting for: " + what());
                await Task.Delay(300);
            }
        }

        [Fact]
        public async Task RecordedVoiceArrivesWithItsDurationAndPlays()
        {
            var app = AppHost.App;
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(90));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser("15550460", "Voice", "Friend");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;
            var toMe = InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash));
            Assert.True((await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true, toMe, null, "Say something", Random.Shared.NextInt64(), null, null, null)), null, cts.Token)).IsOk);
            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            await Until(() => { AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer)); Thread.Sleep(1000); return app.Screen().Contains("Say something"); }, app.Screen, cts.Token);

            // Held down for a while, the microphone records (the counter runs); let go, it sends.
            AppHost.OnMain(() => Start.Screen.Press(true));
            app.WaitFor("0:01");
            Thread.Sleep(1500);
            AppHost.OnMain(() => Start.Screen.Press(false));

            // The friend's chat gets a voice document: an Ogg Opus file, with its duration and waveform.
            DocumentEntry voice = null;
            DocumentAttributeAudio audio = null;
            await Until(() =>
            {
                lock (store.Gate)
                    voice = store.MessagesOf(store.Dialog(friend, global::Messenger.Server.PeerKey.User(me.Id))).Select(m => m.Media).OfType<MessageMedia.MessageMediaDocument>()
                        .Select(d => (d.Item.Document.Value as Document.DocumentEntry)?.Item).LastOrDefault(d => d != null);
                audio = voice?.Attributes.OfType<DocumentAttribute.DocumentAttributeAudio>().Select(a => a.Item).FirstOrDefault();
                return audio != null;
            }, app.Screen, cts.Token);
            Assert.True(audio.Voice);
            Assert.InRange(audio.Duration, 1, 10);
            Assert.NotNull(audio.Waveform);
            Assert.Equal("OggS", Encoding.ASCII.GetString(store.Documents[voice.Id].Bytes, 0, 4));
            // Read by the friend (✓✓), the own voice row keeps its play icon, not the upload label.
            Assert.True((await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.readHistory(toMe, int.MaxValue)), null, cts.Token)).IsOk);
            app.WaitFor("✓✓"); Assert.DoesNotContain("0%", app.Screen());

            // The friend sends it back: a voice row with its duration, and a tap on its play icon plays it.
            var back = InputMedia.NewInputMediaDocument(new InputMediaDocument(InputDocument.NewInputDocumentEntry(new InputDocumentEntry(voice.Id, voice.AccessHash, voice.FileReference))));
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMedia(false, false, true, toMe, null, back, "", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk, sent.IsError ? sent.ErrorValue.ToString() : "");
            string play = Messenger.Icons.playCircuit.Item1;
            app.WaitFor(play);
            Assert.Contains(TimeSpan.FromSeconds(audio.Duration).ToString("mm\\:ss"), app.Screen());
            var player = Messenger.Platform.AudioPlayer.Instance();
            // The row plays once its file is on the device: the audio panel opens with the sender.
            await Until(() => { app.Tap(play); Thread.Sleep(500); return app.Screen().Contains("< Close >") && player.CurrentState.IsPlaying; }, app.Screen, cts.Token);
            // The playing row shows its pause glyph (until its end).
            string pause = Messenger.Icons.pauseCircuit.Item1;
            app.WaitFor(pause);
            var first = player.Position;
            Thread.Sleep(700);
            Assert.True(player.Position > first, $"position {player.Position} after {first}");
            Assert.InRange(player.Duration.Value.TotalSeconds, audio.Duration, audio.Duration + 1);
            // At its end the player stops, the panel closes and the row shows play again.
            await Until(() => player.CurrentState.IsStopped && !app.Screen().Contains("< Close >") && !app.Screen().Contains(pause), app.Screen, cts.Token);

            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            app.WaitFor("< Contacts >");
        }

        [Fact]
        public async Task AfterAShareClosesTheMicrophoneRecords()
        {
            var app = AppHost.App;
            try { app.EnsureSignedIn(); } catch (Exception) when (app.Screen().Contains("Syncing")) { }
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser("15550461", "Share", "Friend");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;
            var toMe = InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash));
            Assert.True((await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true, toMe, null, "Share and say", Random.Shared.NextInt64(), null, null, null)), null, cts.Token)).IsOk);
            app.WaitFor("Share and say");

            // Another app shares a text; its page is cancelled and the app's own activity is in front again.
            var activity = (Messenger.Android.MainActivity)Messenger.Android.Static.CurrentActivity.Value;
            Messenger.Android.MainActivity share = null;
            AppHost.OnMain(() => share = Start.Host.Share(activity, global::Android.Content.Intent.ActionSend, "text/plain", "A shared text", new string[0]));
            app.WaitFor("Choose chats");
            app.Tap("Cancel");
            AppHost.OnMain(() => Start.Host.Finished(share));

            // Held down, the chat's microphone records (the app is in the foreground).
            app.Tap("Share and say");
            app.WaitFor("Message:");
            AppHost.OnMain(() => Start.Screen.Press(true));
            app.WaitFor("0:01");
            AppHost.OnMain(() => Start.Screen.Press(false));

            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot));
            app.WaitFor("< Contacts >");
        }
    }
}
