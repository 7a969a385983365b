/*
 * Builds Fabulous virtual view elements for the animated sticker control and patches real controls
 * from them. CreateAnimatedStickerView turns optional F# arguments into an AttributesBuilder sized
 * to the supplied ones and adds one entry for each. It hands the builder to ViewElement.Create
 * together with a factory that makes a fresh control, an updater that diffs the animation source,
 * and a four-argument updater that does nothing. On an update, SourceUpdater first applies
 * inherited view attributes through UpdateView, then compares the previous and current source
 * under one shared key and writes the bindable property only on a change. The small nested classes
 * adapt F# functions to the delegate and closure shapes these calls expect.
 */
using Fabulous;
using Fabulous.XamarinForms;
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using App.Layout;
using AnimatedStickerControl = Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView;
using AnimatedStickerViewModule = Messenger.Xamarin.AnimatedStickerView.AnimatedStickerViewModule;
using Messenger.Xamarin.LottieView;

namespace Fabulous.Messenger.AnimatedStickerView
{
    /// <summary>
    /// AutoOpen makes F# code that opens the enclosing namespace see these members without naming
    /// the class.
    /// </summary>
    [AutoOpen]
    public static class AnimatedStickerViewExtensions
    {
        /// <summary>
        /// This is the single key under which the animation source is written while building
        /// (SourceAttributeSetter) and read back while updating (SourceUpdater). Both sides go
        /// through this property, so the diff finds the value the builder stored.
        /// </summary>
        public static AttributeKey<LottieViewSource> AnimatedStickerViewSourceKey
        {
            get { return AnimatedStickerKeys.SourceKey; }
        }

        /// <summary>
        /// Fills the four-argument updater slot of ViewElement.Create. The returned NoOpUpdater
        /// ignores its int, previous element, current element and target, so that stage of an
        /// update leaves the control unchanged.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TTarget, Unit>>>> CreateUpdater<TTarget>()
        {
            return new NoOpUpdater<TTarget>();
        }

