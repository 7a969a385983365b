/*
 * Holds Android entry points for the app. Two bound services return the binders of a contacts sync
 * adapter and an account authenticator, each built lazily on first bind. BaseActivity listens to
 * the shared permission-request stream only while it is resumed, and it reports the system's grant
 * results back as responses. MessengerApplication sets up global state, log forwarding, WebRTC and
 * crash-report keys at startup. Its activity lifecycle callbacks post counter changes and flip the
 * background flag so the rest of the app knows whether any activity is visible.
 */
using System;
using System.Linq;
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views.InputMethods;
using Microsoft.FSharp.Core;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android
{
    /// <summary>
    /// The system binds to this service to reach the contacts sync adapter.
    /// </summary>
    [Serializable]
    [Service(Name = "com.meldenex.messenger.ContactsSyncAdapterService")]
    public class ContactsSyncAdapterService : Service
    {
        /// <summary>
        /// This is created in OnCreate, which Android runs before OnBind, so the adapter is built
        /// once on the first bind and reused for later binds.
        /// </summary>
        internal Lazy<SyncAdapter> getSyncAdapter;

        public override void OnCreate()
        {
            base.OnCreate();
            getSyncAdapter = new Lazy<SyncAdapter>(() => new SyncAdapter(this, true));
        }

        public override IBinder OnBind(Intent intent)
        {
            return getSyncAdapter.Value.SyncAdapterBinder;
        }
    }

    [Serializable]
    public partial class ContactsAuthenticator : AbstractAccountAuthenticator
    {
        /// <summary>
        /// Defers entirely to the base class's removal decision.
        /// </summary>
        public override Bundle GetAccountRemovalAllowed(AccountAuthenticatorResponse response, Account account)
        {
            return base.GetAccountRemovalAllowed(response, account);
        }
    }

    [Serializable]
    [Service(Name = "com.meldenex.messenger.ContactsAuthenticatorService")]
    public class ContactsAuthenticatorService : Service
    {
        /// <summary>
        /// Created in OnCreate, so one authenticator instance serves every bind.
        /// </summary>
        internal Lazy<ContactsAuthenticator> getContactsAuthenticator;

        public override void OnCreate()
        {
            base.OnCreate();
            getContactsAuthenticator = new Lazy<ContactsAuthenticator>(() => new ContactsAuthenticator());
        }

        public override IBinder OnBind(Intent intent)
        {
            // Only binds that carry the account-authenticator action get the binder. Any other
            // intent gets null, so the bind yields no interface.
            if (intent.Action.Equals("android.accounts.AccountAuthenticator"))
            {
                return getContactsAuthenticator.Value.IBinder;
            }
            return null;
        }
    }

    [Serializable]
    public partial class BaseActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// A null value here is F# None, meaning no subscription is active.
        /// </summary>
        internal FSharpOption<IDisposable> permissionRequestsSub;

        /// <summary>
        /// Disposes the subscription if there is one and then clears it, so a second call does
        /// nothing.
        /// </summary>
        internal void unsubscribeFromPermissionRequests()
        {
            if (permissionRequestsSub != null)
            {
                permissionRequestsSub.Value.Dispose();
            }
            permissionRequestsSub = null;
        }

        internal void subscribeToPermissionRequests()
        {
            // Dropping any earlier subscription first stops repeated resumes from leaving two
            // handlers on the stream.
            unsubscribeFromPermissionRequests();
            permissionRequestsSub = FSharpOption<IDisposable>.Some(Permissions.permissionsStream.Sub(FSharpFunc<Permissions.PermissionRequest, Unit>.FromConverter(request =>
            {
                HandlePermissionRequest(request);
                return null;
            })));
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Foreground mode is posted before base.OnCreate, so listeners see it before Forms
            // starts.
            AppModule.post.Invoke(AppMessages.Message.NewModeChanged(AppMode.Foreground));
            base.OnCreate(bundle);
        }

        protected override void OnPause()
        {
            // Pairing this with the subscribe in OnResume means permission requests are handled
            // only by the activity that is in front.
            unsubscribeFromPermissionRequests();
            base.OnPause();
        }

        protected override void OnResume()
        {
            subscribeToPermissionRequests();
            base.OnResume();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Xamarin.Essentials gets the result first, because it tracks its own pending
            // requests.
            global::Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            global::Log.kprintf<FSharpFunc<Tuple<int, string[], Permission[]>, Unit>>(
                "Messenger/Android/BaseActivity",
                new PrintfFormat<FSharpFunc<Tuple<int, string[], Permission[]>, Unit>, Unit, string, Unit, Tuple<int, string[], Permission[]>>("OnRequestPermissionsResult:\n %A"),
                global::Log.LogType.Trace).Invoke(Tuple.Create(requestCode, permissions, grantResults));

            // Forces the soft keyboard back up for the focused view after the permission dialog
            // has closed.
            if (CurrentFocus != null)
            {
                var inputMethodManager = (InputMethodManager)GetSystemService("input_method");
                inputMethodManager.ShowSoftInput(CurrentFocus, ShowFlags.Forced);
            }

            // Counts as granted only if every result is Granted and the two arrays are the same
            // length. For example, two permissions with results [Granted, Denied] fail. Empty
            // arrays give All = true and 0 == 0, so the request counts as granted.
            var granted = grantResults.All(p => p == Permission.Granted) && permissions.Length == grantResults.Length;

            // A null value here is F# None, meaning no error. A denial is always reported as
            // UserDeniedAccess.
            var error = granted ? null : FSharpOption<Messenger.Platform.Permissions.RequestError>.Some(Messenger.Platform.Permissions.RequestError.UserDeniedAccess);

            // The request code is sent back so the response can be matched to the request that
            // raised it.
            Permissions.post.Invoke(Permissions.Message.NewAddResponse(requestCode, error));

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }

    [Serializable]
    [Application(Icon = "@mipmap/ic_launcher", RoundIcon = "@mipmap/ic_launcher_round", Theme = "@style/MainTheme")]
    public partial class MessengerApplication : global::Android.App.Application, global::Android.App.Application.IActivityLifecycleCallbacks, IDisposable
    {
        public override void OnCreate()
        {
            base.OnCreate();

            // Publishes this instance so other code can reach the application object.
            Static.CurrentAndroidApp = FSharpOption<global::Android.App.Application>.Some(this);

            RegisterActivityLifecycleCallbacks(this);

            Context appContext = this;
            // Copies the screen density into the shared graphics module for code that converts
            // units.
            Core.Graphics.density = appContext.Resources.DisplayMetrics.Density;

            // Every log entry from the shared stream is passed to HandleLogEntry for the life of
            // the process.
            global::Log.logStream.Sub(FSharpFunc<Tuple<global::Log.LogType, string, string>, Unit>.FromConverter(entry =>
            {
                HandleLogEntry(entry);
                return null;
            }));

            // The options are built first, then ContextUtils is given the context, and only then
            // is the factory initialized with the internal tracer turned on.
            var initOptions = global::Org.Webrtc.PeerConnectionFactory.InitializationOptions.InvokeBuilder(global::Android.App.Application.Context).SetEnableInternalTracer(true).CreateInitializationOptions();
            global::Org.Webrtc.ContextUtils.Initialize(global::Android.App.Application.Context);
            global::Org.Webrtc.PeerConnectionFactory.Initialize(initOptions);
            // Attaches fixed custom keys to every crash report.
            global::Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("ae.selvelia.shared_version_code", 1020000583);
            global::Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("ae.selvelia.news_version_code", 1030000583);
            global::Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("ae.selvelia.sport_version_code", 1020000562);
            Static.AddContext(this);
            base.OnCreate();
        }

        public override void OnTrimMemory(TrimMemory level)
        {
            global::Log.kprintf<FSharpFunc<TrimMemory, Unit>>(
                "Messenger/Android/Application",
                new PrintfFormat<FSharpFunc<TrimMemory, Unit>, Unit, string, Unit, TrimMemory>("OnTrimMemory called: %A"),
                global::Log.LogType.Trace).Invoke(level);
            base.OnTrimMemory(level);
        }

        public override void OnTerminate()
        {
            global::Log.kprintf<Unit>(
                "Messenger/Android/Application",
                new PrintfFormat<Unit, Unit, string, Unit, Unit>("OnTerminate called!"),
                global::Log.LogType.Trace);
            // Clears the published app reference and removes the stored context registered at
            // startup.
            Static.CurrentAndroidApp = null;
            Static.RemoveContext(this);
            base.OnTerminate();
        }

        void IDisposable.Dispose()
        {
        }

        /// <summary>
        /// Only the Started and Stopped callbacks do any work.
        /// </summary>
        void global::Android.App.Application.IActivityLifecycleCallbacks.OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        void global::Android.App.Application.IActivityLifecycleCallbacks.OnActivityStarted(Activity activity)
        {
            // Each started activity raises the counter and each stopped one lowers it, so the
            // counter tracks how many activities are visible; the flag turns true only once no
            // started activity remains.
            StaticModule.IsAppInBackground = false;
            // This message raises the started-activity counter.
            AndroidApplication.post.Invoke(AndroidApplication.Message.IncreaseBackgroundCounter);
        }

        void global::Android.App.Application.IActivityLifecycleCallbacks.OnActivityDestroyed(Activity activity)
        {
        }

        void global::Android.App.Application.IActivityLifecycleCallbacks.OnActivityPaused(Activity activity)
        {
        }

        void global::Android.App.Application.IActivityLifecycleCallbacks.OnActivityResumed(Activity activity)
        {
        }

        void global::Android.App.Application.IActivityLifecycleCallbacks.OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        void global::Android.App.Application.IActivityLifecycleCallbacks.OnActivityStopped(Activity activity)
        {
            // The counter is read before the decrease is posted, so a value of 1 means the
            // activity being stopped is the only one counted. With 1 the flag turns true, and with
            // 2 it stays false.
            if (AndroidApplication.StartedActivities <= 1)
            {
                StaticModule.IsAppInBackground = true;
            }
            AndroidApplication.post.Invoke(AndroidApplication.Message.DecreaseBackgroundCounter);
        }
    }
}
