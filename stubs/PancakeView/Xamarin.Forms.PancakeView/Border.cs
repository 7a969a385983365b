// Xamarin.Forms.PancakeView replacement: the border of a PancakeView.
namespace Xamarin.Forms.PancakeView
{
    public partial class Border : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(Border), default(Color));
        public static readonly BindableProperty ThicknessProperty = BindableProperty.Create(nameof(Thickness), typeof(int), typeof(Border), 0);
        public static readonly BindableProperty DashPatternProperty = BindableProperty.Create(nameof(DashPattern), typeof(DashPattern), typeof(Border), null);
        public static readonly BindableProperty GradientStopsProperty = BindableProperty.Create(nameof(GradientStops), typeof(GradientStopCollection), typeof(Border), null);
        public static readonly BindableProperty GradientAngleProperty = BindableProperty.Create(nameof(GradientAngle), typeof(int), typeof(Border), 0);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public int Thickness { get => (int)GetValue(ThicknessProperty); set => SetValue(ThicknessProperty, value); }
        public DashPattern DashPattern { get => (DashPattern)GetValue(DashPatternProperty); set => SetValue(DashPatternProperty, value); }
        public GradientStopCollection GradientStops { get => (GradientStopCollection)GetValue(GradientStopsProperty); set => SetValue(GradientStopsProperty, value); }
        public int GradientAngle { get => (int)GetValue(GradientAngleProperty); set => SetValue(GradientAngleProperty, value); }
    }
}
