/*
 * Hosts the messenger's Xamarin.Forms app inside one Android activity and adapts it to the device.
 * On create it sets up libraries, emoji fonts and crash reporting, then loads either the cached or
 * newly built chat app or, for share intents, a separate share app. The lifecycle overrides keep a
 * static current activity and context registry in step, forward intent extras (notification call
 * updates, open-chat requests, internal calls) to ChatUriParser handlers, and clear notifications
 * when no call is shown. Call-screen state, a proximity wake lock and the system safe-area insets
 * are kept on the instance and updated by the call interface, sensor callbacks and configuration
 * changes.
 */
using System;
using System.Globalization;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Glide;
using Android.Gms.Common;
using Android.Gms.Tasks;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Core.Provider;
using AndroidX.Emoji.Text;
using Com.Aghajari.Rlottie;
using Firebase;
using Firebase.Crashlytics;
using Firebase.Iid;
using Java.Util;
using Messenger.Android.Xamarin.Renderers;
using Messenger.Shared.Storage;
using Messenger.Xamarin.InputField;
using Messenger.Xamarin.TextEditor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Octane.Xamarin.Forms.VideoPlayer.Android;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Platform.Android.AppLinks;
using AND = Xamarin.Forms.Platform.Android.FormsAppCompatActivity;

