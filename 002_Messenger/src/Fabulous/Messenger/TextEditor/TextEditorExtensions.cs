/*
 * Builds a Fabulous ViewElement that describes a TextEditorView editor, and supplies the callbacks
 * Fabulous uses to create and update the real control. CreateEditor counts how many optional
 * arguments were supplied and sizes an AttributesBuilder to that count. It then stores each
 * supplied value under its attribute key, wrapping F# callbacks into .NET event-handler shapes
 * through the small nested handler classes. MaxLines and KeepFocus are the two attributes specific
 * to this editor: they are stored under the keys exposed by the two properties, and EditorUpdater
 * diffs them after the standard editor update has run. EditorFactory creates the control, and
 * AttachedPropertiesUpdater passes attached-property updates on to the library's editor code.
 */
using System;
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Messenger.Xamarin.TextEditor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;

namespace Fabulous.Messenger.TextEditor
{
    /// <summary>
    /// AutoOpen lets F# code that opens the enclosing namespace call CreateEditor and use the keys
    /// without naming this class.
    /// </summary>
    [AutoOpen]
    public static class TextEditorExtensions {
        /// <summary>
        /// Key under which CreateEditor stores maxLines, and under which EditorUpdater reads it
        /// back from both the previous and the new element. Writer and reader must use this same
        /// key, or the diff never sees a value and MaxLines is never set.
        /// </summary>
        public static AttributeKey<int> MaxLinesAttribKey {
            get {
                return EditorAttributeKeys.MaxLines;
            }
        }

        /// <summary>
        /// Key under which CreateEditor stores keepFocus and EditorUpdater reads it back. As with
        /// MaxLinesAttribKey, the store and the lookup must go through the same key for the update
        /// to find the value.
        /// </summary>
        public static AttributeKey<bool> KeepFocusAttribKey {
            get {
                return EditorAttributeKeys.KeepFocus;
            }
        }

