/*
 * Builds view elements for an extended map control and applies them to live controls step by step.
 * CreateMap counts the optional arguments that were supplied, sizes an AttributesBuilder to that
 * count, adds the general view attributes and then the map ones, and passes the builder to
 * ViewElement.Create. Create also receives a factory for ExtendedMapBindings, UpdateMap, and an
 * attached-property updater. On each update, UpdateMap lets ViewBuilders.UpdateView apply the
 * common attributes, then compares old and new map attributes: it rewires the click handler, sets
 * changed simple properties through UpdateAttribute, and diffs pins as child elements. CreateMap
 * writes attributes through the same key properties that UpdateMap reads them back with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.StyleSheets;
using Fabulous.XamarinForms;
using Messenger.Xamarin.ExtendedMapView;

namespace Fabulous.Messenger.ExtendedMap
{
    /// <summary>
    /// AutoOpen static module; members of this type are automatically brought into scope.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class MapsExtension
    {
        /// <summary>
        /// Each key getter here returns the matching key from App.Layout.MapAttributeKeys.
        /// CreateMap stores values under these keys and UpdateMap reads them with the same
        /// properties, so a value written once can be read back later.
        /// </summary>
        public static AttributeKey<bool> MapHasScrollEnabledAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapHasScrollEnabledAttribKey;
        }

        public static AttributeKey<bool> MapIsShowingUserAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapIsShowingUserAttribKey;
        }

        /// <summary>
        /// Pins are stored as the enumerable the caller passed in. PinsToArray turns them into an
        /// array only when UpdateMap diffs them.
        /// </summary>
        public static AttributeKey<IEnumerable<ViewElement>> MapPinsAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapPinsAttribKey;
        }

        public static AttributeKey<MapType> MapTypeAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapTypeAttribKey;
        }

        public static AttributeKey<bool> MapHasZoomEnabledAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapHasZoomEnabledAttribKey;
        }

        /// <summary>
        /// The value under this key is the requestedRegion argument. UpdateMap calls MoveToRegion
        /// only when the region differs by object.Equals from the previous element's region.
        /// </summary>
        public static AttributeKey<MapSpan> MapRequestingRegionAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapRequestingRegionAttribKey;
        }

        public static AttributeKey<bool> MapZoomButtonsEnabledAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapZoomButtonsEnabledAttribKey;
        }

        public static AttributeKey<double> MapCornerRadiusAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapCornerRadiusAttribKey;
        }

        /// <summary>
        /// The key holds a .NET EventHandler, not the F# function given to CreateMap. UpdateMap
        /// compares these handler instances to decide whether to subscribe, unsubscribe or swap
        /// them on the control.
        /// </summary>
        public static AttributeKey<EventHandler<MapClickedEventArgs>> MapClickedAttribKey
        {
            get => global::App.Layout.MapAttributeKeys.MapClickedAttribKey;
        }

        /// <summary>
        /// Creates a view node that can be used to diff/render a ViewElement for XamarinForms.Maps.Map
        /// <para>
        /// XAML Reference: https://docs.microsoft.com/en-us/dotnet/api/Xamarin.Forms.Maps.Map#properties
        /// </para>
        /// </summary>
        /// <param name="pins">The System.Collections.Generic.IEnumerable`1[[Xamarin.Forms.Maps.Pin, Xamarin.Forms.Maps, Version=3.4.0.1008975, Culture=neutral, PublicKeyToken=null]] property can be set</param>
        /// <param name="isShowingUser">The System.Boolean property can be set</param>
        /// <param name="mapType">The Xamarin.Forms.Maps.MapType property can be set</param>
        /// <param name="hasScrollEnabled">The System.Boolean property can be set</param>
        /// <param name="hasZoomEnabled">The System.Boolean property can be set</param>
        /// <param name="requestedRegion">The Xamarin.Forms.Maps.MapSpan property can be set</param>
        /// <param name="zoomButtonsEnabled">The System.Boolean property can be set</param>
        /// <param name="cornerRadius">The System.Double property can be set</param>
        /// <param name="clicked">The Event when the pin/map are clicked</param>
        /// <param name="key">A unique key to use to identify this node between updates (optional)</param>
        /// <param name="gestureRecognizers">The Microsoft.FSharp.Collections.FSharpList`1[[Fabulous.XamarinForms.ViewElement, Fabulous.XamarinForms, Version=0.39.4.184, Culture=neutral, PublicKeyToken=null]] property can be set</param>
        public static ViewElement CreateMap(
            [OptionalArgument] FSharpOption<IEnumerable<ViewElement>> pins,
            [OptionalArgument] FSharpOption<bool> isShowingUser,
            [OptionalArgument] FSharpOption<MapType> mapType,
            [OptionalArgument] FSharpOption<bool> hasScrollEnabled,
            [OptionalArgument] FSharpOption<bool> hasZoomEnabled,
            [OptionalArgument] FSharpOption<MapSpan> requestedRegion,
            [OptionalArgument] FSharpOption<bool> zoomButtonsEnabled,
            [OptionalArgument] FSharpOption<double> cornerRadius,
            [OptionalArgument] FSharpOption<FSharpFunc<MapClickedEventArgs, Unit>> clicked,
            [OptionalArgument] FSharpOption<string> key,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions,
            [OptionalArgument] FSharpOption<Thickness> margin,
            [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions,
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
            [OptionalArgument] FSharpOption<Color> backgroundColor,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors,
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
            [OptionalArgument] FSharpOption<FSharpList<Style>> styles,
            [OptionalArgument] FSharpOption<FSharpList<StyleSheet>> styleSheets,
            [OptionalArgument] FSharpOption<int> tabIndex,
            [OptionalArgument] FSharpOption<double> translationX,
            [OptionalArgument] FSharpOption<double> translationY,
            [OptionalArgument] FSharpOption<IVisual> visual,
            [OptionalArgument] FSharpOption<double> width,
            [OptionalArgument] FSharpOption<Style> style,
            [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses,
            [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior,
            [OptionalArgument] FSharpOption<Color> shellBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellDisabledColor,
            [OptionalArgument] FSharpOption<Color> shellForegroundColor,
            [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior,
            [OptionalArgument] FSharpOption<bool> shellNavBarIsVisible,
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
            [OptionalArgument] FSharpOption<string> automationId,
            [OptionalArgument] FSharpOption<string> classId,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument] FSharpOption<ViewElement> menu,
            [OptionalArgument] FSharpOption<ViewRef<ExtendedMapBindings>> @ref,
            [OptionalArgument] FSharpOption<string> styleId,
            [OptionalArgument] FSharpOption<object> tag,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused,
            [OptionalArgument] FSharpOption<FSharpFunc<object, Unit>> created)
        {
            // count must equal the number of Add calls below, because it sizes the builder. A
            // supplied F# option is non-null and an omitted one (None) is null. For example,
            // passing only pins and key gives count 2 and exactly two attributes. A new parameter
            // needs both a count line and a matching Add.
            int count = 0;

            if (clicked != null) count++;
            if (pins != null) count++;
            if (hasScrollEnabled != null) count++;
            if (isShowingUser != null) count++;
            if (mapType != null) count++;
            if (hasZoomEnabled != null) count++;
            if (requestedRegion != null) count++;
            if (zoomButtonsEnabled != null) count++;
            if (cornerRadius != null) count++;

            // The typed ViewRef is unboxed to an untyped ViewRef before counting. key2 is counted
            // with the others and is the first attribute added.
            ViewRef key2 = @ref == null ? null : @ref.Value.Unbox;

            if (gestureRecognizers != null) count++;
            if (horizontalOptions != null) count++;
            if (margin != null) count++;
            if (verticalOptions != null) count++;
            if (anchorX != null) count++;
            if (anchorY != null) count++;
            if (backgroundColor != null) count++;
            if (behaviors != null) count++;
            if (flowDirection != null) count++;
            if (height != null) count++;
            if (inputTransparent != null) count++;
            if (isEnabled != null) count++;
            if (isTabStop != null) count++;
            if (isVisible != null) count++;
            if (minimumHeight != null) count++;
            if (minimumWidth != null) count++;
            if (opacity != null) count++;
            if (resources != null) count++;
            if (rotation != null) count++;
            if (rotationX != null) count++;
            if (rotationY != null) count++;
            if (scale != null) count++;
            if (scaleX != null) count++;
            if (scaleY != null) count++;
            if (styles != null) count++;
            if (styleSheets != null) count++;
            if (tabIndex != null) count++;
            if (translationX != null) count++;
            if (translationY != null) count++;
            if (visual != null) count++;
            if (width != null) count++;
            if (focused != null) count++;
            if (unfocused != null) count++;
            if (style != null) count++;
            if (styleClasses != null) count++;
            if (shellBackButtonBehavior != null) count++;
            if (shellBackgroundColor != null) count++;
            if (shellDisabledColor != null) count++;
            if (shellForegroundColor != null) count++;
            if (shellFlyoutBehavior != null) count++;
            if (shellNavBarIsVisible != null) count++;
            if (shellSearchHandler != null) count++;
            if (shellTabBarBackgroundColor != null) count++;
            if (shellTabBarDisabledColor != null) count++;
            if (shellTabBarForegroundColor != null) count++;
            if (shellTabBarIsVisible != null) count++;
            if (shellTabBarTitleColor != null) count++;
            if (shellTabBarUnselectedColor != null) count++;
            if (shellTitleColor != null) count++;
            if (shellTitleView != null) count++;
            if (shellUnselectedColor != null) count++;
            if (automationId != null) count++;
            if (classId != null) count++;
            if (effects != null) count++;
            if (menu != null) count++;
            if (styleId != null) count++;
            if (key2 != null) count++;
            if (key != null) count++;
            if (tag != null) count++;
            if (created != null) count++;

            // The builder is created with room for exactly the counted attributes.
            var attribs = new AttributesBuilder(count);

            // The ref is stored under RefAttribKey so it can be linked to the control that is
            // created.
            if (key2 != null)
                attribs.Add(ViewElement.RefAttribKey, key2);

            if (key != null)
                attribs.Add(ViewElement.KeyAttribKey, key.Value);

            // The casts give the tag and created keys the element types that match the values
            // added.
            if (tag != null)
                attribs.Add((AttributeKey<object>)Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tag.Value);

            if (created != null)
                attribs.Add((AttributeKey<FSharpFunc<object, Unit>>)ViewElement.CreatedAttribKey, created.Value);

            // From here each supplied general view option is added under its ViewAttributes key,
            // with the option's inner value.
            if (automationId != null)
                attribs.Add(ViewAttributes.AutomationIdAttribKey, automationId.Value);

            if (classId != null)
                attribs.Add(ViewAttributes.ClassIdAttribKey, classId.Value);

            // F# lists such as effects are copied to arrays with ToArray before they are stored.
            // styleClasses, behaviors, resources, styles, styleSheets and gestureRecognizers are
            // handled the same way.
            if (effects != null)
                attribs.Add(ViewAttributes.EffectsAttribKey, effects.Value.ToArray());

            if (menu != null)
                attribs.Add(ViewAttributes.MenuAttribKey, menu.Value);

            if (styleId != null)
                attribs.Add(ViewAttributes.StyleIdAttribKey, styleId.Value);

            if (style != null)
                attribs.Add(ViewAttributes.StyleAttribKey, style.Value);

            if (styleClasses != null)
                attribs.Add(ViewAttributes.StyleClassAttribKey, styleClasses.Value.ToArray());

            if (shellBackButtonBehavior != null)
                attribs.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, shellBackButtonBehavior.Value);

            if (shellBackgroundColor != null)
                attribs.Add(ViewAttributes.ShellBackgroundColorAttribKey, shellBackgroundColor.Value);

            if (shellDisabledColor != null)
                attribs.Add(ViewAttributes.ShellDisabledColorAttribKey, shellDisabledColor.Value);

            if (shellForegroundColor != null)
                attribs.Add(ViewAttributes.ShellForegroundColorAttribKey, shellForegroundColor.Value);

            if (shellFlyoutBehavior != null)
                attribs.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, shellFlyoutBehavior.Value);

            if (shellNavBarIsVisible != null)
                attribs.Add(ViewAttributes.ShellNavBarIsVisibleAttribKey, shellNavBarIsVisible.Value);

            if (shellSearchHandler != null)
                attribs.Add(ViewAttributes.ShellSearchHandlerAttribKey, shellSearchHandler.Value);

            if (shellTabBarBackgroundColor != null)
                attribs.Add(ViewAttributes.ShellTabBarBackgroundColorAttribKey, shellTabBarBackgroundColor.Value);

            if (shellTabBarDisabledColor != null)
                attribs.Add(ViewAttributes.ShellTabBarDisabledColorAttribKey, shellTabBarDisabledColor.Value);

            if (shellTabBarForegroundColor != null)
                attribs.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, shellTabBarForegroundColor.Value);

            if (shellTabBarIsVisible != null)
                attribs.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, shellTabBarIsVisible.Value);

            if (shellTabBarTitleColor != null)
                attribs.Add(ViewAttributes.ShellTabBarTitleColorAttribKey, shellTabBarTitleColor.Value);

            if (shellTabBarUnselectedColor != null)
                attribs.Add(ViewAttributes.ShellTabBarUnselectedColorAttribKey, shellTabBarUnselectedColor.Value);

            if (shellTitleColor != null)
                attribs.Add(ViewAttributes.ShellTitleColorAttribKey, shellTitleColor.Value);

            if (shellTitleView != null)
                attribs.Add(ViewAttributes.ShellTitleViewAttribKey, shellTitleView.Value);

            if (shellUnselectedColor != null)
                attribs.Add(ViewAttributes.ShellUnselectedColorAttribKey, shellUnselectedColor.Value);

            if (anchorX != null)
                attribs.Add(ViewAttributes.AnchorXAttribKey, anchorX.Value);

            if (anchorY != null)
                attribs.Add(ViewAttributes.AnchorYAttribKey, anchorY.Value);

            if (backgroundColor != null)
                attribs.Add(ViewAttributes.BackgroundColorAttribKey, backgroundColor.Value);

            if (behaviors != null)
                attribs.Add(ViewAttributes.BehaviorsAttribKey, behaviors.Value.ToArray());

            if (flowDirection != null)
                attribs.Add(ViewAttributes.FlowDirectionAttribKey, flowDirection.Value);

            // The height and width arguments are stored as HeightRequest and WidthRequest.
            // minimumHeight and minimumWidth likewise go to the minimum request keys.
            if (height != null)
                attribs.Add(ViewAttributes.HeightRequestAttribKey, height.Value);

            if (inputTransparent != null)
                attribs.Add(ViewAttributes.InputTransparentAttribKey, inputTransparent.Value);

            if (isEnabled != null)
                attribs.Add(ViewAttributes.IsEnabledAttribKey, isEnabled.Value);

            if (isTabStop != null)
                attribs.Add(ViewAttributes.IsTabStopAttribKey, isTabStop.Value);

            if (isVisible != null)
                attribs.Add(ViewAttributes.IsVisibleAttribKey, isVisible.Value);

            if (minimumHeight != null)
                attribs.Add(ViewAttributes.MinimumHeightRequestAttribKey, minimumHeight.Value);

            if (minimumWidth != null)
                attribs.Add(ViewAttributes.MinimumWidthRequestAttribKey, minimumWidth.Value);

            if (opacity != null)
                attribs.Add(ViewAttributes.OpacityAttribKey, opacity.Value);

            if (resources != null)
                attribs.Add((AttributeKey<Tuple<string, object>[]>)ViewAttributes.ResourcesAttribKey, resources.Value.ToArray());

            if (rotation != null)
                attribs.Add(ViewAttributes.RotationAttribKey, rotation.Value);

            if (rotationX != null)
                attribs.Add(ViewAttributes.RotationXAttribKey, rotationX.Value);

            if (rotationY != null)
                attribs.Add(ViewAttributes.RotationYAttribKey, rotationY.Value);

            if (scale != null)
                attribs.Add(ViewAttributes.ScaleAttribKey, scale.Value);

            if (scaleX != null)
                attribs.Add(ViewAttributes.ScaleXAttribKey, scaleX.Value);

            if (scaleY != null)
                attribs.Add(ViewAttributes.ScaleYAttribKey, scaleY.Value);

            if (styles != null)
                attribs.Add(ViewAttributes.StylesAttribKey, styles.Value.ToArray());

            if (styleSheets != null)
                attribs.Add(ViewAttributes.StyleSheetsAttribKey, styleSheets.Value.ToArray());

            if (tabIndex != null)
                attribs.Add(ViewAttributes.TabIndexAttribKey, tabIndex.Value);

            if (translationX != null)
                attribs.Add(ViewAttributes.TranslationXAttribKey, translationX.Value);

            if (translationY != null)
                attribs.Add(ViewAttributes.TranslationYAttribKey, translationY.Value);

            if (visual != null)
                attribs.Add(ViewAttributes.VisualAttribKey, visual.Value);

            if (width != null)
                attribs.Add(ViewAttributes.WidthRequestAttribKey, width.Value);

            // The F# focus callback is wrapped in an EventHandler that ignores the sender and
            // passes only the event args. unfocused is wrapped the same way.
            if (focused != null)
                attribs.Add(ViewAttributes.VisualElementFocusedAttribKey, (EventHandler<FocusEventArgs>)((_sender, _args) => focused.Value.Invoke(_args)));

            if (unfocused != null)
                attribs.Add(ViewAttributes.VisualElementUnfocusedAttribKey, (EventHandler<FocusEventArgs>)((_sender, _args) => unfocused.Value.Invoke(_args)));

            if (gestureRecognizers != null)
                attribs.Add(ViewAttributes.GestureRecognizersAttribKey, gestureRecognizers.Value.ToArray());

            if (horizontalOptions != null)
                attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions.Value);

            if (margin != null)
                attribs.Add(ViewAttributes.MarginAttribKey, margin.Value);

            if (verticalOptions != null)
                attribs.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions.Value);

            // The map-specific attributes are added after all the general ones.
            var attribs2 = attribs;

            // Each map attribute is added only when its argument was supplied. UpdateMap then
            // treats a missing attribute as "not set" and resets or skips the property.
            if (pins != null)
                attribs2.Add(MapPinsAttribKey, pins.Value);

            if (hasScrollEnabled != null)
                attribs2.Add(MapHasScrollEnabledAttribKey, hasScrollEnabled.Value);

            if (isShowingUser != null)
                attribs2.Add(MapIsShowingUserAttribKey, isShowingUser.Value);

            if (mapType != null)
                attribs2.Add(MapTypeAttribKey, mapType.Value);

            if (hasZoomEnabled != null)
                attribs2.Add(MapHasZoomEnabledAttribKey, hasZoomEnabled.Value);

            if (requestedRegion != null)
                attribs2.Add(MapRequestingRegionAttribKey, requestedRegion.Value);

            if (zoomButtonsEnabled != null)
                attribs2.Add(MapZoomButtonsEnabledAttribKey, zoomButtonsEnabled.Value);

            if (cornerRadius != null)
                attribs2.Add(MapCornerRadiusAttribKey, cornerRadius.Value);

            // The click callback is wrapped as an EventHandler<MapClickedEventArgs> that passes
            // only the args to the F# function. UpdateMap adds this exact instance to
            // target.MapClicked and later removes it.
            if (clicked != null)
            {
                EventHandler<MapClickedEventArgs> eventDelegate = (_sender, _args) => clicked.Value.Invoke(_args);

                attribs2.Add(MapClickedAttribKey, eventDelegate);
            }

            // FuncConvert turns the three C# delegates into F# functions. The factory creates a
            // new ExtendedMapBindings, UpdateMap applies attributes to it, and the third function
            // passes attached-property updates to ViewBuilders.UpdateViewAttachedProperties.
            return ViewElement.Create<ExtendedMapBindings>(
                FuncConvert.FromFunc<ExtendedMapBindings>(() => new ExtendedMapBindings()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, ExtendedMapBindings>(UpdateMap),
                FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(
                    (propertyKey, prevElement, currElement, targetObject) => ViewBuilders.UpdateViewAttachedProperties(propertyKey, prevElement, currElement, targetObject)),
                attribs2);
        }

        /// <summary>
        /// prevOpt is ValueNone on the first render and holds the previous element on later ones.
        /// source is the new element and target is the control being updated. Each property is
        /// compared between prevOpt and source, so unchanged values are not set again.
        /// </summary>
        private static void UpdateMap(FSharpValueOption<ViewElement> prevOpt, ViewElement source, ExtendedMapBindings target)
        {
            // The shared View attributes (layout, styling, focus events and others) are applied
            // first, and then the map's own properties.
            ViewBuilders.UpdateView(prevOpt, source, target);

            // Without a previous element there is no old handler, so the value is ValueNone and
            // only the new handler, if any, is considered.
            var prevClicked = prevOpt.IsSome
                ? prevOpt.Value.TryGetAttributeKeyed(MapClickedAttribKey)
                : FSharpValueOption<EventHandler<MapClickedEventArgs>>.ValueNone;

            var newClicked = source.TryGetAttributeKeyed(MapClickedAttribKey);

            // There are four cases. Same handler on both sides: nothing changes. No old handler:
            // subscribe the new one if present. Handler removed: unsubscribe the old one. Handler
            // replaced: swap them. The first branch must come first; otherwise equal handlers
            // would be removed and added again.
            if (prevClicked.IsSome && newClicked.IsSome && ViewHelpers.identical(prevClicked.Value, newClicked.Value))
            {
                // Same handler, nothing to rewire.
            }
            else if (prevClicked.IsNone)
            {
                // On the first render, or when a handler is first supplied, the new handler is
                // subscribed only if one exists.
                if (newClicked.IsSome)
                    target.MapClicked += newClicked.Value;
            }
            else if (newClicked.IsNone)
            {
                // The handler was dropped from the new element, so the old one is detached and no
                // longer fires.
                target.MapClicked -= prevClicked.Value;
            }
            else
            {
                // The old delegate is removed before the new one is added, so the control never
                // keeps both handlers attached.
                target.MapClicked -= prevClicked.Value;
                target.MapClicked += newClicked.Value;
            }

            // For these booleans, removing the attribute resets the control property to false
            // rather than leaving the last value.
            UpdateAttribute(prevOpt, source, MapHasScrollEnabledAttribKey, (a, b) => a == b, false, v => target.HasScrollEnabled = v);
            UpdateAttribute(prevOpt, source, MapHasZoomEnabledAttribKey, (a, b) => a == b, false, v => target.HasZoomEnabled = v);
            UpdateAttribute(prevOpt, source, MapIsShowingUserAttribKey, (a, b) => a == b, false, v => target.IsShowingUser = v);
            // When mapType is dropped, MapType goes back to the enum's zero value,
            // default(MapType).
            UpdateAttribute(prevOpt, source, MapTypeAttribKey, (a, b) => a == b, default(MapType), v => target.MapType = v);

            // Old and new pin elements are read the same way as the click handlers. ValueNone
            // means no pins were given.
            var prevPins = prevOpt.IsSome
                ? prevOpt.Value.TryGetAttributeKeyed(MapPinsAttribKey)
                : FSharpValueOption<IEnumerable<ViewElement>>.ValueNone;

            var newPins = source.TryGetAttributeKeyed(MapPinsAttribKey);

            // updateChildren receives the old and new pin arrays and the control's Pins
            // collection. It also receives a create function, an update function and a no-op
            // attached-property callback. The create function casts x.Create() to Pin, so every
            // pin element must build a Pin or the cast throws. The update function applies the new
            // pin element's changes to the existing Pin with UpdateIncremental.
            Fabulous.XamarinForms.Collections.updateChildren<ViewElement, Pin>(
                PinsToArray(prevPins),
                PinsToArray(newPins),
                target.Pins,
                FuncConvert.FromFunc<ViewElement, Pin>(x => (Pin)x.Create()),
                FuncConvert.FromAction<ViewElement, ViewElement, Pin>((prevChild, newChild, targetChild) => newChild.UpdateIncremental(prevChild, targetChild)),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, object>((_arg3, _arg2, _arg1) => { }));

            // Regions are compared with object.Equals, and null is the reset value. apply ignores
            // null, so dropping requestedRegion leaves the map where it is. For example, a
            // previous region R and no new region gives apply(null), which does nothing. A new
            // region different from R calls MoveToRegion.
            UpdateAttribute(prevOpt, source, MapRequestingRegionAttribKey, (a, b) => object.Equals(a, b), null, v => { if (v != null) target.MoveToRegion(v); });
            // Like the booleans above, zoomButtonsEnabled resets to false when dropped.
            UpdateAttribute(prevOpt, source, MapZoomButtonsEnabledAttribKey, (a, b) => a == b, false, v => target.ZoomButtonsEnabled = v);
            // When cornerRadius is dropped, CornerRadius resets to 0.0.
            UpdateAttribute(prevOpt, source, MapCornerRadiusAttribKey, (a, b) => a == b, 0.0, v => target.CornerRadius = v);
        }

        /// <summary>
        /// Sets one control property from the difference between the previous and new element.
        /// areEqual decides whether anything changed, defaultValue is what apply receives when the
        /// attribute is removed, and apply writes the control property.
        /// </summary>
        private static void UpdateAttribute<T>(
            FSharpValueOption<ViewElement> prevOpt,
            ViewElement source,
            AttributeKey<T> attribKey,
            Func<T, T, bool> areEqual,
            T defaultValue,
            Action<T> apply)
        {
            // With no previous element, the old value counts as absent, so a value on the first
            // render is always applied.
            var prevValue = prevOpt.IsSome
                ? prevOpt.Value.TryGetAttributeKeyed(attribKey)
                : FSharpValueOption<T>.ValueNone;

            var newValue = source.TryGetAttributeKeyed(attribKey);

            // If the value is present on both sides and unchanged, the control is not touched. For
            // example, HasZoomEnabled true and then true returns here without setting the
            // property.
            if (prevValue.IsSome && newValue.IsSome && areEqual(prevValue.Value, newValue.Value))
                return;

            // A new value is always applied. If the attribute existed before but is now gone, the
            // default is applied instead. For example, cornerRadius 8.0 and then absent gives
            // apply(0.0). If the value is absent on both sides, nothing happens.
            if (newValue.IsSome)
                apply(newValue.Value);
            else if (prevValue.IsSome)
                apply(defaultValue);
        }

        /// <summary>
        /// Converts the stored pin enumerable into the array form that updateChildren takes,
        /// keeping ValueNone as ValueNone.
        /// </summary>
        private static FSharpValueOption<ViewElement[]> PinsToArray(FSharpValueOption<IEnumerable<ViewElement>> pins)
        {
            // ToArray enumerates the stored pins on every call, so each UpdateMap builds new
            // arrays for both the previous and the new pins.
            return pins.IsSome
                ? FSharpValueOption<ViewElement[]>.NewValueSome(pins.Value.ToArray())
                : FSharpValueOption<ViewElement[]>.ValueNone;
        }
    }
}
