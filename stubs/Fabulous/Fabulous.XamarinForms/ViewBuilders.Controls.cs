// Fabulous replacement: ViewBuilders creators and updaters of the Xamarin.Forms controls the app uses.
using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using U = Fabulous.XamarinForms.Update;
using VA = Fabulous.XamarinForms.ViewAttributes;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;

namespace Fabulous.XamarinForms
{
    public static partial class ViewBuilders
    {
        public static Label CreateLabel() => new Label();
        public static Grid CreateGrid() => new Grid();
        public static TapGestureRecognizer CreateTapGestureRecognizer() => new TapGestureRecognizer();

        public static FSharpFunc<Unit, Label> CreateFuncLabel => FuncConvert.FromFunc(() => CreateLabel());
        public static FSharpFunc<Prev, FSharpFunc<ViewElement, FSharpFunc<Label, Unit>>> UpdateFuncLabel =>
            FuncConvert.FromAction((Prev p, ViewElement c, Label t) => UpdateLabel(p, c, t));
        public static FSharpFunc<int, FSharpFunc<Prev, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> UpdateAttachedPropertiesLabel =>
            FuncConvert.FromAction((int k, Prev p, ViewElement c, object t) => UpdateLabelAttachedProperties(k, p, c, t));

        static void UpdateFont(Prev prevOpt, ViewElement curr, BindableObject target, BindableProperty attributes, BindableProperty family, BindableProperty size)
        {
            U.Prop(prevOpt, curr, VA.FontAttributesAttribKey, target, attributes);
            U.Prop(prevOpt, curr, VA.FontFamilyAttribKey, target, family);
            U.Prop(prevOpt, curr, VA.FontSizeAttribKey, target, size, v => v.ToDouble(target.GetType()));
        }

        public static void UpdateLabel(Prev prevOpt, ViewElement curr, Label target)
        {
            UpdateView(prevOpt, curr, target);
            UpdateFont(prevOpt, curr, target, Label.FontAttributesProperty, Label.FontFamilyProperty, Label.FontSizeProperty);
            U.Child<FormattedString>(prevOpt, curr, VA.FormattedTextAttribKey, () => target.FormattedText, v => target.FormattedText = v);
            U.Prop(prevOpt, curr, VA.HorizontalTextAlignmentAttribKey, target, Label.HorizontalTextAlignmentProperty);
            U.Prop(prevOpt, curr, VA.VerticalTextAlignmentAttribKey, target, Label.VerticalTextAlignmentProperty);
            U.Prop(prevOpt, curr, VA.LineBreakModeAttribKey, target, Label.LineBreakModeProperty);
            U.Prop(prevOpt, curr, VA.LineHeightAttribKey, target, Label.LineHeightProperty);
            U.Prop(prevOpt, curr, VA.MaxLinesAttribKey, target, Label.MaxLinesProperty);
            U.Prop(prevOpt, curr, VA.PaddingAttribKey, target, Label.PaddingProperty);
            U.Prop(prevOpt, curr, VA.TextAttribKey, target, Label.TextProperty);
            U.Prop(prevOpt, curr, VA.TextColorAttribKey, target, Label.TextColorProperty);
            U.Prop(prevOpt, curr, VA.TextDecorationsAttribKey, target, Label.TextDecorationsProperty);
            U.Prop(prevOpt, curr, VA.TextTypeAttribKey, target, Label.TextTypeProperty);
            U.Prop(prevOpt, curr, VA.CharacterSpacingAttribKey, target, Label.CharacterSpacingProperty);
        }

        public static void UpdateFormattedString(Prev prevOpt, ViewElement curr, FormattedString target)
        {
            UpdateElement(prevOpt, curr, target);
            U.Children(prevOpt, curr, VA.SpansAttribKey, target.Spans);
        }

        public static void UpdateSpan(Prev prevOpt, ViewElement curr, Span target)
        {
            UpdateElement(prevOpt, curr, target);
            UpdateFont(prevOpt, curr, target, Span.FontAttributesProperty, Span.FontFamilyProperty, Span.FontSizeProperty);
            U.Prop(prevOpt, curr, VA.BackgroundColorAttribKey, target, Span.BackgroundColorProperty);
            U.Prop(prevOpt, curr, VA.TextColorAttribKey, target, Span.TextColorProperty);
            U.Prop(prevOpt, curr, VA.TextAttribKey, target, Span.TextProperty);
            U.Prop(prevOpt, curr, VA.LineHeightAttribKey, target, Span.LineHeightProperty);
            U.Prop(prevOpt, curr, VA.TextDecorationsAttribKey, target, Span.TextDecorationsProperty);
            U.Prop(prevOpt, curr, VA.CharacterSpacingAttribKey, target, Span.CharacterSpacingProperty);
            U.Children(prevOpt, curr, VA.GestureRecognizersAttribKey, target.GestureRecognizers);
        }

