/*
 * Builds a cached play-icon label for video messages once, in the static constructor. It reads the
 * font family and glyph from a shared icon pair, fills VideoView's layout and text attribute
 * builders, and keeps references to them. It then wraps a Label element, made with VideoView's
 * factory, updater and no-op child handler, in VideoView.circle.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.ChatPage;
using Xamarin.Forms;

namespace App.Layout
{
    internal static class VideoStyles
    {
        internal static readonly ViewElement CircleLabel;
        internal static readonly string PlayIconFontFamily;
        internal static readonly string PlayIconGlyph;
        internal static readonly Fabulous.XamarinForms.InputTypes.FontSize.Value LabelFontSize;
        internal static readonly LayoutOptions CenterOptions;
        internal static readonly Thickness InnerPadding;
        internal static readonly Thickness NoMargin;
        internal static readonly LayoutOptions CenterLayout;
        internal static readonly AttributesBuilder TextAttributes;
        internal static readonly AttributesBuilder LayoutAttributes;
        internal static readonly AttributesBuilder AttributeBuffer;
        internal static int Counter;

        /// <summary>
        /// The runtime runs a static constructor once, before first use, so each Add below reaches
        /// VideoView's builders only once from here.
        /// </summary>
        static VideoStyles()
        {
            // Item1 and Item2 of the same icon pair supply the font family and glyph.
            PlayIconFontFamily = Messenger.Icons.selveliaPlayFilled.Item1;
            PlayIconGlyph = Messenger.Icons.selveliaPlayFilled.Item2;
            LabelFontSize = Messenger.Fonts.size(24d);
            CenterOptions = LayoutOptions.Center;
            // Thickness takes left, top, right, bottom here, giving 2 left and 2 top with nothing
            // on the other sides.
            InnerPadding = new Thickness(2d, 2d, 0d, 0d);
            NoMargin = new Thickness(0d);
            CenterLayout = LayoutOptions.Center;
            AttributeBuffer = new AttributesBuilder(8);

            // These three entries set horizontal and vertical options and the margin on
            // VideoView's layout builder before this class stores it.
            VideoView.LayoutAttributesBuilder.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, VideoView.HorizontalCenter);
            VideoView.LayoutAttributesBuilder.Add<Thickness>(ViewAttributes.MarginAttribKey, VideoView.IconMargin);
            VideoView.LayoutAttributesBuilder.Add<LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, VideoView.VerticalCenter);
            LayoutAttributes = VideoView.LayoutAttributesBuilder;

            VideoView.TextAttributesBuilder.Add<string>(ViewAttributes.FontFamilyAttribKey, VideoView.PlayIconFont);
            VideoView.TextAttributesBuilder.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(ViewAttributes.FontSizeAttribKey, VideoView.PlayIconSize);
            VideoView.TextAttributesBuilder.Add<Thickness>(ViewAttributes.PaddingAttribKey, VideoView.IconPadding);
            VideoView.TextAttributesBuilder.Add<string>(ViewAttributes.TextAttribKey, VideoView.PlayIconText);
            VideoView.TextAttributesBuilder.Add<Color>(ViewAttributes.TextColorAttribKey, Messenger.Colors.marigold);
            TextAttributes = VideoView.TextAttributesBuilder;

            // The label element is created last, after both builders have been filled.
            CircleLabel = VideoView.circle(
                ViewElement.Create<Label>(
                    new VideoView.ThirdLabelFactory(),
                    new VideoView.ThirdLabelUpdater(),
                    new VideoView.ThirdLabelChildNoOp(),
                    VideoView.CircleAttributes));
        }
    }
}
