// Android host stand-in: the host's side of android.app.AlarmManager: the alarms set, and sending them now (as if their time had come).
using System.Linq;

namespace Android.App
{
	public partial class AlarmManager
	{
		public static AlarmManager Host => Instance;

		public PendingIntent [] Pending { get { lock (alarms) return alarms.Keys.ToArray (); } }

		public void SendNow (PendingIntent operation)
		{
			Cancel (operation);
			operation.Send ();
		}
	}
}
