/*
 * Receives EmojiCompat's completion callback and writes one log line under the
 * "Messenger/Android/EmojiCompat" tag: a trace on success, an error carrying the throwable on
 * failure.
 */
using AndroidX.Emoji.Text;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    /// <summary>
    /// Logs how loading the emoji font ended.
    /// </summary>
    internal sealed class EmojiCompat_InitCallback : EmojiCompat.InitCallback
    {
        public override void OnInitialized()
        {
            global::Log.trace("Messenger/Android/EmojiCompat").Invoke("EmojiCompat initialized");
        }

        public override void OnFailed(Java.Lang.Throwable throwable)
        {
            // kprintf builds a curried logger at Error level from the format; invoking it with the
            // throwable fills the %O.
            global::Log.kprintf<FSharpFunc<Java.Lang.Throwable, Unit>>(
                "Messenger/Android/EmojiCompat",
                new PrintfFormat<FSharpFunc<Java.Lang.Throwable, Unit>, Unit, string, Unit, Java.Lang.Throwable>("EmojiCompat failed: %O"),
                global::Log.LogType.Error).Invoke(throwable);
        }
    }
}
