// Fabulous replacement: C# named-argument builders of element descriptions (View.Label(text: ...) etc.) and
// the With* shortcuts, for the app's hand-written C# views.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;

namespace Fabulous.XamarinForms
{
    public static partial class View
    {
        static void Opt<T>(AttributesBuilder b, AttributeKey<T> key, T? value) where T : struct
        {
            if (value.HasValue) b.Add(key, value.Value);
        }

        static void Ref<T>(AttributesBuilder b, AttributeKey<T> key, T value) where T : class
        {
            if (value != null) b.Add(key, value);
        }

        static AttributesBuilder ViewAttribs(LayoutOptions? horizontalOptions, LayoutOptions? verticalOptions, Thickness? margin,
            Color? backgroundColor, double? heightRequest, double? widthRequest, bool? isVisible, IEnumerable<ViewElement> gestureRecognizers,
            int? row, int? column, int? rowSpan, int? columnSpan, FSharpFunc<object, Unit> created, string key, ViewRef viewRef)
        {
            var b = new AttributesBuilder(24);
            Opt(b, ViewAttributes.RowAttribKey, row);
            Opt(b, ViewAttributes.ColumnAttribKey, column);
            Opt(b, ViewAttributes.RowSpanAttribKey, rowSpan);
            Opt(b, ViewAttributes.ColumnSpanAttribKey, columnSpan);
            Ref(b, ViewElement.CreatedAttribKey, created);
            Ref(b, ViewElement.KeyAttribKey, key);
            Opt(b, ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
            Opt(b, ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
            Opt(b, ViewAttributes.MarginAttribKey, margin);
            Opt(b, ViewAttributes.BackgroundColorAttribKey, backgroundColor);
            Opt(b, ViewAttributes.HeightRequestAttribKey, heightRequest);
            Opt(b, ViewAttributes.WidthRequestAttribKey, widthRequest);
            Opt(b, ViewAttributes.IsVisibleAttribKey, isVisible);
            Ref(b, ViewAttributes.GestureRecognizersAttribKey, gestureRecognizers?.ToArray());
            Ref(b, ViewElement.RefAttribKey, viewRef);
            return b;
        }

        static ViewElement Make<T>(AttributesBuilder b, Action<Prev, ViewElement, T> update) where T : new() =>
            ViewElement.Create(FuncConvert.FromFunc(() => new T()), FuncConvert.FromAction(update),
                FuncConvert.FromAction((int k, Prev p, ViewElement c, object t) => ViewBuilders.UpdateViewAttachedProperties(k, p, c, t)), b);

        public static ViewElement Label(string text = null, Color? textColor = null, InputTypes.FontSize.Value fontSize = null, string fontFamily = null,
            FontAttributes? fontAttributes = null, Font? font = null, double? characterSpacing = null,
            TextAlignment? horizontalTextAlignment = null, TextAlignment? verticalTextAlignment = null, Thickness? padding = null,
            LayoutOptions? horizontalOptions = null, LayoutOptions? verticalOptions = null, Thickness? margin = null, Color? backgroundColor = null,
            double? heightRequest = null, double? widthRequest = null, bool? isVisible = null, IEnumerable<ViewElement> gestureRecognizers = null,
            int? row = null, int? column = null, int? rowSpan = null, int? columnSpan = null, FSharpFunc<object, Unit> created = null, string key = null,
            ViewRef<Label> @ref = null, TextAlignment? hAlign = null, TextAlignment? vAlign = null, LineBreakMode? lineBreakMode = null,
            int? maxLines = null, double? opacity = null)
        {
            horizontalTextAlignment ??= hAlign;
            verticalTextAlignment ??= vAlign;
            var b = ViewAttribs(horizontalOptions, verticalOptions, margin, backgroundColor, heightRequest, widthRequest, isVisible, gestureRecognizers, row, column, rowSpan, columnSpan, created, key, @ref?.Unbox);
            Ref(b, ViewAttributes.TextAttribKey, text);
            Opt(b, ViewAttributes.TextColorAttribKey, textColor);
            Ref(b, ViewAttributes.FontSizeAttribKey, fontSize ?? (font.HasValue ? InputTypes.FontSize.fromValue(font.Value.FontSize) : null));
            Ref(b, ViewAttributes.FontFamilyAttribKey, fontFamily ?? font?.FontFamily);
            Opt(b, ViewAttributes.FontAttributesAttribKey, fontAttributes ?? font?.FontAttributes);
            Opt(b, ViewAttributes.CharacterSpacingAttribKey, characterSpacing);
            Opt(b, ViewAttributes.HorizontalTextAlignmentAttribKey, horizontalTextAlignment);
            Opt(b, ViewAttributes.VerticalTextAlignmentAttribKey, verticalTextAlignment);
            Opt(b, ViewAttributes.PaddingAttribKey, padding);
            Opt(b, ViewAttributes.LineBreakModeAttribKey, lineBreakMode);
            Opt(b, ViewAttributes.MaxLinesAttribKey, maxLines);
            Opt(b, ViewAttributes.OpacityAttribKey, opacity);
            return Make<Label>(b, ViewBuilders.UpdateLabel);
        }

        public static ViewElement Button(string text = null, Color? text_color = null, Action command = null, int? button_corner_radius = null,
            Thickness? margin = null, Color? background_color = null)
        {
            var b = ViewAttribs(null, null, margin, background_color, null, null, null, null, null, null, null, null, null, null, null);
            Ref(b, ViewAttributes.TextAttribKey, text);
            Opt(b, ViewAttributes.TextColorAttribKey, text_color);
            Ref(b, ViewAttributes.CommandAttribKey, command == null ? null : FuncConvert.FromAction(command));
            Opt(b, ViewAttributes.ButtonCornerRadiusAttribKey, button_corner_radius);
            return Make<Button>(b, ViewBuilders.UpdateButton);
        }

        // The snake_case spellings one of the app's views uses (a snake_case argument comes first, so calls with
        // only shared names go to the builders above).
        public static ViewElement Frame(Color background_color, double corner_radius, ViewElement content = null, bool? has_shadow = null,
            LayoutOptions? horizontal_options = null, LayoutOptions? vertical_options = null, Thickness? margin = null, Thickness? padding = null,
            double? height_request = null, double? width_request = null, IEnumerable<ViewElement> gesture_recognizers = null) =>
            Frame(content: content, backgroundColor: background_color, cornerRadius: corner_radius, hasShadow: has_shadow, horizontalOptions: horizontal_options,
                verticalOptions: vertical_options, margin: margin, padding: padding, heightRequest: height_request, widthRequest: width_request,
                gestureRecognizers: gesture_recognizers);

        public static ViewElement StackLayout(LayoutOptions horizontal_options, IEnumerable<ViewElement> children = null, StackOrientation? orientation = null,
            LayoutOptions? vertical_options = null) =>
            StackLayout(children: children, orientation: orientation, horizontalOptions: horizontal_options, verticalOptions: vertical_options);

        public static ViewElement Label(InputTypes.FontSize.Value font_size, string text = null, FontAttributes? font_attributes = null,
            TextAlignment? text_alignment = null, TextAlignment? vertical_text_alignment = null, Color? text_color = null) =>
            Label(text: text, fontSize: font_size, fontAttributes: font_attributes, horizontalTextAlignment: text_alignment,
                verticalTextAlignment: vertical_text_alignment, textColor: text_color);

        public static ViewElement Frame(ViewElement content = null, double? cornerRadius = null, bool? hasShadow = null, Thickness? padding = null,
            LayoutOptions? horizontalOptions = null, LayoutOptions? verticalOptions = null, Thickness? margin = null, Color? backgroundColor = null,
            double? heightRequest = null, double? widthRequest = null, bool? isVisible = null, IEnumerable<ViewElement> gestureRecognizers = null,
            int? row = null, int? column = null, int? rowSpan = null, int? columnSpan = null, FSharpFunc<object, Unit> created = null, string key = null)
        {
            var b = ViewAttribs(horizontalOptions, verticalOptions, margin, backgroundColor, heightRequest, widthRequest, isVisible, gestureRecognizers, row, column, rowSpan, columnSpan, created, key, null);
            Ref(b, ViewAttributes.ContentAttribKey, content);
            Opt(b, ViewAttributes.FrameCornerRadiusAttribKey, cornerRadius);
            Opt(b, ViewAttributes.HasShadowAttribKey, hasShadow);
            Opt(b, ViewAttributes.PaddingAttribKey, padding);
            return Make<Frame>(b, ViewBuilders.UpdateFrame);
        }

        public static ViewElement ContentView(ViewElement content = null, Thickness? padding = null,
            LayoutOptions? horizontalOptions = null, LayoutOptions? verticalOptions = null, Thickness? margin = null, Color? backgroundColor = null,
            double? heightRequest = null, double? widthRequest = null, bool? isVisible = null, IEnumerable<ViewElement> gestureRecognizers = null,
            int? row = null, int? column = null, int? rowSpan = null, int? columnSpan = null, FSharpFunc<object, Unit> created = null, string key = null,
            double? opacity = null)
        {
            var b = ViewAttribs(horizontalOptions, verticalOptions, margin, backgroundColor, heightRequest, widthRequest, isVisible, gestureRecognizers, row, column, rowSpan, columnSpan, created, key, null);
            Ref(b, ViewAttributes.ContentAttribKey, content);
            Opt(b, ViewAttributes.PaddingAttribKey, padding);
            Opt(b, ViewAttributes.OpacityAttribKey, opacity);
            return Make<ContentView>(b, ViewBuilders.UpdateContentView);
        }

        public static ViewElement ScrollView(ViewElement content = null, ScrollOrientation? orientation = null, ScrollBarVisibility? horizontalScrollBarVisibility = null,
            LayoutOptions? horizontalOptions = null, LayoutOptions? verticalOptions = null, Thickness? margin = null, Color? backgroundColor = null,
            double? heightRequest = null, double? widthRequest = null, bool? isVisible = null, IEnumerable<ViewElement> gestureRecognizers = null,
            int? row = null, int? column = null, int? rowSpan = null, int? columnSpan = null, FSharpFunc<object, Unit> created = null, string key = null)
        {
            var b = ViewAttribs(horizontalOptions, verticalOptions, margin, backgroundColor, heightRequest, widthRequest, isVisible, gestureRecognizers, row, column, rowSpan, columnSpan, created, key, null);
            Ref(b, ViewAttributes.ContentAttribKey, content);
            // Orientation and horizontalScrollBarVisibility are not stored as attributes in this
            // stub, unlike Fabulous, which diffs them as attributes. Here the update closure
            // writes them straight onto the ScrollView, so a later render that leaves one out
            // keeps the value set before.
            return Make<ScrollView>(b, (p, c, t) =>
            {
                ViewBuilders.UpdateScrollView(p, c, t);
                if (orientation.HasValue) t.Orientation = orientation.Value;
                if (horizontalScrollBarVisibility.HasValue) t.HorizontalScrollBarVisibility = horizontalScrollBarVisibility.Value;
            });
        }

        public static ViewElement StackLayout(IEnumerable<ViewElement> children = null, StackOrientation? orientation = null, double? spacing = null, Thickness? padding = null,
            LayoutOptions? horizontalOptions = null, LayoutOptions? verticalOptions = null, Thickness? margin = null, Color? backgroundColor = null,
            double? heightRequest = null, double? widthRequest = null, bool? isVisible = null, IEnumerable<ViewElement> gestureRecognizers = null,
            int? row = null, int? column = null, int? rowSpan = null, int? columnSpan = null, FSharpFunc<object, Unit> created = null, string key = null)
        {
            var b = ViewAttribs(horizontalOptions, verticalOptions, margin, backgroundColor, heightRequest, widthRequest, isVisible, gestureRecognizers, row, column, rowSpan, columnSpan, created, key, null);
            Ref(b, ViewAttributes.ChildrenAttribKey, children?.ToArray());
            Opt(b, ViewAttributes.StackLayoutOrientationAttribKey, orientation);
            Opt(b, ViewAttributes.SpacingAttribKey, spacing);
            Opt(b, ViewAttributes.PaddingAttribKey, padding);
            return Make<StackLayout>(b, ViewBuilders.UpdateStackLayout);
        }

        public static ViewElement Grid(IEnumerable<ViewElement> children = null, IEnumerable<InputTypes.Dimension> columnDefinitions = null,
            IEnumerable<InputTypes.Dimension> rowDefinitions = null, IEnumerable<InputTypes.Dimension> coldefs = null, IEnumerable<InputTypes.Dimension> rowdefs = null,
            double? columnSpacing = null, double? rowSpacing = null, Thickness? padding = null,
            LayoutOptions? horizontalOptions = null, LayoutOptions? verticalOptions = null, Thickness? margin = null, Color? backgroundColor = null,
            double? heightRequest = null, double? widthRequest = null, bool? isVisible = null, IEnumerable<ViewElement> gestureRecognizers = null,
            int? row = null, int? column = null, int? rowSpan = null, int? columnSpan = null, FSharpFunc<object, Unit> created = null, string key = null)
        {
            var b = ViewAttribs(horizontalOptions, verticalOptions, margin, backgroundColor, heightRequest, widthRequest, isVisible, gestureRecognizers, row, column, rowSpan, columnSpan, created, key, null);
            Ref(b, ViewAttributes.ChildrenAttribKey, children?.ToArray());
            Ref(b, ViewAttributes.ColumnDefinitionsAttribKey, (columnDefinitions ?? coldefs)?.ToArray());
            Ref(b, ViewAttributes.RowDefinitionsAttribKey, (rowDefinitions ?? rowdefs)?.ToArray());
            Opt(b, ViewAttributes.ColumnSpacingAttribKey, columnSpacing);
            Opt(b, ViewAttributes.RowSpacingAttribKey, rowSpacing);
            Opt(b, ViewAttributes.PaddingAttribKey, padding);
            return Make<Grid>(b, ViewBuilders.UpdateGrid);
        }

        static ViewElement Tap(FSharpFunc<Unit, Unit> command)
        {
            var b = new AttributesBuilder(1);
            b.Add(ViewAttributes.CommandAttribKey, command);
            return ViewElement.Create(FuncConvert.FromFunc(() => ViewBuilders.CreateTapGestureRecognizer()),
                FuncConvert.FromAction((Prev p, ViewElement c, TapGestureRecognizer t) => ViewBuilders.UpdateTapGestureRecognizer(p, c, t)),
                FuncConvert.FromAction((int k, Prev p, ViewElement c, object t) => ViewBuilders.UpdateTapGestureRecognizerAttachedProperties(k, p, c, t)), b);
        }

        public static ViewElement TapGestureRecognizer(FSharpFunc<Unit, Unit> command) => Tap(command);
        public static ViewElement TapGestureRecognizer(Action<Unit> command) => Tap(FuncConvert.FromAction(command));
        public static ViewElement TapGestureRecognizer(Action command) => Tap(FuncConvert.FromAction(command));
        /// <summary>
        /// The numberOfTapsRequired argument is ignored in this stub, so the recognizer keeps the
        /// Xamarin.Forms default of one tap, unlike Fabulous, which sets NumberOfTapsRequired from
        /// it.
        /// </summary>
        public static ViewElement TapGestureRecognizer(Action<Unit> onTap, int numberOfTapsRequired = 1) => Tap(FuncConvert.FromAction(onTap));
    }

    public static partial class ViewElementExtensions
    {
        public static ViewElement WithRow(this ViewElement x, int value) => x.WithAttribute(ViewAttributes.RowAttribKey, value);
        public static ViewElement WithColumn(this ViewElement x, int value) => x.WithAttribute(ViewAttributes.ColumnAttribKey, value);
        public static ViewElement WithColumnSpan(this ViewElement x, int value) => x.WithAttribute(ViewAttributes.ColumnSpanAttribKey, value);
        public static ViewElement WithMargin(this ViewElement x, Thickness value) => x.WithAttribute(ViewAttributes.MarginAttribKey, value);
        public static ViewElement WithHorizontalOptions(this ViewElement x, LayoutOptions value) => x.WithAttribute(ViewAttributes.HorizontalOptionsAttribKey, value);
        public static ViewElement WithKey(this ViewElement x, string value) => x.WithAttribute(ViewElement.KeyAttribKey, value);
        public static ViewElement WithCreated(this ViewElement x, FSharpFunc<object, Unit> value) => x.WithAttribute(ViewElement.CreatedAttribKey, value);
        public static ViewElement WithGestureRecognizers(this ViewElement x, params ViewElement[] value) => x.WithAttribute(ViewAttributes.GestureRecognizersAttribKey, value);
    }
}
