/*
 * Opens the Android system settings screen for one notification channel of this app, picked by
 * channel kind and user id.
 */
using System;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    [RequireQualifiedAccess]
    public static class NativeNotificationSettings
    {
        [Serializable]
        public class PlatformNativeNotificationSettings : global::Messenger.Platform.NativeNotificationSettings.INativeNotificationSettings
        {
            [CompilationArgumentCounts(new[] { 1, 1 })]
            void global::Messenger.Platform.NativeNotificationSettings.INativeNotificationSettings.ShowChannelNotificationSettings(int userId, global::Messenger.Platform.NativeNotificationSettings.NotificationChannel channel)
            {
                // Chat and Group get their own names, and any other kind falls through to
                // "3_Channel".
                var channelStr =
                    channel.IsChat ? "1_Chat"
                    : channel.IsGroup ? "2_Group"
                    : "3_Channel";

                // The id sent to the system comes from the kind name combined with the user id.
                var channelId = Messenger.Android.Notifications.NotificationChannels.getChannelId(channelStr, userId);
                var context = global::Android.App.Application.Context;
                // The settings screen needs both extras to know which package and channel to show.
                var intent = new global::Android.Content.Intent(global::Android.Provider.Settings.ActionChannelNotificationSettings)
                    .PutExtra(global::Android.Provider.Settings.ExtraAppPackage, context.PackageName)
                    .PutExtra(global::Android.Provider.Settings.ExtraChannelId, channelId);
                // The intent is started from the current activity held in Static.
                Static.CurrentActivity.Value.StartActivity(intent);
            }
        }
    }
}
