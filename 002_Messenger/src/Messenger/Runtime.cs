using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The platform the app runs on, read from Xamarin.Forms (Device.RuntimePlatform), and the
    /// push registration the platform head installs (none until it does).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Runtime
    {
        // The Android head reads paths (Dependencies.init) before Forms.Init; until then the platform is its only head's.
        public static string runtime
        {
            get
            {
                try { return global::Xamarin.Forms.Device.RuntimePlatform; }
                catch (System.InvalidOperationException) { return global::Xamarin.Forms.Device.Android; }
            }
        }

        public static bool isiOS => runtime == global::Xamarin.Forms.Device.iOS;

        public static bool isAndroid => runtime == global::Xamarin.Forms.Device.Android;

        public static FSharpFunc<Unit, Unit> registerNotifications = FuncConvert.FromAction((Unit _) => { });
    }
}
