namespace Messenger.Android
{
    /// <summary>
    /// What the running Android offers: hasChannels is whether notification channels exist (Android 8.0, API 26, and later).
    /// </summary>
    internal static class FeatureFlags
    {
        internal static bool hasChannels => global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.O;
    }
}
