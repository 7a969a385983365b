/*
 * Builds a Fabulous view description for the custom navigation page and tells Fabulous how to
 * create and update the real control. The factory method counts the options the caller supplied
 * and sizes an attribute builder to that count. It then adds each supplied option under its
 * attribute key, turning F# lists into arrays and F# callbacks into .NET delegates. Finally it
 * hands the builder to ViewElement.Create together with three functions: one creates the page, one
 * updates it on each render, and one updates attached properties. The update function runs the
 * stock navigation-page update first and then keeps the page's OnBackButtonPressedCallback in step
 * with the OnBackButtonPressed attribute, which is the one piece of state shared between the
 * factory and the updater.
 */
using System;
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;

namespace Fabulous.Messenger.ExtendedNavigationPage
{
    using ExtendedPage = global::Messenger.Xamarin.ExtendedNavigationPage.ExtendedNavigationPage;

    /// <summary>
    /// Static helpers that produce the view element for the custom page. The only public members
    /// are the attribute key and the factory method.
    /// </summary>
    [AutoOpen]
    public static class ExtendedNavigationPageExtensions
    {
        /// <summary>
        /// The factory stores the wrapped back-button delegate under this key, and PageUpdater
        /// reads it back from the previous and current elements through the same key.
        /// </summary>
        public static AttributeKey<Func<bool>> OnBackButtonPressed => NavigationKeys.OnBackButtonPressedAttribKey;