        public static void UpdateImage(Prev prevOpt, ViewElement curr, Image target)
        {
            UpdateView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.ImageSourceAttribKey, target, Image.SourceProperty, v => v.ToImageSource());
            U.Prop(prevOpt, curr, VA.ImageAspectAttribKey, target, Image.AspectProperty);
            U.Prop(prevOpt, curr, VA.IsOpaqueAttribKey, target, Image.IsOpaqueProperty);
            U.Prop(prevOpt, curr, VA.IsAnimationPlayingAttribKey, target, Image.IsAnimationPlayingProperty);
        }

        public static void UpdateBoxView(Prev prevOpt, ViewElement curr, BoxView target)
        {
            UpdateView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.ColorAttribKey, target, BoxView.ColorProperty);
            U.Prop(prevOpt, curr, VA.BoxViewCornerRadiusAttribKey, target, BoxView.CornerRadiusProperty);
        }

        public static void UpdateButton(Prev prevOpt, ViewElement curr, Button target)
        {
            UpdateView(prevOpt, curr, target);
            UpdateFont(prevOpt, curr, target, Button.FontAttributesProperty, Button.FontFamilyProperty, Button.FontSizeProperty);
            U.Prop(prevOpt, curr, VA.TextAttribKey, target, Button.TextProperty);
            U.Prop(prevOpt, curr, VA.TextColorAttribKey, target, Button.TextColorProperty);
            U.Prop(prevOpt, curr, VA.CommandAttribKey, target, Button.CommandProperty, U.ToCommand);
            U.Prop(prevOpt, curr, VA.ButtonCornerRadiusAttribKey, target, Button.CornerRadiusProperty);
            U.Prop(prevOpt, curr, VA.BorderWidthAttribKey, target, Button.BorderWidthProperty);
            U.Prop(prevOpt, curr, VA.BorderColorAttribKey, target, Button.BorderColorProperty);
            U.Prop(prevOpt, curr, VA.PaddingAttribKey, target, Button.PaddingProperty);
            U.Prop(prevOpt, curr, VA.ImageSourceAttribKey, target, Button.ImageSourceProperty, v => v.ToImageSource());
            U.Prop(prevOpt, curr, VA.CharacterSpacingAttribKey, target, Button.CharacterSpacingProperty);
        }

        public static void UpdateActivityIndicator(Prev prevOpt, ViewElement curr, ActivityIndicator target)
        {
            UpdateView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.ColorAttribKey, target, ActivityIndicator.ColorProperty);
            U.Prop(prevOpt, curr, VA.IsRunningAttribKey, target, ActivityIndicator.IsRunningProperty);
        }

        public static void UpdateProgressBar(Prev prevOpt, ViewElement curr, ProgressBar target)
        {
            UpdateView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.ProgressAttribKey, target, ProgressBar.ProgressProperty);
            U.Prop(prevOpt, curr, VA.ProgressColorAttribKey, target, ProgressBar.ProgressColorProperty);
        }

        static void UpdateInputView(Prev prevOpt, ViewElement curr, InputView target)
        {
            UpdateView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.KeyboardAttribKey, target, InputView.KeyboardProperty);
            U.Prop(prevOpt, curr, VA.IsSpellCheckEnabledAttribKey, target, InputView.IsSpellCheckEnabledProperty);
            U.Prop(prevOpt, curr, VA.MaxLengthAttribKey, target, InputView.MaxLengthProperty);
            U.Prop(prevOpt, curr, VA.IsReadOnlyAttribKey, target, InputView.IsReadOnlyProperty);
            U.Prop(prevOpt, curr, VA.PlaceholderAttribKey, target, InputView.PlaceholderProperty);
            U.Prop(prevOpt, curr, VA.PlaceholderColorAttribKey, target, InputView.PlaceholderColorProperty);
            U.Prop(prevOpt, curr, VA.TextColorAttribKey, target, InputView.TextColorProperty);
            U.Prop(prevOpt, curr, VA.CharacterSpacingAttribKey, target, InputView.CharacterSpacingProperty);
            U.Prop(prevOpt, curr, VA.TextAttribKey, target, InputView.TextProperty);
            U.Event(prevOpt, curr, VA.TextChangedAttribKey, h => target.TextChanged += h, h => target.TextChanged -= h);
        }

        public static void UpdateEntry(Prev prevOpt, ViewElement curr, Entry target)
        {
            UpdateInputView(prevOpt, curr, target);
            UpdateFont(prevOpt, curr, target, Entry.FontAttributesProperty, Entry.FontFamilyProperty, Entry.FontSizeProperty);
            U.Prop(prevOpt, curr, VA.HorizontalTextAlignmentAttribKey, target, Entry.HorizontalTextAlignmentProperty);
            U.Prop(prevOpt, curr, VA.VerticalTextAlignmentAttribKey, target, Entry.VerticalTextAlignmentProperty);
            U.Prop(prevOpt, curr, VA.IsPasswordAttribKey, target, Entry.IsPasswordProperty);
            U.Prop(prevOpt, curr, VA.IsTextPredictionEnabledAttribKey, target, Entry.IsTextPredictionEnabledProperty);
            U.Prop(prevOpt, curr, VA.CursorPositionAttribKey, target, Entry.CursorPositionProperty);
            U.Prop(prevOpt, curr, VA.SelectionLengthAttribKey, target, Entry.SelectionLengthProperty);
            U.Prop(prevOpt, curr, VA.ReturnTypeAttribKey, target, Entry.ReturnTypeProperty);
            U.Prop(prevOpt, curr, VA.ReturnCommandAttribKey, target, Entry.ReturnCommandProperty, U.ToCommand);
            U.Prop(prevOpt, curr, VA.ClearButtonVisibilityAttribKey, target, Entry.ClearButtonVisibilityProperty);
            U.Event(prevOpt, curr, VA.CompletedAttribKey, h => target.Completed += h, h => target.Completed -= h);
        }

        public static void UpdateEditor(Prev prevOpt, ViewElement curr, Editor target)
        {
            UpdateInputView(prevOpt, curr, target);
            UpdateFont(prevOpt, curr, target, Editor.FontAttributesProperty, Editor.FontFamilyProperty, Editor.FontSizeProperty);
            U.Prop(prevOpt, curr, VA.AutoSizeAttribKey, target, Editor.AutoSizeProperty);
            U.Prop(prevOpt, curr, VA.IsTextPredictionEnabledAttribKey, target, Editor.IsTextPredictionEnabledProperty);
            U.Event(prevOpt, curr, VA.CompletedAttribKey, h => target.Completed += h, h => target.Completed -= h);
        }

        public static void UpdateSearchBar(Prev prevOpt, ViewElement curr, SearchBar target)
        {
            UpdateInputView(prevOpt, curr, target);
            UpdateFont(prevOpt, curr, target, SearchBar.FontAttributesProperty, SearchBar.FontFamilyProperty, SearchBar.FontSizeProperty);
            U.Prop(prevOpt, curr, VA.HorizontalTextAlignmentAttribKey, target, SearchBar.HorizontalTextAlignmentProperty);
            U.Prop(prevOpt, curr, VA.VerticalTextAlignmentAttribKey, target, SearchBar.VerticalTextAlignmentProperty);
            U.Event(prevOpt, curr, VA.CompletedAttribKey, h => target.SearchButtonPressed += h, h => target.SearchButtonPressed -= h);
        }

        public static void UpdateWebView(Prev prevOpt, ViewElement curr, WebView target)
        {
            UpdateView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.WebViewSourceAttribKey, target, WebView.SourceProperty);
        }

        /// <summary>
        /// This stub applies only the common View attributes, unlike Fabulous, whose updater also
        /// applies the Path's own attributes such as its data, fill and stroke.
        /// </summary>
        public static void UpdatePath(Prev prevOpt, ViewElement curr, Path target) => UpdateView(prevOpt, curr, target);

        public static void UpdateSolidColorBrush(Prev prevOpt, ViewElement curr, SolidColorBrush target)
        {
            UpdateElement(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.ColorAttribKey, target, SolidColorBrush.ColorProperty);
        }

        /// <summary>
        /// This stub applies only the common View attributes, unlike Fabulous, which also applies
        /// the items view's own attributes such as its items source and templates.
        /// </summary>
        public static void UpdateGroupableItemsView(Prev prevOpt, ViewElement curr, GroupableItemsView target) => UpdateView(prevOpt, curr, target);

        /// <summary>
        /// This stub applies only the common View attributes, unlike Fabulous, which also applies
        /// the CarouselView's own attributes such as its items source and position.
        /// </summary>
        public static void UpdateXFCarouselView(Prev prevOpt, ViewElement curr, CarouselView target) => UpdateView(prevOpt, curr, target);

        public static void UpdateIndicatorView(Prev prevOpt, ViewElement curr, IndicatorView target) => UpdateView(prevOpt, curr, target);

        /// <summary>
        /// This stub copies only the command, unlike Fabulous, which also updates
        /// NumberOfTapsRequired.
        /// </summary>
        public static void UpdateTapGestureRecognizer(Prev prevOpt, ViewElement curr, TapGestureRecognizer target)
        {
            UpdateElement(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.CommandAttribKey, target, TapGestureRecognizer.CommandProperty, U.ToCommand);
        }

        public static void UpdateSwipeGestureRecognizer(Prev prevOpt, ViewElement curr, SwipeGestureRecognizer target)
        {
            UpdateElement(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.CommandAttribKey, target, SwipeGestureRecognizer.CommandProperty, U.ToCommand);
        }
    }
}
