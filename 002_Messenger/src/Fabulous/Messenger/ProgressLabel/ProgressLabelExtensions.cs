/*
 * Builds Fabulous ViewElement descriptions for ProgressLabelView, a view the code treats as a
 * Label that also accepts an observable stream of strings. CreateProgressLabel turns each supplied
 * optional argument into an AttributesBuilder entry, sizes the builder with CountSome, and passes
 * the attributes to ViewElement.Create along with create, update and attached-property callbacks.
 * On each render Fabulous calls UpdateProgressLabel with the previous and current elements. That
 * method reuses the stock Label update and then compares only the custom ValueChanged attribute.
 * AddIfSome and AddListIfSome skip omitted arguments, which arrive as null because F# represents
 * None as null.
 */
using System;
using Xamarin.Forms;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ProgressLabelView = global::Messenger.Xamarin.ProgressLabel.ProgressLabelView;

namespace Fabulous.Messenger.ProgressLabel
{

    /// <summary>
    /// Marked AutoOpen so F# code that opens the enclosing namespace can call CreateProgressLabel
    /// without naming this class.
    /// </summary>
    [AutoOpen]
    public static class ProgressLabelExtensions
    {
        /// <summary>
        /// Key under which the observable for ProgressLabelView.ValueChanged is stored in an
        /// element's attributes. UpdateProgressLabel reads it back from both the previous and the
        /// current element. As a static get-only property it is created once, so every element
        /// built here shares this same key instance.
        /// </summary>
        public static AttributeKey<IObservable<string>> ValueChangedAttribKey { get; } = new AttributeKey<IObservable<string>>("ProgressLabel_ValueChanged");

