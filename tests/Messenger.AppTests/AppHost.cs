// The app as the start runs it, inside the test process: the server replacement in-process on a free 127.0.0.1 port,
// MessengerApplication and MainActivity on the host stand-in's main looper with a fresh data folder, and the shown page
// as text through the start's Screen (tap, type). Like a phone, the process runs one app (AppHost.App): the tests of
// this assembly run one after another, the start's first, then sign-in's, then the rest (FirstStartAndSignIn).
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Threading;
using System.Collections.Generic;
using Xunit.Abstractions;
using Android.OS;
using Messenger.Android;
using Messenger.Server;
using Messenger.Start;
using MtProto.Client;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Messenger.AppTests.FirstStartAndSignIn", "Messenger.AppTests")]

namespace Messenger.AppTests
{
    public sealed class FirstStartAndSignIn : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections) =>
            collections.OrderBy(c => c.DisplayName.Contains("StartTests") ? 0 : c.DisplayName.Contains("SignIn") ? 1 : 2).ThenBy(c => c.DisplayName);
    }

    public sealed class AppHost
    {
        static readonly Lazy<AppHost> app = new Lazy<AppHost>(() => new AppHost());

        /// <summary>The app of this process, started at first use.</summary>
        public static AppHost App => app.Value;

        static readonly Handler main = new Handler(Looper.MainLooper);
        static readonly ServerRsaKey key = ServerRsaKey.Generate();
        static MessengerServer server;
        static int port;
        MessengerApplication application;
        MainActivity activity;

        public static MessengerServer Server => server;

        /// <summary>Starts the app with a new data folder (a new install), against the server of this process.</summary>
        AppHost()
        {
            if (server == null)
            {
                Client.AuthKeyExchange.ExtraKeys.Add(new Client.ServerKey(key.Fingerprint, new Lazy<BigInteger>(() => key.Modulus)));
                server = new MessengerServer(key) { Log = _ => { } };
                port = server.Start(0);
            }
            // As the start does: an Android device always has a locale.
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "")
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = new System.Globalization.CultureInfo("en-US");
            var data = Path.Combine(Path.GetTempPath(), "messenger-app-" + Guid.NewGuid().ToString("N"));
            System.Environment.SetEnvironmentVariable("MESSENGER_DATA", data);
            System.Environment.SetEnvironmentVariable("MESSENGER_SERVER", "127.0.0.1:" + port);
            OnMain(() =>
            {
                application = new MessengerApplication();
                // As the start does: the app's home is its files folder.
                var files = application.FilesDir.AbsolutePath;
                System.Environment.SetEnvironmentVariable("HOME", files);
                Directory.CreateDirectory(Path.Combine(files, "Documents"));
                application.OnCreate();
                activity = new MainActivity();
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
            });
        }

        /// <summary>Runs the work on the main looper (Android's UI thread) and waits for it.</summary>
        public static void OnMain(Action work)
        {
            Exception error = null;
            using var done = new ManualResetEventSlim();
            main.Post(() => { try { work(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) throw new InvalidOperationException("on the main looper", error);
        }

        public string Screen()
        {
            string s = null;
            OnMain(() => s = Start.Screen.Render());
            return s;
        }

        public void Tap(string text) { OnMain(() => Start.Screen.Tap(text)); Thread.Sleep(300); }

        public void Type(string fieldAndText) { OnMain(() => Start.Screen.Type(fieldAndText)); Thread.Sleep(300); }

        public void Back() => OnMain(() => activity.OnBackPressed());

        /// <summary>Waits until the screen shows the text; fails with the screen when it doesn't within the time.</summary>
        public string WaitFor(string text, int seconds = 20)
        {
            string s = null;
            for (var until = DateTime.UtcNow.AddSeconds(seconds); DateTime.UtcNow < until; Thread.Sleep(200))
                if ((s = Screen()).Contains(text))
                    return s;
            Assert.Fail($"the screen does not show \"{text}\":\n{s}");
            return s;
        }

        /// <summary>The code the server replacement sent to the phone (what its log prints).</summary>
        public static string CodeFor(string phone) =>
            server.Store.Codes.Values.Where(c => c.Phone == Store.Digits(phone)).OrderBy(c => c.Expires).LastOrDefault()?.Code;

        /// <summary>Signs up a new number through the app's pages unless the app is signed in already; ends on the chats list.</summary>
        public void EnsureSignedIn(string phone = "15550100", string first = "Test", string last = "User")
        {
            if (Messenger.Shared.Config.Current?.SelfId > 0)
            {
                // Signed in: back to the chats list, wherever the last test left the app.
                OnMain(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.PopToRoot)));
                WaitFor("Chats");
                return;
            }
            var shown = WaitForAny("Start Messaging", "Phone number");
            if (shown.Contains("Start Messaging"))
                Tap("Start Messaging");
            WaitFor("Phone number");
            Type("1 " + phone.Substring(0, 1));
            Thread.Sleep(1500);
            Type("2 " + phone.Substring(1));
            Thread.Sleep(1500);
            Tap("Next");
            WaitFor("Enter the code");
            Type("1 " + CodeFor(phone));
            Thread.Sleep(1500);
            Tap("Next");
            WaitFor("First name");
            Type("1 " + first);
            Thread.Sleep(1500);
            Type("2 " + last);
            Thread.Sleep(1500);
            Tap("Next");
            WaitFor("Send message", 60);
        }

        string WaitForAny(params string[] texts)
        {
            string s = null;
            for (var until = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < until; Thread.Sleep(200))
                if (texts.Any((s = Screen()).Contains))
                    return s;
            return s;
        }
    }
}
