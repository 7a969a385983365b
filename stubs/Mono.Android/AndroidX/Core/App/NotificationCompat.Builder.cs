// Android host stand-in: androidx.core.app.NotificationCompat.Builder; builds an Android.App.Notification of what was set.
using Android.App;
using Android.Content;
using Android.Runtime;

namespace AndroidX.Core.App
{
	public partial class NotificationCompat
	{
		[Register ("androidx/core/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
		public partial class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();
			public Builder (Context context, string channelId) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { notification.ChannelId = channelId; }
			public Builder SetContentTitle (string title) { notification.Title = title; return this; }
			public Builder SetContentText (string text) { notification.Text = text; return this; }
			public Builder SetContentIntent (PendingIntent intent) { notification.ContentIntent = intent; return this; }
			/// <summary>
			/// Ignored here: the flag is not kept, unlike AndroidX, where a tap then cancels the
			/// notification.
			/// </summary>
			public Builder SetAutoCancel (bool autoCancel) => this;
			public Builder AddAction (Action action) { notification.Actions.Add (action); return this; }
			public Notification Build () => notification;
		}
	}
}
