using Microsoft.FSharp.Core;

namespace Messenger.Android.Platform
{
    internal static partial class NotificationSoundBridge
    {
        internal sealed partial class UriPlayHandler
        {
            // The host has no speaker: the sound's uri is written to the log (as NotificationSoundPlayer.Play does).
            public override Unit Invoke(global::Android.Net.Uri uri)
            {
                global::Log.trace("Messenger/Android/NotificationSoundPlayer").Invoke("Play " + uri);
                return null;
            }
        }
    }
}
