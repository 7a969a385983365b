using Fabulous;
using Microsoft.FSharp.Core;
using LottieViewRepeat = Messenger.Xamarin.LottieView.LottieViewRepeat;
using LottieViewSource = Messenger.Xamarin.LottieView.LottieViewSource;

namespace Fabulous.Messenger.Lottie
{
    /// <summary>
    /// The attribute keys of the Lottie view, shared by the screens that build and update it.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class LottieExtensions
    {
        public static AttributeKey<LottieViewSource> LottieViewSourceKey => global::App.Layout.LottieViewKeys.LottieViewSource;
        public static AttributeKey<LottieViewRepeat> LottieViewRepeatKey => global::App.Layout.LottieViewKeys.LottieViewRepeat;
        public static AttributeKey<bool> StopAnimationKey => global::App.Layout.LottieViewKeys.StopAnimation;
        public static AttributeKey<double?> AnimationScaleKey => global::App.Layout.LottieViewKeys.AnimationScaleKey;
    }
}
