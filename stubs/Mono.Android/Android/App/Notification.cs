// Android host stand-in: plain replacement of android.app.Notification; holds what the builder set.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Notification", DoNotGenerateAcw = true)]
	public partial class Notification : Java.Lang.Object
	{
		public Notification () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public string ChannelId { get; internal set; }
		public string Title { get; internal set; }
		public string Text { get; internal set; }
		public PendingIntent ContentIntent { get; internal set; }
		public IList<AndroidX.Core.App.NotificationCompat.Action> Actions { get; } = new List<AndroidX.Core.App.NotificationCompat.Action> ();
	}
}
