using System;
using Android.App;
using Android.Content;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Platform
{
    public static partial class BackgroundSyncModule
    {
        /// <summary>
        /// The alarm service and the broadcast that wakes the receiver of the given type (one per type: setting it again
        /// replaces the earlier alarm).
        /// </summary>
        internal static (AlarmManager, PendingIntent) getAlarmManager(Type tp, Context context)
        {
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            var alarmIntent = PendingIntent.GetBroadcast(context, 0, new Intent(context, tp), PendingIntentFlags.UpdateCurrent);
            return (alarmManager, alarmIntent);
        }
    }

    /// <summary>
    /// Woken by the background-sync alarm: runs the current sync task, then sets the alarm again while sync stays active.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class BackgroundBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var pending = GoAsync();
            FSharpAsync.StartWithContinuations(
                new BackgroundSyncState.IgnoreTaskAsync().Invoke(null),
                FuncConvert.FromAction<Unit>(_ => pending.Finish()),
                FuncConvert.FromAction<Exception>(_ => pending.Finish()),
                FuncConvert.FromAction<OperationCanceledException>(_ => pending.Finish()),
                null);
        }
    }
}
