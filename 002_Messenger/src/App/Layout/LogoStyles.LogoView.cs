namespace Messenger.SharedControls
{
    /// <summary>
    /// The app logo: the gradient stops of its background, filled once by App.Layout.LogoStyles.
    /// </summary>
    public static partial class LogoView
    {
        internal static readonly global::Xamarin.Forms.PancakeView.GradientStopCollection GradientStops = new global::Xamarin.Forms.PancakeView.GradientStopCollection();
    }
}
