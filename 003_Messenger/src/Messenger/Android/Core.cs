using System;
using Android.Content;
using Android.OS;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;

namespace Messenger.Android
{
    /// <summary>
    /// Android helpers: values kept in intents and bundles (JSON, as MainActivityLauncher writes them;
    /// a string is kept as it is) and the display density.
    /// </summary>
    public static class Core
    {
        public static FSharpOption<T> tryReadFromBundle<T>(string key, Bundle bundle)
        {
            var text = bundle?.GetString(key);
            if (text == null)
                return null;
            if (typeof(T) == typeof(string))
                return FSharpOption<T>.Some((T)(object)text);
            try
            {
                return FSharpOption<T>.Some(JsonConvert.DeserializeObject<T>(text));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static FSharpOption<T> tryReadFromIntent<T>(string key, Intent intent) => tryReadFromBundle<T>(key, intent?.Extras);

        public static class Graphics
        {
            public static float density = 1;

            /// <summary>
            /// Device-independent units to pixels, rounded.
            /// </summary>
            public static int dp(int value) => (int)Math.Round(value * density);
        }
    }
}
