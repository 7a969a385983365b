/*
 * Starts the main activity from another activity and hands over the caller's intent extras. The
 * caller's action decides how the new intent is shaped. Share actions keep the action and MIME
 * type. A chat view turns the chat id from the intent data into a JSON extra. Any other action
 * brings a running main activity to the front.
 */
using System;
using Android.App;
using Android.Content;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using IntentFlags = Android.Content.ActivityFlags;
using Uri = Android.Net.Uri;

namespace Messenger.Android {
    [Serializable]
    public class MainActivityLauncher {
        public static void Launch(BaseActivity fromActivity) {
            Intent intent = new Intent(fromActivity.ApplicationContext, typeof(MainActivity));
            global::Android.OS.Bundle extras = fromActivity.Intent.Extras;
            // Extras such as shared text reach the main activity; null extras are skipped.
            Intent intent2 = (extras != null ? intent.PutExtras(extras) : intent);
            Intent intent3 = intent2;
            BaseActivity activity = fromActivity;
            Intent intent4;
            if (string.Equals(fromActivity.Intent.Action, "android.intent.action.SEND") || string.Equals(fromActivity.Intent.Action, "android.intent.action.SEND_MULTIPLE")) {
                // The read grant lets the main activity open content URIs that were shared with
                // the caller.
                intent4 = intent3.SetAction(fromActivity.Intent.Action).AddFlags(IntentFlags.GrantReadUriPermission).SetType(fromActivity.Intent.Type);
            } else if ((string.Equals(fromActivity.Intent.Action, "android.intent.action.VIEW") && string.Equals(fromActivity.Intent.Type, "vnd.android.cursor.item/vnd.com.meldenex.messenger.android.chat"))) {
                global::Android.Net.Uri data = fromActivity.Intent.Data;
                long chatId = ChatUriParser.ParseChatId(data);
                // Newtonsoft writes the pair as {"Item1":42,"Item2":null} for chat 42; the null is
                // an empty F# option.
                intent4 = intent3.SetAction(fromActivity.Intent.Action).SetType(fromActivity.Intent.Type).PutExtra("OpenChat", JsonConvert.SerializeObject(new Tuple<long, FSharpOption<object>>(chatId, null))).AddFlags(IntentFlags.NewTask | IntentFlags.SingleTop | IntentFlags.ClearTop | IntentFlags.NoAnimation);
            } else {
                // SingleTop with ClearTop reuses a running main activity instead of stacking a
                // copy.
                intent4 = intent3.AddFlags(IntentFlags.SingleTop | IntentFlags.ClearTop | IntentFlags.NoAnimation);
            }
            activity.StartActivity(intent4);
        }
    }
}
