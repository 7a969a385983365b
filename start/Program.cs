// The start: does Android's part and no more. It creates MessengerApplication and MainActivity, runs their lifecycle
// (OnCreate, OnStart, OnResume) on the main looper, prints the shown Xamarin.Forms page as text each time it changes, and
// reads commands:  tap <text> | tap #<n> | type <placeholder-or-index> <text> | back | quit, and the host's (Host.cs): share, push,
// background, notifications' actions, alarms, contacts sync, press / release of the microphone button. Posted notifications are printed when they change.
using System;
using System.Globalization;
using System.Threading;
using Android.Content;
using Android.OS;
using Messenger.Android;

namespace Messenger.Start
{
    static class Program
    {
        static readonly Handler main = new Handler(Looper.MainLooper);
        static MessengerApplication application;
        static MainActivity activity;
        static string shown, shownNotifications = "";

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
                case "share": activity = Host.Share(activity, Intent.ActionSend, "text/plain", arg, new string[0]); break;
                case "share-file": activity = Host.Share(activity, arg.Contains(' ') ? Intent.ActionSendMultiple : Intent.ActionSend, "application/octet-stream", null, arg.Split(' ', StringSplitOptions.RemoveEmptyEntries)); break;
                case "push": Host.Push(arg); break;
                case "background": activity.PerformPause(); activity.PerformStop(); break;
                case "foreground": activity.PerformStart(); activity.PerformResume(); break;
                case "reply": { var r = arg.Split(' ', 2); Host.Act(int.Parse(r[0]), "Reply", r.Length > 1 ? r[1] : ""); break; }
                case "read": Host.Act(int.Parse(arg), "Mark as read", null); break;
                case "act": { var a = arg.Split(' ', 2); Host.Act(int.Parse(a[0]), a.Length > 1 ? a[1] : "", null); break; }
                case "open": Host.Open(activity, int.Parse(arg)); break;
                case "alarms": Host.Alarms(); break;
                case "sync-contacts": Host.SyncContacts(); break;
                case "views": Console.Write(Screen.Views(activity)); break;
                case "click": Screen.Click(arg); break;
                case "hold": Screen.Hold(arg); break;
                case "press": Screen.Press(true); break;
                case "release": Screen.Press(false); break;
                default: Console.WriteLine("? commands: tap <text> | tap #<n> | type <placeholder-or-index> <text> | back | share <text> | share-file <path>... | push <json> | background | foreground | reply <n> <text> | read <n> | act <n> <button> | open <n> | alarms | sync-contacts | views | click <native view type> | hold <text> | press | release | quit"); break;
            }
        }

        static void ShowIfChanged()
        {
            activity = Host.Finished(activity);
            Console.Write(Host.Started());
            var notifications = Host.Notifications();
            if (notifications != shownNotifications)
                Console.Write("--- notifications ---\n" + (shownNotifications = notifications));
            Console.Write(Host.Essentials());
            var screen = Screen.Render();
            if (screen == shown)
                return;
            shown = screen;
            Console.Write(screen);
            Console.WriteLine("> ");
        }
    }
}