        /// <summary>
        /// Returns a description of an editor, not a control. Every argument is an F# option, and
        /// only arguments that are Some become attributes. For MaxLines and KeepFocus, an omitted
        /// argument leaves the property untouched when no earlier element set it, and lets
        /// EditorUpdater reset it to its default when one did. Calling with every argument None
        /// gives an element with zero attributes. Creation, update and attached-property handling
        /// are delegated to the nested classes below.
        /// </summary>
        public static ViewElement
            CreateEditor([OptionalArgument] FSharpOption<string> key, [OptionalArgument] FSharpOption<int> maxLines, [OptionalArgument] FSharpOption<bool> keepFocus,
                [OptionalArgument] FSharpOption<EditorAutoSizeOption> autoSize, [OptionalArgument] FSharpOption<FontAttributes> fontAttributes,
                [OptionalArgument] FSharpOption<string> fontFamily, [OptionalArgument] FSharpOption<FontSize.Value> fontSize,
                [OptionalArgument] FSharpOption<bool> isTextPredictionEnabled, [OptionalArgument] FSharpOption<bool> isReadOnly,
                [OptionalArgument] FSharpOption<bool> isSpellCheckEnabled, [OptionalArgument] FSharpOption<Keyboard> keyboard, [OptionalArgument] FSharpOption<int> maxLength,
                [OptionalArgument] FSharpOption<double> characterSpacing, [OptionalArgument] FSharpOption<string> placeholder, [OptionalArgument] FSharpOption<Color> placeholderColor,
                [OptionalArgument] FSharpOption<string> text, [OptionalArgument] FSharpOption<Color> textColor,
                [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
                [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions, [OptionalArgument] FSharpOption<Thickness> margin,
                [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions, [OptionalArgument] FSharpOption<double> anchorX, [OptionalArgument] FSharpOption<double> anchorY,
                [OptionalArgument] FSharpOption<Color> backgroundColor, [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors,
                [OptionalArgument] FSharpOption<FlowDirection> flowDirection, [OptionalArgument] FSharpOption<double> height, [OptionalArgument] FSharpOption<bool> inputTransparent,
                [OptionalArgument] FSharpOption<bool> isEnabled, [OptionalArgument] FSharpOption<bool> isTabStop, [OptionalArgument] FSharpOption<bool> isVisible,
                [OptionalArgument] FSharpOption<double> minimumHeight, [OptionalArgument] FSharpOption<double> minimumWidth, [OptionalArgument] FSharpOption<double> opacity,
                [OptionalArgument] FSharpOption<FSharpList<Tuple<string, object>>> resources, [OptionalArgument] FSharpOption<double> rotation, [OptionalArgument] FSharpOption<double> rotationX, [OptionalArgument] FSharpOption<double> rotationY, [OptionalArgument] FSharpOption<double> scale,
                [OptionalArgument] FSharpOption<double> scaleX, [OptionalArgument] FSharpOption<double> scaleY, [OptionalArgument] FSharpOption<FSharpList<Style>> styles, [OptionalArgument] FSharpOption<FSharpList<StyleSheet>> styleSheets, [OptionalArgument] FSharpOption<int> tabIndex, [OptionalArgument] FSharpOption<double> translationX,
                [OptionalArgument] FSharpOption<double> translationY, [OptionalArgument] FSharpOption<IVisual> visual, [OptionalArgument] FSharpOption<double> width, [OptionalArgument] FSharpOption<Style> style, [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses,
                [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior, [OptionalArgument] FSharpOption<Color> shellBackgroundColor, [OptionalArgument] FSharpOption<Color> shellDisabledColor, [OptionalArgument] FSharpOption<Color> shellForegroundColor,
                [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior, [OptionalArgument] FSharpOption<bool> shellNavBarIsVisible, [OptionalArgument] FSharpOption<ViewElement> shellSearchHandler, [OptionalArgument] FSharpOption<Color> shellTabBarBackgroundColor,
                [OptionalArgument] FSharpOption<Color> shellTabBarDisabledColor, [OptionalArgument] FSharpOption<Color> shellTabBarForegroundColor, [OptionalArgument] FSharpOption<bool> shellTabBarIsVisible, [OptionalArgument] FSharpOption<Color> shellTabBarTitleColor,
                [OptionalArgument] FSharpOption<Color> shellTabBarUnselectedColor, [OptionalArgument] FSharpOption<Color> shellTitleColor, [OptionalArgument] FSharpOption<ViewElement> shellTitleView, [OptionalArgument] FSharpOption<Color> shellUnselectedColor,
                [OptionalArgument] FSharpOption<bool> shellNavBarHasShadow, [OptionalArgument] FSharpOption<string> automationId, [OptionalArgument] FSharpOption<string> classId, [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
                [OptionalArgument] FSharpOption<ViewElement> menu, [OptionalArgument] FSharpOption<string> styleId, [OptionalArgument] FSharpOption<ViewRef<TextEditorView>> @ref,
                [OptionalArgument] FSharpOption<object> tag, [OptionalArgument] FSharpOption<FSharpFunc<string, Unit>> completed, [OptionalArgument] FSharpOption<FSharpFunc<TextChangedEventArgs, Unit>> textChanged,
                [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused, [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused, [OptionalArgument] FSharpOption<FSharpFunc<TextEditorView, Unit>> created) {
            // Starts the attribute count with the two editor-specific options. Each of maxLines
            // and keepFocus contributes 1 when supplied and 0 when None, and the terms are summed
            // with overflow checking.
            var attribCount = 0;
            // Worked example: maxLines = Some 3 and keepFocus = None build the list [1; 0], so
            // attribCount ends at 1 before the remaining options are added to it below.
            foreach (var x in FSharpList<int>.Cons(FSharpOption<int>.get_IsNone(maxLines) ? 0 : 1,
                FSharpList<int>.Cons(FSharpOption<bool>.get_IsNone(keepFocus) ? 0 : 1, FSharpList<int>.Empty))) {
                attribCount = checked(attribCount + x);
            }
            // An F# None option is represented as null, so this null test is the None check. The
            // typed ViewRef<TextEditorView> is unwrapped to the untyped ViewRef that the shared
            // RefAttribKey expects, and refOption is what gets counted and stored.
            var refOption = @ref == null ? null : FSharpOption<ViewRef>.Some(@ref.Value.Unbox);
            // Wraps the typed created callback in CreatedHandler so it can be stored under the
            // object-typed CreatedAttribKey. The wrapper unboxes the control before calling the
            // caller's function.
            var createdOption = created == null ? null : FSharpOption<FSharpFunc<object, Unit>>.Some(new CreatedHandler(created.Value));
            // Sizes the builder to exactly the number of supplied options, one per Some. For
            // example, with maxLines, text and textColor supplied and everything else None,
            // attribCount is 1, the sum adds 2, the capacity is 3, and exactly three Add calls
            // follow. Any attribute added below needs a matching term here, and refOption and
            // createdOption are counted in place of ref and created.
            var attribBuilder = new AttributesBuilder(attribCount
                + (FSharpOption<EditorAutoSizeOption>.get_IsNone(autoSize) ? 0 : 1)
                + (FSharpOption<FontAttributes>.get_IsNone(fontAttributes) ? 0 : 1)
                + (FSharpOption<string>.get_IsNone(fontFamily) ? 0 : 1)
                + (FSharpOption<FontSize.Value>.get_IsNone(fontSize) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(isTextPredictionEnabled) ? 0 : 1)
                + (FSharpOption<FSharpFunc<string, Unit>>.get_IsNone(completed) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(isReadOnly) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(isSpellCheckEnabled) ? 0 : 1)
                + (FSharpOption<Keyboard>.get_IsNone(keyboard) ? 0 : 1)
                + (FSharpOption<int>.get_IsNone(maxLength) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(characterSpacing) ? 0 : 1)
                + (FSharpOption<string>.get_IsNone(placeholder) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(placeholderColor) ? 0 : 1)
                + (FSharpOption<string>.get_IsNone(text) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(textColor) ? 0 : 1)
                + (FSharpOption<FSharpFunc<TextChangedEventArgs, Unit>>.get_IsNone(textChanged) ? 0 : 1)
                + (FSharpOption<FSharpList<ViewElement>>.get_IsNone(gestureRecognizers) ? 0 : 1)
                + (FSharpOption<LayoutOptions>.get_IsNone(horizontalOptions) ? 0 : 1)
                + (FSharpOption<Thickness>.get_IsNone(margin) ? 0 : 1)
                + (FSharpOption<LayoutOptions>.get_IsNone(verticalOptions) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(anchorX) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(anchorY) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(backgroundColor) ? 0 : 1)
                + (FSharpOption<FSharpList<ViewElement>>.get_IsNone(behaviors) ? 0 : 1)
                + (FSharpOption<FlowDirection>.get_IsNone(flowDirection) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(height) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(inputTransparent) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(isEnabled) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(isTabStop) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(isVisible) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(minimumHeight) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(minimumWidth) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(opacity) ? 0 : 1)
                + (FSharpOption<FSharpList<Tuple<string, object>>>.get_IsNone(resources) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(rotation) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(rotationX) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(rotationY) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(scale) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(scaleX) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(scaleY) ? 0 : 1)
                + (FSharpOption<FSharpList<Style>>.get_IsNone(styles) ? 0 : 1)
                + (FSharpOption<FSharpList<StyleSheet>>.get_IsNone(styleSheets) ? 0 : 1)
                + (FSharpOption<int>.get_IsNone(tabIndex) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(translationX) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(translationY) ? 0 : 1)
                + (FSharpOption<IVisual>.get_IsNone(visual) ? 0 : 1)
                + (FSharpOption<double>.get_IsNone(width) ? 0 : 1)
                + (FSharpOption<FSharpFunc<FocusEventArgs, Unit>>.get_IsNone(focused) ? 0 : 1)
                + (FSharpOption<FSharpFunc<FocusEventArgs, Unit>>.get_IsNone(unfocused) ? 0 : 1)
                + (FSharpOption<Style>.get_IsNone(style) ? 0 : 1)
                + (FSharpOption<FSharpList<string>>.get_IsNone(styleClasses) ? 0 : 1)
                + (FSharpOption<ViewElement>.get_IsNone(shellBackButtonBehavior) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellBackgroundColor) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellDisabledColor) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellForegroundColor) ? 0 : 1)
                + (FSharpOption<FlyoutBehavior>.get_IsNone(shellFlyoutBehavior) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(shellNavBarIsVisible) ? 0 : 1)
                + (FSharpOption<ViewElement>.get_IsNone(shellSearchHandler) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellTabBarBackgroundColor) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellTabBarDisabledColor) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellTabBarForegroundColor) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(shellTabBarIsVisible) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellTabBarTitleColor) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellTabBarUnselectedColor) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellTitleColor) ? 0 : 1)
                + (FSharpOption<ViewElement>.get_IsNone(shellTitleView) ? 0 : 1)
                + (FSharpOption<Color>.get_IsNone(shellUnselectedColor) ? 0 : 1)
                + (FSharpOption<bool>.get_IsNone(shellNavBarHasShadow) ? 0 : 1)
                + (FSharpOption<string>.get_IsNone(automationId) ? 0 : 1)
                + (FSharpOption<string>.get_IsNone(classId) ? 0 : 1)
                + (FSharpOption<FSharpList<ViewElement>>.get_IsNone(effects) ? 0 : 1)
                + (FSharpOption<ViewElement>.get_IsNone(menu) ? 0 : 1)
                + (FSharpOption<string>.get_IsNone(styleId) ? 0 : 1)
                + (FSharpOption<ViewRef>.get_IsNone(refOption) ? 0 : 1)
                + (FSharpOption<string>.get_IsNone(key) ? 0 : 1)
                + (FSharpOption<object>.get_IsNone(tag) ? 0 : 1)
                + (FSharpOption<FSharpFunc<object, Unit>>.get_IsNone(createdOption) ? 0 : 1));
            // Generic element attributes come first: ref, key, tag and the created callback, each
            // added only when its option is Some.
            if (FSharpOption<ViewRef>.get_IsSome(refOption)) {
                var msg = refOption.Value;
                attribBuilder.Add<ViewRef>(Fabulous.ViewElement.RefAttribKey, msg);
            }
            // The key attribute is stored under the library's KeyAttribKey, separately from the
            // tag.
            if (FSharpOption<string>.get_IsSome(key)) {
                var @string = key.Value;
                attribBuilder.Add<string>(Fabulous.ViewElement.KeyAttribKey, @string);
            }
            // The tag is an arbitrary object stored as-is under TagAttribKey. Nothing here
            // inspects it.
            if (FSharpOption<object>.get_IsSome(tag)) {
                var obj = tag.Value;
                attribBuilder.Add<object>(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, obj);
            }
            // createdOption holds the CreatedHandler wrapper rather than the caller's function,
            // which is why the stored type is FSharpFunc<object, Unit>.
            if (FSharpOption<FSharpFunc<object, Unit>>.get_IsSome(createdOption)) {
                var FSharpFunc2 = createdOption.Value;
                attribBuilder.Add<FSharpFunc<object, Unit>>(Fabulous.ViewElement.CreatedAttribKey, FSharpFunc2);
            }
            // attribBuilder2 through attribBuilder7 are further variables holding the builder, and
            // each one opens a group of related attributes. extensionData at the end is the last
            // of them.
            var attribBuilder2 = attribBuilder ;
            // Identity attributes for the element: automation id, class id, effects, menu and
            // style id.
            if (FSharpOption<string>.get_IsSome(automationId)) {
                var @string2 = automationId.Value;
                attribBuilder2.Add<string>(Fabulous.XamarinForms.ViewAttributes.AutomationIdAttribKey, @string2);
            }
            if (FSharpOption<string>.get_IsSome(classId)) {
                var string3 = classId.Value;
                attribBuilder2.Add<string>(Fabulous.XamarinForms.ViewAttributes.ClassIdAttribKey, string3);
            }
            // F# lists are converted to arrays with ArrayModule.OfList because the attribute is
            // typed ViewElement[]. An empty list still counts as supplied and is stored as an
            // empty array.
            if (FSharpOption<FSharpList<ViewElement>>.get_IsSome(effects)) {
                var fSharpList = effects.Value;
                attribBuilder2.Add<ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.EffectsAttribKey, ArrayModule.OfList<ViewElement>(fSharpList));
            }
            // The menu is a nested element description, stored unchanged for the library to build.
            if (FSharpOption<ViewElement>.get_IsSome(menu)) {
                var viewElement = menu.Value;
                attribBuilder2.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.MenuAttribKey, viewElement);
            }
            if (FSharpOption<string>.get_IsSome(styleId)) {
                var string4 = styleId.Value;
                attribBuilder2.Add<string>(Fabulous.XamarinForms.ViewAttributes.StyleIdAttribKey, string4);
            }
            // Style attributes, then the Shell values, which are stored as ordinary attributes on
            // this element.
            var attribBuilder3 = attribBuilder2;
            if (FSharpOption<Style>.get_IsSome(style)) {
                var style2 = style.Value;
                attribBuilder3.Add<Style>(Fabulous.XamarinForms.ViewAttributes.StyleAttribKey, style2);
            }
            if (FSharpOption<FSharpList<string>>.get_IsSome(styleClasses)) {
                var fSharpList2 = styleClasses.Value;
                // Style classes are stored as a string array converted from the F# list, keeping
                // the list's order.
                attribBuilder3.Add<string[]>(Fabulous.XamarinForms.ViewAttributes.StyleClassAttribKey, ArrayModule.OfList<string>(fSharpList2));
            }
            // Shell values that are ViewElement, such as the back-button behaviour, search handler
            // and title view, are nested element descriptions rather than controls.
            if (FSharpOption<ViewElement>.get_IsSome(shellBackButtonBehavior)) {
                var viewElement2 = shellBackButtonBehavior.Value;
                attribBuilder3.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.ShellBackButtonBehaviorAttribKey, viewElement2);
            }
            if (FSharpOption<Color>.get_IsSome(shellBackgroundColor)) {
                var color = shellBackgroundColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellBackgroundColorAttribKey, color);
            }
            if (FSharpOption<Color>.get_IsSome(shellDisabledColor)) {
                var color2 = shellDisabledColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellDisabledColorAttribKey, color2);
            }
            if (FSharpOption<Color>.get_IsSome(shellForegroundColor)) {
                var color3 = shellForegroundColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellForegroundColorAttribKey, color3);
            }
            if (FSharpOption<FlyoutBehavior>.get_IsSome(shellFlyoutBehavior)) {
                var flyoutBehavior = shellFlyoutBehavior.Value;
                attribBuilder3.Add<FlyoutBehavior>(Fabulous.XamarinForms.ViewAttributes.ShellFlyoutBehaviorAttribKey, flyoutBehavior);
            }
            // Boolean Shell flags are stored only when supplied, so an explicit false is kept as
            // an attribute while None adds nothing.
            if (FSharpOption<bool>.get_IsSome(shellNavBarIsVisible)) {
                var flag = shellNavBarIsVisible.Value;
                attribBuilder3.Add<bool>(Fabulous.XamarinForms.ViewAttributes.ShellNavBarIsVisibleAttribKey, flag);
            }
            if (FSharpOption<ViewElement>.get_IsSome(shellSearchHandler)) {
                var viewElement3 = shellSearchHandler.Value;
                attribBuilder3.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.ShellSearchHandlerAttribKey, viewElement3);
            }
            if (FSharpOption<Color>.get_IsSome(shellTabBarBackgroundColor)) {
                var color4 = shellTabBarBackgroundColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarBackgroundColorAttribKey, color4);
            }
            if (FSharpOption<Color>.get_IsSome(shellTabBarDisabledColor)) {
                var color5 = shellTabBarDisabledColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarDisabledColorAttribKey, color5);
            }
            if (FSharpOption<Color>.get_IsSome(shellTabBarForegroundColor)) {
                var color6 = shellTabBarForegroundColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarForegroundColorAttribKey, color6);
            }
            if (FSharpOption<bool>.get_IsSome(shellTabBarIsVisible)) {
                var flag2 = shellTabBarIsVisible.Value;
                attribBuilder3.Add<bool>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarIsVisibleAttribKey, flag2);
            }
            if (FSharpOption<Color>.get_IsSome(shellTabBarTitleColor)) {
                var color7 = shellTabBarTitleColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarTitleColorAttribKey, color7);
            }
            if (FSharpOption<Color>.get_IsSome(shellTabBarUnselectedColor)) {
                var color8 = shellTabBarUnselectedColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarUnselectedColorAttribKey, color8);
            }
            if (FSharpOption<Color>.get_IsSome(shellTitleColor)) {
                var color9 = shellTitleColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellTitleColorAttribKey, color9);
            }
            if (FSharpOption<ViewElement>.get_IsSome(shellTitleView)) {
                var viewElement4 = shellTitleView.Value;
                attribBuilder3.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.ShellTitleViewAttribKey, viewElement4);
            }
            if (FSharpOption<Color>.get_IsSome(shellUnselectedColor)) {
                var color10 = shellUnselectedColor.Value;
                attribBuilder3.Add<Color>(Fabulous.XamarinForms.ViewAttributes.ShellUnselectedColorAttribKey, color10);
            }
            if (FSharpOption<bool>.get_IsSome(shellNavBarHasShadow)) {
                var flag3 = shellNavBarHasShadow.Value;
                attribBuilder3.Add<bool>(Fabulous.XamarinForms.ViewAttributes.ShellNavBarHasShadowAttribKey, flag3);
            }
            // Visual-element attributes follow: anchors, colours, behaviours, sizes, visibility,
            // transforms, resources, styles, tab order and focus events.
            var attribBuilder4 = attribBuilder3;
            if (FSharpOption<double>.get_IsSome(anchorX)) {
                var num = anchorX.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.AnchorXAttribKey, num);
            }
            if (FSharpOption<double>.get_IsSome(anchorY)) {
                var num2 = anchorY.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.AnchorYAttribKey, num2);
            }
            if (FSharpOption<Color>.get_IsSome(backgroundColor)) {
                var color11 = backgroundColor.Value;
                attribBuilder4.Add<Color>(Fabulous.XamarinForms.ViewAttributes.BackgroundColorAttribKey, color11);
            }
            // Behaviours are converted from an F# list to a ViewElement array, the same way as
            // effects and gesture recognizers.
            if (FSharpOption<FSharpList<ViewElement>>.get_IsSome(behaviors)) {
                var fSharpList3 = behaviors.Value;
                attribBuilder4.Add<ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.BehaviorsAttribKey, ArrayModule.OfList<ViewElement>(fSharpList3));
            }
            if (FSharpOption<FlowDirection>.get_IsSome(flowDirection)) {
                var flowDirection2 = flowDirection.Value;
                attribBuilder4.Add<FlowDirection>(Fabulous.XamarinForms.ViewAttributes.FlowDirectionAttribKey, flowDirection2);
            }
            // height and width map to the HeightRequest and WidthRequest keys, so they are
            // requested sizes that layout may override.
            if (FSharpOption<double>.get_IsSome(height)) {
                var num3 = height.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.HeightRequestAttribKey, num3);
            }
            if (FSharpOption<bool>.get_IsSome(inputTransparent)) {
                var flag4 = inputTransparent.Value;
                attribBuilder4.Add<bool>(Fabulous.XamarinForms.ViewAttributes.InputTransparentAttribKey, flag4);
            }
            if (FSharpOption<bool>.get_IsSome(isEnabled)) {
                var flag5 = isEnabled.Value;
                attribBuilder4.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsEnabledAttribKey, flag5);
            }
            if (FSharpOption<bool>.get_IsSome(isTabStop)) {
                var flag6 = isTabStop.Value;
                attribBuilder4.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsTabStopAttribKey, flag6);
            }
            if (FSharpOption<bool>.get_IsSome(isVisible)) {
                var flag7 = isVisible.Value;
                attribBuilder4.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsVisibleAttribKey, flag7);
            }
            // Minimum sizes are likewise stored under the request keys MinimumHeightRequest and
            // MinimumWidthRequest.
            if (FSharpOption<double>.get_IsSome(minimumHeight)) {
                var num4 = minimumHeight.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.MinimumHeightRequestAttribKey, num4);
            }
            if (FSharpOption<double>.get_IsSome(minimumWidth)) {
                var num5 = minimumWidth.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.MinimumWidthRequestAttribKey, num5);
            }
            if (FSharpOption<double>.get_IsSome(opacity)) {
                var num6 = opacity.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.OpacityAttribKey, num6);
            }
            // Resources are (name, value) tuples, converted to an array with their order kept.
            if (FSharpOption<FSharpList<Tuple<string, object>>>.get_IsSome(resources)) {
                var fSharpList4 = resources.Value;
                attribBuilder4.Add<Tuple<string, object>[]>(Fabulous.XamarinForms.ViewAttributes.ResourcesAttribKey, ArrayModule.OfList<Tuple<string, object>>(fSharpList4));
            }
            if (FSharpOption<double>.get_IsSome(rotation)) {
                var num7 = rotation.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.RotationAttribKey, num7);
            }
            if (FSharpOption<double>.get_IsSome(rotationX)) {
                var num8 = rotationX.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.RotationXAttribKey, num8);
            }
            if (FSharpOption<double>.get_IsSome(rotationY)) {
                var num9 = rotationY.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.RotationYAttribKey, num9);
            }
            if (FSharpOption<double>.get_IsSome(scale)) {
                var num10 = scale.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.ScaleAttribKey, num10);
            }
            if (FSharpOption<double>.get_IsSome(scaleX)) {
                var num11 = scaleX.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.ScaleXAttribKey, num11);
            }
            if (FSharpOption<double>.get_IsSome(scaleY)) {
                var num12 = scaleY.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.ScaleYAttribKey, num12);
            }
            // styles and styleSheets are separate lists, each converted to its own array type.
            if (FSharpOption<FSharpList<Style>>.get_IsSome(styles)) {
                var fSharpList5 = styles.Value;
                attribBuilder4.Add<Style[]>(Fabulous.XamarinForms.ViewAttributes.StylesAttribKey, ArrayModule.OfList<Style>(fSharpList5));
            }
            if (FSharpOption<FSharpList<StyleSheet>>.get_IsSome(styleSheets)) {
                var fSharpList6 = styleSheets.Value;
                attribBuilder4.Add<StyleSheet[]>(Fabulous.XamarinForms.ViewAttributes.StyleSheetsAttribKey, ArrayModule.OfList<StyleSheet>(fSharpList6));
            }
            if (FSharpOption<int>.get_IsSome(tabIndex)) {
                var value = tabIndex.Value;
                attribBuilder4.Add<int>(Fabulous.XamarinForms.ViewAttributes.TabIndexAttribKey, value);
            }
            if (FSharpOption<double>.get_IsSome(translationX)) {
                var num13 = translationX.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.TranslationXAttribKey, num13);
            }
            if (FSharpOption<double>.get_IsSome(translationY)) {
                var num14 = translationY.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.TranslationYAttribKey, num14);
            }
            if (FSharpOption<IVisual>.get_IsSome(visual)) {
                var visual2 = visual.Value;
                attribBuilder4.Add<IVisual>(Fabulous.XamarinForms.ViewAttributes.VisualAttribKey, visual2);
            }
            if (FSharpOption<double>.get_IsSome(width)) {
                var num15 = width.Value;
                attribBuilder4.Add<double>(Fabulous.XamarinForms.ViewAttributes.WidthRequestAttribKey, num15);
            }
            // The F# focus callback is adapted to EventHandler<FocusEventArgs> through
            // FocusedHandler.Invoke. Each CreateEditor call makes a new handler object.
            if (FSharpOption<FSharpFunc<FocusEventArgs, Unit>>.get_IsSome(focused)) {
                var fSharpFunc = focused.Value;
                attribBuilder4.Add<EventHandler<FocusEventArgs>>(Fabulous.XamarinForms.ViewAttributes.VisualElementFocusedAttribKey, new TextEditorExtensions.FocusedHandler(fSharpFunc).Invoke);

            }
            // Unfocused uses the same adaptation through its own handler class and is stored under
            // the Unfocused key.
            if (FSharpOption<FSharpFunc<FocusEventArgs, Unit>>.get_IsSome(unfocused)) {
                var fSharpFunc2 = unfocused.Value;
                attribBuilder4.Add<EventHandler<FocusEventArgs>>(Fabulous.XamarinForms.ViewAttributes.VisualElementUnfocusedAttribKey, new TextEditorExtensions.UnfocusedHandler(fSharpFunc2).Invoke);

            }

            // View layout attributes: gesture recognizers, horizontal and vertical options, and
            // margin.
            var attribBuilder5 = attribBuilder4;
            if (FSharpOption<FSharpList<ViewElement>>.get_IsSome(gestureRecognizers)) {
                var fSharpList7 = gestureRecognizers.Value;
                attribBuilder5.Add<ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList<ViewElement>(fSharpList7));
            }
            if (FSharpOption<LayoutOptions>.get_IsSome(horizontalOptions)) {
                var layoutOptions = horizontalOptions.Value;
                attribBuilder5.Add<LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, layoutOptions);
            }
            if (FSharpOption<Thickness>.get_IsSome(margin)) {
                var thickness = margin.Value;
                attribBuilder5.Add<Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, thickness);
            }
            if (FSharpOption<LayoutOptions>.get_IsSome(verticalOptions)) {
                var layoutOptions2 = verticalOptions.Value;
                attribBuilder5.Add<LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, layoutOptions2);
            }
            // Text-input attributes: read-only, spell check, keyboard, maximum length, character
            // spacing, placeholder, text and its colour, and the text-changed callback.
            var attribBuilder6 = attribBuilder5;
            if (FSharpOption<bool>.get_IsSome(isReadOnly)) {
                var flag8 = isReadOnly.Value;
                attribBuilder6.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsReadOnlyAttribKey, flag8);
            }
            if (FSharpOption<bool>.get_IsSome(isSpellCheckEnabled)) {
                var flag9 = isSpellCheckEnabled.Value;
                attribBuilder6.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsSpellCheckEnabledAttribKey, flag9);
            }
            if (FSharpOption<Keyboard>.get_IsSome(keyboard)) {
                var keyboard2 = keyboard.Value;
                attribBuilder6.Add<Keyboard>(Fabulous.XamarinForms.ViewAttributes.KeyboardAttribKey, keyboard2);
            }
            // maxLength is stored as the caller gave it. No range check is made here.
            if (FSharpOption<int>.get_IsSome(maxLength)) {
                var value2 = maxLength.Value;
                attribBuilder6.Add<int>(Fabulous.XamarinForms.ViewAttributes.MaxLengthAttribKey, value2);
            }
            if (FSharpOption<double>.get_IsSome(characterSpacing)) {
                var num16 = characterSpacing.Value;
                attribBuilder6.Add<double>(Fabulous.XamarinForms.ViewAttributes.CharacterSpacingAttribKey, num16);
            }
            if (FSharpOption<string>.get_IsSome(placeholder)) {
                var @string = placeholder.Value;
                attribBuilder6.Add<string>(Fabulous.XamarinForms.ViewAttributes.PlaceholderAttribKey, @string);
            }
            if (FSharpOption<Color>.get_IsSome(placeholderColor)) {
                var color14 = placeholderColor.Value;
                attribBuilder6.Add<Color>(Fabulous.XamarinForms.ViewAttributes.PlaceholderColorAttribKey, color14);
            }
            // text is stored only when supplied, so None leaves whatever text the control already
            // has to the library's update.
            if (FSharpOption<string>.get_IsSome(text)) {
                var @string2 = text.Value;
                attribBuilder6.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, @string2);
            }
            if (FSharpOption<Color>.get_IsSome(textColor)) {
                var color15 = textColor.Value;
                attribBuilder6.Add<Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, color15);
            }
            // textChanged goes through TextChangedHandler, which drops the sender and passes only
            // the event arguments to the F# callback.
            if (FSharpOption<FSharpFunc<TextChangedEventArgs, Unit>>.get_IsSome(textChanged)) {
                var fSharpFunc3 = textChanged.Value;
                attribBuilder6.Add<EventHandler<TextChangedEventArgs>>(Fabulous.XamarinForms.ViewAttributes.TextChangedAttribKey, new TextEditorExtensions.TextChangedHandler(fSharpFunc3).Invoke);
            }

            // Editor-specific library attributes: auto-size, font attributes, family and size,
            // text prediction, and the completed callback.
            var attribBuilder7 = attribBuilder6;
            if (FSharpOption<EditorAutoSizeOption>.get_IsSome(autoSize)) {
                var autoSize2 = autoSize.Value;
                attribBuilder7.Add<EditorAutoSizeOption>(Fabulous.XamarinForms.ViewAttributes.AutoSizeAttribKey, autoSize2);
            }
            if (FSharpOption<FontAttributes>.get_IsSome(fontAttributes)) {
                var fontAttributes2 = fontAttributes.Value;
                attribBuilder7.Add<FontAttributes>(Fabulous.XamarinForms.ViewAttributes.FontAttributesAttribKey, fontAttributes2);
            }
            if (FSharpOption<string>.get_IsSome(fontFamily)) {
                var @string = fontFamily.Value;
                attribBuilder7.Add<string>(Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, @string);
            }
            // fontSize is the library's FontSize.Value, stored unchanged under FontSizeAttribKey.
            if (FSharpOption<FontSize.Value>.get_IsSome(fontSize)) {
                var value3 = fontSize.Value;
                attribBuilder7.Add<FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, value3);
            }
            if (FSharpOption<bool>.get_IsSome(isTextPredictionEnabled)) {
                var flag10 = isTextPredictionEnabled.Value;
                attribBuilder7.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsTextPredictionEnabledAttribKey, flag10);
            }
            // The string callback for completed is turned into a plain EventHandler by the
            // library's converter. How the string is obtained is handled there.
            if (FSharpOption<FSharpFunc<string, Unit>>.get_IsSome(completed)) {
                var fSharpFunc4 = completed.Value;
                attribBuilder7.Add<EventHandler>(Fabulous.XamarinForms.ViewAttributes.CompletedAttribKey, ViewConverters.makeEditorCompletedEventHandler(fSharpFunc4));
            }

            // extensionData is the builder that ViewElement.Create receives as the element's
            // attributes.
            var extensionData = attribBuilder7;
            // The factory Fabulous calls when it needs a new control for this element.
            FSharpFunc<Unit, TextEditorView> createView = new TextEditorExtensions.EditorFactory();
            // OptionModule.Iterate calls the adder only when the option is Some, so None adds
            // nothing. maxLines and keepFocus are therefore added last, into the room attribCount
            // reserved for them at the start.
            OptionModule.Iterate<int>(new TextEditorExtensions.MaxLinesAdder(attribBuilder), maxLines);
            OptionModule.Iterate<bool>(new TextEditorExtensions.KeepFocusAdder(attribBuilder), keepFocus);

            // The update function Fabulous calls with the previous element, the new element and
            // the live control.
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TextEditorView, Unit>>> updater = new TextEditorExtensions.EditorUpdater();
            // The attached-property updater is built through a type function so it can be
            // specialized to the target type Create expects.
            FSharpTypeFunc FSharpTypeFunc = new TextEditorExtensions.AttachedPropertiesSpecializer();

            // The type function is specialized to object and cast to the curried four-argument
            // function that Create takes for attached properties. The factory, the updater and the
            // attributes complete the element.
            return ViewElement.Create<TextEditorView>(createView, updater, (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)FSharpTypeFunc.Specialize<object>() ,extensionData);
        }

        /// <summary>
        /// Adapts a created callback typed for TextEditorView to the object-typed form stored under
        /// CreatedAttribKey. Invoke unboxes the target, which throws InvalidCastException when it
        /// is not a TextEditorView, and then calls the wrapped function.
        /// </summary>
        internal sealed class CreatedHandler : FSharpFunc<object, Unit>
        {
            internal CreatedHandler(FSharpFunc<TextEditorView, Unit> createdFunc)
            {
                this.createdFunc = createdFunc;
            }
            public override Unit Invoke(object target)
            {
                return this.createdFunc.Invoke(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TextEditorView>(target));
            }
            /// <summary>
            /// The caller's callback, captured when CreateEditor runs.
            /// </summary>
            public FSharpFunc<TextEditorView, Unit> createdFunc;
        }

        /// <summary>
        /// Bridges an F# callback to the .NET (sender, args) event signature so it can be stored as
        /// EventHandler&lt;FocusEventArgs&gt;. The sender is dropped and only the arguments reach
        /// the callback.
        /// </summary>
        internal sealed class FocusedHandler
        {
            public FocusedHandler(FSharpFunc<FocusEventArgs, Unit> v)
            {
                this.Callback = v;
            }

            /// <summary>
            /// This method is turned into the delegate stored under the Focused key, so it runs
            /// each time the control raises that event.
            /// </summary>
            internal void Invoke(object _sender, FocusEventArgs _args)
            {
                this.Callback.Invoke(_args);
            }

            public FSharpFunc<FocusEventArgs, Unit> Callback;
        }

        /// <summary>
        /// Same bridge as FocusedHandler, kept as a separate class and used for the Unfocused
        /// event.
        /// </summary>
        internal sealed class UnfocusedHandler
        {
            public UnfocusedHandler(FSharpFunc<FocusEventArgs, Unit> v)
            {
                this.Callback = v;
            }

            /// <summary>
            /// The sender is ignored here as well, and the callback sees only the focus arguments.
            /// </summary>
            internal void Invoke(object _sender, FocusEventArgs _args)
            {
                this.Callback.Invoke(_args);
            }

            public FSharpFunc<FocusEventArgs, Unit> Callback;
        }

        /// <summary>
        /// Bridges the F# text-changed callback to EventHandler&lt;TextChangedEventArgs&gt;, again
        /// discarding the sender.
        /// </summary>
        internal sealed class TextChangedHandler
        {
            public TextChangedHandler(FSharpFunc<TextChangedEventArgs, Unit> v)
            {
                this.Callback = v;
            }

            /// <summary>
            /// Turned into the delegate stored under TextChangedAttribKey, so it runs on every text
            /// change the control reports.
            /// </summary>
            internal void Invoke(object _sender, TextChangedEventArgs _args)
            {
                this.Callback.Invoke(_args);
            }

            public FSharpFunc<TextChangedEventArgs, Unit> Callback;
        }

        /// <summary>
        /// Creates a new TextEditorView each time Fabulous needs a control for this element. The
        /// unit argument carries no data.
        /// </summary>
        internal sealed class EditorFactory : FSharpFunc<Unit, TextEditorView>
        {
            internal EditorFactory()
            {
            }
            public override TextEditorView Invoke(Unit unitVar0)
            {
                return new TextEditorView();
            }
        }

        /// <summary>
        /// Closure over the builder, used with OptionModule.Iterate to add maxLines only when it is
        /// supplied.
        /// </summary>
        internal sealed class MaxLinesAdder : FSharpFunc<int, Unit>
        {
            internal MaxLinesAdder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }
            public override Unit Invoke(int x)
            {
                this.attribBuilder.Add<int>(MaxLinesAttribKey, x);
                // Returns null, which is the runtime value of F# unit.
                return null;
            }
            public AttributesBuilder attribBuilder;
        }

        /// <summary>
        /// Closure over the builder, used with OptionModule.Iterate to add keepFocus only when it
        /// is supplied.
        /// </summary>
        internal sealed class KeepFocusAdder : FSharpFunc<bool, Unit>
        {
            internal KeepFocusAdder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }
            public override Unit Invoke(bool x)
            {
                this.attribBuilder.Add<bool>(KeepFocusAttribKey, x);
                return null;
            }
            public AttributesBuilder attribBuilder;
        }

        /// <summary>
        /// Two-argument setter that EditorUpdater applies to write MaxLines on the live control.
        /// The OptimizedClosures base lets InvokeFast pass both arguments in one call instead of
        /// applying them one at a time.
        /// </summary>
        internal sealed class MaxLinesSetter : OptimizedClosures.FSharpFunc<TextEditorView, int, Unit>
        {
            internal MaxLinesSetter()
            {
            }
            public override Unit Invoke(TextEditorView x, int v)
            {
                x.MaxLines = v;
                return null;
            }
        }

        /// <summary>
        /// Two-argument setter that EditorUpdater applies to write KeepFocus on the live control,
        /// built the same way as MaxLinesSetter.
        /// </summary>
        internal sealed class KeepFocusSetter : OptimizedClosures.FSharpFunc<TextEditorView, bool, Unit>
        {
            internal KeepFocusSetter()
            {
            }
            public override Unit Invoke(TextEditorView x, bool v)
            {
                x.KeepFocus = v;
                return null;
            }
        }

        /// <summary>
        /// The update step Fabulous runs when an element is applied to a control. prev is the
        /// previous element, or ValueNone when the control is first built; source is the new
        /// element; target is the control.
        /// </summary>
        internal sealed class EditorUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TextEditorView, Unit>
        {
            internal EditorUpdater()
            {
            }
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, TextEditorView target)
            {
                // The library's editor update runs first and handles every standard attribute. The
                // code below then handles only MaxLines and KeepFocus, looked up under their own
                // keys.
                ViewBuilders.UpdateEditor(prev, source, target);
                FSharpFunc<TextEditorView, FSharpFunc<int, Unit>> func =  new TextEditorExtensions.MaxLinesSetter();
                // A None option, represented as null, so DefaultArg below yields 0. That is the
                // value MaxLines is reset to when the attribute disappears.
                FSharpOption<int> fsharpOption = null;
                FSharpValueOption<int> fsharpValueOption;
                // Tag 1 means ValueSome. Only an existing previous element can contribute an old
                // value, so on first creation the old value is always ValueNone.
                if (prev.Tag == 1)
                {
                    fsharpValueOption = prev.Item.TryGetAttributeKeyed<int>(TextEditorExtensions.MaxLinesAttribKey);
                }
                else
                {
                    fsharpValueOption = FSharpValueOption<int>.ValueNone;
                }
                FSharpValueOption<int> fsharpValueOption2 = fsharpValueOption;
                // The new value, or ValueNone when this element was created without maxLines.
                FSharpValueOption<int> fsharpValueOption3 = source.TryGetAttributeKeyed<int>(TextEditorExtensions.MaxLinesAttribKey);
                // Skips the write when old and new both hold the same value. Otherwise, a present
                // new value is written, an absent new value with a present old one resets MaxLines
                // to 0, and two absent values write nothing. For example, old 3 and new 5 writes
                // 5; old 3 and new absent writes 0; old 3 and new 3 writes nothing.
                if (fsharpValueOption2.Tag != 1 || fsharpValueOption3.Tag != 1 || fsharpValueOption2.Item != fsharpValueOption3.Item)
                {
                    if (fsharpValueOption3.Tag == 0)
                    {
                        if (fsharpValueOption2.Tag != 0)
                        {
                            FSharpFunc<TextEditorView, int>.InvokeFast<Unit>(func, target, Microsoft.FSharp.Core.Operators.DefaultArg<int>(fsharpOption, 0));
                        }
                    }
                    else
                    {
                        FSharpFunc<TextEditorView, int>.InvokeFast<Unit>(func, target, fsharpValueOption3.Item);
                    }
                }
                // KeepFocus follows the same diff as MaxLines, with false as its reset value.
                FSharpFunc<TextEditorView, FSharpFunc<bool, Unit>> func2 = new TextEditorExtensions.KeepFocusSetter();
                FSharpOption<bool> fsharpOption2 = null;
                FSharpValueOption<bool> fsharpValueOption4;
                if (prev.Tag == 1)
                {
                    fsharpValueOption4 = prev.Item.TryGetAttributeKeyed<bool>(TextEditorExtensions.KeepFocusAttribKey);
                }
                else
                {
                    fsharpValueOption4 = FSharpValueOption<bool>.ValueNone;
                }
                FSharpValueOption<bool> fsharpValueOption5 = fsharpValueOption4;
                FSharpValueOption<bool> fsharpValueOption6 = source.TryGetAttributeKeyed<bool>(TextEditorExtensions.KeepFocusAttribKey);
                // Unchanged values end the method here. Because KeepFocus is the last step, every
                // return below also ends the whole update.
                if (fsharpValueOption5.Tag == 1 && fsharpValueOption6.Tag == 1 && fsharpValueOption5.Item == fsharpValueOption6.Item)
                {
                    return null;
                }
                // For example, an element that had keepFocus = true followed by one without it
                // resets KeepFocus to false. Two elements without it leave the control alone.
                if (fsharpValueOption6.Tag == 0)
                {
                    if (fsharpValueOption5.Tag != 0)
                    {
                        return FSharpFunc<TextEditorView, bool>.InvokeFast<Unit>(func2, target, Microsoft.FSharp.Core.Operators.DefaultArg<bool>(fsharpOption2, false));
                    }
                    return null;
                }
                // A present new value is written even when no old value existed, which is what
                // sets KeepFocus on first creation.
                return FSharpFunc<TextEditorView, bool>.InvokeFast<Unit>(func2, target, fsharpValueOption6.Item);
            }
        }

        /// <summary>
        /// Type function whose Specialize builds an AttachedPropertiesUpdater for a given target
        /// type. CreateEditor specializes it to object.
        /// </summary>
        internal sealed class AttachedPropertiesSpecializer : FSharpTypeFunc
        {
            internal AttachedPropertiesSpecializer()
            {
            }
            /// <summary>
            /// The returned object is cast by the caller to the curried function type, so its shape
            /// must match what ViewElement.Create expects.
            /// </summary>
            public override object Specialize<TTarget>()
            {
                return new TextEditorExtensions.AttachedPropertiesUpdater<TTarget>(this);
            }
        }

        /// <summary>
        /// Passes the int key, the previous and current elements and the target to the library's
        /// editor attached-property update, adding nothing of its own. prev is ValueNone when there
        /// is no earlier element.
        /// </summary>
        internal sealed class AttachedPropertiesUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
        {
            internal AttachedPropertiesUpdater(TextEditorExtensions.AttachedPropertiesSpecializer b)
            {
                this.Specializer = b;
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateEditorAttachedProperties(key, prev, curr, target);
                return null;
            }

            /// <summary>
            /// Holds the specializer that built this updater.
            /// </summary>
            public TextEditorExtensions.AttachedPropertiesSpecializer Specializer;
        }
    }
}
