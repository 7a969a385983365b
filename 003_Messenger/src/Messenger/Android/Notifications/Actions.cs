/*
 * Builds the Reply and Mark as read notification actions, each wrapping a broadcast PendingIntent
 * aimed at the receiver type resolved below. Both put the group, peer and message ids into extras
 * under the shared keys, and the intent action name tells the receiver which of the two fired.
 * Reply also attaches a RemoteInput whose typed text comes back under ReplyTextKey. If building
 * fails, the exception is logged and null is returned, which F# callers see as None.
 */
using System;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Localization;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Notifications
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Actions
    {
        [Literal]
        public const string Tag = "Messenger/Android/Notifications/Actions";

        [Literal]
        public const string ReplyActionName = "com.meldenex.messenger.REPLY";

        [Literal]
        public const string MarkAsReadActionName = "com.meldenex.messenger.MARK_AS_READ";

        [Literal]
        public const string ReplyTextKey = "ReplyTextKey";

        [Literal]
        public const string ActionGroupId = "ActionGroupId";

        [Literal]
        public const string ActionPeerId = "ActionPeerId";

        [Literal]
        public const string ActionMsgId = "ActionMsgId";

        /// <summary>
        /// Resolved once when the class initializes; with throwOnError true, a missing type
        /// surfaces as a TypeInitializationException on first use of this module.
        /// </summary>
        internal static Type NotificationActionsReceiverType { get; } =
            Type.GetType("Messenger.Android.NotificationActionsReceiver", true);

        public static FSharpOption<NotificationCompat.Action> getReplyAction(long peerId, int msgId, int groupId)
        {
            try
            {
                var context = Application.Context;
                var replyIntent = new Intent(context, NotificationActionsReceiverType)
                    .SetAction(ReplyActionName)
                    .PutExtra(ActionGroupId, groupId)
                    .PutExtra(ActionPeerId, peerId)
                    .PutExtra(ActionMsgId, msgId);
                // SetFlags replaces any existing flags; IncludeStoppedPackages lets the broadcast
                // reach the app even while it is in the stopped state.
                replyIntent.SetFlags(ActivityFlags.IncludeStoppedPackages);

                // groupId doubles as the request code, and extras do not count toward
                // PendingIntent identity, so with UpdateCurrent the latest ids overwrite earlier
                // ones. For example, two replies in group 7 share one PendingIntent that carries
                // the newer msgId. Mutable is required so the system can insert the RemoteInput
                // text.
                var replyPendingIntent = PendingIntent.GetBroadcast(context, groupId, replyIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Mutable);
                var remoteInput = new AndroidX.Core.App.RemoteInput.Builder(ReplyTextKey)
                    .SetLabel(Resources.Notification_Action_Reply_Placeholder)
                    .Build();

                // Passing false to SetShowsUserInterface marks the action as handled in the
                // background, and passing false to SetAllowGeneratedReplies turns off
                // system-suggested replies.
                var action = new NotificationCompat.Action
                    .Builder(Resource.Drawable.msg_reply, Resources.Notification_Action_Reply, replyPendingIntent)
                    .SetAllowGeneratedReplies(false)
                    .AddRemoteInput(remoteInput)
                    .SetShowsUserInterface(false)
                    .Build();

                return FSharpOption<NotificationCompat.Action>.Some(action);
            }
            catch (Exception ex)
            {
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit>("Error while creating a Reply action for push notification: %A"), Log.LogType.Error).Invoke(ex);
                // In F#, a null option value is None.
                return null;
            }
        }

        public static FSharpOption<NotificationCompat.Action> getMarkAsReadAction(long peerId, int msgId, int groupId)
        {
            try
            {
                var context = Application.Context;
                var replyIntent = new Intent(context, NotificationActionsReceiverType)
                    .SetAction(MarkAsReadActionName)
                    .PutExtra(ActionGroupId, groupId)
                    .PutExtra(ActionPeerId, peerId)
                    .PutExtra(ActionMsgId, msgId);
                replyIntent.SetFlags(ActivityFlags.IncludeStoppedPackages);
                  
                // Immutable suffices because nothing is filled in. The different action name keeps
                // this PendingIntent distinct from Reply's even though both use groupId.
                var replyPendingIntent = PendingIntent.GetBroadcast(context, groupId, replyIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);

                var action = new NotificationCompat.Action
                    .Builder(Resource.Drawable.msg_reply, Resources.Notification_Action_MarkAsRead, replyPendingIntent)
                    .SetAllowGeneratedReplies(false)
                    .SetShowsUserInterface(false)
                    .Build();
                
                return FSharpOption<NotificationCompat.Action>.Some(action);
            }
            catch (Exception ex)
            {
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit>("Error while creating a Mark as read action for push notification: %A"), Log.LogType.Error).Invoke(ex);
                return null;
            }
        }
    }
}