namespace Messenger.Android {
    [Activity(Theme = "@style/MainTheme", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.Locale, LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = SoftInput.AdjustResize)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.ActionView, Intent.CategoryDefault, Intent.CategoryBrowsable }, DataPathPrefix = "/", DataScheme = "twl", AutoVerify = true)]
    [Serializable]
    public partial class MainActivity : BaseActivity, ISensorEventListener, Models.ICallActivity {
        // Holds the wake lock driven by the proximity sensor; null means proximity handling is
        // off, and OnSensorChanged then ignores readings.
        internal FSharpOption<PowerManager.WakeLock> proximityWakelock;
        internal int defaultNavigationBarColor;
        internal int defaultStatusBarColor;
        internal StatusBarVisibility defaultSystemUiVisibility;
        // True only while DispatchTouchEvent runs the base dispatch, making the CurrentFocus
        // override report no focused view.
        internal bool lieAboutCurrentFocus;
        internal WindowManagerFlags[] callFlags;
        internal WindowManagerFlags[] callFlagsClose;
        // Guards CallScreenOpened and CallScreenClosed so each only acts on a real state change,
        // and stops OnStart from cancelling notifications while a call is shown.
        internal bool isCallScreenOpened;
        internal bool clickedVideo;

        public override bool DispatchTouchEvent(MotionEvent e) {

            var v = CurrentFocus;
            // When the focused view, or its direct parent, is an input field or text editor
            // renderer whose element asks to keep focus, the base dispatch is made to see no
            // focused view; any other view, or no focus, leaves CurrentFocus unchanged.
            lieAboutCurrentFocus = v switch {
                null => false,
                InputFieldRenderer fieldRenderer => ((InputFieldControl)fieldRenderer.Element).KeepFocus,
                TextEditorRenderer editorRenderer => ((TextEditorView)editorRenderer.Element).KeepFocus,
                _ => v.Parent switch {
                    InputFieldRenderer fieldRenderer2 => ((InputFieldControl)fieldRenderer2.Element).KeepFocus,
                    TextEditorRenderer editorRenderer2 => ((TextEditorView)editorRenderer2.Element).KeepFocus,
                    _ => false
                }
            };
            var handled = base.DispatchTouchEvent(e);
            // Reset straight after dispatch so every other caller of CurrentFocus gets the real
            // focused view.
            lieAboutCurrentFocus = false;
            return handled;
        }

        public override global::Android.Views.View CurrentFocus
            => lieAboutCurrentFocus ? null : base.CurrentFocus;

        public override void OnAttachedToWindow() {
            base.OnAttachedToWindow();
            // Insets are read here because the decor view's root window insets are only available
            // once the window is attached.
            updateInsets();
        }

        public override void OnConfigurationChanged(Configuration config) {
            var context = Static.CurrentContext.Value;
            // Uses the first two characters of the culture name as the language, so "fr-FR" gives
            // a Locale for "fr".
            var language = CultureInfo.CurrentCulture.Name.Substring(0, 2);
            var locale = new Java.Util.Locale(language);
            var wrapper = ContextWrapperExt.Wrap(context, locale);
            updateInsets();
            // The base call receives the configuration of a locale-wrapped context, so the app's
            // chosen language survives rotation and system locale changes that this activity
            // handles itself.
            base.OnConfigurationChanged(wrapper.Resources.Configuration);
        }

        public override global::Android.Content.Res.Resources Resources {
            get {
                // A fresh default configuration with FontScale 1 is built on every access, so the
                // system font-size setting never scales resources loaded through this activity.
                var configuration = new Configuration();
                configuration.SetToDefaults();
                configuration.FontScale = 1;
                return CreateConfigurationContext(configuration).Resources;
            }
        }

        protected override void AttachBaseContext(Context context) {
            var language = CultureInfo.CurrentCulture.Name.Substring(0, 2);
            var locale = new Java.Util.Locale(language);
            var wrapper = ContextWrapperExt.Wrap(context, locale);
            base.AttachBaseContext(wrapper);
        }

        protected override void OnPause()
            => base.OnPause();

        protected override void OnResume() {
            // Reloads the cached Forms application when Application.Current has been lost but
            // StaticModule still holds one.
            if (global::Xamarin.Forms.Application.Current is null && !(StaticModule.CurrentApp is null))
                LoadApplication(StaticModule.CurrentApp.Value);
            base.OnResume();
            global::Android.Glide.Forms.Init(this, new ExtendedImageHandler(), false);
            // Registers this instance as the current activity and context before the extras are
            // read, so the handlers they call can reach it.
            Static.CurrentActivity = FSharpOption<AppCompatActivity>.Some(this);
            Static.AddContext(this);
            tryReadNotificationBundle();
            tryReadOpenChatBundle();
        }

        protected override void OnDestroy() {
            // An instance opened for a share action leaves the static activity, context and digest
            // renderer state alone; only a normal instance clears it.
            if (!string.Equals(Intent.Action, Intent.ActionSend) && !string.Equals(Intent.Action, Intent.ActionSendMultiple)) {
                Static.RemoveContext(this);
                Static.CurrentActivity = null;
                DigestRendererModule.tryDispose.Invoke(null);
            }
            ((Models.ICallActivity)this).CallScreenClosed();
            base.OnDestroy();
            Dispose();
        }

        protected override void OnNewIntent(Intent intent) {
            base.OnNewIntent(intent);
            RequestedOrientation = ScreenOrientation.Portrait;
            // Replaced before tryReadOpenChatBundle runs, because that method reads this.Intent,
            // not the argument.
            Intent = intent;
            if (string.Equals(intent.Action, Intent.ActionSend) || string.Equals(intent.Action, Intent.ActionSendMultiple)) {
                // Share intents arriving at the running single-top instance are handed to
                // MainActivityLauncher instead of the chat handlers.
                MainActivityLauncher.Launch(this);
            }
            else {
                tryReadOpenChatBundle();
                // Runs the internal-call handler only when an InternalCall value can be read from
                // the new intent.
                OptionModule.Iterate<Models.InternalCall>(new ChatUriParser.InternalCallHandler(), Core.tryReadFromIntent<Models.InternalCall>("InternalCall", intent));
            }
        }

        protected override void OnStart() {
            base.OnStart();
            var internalCall = Intent.GetStringExtra("InternalCall");
            // GetStringExtra yields null when the extra is absent, so notifications are cancelled
            // only for launches without an internal call and while no call screen is open.
            if (string.Equals(internalCall, null) && !isCallScreenOpened) {
                var manager = (NotificationManager)GetSystemService(Context.NotificationService);
                manager.CancelAll();
            }
        }

        protected override void OnStop() {
            base.OnStop();
        }

        protected override void OnCreate(Bundle bundle) {
            #region "DI"
            // Dependencies are set up first because the rest of creation and the loaded app may
            // rely on them.
            Dependencies.init();
            OnBackPressedDispatcher.AddCallback(new BackPressedCallback(this));
            var internalCall = Core.tryReadFromIntent<Models.InternalCall>("InternalCall", Intent);
            #endregion

            RequestedOrientation = ScreenOrientation.Portrait;
            // On API 28 and above the layout extends into the display cutout along the short
            // edges.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                Window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
            // Must come before base.OnCreate, since window features cannot be requested once
            // content has been set.
            RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(bundle);
            #region "Forms"
            // The tab and toolbar layouts must be set before LoadApplication, which inflates them.
            AND.TabLayoutResource = Resource.Layout.Tabbar;
            AND.ToolbarResource = Resource.Layout.Toolbar;

            // The result is not used; the call only logs and, for user-resolvable errors, shows a
            // dialog.
            isPlayServicesAvailable();

            var fontRequest = new FontRequest("com.google.android.gms.fonts", "com.google.android.gms", "Noto Color Emoji Compat", Resource.Array.com_google_android_gms_fonts_certs);
            var fontConfig = new FontRequestEmojiCompatConfig(this, fontRequest);
            // Replace-all makes EmojiCompat render every emoji with the downloaded font, not only
            // those the system font lacks.
            var fontConfigTest = fontConfig.SetReplaceAll(true);
            var emoji = EmojiCompat.Init(fontConfig);
            var emojiInitCallback = new EmojiCompat_InitCallback();
            emoji.RegisterInitCallback(emojiInitCallback);

            global::Xamarin.Essentials.Platform.Init(this, bundle);
            global::Xamarin.Forms.Forms.SetFlags("Shapes_Experimental", "RadioButton_Experimental", "MediaElement_Experimental", "CarouselView_Experimental");
            global::Xamarin.Forms.Forms.Init(this, bundle);

            AXrLottie.Init(this);

            var crashlytics = FirebaseCrashlytics.Instance;
            crashlytics.SetCrashlyticsCollectionEnabled(true);

            FormsVideoPlayer.Init();

            AndroidAppLinks.Init(this);

            // Stores a callback so shared code can start push registration later; the Unit result
            // is returned as null.
            Messenger.Runtime.registerNotifications = FSharpFunc<Unit, Unit>.FromConverter(_ => {
                this.setupPushNotifications();
                return null;
            });

            global::Xamarin.Forms.Application app;
            if (!string.Equals(Intent.Action, Intent.ActionSend) && !string.Equals(Intent.Action, Intent.ActionSendMultiple)) {
                // A normal launch reuses the application cached in StaticModule, building one from
                // the internal call only when none exists, and caches the result.
                app = OptionModule.DefaultWith<global::Xamarin.Forms.Application>(new ChatUriParser.DefaultAppFactory(internalCall), StaticModule.CurrentApp);
                StaticModule.CurrentApp = FSharpOption<global::Xamarin.Forms.Application>.Some(app);
            }
            else {
                // Share launches clear the cache, so the next normal launch builds a fresh chat
                // application.
                StaticModule.CurrentApp = null;
                app = ShareActivity.app(ContentResolver, Intent);
            }

            #endregion

            #region "load"
            LoadApplication(app);
            #endregion

            // Applies resize mode at the Forms level as well, matching the activity's AdjustResize
            // soft-input mode.
            global::Xamarin.Forms.Application.Current.On<global::Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
            // Default bar colors and visibility are captured after loading so they can be restored
            // later.
            defaultNavigationBarColor = Window.NavigationBarColor;
            defaultStatusBarColor = Window.StatusBarColor;
            defaultSystemUiVisibility = StatusBarVisibility.Visible;
        }

        public override void OnLowMemory() {
            global::Log.kprintf<Unit>("MainActivity", new PrintfFormat<Unit, Unit, string, Unit, Unit>("Low memory"), global::Log.LogType.Warn);
            base.OnLowMemory();
        }
        #region "Call"
        void Models.ICallActivity.CallScreenClosed() {
            // When the call screen was open, removing the InternalCall extra lets later OnStart
            // calls cancel notifications again.
            if (isCallScreenOpened) {
                this.Intent.RemoveExtra("InternalCall");
                isCallScreenOpened = false;
                RunOnUiThread(() => {
                    // Array.Find with an always-true predicate picks the first entry of
                    // callFlagsClose; flags change on the UI thread because this may be called
                    // from elsewhere.
                    Window.AddFlags(Array.Find(callFlagsClose, x => true));
                });
            }
        }

        void Models.ICallActivity.CallScreenOpened() {
            if (!isCallScreenOpened) {
                isCallScreenOpened = true;
                RunOnUiThread(() => {
                    // Clears the first entry of callFlags from the window, mirroring the flag
                    // added back when the call screen closes.
                    Window.ClearFlags(Array.Find(callFlags, x => true));
                });
            }
        }

        void Models.ICallActivity.LocalVideoOn()
            => RunOnUiThread(() => clickedVideo = true);

        #endregion
        #region "VR support"
        void ISensorEventListener.OnAccuracyChanged(Sensor _arg3, [GeneratedEnum] SensorStatus _arg4) { }

        void ISensorEventListener.OnSensorChanged(SensorEvent e) {
            if (proximityWakelock is null)
                return;
            var wakeLock = proximityWakelock.Value;
            if (e.Sensor.Type == SensorType.Proximity) {
                // Near means a reading below the smaller of the sensor's maximum range and 3: with
                // range 5 the limit is 3, so 0 acquires the lock; with range 1 the limit is 1, so
                // a reading of 1 releases it.
                var value = e.Values[0] < Math.Min(e.Sensor.MaximumRange, 3.0f);
                try {
                    if (value) {
                        // IsHeld checks keep acquire and release paired, so repeated readings on
                        // the same side do nothing.
                        if (!wakeLock.IsHeld)
                            wakeLock.Acquire();
                    }
                    else {
                        if (wakeLock.IsHeld)
                            wakeLock.Release(WakeLockFlags.Partial);
                    }
                }
                catch (Exception ex) {
                    // Wake-lock failures are logged and not rethrown, so sensor callbacks keep
                    // running.
                    global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/MainActivity", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("OnSensorChanged error: %O"), global::Log.LogType.Error).Invoke(ex);
                }
            }
        }
        #endregion
        #region "Utils"
        internal Boolean isPlayServicesAvailable() {
            var result = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(global::Android.App.Application.Context);
            // Any result other than Success returns false; only errors the user can resolve also
            // show a cancellable dialog.
            if (result != ConnectionResult.Success) {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(result)) {
                    global::Log.kprintf<FSharpFunc<string, Unit>>("Messenger/Android/MainActivity", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("User resolvable GooglePlay services error: %s"), global::Log.LogType.Trace).Invoke(GoogleApiAvailability.Instance.GetErrorString(result));
                    var dialog = new AndroidX.AppCompat.App.AlertDialog.Builder(this).SetTitle("GooglePlay services error").SetMessage(GoogleApiAvailability.Instance.GetErrorString(result)).SetCancelable(true).Show();
                }
                else {
                    global::Log.kprintf<FSharpFunc<string, Unit>>("Messenger/Android/MainActivity", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("GooglePlay services error: %s"), global::Log.LogType.Trace).Invoke(GoogleApiAvailability.Instance.GetErrorString(result));
                }
                return false;
            }
            return true;
        }

        internal FSharpList<IDisposable> setupPushNotifications() {
            // The success listener is scoped to this activity, so Tasks drops it when the activity
            // stops.
            var ifs = FirebaseInstanceId.GetInstance(FirebaseApp.Instance).GetInstanceId().AddOnSuccessListener(this, new Tasks_IOnSuccessListener(new ChatUriParser.InstanceIdSuccessListener()));

            #region "Storage listeners"
            var peerInfoStream = CommonExtensions.SubscribeToObservable(Messenger.Shared.Storage.PeerInfo.stream.Stream, new ChatUriParser.PeerInfoStreamHandler());
            var messagesStream = CommonExtensions.SubscribeToObservable(Messenger.Shared.Storage.Message.stream.Stream, new ChatUriParser.MessageStreamHandler());
            #endregion
            // The caller owns both subscriptions and must dispose the returned list to stop the
            // storage handlers.
            return ListModule.OfArray(new IDisposable[] { peerInfoStream, messagesStream });
        }

        internal void updateInsets() {
            // Root window insets need API 23; on older versions the safe area keeps its previous
            // value.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                try {
                    var insets = this.Window.DecorView.RootWindowInsets;
                    // Stable insets are passed on in raw pixels as the shared safe-area thickness.
                    Messenger.Platform.Device.SystemSafeAreaInsets = new Thickness(insets.StableInsetLeft, insets.StableInsetTop, insets.StableInsetRight, insets.StableInsetBottom);
                }
                catch (Exception e) {
                    // If insets are not yet available, the failure is logged and the safe area
                    // stays unchanged.
                    global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/MainActivity", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Failed updateInsets %A"), global::Log.LogType.Error).Invoke(e);
                }
        }

        internal void tryReadNotificationBundle() {
            var extras = this.Intent.Extras;
            if (!LanguagePrimitives.PhysicalEquality(extras, null)) {
                // Call updates are handled only when the extras hold a readable CallUpdateBase64
                // string.
                var callUpdate = Core.tryReadFromBundle<string>("CallUpdateBase64", extras);
                if (!(callUpdate is null))
                    ChatUriParser.handle(extras, callUpdate, null);
            }
        }

        internal void tryReadOpenChatBundle() {
            var extras = this.Intent.Extras;
            if (!LanguagePrimitives.PhysicalEquality(extras, null) && extras.ContainsKey("OpenChat")) {
                var data = Core.tryReadFromBundle<Tuple<long, FSharpOption<int>>>("OpenChat", extras);
                // Opens the chat only if the id and optional value can be read; the key is removed
                // either way.
                OptionModule.Iterate<Tuple<long, FSharpOption<int>>>(new ChatUriParser.OpenChatHandler(), data);
                var bundle = this.Intent.Extras;
                bundle.Remove("OpenChat");
                // The intent is swapped for an action-less copy without OpenChat, so a later
                // OnResume does not reopen the same chat.
                this.Intent = new Intent().PutExtras(bundle);
            }
        }

        internal void unregisterProximity() {
            if (!(proximityWakelock is null) && proximityWakelock.Value.IsHeld)
                proximityWakelock.Value.Release();
            // Cleared before unregistering so any sensor event still delivered returns early in
            // OnSensorChanged.
            proximityWakelock = null;
            var sensorManager = (SensorManager)GetSystemService(Context.SensorService);
            var proximityDevice = sensorManager.GetDefaultSensor(SensorType.Proximity);
            if (!(proximityDevice is null))
                sensorManager.UnregisterListener(this, proximityDevice);
        }
        #endregion
    }
}
