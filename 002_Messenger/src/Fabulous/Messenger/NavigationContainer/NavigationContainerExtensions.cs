/*
 * Builds the Fabulous view description of a NavigationContainer from a start-page callback and a
 * long list of optional F# properties. CreateNavigationContainer counts the options that were
 * supplied and sizes one AttributesBuilder to match. It stores each supplied option under its
 * ViewAttributes key, then passes the builder to ViewElement.Create along with three function
 * objects. ContainerFactory is the create step: it builds the container around the page that
 * getStartPage returns, then runs the optional created callback through ContainerApplier.
 * PageUpdater and AttachedPropertyUpdater are the update steps; they forward to
 * ViewBuilders.UpdatePage and ViewBuilders.UpdateNavigationPageAttachedProperties.
 * FocusedEventHandler and UnfocusedEventHandler turn F# functions into .NET event handlers.
 */
using System;
using System.Diagnostics;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.Messenger.NavigationContainer
{
    /// <summary>
    /// Static class that holds CreateNavigationContainer and its helper function objects. AutoOpen
    /// makes its members available to F# code wherever the enclosing namespace is opened, and
    /// CompilationMapping marks the class as an F# module.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class NavigationContainerExtensions
    {
        /// <summary>
        /// Returns a ViewElement that describes a NavigationContainer but does not create one; the
        /// control itself is made later by ContainerFactory. Each optional argument is an
        /// FSharpOption, and null stands for None, so an omitted argument adds no attribute at all.
        /// getStartPage and created are never stored as attributes. They reach only
        /// ContainerFactory, so they run inside its Invoke and not during attribute updates.
        /// </summary>
        public static ViewElement CreateNavigationContainer(FSharpFunc<Unit, Page> getStartPage, [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers, [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions, [OptionalArgument] FSharpOption<Thickness> margin, [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions, [OptionalArgument] FSharpOption<double> anchorX, [OptionalArgument] FSharpOption<double> anchorY, [OptionalArgument] FSharpOption<Color> backgroundColor, [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors, [OptionalArgument] FSharpOption<FlowDirection> flowDirection, [OptionalArgument] FSharpOption<double> height, [OptionalArgument] FSharpOption<bool> inputTransparent, [OptionalArgument] FSharpOption<bool> isEnabled, [OptionalArgument] FSharpOption<bool> isTabStop, [OptionalArgument] FSharpOption<bool> isVisible, [OptionalArgument] FSharpOption<double> minimumHeight, [OptionalArgument] FSharpOption<double> minimumWidth, [OptionalArgument] FSharpOption<double> opacity, [OptionalArgument] FSharpOption<FSharpList<Tuple<string, object>>> resources, [OptionalArgument] FSharpOption<double> rotation, [OptionalArgument] FSharpOption<double> rotationX, [OptionalArgument] FSharpOption<double> rotationY, [OptionalArgument] FSharpOption<double> scale, [OptionalArgument] FSharpOption<double> scaleX, [OptionalArgument] FSharpOption<double> scaleY, [OptionalArgument] FSharpOption<FSharpList<Style>> styles, [OptionalArgument] FSharpOption<FSharpList<global::Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets, [OptionalArgument] FSharpOption<int> tabIndex, [OptionalArgument] FSharpOption<double> translationX, [OptionalArgument] FSharpOption<double> translationY, [OptionalArgument] FSharpOption<IVisual> visual, [OptionalArgument] FSharpOption<double> width, [OptionalArgument] FSharpOption<Style> style, [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses, [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior, [OptionalArgument] FSharpOption<Color> shellBackgroundColor, [OptionalArgument] FSharpOption<Color> shellDisabledColor, [OptionalArgument] FSharpOption<Color> shellForegroundColor, [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior, [OptionalArgument] FSharpOption<bool> shellNavBarIsVisible, [OptionalArgument] FSharpOption<ViewElement> shellSearchHandler, [OptionalArgument] FSharpOption<Color> shellTabBarBackgroundColor, [OptionalArgument] FSharpOption<Color> shellTabBarDisabledColor, [OptionalArgument] FSharpOption<Color> shellTabBarForegroundColor, [OptionalArgument] FSharpOption<bool> shellTabBarIsVisible, [OptionalArgument] FSharpOption<Color> shellTabBarTitleColor, [OptionalArgument] FSharpOption<Color> shellTabBarUnselectedColor, [OptionalArgument] FSharpOption<Color> shellTitleColor, [OptionalArgument] FSharpOption<ViewElement> shellTitleView, [OptionalArgument] FSharpOption<Color> shellUnselectedColor, [OptionalArgument] FSharpOption<string> automationId, [OptionalArgument] FSharpOption<string> classId, [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects, [OptionalArgument] FSharpOption<ViewElement> menu, [OptionalArgument] FSharpOption<string> styleId, [OptionalArgument] FSharpOption<ViewRef<global::Messenger.Xamarin.NavigationContainer.NavigationContainer>> @ref, [OptionalArgument] FSharpOption<object> tag, [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused, [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused, [OptionalArgument] FSharpOption<FSharpFunc<global::Messenger.Xamarin.NavigationContainer.NavigationContainer, Unit>> created)
        {
            AttributesBuilder elementAttribs;
            FSharpOption<ViewRef> viewRef;
            // The typed ViewRef<NavigationContainer> is turned into an untyped ViewRef through
            // Unbox, because RefAttribKey is added with the plain ViewRef type. This wrapped
            // value, not @ref, is what the count and the Add call below use.
            if (@ref != null)
            {
                var refOption = @ref;
                var refValue = refOption.Value;
                viewRef = FSharpOption<ViewRef>.Some(refValue.Unbox);
            }
            else
            {
                viewRef = null;
            }
            AttributesBuilder navigableAttribs;
            AttributesBuilder visualAttribs;
            AttributesBuilder viewAttribs;
            AttributesBuilder attribs;
            // Capacity for the builder, one slot per supplied option. viewRef stands in for @ref,
            // and each term matches exactly one conditional Add call below. For example, passing
            // only margin and tag gives 0 + 1 + 1 = 2. With no options at all the builder is
            // created with capacity 0.
            int optionCount = 0 + (gestureRecognizers == null ? 0 : 1) + (horizontalOptions == null ? 0 : 1) + (margin == null ? 0 : 1) + (verticalOptions == null ? 0 : 1) + (anchorX == null ? 0 : 1) + (anchorY == null ? 0 : 1) + (backgroundColor == null ? 0 : 1) + (behaviors == null ? 0 : 1) + (flowDirection == null ? 0 : 1) + (height == null ? 0 : 1) + (inputTransparent == null ? 0 : 1) + (isEnabled == null ? 0 : 1) + (isTabStop == null ? 0 : 1) + (isVisible == null ? 0 : 1) + (minimumHeight == null ? 0 : 1) + (minimumWidth == null ? 0 : 1) + (opacity == null ? 0 : 1) + (resources == null ? 0 : 1) + (rotation == null ? 0 : 1) + (rotationX == null ? 0 : 1) + (rotationY == null ? 0 : 1) + (scale == null ? 0 : 1) + (scaleX == null ? 0 : 1) + (scaleY == null ? 0 : 1) + (styles == null ? 0 : 1) + (styleSheets == null ? 0 : 1) + (tabIndex == null ? 0 : 1) + (translationX == null ? 0 : 1) + (translationY == null ? 0 : 1) + (visual == null ? 0 : 1) + (width == null ? 0 : 1) + (focused == null ? 0 : 1) + (unfocused == null ? 0 : 1) + (style == null ? 0 : 1) + (styleClasses == null ? 0 : 1) + (shellBackButtonBehavior == null ? 0 : 1) + (shellBackgroundColor == null ? 0 : 1) + (shellDisabledColor == null ? 0 : 1) + (shellForegroundColor == null ? 0 : 1) + (shellFlyoutBehavior == null ? 0 : 1) + (shellNavBarIsVisible == null ? 0 : 1) + (shellSearchHandler == null ? 0 : 1) + (shellTabBarBackgroundColor == null ? 0 : 1) + (shellTabBarDisabledColor == null ? 0 : 1) + (shellTabBarForegroundColor == null ? 0 : 1) + (shellTabBarIsVisible == null ? 0 : 1) + (shellTabBarTitleColor == null ? 0 : 1) + (shellTabBarUnselectedColor == null ? 0 : 1) + (shellTitleColor == null ? 0 : 1) + (shellTitleView == null ? 0 : 1) + (shellUnselectedColor == null ? 0 : 1) + (automationId == null ? 0 : 1) + (classId == null ? 0 : 1) + (effects == null ? 0 : 1) + (menu == null ? 0 : 1) + (styleId == null ? 0 : 1) + (viewRef == null ? 0 : 1) + (tag == null ? 0 : 1);
            var attribCount = optionCount;
            AttributesBuilder attribBuilder = new AttributesBuilder(attribCount);
            FSharpOption<ViewRef> viewRefOption;
            ViewRef viewRefValue;
            if (viewRef != null)
            {
                viewRefOption = viewRef;
                viewRefValue = viewRefOption.Value;
                attribBuilder.Add<ViewRef>(ViewElement.RefAttribKey, viewRefValue);
            }
            FSharpOption<object> tagOption;
            object tagValue;
            if (tag != null)
            {
                tagOption = tag;
                tagValue = tagOption.Value;
                attribBuilder.Add<object>((AttributeKey<object>)Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tagValue);
            }
            // elementAttribs, navigableAttribs, visualAttribs, viewAttribs and attribs all refer
            // to this one builder. The renames only mark which group of attributes comes next, so
            // every Add call below writes into the same shared builder that is finally passed to
            // ViewElement.Create.
            elementAttribs = attribBuilder;
            // Option and value locals are declared once per type and reused by every later check
            // of that type. Each is reassigned just before it is read, so no value carries over
            // from one property to the next.
            FSharpOption<string> stringOption;
            string stringValue;
            if (automationId != null)
            {
                stringOption = automationId;
                stringValue = stringOption.Value;
                elementAttribs.Add<string>(ViewAttributes.AutomationIdAttribKey, stringValue);
            }
            if (classId != null)
            {
                stringOption = classId;
                stringValue = stringOption.Value;
                elementAttribs.Add<string>(ViewAttributes.ClassIdAttribKey, stringValue);
            }
            FSharpOption<FSharpList<ViewElement>> elementListOption;
            FSharpList<ViewElement> elementListValue;
            if (effects != null)
            {
                elementListOption = effects;
                elementListValue = elementListOption.Value;
                // F# lists are copied into arrays because this key stores ViewElement[]. The same
                // ArrayModule.OfList conversion is used for styleClasses, behaviors, resources,
                // styles, styleSheets and gestureRecognizers. An empty list gives an empty array,
                // which is still added as an attribute.
                elementAttribs.Add<ViewElement[]>(ViewAttributes.EffectsAttribKey, ArrayModule.OfList<ViewElement>(elementListValue));
            }
            FSharpOption<ViewElement> elementOption;
            ViewElement elementValue;
            if (menu != null)
            {
                elementOption = menu;
                elementValue = elementOption.Value;
                elementAttribs.Add<ViewElement>(ViewAttributes.MenuAttribKey, elementValue);
            }
            if (styleId != null)
            {
                stringOption = styleId;
                stringValue = stringOption.Value;
                elementAttribs.Add<string>(ViewAttributes.StyleIdAttribKey, stringValue);
            }
            // Next group: style, style classes and the Shell-related values, all added to the same
            // builder.
            navigableAttribs = elementAttribs;
            FSharpOption<Style> styleOption;
            Style styleValue;
            if (style != null)
            {
                styleOption = style;
                styleValue = styleOption.Value;
                navigableAttribs.Add<Style>(ViewAttributes.StyleAttribKey, styleValue);
            }
            FSharpOption<FSharpList<string>> stringListOption;
            FSharpList<string> stringListValue;
            if (styleClasses != null)
            {
                stringListOption = styleClasses;
                stringListValue = stringListOption.Value;
                navigableAttribs.Add<string[]>(ViewAttributes.StyleClassAttribKey, ArrayModule.OfList<string>(stringListValue));
            }
            if (shellBackButtonBehavior != null)
            {
                elementOption = shellBackButtonBehavior;
                elementValue = elementOption.Value;
                navigableAttribs.Add<ViewElement>(ViewAttributes.ShellBackButtonBehaviorAttribKey, elementValue);
            }
            FSharpOption<Color> colorOption;
            Color colorValue;
            if (shellBackgroundColor != null)
            {
                colorOption = shellBackgroundColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellBackgroundColorAttribKey, colorValue);
            }
            if (shellDisabledColor != null)
            {
                colorOption = shellDisabledColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellDisabledColorAttribKey, colorValue);
            }
            if (shellForegroundColor != null)
            {
                colorOption = shellForegroundColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellForegroundColorAttribKey, colorValue);
            }
            FSharpOption<FlyoutBehavior> flyoutOption;
            FlyoutBehavior flyoutValue;
            if (shellFlyoutBehavior != null)
            {
                flyoutOption = shellFlyoutBehavior;
                flyoutValue = flyoutOption.Value;
                navigableAttribs.Add<FlyoutBehavior>(ViewAttributes.ShellFlyoutBehaviorAttribKey, flyoutValue);
            }
            // FSharpOption<bool> distinguishes an omitted flag (null) from an explicit false. An
            // explicit false is still added as an attribute with the value false.
            FSharpOption<bool> boolOption;
            bool boolValue;
            if (shellNavBarIsVisible != null)
            {
                boolOption = shellNavBarIsVisible;
                boolValue = boolOption.Value;
                navigableAttribs.Add<bool>(ViewAttributes.ShellNavBarIsVisibleAttribKey, boolValue);
            }
            if (shellSearchHandler != null)
            {
                elementOption = shellSearchHandler;
                elementValue = elementOption.Value;
                navigableAttribs.Add<ViewElement>(ViewAttributes.ShellSearchHandlerAttribKey, elementValue);
            }
            if (shellTabBarBackgroundColor != null)
            {
                colorOption = shellTabBarBackgroundColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellTabBarBackgroundColorAttribKey, colorValue);
            }
            if (shellTabBarDisabledColor != null)
            {
                colorOption = shellTabBarDisabledColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellTabBarDisabledColorAttribKey, colorValue);
            }
            if (shellTabBarForegroundColor != null)
            {
                colorOption = shellTabBarForegroundColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellTabBarForegroundColorAttribKey, colorValue);
            }
            if (shellTabBarIsVisible != null)
            {
                boolOption = shellTabBarIsVisible;
                boolValue = boolOption.Value;
                navigableAttribs.Add<bool>(ViewAttributes.ShellTabBarIsVisibleAttribKey, boolValue);
            }
            if (shellTabBarTitleColor != null)
            {
                colorOption = shellTabBarTitleColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellTabBarTitleColorAttribKey, colorValue);
            }
            if (shellTabBarUnselectedColor != null)
            {
                colorOption = shellTabBarUnselectedColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellTabBarUnselectedColorAttribKey, colorValue);
            }
            if (shellTitleColor != null)
            {
                colorOption = shellTitleColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellTitleColorAttribKey, colorValue);
            }
            if (shellTitleView != null)
            {
                elementOption = shellTitleView;
                elementValue = elementOption.Value;
                navigableAttribs.Add<ViewElement>(ViewAttributes.ShellTitleViewAttribKey, elementValue);
            }
            if (shellUnselectedColor != null)
            {
                colorOption = shellUnselectedColor;
                colorValue = colorOption.Value;
                navigableAttribs.Add<Color>(ViewAttributes.ShellUnselectedColorAttribKey, colorValue);
            }
            // Next group: visual-element values such as anchors, colors, transforms, sizes, tab
            // order and focus handlers.
            visualAttribs = navigableAttribs;
            FSharpOption<double> doubleOption;
            double doubleValue;
            if (anchorX != null)
            {
                doubleOption = anchorX;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.AnchorXAttribKey, doubleValue);
            }
            if (anchorY != null)
            {
                doubleOption = anchorY;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.AnchorYAttribKey, doubleValue);
            }
            if (backgroundColor != null)
            {
                colorOption = backgroundColor;
                colorValue = colorOption.Value;
                visualAttribs.Add<Color>(ViewAttributes.BackgroundColorAttribKey, colorValue);
            }
            if (behaviors != null)
            {
                elementListOption = behaviors;
                elementListValue = elementListOption.Value;
                visualAttribs.Add<ViewElement[]>(ViewAttributes.BehaviorsAttribKey, ArrayModule.OfList<ViewElement>(elementListValue));
            }
            FSharpOption<FlowDirection> flowDirectionOption;
            FlowDirection flowDirectionValue;
            if (flowDirection != null)
            {
                flowDirectionOption = flowDirection;
                flowDirectionValue = flowDirectionOption.Value;
                visualAttribs.Add<FlowDirection>(ViewAttributes.FlowDirectionAttribKey, flowDirectionValue);
            }
            if (height != null)
            {
                doubleOption = height;
                doubleValue = doubleOption.Value;
                // The height argument is stored under HeightRequestAttribKey, not under a key
                // named Height. width, minimumHeight and minimumWidth follow the same pattern with
                // their Request keys.
                visualAttribs.Add<double>(ViewAttributes.HeightRequestAttribKey, doubleValue);
            }
            if (inputTransparent != null)
            {
                boolOption = inputTransparent;
                boolValue = boolOption.Value;
                visualAttribs.Add<bool>(ViewAttributes.InputTransparentAttribKey, boolValue);
            }
            if (isEnabled != null)
            {
                boolOption = isEnabled;
                boolValue = boolOption.Value;
                visualAttribs.Add<bool>(ViewAttributes.IsEnabledAttribKey, boolValue);
            }
            if (isTabStop != null)
            {
                boolOption = isTabStop;
                boolValue = boolOption.Value;
                visualAttribs.Add<bool>(ViewAttributes.IsTabStopAttribKey, boolValue);
            }
            if (isVisible != null)
            {
                boolOption = isVisible;
                boolValue = boolOption.Value;
                visualAttribs.Add<bool>(ViewAttributes.IsVisibleAttribKey, boolValue);
            }
            if (minimumHeight != null)
            {
                doubleOption = minimumHeight;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.MinimumHeightRequestAttribKey, doubleValue);
            }
            if (minimumWidth != null)
            {
                doubleOption = minimumWidth;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.MinimumWidthRequestAttribKey, doubleValue);
            }
            if (opacity != null)
            {
                doubleOption = opacity;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.OpacityAttribKey, doubleValue);
            }
            FSharpOption<FSharpList<Tuple<string, object>>> resourcesOption;
            FSharpList<Tuple<string, object>> resourcesValue;
            if (resources != null)
            {
                resourcesOption = resources;
                resourcesValue = resourcesOption.Value;
                // ResourcesAttribKey is cast so that Add can take it with the tuple-array type
                // built here from the resources list.
                visualAttribs.Add<Tuple<string, object>[]>((AttributeKey<Tuple<string, object>[]>)ViewAttributes.ResourcesAttribKey, ArrayModule.OfList<Tuple<string, object>>(resourcesValue));
            }
            if (rotation != null)
            {
                doubleOption = rotation;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.RotationAttribKey, doubleValue);
            }
            if (rotationX != null)
            {
                doubleOption = rotationX;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.RotationXAttribKey, doubleValue);
            }
            if (rotationY != null)
            {
                doubleOption = rotationY;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.RotationYAttribKey, doubleValue);
            }
            if (scale != null)
            {
                doubleOption = scale;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.ScaleAttribKey, doubleValue);
            }
            if (scaleX != null)
            {
                doubleOption = scaleX;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.ScaleXAttribKey, doubleValue);
            }
            if (scaleY != null)
            {
                doubleOption = scaleY;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.ScaleYAttribKey, doubleValue);
            }
            FSharpOption<FSharpList<Style>> stylesOption;
            FSharpList<Style> stylesValue;
            if (styles != null)
            {
                stylesOption = styles;
                stylesValue = stylesOption.Value;
                visualAttribs.Add<Style[]>(ViewAttributes.StylesAttribKey, ArrayModule.OfList<Style>(stylesValue));
            }
            FSharpOption<FSharpList<global::Xamarin.Forms.StyleSheets.StyleSheet>> styleSheetsOption;
            FSharpList<global::Xamarin.Forms.StyleSheets.StyleSheet> styleSheetsValue;
            if (styleSheets != null)
            {
                styleSheetsOption = styleSheets;
                styleSheetsValue = styleSheetsOption.Value;
                visualAttribs.Add<global::Xamarin.Forms.StyleSheets.StyleSheet[]>(ViewAttributes.StyleSheetsAttribKey, ArrayModule.OfList<global::Xamarin.Forms.StyleSheets.StyleSheet>(styleSheetsValue));
            }
            FSharpOption<int> intOption;
            int intValue;
            if (tabIndex != null)
            {
                intOption = tabIndex;
                intValue = intOption.Value;
                visualAttribs.Add<int>(ViewAttributes.TabIndexAttribKey, intValue);
            }
            if (translationX != null)
            {
                doubleOption = translationX;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.TranslationXAttribKey, doubleValue);
            }
            if (translationY != null)
            {
                doubleOption = translationY;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.TranslationYAttribKey, doubleValue);
            }
            FSharpOption<IVisual> visualOption;
            IVisual visualValue;
            if (visual != null)
            {
                visualOption = visual;
                visualValue = visualOption.Value;
                visualAttribs.Add<IVisual>(ViewAttributes.VisualAttribKey, visualValue);
            }
            if (width != null)
            {
                doubleOption = width;
                doubleValue = doubleOption.Value;
                visualAttribs.Add<double>(ViewAttributes.WidthRequestAttribKey, doubleValue);
            }
            FSharpOption<FSharpFunc<FocusEventArgs, Unit>> handlerOption;
            FSharpFunc<FocusEventArgs, Unit> handlerValue;
            if (focused != null)
            {
                handlerOption = focused;
                handlerValue = handlerOption.Value;
                // The F# callback is wrapped in FocusedEventHandler so it can be stored as an
                // EventHandler<FocusEventArgs>. The sender is dropped, and only the FocusEventArgs
                // reach the F# function.
                visualAttribs.Add<EventHandler<FocusEventArgs>>(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusedEventHandler(handlerValue).Invoke));
            }
            if (unfocused != null)
            {
                handlerOption = unfocused;
                handlerValue = handlerOption.Value;
                // Same adaptation for the unfocused callback, through its own wrapper class.
                visualAttribs.Add<EventHandler<FocusEventArgs>>(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new UnfocusedEventHandler(handlerValue).Invoke));
            }
            // Last group: view-level values, namely gesture recognizers, horizontal and vertical
            // layout options, and margin.
            viewAttribs = visualAttribs;
            if (gestureRecognizers != null)
            {
                elementListOption = gestureRecognizers;
                elementListValue = elementListOption.Value;
                viewAttribs.Add<ViewElement[]>(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList<ViewElement>(elementListValue));
            }
            FSharpOption<LayoutOptions> layoutOption;
            LayoutOptions layoutValue;
            if (horizontalOptions != null)
            {
                layoutOption = horizontalOptions;
                layoutValue = layoutOption.Value;
                viewAttribs.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, layoutValue);
            }
            FSharpOption<Thickness> thicknessOption;
            Thickness thicknessValue;
            if (margin != null)
            {
                thicknessOption = margin;
                thicknessValue = thicknessOption.Value;
                viewAttribs.Add<Thickness>(ViewAttributes.MarginAttribKey, thicknessValue);
            }
            if (verticalOptions != null)
            {
                layoutOption = verticalOptions;
                layoutValue = layoutOption.Value;
                viewAttribs.Add<LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, layoutValue);
            }
            attribs = viewAttribs;
            // req creates a fresh control when Fabulous calls it, and res updates an existing
            // control from the previous and current descriptions. The attached updater forwards to
            // the NavigationPage attached-property code in ViewBuilders.
            FSharpFunc<Unit, global::Messenger.Xamarin.NavigationContainer.NavigationContainer> req = new ContainerFactory(getStartPage, created);
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<global::Messenger.Xamarin.NavigationContainer.NavigationContainer, Unit>>> res = new PageUpdater();
            // Specialize<object>() returns an AttachedPropertyUpdater<object>. The result is cast
            // to the curried four-argument function type that ViewElement.Create takes as its
            // attached-property updater.
            FSharpTypeFunc attachedUpdater = new TypeSpecializer();
            return ViewElement.Create<global::Messenger.Xamarin.NavigationContainer.NavigationContainer>(req, res, (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)attachedUpdater.Specialize<object>(), attribs);
        }
        /// <summary>
        /// Holds an F# focus callback and offers Invoke with the (sender, args) shape of a .NET
        /// event handler. It ignores the sender and passes only the arguments to the callback.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FocusedEventHandler {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FocusEventArgs, Unit> Handler;
            public FocusedEventHandler(FSharpFunc<FocusEventArgs, Unit> v) {
                this.Handler = v;
            }
            internal void Invoke(object _sender, FocusEventArgs _args) {
                Handler.Invoke(_args);
            }
        }
        /// <summary>
        /// Same adapter as FocusedEventHandler, kept as a separate class for the unfocused handler.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class UnfocusedEventHandler {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FocusEventArgs, Unit> Handler;
            public UnfocusedEventHandler(FSharpFunc<FocusEventArgs, Unit> v) {
                this.Handler = v;
            }
            internal void Invoke(object _sender, FocusEventArgs _args) {
                Handler.Invoke(_args);
            }
        }
        /// <summary>
        /// Function object that applies any callback it receives to one fixed container.
        /// ContainerFactory passes an instance to OptionModule.Iterate so that the created callback
        /// runs with the newly built container.
        /// </summary>
        [Serializable]
        internal sealed class ContainerApplier : FSharpFunc<FSharpFunc<global::Messenger.Xamarin.NavigationContainer.NavigationContainer, Unit>, Unit>
        {
            public global::Messenger.Xamarin.NavigationContainer.NavigationContainer Container;
            [DebuggerNonUserCode]
            internal ContainerApplier(global::Messenger.Xamarin.NavigationContainer.NavigationContainer p)
            {
                this.Container = p;
            }
            public override Unit Invoke(FSharpFunc<global::Messenger.Xamarin.NavigationContainer.NavigationContainer, Unit> x)
            {
                // Runs the callback with the stored container and returns the callback's unit
                // result.
                return x.Invoke(Container);
            }
        }
        /// <summary>
        /// Create step for ViewElement.Create. It keeps the start-page callback and the optional
        /// created callback captured from CreateNavigationContainer.
        /// </summary>
        [Serializable]
        internal sealed class ContainerFactory : FSharpFunc<Unit, global::Messenger.Xamarin.NavigationContainer.NavigationContainer>
        {
            public FSharpFunc<Unit, Page> getStartPage;
            public FSharpOption<FSharpFunc<global::Messenger.Xamarin.NavigationContainer.NavigationContainer, Unit>> created;
            [DebuggerNonUserCode]
            internal ContainerFactory(FSharpFunc<Unit, Page> getStartPage, FSharpOption<FSharpFunc<global::Messenger.Xamarin.NavigationContainer.NavigationContainer, Unit>> created)
            {
                this.getStartPage = getStartPage;
                this.created = created;
            }
            public override global::Messenger.Xamarin.NavigationContainer.NavigationContainer Invoke(Unit unitVar0)
            {
                // null is how the unit value is passed to an F# function. getStartPage runs once
                // for each Invoke, and the page it returns is handed straight to the
                // NavigationContainer constructor.
                global::Messenger.Xamarin.NavigationContainer.NavigationContainer target = new global::Messenger.Xamarin.NavigationContainer.NavigationContainer(getStartPage.Invoke(null));
                // Iterate does nothing when created is None (null), so the callback is optional.
                // When it is present, it runs after construction and before the container is
                // returned.
                OptionModule.Iterate<FSharpFunc<global::Messenger.Xamarin.NavigationContainer.NavigationContainer, Unit>>(new ContainerApplier(target), created);
                return target;
            }
        }
        /// <summary>
        /// Update step for the container itself. It carries no state and hands all the work to
        /// ViewBuilders.UpdatePage.
        /// </summary>
        [Serializable]
        internal sealed class PageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.NavigationContainer.NavigationContainer, Unit>
        {
            [DebuggerNonUserCode]
            internal PageUpdater() { }
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, global::Messenger.Xamarin.NavigationContainer.NavigationContainer target)
            {
                // prev is an FSharpValueOption holding the earlier description when there is one,
                // and source is the new description. target is the existing control, passed
                // through unchanged.
                ViewBuilders.UpdatePage(prev, source, target);
                // null is the F# unit value expected as the return of an F# function.
                return null;
            }
        }
        /// <summary>
        /// Generic function object. Each Specialize&lt;T&gt; call builds a new
        /// AttachedPropertyUpdater&lt;T&gt; bound to this instance, and CreateNavigationContainer
        /// asks for T = object.
        /// </summary>
        [Serializable]
        internal sealed class TypeSpecializer : FSharpTypeFunc
        {
            [DebuggerNonUserCode]
            internal TypeSpecializer() { }
            [DebuggerNonUserCode]
            public override object Specialize<T>() {
                return new AttachedPropertyUpdater<T>(this);
            }
        }
        /// <summary>
        /// Attached-property update step. Its four arguments arrive in one call through the
        /// optimized closure base class instead of one curried argument at a time.
        /// </summary>
        [Serializable]
        internal sealed class AttachedPropertyUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TypeSpecializer specializer;
            [DebuggerNonUserCode]
            internal AttachedPropertyUpdater(TypeSpecializer owner) {
                specializer = owner;
            }
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                // target is cast to object because UpdateNavigationPageAttachedProperties is
                // called with an object. key, prev and curr pass through unchanged.
                ViewBuilders.UpdateNavigationPageAttachedProperties(key, prev, curr, (object)target);
                return null;
            }
        }
    }
}
