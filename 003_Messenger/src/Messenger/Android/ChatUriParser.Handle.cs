using Android.OS;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    internal static partial class ChatUriParser
    {
        /// <summary>
        /// A notification's call update (the "CallUpdateBase64" extra). No notification of this build
        /// puts that extra, so an update arriving here is only logged.
        /// </summary>
        internal static void handle(Bundle extras, FSharpOption<string> callUpdate, Unit unitVar)
        {
            global::Log.trace("Messenger/Android/MainActivity").Invoke("Call update from a notification: " + callUpdate.Value.Length + " chars");
        }
    }
}
