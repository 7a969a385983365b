/*
 * Keeps the background sync task and an active flag in shared static fields, and turns that flag
 * into an exact wakeup alarm. setActive stores the flag and, when a context exists, either
 * schedules an alarm 15 minutes ahead or cancels it. Until a real task is assigned, the current
 * task finishes with an Error result. IgnoreTaskAsync runs the current task, discards its result,
 * and then re-applies the stored flag, so each completed run reschedules or cancels the alarm.
 */
using System;
using Android.Content;
using AndroidX.Core.App;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Android.OS;
using Messenger.Platform;
using Android.App;
using Messenger.Android.Platform;

namespace Messenger.Android.Platform
{
    [RequireQualifiedAccess]
    public static partial class BackgroundSyncModule
    {
        public static FSharpAsync<FSharpResult<BackgroundSyncSuccess, Exception>> currentTask
        {
            get => BackgroundSyncState.CurrentTask;
            set => BackgroundSyncState.CurrentTask = value;
        }

        public static bool isActive
        {
            get => BackgroundSyncState.IsActive;
            set => BackgroundSyncState.IsActive = value;
        }

        public static void setActive(bool active, Type tp)
        {
            // The flag is stored even when there is no context; in that case no alarm is scheduled
            // or cancelled.
            isActive = active;
            var nullableContext = Static.CurrentContext;
            Context context;
            if (nullableContext != null && active)
            {
                context = nullableContext.Value;

                (AlarmManager alarmManager, PendingIntent alarmIntent) = getAlarmManager(tp, context);
                // This is elapsed time since boot, which matches the ElapsedRealtimeWakeup alarm
                // type below, so it is not wall-clock UTC.
                long startTimeUtcMillis = SystemClock.ElapsedRealtime();
                // For example, 15 * 60 * 1000 = 900000 ms, so the alarm fires 15 minutes after
                // this call.
                long endTimeUtcMillis = startTimeUtcMillis + 15 * 60 * 1000L;
                AlarmManagerCompat.SetExact(alarmManager, (int)AlarmType.ElapsedRealtimeWakeup, endTimeUtcMillis, alarmIntent);
            }
            if (nullableContext != null && !active)
            {
                context = nullableContext.Value;
                (AlarmManager alarmManager, PendingIntent alarmIntent) = getAlarmManager(tp, context);
                // The pair comes from the same getAlarmManager call with the same type, so this
                // cancels the alarm the active branch scheduled.
                alarmManager.Cancel(alarmIntent);
            }
        }

        internal sealed class MissingTaskProvider : FSharpFunc<Unit, FSharpAsync<FSharpResult<BackgroundSyncSuccess, Exception>>>
        {
            public override FSharpAsync<FSharpResult<BackgroundSyncSuccess, Exception>> Invoke(Unit unitVar)
            {
                var result = FSharpResult<BackgroundSyncSuccess, Exception>.NewError(new Exception("Background task is not set"));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(result);
            }
        }
    }
}

namespace Messenger.Android.Platform
{
    internal static class BackgroundSyncState
    {
        internal static FSharpAsync<FSharpResult<BackgroundSyncSuccess, Exception>> CurrentTask;
        internal static bool IsActive;

        static BackgroundSyncState()
        {
            // Delay keeps the placeholder from running until it is awaited, and then it yields
            // Error("Background task is not set").
            CurrentTask = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new BackgroundSyncModule.MissingTaskProvider());
            IsActive = false;
        }

        internal sealed class ActiveStateRestorer : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Reads the flag after the task has finished, so a setActive(false) made during
                // the run cancels the alarm instead of rescheduling it.
                BackgroundSyncModule.setActive(BackgroundSyncModule.isActive, typeof(BackgroundBroadcastReceiver));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class IgnoreTaskAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var ignored = FSharpAsync.Ignore(BackgroundSyncModule.currentTask);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(ignored, new ActiveStateRestorer());
            }
        }
    }
}
