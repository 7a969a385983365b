/*
 * Presents a platform-neutral NotificationToPresent on Android by turning it into an FcmMessage
 * posted to NotificationManager's inbox. It logs a hash of the message when logging is on, reduces
 * the sound choice to an optional string, and passes along an invoker that builds the
 * PendingIntent opening the main activity.
 */
using System;
using Android.OS;
using Messenger.Android.Notifications;
using Messenger.Platform;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    [Serializable]
    public class NotificationPresenter : INotificationPresenter
    {
        void INotificationPresenter.Present(NotificationToPresent notification)
        {
            // The hash is computed only when logs are enabled, and only the hash is logged, never
            // the message text.
            if (global::Log.Internal.logsEnabled)
            {
                string messageHash = Messenger.Shared.Utils.getMessageHashForLogs(notification.Message);
                global::Log.kprintf<FSharpFunc<string, Unit>>(
                    "Messenger/Android/NotificationPresenter",
                    new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit>("Showing notification: Message: %s"),
                    global::Log.LogType.Trace).Invoke(messageHash);
            }

            string notificationTitle = notification.Title;
            FSharpOption<long> notificationPeerId = notification.PeerId;

            Notification.Sound sound = notification.Sound;
            FSharpOption<string> notificationSound;
            // No sound and an iOS-specific sound both map to null, which is F# None. Any other
            // sound uses its string form, formatted with the invariant culture.
            if (sound.IsNoSound)
            {
                notificationSound = null;
            }
            else if (sound is Notification.Sound.Specific specific && specific.Item is Notification.PlatformSpecificSound.IOS)
            {
                notificationSound = null;
            }
            else
            {
                notificationSound = FSharpOption<string>.Some(FormattableString.Invariant($"{sound}"));
            }

            FSharpOption<int> notificationMsgId = notification.MessageId;

            // This F# function takes an optional Bundle and returns the PendingIntent used when
            // the notification is tapped.
            FSharpFunc<FSharpOption<Bundle>, global::Android.App.PendingIntent> intentForNotification =
                new MainActivityIntents.MainActivityIntentInvoker();

            // Present only posts this message; the notification itself is built by whatever
            // handles the inbox.
            NotificationManager.inbox.Post(
                NotificationManager.Msg.NewFcmMessage(
                    intentForNotification,
                    notificationTitle,
                    notification.Message,
                    notificationPeerId,
                    notificationSound,
                    notificationMsgId));
        }
    }
}
