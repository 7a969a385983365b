using Android.App;
using Android.OS;
using Microsoft.FSharp.Core;
using AndroidIntent = Android.Content.Intent;
using IntentFlags = Android.Content.ActivityFlags;

namespace Messenger.Android.Notifications
{
    /// <summary>
    /// The pending intents a notification opens the app with. (Named IntentModule, not Intent, so it does
    /// not hide Android's Intent in this namespace.)
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class IntentModule
    {
        static int requestCode;

        /// <summary>
        /// An intent for the activity with the bundle's extras. Unique: a request code of its own, so one
        /// notification's extras never replace another's.
        /// </summary>
        static PendingIntent get(System.Type activity, bool unique, FSharpOption<Bundle> bundle)
        {
            var context = Application.Context;
            var intent = new AndroidIntent(context, activity).AddFlags(IntentFlags.SingleTop | IntentFlags.ClearTop);
            if (bundle != null)
                intent.PutExtras(bundle.Value);
            var code = unique ? System.Threading.Interlocked.Increment(ref requestCode) : 0;
            return PendingIntent.GetActivity(context, code, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
        }

        /// <summary>Opens the app through its launcher screen (SplashActivity), which forwards the extras.</summary>
        public static PendingIntent getOpenAppIntentUnique(bool unique, FSharpOption<Bundle> bundle) => get(typeof(SplashActivity), unique, bundle);

        public static PendingIntent getMainActivityIntentUnique(bool unique, FSharpOption<Bundle> bundle) => get(typeof(MainActivity), unique, bundle);
    }
}
