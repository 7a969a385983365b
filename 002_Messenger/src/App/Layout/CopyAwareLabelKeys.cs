/*
 * Holds the typed Fabulous attribute keys for a label's text, text color, font size, font
 * attributes and font family, so any code that stores or reads these values can use the same
 * static key instances.
 */
using Xamarin.Forms;

namespace App.Layout
{
    static class CopyAwareLabelKeys
    {
        /// <summary>
        /// The key names share the CopyAwareLabel_ prefix and differ from one another.
        /// </summary>
        internal readonly static Fabulous.AttributeKey<string> TextAttributeKey =
            new Fabulous.AttributeKey<string>("CopyAwareLabel_Text");

        internal readonly static Fabulous.AttributeKey<Color> TextColorAttributeKey =
            new Fabulous.AttributeKey<Color>("CopyAwareLabel_TextColor");

        /// <summary>
        /// Typed as double to match Xamarin.Forms font sizes.
        /// </summary>
        internal readonly static Fabulous.AttributeKey<double> FontSizeKey =
            new Fabulous.AttributeKey<double>("CopyAwareLabel_FontSize");

        internal readonly static Fabulous.AttributeKey<FontAttributes> FontAttributesKey =
            new Fabulous.AttributeKey<FontAttributes>("CopyAwareLabel_FontAttributes");

        internal readonly static Fabulous.AttributeKey<string> FontFamilyAttributeKey =
            new Fabulous.AttributeKey<string>("CopyAwareLabel_FontFamily");
    }
}
