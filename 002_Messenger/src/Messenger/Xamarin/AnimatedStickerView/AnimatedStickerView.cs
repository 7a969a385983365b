/*
 * Declares a Xamarin.Forms view for a Lottie sticker whose source lives in a bindable property
 * held by a companion module, so bindings and styles can set it; the AnimationSource property only
 * reads and writes that slot.
 */
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using LottieViewSource = Messenger.Xamarin.LottieView.LottieViewSource;

namespace Messenger.Xamarin.AnimatedStickerView
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class AnimatedStickerViewModule
    {
        /// <summary>
        /// Until a source is set, the view reports LottieViewSource.NoSource rather than null.
        /// </summary>
        public static readonly BindableProperty AnimatedStickerViewSourceProperty = BindableProperty.Create("AnimatedStickerViewSource", typeof(LottieViewSource), typeof(AnimatedStickerView), LottieViewSource.NoSource);
    }

    /// <summary>
    /// An animated (Lottie) sticker that loops; the platform renderer draws it.
    /// </summary>
    public class AnimatedStickerView : View
    {
        public LottieViewSource AnimationSource
        {
            get => (LottieViewSource)GetValue(AnimatedStickerViewModule.AnimatedStickerViewSourceProperty);
            set => SetValue(AnimatedStickerViewModule.AnimatedStickerViewSourceProperty, value);
        }
    }
}
