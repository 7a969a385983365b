// The head's renderers joined: the shown page's controls get their registered renderers with their native views
// (the start's `views` command), the Digest tab's renderer creates the news and sport fragments of the widget bindings, and a
// GIF received in a chat plays in a GifImageView with a GifDrawable.
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;

namespace Messenger.AppTests
{
    /// <summary>
    /// Checks which renderer and native view each shown control gets, using the text dump from
    /// Start.Screen.Views. Views runs the dump on the main thread against the current activity.
    /// WaitForViews repeats it every 300 ms for up to 20 s and fails with the last dump it saw.
    /// Tests that need a chat seed it through a raw client bound to a server user, navigate by
    /// publishing navigation messages, and finish with PopToRoot before waiting for "Search". The
    /// last test reaches a non-public helper through reflection.
    /// </summary>
    public class RendererTests
    {
        /// <summary>
        /// A raw client that stands in for a server user after the record for its auth key is given
        /// that user's id.
        /// </summary>
        sealed class Friend : Client.MtProtoClient
        {
            public Friend(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        static string Views()
        {
            string s = null;
            AppHost.OnMain(() => s = Start.Screen.Views((AndroidX.Fragment.App.FragmentActivity)Messenger.Android.Static.CurrentActivity.Value));
            return s;
        }

        /// <summary>
        /// Returns the first dump that contains the text. On timeout it fails with the last dump in
        /// the message. Assert.Fail throws, so the return after it only satisfies the compiler.
        /// </summary>
        static string WaitForViews(string text)
        {
            string s = null;
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until; Thread.Sleep(300))
                if ((s = Views()).Contains(text))
                    return s;
            Assert.Fail($"the views do not show \"{text}\":\n{s}");
            return s;
        }

        /// <summary>
        /// Navigation messages are published on the main thread.
        /// </summary>
        static void Navigate(NavigationMessage message) => AppHost.OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(message)));

        [Fact]
        public async Task ChatsListControlsGetTheirRenderers()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            // A chat in the list, so the list (FastList) shows instead of "No chats yet".
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            // Reuses the user if an earlier run already added this phone, rather than adding it a
            // second time.
            var friend = store.FindByPhone("15550161") ?? store.AddUser("15550161", "Renderer", "Friend");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMessage(false, false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, "Hi renderers", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk);

            // Dump lines read "control -> renderer: native view". The list only appears once a
            // chat exists, so the test waits for it before checking the other lines in the same
            // dump.
            var views = WaitForViews("FastListView -> FastListRenderer: RecyclerView");
            Assert.Contains("SearchBarMessage -> ExtendedSearchBarRenderer: SearchView", views);
            Assert.Contains("Label -> CustomLabelRenderer: CustomFormsTextView", views);
        }

        [Fact]
        public void DigestTabCreatesTheWidgetFragments()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            Navigate(NavigationMessage.NewPushAndBackToRoot(AppPage.Digest));
            app.WaitFor("Digest");
            // Waits for the sport fragment, then checks the renderer and the other fragments in
            // that same dump.
            var views = WaitForViews("fragment Messenger.Widgets.Android.Sport.Fragment.Digest.DigestFragment [Sport]");
            Assert.Contains("Digest -> DigestRenderer: CoordinatorLayout(FrameLayout", views);
            Assert.Contains("fragment Messenger.Android.Xamarin.Renderers.DigestFragment [digest]: SwipeRefreshLayout", views);
            Assert.Contains("fragment Messenger.Widgets.Android.News.Fragment.Digest.DigestFragment [News]", views);
            Navigate(NavigationMessage.PopToRoot);
            // "Search" appears on the root page, so this confirms the pop finished.
            app.WaitFor("Search");
        }

        [Fact]
        public async Task ReceivedGifPlaysInGifImageView()
        {
            var app = AppHost.App;
            app.EnsureSignedIn();
            var store = AppHost.Server.Store;
            var me = store.FindByPhone("15550100");
            var friend = store.AddUser("15550162", "Gif", "Sender");
            var client = new Friend(new IPEndPoint(IPAddress.Loopback, AppHost.Server.Port));
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            await client.ConnectAsync(cts.Token);
            store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = friend.Id;
            // A 1 x 1 GIF uploaded in one part and sent as a document.
            var gif = Convert.FromHexString("47494638396101000100800000000000FFFFFF21F90401000000002C00000000010001000002024401003B");
            // The mask clears the sign bit, so the file id is never negative.
            long fileId = Random.Shared.NextInt64() & long.MaxValue;
            // The whole GIF goes as part 0. This matches the part count of 1 given in the
            // InputFileEntry below.
            Assert.True((await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Upload.saveFilePart(fileId, 0, gif)), null, cts.Token)).IsOk);
            // The GIF MIME type and a filename attribute are sent with the document.
            var media = InputMedia.NewInputMediaUploadedDocument(new InputMediaUploadedDocument(false, InputFile.NewInputFileEntry(new InputFileEntry(fileId, 1, "dot.gif", "")),
                null, "image/gif", new[] { DocumentAttribute.NewDocumentAttributeFilename(new DocumentAttributeFilename("dot.gif")) }, null, null));
            var sent = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Messages.sendMedia(false, false, true,
                InputPeer.NewInputPeerUser(new InputPeerUser(me.Id, me.AccessHash)), null, media, "", Random.Shared.NextInt64(), null, null, null)), null, cts.Token);
            Assert.True(sent.IsOk, sent.IsError ? sent.ErrorValue.ToString() : "");

            long peer = (uint)friend.Id | Shared.SystemTypes.Peer.UserFlag;
            // Opens the chat once a second for up to 30 s until a GifImageView appears in the
            // dump.
            for (var until = DateTime.UtcNow.AddSeconds(30); DateTime.UtcNow < until && !Views().Contains("GifImageView"); Thread.Sleep(1000))
                AppHost.OnMain(() => Messenger.NotificationActions.tryOpenChat(null, peer));
            // After that, the check requires the GifImageView to hold a GifDrawable.
            WaitForViews("GifImage -> GifImageRenderer: GifImageView[GifDrawable]");
            Navigate(NavigationMessage.PopToRoot);
            app.WaitFor("Search");
        }

        /// <summary>
        /// Uses reflection to build CreateEventAwaiter for EventArgs, with a token that never
        /// cancels and a filter that accepts every event.
        /// </summary>
        [Fact]
        public async Task ListScrollWaitForAChildEndsAfterItsTimeout()
        {
            // The fast list's scroll to an item not laid out yet waits for that item's view, at most 2 s.
            var awaiter = (FSharpFunc<IEvent<EventHandler<EventArgs>, EventArgs>, Task<Unit>>)typeof(Messenger.Android.Xamarin.Renderers.Helpers)
                .GetMethod("CreateEventAwaiter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).MakeGenericMethod(typeof(EventArgs))
                .Invoke(null, new object[] { CancellationToken.None, FuncConvert.FromFunc<EventArgs, bool>(_ => true) });
            // The fresh event is never raised, so the task can only end through the awaiter's own
            // timeout.
            var wait = awaiter.Invoke(new FSharpEvent<EventHandler<EventArgs>, EventArgs>().Publish);
            // If the awaiter ended only at the 2 s limit its comment states, the wait throws a
            // cancellation well before 10 s. If it never ended, WaitAsync would throw
            // TimeoutException, which is not an OperationCanceledException, and the assert would
            // fail.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => wait.WaitAsync(TimeSpan.FromSeconds(10)));
        }
    }
}
