/*
 * Declares one shared Fabulous attribute key for a LottieViewSource value and a shared integer
 * field.
 */
namespace App.Layout {
    internal static class AnimatedStickerKeys {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<Messenger.Xamarin.LottieView.LottieViewSource> SourceKey;
        /// <summary>
        /// Not readonly, so code in the assembly can change it; it starts at zero.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static System.Int32 ViewSourceVersion;
        static AnimatedStickerKeys() {
            // The static constructor runs once, so every reader gets this same key instance.
            SourceKey = new Fabulous.AttributeKey<Messenger.Xamarin.LottieView.LottieViewSource>("AnimatedStickerViewSource");
        }
    }
}
