// The start: the rest of the host's part. A share from another app (a second MainActivity started with a SEND /
// SEND_MULTIPLE intent, back to the first when it finishes), the app put in the background and back, a push as Firebase
// delivers it, the notification shade (the posted notifications as text; their actions sent, with a typed reply), the
// alarms sent now, a contacts sync run through the sync adapter, and the activities the app starts (printed; an address opened
// in the browser as the browser shows it).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Firebase.Messaging;
using Messenger.Android;
using Messenger.Android.Notifications;
using AndroidNotificationManager = Android.App.NotificationManager;
using EssentialsPlatform = Xamarin.Essentials.Platform;

namespace Messenger.Start
{
    static class Host
    {
        static MainActivity under;
        static global::Xamarin.Forms.Application underApp;

        /// <summary>A new MainActivity started with the share intent in front of the current one.</summary>
        internal static MainActivity Share(MainActivity current, string action, string type, string text, string[] paths)
        {
            var intent = new Intent(action).SetType(type);
            if (text != null)
                intent.PutExtra(Intent.ExtraText, text);
            var uris = paths.Select(p => (IParcelable)global::Android.Net.Uri.FromFile(new Java.IO.File(System.IO.Path.GetFullPath(p)))).ToList();
            if (action == Intent.ActionSendMultiple)
                intent.PutParcelableArrayListExtra(Intent.ExtraStream, uris);
            else if (uris.Count > 0)
                intent.PutExtra(Intent.ExtraStream, uris[0]);
            under = current;
            underApp = global::Xamarin.Forms.Application.Current;
            // As Android orders it: the one in front pauses, the new one comes up, then the one under it stops.
            current.PerformPause();
            var share = new MainActivity { Intent = intent };
            share.PerformCreate(null);
            share.PerformStart();
            share.PerformResume();
            current.PerformStop();
            return share;
        }

        /// <summary>When the share activity has finished: it goes, and the one under it comes back.</summary>
        internal static MainActivity Finished(MainActivity current)
        {
            if (under == null || !current.IsFinishing)
                return current;
            current.PerformPause();
            // The screen shows the app of the activity in front again.
            global::Xamarin.Forms.Application.Current = underApp;
            Messenger.Android.StaticModule.CurrentApp = Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Application>.Some(underApp);
            var back = under;
            under = null;
            back.PerformStart();
            back.PerformResume();
            current.PerformStop();
            current.PerformDestroy();
            return back;
        }

