// Android host stand-in: plain replacement of android.app.NotificationManager; the shown notifications are in NotificationManager.Host.cs.
using System;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public partial class NotificationManager : Java.Lang.Object
	{
		public NotificationManager () { }
		protected NotificationManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual void CancelAll () => Shown.Clear ();
		public virtual void Cancel (int id) => Shown.TryRemove (id, out _);
	}
}
