/*
 * Splash activity whose content view and new-intent handling throw until InitState is at least 1.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;

namespace Messenger.Android {
    [global::Android.App.ActivityAttribute(Name="com.meldenex.messenger.SplashActivity")]
    [Serializable]
    public class SplashActivity : BaseActivity {
        /// <summary>
        /// Volatile, so a write made on another thread is seen by these checks.
        /// </summary>
        internal volatile int InitState;
        public override void SetContentView(global::Android.Views.View v) {
            if (this.InitState < 1) throw new InvalidOperationException();
            v.SetFitsSystemWindows(true);
            base.SetContentView(v);
        }
        protected override void OnNewIntent(global::Android.Content.Intent intent) {
            if (this.InitState < 1) throw new InvalidOperationException();
            base.OnNewIntent(intent);
            // Replacing Intent makes later reads see the latest intent.
            this.Intent = intent;
        }
    }
}
