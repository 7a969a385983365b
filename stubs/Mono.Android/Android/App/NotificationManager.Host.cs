// Android host stand-in: the notifications posted on the host, by id (one shade for every NotificationManager instance).
using System.Collections.Concurrent;

namespace Android.App
{
	public partial class NotificationManager
	{
		public static readonly ConcurrentDictionary<int, Notification> Shown = new ConcurrentDictionary<int, Notification> ();
		public virtual void Notify (int id, Notification notification) => Shown [id] = notification;
	}
}
