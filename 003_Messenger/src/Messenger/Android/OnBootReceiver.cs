/*
 * When boot completes, schedules the push listener service to start about one second later through
 * an AlarmManager.
 */
using Android.App;
using Android.Content;
using Java.Lang;
using Messenger.Android.Notifications;

namespace Messenger.Android
{
	[BroadcastReceiver(Enabled = true, Exported = false)]
	[IntentFilter(new string[]
	{
		"android.intent.action.BOOT_COMPLETED"
	})]
	public class OnBootReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			AlarmManager alarmManager = (AlarmManager)context.GetSystemService("alarm");
			PendingIntent operation = PendingIntent.GetService(context, 0, new Intent(context, typeof(FcmPushListenerService)), PendingIntentFlags.UpdateCurrent);
			// RtcWakeup counts in wall-clock milliseconds and wakes the device if it is asleep
			// when the alarm fires.
			alarmManager.Set(AlarmType.RtcWakeup, JavaSystem.CurrentTimeMillis() + 1000L, operation);
		}
	}
}
