// Xamarin.Forms.PancakeView replacement: one color stop of a gradient, and the list of them.
using System.Collections.ObjectModel;

namespace Xamarin.Forms.PancakeView
{
    public partial class GradientStop : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(GradientStop), default(Color));
        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(float), typeof(GradientStop), 0f);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public float Offset { get => (float)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    }

    public partial class GradientStopCollection : ObservableCollection<GradientStop>
    {
    }
}
