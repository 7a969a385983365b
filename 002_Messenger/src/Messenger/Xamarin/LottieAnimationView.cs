/*
 * Gives a Lottie view four typed properties, each backed by a BindableProperty field of
 * LottieViewModule. Every getter casts the boxed value from GetValue and every setter hands the
 * value to SetValue, so bindings and the platform renderer see the same stored values.
 */
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.LottieView
{
    /// <summary>
    /// Plays a Lottie animation; the platform renderer draws it. Its bindable properties live in
    /// Messenger.Xamarin.BindableProperties.LottieView.
    /// </summary>
    public class LottieAnimationView : View
    {
        public LottieViewSource AnimationSource
        {
            get => (LottieViewSource)GetValue(LottieViewModule.LottieViewSourceProperty);
            set => SetValue(LottieViewModule.LottieViewSourceProperty, value);
        }

        public LottieViewRepeat Repeat
        {
            get => (LottieViewRepeat)GetValue(LottieViewModule.LottieViewRepeatProperty);
            set => SetValue(LottieViewModule.LottieViewRepeatProperty, value);
        }

        public bool StopAnimation
        {
            get => (bool)GetValue(LottieViewModule.StopAnimationProperty);
            set => SetValue(LottieViewModule.StopAnimationProperty, value);
        }

        public double? AnimationScale
        {
            // The nullable cast turns a stored null into a null scale instead of throwing.
            get => (double?)GetValue(LottieViewModule.AnimationScaleProperty);
            set => SetValue(LottieViewModule.AnimationScaleProperty, value);
        }
    }
}
