/*
 * Builds a Fabulous view element for a search bar control that adds a corner radius and a corner
 * color to the standard search bar and view attributes. CreateSearchBar counts the optional
 * arguments the caller supplied and sizes an AttributesBuilder to that count. It adds one
 * attribute for each supplied argument, then passes the builder to ViewElement.Create together
 * with a control factory, an updater and an attached-properties updater. The nested closure
 * classes convert F# functions to .NET event handlers and carry the shared builder into option
 * callbacks. On each update, SearchBarUpdater first applies the standard search bar update and
 * then compares the two corner attributes of the previous and current element, writing to the
 * control only when a value is new, changed or removed.
 */
using System;
using Fabulous;
using Xamarin.Forms;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Messenger.Xamarin.ExtendedSearchBar;
using ViewAttributes = Fabulous.XamarinForms.ViewAttributes;

namespace Fabulous.Messenger.ExtendedSearchBar {
    /// <summary>
    /// Static holder for the search bar builder and its helper closures; the nested classes are
    /// internal and are wired together by CreateSearchBar and the functions it passes to
    /// ViewElement.Create.
    /// </summary>
    [AutoOpen]
    public static class SearchBarExtensions
    {
        /// <summary>
        /// Key under which the corner radius is stored in the attribute list. CornerRadiusSetter
        /// writes with it and SearchBarUpdater reads with it, so both sides must use this same
        /// property. The getter forwards to App.Layout.SearchBarAttributeKeys on every access
        /// rather than holding its own copy.
        /// </summary>
        public static AttributeKey<double> CornerRadiusAttribKey => App.Layout.SearchBarAttributeKeys.CornerRadiusKey;

        /// <summary>
        /// Key for the corner color. It follows the same rule as the radius key: CornerColorSetter
        /// writes under it and SearchBarUpdater looks it up, so the two must stay paired.
        /// </summary>
        public static AttributeKey<Xamarin.Forms.Color> CornerColorAttribKey => App.Layout.SearchBarAttributeKeys.CornerColorKey;

