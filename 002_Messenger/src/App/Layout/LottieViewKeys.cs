/*
 * Declares four shared, read-only typed attribute keys, each labelled by a string name, for the
 * Lottie view settings: source, repeat mode, a stop-animation flag and an optional scale.
 */
namespace App.Layout
{
    internal static class LottieViewKeys
    {
        internal static readonly Fabulous.AttributeKey<Messenger.Xamarin.LottieView.LottieViewSource> LottieViewSource = 
            new Fabulous.AttributeKey<Messenger.Xamarin.LottieView.LottieViewSource>("LottieViewSource");
        internal static readonly Fabulous.AttributeKey<Messenger.Xamarin.LottieView.LottieViewRepeat> LottieViewRepeat = 
            new Fabulous.AttributeKey<Messenger.Xamarin.LottieView.LottieViewRepeat>("LottieViewRepeat");
        internal static readonly Fabulous.AttributeKey<bool> StopAnimation = 
            new Fabulous.AttributeKey<bool>("StopAnimation");
        /// <summary>
        /// The nullable type lets this attribute hold no scale value at all, as well as a number.
        /// </summary>
        internal static readonly Fabulous.AttributeKey<double?> AnimationScaleKey = new Fabulous.AttributeKey<double?>("AnimationScaleKey");
    }
}
