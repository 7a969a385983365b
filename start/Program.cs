// The start: does Android's part and no more. It creates MessengerApplication and MainActivity, runs their lifecycle
// (OnCreate, OnStart, OnResume) on the main looper, prints the shown Xamarin.Forms page as text each time it changes, and
// reads commands:  tap <text> | type <placeholder-or-index> <text> | back | quit
using System;
using System.Globalization;
using System.Threading;
using Android.OS;
using Messenger.Android;

namespace Messenger.Start
{
    static class Program
    {
        static readonly Handler main = new Handler(Looper.MainLooper);
        static MessengerApplication application;
        static MainActivity activity;
        static string shown;

        static int Main()
        {
            // An Android device always has a locale; a machine without one (invariant culture) runs as en-US.
            if (CultureInfo.CurrentCulture.Name == "")
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
            OnMain(() =>
            {
                application = new MessengerApplication();
                // Android gives the app its folders and a home of its own: its files folder (Environment's Personal folder there).
                var files = application.FilesDir.AbsolutePath;
                System.Environment.SetEnvironmentVariable("MESSENGER_DATA", System.IO.Path.GetDirectoryName(files));
                System.Environment.SetEnvironmentVariable("HOME", files);
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(files, "Documents")); // .NET's Personal folder on Linux
                application.OnCreate();
                activity = new MainActivity();
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
            });
            // The page also changes by itself (replies from the server): look for a change a few times a second.
            using var watch = new Timer(_ => main.Post(ShowIfChanged), null, 300, 300);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                    break;
                if (line.Length > 0)
                    OnMain(() => Execute(line));
            }
            OnMain(() =>
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            });
            return 0;
        }

        // Runs the work on the main looper (Android's UI thread), waits for it, then shows the page if it changed.
        static void OnMain(Action work)
        {
            using var done = new ManualResetEventSlim();
            main.Post(() =>
            {
                try { work(); }
                catch (Exception e) { Console.WriteLine("! " + e); }
                finally { ShowIfChanged(); done.Set(); }
            });
            done.Wait();
        }

        static void Execute(string line)
        {
            var parts = line.Split(' ', 2);
            var arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "tap": Screen.Tap(arg); break;
                case "type": Screen.Type(arg); break;
                case "back": activity.OnBackPressed(); break;
                default: Console.WriteLine("? commands: tap <text> | type <placeholder-or-index> <text> | back | quit"); break;
            }
        }

        static void ShowIfChanged()
        {
            var screen = Screen.Render();
            if (screen == shown)
                return;
            shown = screen;
            Console.Write(screen);
            Console.WriteLine("> ");
        }
    }
}