        /// <summary>
        /// Each parameter is optional for F# callers through OptionalArgument. An omitted argument
        /// arrives as null, which is how F# represents None, so each one is tested with != null
        /// below. Only supplied arguments become attributes, so a call with no arguments produces
        /// an element with an empty attribute list. List arguments arrive as F# lists and are
        /// stored as arrays, and event callbacks are F# functions that are wrapped into .NET
        /// delegates before storage. The method returns a description only; ControlFactory
        /// constructs the control.
        /// </summary>
        public static ViewElement CreateSearchBar(
            [OptionalArgument]  FSharpOption<string> key,
            [OptionalArgument]  FSharpOption<double> cornerRadius,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> cornerColor,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.EditorAutoSizeOption> autoSize,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.FontAttributes> fontAttributes,
            [OptionalArgument]  FSharpOption<string> fontFamily,
            [OptionalArgument]  FSharpOption<Fabulous.XamarinForms.InputTypes.FontSize.Value> fontSize,
            [OptionalArgument]  FSharpOption<bool> isTextPredictionEnabled,
            [OptionalArgument]  FSharpOption<bool> isReadOnly,
            [OptionalArgument]  FSharpOption<bool> isSpellCheckEnabled,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Keyboard> keyboard,
            [OptionalArgument]  FSharpOption<int> maxLength,
            [OptionalArgument]  FSharpOption<double> characterSpacing,
            [OptionalArgument]  FSharpOption<string> placeholder,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> placeholderColor,
            [OptionalArgument]  FSharpOption<string> text,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> textColor,
            [OptionalArgument]  FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.LayoutOptions> horizontalOptions,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Thickness> margin,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.LayoutOptions> verticalOptions,
            [OptionalArgument]  FSharpOption<double> anchorX,
            [OptionalArgument]  FSharpOption<double> anchorY,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> backgroundColor,
            [OptionalArgument]  FSharpOption<FSharpList<ViewElement>> behaviors,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.FlowDirection> flowDirection,
            [OptionalArgument]  FSharpOption<double> height,
            [OptionalArgument]  FSharpOption<bool> inputTransparent,
            [OptionalArgument]  FSharpOption<bool> isEnabled,
            [OptionalArgument]  FSharpOption<bool> isTabStop,
            [OptionalArgument]  FSharpOption<bool> isVisible,
            [OptionalArgument]  FSharpOption<double> minimumHeight,
            [OptionalArgument]  FSharpOption<double> minimumWidth,
            [OptionalArgument]  FSharpOption<double> opacity,
            [OptionalArgument]  FSharpOption<FSharpList<Tuple<string,object>>> resources,
            [OptionalArgument]  FSharpOption<double> rotation,
            [OptionalArgument]  FSharpOption<double> rotationX,
            [OptionalArgument]  FSharpOption<double> rotationY,
            [OptionalArgument]  FSharpOption<double> scale,
            [OptionalArgument]  FSharpOption<double> scaleX,
            [OptionalArgument]  FSharpOption<double> scaleY,
            [OptionalArgument]  FSharpOption<FSharpList<Style>> styles,
            [OptionalArgument]  FSharpOption<FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets,
            [OptionalArgument]  FSharpOption<int> tabIndex,
            [OptionalArgument]  FSharpOption<double> translationX,
            [OptionalArgument]  FSharpOption<double> translationY,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.IVisual> visual,
            [OptionalArgument]  FSharpOption<double> width,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Style> style,
            [OptionalArgument]  FSharpOption<FSharpList<string>> styleClasses,
            [OptionalArgument]  FSharpOption<ViewElement> shellBackButtonBehavior,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellBackgroundColor,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellDisabledColor,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellForegroundColor,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.FlyoutBehavior> shellFlyoutBehavior,
            [OptionalArgument]  FSharpOption<bool> shellNavBarIsVisible,
            [OptionalArgument]  FSharpOption<ViewElement> shellSearchHandler,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellTabBarBackgroundColor,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellTabBarDisabledColor,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellTabBarForegroundColor,
            [OptionalArgument]  FSharpOption<bool> shellTabBarIsVisible,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellTabBarTitleColor,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellTabBarUnselectedColor,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellTitleColor,
            [OptionalArgument]  FSharpOption<ViewElement> shellTitleView,
            [OptionalArgument]  FSharpOption<Xamarin.Forms.Color> shellUnselectedColor,
            [OptionalArgument]  FSharpOption<bool> shellNavBarHasShadow,
            [OptionalArgument]  FSharpOption<string> automationId,
            [OptionalArgument]  FSharpOption<string> classId,
            [OptionalArgument]  FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument]  FSharpOption<ViewElement> menu,
            [OptionalArgument]  FSharpOption<string> styleId,
            [OptionalArgument]  FSharpOption<ViewRef<SearchBarMessage>> @ref,
            [OptionalArgument]  FSharpOption<object> tag,
            [OptionalArgument]  FSharpOption<FSharpFunc<string, Unit>> completed,
            [OptionalArgument]  FSharpOption<FSharpFunc<TextChangedEventArgs, Unit>> textChanged,
            [OptionalArgument]  FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
            [OptionalArgument]  FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused,
            [OptionalArgument]  FSharpOption<FSharpFunc<SearchBarMessage, Unit>> created)
        {

            // Counts the supplied arguments so the builder can be sized to them. The two corner
            // options use OptionModule.Count, which yields 0 for None and 1 for Some; the null
            // checks below give the same result for the other arguments. For example, a call that
            // supplies only text and cornerRadius gives 0 + 0 + 1 here and one increment for text,
            // so attribCount is 2.
            var attribCount =
            0 +
                Microsoft.FSharp.Core.OptionModule.Count(cornerRadius) +
                Microsoft.FSharp.Core.OptionModule.Count(cornerColor);
            // Each null check here has a matching Add further down. A new parameter needs both a
            // check and an Add, so that the count stays equal to the number of attributes actually
            // written into the builder.
            if (autoSize != null) attribCount++;
            if (fontAttributes != null) attribCount++;
            if (fontFamily != null) attribCount++;
            if (fontSize != null) attribCount++;
            if (isTextPredictionEnabled != null) attribCount++;
            // completed is counted in the middle of this list but added at the very end. The order
            // of counting does not matter, only that each counted argument is added exactly once.
            if (completed != null) attribCount++;
            if (isReadOnly != null) attribCount++;
            if (isSpellCheckEnabled != null) attribCount++;
            if (keyboard != null) attribCount++;
            if (maxLength != null) attribCount++;
            if (characterSpacing != null) attribCount++;
            if (placeholder != null) attribCount++;
            if (placeholderColor != null) attribCount++;
            if (text != null) attribCount++;
            if (textColor != null) attribCount++;
            if (textChanged != null) attribCount++;
            if (gestureRecognizers != null) attribCount++;
            if (horizontalOptions != null) attribCount++;
            if (margin != null) attribCount++;
            if (verticalOptions != null) attribCount++;
            if (anchorX != null) attribCount++;
            if (anchorY != null) attribCount++;
            if (backgroundColor != null) attribCount++;
            if (behaviors != null) attribCount++;
            if (flowDirection != null) attribCount++;
            if (height != null) attribCount++;
            if (inputTransparent != null) attribCount++;
            if (isEnabled != null) attribCount++;
            if (isTabStop != null) attribCount++;
            if (isVisible != null) attribCount++;
            if (minimumHeight != null) attribCount++;
            if (minimumWidth != null) attribCount++;
            if (opacity != null) attribCount++;
            if (resources != null) attribCount++;
            if (rotation != null) attribCount++;
            if (rotationX != null) attribCount++;
            if (rotationY != null) attribCount++;
            if (scale != null) attribCount++;
            if (scaleX != null) attribCount++;
            if (scaleY != null) attribCount++;
            if (styles != null) attribCount++;
            if (styleSheets != null) attribCount++;
            if (tabIndex != null) attribCount++;
            if (translationX != null) attribCount++;
            if (translationY != null) attribCount++;
            if (visual != null) attribCount++;
            if (width != null) attribCount++;
            if (focused != null) attribCount++;
            if (unfocused != null) attribCount++;
            if (style != null) attribCount++;
            if (styleClasses != null) attribCount++;
            if (shellBackButtonBehavior != null) attribCount++;
            if (shellBackgroundColor != null) attribCount++;
            if (shellDisabledColor != null) attribCount++;
            if (shellForegroundColor != null) attribCount++;
            if (shellFlyoutBehavior != null) attribCount++;
            if (shellNavBarIsVisible != null) attribCount++;
            if (shellSearchHandler != null) attribCount++;
            if (shellTabBarBackgroundColor != null) attribCount++;
            if (shellTabBarDisabledColor != null) attribCount++;
            if (shellTabBarForegroundColor != null) attribCount++;
            if (shellTabBarIsVisible != null) attribCount++;
            if (shellTabBarTitleColor != null) attribCount++;
            if (shellTabBarUnselectedColor != null) attribCount++;
            if (shellTitleColor != null) attribCount++;
            if (shellTitleView != null) attribCount++;
            if (shellUnselectedColor != null) attribCount++;
            if (shellNavBarHasShadow != null) attribCount++;
            if (automationId != null) attribCount++;
            if (classId != null) attribCount++;
            if (effects != null) attribCount++;
            if (menu != null) attribCount++;
            if (styleId != null) attribCount++;
            if (@ref != null) attribCount++;
            // key, ref, tag and created are counted like every other argument. They are stored in
            // the same builder, but under ViewElement and ViewExtensions keys rather than
            // ViewAttributes keys.
            if (key != null) attribCount++;
            if (tag != null) attribCount++;
            if (created != null) attribCount++;

            // Sized from attribCount. Every attribute goes into this one builder, including the
            // two corner attributes added later through the setter closures, and
            // ViewElement.Create receives it at the end.
            var attribBuilder = new AttributesBuilder(attribCount);

            if (@ref != null) {
                var value = @ref.Value;
                // The typed ViewRef is stored as its Unbox value under the general RefAttribKey.
                attribBuilder.Add(ViewElement.RefAttribKey, value.Unbox);
            }
            if (key != null) {
                var value = key.Value;
                // The key string is stored as given; this method does not inspect or validate it.
                attribBuilder.Add(ViewElement.KeyAttribKey, value);
            }
            if (tag != null) {
                var value = tag.Value;
                attribBuilder.Add(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, value);
            }
            if (created != null) {
                var value = created.Value;
                // CreatedAttribKey holds a function over object, so the typed callback is wrapped
                // in CreatedCallbackWrapper, which casts the created control back to
                // SearchBarMessage before calling it.
                attribBuilder.Add(ViewElement.CreatedAttribKey, ((FSharpFunc<object, Unit>)new CreatedCallbackWrapper(value)));
            }

            // Build AutomationId attributes
            if (automationId != null) {
                var value = automationId.Value;
                attribBuilder.Add(ViewAttributes.AutomationIdAttribKey, value);
            }

            // Build ClassId attributes
            if (classId != null) {
                var value = classId.Value;
                attribBuilder.Add(ViewAttributes.ClassIdAttribKey, value);
            }

            // Build Effects attributes
            if (effects != null) {
                var value = effects.Value;
                // Effects, like the other list-valued arguments, are turned into an array with
                // ArrayModule.OfList before storage. An empty list becomes an empty array and is
                // still stored, because only None is skipped.
                attribBuilder.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(value));
            }

