// Android host stand-in: android.media.RingtoneManager's default sound addresses.
using System;
using Android.Runtime;

namespace Android.Media
{
	[Flags]
	public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }

	[Register ("android/media/RingtoneManager", DoNotGenerateAcw = true)]
	public partial class RingtoneManager : Java.Lang.Object
	{
		/// <summary>
		/// Any other type gives the ringtone address here; Android gives null.
		/// </summary>
		public static Android.Net.Uri GetDefaultUri (RingtoneType type) => Android.Net.Uri.Parse ("content://settings/system/" + (type == RingtoneType.Notification ? "notification_sound" : type == RingtoneType.Alarm ? "alarm_alert" : "ringtone"));
	}
}
