/*
 * Describes a GifImage control as a Fabulous view element that the framework can later create and
 * update. The GifImage method turns its optional F# arguments into an attribute set. It first
 * counts the supplied arguments to size an AttributesBuilder, then adds each value under its
 * attribute key. It passes ViewElement.Create three delegates: a factory that constructs the
 * control, an update callback, and an attached-property updater. The update callback applies the
 * common view attributes and then compares the old and new source strings. The GifImageSource key
 * is shared: the builder writes the source under it and the update callback reads it back from
 * both the previous and current elements, so the two must use the same key.
 */
using System;
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.Messenger.GifImage
{
    [AutoOpen]
    public static class GifImageExtensions
    {
        /// <summary>
        /// Exposes the source attribute key defined in ViewAttributeKeys. Both the Add call in
        /// GifImage and the TryGetAttributeKeyed calls in the update callback go through this
        /// property, so changing it moves both sides together.
        /// </summary>
        public static AttributeKey<string> GifImageSource => ViewAttributeKeys.GifImageSourceKey;

        /// <summary>
        /// Every parameter is an F# option, and a null reference is F#'s None, meaning the caller
        /// did not supply it. OptionalArgument lets F# callers pass only the named arguments they
        /// need. The result is only a description of the control; the real GifImage is constructed
        /// later through the factory delegate given to ViewElement.Create.
        /// </summary>
        public static ViewElement GifImage(
            [OptionalArgument] FSharpOption<string> source,
            [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions,
            [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions,
            [OptionalArgument] FSharpOption<Thickness> margin,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument] FSharpOption<Color> backgroundColor,
            [OptionalArgument] FSharpOption<FlowDirection> flowDirection,
            [OptionalArgument] FSharpOption<double> height,
            [OptionalArgument] FSharpOption<bool> inputTransparent,
            [OptionalArgument] FSharpOption<bool> isEnabled,
            [OptionalArgument] FSharpOption<bool> isTabStop,
            [OptionalArgument] FSharpOption<bool> isVisible,
            [OptionalArgument] FSharpOption<double> minimumHeight,
            [OptionalArgument] FSharpOption<double> minimumWidth,
            [OptionalArgument] FSharpOption<double> opacity,
            [OptionalArgument] FSharpOption<FSharpList<Tuple<string, object>>> resources,
            [OptionalArgument] FSharpOption<double> rotation,
            [OptionalArgument] FSharpOption<double> rotationX,
            [OptionalArgument] FSharpOption<double> rotationY,
            [OptionalArgument] FSharpOption<double> scale,
            [OptionalArgument] FSharpOption<double> scaleX,
            [OptionalArgument] FSharpOption<double> scaleY,
            [OptionalArgument] FSharpOption<int> tabIndex,
            [OptionalArgument] FSharpOption<double> translationX,
            [OptionalArgument] FSharpOption<double> translationY,
            [OptionalArgument] FSharpOption<IVisual> visual,
            [OptionalArgument] FSharpOption<double> width,
            [OptionalArgument] FSharpOption<FSharpList<Style>> styles,
            [OptionalArgument] FSharpOption<FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused,
            [OptionalArgument] FSharpOption<Style> style,
            [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses,
            [OptionalArgument] FSharpOption<string> classId,
            [OptionalArgument] FSharpOption<string> styleId,
            [OptionalArgument] FSharpOption<string> automationId,
            [OptionalArgument] FSharpOption<FSharpFunc<object, Unit>> created,
            [OptionalArgument] FSharpOption<ViewRef> @ref,
            [OptionalArgument] FSharpOption<object> tag)
        {
            // Counts the supplied arguments so the builder can be sized to exactly the attributes
            // that will be added. For example, passing only source and margin gives 1 + 1 = 2.
            // This sum and the Add blocks below must list the same parameters, so a new parameter
            // needs both a term here and an Add block.
            int attribCount =
                (source != null ? 1 : 0) +
                (gestureRecognizers != null ? 1 : 0) +
                (horizontalOptions != null ? 1 : 0) +
                (margin != null ? 1 : 0) +
                (verticalOptions != null ? 1 : 0) +
                (anchorX != null ? 1 : 0) +
                (anchorY != null ? 1 : 0) +
                (backgroundColor != null ? 1 : 0) +
                (flowDirection != null ? 1 : 0) +
                (height != null ? 1 : 0) +
                (inputTransparent != null ? 1 : 0) +
                (isEnabled != null ? 1 : 0) +
                (isTabStop != null ? 1 : 0) +
                (isVisible != null ? 1 : 0) +
                (minimumHeight != null ? 1 : 0) +
                (minimumWidth != null ? 1 : 0) +
                (opacity != null ? 1 : 0) +
                (resources != null ? 1 : 0) +
                (rotation != null ? 1 : 0) +
                (rotationX != null ? 1 : 0) +
                (rotationY != null ? 1 : 0) +
                (scale != null ? 1 : 0) +
                (scaleX != null ? 1 : 0) +
                (scaleY != null ? 1 : 0) +
                (styles != null ? 1 : 0) +
                (styleSheets != null ? 1 : 0) +
                (tabIndex != null ? 1 : 0) +
                (translationX != null ? 1 : 0) +
                (translationY != null ? 1 : 0) +
                (visual != null ? 1 : 0) +
                (width != null ? 1 : 0) +
                (focused != null ? 1 : 0) +
                (unfocused != null ? 1 : 0) +
                (style != null ? 1 : 0) +
                (styleClasses != null ? 1 : 0) +
                (automationId != null ? 1 : 0) +
                (classId != null ? 1 : 0) +
                (effects != null ? 1 : 0) +
                (styleId != null ? 1 : 0) +
                (@ref != null ? 1 : 0) +
                (tag != null ? 1 : 0) +
                (created != null ? 1 : 0);

            // Capacity comes from attribCount; each non-null option below adds exactly one entry.
            var attribs = new AttributesBuilder(attribCount);
            // The parameter is written @ref because ref is a C# keyword; the value is stored under
            // ViewElement's own reference key, not a view attribute key.
            if (@ref != null)
            {
                var value = @ref.Value;
                attribs.Add(ViewElement.RefAttribKey, value);
            }
            if (tag != null)
            {
                var value = tag.Value;
                attribs.Add(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, value);
            }
            // The created callback is stored as-is under ViewElement.CreatedAttribKey; nothing in
            // this file invokes it.
            if (created != null)
            {
                var value = created.Value;
                attribs.Add(ViewElement.CreatedAttribKey, value);
            }
            if (automationId != null)
            {
                var value = automationId.Value;
                attribs.Add(ViewAttributes.AutomationIdAttribKey, value);
            }
            if (classId != null)
            {
                var value = classId.Value;
                attribs.Add(ViewAttributes.ClassIdAttribKey, value);
            }
            // The F# list is converted to an array with ArrayModule.OfList before storing. The
            // same conversion is used for styleClasses, resources, styles, styleSheets and
            // gestureRecognizers, so list-typed attributes are always stored as arrays.
            if (effects != null)
            {
                var value = effects.Value;
                attribs.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(value));
            }
            if (styleId != null)
            {
                var value = styleId.Value;
                attribs.Add(ViewAttributes.StyleIdAttribKey, value);
            }
            if (style != null)
            {
                var value = style.Value;
                attribs.Add(ViewAttributes.StyleAttribKey, value);
            }
            if (styleClasses != null)
            {
                var value = styleClasses.Value;
                attribs.Add(ViewAttributes.StyleClassAttribKey, ArrayModule.OfList(value));
            }
            if (anchorX != null)
            {
                var value = anchorX.Value;
                attribs.Add(ViewAttributes.AnchorXAttribKey, value);
            }
            if (anchorY != null)
            {
                var value = anchorY.Value;
                attribs.Add(ViewAttributes.AnchorYAttribKey, value);
            }
            if (backgroundColor != null)
            {
                var value = backgroundColor.Value;
                attribs.Add(ViewAttributes.BackgroundColorAttribKey, value);
            }
            if (flowDirection != null)
            {
                var value = flowDirection.Value;
                attribs.Add(ViewAttributes.FlowDirectionAttribKey, value);
            }
            // The height argument is stored under the HeightRequest key, not a plain height key.
            // Likewise width goes to WidthRequest, and the minimum sizes go to the
            // MinimumHeightRequest and MinimumWidthRequest keys.
            if (height != null)
            {
                var value = height.Value;
                attribs.Add(ViewAttributes.HeightRequestAttribKey, value);
            }
            if (inputTransparent != null)
            {
                var value = inputTransparent.Value;
                attribs.Add(ViewAttributes.InputTransparentAttribKey, value);
            }
            if (isEnabled != null)
            {
                var value = isEnabled.Value;
                attribs.Add(ViewAttributes.IsEnabledAttribKey, value);
            }
            if (isTabStop != null)
            {
                var value = isTabStop.Value;
                attribs.Add(ViewAttributes.IsTabStopAttribKey, value);
            }
            if (isVisible != null)
            {
                var value = isVisible.Value;
                attribs.Add(ViewAttributes.IsVisibleAttribKey, value);
            }
            if (minimumHeight != null)
            {
                var value = minimumHeight.Value;
                attribs.Add(ViewAttributes.MinimumHeightRequestAttribKey, value);
            }
            if (minimumWidth != null)
            {
                var value = minimumWidth.Value;
                attribs.Add(ViewAttributes.MinimumWidthRequestAttribKey, value);
            }
            if (opacity != null)
            {
                var value = opacity.Value;
                attribs.Add(ViewAttributes.OpacityAttribKey, value);
            }
            // Each resource is a name/object tuple; the list is converted to an array before
            // storing, as with effects.
            if (resources != null)
            {
                var value = resources.Value;
                attribs.Add(ViewAttributes.ResourcesAttribKey, ArrayModule.OfList(value));
            }
            if (rotation != null)
            {
                var value = rotation.Value;
                attribs.Add(ViewAttributes.RotationAttribKey, value);
            }
            if (rotationX != null)
            {
                var value = rotationX.Value;
                attribs.Add(ViewAttributes.RotationXAttribKey, value);
            }
            if (rotationY != null)
            {
                var value = rotationY.Value;
                attribs.Add(ViewAttributes.RotationYAttribKey, value);
            }
            if (scale != null)
            {
                var value = scale.Value;
                attribs.Add(ViewAttributes.ScaleAttribKey, value);
            }
            if (scaleX != null)
            {
                var value = scaleX.Value;
                attribs.Add(ViewAttributes.ScaleXAttribKey, value);
            }
            if (scaleY != null)
            {
                var value = scaleY.Value;
                attribs.Add(ViewAttributes.ScaleYAttribKey, value);
            }
            if (styles != null)
            {
                var value = styles.Value;
                attribs.Add(ViewAttributes.StylesAttribKey, ArrayModule.OfList(value));
            }
            if (styleSheets != null)
            {
                var value = styleSheets.Value;
                attribs.Add(ViewAttributes.StyleSheetsAttribKey, ArrayModule.OfList(value));
            }
            if (tabIndex != null)
            {
                var value = tabIndex.Value;
                attribs.Add(ViewAttributes.TabIndexAttribKey, value);
            }
            if (translationX != null)
            {
                var value = translationX.Value;
                attribs.Add(ViewAttributes.TranslationXAttribKey, value);
            }
            if (translationY != null)
            {
                var value = translationY.Value;
                attribs.Add(ViewAttributes.TranslationYAttribKey, value);
            }
            if (visual != null)
            {
                var value = visual.Value;
                attribs.Add(ViewAttributes.VisualAttribKey, value);
            }
            if (width != null)
            {
                var value = width.Value;
                attribs.Add(ViewAttributes.WidthRequestAttribKey, value);
            }
            // The F# function is wrapped in a .NET EventHandler that ignores the sender and passes
            // only the FocusEventArgs. A new delegate is created on each call to GifImage.
            if (focused != null)
            {
                var value = focused.Value;
                attribs.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>((_sender, _args) => value.Invoke(_args)));
            }
            // Same wrapping as focused, stored under the Unfocused event key.
            if (unfocused != null)
            {
                var value = unfocused.Value;
                attribs.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>((_sender, _args) => value.Invoke(_args)));
            }
            if (gestureRecognizers != null)
            {
                var value = gestureRecognizers.Value;
                attribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(value));
            }
            if (horizontalOptions != null)
            {
                var value = horizontalOptions.Value;
                attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, value);
            }
            if (margin != null)
            {
                var value = margin.Value;
                attribs.Add(ViewAttributes.MarginAttribKey, value);
            }
            if (verticalOptions != null)
            {
                var value = verticalOptions.Value;
                attribs.Add(ViewAttributes.VerticalOptionsAttribKey, value);
            }
            // The source string goes under GifImageSource. The update callback below reads it from
            // there, which is how it reaches the control's Source property.
            if (source != null)
            {
                var attr = source.Value;
                attribs.Add(GifImageSource, attr);
            }

            // The first type argument fixes the control type for this element. The three delegates
            // are the factory, the update step for a new or changed element, and the updater for
            // attached properties identified by an integer key.
            return ViewElement.Create<global::Messenger.Xamarin.GifImage.GifImage>(
                FuncConvert.FromFunc<Unit, global::Messenger.Xamarin.GifImage.GifImage>(_ => new global::Messenger.Xamarin.GifImage.GifImage()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.GifImage.GifImage>((prev, curr, target) =>
                {
                    // The shared builder applies the common view attributes (layout, visibility,
                    // styles, events and so on) first. The code after it handles only the
                    // attribute specific to this control.
                    ViewBuilders.UpdateView(prev, curr, target);
                    // prev is ValueNone when there is no earlier element, such as on first render.
                    // In that case previousValue is ValueNone, and any current source counts as
                    // new.
                    var previousValue = prev.IsSome
                        ? prev.Value.TryGetAttributeKeyed<string>(GifImageSource)
                        : FSharpValueOption<string>.ValueNone;
                    var currentValue = curr.TryGetAttributeKeyed<string>(GifImageSource);
                    // If both elements carry the same source string, the method returns early and
                    // Source is not reassigned. string.Equals here compares ordinally. If either
                    // side lacks a source, the method goes on to the branches below.
                    if (previousValue.IsSome && currentValue.IsSome && string.Equals(previousValue.Value, currentValue.Value))
                    {
                        return;
                    }
                    // If a source is present and differs from the previous one, or there was none
                    // before, it is assigned. For example, "a.gif" changing to "b.gif" sets Source
                    // to "b.gif", and a first render with "a.gif" sets "a.gif".
                    if (currentValue.IsSome)
                    {
                        target.Source = currentValue.Value;
                    }
                    else if (previousValue.IsSome)
                    {
                        // Reached only when the previous element had a source and the current one
                        // has none, so removing the argument clears the control. When neither
                        // element has a source, Source is left untouched.
                        target.Source = null;
                    }
                }),
                FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>((key, prev, curr, target) =>
                    ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target)),
                attribs);
        }
    }
}