            // Build Menu attributes
            if (menu != null) {
                var value = menu.Value;
                attribBuilder.Add(ViewAttributes.MenuAttribKey, value);
            }

            // Build StyleId attributes
            if (styleId != null) {
                var value = styleId.Value;
                attribBuilder.Add(ViewAttributes.StyleIdAttribKey, value);
            }

            // Build Style attributes
            if (style != null) {
                var value = style.Value;
                attribBuilder.Add(ViewAttributes.StyleAttribKey, value);
            }

            // Build StyleClass attributes
            if (styleClasses != null) {
                var value = styleClasses.Value;
                attribBuilder.Add(ViewAttributes.StyleClassAttribKey, ArrayModule.OfList(value));
            }

            // Build ShellBackButtonBehavior attributes
            if (shellBackButtonBehavior != null) {
                var value = shellBackButtonBehavior.Value;
                attribBuilder.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, value);
            }

            // Build ShellBackgroundColor attributes
            if (shellBackgroundColor != null) {
                var value = shellBackgroundColor.Value;
                attribBuilder.Add(ViewAttributes.ShellBackgroundColorAttribKey, value);
            }

            // Build ShellDisabledColor attributes
            if (shellDisabledColor != null) {
                var value = shellDisabledColor.Value;
                attribBuilder.Add(ViewAttributes.ShellDisabledColorAttribKey, value);
            }

            // Build ShellForegroundColor attributes
            if (shellForegroundColor != null) {
                var value = shellForegroundColor.Value;
                attribBuilder.Add(ViewAttributes.ShellForegroundColorAttribKey, value);
            }

            // Build ShellFlyoutBehavior attributes
            if (shellFlyoutBehavior != null) {
                var value = shellFlyoutBehavior.Value;
                attribBuilder.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, value);
            }

            // Build ShellNavBarIsVisible attributes
            if (shellNavBarIsVisible != null) {
                var value = shellNavBarIsVisible.Value;
                attribBuilder.Add(ViewAttributes.ShellNavBarIsVisibleAttribKey, value);
            }

            // Build ShellSearchHandler attributes
            if (shellSearchHandler != null) {
                var value = shellSearchHandler.Value;
                attribBuilder.Add(ViewAttributes.ShellSearchHandlerAttribKey, value);
            }

            // Build ShellTabBarBackgroundColor attributes
            if (shellTabBarBackgroundColor != null) {
                var value = shellTabBarBackgroundColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarBackgroundColorAttribKey, value);
            }

            // Build ShellTabBarDisabledColor attributes
            if (shellTabBarDisabledColor != null) {
                var value = shellTabBarDisabledColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarDisabledColorAttribKey, value);
            }

            // Build ShellTabBarForegroundColor attributes
            if (shellTabBarForegroundColor != null) {
                var value = shellTabBarForegroundColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, value);
            }

            // Build ShellTabBarIsVisible attributes
            if (shellTabBarIsVisible != null) {
                var value = shellTabBarIsVisible.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, value);
            }

            // Build ShellTabBarTitleColor attributes
            if (shellTabBarTitleColor != null) {
                var value = shellTabBarTitleColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarTitleColorAttribKey, value);
            }

            // Build ShellTabBarUnselectedColor attributes
            if (shellTabBarUnselectedColor != null) {
                var value = shellTabBarUnselectedColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTabBarUnselectedColorAttribKey, value);
            }

            // Build ShellTitleColor attributes
            if (shellTitleColor != null) {
                var value = shellTitleColor.Value;
                attribBuilder.Add(ViewAttributes.ShellTitleColorAttribKey, value);
            }

            // Build ShellTitleView attributes
            if (shellTitleView != null) {
                var value = shellTitleView.Value;
                attribBuilder.Add(ViewAttributes.ShellTitleViewAttribKey, value);
            }

            // Build ShellUnselectedColor attributes
            if (shellUnselectedColor != null) {
                var value = shellUnselectedColor.Value;
                attribBuilder.Add(ViewAttributes.ShellUnselectedColorAttribKey, value);
            }

            // Build ShellNavBarHasShadow attributes
            if (shellNavBarHasShadow != null) {
                var value = shellNavBarHasShadow.Value;
                attribBuilder.Add(ViewAttributes.ShellNavBarHasShadowAttribKey, value);
            }
            // Build AnchorX attributes
            if (anchorX != null) {
                var value = anchorX.Value;
                attribBuilder.Add(ViewAttributes.AnchorXAttribKey, value);
            }

            // Build AnchorY attributes
            if (anchorY != null) {
                var value = anchorY.Value;
                attribBuilder.Add(ViewAttributes.AnchorYAttribKey, value);
            }

            // Build BackgroundColor attributes
            if (backgroundColor != null) {
                var value = backgroundColor.Value;
                attribBuilder.Add(ViewAttributes.BackgroundColorAttribKey, value);
            }

            // Build Behaviors attributes
            if (behaviors != null) {
                var value = behaviors.Value;
                attribBuilder.Add(ViewAttributes.BehaviorsAttribKey, ArrayModule.OfList(value));
            }

            // Build FlowDirection attributes
            if (flowDirection != null) {
                var value = flowDirection.Value;
                attribBuilder.Add(ViewAttributes.FlowDirectionAttribKey, value);
            }

            // Build HeightRequest attributes
            if (height != null) {
                var value = height.Value;
                attribBuilder.Add(ViewAttributes.HeightRequestAttribKey, value);
            }

            // Build InputTransparent attributes
            if (inputTransparent != null) {
                var value = inputTransparent.Value;
                attribBuilder.Add(ViewAttributes.InputTransparentAttribKey, value);
            }

            // Build IsEnabled attributes
            if (isEnabled != null) {
                var value = isEnabled.Value;
                attribBuilder.Add(ViewAttributes.IsEnabledAttribKey, value);
            }

            // Build IsTabStop attributes
            if (isTabStop != null) {
                var value = isTabStop.Value;
                attribBuilder.Add(ViewAttributes.IsTabStopAttribKey, value);
            }

            // Build IsVisible attributes
            if (isVisible != null) {
                var value = isVisible.Value;
                attribBuilder.Add(ViewAttributes.IsVisibleAttribKey, value);
            }

            // Build MinimumHeightRequest attributes
            if (minimumHeight != null) {
                var value = minimumHeight.Value;
                attribBuilder.Add(ViewAttributes.MinimumHeightRequestAttribKey, value);
            }

            // Build MinimumWidthRequest attributes
            if (minimumWidth != null) {
                var value = minimumWidth.Value;
                attribBuilder.Add(ViewAttributes.MinimumWidthRequestAttribKey, value);
            }

            // Build Opacity attributes
            if (opacity != null) {
                var value = opacity.Value;
                attribBuilder.Add(ViewAttributes.OpacityAttribKey, value);
            }

            // Build Resources attributes
            if (resources != null) {
                var value = resources.Value;
                // Resources are name and object pairs. The pairs are kept unchanged; only the
                // surrounding list becomes an array.
                attribBuilder.Add(ViewAttributes.ResourcesAttribKey, ArrayModule.OfList(value));
            }

            // Build Rotation attributes
            if (rotation != null) {
                var value = rotation.Value;
                attribBuilder.Add(ViewAttributes.RotationAttribKey, value);
            }

            // Build RotationX attributes
            if (rotationX != null) {
                var value = rotationX.Value;
                attribBuilder.Add(ViewAttributes.RotationXAttribKey, value);
            }

            // Build RotationY attributes
            if (rotationY != null) {
                var value = rotationY.Value;
                attribBuilder.Add(ViewAttributes.RotationYAttribKey, value);
            }

            // Build Scale attributes
            if (scale != null) {
                var value = scale.Value;
                attribBuilder.Add(ViewAttributes.ScaleAttribKey, value);
            }

            // Build ScaleX attributes
            if (scaleX != null) {
                var value = scaleX.Value;
                attribBuilder.Add(ViewAttributes.ScaleXAttribKey, value);
            }

            // Build ScaleY attributes
            if (scaleY != null) {
                var value = scaleY.Value;
                attribBuilder.Add(ViewAttributes.ScaleYAttribKey, value);
            }

            // Build Styles attributes
            if (styles != null) {
                var value = styles.Value;
                attribBuilder.Add(ViewAttributes.StylesAttribKey, ArrayModule.OfList(value));
            }

            // Build StyleSheets attributes
            if (styleSheets != null) {
                var value = styleSheets.Value;
                attribBuilder.Add(ViewAttributes.StyleSheetsAttribKey, ArrayModule.OfList(value));
            }

            // Build TabIndex attributes
            if (tabIndex != null) {
                var value = tabIndex.Value;
                attribBuilder.Add(ViewAttributes.TabIndexAttribKey, value);
            }

            // Build TranslationX attributes
            if (translationX != null) {
                var value = translationX.Value;
                attribBuilder.Add(ViewAttributes.TranslationXAttribKey, value);
            }

            // Build TranslationY attributes
            if (translationY != null) {
                var value = translationY.Value;
                attribBuilder.Add(ViewAttributes.TranslationYAttribKey, value);
            }

            // Build Visual attributes
            if (visual != null) {
                var value = visual.Value;
                attribBuilder.Add(ViewAttributes.VisualAttribKey, value);
            }

            // Build WidthRequest attributes
            if (width != null) {
                var value = width.Value;
                attribBuilder.Add(ViewAttributes.WidthRequestAttribKey, value);
            }

            // Build VisualElementFocused attributes
            if (focused != null) {
                var value = focused.Value;
                // The F# callback is captured in a FocusedHandler and exposed as an
                // EventHandler<FocusEventArgs> through its Invoke method. The sender is dropped,
                // so only the event args reach the callback.
                attribBuilder.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusedHandler(value).Invoke));
            }

            // Build VisualElementUnfocused attributes
            if (unfocused != null) {
                var value = unfocused.Value;
                // Same conversion as for focused, using a separate UnfocusedHandler instance so
                // each event keeps its own callback.
                attribBuilder.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new UnfocusedHandler(value).Invoke));
            }
            // Build GestureRecognizers attributes
            if (gestureRecognizers != null) {
                var value = gestureRecognizers.Value;
                attribBuilder.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(value));
            }

            // Build HorizontalOptions attributes
            if (horizontalOptions != null) {
                var value = horizontalOptions.Value;
                attribBuilder.Add(ViewAttributes.HorizontalOptionsAttribKey, value);
            }

            // Build Margin attributes
            if (margin != null) {
                var value = margin.Value;
                attribBuilder.Add(ViewAttributes.MarginAttribKey, value);
            }

            // Build VerticalOptions attributes
            if (verticalOptions != null) {
                var value = verticalOptions.Value;
                attribBuilder.Add(ViewAttributes.VerticalOptionsAttribKey, value);
            }
            // Build IsReadOnly attributes
            if (isReadOnly != null) {
                var value = isReadOnly.Value;
                attribBuilder.Add(ViewAttributes.IsReadOnlyAttribKey, value);
            }

            // Build IsSpellCheckEnabled attributes
            if (isSpellCheckEnabled != null) {
                var value = isSpellCheckEnabled.Value;
                attribBuilder.Add(ViewAttributes.IsSpellCheckEnabledAttribKey, value);
            }

            // Build Keyboard attributes
            if (keyboard != null) {
                var value = keyboard.Value;
                attribBuilder.Add(ViewAttributes.KeyboardAttribKey, value);
            }

            // Build MaxLength attributes
            if (maxLength != null) {
                var value = maxLength.Value;
                attribBuilder.Add(ViewAttributes.MaxLengthAttribKey, value);
            }

            // Build CharacterSpacing attributes
            if (characterSpacing != null) {
                var value = characterSpacing.Value;
                attribBuilder.Add(ViewAttributes.CharacterSpacingAttribKey, value);
            }

            // Build Placeholder attributes
            if (placeholder != null) {
                var value = placeholder.Value;
                attribBuilder.Add(ViewAttributes.PlaceholderAttribKey, value);
            }

            // Build PlaceholderColor attributes
            if (placeholderColor != null) {
                var value = placeholderColor.Value;
                attribBuilder.Add(ViewAttributes.PlaceholderColorAttribKey, value);
            }

            // Build Text attributes
            if (text != null) {
                var value = text.Value;
                attribBuilder.Add(ViewAttributes.TextAttribKey, value);
            }

            // Build TextColor attributes
            if (textColor != null) {
                var value = textColor.Value;
                attribBuilder.Add(ViewAttributes.TextColorAttribKey, value);
            }

            // Build TextChanged attributes
            if (textChanged != null) {
                var value = textChanged.Value;
                // TextChangedHandler turns the F# callback into an
                // EventHandler<TextChangedEventArgs> and passes only the event args on.
                attribBuilder.Add(ViewAttributes.TextChangedAttribKey, new EventHandler<TextChangedEventArgs>(new TextChangedHandler(value).Invoke));
            }
            // Build AutoSize attributes
            if (autoSize != null) {
                var value = autoSize.Value;
                attribBuilder.Add(ViewAttributes.AutoSizeAttribKey, value);
            }

            // Build FontAttributes attributes
            if (fontAttributes != null) {
                var value = fontAttributes.Value;
                attribBuilder.Add(ViewAttributes.FontAttributesAttribKey, value);
            }

            // Build FontFamily attributes
            if (fontFamily != null) {
                var value = fontFamily.Value;
                attribBuilder.Add(ViewAttributes.FontFamilyAttribKey, value);
            }

            // Build FontSize attributes
            if (fontSize != null) {
                var value = fontSize.Value;
                // The FontSize.Value is stored as received, with no conversion to a numeric size
                // here.
                attribBuilder.Add(ViewAttributes.FontSizeAttribKey, value);
            }

            // Build IsTextPredictionEnabled attributes
            if (isTextPredictionEnabled != null) {
                var value = isTextPredictionEnabled.Value;
                attribBuilder.Add(ViewAttributes.IsTextPredictionEnabledAttribKey, value);
            }

            // Build Completed attributes
            if (completed != null) {
                var value = completed.Value;
                // The completed callback takes a string. It is converted with
                // ViewConverters.makeEditorCompletedEventHandler rather than wrapped by one of the
                // local handler classes.
                attribBuilder.Add(ViewAttributes.CompletedAttribKey, Fabulous.XamarinForms.ViewConverters.makeEditorCompletedEventHandler(value));
            }
            // The factory is passed as a function rather than a control, so each time it is
            // invoked it builds a new SearchBarMessage.
            FSharpFunc<Unit, SearchBarMessage> create = new ControlFactory();
            // OptionModule.Iterate runs the setter only for Some, so the corner radius attribute
            // is added exactly when OptionModule.Count counted it above. For None, nothing is
            // added.
            Microsoft.FSharp.Core.OptionModule.Iterate<double>(new CornerRadiusSetter(attribBuilder), cornerRadius);
            // Same pattern for the corner color. Both corner attributes are added after all the
            // standard attributes.
            Microsoft.FSharp.Core.OptionModule.Iterate<Xamarin.Forms.Color>(new CornerColorSetter(attribBuilder), cornerColor);
            // The updater runs the standard search bar update and then the corner radius and color
            // comparisons (see SearchBarUpdater).
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<SearchBarMessage, Unit>>> updater = new SearchBarUpdater();
            // The attached-properties updater is generic. It is specialized to object on the next
            // line because Create expects a function whose target parameter is object.
            FSharpTypeFunc attacher = new AttachedPropertiesSpecializer();
            // Hands over the factory, the updater, the object-specialized attached-properties
            // updater and the filled builder. The cast is needed because Specialize returns
            // object.
            return ViewElement.Create<SearchBarMessage>(create, updater, (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)attacher.Specialize<object>(), attribBuilder);
        }

        /// <summary>
        /// Converts the typed created callback to the object-based signature that CreatedAttribKey
        /// stores.
        /// </summary>
        internal sealed class CreatedCallbackWrapper : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// Set once in the constructor and read on every Invoke.
            /// </summary>
            public FSharpFunc<SearchBarMessage, Unit> createdFunc;

            internal CreatedCallbackWrapper(FSharpFunc<SearchBarMessage, Unit> createdFunc)
            {
                this.createdFunc = createdFunc;
            }

            /// <summary>
            /// Called with the created control; returns the unit that the typed callback returns.
            /// </summary>
            public override Unit Invoke(object target)
            {
                // The cast throws InvalidCastException if the target is anything other than a
                // SearchBarMessage, so this wrapper fits only controls of that type.
                return createdFunc.Invoke((SearchBarMessage)target);
            }
        }

        /// <summary>
        /// Holds the focused callback so its Invoke method can be bound as an
        /// EventHandler&lt;FocusEventArgs&gt; delegate.
        /// </summary>
        internal sealed class FocusedHandler
        {
            public FSharpFunc<FocusEventArgs, Unit> callback;

            public FocusedHandler(FSharpFunc<FocusEventArgs, Unit> callback)
            {
                this.callback = callback;
            }

            /// <summary>
            /// Matches the EventHandler signature; the sender is ignored and the callback's unit
            /// result is discarded.
            /// </summary>
            internal void Invoke(object sender, FocusEventArgs args)
            {
                callback.Invoke(args);
            }
        }

        /// <summary>
        /// Same shape as FocusedHandler, kept as its own class for the unfocused callback.
        /// </summary>
        internal sealed class UnfocusedHandler
        {
            public FSharpFunc<FocusEventArgs, Unit> callback;

            public UnfocusedHandler(FSharpFunc<FocusEventArgs, Unit> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, FocusEventArgs args)
            {
                callback.Invoke(args);
            }
        }

        /// <summary>
        /// Holds the text-changed callback so its Invoke method can be bound as an
        /// EventHandler&lt;TextChangedEventArgs&gt;.
        /// </summary>
        internal sealed class TextChangedHandler
        {
            public FSharpFunc<TextChangedEventArgs, Unit> callback;

            public TextChangedHandler(FSharpFunc<TextChangedEventArgs, Unit> callback)
            {
                this.callback = callback;
            }

            /// <summary>
            /// The sender is ignored; only the text-changed args are passed to the F# callback.
            /// </summary>
            internal void Invoke(object sender, TextChangedEventArgs args)
            {
                callback.Invoke(args);
            }
        }

        /// <summary>
        /// F# function from unit to a new control. It ignores its argument and returns a fresh
        /// SearchBarMessage on every call, so no instance is shared between calls.
        /// </summary>
        internal sealed class ControlFactory : FSharpFunc<Unit, SearchBarMessage>
        {
            internal ControlFactory()
            {
            }

            public override SearchBarMessage Invoke(Unit unitVar0)
            {
                return new SearchBarMessage();
            }
        }

        /// <summary>
        /// Closure over the shared AttributesBuilder so that OptionModule.Iterate can add the
        /// corner radius. It writes into the same builder that CreateSearchBar later passes to
        /// ViewElement.Create.
        /// </summary>
        internal sealed class CornerRadiusSetter : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal CornerRadiusSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Adds one corner radius attribute per call. In CreateSearchBar, Iterate calls it at
            /// most once.
            /// </summary>
            public override Unit Invoke(double x)
            {
                attribBuilder.Add(CornerRadiusAttribKey, x);
                // Null is how F# represents unit, so returning null fulfils the FSharpFunc<double,
                // Unit> signature.
                return null;
            }
        }

        /// <summary>
        /// Corner color counterpart of CornerRadiusSetter, writing under CornerColorAttribKey into
        /// the same shared builder.
        /// </summary>
        internal sealed class CornerColorSetter : FSharpFunc<Xamarin.Forms.Color, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal CornerColorSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Adds one corner color attribute per call; the unit result is returned as null, as in
            /// the radius setter.
            /// </summary>
            public override Unit Invoke(Xamarin.Forms.Color x)
            {
                attribBuilder.Add(CornerColorAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Two-argument setter that SearchBarUpdater calls through InvokeFast. Because it derives
        /// from the optimized closure type, InvokeFast can pass the control and the value in one
        /// call instead of through a curried chain.
        /// </summary>
        internal sealed class CornerRadiusUpdater : OptimizedClosures.FSharpFunc<SearchBarMessage, double, Unit>
        {
            internal CornerRadiusUpdater()
            {
            }

            /// <summary>
            /// Writes straight to the control's CornerRadius property with no comparison;
            /// SearchBarUpdater decides whether to call it.
            /// </summary>
            public override Unit Invoke(SearchBarMessage x, double v)
            {
                x.CornerRadius = v;
                return null;
            }
        }

        /// <summary>
        /// Corner color counterpart of CornerRadiusUpdater, assigning CornerColor directly.
        /// </summary>
        internal sealed class CornerColorUpdater : OptimizedClosures.FSharpFunc<SearchBarMessage, Xamarin.Forms.Color, Unit>
        {
            internal CornerColorUpdater()
            {
            }

            public override Unit Invoke(SearchBarMessage x, Xamarin.Forms.Color v)
            {
                x.CornerColor = v;
                return null;
            }
        }

        /// <summary>
        /// Update function passed to ViewElement.Create. prev is ValueNone when there is no earlier
        /// element to compare against, source is the new description, and target is the control to
        /// change.
        /// </summary>
        internal sealed class SearchBarUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, SearchBarMessage, Unit>
        {
            internal SearchBarUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, SearchBarMessage target)
            {
                // Standard search bar and view attributes are handled by
                // ViewBuilders.UpdateSearchBar; this class then handles the two corner attributes
                // itself.
                ViewBuilders.UpdateSearchBar(prev, source, target);

                // A new stateless CornerRadiusUpdater is created on each update call.
                FSharpFunc<SearchBarMessage, FSharpFunc<double, Unit>> setCornerRadius = new CornerRadiusUpdater();
                // With no previous element, the previous radius is treated as absent, so a
                // supplied current radius is always written on the first update.
                var prevCornerRadius = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(CornerRadiusAttribKey)
                    : FSharpValueOption<double>.ValueNone;
                // Read from the new element with the same key that CornerRadiusSetter wrote under.
                var currCornerRadius = source.TryGetAttributeKeyed(CornerRadiusAttribKey);
                // Four cases, for example: previous 8 and current 8 does nothing; previous none
                // and current 4 writes 4; previous 8 and current none resets to 0; previous none
                // and current none does nothing. The comparison uses ==, so a NaN radius never
                // counts as equal and is written again on every update.
                if (prevCornerRadius.IsSome && currCornerRadius.IsSome && prevCornerRadius.Value == currCornerRadius.Value) {
                }
                else if (currCornerRadius.IsNone) {
                    // Resets only when the radius was present before and has now been removed. The
                    // reset value is 0, not whatever value the control started with.
                    if (prevCornerRadius.IsSome)
                        FSharpFunc<SearchBarMessage, double>.InvokeFast<Unit>(setCornerRadius, target, 0d);
                }
                else {
                    // Reached when the current radius is present and the previous one was either
                    // absent or different.
                    FSharpFunc<SearchBarMessage, double>.InvokeFast<Unit>(setCornerRadius, target, currCornerRadius.Value);
                }

                // A fresh CornerColorUpdater is made on every update, like the radius updater
                // above.
                FSharpFunc<SearchBarMessage, FSharpFunc<Xamarin.Forms.Color, Unit>> setCornerColor = new CornerColorUpdater();
                // Same previous-value lookup as for the radius. The color section ends the method,
                // so every path from here returns null as unit.
                var prevCornerColor = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(CornerColorAttribKey)
                    : FSharpValueOption<Xamarin.Forms.Color>.ValueNone;
                var currCornerColor = source.TryGetAttributeKeyed(CornerColorAttribKey);
                // Colors are compared with Equals. When both are present and equal, nothing is
                // written and the method ends.
                if (prevCornerColor.IsSome && currCornerColor.IsSome && prevCornerColor.Value.Equals(currCornerColor.Value)) {
                    return null;
                }
                // A removed color is reset to default(Xamarin.Forms.Color), the struct's default
                // value, but only if a previous color existed.
                if (currCornerColor.IsNone) {
                    // Neither element has a color, so the control is left untouched.
                    if (prevCornerColor.IsNone) {
                        return null;
                    }
                    return FSharpFunc<SearchBarMessage, Xamarin.Forms.Color>.InvokeFast<Unit>(setCornerColor, target, default(Xamarin.Forms.Color));
                }
                // Reached when the current color is present and either new or different;
                // InvokeFast passes target and value to CornerColorUpdater in one call.
                return FSharpFunc<SearchBarMessage, Xamarin.Forms.Color>.InvokeFast<Unit>(setCornerColor, target, currCornerColor.Value);
            }
        }

        /// <summary>
        /// Type function that produces the attached-properties updater for a chosen target type;
        /// CreateSearchBar asks for it at object.
        /// </summary>
        internal sealed class AttachedPropertiesSpecializer : FSharpTypeFunc
        {
            internal AttachedPropertiesSpecializer()
            {
            }

            /// <summary>
            /// Each call returns a new AttachedPropertiesUpdater&lt;T&gt; holding a reference back
            /// to this specializer.
            /// </summary>
            public override object Specialize<T>()
            {
                return new AttachedPropertiesUpdater<T>(this);
            }
        }

        /// <summary>
        /// Four-argument updater that receives an integer key, the previous and current elements
        /// and the target. T is the type it was specialized with, which is object in
        /// CreateSearchBar.
        /// </summary>
        internal sealed class AttachedPropertiesUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            /// <summary>
            /// Back-reference to the specializer that created this instance; Invoke does not read
            /// it.
            /// </summary>
            public AttachedPropertiesSpecializer typeFunction;

            internal AttachedPropertiesUpdater(AttachedPropertiesSpecializer typeFunction)
            {
                this.typeFunction = typeFunction;
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                // Forwards every call to ViewBuilders.UpdateEditorAttachedProperties with the
                // arguments unchanged, then returns null as unit.
                ViewBuilders.UpdateEditorAttachedProperties(key, prev, curr, target);
                return null;
            }
        }
    }
}
