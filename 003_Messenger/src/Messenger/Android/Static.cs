using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidX.AppCompat.App;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    /// <summary>
    /// The process-wide Android state: the application, the resumed activity and the live contexts.
    /// Its fields are set up by ActivityBootstrap's static constructor.
    /// </summary>
    public static class Static
    {
        internal static HashSet<Context> contexts;
        internal static int initStage;
        internal static FSharpOption<AppCompatActivity> currentActivity;
        internal static FSharpOption<global::Android.App.Application> currentApp;

        static Static()
        {
            ActivityBootstrap.InitStage = 0;
            _ = ActivityBootstrap.InitStage;
        }

        public static FSharpOption<AppCompatActivity> CurrentActivity
        {
            get => currentActivity;
            set
            {
                currentActivity = value;
                // Anyone awaiting the current activity gets it once one is set.
                if (value != null)
                {
                    foreach (var source in StaticModule.taskCompletionSources)
                        source.TrySetResult(value.Value);
                }
            }
        }

        public static FSharpOption<global::Android.App.Application> CurrentAndroidApp
        {
            get => currentApp;
            set => currentApp = value;
        }

        /// <summary>
        /// The resumed activity if there is one, else the latest live context, else the application.
        /// </summary>
        public static FSharpOption<Context> CurrentContext
        {
            get
            {
                if (currentActivity != null)
                    return FSharpOption<Context>.Some(currentActivity.Value);
                var context = contexts.LastOrDefault();
                if (context != null)
                    return FSharpOption<Context>.Some(context);
                return currentApp == null ? null : FSharpOption<Context>.Some(currentApp.Value);
            }
        }

        public static void AddContext(Context context) => contexts.Add(context);

        public static void RemoveContext(Context context) => contexts.Remove(context);
    }

    public static partial class StaticModule
    {
        /// <summary>
        /// The type of this assembly named Messenger.Android.{name}.
        /// </summary>
        public static System.Type getType(string name) => typeof(StaticModule).Assembly.GetType("Messenger.Android." + name);
    }
}
