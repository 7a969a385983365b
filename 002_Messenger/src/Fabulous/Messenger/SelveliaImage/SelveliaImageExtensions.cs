/*
 * Builds a Fabulous virtual view element for the custom image control from optional F# arguments,
 * and supplies the callbacks that create and patch the real control. CreateImage counts the
 * supplied options, fills an AttributesBuilder of that size, then hands it to ViewElement.Create
 * with three closures. ImageControlFactory makes a fresh control, SourceUpdater applies the common
 * view attributes and then reconciles the image source between the previous and current element,
 * and AttachedPropertiesUpdater forwards attached-property updates. Writer and reader share the
 * source attribute through SelveliaImageSource, so both sides always use the same key.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using ImageControl = Messenger.Xamarin.SelveliaImage.SelveliaImage;
using View = Xamarin.Forms.View;

namespace Fabulous.Messenger.SelveliaImage
{
    /// <summary>
    /// Static holder for the image builder and its closure classes; the closures are internal, so
    /// they are only reached through the element that CreateImage returns.
    /// </summary>
    [AutoOpen]
    public static class SelveliaImageExtensions
    {
        /// <summary>
        /// Both CreateImage (when storing) and SourceUpdater (when reading) go through this
        /// property, so the source string is written and read under the same key; the key object
        /// itself is defined in the app's layout code.
        /// </summary>
        public static AttributeKey<string> SelveliaImageSource => global::App.Layout.ImageSourceKeys.ImageSource;

        /// <summary>
        /// Each parameter is an F# option, and an omitted argument arrives as null (None), so only
        /// the options the caller passed become attributes; every stored value is unwrapped from
        /// its option first.
        /// </summary>
        public static ViewElement CreateImage(
            [OptionalArgument] FSharpOption<string> source,
            [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions,
            [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions,
            [OptionalArgument] FSharpOption<Thickness> margin,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
            [OptionalArgument] FSharpOption<Color> backgroundColor,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument] FSharpOption<FlowDirection> flowDirection,
            [OptionalArgument] FSharpOption<double> height,
            [OptionalArgument] FSharpOption<bool> inputTransparent,
            [OptionalArgument] FSharpOption<bool> isEnabled,
            [OptionalArgument] FSharpOption<bool> isTabStop,
            [OptionalArgument] FSharpOption<bool> isVisible,
            [OptionalArgument] FSharpOption<double> minimumHeight,
            [OptionalArgument] FSharpOption<double> minimumWidth,
            [OptionalArgument] FSharpOption<double> opacity,
            [OptionalArgument] FSharpOption<FSharpList<System.Tuple<string, object>>> resources,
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
            [OptionalArgument] FSharpOption<FSharpList<StyleSheet>> styleSheets,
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
            // Sizes the builder to the number of options actually supplied, one term per
            // parameter; for example, passing only source and margin gives 2. A new option needs a
            // term here as well as its Add below, so that the two stay in step.
            int attribCount = (source != null ? 1 : 0) + (gestureRecognizers != null ? 1 : 0) + (horizontalOptions != null ? 1 : 0) + (margin != null ? 1 : 0) + (verticalOptions != null ? 1 : 0) + (anchorX != null ? 1 : 0) + (anchorY != null ? 1 : 0) + (backgroundColor != null ? 1 : 0) + (flowDirection != null ? 1 : 0) + (height != null ? 1 : 0) + (inputTransparent != null ? 1 : 0) + (isEnabled != null ? 1 : 0) + (isTabStop != null ? 1 : 0) + (isVisible != null ? 1 : 0) + (minimumHeight != null ? 1 : 0) + (minimumWidth != null ? 1 : 0) + (opacity != null ? 1 : 0) + (resources != null ? 1 : 0) + (rotation != null ? 1 : 0) + (rotationX != null ? 1 : 0) + (rotationY != null ? 1 : 0) + (scale != null ? 1 : 0) + (scaleX != null ? 1 : 0) + (scaleY != null ? 1 : 0) + (styles != null ? 1 : 0) + (styleSheets != null ? 1 : 0) + (tabIndex != null ? 1 : 0) + (translationX != null ? 1 : 0) + (translationY != null ? 1 : 0) + (visual != null ? 1 : 0) + (width != null ? 1 : 0) + (focused != null ? 1 : 0) + (unfocused != null ? 1 : 0) + (style != null ? 1 : 0) + (styleClasses != null ? 1 : 0) + (automationId != null ? 1 : 0) + (classId != null ? 1 : 0) + (effects != null ? 1 : 0) + (styleId != null ? 1 : 0) + (@ref != null ? 1 : 0) + (tag != null ? 1 : 0) + (created != null ? 1 : 0);
            // The builder is filled in place by the Add calls below and then passed whole to
            // ViewElement.Create.
            var attribBuilder = new AttributesBuilder(attribCount);
            // The ref, tag and created options use keys from ViewElement and the XamarinForms view
            // extensions, while the other view options use keys from ViewAttributes.
            if (@ref != null) attribBuilder.Add(ViewElement.RefAttribKey, @ref.Value);
            if (tag != null) attribBuilder.Add(global::Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tag.Value);
            if (created != null) attribBuilder.Add(ViewElement.CreatedAttribKey, created.Value);
            if (automationId != null) attribBuilder.Add(ViewAttributes.AutomationIdAttribKey, automationId.Value);
            if (classId != null) attribBuilder.Add(ViewAttributes.ClassIdAttribKey, classId.Value);
            // F# lists are turned into arrays before they are stored; styleClasses, resources,
            // styles, styleSheets and gestureRecognizers go through the same conversion.
            if (effects != null) attribBuilder.Add(ViewAttributes.EffectsAttribKey, ListModule.ToArray(effects.Value));
            if (styleId != null) attribBuilder.Add(ViewAttributes.StyleIdAttribKey, styleId.Value);
            if (style != null) attribBuilder.Add(ViewAttributes.StyleAttribKey, style.Value);
            if (styleClasses != null) attribBuilder.Add(ViewAttributes.StyleClassAttribKey, ListModule.ToArray(styleClasses.Value));
            if (anchorX != null) attribBuilder.Add(ViewAttributes.AnchorXAttribKey, anchorX.Value);
            if (anchorY != null) attribBuilder.Add(ViewAttributes.AnchorYAttribKey, anchorY.Value);
            if (backgroundColor != null) attribBuilder.Add(ViewAttributes.BackgroundColorAttribKey, backgroundColor.Value);
            if (flowDirection != null) attribBuilder.Add(ViewAttributes.FlowDirectionAttribKey, flowDirection.Value);
            // The height and width options map to the request attributes (HeightRequest,
            // WidthRequest), so they express a requested size, not a final measured one.
            if (height != null) attribBuilder.Add(ViewAttributes.HeightRequestAttribKey, height.Value);
            if (inputTransparent != null) attribBuilder.Add(ViewAttributes.InputTransparentAttribKey, inputTransparent.Value);
            if (isEnabled != null) attribBuilder.Add(ViewAttributes.IsEnabledAttribKey, isEnabled.Value);
            if (isTabStop != null) attribBuilder.Add(ViewAttributes.IsTabStopAttribKey, isTabStop.Value);
            if (isVisible != null) attribBuilder.Add(ViewAttributes.IsVisibleAttribKey, isVisible.Value);
            if (minimumHeight != null) attribBuilder.Add(ViewAttributes.MinimumHeightRequestAttribKey, minimumHeight.Value);
            if (minimumWidth != null) attribBuilder.Add(ViewAttributes.MinimumWidthRequestAttribKey, minimumWidth.Value);
            if (opacity != null) attribBuilder.Add(ViewAttributes.OpacityAttribKey, opacity.Value);
            if (resources != null) attribBuilder.Add(ViewAttributes.ResourcesAttribKey, ListModule.ToArray(resources.Value));
            if (rotation != null) attribBuilder.Add(ViewAttributes.RotationAttribKey, rotation.Value);
            if (rotationX != null) attribBuilder.Add(ViewAttributes.RotationXAttribKey, rotationX.Value);
            if (rotationY != null) attribBuilder.Add(ViewAttributes.RotationYAttribKey, rotationY.Value);
            if (scale != null) attribBuilder.Add(ViewAttributes.ScaleAttribKey, scale.Value);
            if (scaleX != null) attribBuilder.Add(ViewAttributes.ScaleXAttribKey, scaleX.Value);
            if (scaleY != null) attribBuilder.Add(ViewAttributes.ScaleYAttribKey, scaleY.Value);
            if (styles != null) attribBuilder.Add(ViewAttributes.StylesAttribKey, ListModule.ToArray(styles.Value));
            if (styleSheets != null) attribBuilder.Add(ViewAttributes.StyleSheetsAttribKey, ListModule.ToArray(styleSheets.Value));
            if (tabIndex != null) attribBuilder.Add(ViewAttributes.TabIndexAttribKey, tabIndex.Value);
            if (translationX != null) attribBuilder.Add(ViewAttributes.TranslationXAttribKey, translationX.Value);
            if (translationY != null) attribBuilder.Add(ViewAttributes.TranslationYAttribKey, translationY.Value);
            if (visual != null) attribBuilder.Add(ViewAttributes.VisualAttribKey, visual.Value);
            if (width != null) attribBuilder.Add(ViewAttributes.WidthRequestAttribKey, width.Value);
            // The F# callback is wrapped in a .NET EventHandler that drops the sender and passes
            // only the event args; unfocused below is wrapped the same way.
            if (focused != null) attribBuilder.Add(ViewAttributes.VisualElementFocusedAttribKey, new System.EventHandler<FocusEventArgs>((_sender, _args) => focused.Value.Invoke(_args)));
            if (unfocused != null) attribBuilder.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new System.EventHandler<FocusEventArgs>((_sender, _args) => unfocused.Value.Invoke(_args)));
            if (gestureRecognizers != null) attribBuilder.Add(ViewAttributes.GestureRecognizersAttribKey, ListModule.ToArray(gestureRecognizers.Value));
            if (horizontalOptions != null) attribBuilder.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions.Value);
            if (margin != null) attribBuilder.Add(ViewAttributes.MarginAttribKey, margin.Value);
            if (verticalOptions != null) attribBuilder.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions.Value);

            // The image source string is stored under the custom key, not a ViewAttributes key, so
            // only SourceUpdater acts on it.
            if (source != null) attribBuilder.Add(SelveliaImageSource, source.Value);

            // Create is given the control type plus the factory, the updater and the
            // attached-property updater, which run later when the element is first built or
            // patched.
            return ViewElement.Create<ImageControl>(new ImageControlFactory(), new SourceUpdater(), new AttachedPropertiesUpdater(), attribBuilder);
        }

        /// <summary>
        /// Creation closure passed to ViewElement.Create; it takes F# unit and builds the control.
        /// </summary>
        [System.Serializable]
        internal sealed class ImageControlFactory : FSharpFunc<Unit, ImageControl>
        {
            /// <summary>
            /// The unit argument carries nothing; each call returns a new, unconfigured control,
            /// and its properties are then set by SourceUpdater.
            /// </summary>
            public override ImageControl Invoke(Unit unitVar)
            {
                return new ImageControl();
            }
        }

        [System.Serializable]
        internal sealed class SourceUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ImageControl, Unit>
        {
            /// <summary>
            /// On a first render prev is ValueNone, so every supplied attribute is treated as new;
            /// on later renders prev holds the element the control was last patched from.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ImageControl target)
            {
                // patch the view element
                ViewBuilders.UpdateView(prev, source, (View)target);
                // update properties
                FSharpValueOption<string> prevValue = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(SelveliaImageSource)
                    : FSharpValueOption<string>.ValueNone;
                // A missing previous element and a missing source attribute both read as
                // ValueNone, so the checks below cover first renders and removed sources alike.
                FSharpValueOption<string> currValue = source.TryGetAttributeKeyed(SelveliaImageSource);
                // If the string is unchanged, for example "a.png" before and after, the control is
                // left alone; string.Equals here is ordinal.
                if (prevValue.IsSome && currValue.IsSome && string.Equals(prevValue.Value, currValue.Value))
                {
                    // Returning null is how the F# Unit result is given back from C#.
                    return null;
                }
                // A current value is always assigned when it differs, including the case where
                // there was no previous value at all.
                if (currValue.IsSome)
                {
                    target.Source = currValue.Value;
                }
                else if (prevValue.IsSome)
                {
                    // The source was present before but is now gone, so the control is cleared;
                    // when neither element has a source, nothing is touched.
                    target.Source = null;
                }
                return null;
            }
        }

        /// <summary>
        /// Closure that Fabulous calls for attached properties, keyed by an integer; it adds
        /// nothing for the image and defers entirely to the shared view logic.
        /// </summary>
        [System.Serializable]
        internal sealed class AttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // The key, both elements and the untyped target are passed through unchanged, so
                // any attached property set on this element is handled like one on a plain view.
                ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
                return null;
            }
        }
    }
}
