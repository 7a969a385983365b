/*
 * Builds a Fabulous view element for a custom input field control and applies its attributes to
 * the live control on each update. CreateInputField counts the optional arguments the caller
 * supplied and sizes an AttributesBuilder with that count. It adds one attribute per supplied
 * option, then hands the builder to ViewElement.Create along with a factory for a new
 * InputFieldControl and two update functions. UpdateInputField first runs the stock Entry updater
 * with the control, then uses UpdateAttribute to push five extra keys onto the control by
 * comparing the previous element with the new one. The five key properties at the top are the
 * shared link between the creating and updating steps.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using InputFieldControl = Messenger.Xamarin.InputField.InputFieldControl;
using UiAttributeKeys = App.Layout.UiAttributeKeys;

namespace Fabulous.Messenger.InputField
{
    /// <summary>
    /// Static helper that exposes the input field's extra attribute keys and the element builder.
    /// It holds no state of its own, so every call works only from its arguments and from the
    /// previous and current view elements.
    /// </summary>
    [AutoOpen]
    public static class InputFieldExtensions
    {
        /// <summary>
        /// Returns the shared key from UiAttributeKeys on every access. CreateInputField stores
        /// keepFocus under this key and UpdateInputField reads it back with the same key, so both
        /// sides must keep using this property or the value is written but never applied.
        /// </summary>
        public static AttributeKey<bool> KeepFocusAttribKey => UiAttributeKeys.KeepFocus;

        /// <summary>
        /// Key for the corner radius as a double. When a later element drops it, UpdateInputField
        /// resets the control to 0.0.
        /// </summary>
        public static AttributeKey<double> CornerRadiusAttribKey => UiAttributeKeys.CornerRadius;

        /// <summary>
        /// Key for the border flag. An absent value after a present one resets the control's
        /// UseBorder to false.
        /// </summary>
        public static AttributeKey<bool> UseBorderAttribKey => UiAttributeKeys.UseBorder;

        /// <summary>
        /// Key for the IsOTPInput flag, which is reset to false when a later element drops it.
        /// </summary>
        public static AttributeKey<bool> IsOTPInputAttribKey => UiAttributeKeys.IsOTPInput;

        /// <summary>
        /// Key for the FocusByDefault flag, which is reset to false when a later element drops it.
        /// </summary>
        public static AttributeKey<bool> FocusByDefaultAttribKey => UiAttributeKeys.FocusByDefault;

        /// <summary>
        /// Every argument is an F# option. An omitted argument arrives as None, which is a null
        /// reference in .NET, and the method adds no attribute for it, so the element carries only
        /// what the caller set. The result describes the control rather than being the control; the
        /// control itself is made later through the factory passed to ViewElement.Create.
        /// </summary>
        public static ViewElement CreateInputField(
            [OptionalArgument] FSharpOption<string> text,
            [OptionalArgument] FSharpOption<string> key,
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
            [OptionalArgument] FSharpOption<string> automationId,
            [OptionalArgument] FSharpOption<Color> backgroundColor,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors,
            [OptionalArgument] FSharpOption<double> characterSpacing,
            [OptionalArgument] FSharpOption<string> classId,
            [OptionalArgument] FSharpOption<ClearButtonVisibility> clearButtonVisibility,
            [OptionalArgument] FSharpOption<FSharpFunc<string, Unit>> completed,
            [OptionalArgument] FSharpOption<FSharpFunc<InputFieldControl, Unit>> created,
            [OptionalArgument] FSharpOption<int> cursorPosition,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument] FSharpOption<FlowDirection> flowDirection,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
            [OptionalArgument] FSharpOption<FontAttributes> fontAttributes,
            [OptionalArgument] FSharpOption<string> fontFamily,
            [OptionalArgument] FSharpOption<InputTypes.FontSize.Value> fontSize,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument] FSharpOption<double> height,
            [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions,
            [OptionalArgument] FSharpOption<TextAlignment> horizontalTextAlignment,
            [OptionalArgument] FSharpOption<bool> inputTransparent,
            [OptionalArgument] FSharpOption<bool> isEnabled,
            [OptionalArgument] FSharpOption<bool> isPassword,
            [OptionalArgument] FSharpOption<bool> isReadOnly,
            [OptionalArgument] FSharpOption<bool> isSpellCheckEnabled,
            [OptionalArgument] FSharpOption<bool> isTabStop,
            [OptionalArgument] FSharpOption<bool> isTextPredictionEnabled,
            [OptionalArgument] FSharpOption<bool> isVisible,
            [OptionalArgument] FSharpOption<Keyboard> keyboard,
            [OptionalArgument] FSharpOption<Thickness> margin,
            [OptionalArgument] FSharpOption<int> maxLength,
            [OptionalArgument] FSharpOption<ViewElement> menu,
            [OptionalArgument] FSharpOption<double> minimumHeight,
            [OptionalArgument] FSharpOption<double> minimumWidth,
            [OptionalArgument] FSharpOption<double> opacity,
            [OptionalArgument] FSharpOption<string> placeholder,
            [OptionalArgument] FSharpOption<Color> placeholderColor,
            [OptionalArgument] FSharpOption<double> cornerRadius,
            [OptionalArgument] FSharpOption<ViewRef<InputFieldControl>> @ref,
            [OptionalArgument] FSharpOption<FSharpList<Tuple<string, object>>> resources,
            [OptionalArgument] FSharpOption<FSharpFunc<Unit, Unit>> returnCommand,
            [OptionalArgument] FSharpOption<bool> returnCommandCanExecute,
            [OptionalArgument] FSharpOption<ReturnType> returnType,
            [OptionalArgument] FSharpOption<double> rotation,
            [OptionalArgument] FSharpOption<double> rotationX,
            [OptionalArgument] FSharpOption<double> rotationY,
            [OptionalArgument] FSharpOption<double> scale,
            [OptionalArgument] FSharpOption<double> scaleX,
            [OptionalArgument] FSharpOption<double> scaleY,
            [OptionalArgument] FSharpOption<int> selectionLength,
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
            [OptionalArgument] FSharpOption<Style> style,
            [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses,
            [OptionalArgument] FSharpOption<string> styleId,
            [OptionalArgument] FSharpOption<FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets,
            [OptionalArgument] FSharpOption<FSharpList<Style>> styles,
            [OptionalArgument] FSharpOption<int> tabIndex,
            [OptionalArgument] FSharpOption<object> tag,
            [OptionalArgument] FSharpOption<FSharpFunc<TextChangedEventArgs, Unit>> textChanged,
            [OptionalArgument] FSharpOption<Color> textColor,
            [OptionalArgument] FSharpOption<double> translationX,
            [OptionalArgument] FSharpOption<double> translationY,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused,
            [OptionalArgument] FSharpOption<bool> useBorder,
            [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions,
            [OptionalArgument] FSharpOption<TextAlignment> verticalTextAlignment,
            [OptionalArgument] FSharpOption<IVisual> visual,
            [OptionalArgument] FSharpOption<double> width,
            [OptionalArgument] FSharpOption<bool> keepFocus,
            [OptionalArgument] FSharpOption<bool> isOTPInput,
            [OptionalArgument] FSharpOption<bool> focusByDefault)
        {
            // OptionModule.Count gives 1 for Some and 0 for None, so the sum is the number of
            // attributes the Add steps below will store, and the builder can be sized once. For
            // example, a call with only text and placeholder gives attribCount = 2. A new argument
            // needs both a term here and an Add step below, or the count and the contents drift
            // apart.
            int attribCount =
                OptionModule.Count(keepFocus)
                + OptionModule.Count(cornerRadius)
                + OptionModule.Count(useBorder)
                + OptionModule.Count(focusByDefault)
                + OptionModule.Count(isOTPInput)
                + OptionModule.Count(clearButtonVisibility)
                + OptionModule.Count(cursorPosition)
                + OptionModule.Count(fontAttributes)
                + OptionModule.Count(fontFamily)
                + OptionModule.Count(fontSize)
                + OptionModule.Count(horizontalTextAlignment)
                + OptionModule.Count(isPassword)
                + OptionModule.Count(isTextPredictionEnabled)
                + OptionModule.Count(returnCommand)
                + OptionModule.Count(returnCommandCanExecute)
                + OptionModule.Count(returnType)
                + OptionModule.Count(selectionLength)
                + OptionModule.Count(verticalTextAlignment)
                + OptionModule.Count(completed)
                + OptionModule.Count(isReadOnly)
                + OptionModule.Count(isSpellCheckEnabled)
                + OptionModule.Count(keyboard)
                + OptionModule.Count(maxLength)
                + OptionModule.Count(characterSpacing)
                + OptionModule.Count(placeholder)
                + OptionModule.Count(placeholderColor)
                + OptionModule.Count(text)
                + OptionModule.Count(textColor)
                + OptionModule.Count(textChanged)
                + OptionModule.Count(gestureRecognizers)
                + OptionModule.Count(horizontalOptions)
                + OptionModule.Count(margin)
                + OptionModule.Count(verticalOptions)
                + OptionModule.Count(anchorX)
                + OptionModule.Count(anchorY)
                + OptionModule.Count(backgroundColor)
                + OptionModule.Count(behaviors)
                + OptionModule.Count(flowDirection)
                + OptionModule.Count(height)
                + OptionModule.Count(inputTransparent)
                + OptionModule.Count(isEnabled)
                + OptionModule.Count(isTabStop)
                + OptionModule.Count(isVisible)
                + OptionModule.Count(minimumHeight)
                + OptionModule.Count(minimumWidth)
                + OptionModule.Count(opacity)
                + OptionModule.Count(resources)
                + OptionModule.Count(rotation)
                + OptionModule.Count(rotationX)
                + OptionModule.Count(rotationY)
                + OptionModule.Count(scale)
                + OptionModule.Count(scaleX)
                + OptionModule.Count(scaleY)
                + OptionModule.Count(styles)
                + OptionModule.Count(styleSheets)
                + OptionModule.Count(tabIndex)
                + OptionModule.Count(translationX)
                + OptionModule.Count(translationY)
                + OptionModule.Count(visual)
                + OptionModule.Count(width)
                + OptionModule.Count(focused)
                + OptionModule.Count(unfocused)
                + OptionModule.Count(style)
                + OptionModule.Count(styleClasses)
                + OptionModule.Count(shellBackButtonBehavior)
                + OptionModule.Count(shellBackgroundColor)
                + OptionModule.Count(shellDisabledColor)
                + OptionModule.Count(shellForegroundColor)
                + OptionModule.Count(shellFlyoutBehavior)
                + OptionModule.Count(shellNavBarIsVisible)
                + OptionModule.Count(shellPresentationMode)
                + OptionModule.Count(shellSearchHandler)
                + OptionModule.Count(shellTabBarBackgroundColor)
                + OptionModule.Count(shellTabBarDisabledColor)
                + OptionModule.Count(shellTabBarForegroundColor)
                + OptionModule.Count(shellTabBarIsVisible)
                + OptionModule.Count(shellTabBarTitleColor)
                + OptionModule.Count(shellTabBarUnselectedColor)
                + OptionModule.Count(shellTitleColor)
                + OptionModule.Count(shellTitleView)
                + OptionModule.Count(shellUnselectedColor)
                + OptionModule.Count(shellNavBarHasShadow)
                + OptionModule.Count(automationId)
                + OptionModule.Count(classId)
                + OptionModule.Count(effects)
                + OptionModule.Count(menu)
                + OptionModule.Count(styleId)
                + OptionModule.Count(@ref)
                + OptionModule.Count(key)
                + OptionModule.Count(tag)
                + OptionModule.Count(created);

            // The builder is created with the precomputed count and then filled in place by the
            // steps below, before being passed to ViewElement.Create.
            var attribBuilder = new AttributesBuilder(attribCount);

            // The null test is how a None option is detected. Unbox on the typed view reference
            // yields the untyped form that RefAttribKey stores.
            if (@ref != null)
                attribBuilder.Add(ViewElement.RefAttribKey, @ref.Value.Unbox);

            // A Some holding null still passes this test and is stored, because only the option
            // itself is checked for null; the same holds for the other string arguments.
            if (key != null)
                attribBuilder.Add(ViewElement.KeyAttribKey, key.Value);

            // The generic argument is given as object, so the tag is stored under the object-typed
            // tag key whatever its runtime type.
            if (tag != null)
                attribBuilder.Add<object>(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tag.Value);

            // The framework's created hook receives the control as object, so the caller's typed
            // callback has to be adapted before it is stored.
            if (created != null)
            {
                // Unwrapping into a local lets the lambda close over the function itself rather
                // than the option that holds it.
                FSharpFunc<InputFieldControl, Unit> createdCallback = created.Value;
                // The lambda casts the object to InputFieldControl, the type built by the factory
                // given to ViewElement.Create, then calls the caller's callback with it.
                attribBuilder.Add(
                    ViewElement.CreatedAttribKey,
                    FuncConvert.FromFunc<object, Unit>(target => createdCallback.Invoke((InputFieldControl)target)));
            }

            // Most ViewAttributes entries below follow one pattern: when the option is Some, its
            // value goes under the matching shared key unchanged.
            if (automationId != null)
                attribBuilder.Add(ViewAttributes.AutomationIdAttribKey, automationId.Value);

            if (classId != null)
                attribBuilder.Add(ViewAttributes.ClassIdAttribKey, classId.Value);

            // The F# list is turned into an array with ArrayModule.OfList because the effects key
            // holds an array. Behaviors, resources, styles, style sheets, style classes and
            // gesture recognizers below are converted the same way.
            if (effects != null)
                attribBuilder.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(effects.Value));

            if (menu != null)
                attribBuilder.Add(ViewAttributes.MenuAttribKey, menu.Value);

            if (styleId != null)
                attribBuilder.Add(ViewAttributes.StyleIdAttribKey, styleId.Value);

            if (style != null)
                attribBuilder.Add(ViewAttributes.StyleAttribKey, style.Value);

            // Style classes are plain strings, and the list becomes a string array under the style
            // class key.
            if (styleClasses != null)
                attribBuilder.Add(ViewAttributes.StyleClassAttribKey, ArrayModule.OfList(styleClasses.Value));

            // The shell-related values are stored like any other attribute. This method never
            // reads them back; their effect depends on the updaters handed to ViewElement.Create
            // at the end.
            if (shellBackButtonBehavior != null)
                attribBuilder.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, shellBackButtonBehavior.Value);

            if (shellBackgroundColor != null)
                attribBuilder.Add(ViewAttributes.ShellBackgroundColorAttribKey, shellBackgroundColor.Value);

            if (shellDisabledColor != null)
                attribBuilder.Add(ViewAttributes.ShellDisabledColorAttribKey, shellDisabledColor.Value);

            if (shellForegroundColor != null)
                attribBuilder.Add(ViewAttributes.ShellForegroundColorAttribKey, shellForegroundColor.Value);

            if (shellFlyoutBehavior != null)
                attribBuilder.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, shellFlyoutBehavior.Value);

            if (shellNavBarIsVisible != null)
                attribBuilder.Add(ViewAttributes.ShellNavBarIsVisibleAttribKey, shellNavBarIsVisible.Value);

            if (shellPresentationMode != null)
                attribBuilder.Add(ViewAttributes.ShellPresentationModeAttribKey, shellPresentationMode.Value);

            if (shellSearchHandler != null)
                attribBuilder.Add(ViewAttributes.ShellSearchHandlerAttribKey, shellSearchHandler.Value);

            if (shellTabBarBackgroundColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarBackgroundColorAttribKey, shellTabBarBackgroundColor.Value);

            if (shellTabBarDisabledColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarDisabledColorAttribKey, shellTabBarDisabledColor.Value);

            if (shellTabBarForegroundColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, shellTabBarForegroundColor.Value);

            if (shellTabBarIsVisible != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, shellTabBarIsVisible.Value);

            if (shellTabBarTitleColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarTitleColorAttribKey, shellTabBarTitleColor.Value);

            if (shellTabBarUnselectedColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarUnselectedColorAttribKey, shellTabBarUnselectedColor.Value);

            if (shellTitleColor != null)
                attribBuilder.Add(ViewAttributes.ShellTitleColorAttribKey, shellTitleColor.Value);

            if (shellTitleView != null)
                attribBuilder.Add(ViewAttributes.ShellTitleViewAttribKey, shellTitleView.Value);

            if (shellUnselectedColor != null)
                attribBuilder.Add(ViewAttributes.ShellUnselectedColorAttribKey, shellUnselectedColor.Value);

            if (shellNavBarHasShadow != null)
                attribBuilder.Add(ViewAttributes.ShellNavBarHasShadowAttribKey, shellNavBarHasShadow.Value);

            if (anchorX != null)
                attribBuilder.Add(ViewAttributes.AnchorXAttribKey, anchorX.Value);

            if (anchorY != null)
                attribBuilder.Add(ViewAttributes.AnchorYAttribKey, anchorY.Value);

            if (backgroundColor != null)
                attribBuilder.Add(ViewAttributes.BackgroundColorAttribKey, backgroundColor.Value);

            if (behaviors != null)
                attribBuilder.Add(ViewAttributes.BehaviorsAttribKey, ArrayModule.OfList(behaviors.Value));

            if (flowDirection != null)
                attribBuilder.Add(ViewAttributes.FlowDirectionAttribKey, flowDirection.Value);

            // Height and width go under the request keys, HeightRequestAttribKey and
            // WidthRequestAttribKey, which in Xamarin.Forms ask the layout for a size rather than
            // fixing it.
            if (height != null)
                attribBuilder.Add(ViewAttributes.HeightRequestAttribKey, height.Value);

            if (inputTransparent != null)
                attribBuilder.Add(ViewAttributes.InputTransparentAttribKey, inputTransparent.Value);

            if (isEnabled != null)
                attribBuilder.Add(ViewAttributes.IsEnabledAttribKey, isEnabled.Value);

            if (isTabStop != null)
                attribBuilder.Add(ViewAttributes.IsTabStopAttribKey, isTabStop.Value);

            if (isVisible != null)
                attribBuilder.Add(ViewAttributes.IsVisibleAttribKey, isVisible.Value);

            if (minimumHeight != null)
                attribBuilder.Add(ViewAttributes.MinimumHeightRequestAttribKey, minimumHeight.Value);

            if (minimumWidth != null)
                attribBuilder.Add(ViewAttributes.MinimumWidthRequestAttribKey, minimumWidth.Value);

            if (opacity != null)
                attribBuilder.Add(ViewAttributes.OpacityAttribKey, opacity.Value);

            // Resources are name and value pairs. The list of tuples becomes an array of the same
            // tuples.
            if (resources != null)
                attribBuilder.Add(ViewAttributes.ResourcesAttribKey, ArrayModule.OfList(resources.Value));

            if (rotation != null)
                attribBuilder.Add(ViewAttributes.RotationAttribKey, rotation.Value);

            if (rotationX != null)
                attribBuilder.Add(ViewAttributes.RotationXAttribKey, rotationX.Value);

            if (rotationY != null)
                attribBuilder.Add(ViewAttributes.RotationYAttribKey, rotationY.Value);

            if (scale != null)
                attribBuilder.Add(ViewAttributes.ScaleAttribKey, scale.Value);

            if (scaleX != null)
                attribBuilder.Add(ViewAttributes.ScaleXAttribKey, scaleX.Value);

            if (scaleY != null)
                attribBuilder.Add(ViewAttributes.ScaleYAttribKey, scaleY.Value);

            if (styles != null)
                attribBuilder.Add(ViewAttributes.StylesAttribKey, ArrayModule.OfList(styles.Value));

            if (styleSheets != null)
                attribBuilder.Add(ViewAttributes.StyleSheetsAttribKey, ArrayModule.OfList(styleSheets.Value));

            if (tabIndex != null)
                attribBuilder.Add(ViewAttributes.TabIndexAttribKey, tabIndex.Value);

            if (translationX != null)
                attribBuilder.Add(ViewAttributes.TranslationXAttribKey, translationX.Value);

            if (translationY != null)
                attribBuilder.Add(ViewAttributes.TranslationYAttribKey, translationY.Value);

            if (visual != null)
                attribBuilder.Add(ViewAttributes.VisualAttribKey, visual.Value);

            if (width != null)
                attribBuilder.Add(ViewAttributes.WidthRequestAttribKey, width.Value);

            // Focus callbacks are adapted into standard EventHandler delegates. The sender is
            // dropped, and only the FocusEventArgs reach the F# function.
            if (focused != null)
            {
                FSharpFunc<FocusEventArgs, Unit> focusedCallback = focused.Value;
                attribBuilder.Add(
                    ViewAttributes.VisualElementFocusedAttribKey,
                    new EventHandler<FocusEventArgs>((sender, args) => focusedCallback.Invoke(args)));
            }

            // Uses the same adaptation as the focused callback, stored under the unfocused event
            // key.
            if (unfocused != null)
            {
                FSharpFunc<FocusEventArgs, Unit> unfocusedCallback = unfocused.Value;
                attribBuilder.Add(
                    ViewAttributes.VisualElementUnfocusedAttribKey,
                    new EventHandler<FocusEventArgs>((sender, args) => unfocusedCallback.Invoke(args)));
            }

            if (gestureRecognizers != null)
                attribBuilder.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers.Value));

            if (horizontalOptions != null)
                attribBuilder.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions.Value);

            if (margin != null)
                attribBuilder.Add(ViewAttributes.MarginAttribKey, margin.Value);

            if (verticalOptions != null)
                attribBuilder.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions.Value);

            // From here on come the text-entry attributes, which UpdateInputField passes on
            // together with the control to ViewBuilders.UpdateEntry.
            if (isReadOnly != null)
                attribBuilder.Add(ViewAttributes.IsReadOnlyAttribKey, isReadOnly.Value);

            if (isSpellCheckEnabled != null)
                attribBuilder.Add(ViewAttributes.IsSpellCheckEnabledAttribKey, isSpellCheckEnabled.Value);

            if (keyboard != null)
                attribBuilder.Add(ViewAttributes.KeyboardAttribKey, keyboard.Value);

            if (maxLength != null)
                attribBuilder.Add(ViewAttributes.MaxLengthAttribKey, maxLength.Value);

            if (characterSpacing != null)
                attribBuilder.Add(ViewAttributes.CharacterSpacingAttribKey, characterSpacing.Value);

            if (placeholder != null)
                attribBuilder.Add(ViewAttributes.PlaceholderAttribKey, placeholder.Value);

            if (placeholderColor != null)
                attribBuilder.Add(ViewAttributes.PlaceholderColorAttribKey, placeholderColor.Value);

            if (text != null)
                attribBuilder.Add(ViewAttributes.TextAttribKey, text.Value);

            if (textColor != null)
                attribBuilder.Add(ViewAttributes.TextColorAttribKey, textColor.Value);

            // Text-change callbacks get the same EventHandler adaptation as the focus callbacks,
            // passing only the TextChangedEventArgs on.
            if (textChanged != null)
            {
                FSharpFunc<TextChangedEventArgs, Unit> textChangedCallback = textChanged.Value;
                attribBuilder.Add(
                    ViewAttributes.TextChangedAttribKey,
                    new EventHandler<TextChangedEventArgs>((sender, args) => textChangedCallback.Invoke(args)));
            }

            if (clearButtonVisibility != null)
                attribBuilder.Add(ViewAttributes.ClearButtonVisibilityAttribKey, clearButtonVisibility.Value);

            if (cursorPosition != null)
                attribBuilder.Add(ViewAttributes.CursorPositionAttribKey, cursorPosition.Value);

            if (fontAttributes != null)
                attribBuilder.Add(ViewAttributes.FontAttributesAttribKey, fontAttributes.Value);

            if (fontFamily != null)
                attribBuilder.Add(ViewAttributes.FontFamilyAttribKey, fontFamily.Value);

            // The font size is stored as the InputTypes.FontSize.Value wrapper and is not
            // converted to a number here.
            if (fontSize != null)
                attribBuilder.Add(ViewAttributes.FontSizeAttribKey, fontSize.Value);

            if (horizontalTextAlignment != null)
                attribBuilder.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, horizontalTextAlignment.Value);

            if (isPassword != null)
                attribBuilder.Add(ViewAttributes.IsPasswordAttribKey, isPassword.Value);

            if (isTextPredictionEnabled != null)
                attribBuilder.Add(ViewAttributes.IsTextPredictionEnabledAttribKey, isTextPredictionEnabled.Value);

            // The return command is stored as the raw F# function, without the delegate wrapping
            // the event callbacks get. returnCommandCanExecute is a separate attribute stored next
            // to it.
            if (returnCommand != null)
                attribBuilder.Add(ViewAttributes.ReturnCommandAttribKey, returnCommand.Value);

            if (returnCommandCanExecute != null)
                attribBuilder.Add(ViewAttributes.ReturnCommandCanExecuteAttribKey, returnCommandCanExecute.Value);

            if (returnType != null)
                attribBuilder.Add(ViewAttributes.ReturnTypeAttribKey, returnType.Value);

            if (selectionLength != null)
                attribBuilder.Add(ViewAttributes.SelectionLengthAttribKey, selectionLength.Value);

            if (verticalTextAlignment != null)
                attribBuilder.Add(ViewAttributes.VerticalTextAlignmentAttribKey, verticalTextAlignment.Value);

            // The completed callback is passed through
            // ViewConverters.makeEntryCompletedEventHandler instead of being wrapped inline like
            // the other events.
            if (completed != null)
                attribBuilder.Add(ViewAttributes.CompletedAttribKey, ViewConverters.makeEntryCompletedEventHandler(completed.Value));

            // The five custom attributes go under this class's own key properties. These are the
            // only keys UpdateInputField sets directly on the control.
            if (keepFocus != null)
                attribBuilder.Add(KeepFocusAttribKey, keepFocus.Value);

            if (useBorder != null)
                attribBuilder.Add(UseBorderAttribKey, useBorder.Value);

            if (cornerRadius != null)
                attribBuilder.Add(CornerRadiusAttribKey, cornerRadius.Value);

            if (focusByDefault != null)
                attribBuilder.Add(FocusByDefaultAttribKey, focusByDefault.Value);

            // An explicit Some false is stored as false. An omitted argument stores nothing, and
            // UpdateAttribute treats a missing key as absent, so passing false and omitting the
            // flag can lead to different updates.
            if (isOTPInput != null)
                attribBuilder.Add(IsOTPInputAttribKey, isOTPInput.Value);

            // ViewElement.Create receives four things: a factory that makes a fresh
            // InputFieldControl, the updater that maps attributes onto it, a second updater for
            // attached properties, and the filled builder. The second updater forwards its parent
            // key, previous element, current element and target to the Entry version. FuncConvert
            // turns the C# delegates into F# function values.
            return ViewElement.Create(
                FuncConvert.FromFunc(() => new InputFieldControl()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, InputFieldControl>(UpdateInputField),
                FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(
                    (parentKey, prevOpt, curr, target) =>
                        ViewBuilders.UpdateEntryAttachedProperties(parentKey, prevOpt, curr, target)),
                attribBuilder);
        }

        /// <summary>
        /// prevOpt is ValueNone when there is no earlier element and holds the previous element
        /// otherwise. The Entry updater runs first, then each of the five custom keys is compared
        /// separately through UpdateAttribute.
        /// </summary>
        private static void UpdateInputField(FSharpValueOption<ViewElement> prevOpt, ViewElement source, InputFieldControl target)
        {
            ViewBuilders.UpdateEntry(prevOpt, source, target);
            // The default given with each key is what the control is set to when the attribute
            // disappears: false for the flags and 0.0 for the corner radius.
            UpdateAttribute(prevOpt, source, UseBorderAttribKey, false, value => target.UseBorder = value);
            UpdateAttribute(prevOpt, source, KeepFocusAttribKey, false, value => target.KeepFocus = value);
            // Example: a previous cornerRadius of 8.0 and a new one of 12.0 sets CornerRadius to
            // 12.0. A new element without cornerRadius sets it to 0.0.
            UpdateAttribute(prevOpt, source, CornerRadiusAttribKey, 0.0, value => target.CornerRadius = value);
            UpdateAttribute(prevOpt, source, FocusByDefaultAttribKey, false, value => target.FocusByDefault = value);
            UpdateAttribute(prevOpt, source, IsOTPInputAttribKey, false, value => target.IsOTPInput = value);
        }

        /// <summary>
        /// Applies one attribute by comparing the previous element with the current one. It sets
        /// the new value when that value is present and differs, and sets defaultValue when the
        /// attribute was present before and is now gone. It does nothing when the attribute is
        /// absent in both elements or equal in both, so the control's property is left alone on
        /// renders where this attribute did not change.
        /// </summary>
        private static void UpdateAttribute<T>(
            FSharpValueOption<ViewElement> prevOpt,
            ViewElement source,
            AttributeKey<T> key,
            T defaultValue,
            Action<T> setter)
        {
            // With no previous element the previous value counts as absent, so that update sets
            // only the attributes the new element carries.
            FSharpValueOption<T> prevValueOpt = prevOpt.IsSome
                ? prevOpt.Value.TryGetAttributeKeyed(key)
                : FSharpValueOption<T>.ValueNone;
            // TryGetAttributeKeyed yields ValueNone when the element holds nothing under the key,
            // which the branches below treat as absent.
            FSharpValueOption<T> valueOpt = source.TryGetAttributeKeyed(key);

            // Equality uses the default comparer for T, so equal values skip the setter. For
            // example, useBorder true before and true now leaves UseBorder untouched.
            if (prevValueOpt.IsSome && valueOpt.IsSome && EqualityComparer<T>.Default.Equals(prevValueOpt.Value, valueOpt.Value))
                return;

            // Example: keepFocus true before and absent now falls to the else branch and sets
            // KeepFocus to false. Absent before and absent now calls no setter at all.
            if (valueOpt.IsSome)
                setter(valueOpt.Value);
            else if (prevValueOpt.IsSome)
                setter(defaultValue);
        }
    }
}