        /// <summary>A push as Firebase hands it to the app's service: the payload JSON under "p".</summary>
        internal static void Push(string json)
        {
            var service = new FcmPushListenerService();
            service.OnCreate();
            service.OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["p"] = json }));
        }

        /// <summary>
        /// The pushes the server replacement sent to this app's token (Firebase's part: lines of payload JSON in
        /// <push folder>/<token>.push), taken a second apart on the main thread and handed over as Push does.
        /// </summary>
        static readonly System.Threading.Timer pushes = new System.Threading.Timer(_ => new Handler(Looper.MainLooper).Post(TakePushes), null, 1000, 1000);

        static void TakePushes()
        {
            var token = Messenger.Shared.Config.Current?.TryGetPushToken(Messenger.Shared.TokenType.FCM);
            var file = token == null ? null : System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("MESSENGER_PUSH_DIR")
                ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "messenger-push"), token.Value + ".push");
            if (file == null || !System.IO.File.Exists(file))
                return;
            var taken = file + ".taken";
            System.IO.File.Move(file, taken, true);
            foreach (var json in System.IO.File.ReadAllLines(taken).Where(l => l.Length > 0))
                Push(json);
            System.IO.File.Delete(taken);
        }

        static string shownClipboard;
        static int sharesShown;

        /// <summary>What reached the host through Xamarin.Essentials since the last look: the clipboard's new text, the texts shared.</summary>
        internal static string Essentials()
        {
            var s = "";
            if (EssentialsPlatform.ClipboardText != shownClipboard)
                s += $"--- clipboard: {shownClipboard = EssentialsPlatform.ClipboardText}\n";
            lock (EssentialsPlatform.Shared)
                for (; sharesShown < EssentialsPlatform.Shared.Count; sharesShown++)
                    s += $"--- share sheet: {EssentialsPlatform.Shared[sharesShown]}\n";
            return s;
        }

        /// <summary>The notification shade: one line per notification, its id, title, text and actions.</summary>
        internal static string Notifications() =>
            string.Concat(AndroidNotificationManager.Shown.OrderBy(n => n.Key).Select(n =>
                $"  ({n.Key}) {n.Value.Title}: {n.Value.Text}{string.Concat(n.Value.Actions.Select(a => $"  < {a.Title} >"))}\n"));

        /// <summary>Sends the notification's action whose title starts with the given one, with the reply (if any) typed into it.</summary>
        internal static void Act(int id, string title, string reply)
        {
            if (!AndroidNotificationManager.Shown.TryGetValue(id, out var notification))
            {
                Console.WriteLine($"! no notification ({id})");
                return;
            }
            var action = notification.Actions.FirstOrDefault(a => a.Title.StartsWith(title, StringComparison.OrdinalIgnoreCase));
            if (action == null)
            {
                Console.WriteLine($"! notification ({id}) has no \"{title}\"");
                return;
            }
            var fillIn = new Intent();
            if (reply != null)
            {
                var results = new Bundle();
                foreach (var input in action.RemoteInputs)
                    results.PutString(input.ResultKey, reply);
                RemoteInput.AddResultsToIntent(action.RemoteInputs.ToArray(), fillIn, results);
            }
            action.ActionIntent.Send(global::Android.App.Application.Context, Result.Ok, fillIn);
        }

        /// <summary>A tap on the notification: its intent reaches the running MainActivity (single top), which opens the chat.</summary>
        internal static void Open(MainActivity activity, int id)
        {
            if (AndroidNotificationManager.Shown.TryRemove(id, out var notification))
                activity.PerformNewIntent(new Intent(notification.ContentIntent.Intent));
            else
                Console.WriteLine($"! no notification ({id})");
        }

        /// <summary>The activities the app started since the last call, one line each: the intent's action (or activity), data and type
        /// (a file opened in another app: VIEW, the file and its type); a web address as the browser shows it.</summary>
        internal static string Started()
        {
            var lines = "";
            while (Context.Started.TryDequeue(out var i))
                lines += i.Action == Intent.ActionView && i.Data?.Scheme is "http" or "https" ? $"--- browser: {i.Data} ---\n"
                    : $"# activity started: {i.Action ?? i.Component?.Name} {i.Data} {i.Type}\n";
            return lines;
        }

        /// <summary>Sends every alarm that is set now, as if its time had come.</summary>
        internal static void Alarms()
        {
            var pending = AlarmManager.Host.Pending;
            Console.WriteLine($"# {pending.Length} alarm(s): {string.Join(", ", pending.Select(p => p.Intent?.Component?.Name))}");
            foreach (var alarm in pending)
                AlarmManager.Host.SendNow(alarm);
        }

        /// <summary>A contacts sync as Android runs it: the sync adapter service is bound and its adapter performs the sync (off the UI thread).</summary>
        internal static void SyncContacts()
        {
            var service = new ContactsSyncAdapterService();
            service.OnCreate();
            service.OnBind(new Intent("android.content.SyncAdapter"));
            System.Threading.Tasks.Task.Run(() =>
            {
                new SyncAdapter(service, true).OnPerformSync(new global::Android.Accounts.Account("Messenger", "com.meldenex.messenger"), new Bundle(), "com.android.contacts", null, null);
                Console.WriteLine("# contacts sync done");
            });
        }
    }
}
