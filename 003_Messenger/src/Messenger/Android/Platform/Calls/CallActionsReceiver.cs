using System;
using Android.App;
using Android.Content;
using CallApiAction = Messenger.Platform.Calls.CallsApi.CallApiAction;

namespace Messenger.Android.Platform.Calls
{
    /// <summary>
    /// The call notification's buttons (Answer, Decline, End): each raises Service.globalActionEvent for its call, where the
    /// call's CallApi (and so the call manager) takes it.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(new[] { ActionName })]
    public class CallActionsReceiver : BroadcastReceiver
    {
        internal const string ActionName = "com.meldenex.messenger.CALL_ACTION";
        const string InternalIdKey = "InternalId", ActionKey = "CallAction";

        public override void OnReceive(Context context, Intent intent)
        {
            string internalId = intent.GetStringExtra(InternalIdKey);
            int tag = intent.GetIntExtra(ActionKey, -1);
            if (internalId == null || tag < 0 || tag > 2)
                return;
            var action = tag == 0 ? CallApiAction.Answer : tag == 1 ? CallApiAction.Decline : CallApiAction.End;
            Service.globalActionEvent.Trigger(Tuple.Create(internalId, action));
        }

        /// <summary>The broadcast one button of the call's notification sends.</summary>
        internal static PendingIntent intentFor(Context context, string internalId, CallApiAction action)
        {
            var intent = new Intent(context, typeof(CallActionsReceiver)).SetAction(ActionName)
                .PutExtra(InternalIdKey, internalId).PutExtra(ActionKey, action.Tag);
            return PendingIntent.GetBroadcast(context, action.Tag, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
        }
    }
}
