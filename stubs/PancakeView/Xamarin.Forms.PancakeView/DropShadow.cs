// Xamarin.Forms.PancakeView replacement: the shadow drawn under a PancakeView.
namespace Xamarin.Forms.PancakeView
{
    public partial class DropShadow : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(DropShadow), Color.Black);
        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(Point), typeof(DropShadow), new Point(0, 0));
        public static readonly BindableProperty BlurRadiusProperty = BindableProperty.Create(nameof(BlurRadius), typeof(float), typeof(DropShadow), 10f);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(float), typeof(DropShadow), 0.4f);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public Point Offset { get => (Point)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
        public float BlurRadius { get => (float)GetValue(BlurRadiusProperty); set => SetValue(BlurRadiusProperty, value); }
        public float Opacity { get => (float)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
    }
}
