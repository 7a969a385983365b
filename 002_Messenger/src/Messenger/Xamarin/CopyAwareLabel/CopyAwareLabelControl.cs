using Xamarin.Forms;

namespace Messenger.Xamarin
{
    public static partial class CopyAwareLabel
    {
        /// <summary>
        /// The iOS label whose text can be selected and copied. Its bindable properties live in
        /// Messenger.Xamarin.BindableProperties.CopyAwareLabel.
        /// </summary>
        public class CopyAwareLabelControl : View
        {
            public string Text
            {
                get => (string)GetValue(CopyAwareLabelModule.TextProperty);
                set => SetValue(CopyAwareLabelModule.TextProperty, value);
            }

            public Color TextColor
            {
                get => (Color)GetValue(CopyAwareLabelModule.TextColorProp);
                set => SetValue(CopyAwareLabelModule.TextColorProp, value);
            }

            public double FontSize
            {
                get => (double)GetValue(CopyAwareLabelModule.FontSizeProp);
                set => SetValue(CopyAwareLabelModule.FontSizeProp, value);
            }

            public FontAttributes FontAttributes
            {
                get => (FontAttributes)GetValue(CopyAwareLabelModule.FontAttributesProp);
                set => SetValue(CopyAwareLabelModule.FontAttributesProp, value);
            }

            public string FontFamily
            {
                get => (string)GetValue(CopyAwareLabelModule.FontFamilyProp);
                set => SetValue(CopyAwareLabelModule.FontFamilyProp, value);
            }
        }

        /// <summary>
        /// The label used on Android; its renderer makes the text selectable.
        /// </summary>
        public class CopyAwareLabelAndroid : Label
        {
        }
    }
}
