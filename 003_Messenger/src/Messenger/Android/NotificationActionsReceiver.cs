/*
 * Handles the Reply and Mark as read buttons on a message notification, which arrive as broadcasts
 * whose action string picks the handler. Each handler reads the peer id and message id extras,
 * where -1 means the extra is absent. When both ids are present, and for Reply the typed text is
 * non-blank, it runs the matching NotificationActionClosures workflow to completion between
 * GoAsync and Finish. On missing input or an exception, it logs an error and cancels the
 * notification for that peer through cancelNotification, which logs its own failures instead of
 * throwing them.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Messenger.Android.Notifications;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    /// <summary>
    /// With Exported set to false, the receiver only gets broadcasts sent from inside the app, such
    /// as the pending intents on its notification actions.
    /// </summary>
    [Serializable]
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(new[] { ReplyAction, MarkAsReadAction })]
    public class NotificationActionsReceiver : BroadcastReceiver
    {
        // Both action names also feed the IntentFilter above, so renaming one here changes which
        // broadcasts reach OnReceive.
        private const string ReplyAction = "com.meldenex.messenger.REPLY";
        private const string MarkAsReadAction = "com.meldenex.messenger.MARK_AS_READ";
        // This must equal the result key of the RemoteInput attached to the Reply action;
        // otherwise GetCharSequence finds nothing and the reply is treated as blank.
        private const string ReplyTextKey = "ReplyTextKey";
        private const string LogSource = "Messenger/Android/Notifications/NotificationActionsReceiver";

        public override void OnReceive(Context context, Intent intent)
        {
            // Any action other than the two constants falls through both branches and is ignored
            // without logging.
            string action = intent.Action;

            if (string.Equals(action, ReplyAction))
            {
                processReplyAction(intent);
            }
            else if (string.Equals(action, MarkAsReadAction))
            {
                processMarkAsReadAction(intent);
            }
        }

        internal void processReplyAction(Intent intent)
        {
            try
            {
                global::Log.trace(LogSource).Invoke("Received Reply action");
                Bundle actionResults = RemoteInput.GetResultsFromIntent(intent);
                // Without RemoteInput results the text becomes empty, which fails the blank check
                // below and takes the error path.
                string replyMessageText =
                    actionResults != null
                        ? actionResults.GetCharSequence(ReplyTextKey)
                        : string.Empty;
                // -1 is the default for a missing extra, so a real id of -1 cannot be told apart
                // from an absent one.
                long actionPeerIdLong = intent.GetLongExtra("ActionPeerId", -1L);
                int actionMsgIdInt = intent.GetIntExtra("ActionMsgId", -1);

                // Example: peerId 42, msgId -1 fails the check, so the error is logged with both
                // values and the notification for peer 42 is cancelled. If peerId itself is
                // missing, cancelNotification receives -1.
                if (actionPeerIdLong != -1L && actionMsgIdInt != -1 && !string.IsNullOrWhiteSpace(replyMessageText))
                {
                    // Async block is needed because BroadcastReceiver lifecycle ends when OnReceived method is done
                    // So all asynchronous operations (i.e. SendMessage) are going to be cancelled and completed partially
                    BroadcastReceiver.PendingResult pendingResult = GoAsync();
                    FSharpAsync<Unit> replyWorkflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                        new NotificationActionClosures.ReplyActionWorkflow(this, replyMessageText, actionPeerIdLong, actionMsgIdInt));
                    // The workflow runs synchronously on the receiver's thread. If it throws,
                    // Finish is skipped and the catch below logs the error and cancels the
                    // notification.
                    FSharpAsync.RunSynchronously<Unit>(replyWorkflow, null, null);
                    pendingResult.Finish();
                }
                else
                {
                    global::Log.kprintf<FSharpFunc<long, FSharpFunc<int, Unit>>>(
                        LogSource,
                        new PrintfFormat<FSharpFunc<long, FSharpFunc<int, Unit>>, Unit, string, Unit>("Error while processing Reply action: peerId=%i, msgId=%i"),
                        global::Log.LogType.Error).Invoke(actionPeerIdLong).Invoke(actionMsgIdInt);
                    cancelNotification(actionPeerIdLong);
                }
            }
            catch (Exception exn)
            {
                global::Log.kprintf<FSharpFunc<Exception, Unit>>(
                    LogSource,
                    new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit>("Error while processing Reply action: %A"),
                    global::Log.LogType.Error).Invoke(exn);
                // The peer id is read again because the local from the try block is out of scope
                // here; a missing extra again yields -1.
                if (intent != null)
                {
                    cancelNotification(intent.GetLongExtra("ActionPeerId", -1L));
                }
            }
        }

        internal void processMarkAsReadAction(Intent intent)
        {
            try
            {
                global::Log.trace(LogSource).Invoke("Received Mark as read action");
                long actionPeerIdLong = intent.GetLongExtra("ActionPeerId", -1L);
                int actionMsgIdInt = intent.GetIntExtra("ActionMsgId", -1);

                // This mirrors the Reply path but needs no text, only the two ids.
                if (actionPeerIdLong != -1L && actionMsgIdInt != -1)
                {
                    // Async block is needed because BroadcastReceiver lifecycle ends when OnReceived method is done
                    // So all asynchronous operations are going to be cancelled and completed partially
                    BroadcastReceiver.PendingResult pendingResult = GoAsync();
                    FSharpAsync<Unit> markAsReadWorkflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                        new NotificationActionClosures.MarkAsReadWorkflow(this, actionPeerIdLong, actionMsgIdInt));
                    FSharpAsync.RunSynchronously<Unit>(markAsReadWorkflow, null, null);
                    pendingResult.Finish();
                }
                else
                {
                    global::Log.kprintf<FSharpFunc<long, FSharpFunc<int, Unit>>>(
                        LogSource,
                        new PrintfFormat<FSharpFunc<long, FSharpFunc<int, Unit>>, Unit, string, Unit>("Error while processing Mark as read action: peerId=%i, msgId=%i"),
                        global::Log.LogType.Error).Invoke(actionPeerIdLong).Invoke(actionMsgIdInt);
                    cancelNotification(actionPeerIdLong);
                }
            }
            catch (Exception exn)
            {
                global::Log.kprintf<FSharpFunc<Exception, Unit>>(
                    LogSource,
                    new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit>("Error while processing Mark as read action: %A"),
                    global::Log.LogType.Error).Invoke(exn);
                if (intent != null)
                {
                    cancelNotification(intent.GetLongExtra("ActionPeerId", -1L));
                }
            }
        }

        // The peer id is wrapped in Some before the call. Failures are logged together with the
        // peer id instead of rethrown, because this is called from the handlers' catch blocks.
        internal void cancelNotification(long peerId)
        {
            try
            {
                Notifications.NotificationManager.cancelNotification(FSharpOption<long>.Some(peerId));
            }
            catch (Exception exn)
            {
                global::Log.kprintf<FSharpFunc<long, FSharpFunc<Exception, Unit>>>(
                    LogSource,
                    new PrintfFormat<FSharpFunc<long, FSharpFunc<Exception, Unit>>, Unit, string, Unit>("Error while cancelling notification for peerId=%i: %A"),
                    global::Log.LogType.Error).Invoke(peerId).Invoke(exn);
            }
        }
    }
}
