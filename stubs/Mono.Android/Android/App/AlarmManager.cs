// Android host stand-in: android.app.AlarmManager (and AndroidX AlarmManagerCompat). An alarm sends its PendingIntent when its
// time comes (elapsed-realtime alarms by SystemClock, RTC alarms by the wall clock); setting the same PendingIntent again or
// cancelling it drops the earlier alarm.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.App
{
	public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

	[Register ("android/app/AlarmManager", DoNotGenerateAcw = true)]
	public partial class AlarmManager : Java.Lang.Object
	{
		internal static readonly AlarmManager Instance = new AlarmManager ();
		readonly Dictionary<PendingIntent, Timer> alarms = new Dictionary<PendingIntent, Timer> ();

		AlarmManager () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }

		public void Set (AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			// Android may defer an alarm set with Set; here it fires at its time, like SetExact.
			var now = type == AlarmType.Rtc || type == AlarmType.RtcWakeup ? Java.Lang.JavaSystem.CurrentTimeMillis () : Android.OS.SystemClock.ElapsedRealtime ();
			var delay = Math.Max (0, triggerAtMillis - now);
			lock (alarms) {
				Cancel (operation);
				alarms [operation] = new Timer (_ => { lock (alarms) alarms.Remove (operation); operation.Send (); }, null, delay, Timeout.Infinite);
			}
		}

		public void SetExact (AlarmType type, long triggerAtMillis, PendingIntent operation) => Set (type, triggerAtMillis, operation);

		public void Cancel (PendingIntent operation)
		{
			lock (alarms)
				if (operation != null && alarms.Remove (operation, out var timer))
					timer.Dispose ();
		}
	}
}

namespace AndroidX.Core.App
{
	public static partial class AlarmManagerCompat
	{
		public static void SetExact (Android.App.AlarmManager alarmManager, int type, long triggerAtMillis, Android.App.PendingIntent operation)
			=> alarmManager.SetExact ((Android.App.AlarmType) type, triggerAtMillis, operation);
	}
}

namespace Android.OS
{
	public static partial class SystemClock
	{
		/// <summary>
		/// Counts from the first use of SystemClock rather than from boot, and UptimeMillis equals
		/// ElapsedRealtime here, while Android's uptime leaves out deep sleep.
		/// </summary>
		static readonly System.Diagnostics.Stopwatch sinceStart = System.Diagnostics.Stopwatch.StartNew ();
		public static long ElapsedRealtime () => sinceStart.ElapsedMilliseconds;
		public static long UptimeMillis () => sinceStart.ElapsedMilliseconds;
	}
}

namespace Java.Lang
{
	public static partial class JavaSystem
	{
		public static long CurrentTimeMillis () => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
	}
}
