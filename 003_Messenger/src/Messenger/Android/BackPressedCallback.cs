using AndroidX.Activity;

namespace Messenger.Android
{
    /// <summary>
    /// A back press the shown page did not handle sends the app to the background instead of
    /// finishing the activity, so the session stays alive.
    /// </summary>
    internal sealed class BackPressedCallback : OnBackPressedCallback
    {
        private readonly global::Android.App.Activity activity;

        internal BackPressedCallback(global::Android.App.Activity activity) : base(true)
        {
            this.activity = activity;
        }

        public override void HandleOnBackPressed()
        {
            activity.MoveTaskToBack(true);
        }
    }
}
