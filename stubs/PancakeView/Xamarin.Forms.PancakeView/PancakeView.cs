// Xamarin.Forms.PancakeView replacement: a ContentView with rounded corners, border, gradient background and shadow.
namespace Xamarin.Forms.PancakeView
{
    public partial class PancakeView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(PancakeView), default(CornerRadius));
        public static readonly BindableProperty BorderProperty = BindableProperty.Create(nameof(Border), typeof(Border), typeof(PancakeView), null);
        public static readonly BindableProperty ShadowProperty = BindableProperty.Create(nameof(Shadow), typeof(DropShadow), typeof(PancakeView), null);
        public static readonly BindableProperty BackgroundGradientStopsProperty = BindableProperty.Create(nameof(BackgroundGradientStops), typeof(GradientStopCollection), typeof(PancakeView), null);
        public static readonly BindableProperty BackgroundGradientAngleProperty = BindableProperty.Create(nameof(BackgroundGradientAngle), typeof(int), typeof(PancakeView), 0);
        public static readonly BindableProperty SidesProperty = BindableProperty.Create(nameof(Sides), typeof(int), typeof(PancakeView), 4);
        public static readonly BindableProperty OffsetAngleProperty = BindableProperty.Create(nameof(OffsetAngle), typeof(double), typeof(PancakeView), 0d);

        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public Border Border { get => (Border)GetValue(BorderProperty); set => SetValue(BorderProperty, value); }
        public DropShadow Shadow { get => (DropShadow)GetValue(ShadowProperty); set => SetValue(ShadowProperty, value); }
        public GradientStopCollection BackgroundGradientStops { get => (GradientStopCollection)GetValue(BackgroundGradientStopsProperty); set => SetValue(BackgroundGradientStopsProperty, value); }
        public int BackgroundGradientAngle { get => (int)GetValue(BackgroundGradientAngleProperty); set => SetValue(BackgroundGradientAngleProperty, value); }
        public int Sides { get => (int)GetValue(SidesProperty); set => SetValue(SidesProperty, value); }
        public double OffsetAngle { get => (double)GetValue(OffsetAngleProperty); set => SetValue(OffsetAngleProperty, value); }
    }
}