        /// <summary>
        /// F# callers may leave out any parameter marked OptionalArgument, and an omitted one
        /// arrives here as null. Apart from valueChanged, each parameter is stored under a stock
        /// Fabulous key from ViewAttributes, ViewElement or ViewExtensions, so it behaves as it
        /// would on a plain Label element.
        /// </summary>
        public static ViewElement CreateProgressLabel
        (
            [OptionalArgument] FSharpOption<IObservable<string>> valueChanged,
            [OptionalArgument] FSharpOption<string> text,
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
            [OptionalArgument] FSharpOption<string> automationId,
            [OptionalArgument] FSharpOption<ViewElement> background,
            [OptionalArgument] FSharpOption<Color> backgroundColor,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors,
            [OptionalArgument] FSharpOption<double> characterSpacing,
            [OptionalArgument] FSharpOption<string> classId,
            [OptionalArgument] FSharpOption<ViewElement> clip,
            [OptionalArgument] FSharpOption<FSharpFunc<Label, Unit>> created,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument] FSharpOption<FlowDirection> flowDirection,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
            [OptionalArgument] FSharpOption<FontAttributes> fontAttributes,
            [OptionalArgument] FSharpOption<string> fontFamily,
            [OptionalArgument] FSharpOption<InputTypes.FontSize.Value> fontSize,
            [OptionalArgument] FSharpOption<ViewElement> formattedText,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument] FSharpOption<double> height,
            [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions,
            [OptionalArgument] FSharpOption<TextAlignment> horizontalTextAlignment,
            [OptionalArgument] FSharpOption<bool> inputTransparent,
            [OptionalArgument] FSharpOption<bool> isEnabled,
            [OptionalArgument] FSharpOption<bool> isTabStop,
            [OptionalArgument] FSharpOption<bool> isVisible,
            [OptionalArgument] FSharpOption<string> key,
            [OptionalArgument] FSharpOption<LineBreakMode> lineBreakMode,
            [OptionalArgument] FSharpOption<double> lineHeight,
            [OptionalArgument] FSharpOption<Thickness> margin,
            [OptionalArgument] FSharpOption<int> maxLines,
            [OptionalArgument] FSharpOption<ViewElement> menu,
            [OptionalArgument] FSharpOption<double> minimumHeight,
            [OptionalArgument] FSharpOption<double> minimumWidth,
            [OptionalArgument] FSharpOption<double> opacity,
            [OptionalArgument] FSharpOption<Thickness> padding,
            [OptionalArgument] FSharpOption<ViewRef<Label>> @ref,
            [OptionalArgument] FSharpOption<FSharpList<Tuple<string, object>>> resources,
            [OptionalArgument] FSharpOption<double> rotation,
            [OptionalArgument] FSharpOption<double> rotationX,
            [OptionalArgument] FSharpOption<double> rotationY,
            [OptionalArgument] FSharpOption<double> scale,
            [OptionalArgument] FSharpOption<double> scaleX,
            [OptionalArgument] FSharpOption<double> scaleY,
            [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior,
            [OptionalArgument] FSharpOption<Color> shellBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellDisabledColor,
            [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior,
            [OptionalArgument] FSharpOption<Color> shellForegroundColor,
            [OptionalArgument] FSharpOption<bool> shellNavBarHasShadow,
            [OptionalArgument] FSharpOption<bool> shellNavBarIsVisible,
            [OptionalArgument] FSharpOption<PresentationMode> shellPresentationMode,
            [OptionalArgument] FSharpOption<ViewElement> shellSearchHandler,
            [OptionalArgument] FSharpOption<Color> shellTabBarBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellTabBarDisabledColor,
            [OptionalArgument] FSharpOption<Color> shellTabBarForegroundColor,
            [OptionalArgument] FSharpOption<bool> shellTabBarIsVisible,
            [OptionalArgument] FSharpOption<Color> shellTabBarTitleColor,
            [OptionalArgument] FSharpOption<Color> shellTabBarUnselectedColor,
            [OptionalArgument] FSharpOption<Color> shellTitleColor,
            [OptionalArgument] FSharpOption<ViewElement> shellTitleView,
            [OptionalArgument] FSharpOption<Color> shellUnselectedColor,
            [OptionalArgument] FSharpOption<FSharpFunc<Tuple<double, double>, Unit>> sizeChanged,
            [OptionalArgument] FSharpOption<Style> style,
            [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses,
            [OptionalArgument] FSharpOption<string> styleId,
            [OptionalArgument] FSharpOption<FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets,
            [OptionalArgument] FSharpOption<FSharpList<Style>> styles,
            [OptionalArgument] FSharpOption<int> tabIndex,
            [OptionalArgument] FSharpOption<object> tag,
            [OptionalArgument] FSharpOption<Color> textColor,
            [OptionalArgument] FSharpOption<TextDecorations> textDecorations,
            [OptionalArgument] FSharpOption<TextType> textType,
            [OptionalArgument] FSharpOption<double> translationX,
            [OptionalArgument] FSharpOption<double> translationY,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused,
            [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions,
            [OptionalArgument] FSharpOption<TextAlignment> verticalTextAlignment,
            [OptionalArgument] FSharpOption<IVisual> visual,
            [OptionalArgument] FSharpOption<double> width
        )
        {
            // Counts the supplied arguments so the builder can be sized to the exact number of
            // entries. This list must name the same arguments that the Add calls below use, so a
            // new parameter belongs in both places. For example, a call that passes only text and
            // textColor yields 2.
            int attribCount = CountSome(
                valueChanged,
                characterSpacing, fontAttributes, fontFamily, fontSize, formattedText,
                horizontalTextAlignment, lineBreakMode, lineHeight, maxLines, padding,
                text, textColor, textDecorations, textType, verticalTextAlignment,
                gestureRecognizers, horizontalOptions, margin, verticalOptions,
                anchorX, anchorY, background, backgroundColor, behaviors, clip, flowDirection,
                height, inputTransparent, isEnabled, isTabStop, isVisible,
                minimumHeight, minimumWidth, opacity, resources,
                rotation, rotationX, rotationY, scale, scaleX, scaleY,
                styles, styleSheets, tabIndex, translationX, translationY, visual, width,
                focused, unfocused, sizeChanged, style, styleClasses,
                shellBackButtonBehavior, shellBackgroundColor, shellDisabledColor, shellForegroundColor,
                shellFlyoutBehavior, shellNavBarIsVisible, shellPresentationMode, shellSearchHandler,
                shellTabBarBackgroundColor, shellTabBarDisabledColor, shellTabBarForegroundColor,
                shellTabBarIsVisible, shellTabBarTitleColor, shellTabBarUnselectedColor,
                shellTitleColor, shellTitleView, shellUnselectedColor, shellNavBarHasShadow,
                automationId, classId, effects, menu, styleId,
                @ref, key, tag, created);

            // Populate the attribute collection
            var attribBuilder = new AttributesBuilder(attribCount);

            // The ref is stored through its Unbox member rather than as the typed ViewRef<Label>
            // option itself.
            if (@ref != null)
                attribBuilder.Add(ViewElement.RefAttribKey, @ref.Value.Unbox);
            AddIfSome(attribBuilder, ViewElement.KeyAttribKey, key);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tag);
            // The attribute expects a function taking object, but the caller supplies one typed on
            // Label, so the callback is wrapped in a lambda.
            if (created != null)
            {
                var createdFunc = created.Value;
                // The cast runs when the view is created and assumes that view is a Label; any
                // other target type would throw InvalidCastException inside the callback.
                attribBuilder.Add(ViewElement.CreatedAttribKey, FuncConvert.FromAction<object>(target => createdFunc.Invoke((Label)target)));
            }

            AddIfSome(attribBuilder, ViewAttributes.AutomationIdAttribKey, automationId);
            AddIfSome(attribBuilder, ViewAttributes.ClassIdAttribKey, classId);
            // List-valued arguments go through AddListIfSome, which converts the F# list into the
            // array type that their keys declare.
            AddListIfSome(attribBuilder, ViewAttributes.EffectsAttribKey, effects);
            AddIfSome(attribBuilder, ViewAttributes.MenuAttribKey, menu);
            AddIfSome(attribBuilder, ViewAttributes.StyleIdAttribKey, styleId);

            // These arguments are stored as single values under their keys, with no conversion.
            AddIfSome(attribBuilder, ViewAttributes.StyleAttribKey, style);
            AddListIfSome(attribBuilder, ViewAttributes.StyleClassAttribKey, styleClasses);
            AddIfSome(attribBuilder, ViewAttributes.ShellBackButtonBehaviorAttribKey, shellBackButtonBehavior);
            AddIfSome(attribBuilder, ViewAttributes.ShellBackgroundColorAttribKey, shellBackgroundColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellDisabledColorAttribKey, shellDisabledColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellForegroundColorAttribKey, shellForegroundColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellFlyoutBehaviorAttribKey, shellFlyoutBehavior);
            AddIfSome(attribBuilder, ViewAttributes.ShellNavBarIsVisibleAttribKey, shellNavBarIsVisible);
            AddIfSome(attribBuilder, ViewAttributes.ShellPresentationModeAttribKey, shellPresentationMode);
            AddIfSome(attribBuilder, ViewAttributes.ShellSearchHandlerAttribKey, shellSearchHandler);
            AddIfSome(attribBuilder, ViewAttributes.ShellTabBarBackgroundColorAttribKey, shellTabBarBackgroundColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellTabBarDisabledColorAttribKey, shellTabBarDisabledColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellTabBarForegroundColorAttribKey, shellTabBarForegroundColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellTabBarIsVisibleAttribKey, shellTabBarIsVisible);
            AddIfSome(attribBuilder, ViewAttributes.ShellTabBarTitleColorAttribKey, shellTabBarTitleColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellTabBarUnselectedColorAttribKey, shellTabBarUnselectedColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellTitleColorAttribKey, shellTitleColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellTitleViewAttribKey, shellTitleView);
            AddIfSome(attribBuilder, ViewAttributes.ShellUnselectedColorAttribKey, shellUnselectedColor);
            AddIfSome(attribBuilder, ViewAttributes.ShellNavBarHasShadowAttribKey, shellNavBarHasShadow);

            // Layout and transform values such as anchors, sizes, rotation and scale are stored
            // unchanged. Their meaning and units are left to the stock update code.
            AddIfSome(attribBuilder, ViewAttributes.AnchorXAttribKey, anchorX);
            AddIfSome(attribBuilder, ViewAttributes.AnchorYAttribKey, anchorY);
            AddIfSome(attribBuilder, ViewAttributes.BackgroundAttribKey, background);
            AddIfSome(attribBuilder, ViewAttributes.BackgroundColorAttribKey, backgroundColor);
            AddListIfSome(attribBuilder, ViewAttributes.BehaviorsAttribKey, behaviors);
            AddIfSome(attribBuilder, ViewAttributes.ClipAttribKey, clip);
            AddIfSome(attribBuilder, ViewAttributes.FlowDirectionAttribKey, flowDirection);
            AddIfSome(attribBuilder, ViewAttributes.HeightRequestAttribKey, height);
            AddIfSome(attribBuilder, ViewAttributes.InputTransparentAttribKey, inputTransparent);
            AddIfSome(attribBuilder, ViewAttributes.IsEnabledAttribKey, isEnabled);
            AddIfSome(attribBuilder, ViewAttributes.IsTabStopAttribKey, isTabStop);
            AddIfSome(attribBuilder, ViewAttributes.IsVisibleAttribKey, isVisible);
            AddIfSome(attribBuilder, ViewAttributes.MinimumHeightRequestAttribKey, minimumHeight);
            AddIfSome(attribBuilder, ViewAttributes.MinimumWidthRequestAttribKey, minimumWidth);
            AddIfSome(attribBuilder, ViewAttributes.OpacityAttribKey, opacity);
            AddListIfSome(attribBuilder, ViewAttributes.ResourcesAttribKey, resources);
            AddIfSome(attribBuilder, ViewAttributes.RotationAttribKey, rotation);
            AddIfSome(attribBuilder, ViewAttributes.RotationXAttribKey, rotationX);
            AddIfSome(attribBuilder, ViewAttributes.RotationYAttribKey, rotationY);
            AddIfSome(attribBuilder, ViewAttributes.ScaleAttribKey, scale);
            AddIfSome(attribBuilder, ViewAttributes.ScaleXAttribKey, scaleX);
            AddIfSome(attribBuilder, ViewAttributes.ScaleYAttribKey, scaleY);
            AddListIfSome(attribBuilder, ViewAttributes.StylesAttribKey, styles);
            AddListIfSome(attribBuilder, ViewAttributes.StyleSheetsAttribKey, styleSheets);
            AddIfSome(attribBuilder, ViewAttributes.TabIndexAttribKey, tabIndex);
            AddIfSome(attribBuilder, ViewAttributes.TranslationXAttribKey, translationX);
            AddIfSome(attribBuilder, ViewAttributes.TranslationYAttribKey, translationY);
            AddIfSome(attribBuilder, ViewAttributes.VisualAttribKey, visual);
            AddIfSome(attribBuilder, ViewAttributes.WidthRequestAttribKey, width);
            // Focus callbacks are adapted from F# functions to .NET EventHandler delegates. The
            // sender is dropped, and only the FocusEventArgs reaches the F# callback.
            if (focused != null)
            {
                // The function is copied into a local so the delegate captures the function value
                // instead of re-reading the option on every event.
                var handler = focused.Value;
                attribBuilder.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>((sender, args) => handler.Invoke(args)));
            }
            if (unfocused != null)
            {
                var handler = unfocused.Value;
                attribBuilder.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>((sender, args) => handler.Invoke(args)));
            }
            if (sizeChanged != null)
            {
                // The size callback takes a pair of doubles, not event args, so a Fabulous
                // converter builds the matching handler instead of a plain lambda.
                attribBuilder.Add(ViewAttributes.SizeChangedAttribKey, ViewConverters.makeVisualElementSizeChangedEventHandler(sizeChanged.Value));
            }

            // Gesture recognizers are a list of child elements, so they go through the array
            // conversion like effects and behaviors.
            AddListIfSome(attribBuilder, ViewAttributes.GestureRecognizersAttribKey, gestureRecognizers);
            AddIfSome(attribBuilder, ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
            AddIfSome(attribBuilder, ViewAttributes.MarginAttribKey, margin);
            AddIfSome(attribBuilder, ViewAttributes.VerticalOptionsAttribKey, verticalOptions);

            // Text-specific Label attributes follow. They are read back by
            // ViewBuilders.UpdateLabel, which is called from UpdateProgressLabel.
            AddIfSome(attribBuilder, ViewAttributes.CharacterSpacingAttribKey, characterSpacing);
            AddIfSome(attribBuilder, ViewAttributes.FontAttributesAttribKey, fontAttributes);
            AddIfSome(attribBuilder, ViewAttributes.FontFamilyAttribKey, fontFamily);
            AddIfSome(attribBuilder, ViewAttributes.FontSizeAttribKey, fontSize);
            AddIfSome(attribBuilder, ViewAttributes.FormattedTextAttribKey, formattedText);
            AddIfSome(attribBuilder, ViewAttributes.HorizontalTextAlignmentAttribKey, horizontalTextAlignment);
            AddIfSome(attribBuilder, ViewAttributes.LineBreakModeAttribKey, lineBreakMode);
            AddIfSome(attribBuilder, ViewAttributes.LineHeightAttribKey, lineHeight);
            AddIfSome(attribBuilder, ViewAttributes.MaxLinesAttribKey, maxLines);
            AddIfSome(attribBuilder, ViewAttributes.PaddingAttribKey, padding);
            AddIfSome(attribBuilder, ViewAttributes.TextAttribKey, text);
            AddIfSome(attribBuilder, ViewAttributes.TextColorAttribKey, textColor);
            AddIfSome(attribBuilder, ViewAttributes.TextDecorationsAttribKey, textDecorations);
            AddIfSome(attribBuilder, ViewAttributes.TextTypeAttribKey, textType);
            AddIfSome(attribBuilder, ViewAttributes.VerticalTextAlignmentAttribKey, verticalTextAlignment);

            // This is the only attribute with no stock equivalent. The observable is stored as
            // given and is not used until UpdateProgressLabel assigns it to the view.
            AddIfSome(attribBuilder, ValueChangedAttribKey, valueChanged);

            // Create the view element
            var create = FuncConvert.FromFunc(() => new ProgressLabelView());
            // ViewElement.Create takes F# function values, so the method groups are wrapped into
            // curried FSharpFunc instances whose argument order matches the method signatures.
            var update = FuncConvert.FromFunc<FSharpValueOption<ViewElement>, ViewElement, ProgressLabelView, Unit>(UpdateProgressLabel);
            var updateAttachedProperties = FuncConvert.FromFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>(UpdateAttachedProperties);
            return ViewElement.Create<ProgressLabelView>(create, update, updateAttachedProperties, attribBuilder);
        }

        /// <summary>
        /// Applies a new element over an existing view. For ValueChanged it assigns the property
        /// only when the observable changes. Tracing the cases: with the same observable A before
        /// and after, nothing is assigned. With A before and B after, ValueChanged becomes B. With
        /// A before and nothing after, it is cleared to null. With nothing before and nothing
        /// after, the property is left untouched.
        /// </summary>
        private static Unit UpdateProgressLabel(FSharpValueOption<ViewElement> prev, ViewElement source, ProgressLabelView target)
        {
            // The stock Label update runs first, so text, font, layout and shared view attributes
            // are handled exactly as for a plain Label element.
            ViewBuilders.UpdateLabel(prev, source, target);
            // On the first render prev is ValueNone, so prevVal is ValueNone and any supplied
            // observable is assigned below.
            var prevVal = prev.IsSome
                ? prev.Value.TryGetAttributeKeyed(ValueChangedAttribKey)
                : FSharpValueOption<IObservable<string>>.ValueNone;
            var currVal = source.TryGetAttributeKeyed(ValueChangedAttribKey);
            // Object.Equals uses the observable's own equality, which is reference identity unless
            // its type overrides Equals. Passing the same instance on every render therefore skips
            // the assignment, while building a fresh observable each render reassigns it every
            // time.
            if (prevVal.IsSome && currVal.IsSome && Equals(prevVal.Value, currVal.Value))
                return null;
            // Clearing happens only when the previous element had an observable, so a view that
            // never had one is not written to.
            if (currVal.IsSome)
                target.ValueChanged = currVal.Value;
            else if (prevVal.IsSome)
                target.ValueChanged = null;
            // F# unit is represented as null in .NET, so null is the Unit result the FSharpFunc
            // wrapper expects.
            return null;
        }

        /// <summary>
        /// Delegates the whole call to the Label implementation, since this view adds no attached
        /// property of its own.
        /// </summary>
        private static Unit UpdateAttachedProperties(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
        {
            ViewBuilders.UpdateLabelAttachedProperties(key, prev, curr, target);
            return null;
        }

        /// <summary>
        /// Relies on F# None being null, so each non-null argument counts as one attribute. Every
        /// FSharpOption is a reference type, so packing the options into the object array involves
        /// no boxing.
        /// </summary>
        private static int CountSome(params object[] options)
        {
            var count = 0;
            foreach (var option in options)
            {
                // An explicitly supplied Some value counts even when its content is null or a
                // default value, because the check is on the option, not its content.
                if (option != null)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Does nothing for an omitted argument and stores x for Some(x). So Some(null) for a
        /// reference type still adds an entry with a null value, which differs from leaving the
        /// argument out.
        /// </summary>
        private static void AddIfSome<T>(AttributesBuilder attribBuilder, AttributeKey<T> attribKey, FSharpOption<T> option)
        {
            if (option != null)
                attribBuilder.Add(attribKey, option.Value);
        }

        /// <summary>
        /// ArrayModule.OfList copies the F# list into a new array, so the attribute holds its own
        /// snapshot. An empty list still adds an entry holding an empty array rather than no entry,
        /// which differs from omitting the argument.
        /// </summary>
        private static void AddListIfSome<T>(AttributesBuilder attribBuilder, AttributeKey<T[]> attribKey, FSharpOption<FSharpList<T>> option)
        {
            if (option != null)
                attribBuilder.Add(attribKey, ArrayModule.OfList(option.Value));
        }
    }
}