        /// <summary>
        /// Every parameter is an F# option, and in .NET an F# None is a null reference, so each
        /// null check below means "not supplied". Supplied values are copied into the builder as
        /// attributes. Nothing is applied to a control here; that happens later through the update
        /// function passed to ViewElement.Create.
        /// </summary>
        public static ViewElement CreateExtendedNavigationPage(
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> pages,
            [OptionalArgument] FSharpOption<Color> barBackgroundColor,
            [OptionalArgument] FSharpOption<Color> barTextColor,
            [OptionalArgument] FSharpOption<FSharpFunc<NavigationEventArgs, Unit>> popped,
            [OptionalArgument] FSharpOption<FSharpFunc<NavigationEventArgs, Unit>> poppedToRoot,
            [OptionalArgument] FSharpOption<FSharpFunc<NavigationEventArgs, Unit>> pushed,
            // Page
            [OptionalArgument] FSharpOption<string> title,
            [OptionalArgument] FSharpOption<InputTypes.Image.Value> backgroundImage,
            [OptionalArgument] FSharpOption<InputTypes.Image.Value> icon,
            [OptionalArgument] FSharpOption<bool> isBusy,
            [OptionalArgument] FSharpOption<Thickness> padding,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> toolbarItems,
            [OptionalArgument] FSharpOption<bool> useSafeArea,
            [OptionalArgument] FSharpOption<FSharpFunc<Unit, Unit>> appearing,
            [OptionalArgument] FSharpOption<FSharpFunc<Unit, Unit>> disappearing,
            [OptionalArgument] FSharpOption<FSharpFunc<Unit, Unit>> layoutChanged,
            [OptionalArgument] FSharpOption<object> backgroundImageSource,
            [OptionalArgument] FSharpOption<object> iconImageSource,
            [OptionalArgument] FSharpOption<ViewElement> shellSearchHandler,

            // VisualElement
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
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
            [OptionalArgument] FSharpOption<object> tag,

            // View
            [OptionalArgument] FSharpOption<Color> shellBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellForegroundColor,
            [OptionalArgument] FSharpOption<Color> shellDisabledColor,
            [OptionalArgument] FSharpOption<Color> shellTabBarBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellTabBarForegroundColor,
            [OptionalArgument] FSharpOption<Color> shellTitleColor,
            [OptionalArgument] FSharpOption<Color> shellUnselectedColor,
            [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior,
            [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior,
            [OptionalArgument] FSharpOption<bool> shellTabBarIsVisible,
            [OptionalArgument] FSharpOption<ViewElement> shellTitleView,

            [OptionalArgument] FSharpOption<FSharpFunc<Unit, bool>> onBackButtonPressed)
        {
            // Counts the non-null options so the builder can be sized before any Add call. For
            // example, a call that supplies only title and pages gives a count of 2.
            var attribCount = CountSome(
                onBackButtonPressed, barBackgroundColor, barTextColor, pages, popped, poppedToRoot, pushed,
                backgroundImage, icon, isBusy, padding, title, toolbarItems, useSafeArea, appearing, disappearing,
                layoutChanged, backgroundImageSource, iconImageSource,
                anchorX, anchorY, backgroundColor, flowDirection, height, inputTransparent, isEnabled, isTabStop,
                isVisible, minimumHeight, minimumWidth, opacity, resources, rotation, rotationX, rotationY,
                scale, scaleX, scaleY, styles, styleSheets, tabIndex, translationX, translationY, visual, width,
                focused, unfocused, style, styleClasses, shellBackButtonBehavior, shellBackgroundColor,
                shellDisabledColor, shellForegroundColor, shellFlyoutBehavior, shellSearchHandler,
                shellTabBarBackgroundColor, shellTabBarForegroundColor, shellTabBarIsVisible, shellTitleColor,
                shellTitleView, shellUnselectedColor, automationId, classId, styleId, @ref, tag, created);
            // The builder is sized by the count above, so the options counted there and the
            // options added below are meant to line up.
            var attribBuilder = new AttributesBuilder(attribCount);

            // View
            if (@ref != null) attribBuilder.Add(ViewElement.RefAttribKey, @ref.Value);
            // The tag is stored under the key from Fabulous.XamarinForms.ViewExtensions, not under
            // a ViewAttributes key like the other values.
            if (tag != null)
            {
                var v = tag.Value;
                attribBuilder.Add(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, v);
            }
            // The created callback is stored as it is, with no wrapping, unlike the event
            // callbacks further down.
            if (created != null) attribBuilder.Add(ViewElement.CreatedAttribKey, created.Value);

            // Element

            if (automationId != null) attribBuilder.Add(ViewAttributes.AutomationIdAttribKey, automationId.Value);
            if (classId != null) attribBuilder.Add(ViewAttributes.ClassIdAttribKey, classId.Value);
            if (styleId != null) attribBuilder.Add(ViewAttributes.StyleIdAttribKey, styleId.Value);

            if (style != null)
            {
                var v = style.Value;
                attribBuilder.Add(ViewAttributes.StyleAttribKey, v);
            }

            // Style classes arrive as an F# list but are stored as an array. ArrayModule.OfList
            // keeps the list's order, so ["a"; "b"] becomes an array with "a" at index 0.
            if (styleClasses != null)
            {
                var v = ArrayModule.OfList(styleClasses.Value);
                attribBuilder.Add(ViewAttributes.StyleClassAttribKey, v);
            }

            //Shell

            if (shellBackButtonBehavior != null)
            {
                var v = shellBackButtonBehavior.Value;
                attribBuilder.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, v);
            }

            // The shell options below follow one pattern: read the option's value and add it under
            // the matching Shell key with no conversion.
            if (shellBackgroundColor != null)
            {
                var v = shellBackgroundColor.Value;
                attribBuilder.Add(ViewAttributes.ShellBackgroundColorAttribKey, v);
            }

            if (shellDisabledColor != null)
            {
                var v = shellDisabledColor.Value;
                attribBuilder.Add(ViewAttributes.ShellDisabledColorAttribKey, v);
            }

            if (shellForegroundColor != null)
            {
                var v = shellForegroundColor.Value;
                attribBuilder.Add(ViewAttributes.ShellForegroundColorAttribKey, v);
            }

            if (shellFlyoutBehavior != null)
            {
                var v = shellFlyoutBehavior.Value;
                attribBuilder.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, v);
            }

            if (shellSearchHandler != null)
            {
                var v = shellSearchHandler.Value;
                attribBuilder.Add(ViewAttributes.ShellSearchHandlerAttribKey, v);
            }

            if (shellTabBarBackgroundColor != null)
            {
                var v = shellTabBarBackgroundColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarBackgroundColorAttribKey, v);
            }

            if (shellTabBarForegroundColor != null)
            {
                var v = shellTabBarForegroundColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, v);
            }

