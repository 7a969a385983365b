using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Messenger.Android.Notifications;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using AndroidNotificationManager = Android.App.NotificationManager;
using CallApiAction = Messenger.Platform.Calls.CallsApi.CallApiAction;

namespace Messenger.Android.Platform.Calls
{
    /// <summary>
    /// The call's notification: one for an outgoing and one for an incoming call (Constants' ids); tapping it opens
    /// the app with the call (the "InternalCall" extra MainActivity reads).
    /// </summary>
    public static class Native
    {
        static AndroidNotificationManager manager =>
            (AndroidNotificationManager)Application.Context.GetSystemService(Context.NotificationService);

        /// <summary>
        /// An empty text gives the call's state: answered, calling (outgoing) or incoming. An answered call keeps
        /// only this notification.
        /// </summary>
        public static void showNotification2(Models.InternalCall call, string text, bool answered, bool outgoing)
        {
            var extras = new Bundle();
            extras.PutString("InternalCall", JsonConvert.SerializeObject(call));
            var content = text != "" ? text : answered ? "Call in progress" : outgoing ? "Calling…" : "Incoming call";
            var channelId = NotificationChannels.getChannelId("4_Calls", Messenger.Shared.Config.Current.SelfId);
            var builder = new NotificationCompat.Builder(Application.Context, channelId)
                .SetContentTitle(call.call.Name)
                .SetContentText(content)
                .SetContentIntent(IntentModule.getMainActivityIntentUnique(true, FSharpOption<Bundle>.Some(extras)));
            foreach (var action in answered || outgoing ? new[] { CallApiAction.End } : new[] { CallApiAction.Answer, CallApiAction.Decline })
                builder.AddAction(new NotificationCompat.Action.Builder(0, action.ToString(),
                    CallActionsReceiver.intentFor(Application.Context, call.internalId, action)).Build());
            var id = outgoing ? Constants.OutgoingCallNotificationId : Constants.IncomingCallNotificationId;
            if (answered)
                manager.Cancel(outgoing ? Constants.IncomingCallNotificationId : Constants.OutgoingCallNotificationId);
            manager.Notify(id, builder.Build());
        }

        public static void hideCallNotifications()
        {
            manager.Cancel(Constants.OutgoingCallNotificationId);
            manager.Cancel(Constants.IncomingCallNotificationId);
        }
    }
}