        /// <summary>
        /// Describes a control rather than creating one. An argument left at its default null is F#
        /// None and produces no attribute, so the element carries only what the caller set. The
        /// factory and updaters passed to ViewElement.Create at the end are what later build and
        /// patch the real control.
        /// </summary>
        public static ViewElement CreateAnimatedStickerView<TNavBarIsVisible, TSearchHandler, TTabBarBackgroundColor>(
            FSharpOption<LottieViewSource> animationSource = null,
            FSharpOption<string> key = null,
            FSharpOption<FSharpList<ViewElement>> gestureRecognizers = null,
            FSharpOption<LayoutOptions> horizontalOptions = null,
            FSharpOption<Thickness> margin = null,
            FSharpOption<LayoutOptions> verticalOptions = null,
            FSharpOption<double> anchorX = null,
            FSharpOption<double> anchorY = null,
            FSharpOption<Color> backgroundColor = null,
            FSharpOption<FSharpList<ViewElement>> behaviors = null,
            FSharpOption<FlowDirection> flowDirection = null,
            FSharpOption<double> height = null,
            FSharpOption<bool> inputTransparent = null,
            FSharpOption<bool> isEnabled = null,
            FSharpOption<bool> isTabStop = null,
            FSharpOption<bool> isVisible = null,
            FSharpOption<double> minimumHeight = null,
            FSharpOption<double> minimumWidth = null,
            FSharpOption<double> opacity = null,
            FSharpOption<FSharpList<Tuple<string, object>>> resources = null,
            FSharpOption<double> rotation = null,
            FSharpOption<double> rotationX = null,
            FSharpOption<double> rotationY = null,
            FSharpOption<double> scale = null,
            FSharpOption<double> scaleX = null,
            FSharpOption<double> scaleY = null,
            FSharpOption<FSharpList<Style>> styles = null,
            FSharpOption<FSharpList<StyleSheet>> styleSheets = null,
            FSharpOption<int> tabIndex = null,
            FSharpOption<double> translationX = null,
            FSharpOption<double> translationY = null,
            FSharpOption<IVisual> visual = null,
            FSharpOption<double> width = null,
            FSharpOption<Style> style = null,
            FSharpOption<FSharpList<string>> styleClasses = null,
            FSharpOption<ViewElement> shellBackButtonBehavior = null,
            FSharpOption<Color> shellBackgroundColor = null,
            FSharpOption<Color> shellDisabledColor = null,
            FSharpOption<Color> shellForegroundColor = null,
            FSharpOption<FlyoutBehavior> shellFlyoutBehavior = null,
            FSharpOption<TNavBarIsVisible> shellNavBarIsVisible = null,
            FSharpOption<TSearchHandler> shellSearchHandler = null,
            FSharpOption<TTabBarBackgroundColor> shellTabBarBackgroundColor = null,
            FSharpOption<Color> shellTabBarDisabledColor = null,
            FSharpOption<Color> shellTabBarForegroundColor = null,
            FSharpOption<bool> shellTabBarIsVisible = null,
            FSharpOption<Color> shellTabBarTitleColor = null,
            FSharpOption<Color> shellTabBarUnselectedColor = null,
            FSharpOption<Color> shellTitleColor = null,
            FSharpOption<ViewElement> shellTitleView = null,
            FSharpOption<Color> shellUnselectedColor = null,
            FSharpOption<string> automationId = null,
            FSharpOption<string> classId = null,
            FSharpOption<FSharpList<ViewElement>> effects = null,
            FSharpOption<ViewElement> menu = null,
            FSharpOption<ViewRef<AnimatedStickerControl>> @ref = null,
            FSharpOption<string> styleId = null,
            FSharpOption<object> tag = null,
            FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused = null,
            FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused = null,
            FSharpOption<FSharpFunc<object, Unit>> created = null)
        {
            // animationSource is counted here on its own because it is added last through
            // SourceAttributeSetter, not in the chain of if-blocks below.
            var attribCount = 0;
            if ((animationSource != null)) { attribCount = attribCount + 1; }
            // The sum adds one for each non-null option, and each term matches one Add block
            // below, so a parameter added or removed must change both places together. Example:
            // with animationSource, key and width given, attribCount is 1, and the key and width
            // terms add 1 each, so the builder is sized for 3 entries.
            var attribs = new AttributesBuilder(attribCount + ((@ref != null) ? 1 : 0) + ((key != null) ? 1 : 0) + ((tag != null) ? 1 : 0) + ((created != null) ? 1 : 0) + ((automationId != null) ? 1 : 0) + ((classId != null) ? 1 : 0) + ((effects != null) ? 1 : 0) + ((menu != null) ? 1 : 0) + ((styleId != null) ? 1 : 0) + ((gestureRecognizers != null) ? 1 : 0) + ((horizontalOptions != null) ? 1 : 0) + ((margin != null) ? 1 : 0) + ((verticalOptions != null) ? 1 : 0) + ((anchorX != null) ? 1 : 0) + ((anchorY != null) ? 1 : 0) + ((backgroundColor != null) ? 1 : 0) + ((behaviors != null) ? 1 : 0) + ((flowDirection != null) ? 1 : 0) + ((height != null) ? 1 : 0) + ((inputTransparent != null) ? 1 : 0) + ((isEnabled != null) ? 1 : 0) + ((isTabStop != null) ? 1 : 0) + ((isVisible != null) ? 1 : 0) + ((minimumHeight != null) ? 1 : 0) + ((minimumWidth != null) ? 1 : 0) + ((opacity != null) ? 1 : 0) + ((resources != null) ? 1 : 0) + ((rotation != null) ? 1 : 0) + ((rotationX != null) ? 1 : 0) + ((rotationY != null) ? 1 : 0) + ((scale != null) ? 1 : 0) + ((scaleX != null) ? 1 : 0) + ((scaleY != null) ? 1 : 0) + ((styles != null) ? 1 : 0) + ((styleSheets != null) ? 1 : 0) + ((tabIndex != null) ? 1 : 0) + ((translationX != null) ? 1 : 0) + ((translationY != null) ? 1 : 0) + ((visual != null) ? 1 : 0) + ((width != null) ? 1 : 0) + ((focused != null) ? 1 : 0) + ((unfocused != null) ? 1 : 0) + ((style != null) ? 1 : 0) + ((styleClasses != null) ? 1 : 0) + ((shellBackButtonBehavior != null) ? 1 : 0) + ((shellBackgroundColor != null) ? 1 : 0) + ((shellDisabledColor != null) ? 1 : 0) + ((shellForegroundColor != null) ? 1 : 0) + ((shellFlyoutBehavior != null) ? 1 : 0) + ((shellTabBarDisabledColor != null) ? 1 : 0) + ((shellTabBarForegroundColor != null) ? 1 : 0) + ((shellTabBarIsVisible != null) ? 1 : 0) + ((shellTabBarTitleColor != null) ? 1 : 0) + ((shellTabBarUnselectedColor != null) ? 1 : 0) + ((shellTitleColor != null) ? 1 : 0) + ((shellTitleView != null) ? 1 : 0) + ((shellUnselectedColor != null) ? 1 : 0));
            if ((@ref != null))
            {
                var arg = @ref.Value;
                // Stores the ref's Unbox value under RefAttribKey rather than the typed ViewRef
                // wrapper.
                attribs.Add(ViewElement.RefAttribKey, arg.Unbox);
            }
            if ((key != null))
            {
                var arg = key.Value;
                attribs.Add(ViewElement.KeyAttribKey, arg);
            }
            if ((tag != null))
            {
                var arg = tag.Value;
                // global:: starts the lookup at the root namespace, so the name cannot bind to
                // anything under the enclosing Fabulous.Messenger namespaces.
                attribs.Add(global::Fabulous.XamarinForms.ViewExtensions.TagAttribKey, arg);
            }
            if ((created != null))
            {
                var arg = created.Value;
                // The created callback is stored as the F# function itself, with no delegate
                // wrapping, unlike focused and unfocused below.
                attribs.Add(ViewElement.CreatedAttribKey, arg);
            }
            if ((automationId != null))
            {
                var arg = automationId.Value;
                attribs.Add(ViewAttributes.AutomationIdAttribKey, arg);
            }
            if ((classId != null))
            {
                var arg = classId.Value;
                attribs.Add(ViewAttributes.ClassIdAttribKey, arg);
            }
            if ((effects != null))
            {
                var arg = effects.Value;
                // F# lists are turned into arrays with ArrayModule.OfList before storing. The same
                // conversion is applied to styleClasses, behaviors, resources, styles, styleSheets
                // and gestureRecognizers. An empty list still yields an attribute, holding an
                // empty array, because only None is skipped.
                attribs.Add(ViewAttributes.EffectsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(arg));
            }
            if ((menu != null))
            {
                var arg = menu.Value;
                attribs.Add(ViewAttributes.MenuAttribKey, arg);
            }
            if ((styleId != null))
            {
                var arg = styleId.Value;
                attribs.Add(ViewAttributes.StyleIdAttribKey, arg);
            }
            if ((style != null))
            {
                var arg1 = style.Value;
                attribs.Add(ViewAttributes.StyleAttribKey, arg1);
            }
            if ((styleClasses != null))
            {
                var arg = styleClasses.Value;
                attribs.Add(ViewAttributes.StyleClassAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(arg));
            }
            if ((shellBackButtonBehavior != null))
            {
                var arg = shellBackButtonBehavior.Value;
                // The shell options store their plain values under the shell attribute keys.
                // shellBackButtonBehavior and shellTitleView hold ViewElements, not built
                // controls.
                attribs.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, arg);
            }
            if ((shellBackgroundColor != null))
            {
                var arg = shellBackgroundColor.Value;
                attribs.Add(ViewAttributes.ShellBackgroundColorAttribKey, arg);
            }
            if ((shellDisabledColor != null))
            {
                var arg = shellDisabledColor.Value;
                attribs.Add(ViewAttributes.ShellDisabledColorAttribKey, arg);
            }
            if ((shellForegroundColor != null))
            {
                var arg = shellForegroundColor.Value;
                attribs.Add(ViewAttributes.ShellForegroundColorAttribKey, arg);
            }
            if ((shellFlyoutBehavior != null))
            {
                var arg = shellFlyoutBehavior.Value;
                attribs.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, arg);
            }
            if ((shellTabBarDisabledColor != null))
            {
                var arg = shellTabBarDisabledColor.Value;
                attribs.Add(ViewAttributes.ShellTabBarDisabledColorAttribKey, arg);
            }
            if ((shellTabBarForegroundColor != null))
            {
                var arg = shellTabBarForegroundColor.Value;
                attribs.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, arg);
            }
            if ((shellTabBarIsVisible != null))
            {
                var arg = shellTabBarIsVisible.Value;
                attribs.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, arg);
            }
            if ((shellTabBarTitleColor != null))
            {
                var arg = shellTabBarTitleColor.Value;
                attribs.Add(ViewAttributes.ShellTabBarTitleColorAttribKey, arg);
            }
            if ((shellTabBarUnselectedColor != null))
            {
                var arg = shellTabBarUnselectedColor.Value;
                attribs.Add(ViewAttributes.ShellTabBarUnselectedColorAttribKey, arg);
            }
            if ((shellTitleColor != null))
            {
                var arg = shellTitleColor.Value;
                attribs.Add(ViewAttributes.ShellTitleColorAttribKey, arg);
            }
            if ((shellTitleView != null))
            {
                var arg = shellTitleView.Value;
                attribs.Add(ViewAttributes.ShellTitleViewAttribKey, arg);
            }
            if ((shellUnselectedColor != null))
            {
                var arg = shellUnselectedColor.Value;
                attribs.Add(ViewAttributes.ShellUnselectedColorAttribKey, arg);
            }
            if ((anchorX != null))
            {
                var arg = anchorX.Value;
                attribs.Add(ViewAttributes.AnchorXAttribKey, arg);
            }
            if ((anchorY != null))
            {
                var arg = anchorY.Value;
                attribs.Add(ViewAttributes.AnchorYAttribKey, arg);
            }
            if ((backgroundColor != null))
            {
                var arg = backgroundColor.Value;
                attribs.Add(ViewAttributes.BackgroundColorAttribKey, arg);
            }
            if ((behaviors != null))
            {
                var arg = behaviors.Value;
                attribs.Add(ViewAttributes.BehaviorsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(arg));
            }
            if ((flowDirection != null))
            {
                var arg = flowDirection.Value;
                attribs.Add(ViewAttributes.FlowDirectionAttribKey, arg);
            }
            if ((height != null))
            {
                var arg = height.Value;
                // height is stored under the HeightRequest key. width, minimumHeight and
                // minimumWidth likewise map to request keys, not to fixed sizes.
                attribs.Add(ViewAttributes.HeightRequestAttribKey, arg);
            }
            if ((inputTransparent != null))
            {
                var arg = inputTransparent.Value;
                attribs.Add(ViewAttributes.InputTransparentAttribKey, arg);
            }
            if ((isEnabled != null))
            {
                var arg = isEnabled.Value;
                attribs.Add(ViewAttributes.IsEnabledAttribKey, arg);
            }
            if ((isTabStop != null))
            {
                var arg = isTabStop.Value;
                attribs.Add(ViewAttributes.IsTabStopAttribKey, arg);
            }
            if ((isVisible != null))
            {
                var arg = isVisible.Value;
                attribs.Add(ViewAttributes.IsVisibleAttribKey, arg);
            }
            if ((minimumHeight != null))
            {
                var arg = minimumHeight.Value;
                attribs.Add(ViewAttributes.MinimumHeightRequestAttribKey, arg);
            }
            if ((minimumWidth != null))
            {
                var arg = minimumWidth.Value;
                attribs.Add(ViewAttributes.MinimumWidthRequestAttribKey, arg);
            }
            if ((opacity != null))
            {
                var arg = opacity.Value;
                attribs.Add(ViewAttributes.OpacityAttribKey, arg);
            }
            if ((resources != null))
            {
                var arg = resources.Value;
                // Each resource is a name and object pair. The list of tuples is converted to an
                // array like the other list-valued options.
                attribs.Add(ViewAttributes.ResourcesAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(arg));
            }
            if ((rotation != null))
            {
                var arg = rotation.Value;
                attribs.Add(ViewAttributes.RotationAttribKey, arg);
            }
            if ((rotationX != null))
            {
                var arg = rotationX.Value;
                attribs.Add(ViewAttributes.RotationXAttribKey, arg);
            }
            if ((rotationY != null))
            {
                var arg = rotationY.Value;
                attribs.Add(ViewAttributes.RotationYAttribKey, arg);
            }
            if ((scale != null))
            {
                var arg = scale.Value;
                attribs.Add(ViewAttributes.ScaleAttribKey, arg);
            }
            if ((scaleX != null))
            {
                var arg = scaleX.Value;
                attribs.Add(ViewAttributes.ScaleXAttribKey, arg);
            }
            if ((scaleY != null))
            {
                var arg = scaleY.Value;
                attribs.Add(ViewAttributes.ScaleYAttribKey, arg);
            }
            if ((styles != null))
            {
                var arg = styles.Value;
                attribs.Add(ViewAttributes.StylesAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(arg));
            }
            if ((styleSheets != null))
            {
                var arg = styleSheets.Value;
                attribs.Add(ViewAttributes.StyleSheetsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(arg));
            }
            if ((tabIndex != null))
            {
                var arg = tabIndex.Value;
                attribs.Add(ViewAttributes.TabIndexAttribKey, arg);
            }
            if ((translationX != null))
            {
                var arg = translationX.Value;
                attribs.Add(ViewAttributes.TranslationXAttribKey, arg);
            }
            if ((translationY != null))
            {
                var arg = translationY.Value;
                attribs.Add(ViewAttributes.TranslationYAttribKey, arg);
            }
            if ((visual != null))
            {
                var arg = visual.Value;
                attribs.Add(ViewAttributes.VisualAttribKey, arg);
            }
            if ((width != null))
            {
                var arg = width.Value;
                attribs.Add(ViewAttributes.WidthRequestAttribKey, arg);
            }
            if ((focused != null))
            {
                var arg = focused.Value;
                // The F# callback is wrapped in a FocusedHandler so that it can be stored as an
                // EventHandler<FocusEventArgs>. Each call to this method creates a new wrapper and
                // delegate.
                attribs.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusedHandler(arg).Invoke));
            }
            if ((unfocused != null))
            {
                var arg = unfocused.Value;
                // Built the same way as focused, but with UnfocusedHandler and the unfocused key.
                attribs.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new UnfocusedHandler(arg).Invoke));
            }
            if ((gestureRecognizers != null))
            {
                var arg = gestureRecognizers.Value;
                attribs.Add(ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(arg));
            }
            if ((horizontalOptions != null))
            {
                var arg = horizontalOptions.Value;
                attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, arg);
            }
            if ((margin != null))
            {
                var arg = margin.Value;
                attribs.Add(ViewAttributes.MarginAttribKey, arg);
            }
            if ((verticalOptions != null))
            {
                var arg = verticalOptions.Value;
                attribs.Add(ViewAttributes.VerticalOptionsAttribKey, arg);
            }
            // OptionModule.Iterate runs the setter only when animationSource is Some, so None adds
            // nothing. The setter holds this same builder, so its Add lands among the entries
            // counted above.
            Microsoft.FSharp.Core.OptionModule.Iterate(new SourceAttributeSetter(attribs), animationSource);
            // The type argument fixes the element's target type to the sticker control.
            // CreateUpdater<object>() instantiates NoOpUpdater<object> for the updater slot.
            return ViewElement.Create<AnimatedStickerControl>(new TargetFactory(), new SourceUpdater(), CreateUpdater<object>(), attribs);
        }

        /// <summary>
        /// Adapts an F# function to the (sender, args) shape of EventHandler&lt;FocusEventArgs&gt;.
        /// Invoke drops the sender and forwards only the event args.
        /// </summary>
        internal sealed class FocusedHandler
        {
            public FSharpFunc<FocusEventArgs, Unit> Handler;

            public FocusedHandler(FSharpFunc<FocusEventArgs, Unit> handler)
            {
                Handler = handler;
            }

            internal void Invoke(object sender, FocusEventArgs args)
            {
                Handler.Invoke(args);
            }
        }

        /// <summary>
        /// Has the same shape as FocusedHandler and is used for the unfocused event. Keeping it
        /// separate leaves the two keys with distinct wrapper types.
        /// </summary>
        internal sealed class UnfocusedHandler
        {
            public FSharpFunc<FocusEventArgs, Unit> Handler;

            public UnfocusedHandler(FSharpFunc<FocusEventArgs, Unit> handler)
            {
                Handler = handler;
            }

            internal void Invoke(object sender, FocusEventArgs args)
            {
                Handler.Invoke(args);
            }
        }

        /// <summary>
        /// Closure passed to OptionModule.Iterate. It keeps a reference to the builder given at
        /// construction and writes the source into it under AnimatedStickerViewSourceKey.
        /// </summary>
        internal sealed class SourceAttributeSetter : FSharpFunc<LottieViewSource, Unit>
        {
            public AttributesBuilder attribs;

            internal SourceAttributeSetter(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(LottieViewSource v)
            {
                attribs.Add(AnimatedStickerViewSourceKey, v);
                // Compiled F# represents the unit value as null, so returning null here returns
                // unit.
                return null;
            }
        }

        /// <summary>
        /// Factory handed to ViewElement.Create. Each Invoke ignores its unit argument and returns
        /// a new sticker control with no properties set here.
        /// </summary>
        internal sealed class TargetFactory : FSharpFunc<Unit, AnimatedStickerControl>
        {
            internal TargetFactory()
            {
            }

            public override AnimatedStickerControl Invoke(Unit unitVar0)
            {
                return new AnimatedStickerControl();
            }
        }

        /// <summary>
        /// Three-argument updater that receives the previous element if any, the current element
        /// and the control. The OptimizedClosures base lets a caller pass all three arguments in
        /// one call instead of one at a time.
        /// </summary>
        internal sealed class SourceUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AnimatedStickerControl, Unit>
        {
            internal SourceUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, AnimatedStickerControl target)
            {
                // Inherited view attributes are applied first. This step must stay ahead of the
                // source diff, because the equal-source branch returns early and would skip
                // anything placed after it.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateView(prev, source, target);
                // When there is no previous element, as on the first build, the previous source
                // counts as absent, so any current source is written below.
                var prevAnimationSourceOpt = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(AnimatedStickerViewSourceKey)
                    : FSharpValueOption<LottieViewSource>.ValueNone;
                var animationSourceOpt = source.TryGetAttributeKeyed(AnimatedStickerViewSourceKey);
                if (prevAnimationSourceOpt.IsSome && animationSourceOpt.IsSome)
                {
                    // GenericEqualityComparer gives F# structural equality. Two separately built
                    // but equal sources therefore count as unchanged, and SetValue is skipped.
                    if (prevAnimationSourceOpt.Value.Equals(animationSourceOpt.Value, LanguagePrimitives.GenericEqualityComparer))
                    {
                        return null;
                    }
                }

                // Remaining cases: with no current source and a previous one, the property is
                // cleared to null; with neither, nothing is touched. With a current source, the
                // property is set, which here means either no previous source or a different one.
                if (animationSourceOpt.IsNone)
                {
                    if (prevAnimationSourceOpt.IsSome)
                    {
                        // Clearing happens only when a source was present before, so an element
                        // that never had a source never writes the property.
                        target.SetValue(AnimatedStickerViewModule.AnimatedStickerViewSourceProperty, null);
                    }
                }
                else
                {
                    var animationSourceOpt_2 = animationSourceOpt.Value;
                    // Writes the new source through the bindable property, whether it replaces a
                    // different value or is set for the first time.
                    target.SetValue(AnimatedStickerViewModule.AnimatedStickerViewSourceProperty, animationSourceOpt_2);
                }

                return null;
            }
        }

        /// <summary>
        /// Generic over the target so it fits any control type. CreateUpdater instantiates it for
        /// the updater slot of ViewElement.Create.
        /// </summary>
        internal sealed class NoOpUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
        {
            internal NoOpUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
            {
                // Returns unit (null) without reading the elements or touching the target.
                return null;
            }
        }
    }
}