            if (shellTabBarIsVisible != null)
            {
                var v = shellTabBarIsVisible.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, v);
            }

            if (shellTitleColor != null)
            {
                var v = shellTitleColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTitleColorAttribKey, v);
            }

            if (shellTitleView != null)
            {
                var v = shellTitleView.Value;
                attribBuilder.Add(ViewAttributes.ShellTitleViewAttribKey, v);
            }

            if (shellUnselectedColor != null)
            {
                var v = shellUnselectedColor.Value;
                attribBuilder.Add(ViewAttributes.ShellUnselectedColorAttribKey, v);
            }

            // VisualElement
            if (anchorX != null) attribBuilder.Add(ViewAttributes.AnchorXAttribKey, anchorX.Value);
            if (anchorY != null) attribBuilder.Add(ViewAttributes.AnchorYAttribKey, anchorY.Value);
            if (backgroundColor != null) attribBuilder.Add(ViewAttributes.BackgroundColorAttribKey, backgroundColor.Value);
            if (flowDirection != null) attribBuilder.Add(ViewAttributes.FlowDirectionAttribKey, flowDirection.Value);
            if (height != null) attribBuilder.Add(ViewAttributes.HeightRequestAttribKey, height.Value);
            if (inputTransparent != null) attribBuilder.Add(ViewAttributes.InputTransparentAttribKey, inputTransparent.Value);
            if (isEnabled != null) attribBuilder.Add(ViewAttributes.IsEnabledAttribKey, isEnabled.Value);
            if (isTabStop != null) attribBuilder.Add(ViewAttributes.IsTabStopAttribKey, isTabStop.Value);
            if (isVisible != null) attribBuilder.Add(ViewAttributes.IsVisibleAttribKey, isVisible.Value);
            if (minimumHeight != null) attribBuilder.Add(ViewAttributes.MinimumHeightRequestAttribKey, minimumHeight.Value);
            if (minimumWidth != null) attribBuilder.Add(ViewAttributes.MinimumWidthRequestAttribKey, minimumWidth.Value);
            if (opacity != null) attribBuilder.Add(ViewAttributes.OpacityAttribKey, opacity.Value);

            // Resources, styles, style sheets, toolbar items and pages all go through the same
            // list-to-array conversion before they are stored.
            if (resources != null)
            {
                var v = ArrayModule.OfList(resources.Value);
                attribBuilder.Add(ViewAttributes.ResourcesAttribKey, v);
            }
            if (rotation != null) attribBuilder.Add(ViewAttributes.RotationAttribKey, rotation.Value);
            if (rotationX != null) attribBuilder.Add(ViewAttributes.RotationXAttribKey, rotationX.Value);
            if (rotationY != null) attribBuilder.Add(ViewAttributes.RotationYAttribKey, rotationY.Value);
            if (scale != null) attribBuilder.Add(ViewAttributes.ScaleAttribKey, scale.Value);
            if (scaleX != null) attribBuilder.Add(ViewAttributes.ScaleXAttribKey, scaleX.Value);
            if (scaleY != null) attribBuilder.Add(ViewAttributes.ScaleYAttribKey, scaleY.Value);
            if (styles != null)
            {
                var v = ArrayModule.OfList(styles.Value);
                attribBuilder.Add(ViewAttributes.StylesAttribKey, v);
            }
            if (styleSheets != null)
            {
                var v = ArrayModule.OfList(styleSheets.Value);
                attribBuilder.Add(ViewAttributes.StyleSheetsAttribKey, v);
            }
            if (tabIndex != null)
            {
                var v = tabIndex.Value;
                attribBuilder.Add(ViewAttributes.TabIndexAttribKey, v);
            }
            if (translationX != null) attribBuilder.Add(ViewAttributes.TranslationXAttribKey, translationX.Value);
            if (translationY != null) attribBuilder.Add(ViewAttributes.TranslationYAttribKey, translationY.Value);
            if (visual != null) attribBuilder.Add(ViewAttributes.VisualAttribKey, visual.Value);
            if (width != null) attribBuilder.Add(ViewAttributes.WidthRequestAttribKey, width.Value);
            // Focus events are adapted to EventHandler<FocusEventArgs>. The wrapper drops the
            // sender and passes only the event args to the F# function.
            if (focused != null)
            {
                var callback = focused.Value;
                var v = new EventHandler<FocusEventArgs>((_sender, _args) => callback.Invoke(_args));
                attribBuilder.Add(ViewAttributes.VisualElementFocusedAttribKey, v);
            }
            if (unfocused != null)
            {
                var callback = unfocused.Value;
                var v = new EventHandler<FocusEventArgs>((_sender, _args) => callback.Invoke(_args));
                attribBuilder.Add(ViewAttributes.VisualElementUnfocusedAttribKey, v);
            }

            //Page

            if (backgroundImage != null) attribBuilder.Add(ViewAttributes.BackgroundImageSourceAttribKey, backgroundImage.Value);
            if (icon != null) attribBuilder.Add(ViewAttributes.IconImageSourceAttribKey, icon.Value);
            if (isBusy != null) attribBuilder.Add(ViewAttributes.IsBusyAttribKey, isBusy.Value);
            if (padding != null) attribBuilder.Add(ViewAttributes.PaddingAttribKey, padding.Value);
            if (title != null) attribBuilder.Add(ViewAttributes.TitleAttribKey, title.Value);
            if (toolbarItems != null)
            {
                var v = ArrayModule.OfList(toolbarItems.Value);
                attribBuilder.Add(ViewAttributes.ToolbarItemsAttribKey, v);
            }
            if (useSafeArea != null) attribBuilder.Add(ViewAttributes.UseSafeAreaAttribKey, useSafeArea.Value);
            // Appearing, disappearing and layout-changed use the non-generic EventHandler. Their
            // F# functions take unit, which is passed as null from C#, so both the sender and the
            // args are discarded.
            if (appearing != null)
            {
                var callback = appearing.Value;
                var v = new EventHandler((_sender, _args) => callback.Invoke(null));
                attribBuilder.Add(ViewAttributes.AppearingAttribKey, v);
            }
            if (disappearing != null)
            {
                var callback = disappearing.Value;
                var v = new EventHandler((_sender, _args) => callback.Invoke(null));
                attribBuilder.Add(ViewAttributes.DisappearingAttribKey, v);
            }
            if (layoutChanged != null)
            {
                var callback = layoutChanged.Value;
                var v = new EventHandler((_sender, _args) => callback.Invoke(null));
                attribBuilder.Add(ViewAttributes.PageLayoutChangedAttribKey, v);
            }
            // An image source option is an image value, an ImageSource or a file path.
            if (backgroundImageSource != null) attribBuilder.Add(ViewAttributes.BackgroundImageSourceAttribKey, ImageOf(backgroundImageSource.Value));
            // The icon goes through ImageOf in the same way as the background image on the line
            // above, so a string here is treated as a file path.
            if (iconImageSource != null) attribBuilder.Add(ViewAttributes.IconImageSourceAttribKey, ImageOf(iconImageSource.Value));


            // NavigationPage/extension attributes

            if (barBackgroundColor != null) attribBuilder.Add(ViewAttributes.BarBackgroundColorAttribKey, barBackgroundColor.Value);
            if (barTextColor != null) attribBuilder.Add(ViewAttributes.BarTextColorAttribKey, barTextColor.Value);

            // The pages are stored as an array, in list order, under the stock navigation-page
            // key. They are read by the navigation update that PageUpdater calls.
            if (pages != null)
            {
                var v = ArrayModule.OfList(pages.Value);
                attribBuilder.Add(ViewAttributes.PagesAttribKey, v);
            }
            // Popped, poppedToRoot and pushed are each wrapped in
            // EventHandler<NavigationEventArgs>. The wrapper ignores the sender and passes the
            // NavigationEventArgs on to the F# function.
            if (popped != null)
            {
                var callback = popped.Value;
                var v = new EventHandler<NavigationEventArgs>((_sender, _args) => callback.Invoke(_args));
                attribBuilder.Add(ViewAttributes.PoppedAttribKey, v);
            }
            if (poppedToRoot != null)
            {
                var callback = poppedToRoot.Value;
                var v = new EventHandler<NavigationEventArgs>((_sender, _args) => callback.Invoke(_args));
                attribBuilder.Add(ViewAttributes.PoppedToRootAttribKey, v);
            }
            if (pushed != null)
            {
                var callback = pushed.Value;
                var v = new EventHandler<NavigationEventArgs>((_sender, _args) => callback.Invoke(_args));
                attribBuilder.Add(ViewAttributes.PushedAttribKey, v);
            }

            // ExtendedNavigationPage attributes
            if (onBackButtonPressed != null)
            {
                // The F# function takes unit and returns bool. The wrapper below calls it with
                // null, which stands for unit, and returns its result unchanged.
                var callback = onBackButtonPressed.Value;
                // A new closure is created on every call to the factory, so two builds of the same
                // view carry delegate objects that are not equal, even when they wrap the same F#
                // function.
                var v = new Func<bool>(() => callback.Invoke(null));
                attribBuilder.Add(OnBackButtonPressed, v);
            }

            // FuncConvert turns the .NET delegates into F# functions, which is the form
            // ViewElement.Create accepts.
            var create = FuncConvert.FromFunc(new Func<ExtendedPage>(PageFactory));
            // The update function receives the previous element (ValueNone on first render), the
            // current element, and the live page that the element describes.
            var update = FuncConvert.FromAction(
                new Action<FSharpValueOption<ViewElement>, ViewElement, ExtendedPage>(PageUpdater));
            // The attached-property updater receives an int key along with the previous element,
            // the current element and the target object.
            var updateAttachedProperties = FuncConvert.FromAction(
                new Action<int, FSharpValueOption<ViewElement>, ViewElement, object>(AttachedPropertyUpdater));

            // The element records the page type, the three functions and the collected attributes.
            // Fabulous calls create and update when it renders the element.
            return ViewElement.Create<ExtendedPage>(create, update, updateAttachedProperties, attribBuilder);
        }

        /// <summary>
        /// Counts the non-null entries. Since an F# None is null, this equals the number of
        /// supplied options. An empty argument array gives 0.
        /// </summary>
        private static int CountSome(params object[] options)
        {
            var count = 0;
            foreach (var option in options)
            {
                // Any non-null option counts as one, whatever value it wraps, so Some false and
                // Some 0.0 are counted too.
                if (option != null) count++;
            }
            return count;
        }

        /// <summary>
        /// Resolves an untyped image option in three steps. A value that is already
        /// InputTypes.Image.Value is returned unchanged. A string is wrapped with NewImagePath.
        /// Anything else is cast to ImageSource and wrapped with NewImageSource; that cast throws
        /// InvalidCastException for any other type, and a null source passes through as null.
        /// </summary>
        private static InputTypes.Image.Value ImageOf(object source) =>
            source as InputTypes.Image.Value ?? (source is string path ? InputTypes.Image.Value.NewImagePath(path) : InputTypes.Image.Value.NewImageSource((ImageSource)source));

        /// <summary>
        /// Each call returns a new page with OnBackButtonPressedCallback unset. PageUpdater sets
        /// the callback on the first update if the element carries one.
        /// </summary>
        private static ExtendedPage PageFactory()
        {
            return new ExtendedPage();
        }

        /// <summary>
        /// Diffs only the back-button attribute and leaves the navigation-page attributes to
        /// ViewBuilders.
        /// </summary>
        private static void PageUpdater(FSharpValueOption<ViewElement> prevOpt, ViewElement curr, ExtendedPage target)
        {
            // Applies the navigation-page attributes, such as pages and bar colors, from prev to
            // curr before the extension attribute is handled.
            ViewBuilders.UpdateNavigationPage(prevOpt, curr, target);
            // On first render there is no previous element, so the previous value is treated as
            // absent. A current callback is then always assigned further down.
            var prevValueOpt = prevOpt.IsSome
                ? prevOpt.Value.TryGetAttributeKeyed(OnBackButtonPressed)
                : FSharpValueOption<Func<bool>>.ValueNone;
            var currValueOpt = curr.TryGetAttributeKeyed(OnBackButtonPressed);

            // Delegate equality compares the method and the target object. A freshly built element
            // carries a new closure, so in most cases this check fails and the assignment below
            // runs. The early return applies when both elements hold the same delegate instance.
            if (prevValueOpt.IsSome && currValueOpt.IsSome && Equals(prevValueOpt.Value, currValueOpt.Value))
            {
                return;
            }

            // The current element has no callback. If the previous one had one, it is cleared so
            // the page stops calling a stale delegate. If neither element had one, nothing
            // changes.
            if (currValueOpt.IsNone)
            {
                if (prevValueOpt.IsSome)
                {
                    target.OnBackButtonPressedCallback = null;
                }
                return;
            }

            // Reached when the callback is new or has changed. The page keeps only the latest
            // delegate and replaces any earlier one.
            target.OnBackButtonPressedCallback = currValueOpt.Value;
        }

        /// <summary>
        /// Adds nothing of its own for this page type. Every key is passed straight to the stock
        /// navigation-page attached-property update.
        /// </summary>
        private static void AttachedPropertyUpdater(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
        {
            ViewBuilders.UpdateNavigationPageAttachedProperties(key, prev, curr, target);
        }
    }
}
