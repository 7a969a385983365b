/*
 * Builds a Fabulous virtual view element for a SwipeContentView control from a long set of
 * optional F# arguments. It also supplies the callbacks that ViewElement.Create needs to make and
 * update the real control. CreateSwipeContentView first counts the arguments that are present,
 * sizes one AttributesBuilder from that count, and adds each present value under its attribute
 * key. The two swipe attributes are added last, through small function classes. The finished
 * builder goes to ViewElement.Create together with a factory that constructs a new control, a
 * ViewUpdater that compares a previous element with the current one and writes changed swipe
 * values, and a specialized updater for attached properties. The swipe keys come from
 * AttributeKeys, which returns the keys held in App.Layout.SwipeKeys, so the adders and the
 * updater read and write the same entries.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.Messenger.SwipeContentView
{
    /// <summary>
    /// AutoOpen makes CreateSwipeContentView usable from F# as soon as the enclosing namespace is
    /// opened. The Module mapping makes F# treat this static class as a module.
    /// </summary>
    [AutoOpen]
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Module)]
    public static class SwipeContentViewExtensions {
        /// <summary>
        /// Every parameter is an F# option marked OptionalArgument, so F# callers may leave any of
        /// them out. An omitted argument arrives as null, which is how None is represented, and the
        /// checks below compare against null. The method only returns a ViewElement description; no
        /// control exists until the factory handed to ViewElement.Create is invoked.
        /// </summary>
        public static ViewElement CreateSwipeContentView([Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>> swipeDirections, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<System.Action<global::Messenger.Xamarin.SwipeContentView.Direction>> swipeAction, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ViewElement> content, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> anchorX, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> anchorY, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<string> automationId, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> backgroundColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<ViewElement>> behaviors, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> cascadeInputTransparent, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<string> classId, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> created, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<ViewElement>> effects, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.FlowDirection> flowDirection, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Xamarin.Forms.FocusEventArgs, Microsoft.FSharp.Core.Unit>> focused, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<ViewElement>> gestureRecognizers, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> height, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.LayoutOptions> horizontalOptions, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> inputTransparent, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> isClippedToBounds, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> isEnabled, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> isTabStop, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> isVisible, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<string> key, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Thickness> margin, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ViewElement> menu, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> minimumHeight, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> minimumWidth, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> opacity, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Thickness> padding, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ViewRef<global::Messenger.Xamarin.SwipeContentView.SwipeContentView>> @ref, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, object>>> resources, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> rotation, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> rotationX, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> rotationY, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> scale, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> scaleX, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> scaleY, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ViewElement> shellBackButtonBehavior, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellBackgroundColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellDisabledColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.FlyoutBehavior> shellFlyoutBehavior, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellForegroundColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> shellNavBarHasShadow, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> shellNavBarIsVisible, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.PresentationMode> shellPresentationMode, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ViewElement> shellSearchHandler, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarBackgroundColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarDisabledColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarForegroundColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> shellTabBarIsVisible, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarTitleColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarUnselectedColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTitleColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ViewElement> shellTitleView, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellUnselectedColor, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Style> style, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<string>> styleClasses, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<string> styleId, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Xamarin.Forms.Style>> styles, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<int> tabIndex, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<object> tag, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> translationX, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> translationY, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Xamarin.Forms.FocusEventArgs, Microsoft.FSharp.Core.Unit>> unfocused, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.LayoutOptions> verticalOptions, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.IVisual> visual, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<double> width) {
            // OptionModule.Count gives 1 for Some and 0 for None, so this two-item list records
            // which of the swipe-specific arguments are present. For example, it is [1; 0] when
            // only swipeDirections is given.
            var attribCount = FSharpList<int>.Cons(OptionModule.Count<FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>>(swipeDirections), FSharpList<int>.Cons(OptionModule.Count<Action<global::Messenger.Xamarin.SwipeContentView.Direction>>(swipeAction), FSharpList<int>.Empty));
            int num = 0;
            {
                // Sums the list by walking its cons cells. The loop stops when the tail of the
                // current cell is null, which happens only once the empty list at the end has
                // become current. For [1; 0], the first pass adds 1 and the second adds 0; xs is
                // then the empty list, whose tail is null, so num is 1. The checked addition would
                // throw OverflowException instead of wrapping, but two counts of at most 1 cannot
                // get there.
                var xs = attribCount;
                var h = xs.TailOrNull;
                while(h != null) {
                    var v = xs.HeadOrDefault;
                    num = checked(num + v);
                    xs = h;
                    h = xs.TailOrNull;
                }
            }
            var num1 = num;
            FSharpOption<ViewRef> eventRef;
            FSharpOption<ViewRef<global::Messenger.Xamarin.SwipeContentView.SwipeContentView>> option;
            ViewRef<global::Messenger.Xamarin.SwipeContentView.SwipeContentView> tmpRef;
            FSharpOption<ViewRef> viewref;
            // A typed ViewRef is stored untyped: Unbox turns it into the plain ViewRef that is
            // later added under RefAttribKey. When no ref is passed, eventRef stays null, so it
            // neither counts toward the capacity nor adds an attribute.
            if(@ref != null) {
                option = @ref;
                tmpRef = option.Value;
                viewref = FSharpOption<ViewRef>.Some(tmpRef.Unbox);
            }
            else {
                viewref = null;
            }
            eventRef = viewref;
            // Each step from here adds 1 to the running total when its argument is present, so
            // num66 ends up equal to the number of Add calls that will run below. Example: with
            // only content, width and swipeAction given, num1 is 1 and num2 is 2. The width step
            // raises the total to 3, and no other step adds anything.
            var num2 = content != null ? num1 + 1 : num1;
            var num3 = cascadeInputTransparent != null ? num2 + 1 : num2;
            var num4 = isClippedToBounds != null ? num3 + 1 : num3;
            var num5 = padding != null ? num4 + 1 : num4;
            var num6 = gestureRecognizers != null ? num5 + 1 : num5;
            var num7 = horizontalOptions != null ? num6 + 1 : num6;
            var num8 = margin != null ? num7 + 1 : num7;
            var num9 = verticalOptions != null ? num8 + 1 : num8;
            var num10 = anchorX != null ? num9 + 1 : num9;
            var num11 = anchorY != null ? num10 + 1 : num10;
            var num12 = backgroundColor != null ? num11 + 1 : num11;
            var num13 = behaviors != null ? num12 + 1 : num12;
            var num14 = flowDirection != null ? num13 + 1 : num13;
            var num15 = height != null ? num14 + 1 : num14;
            var num16 = inputTransparent != null ? num15 + 1 : num15;
            var num17 = isEnabled != null ? num16 + 1 : num16;
            var num18 = isTabStop != null ? num17 + 1 : num17;
            var num19 = isVisible != null ? num18 + 1 : num18;
            var num20 = minimumHeight != null ? num19 + 1 : num19;
            var num21 = minimumWidth != null ? num20 + 1 : num20;
            var num22 = opacity != null ? num21 + 1 : num21;
            var num23 = resources != null ? num22 + 1 : num22;
            var num24 = rotation != null ? num23 + 1 : num23;
            var num25 = rotationX != null ? num24 + 1 : num24;
            var num26 = rotationY != null ? num25 + 1 : num25;
            var num27 = scale != null ? num26 + 1 : num26;
            var num28 = scaleX != null ? num27 + 1 : num27;
            var num29 = scaleY != null ? num28 + 1 : num28;
            var num30 = styles != null ? num29 + 1 : num29;
            var num31 = styleSheets != null ? num30 + 1 : num30;
            var num32 = tabIndex != null ? num31 + 1 : num31;
            var num33 = translationX != null ? num32 + 1 : num32;
            var num34 = translationY != null ? num33 + 1 : num33;
            var num35 = visual != null ? num34 + 1 : num34;
            var num36 = width != null ? num35 + 1 : num35;
            var num37 = focused != null ? num36 + 1 : num36;
            var num38 = unfocused != null ? num37 + 1 : num37;
            var num39 = style != null ? num38 + 1 : num38;
            var num40 = styleClasses != null ? num39 + 1 : num39;
            var num41 = shellBackButtonBehavior != null ? num40 + 1 : num40;
            var num42 = shellBackgroundColor != null ? num41 + 1 : num41;
            var num43 = shellDisabledColor != null ? num42 + 1 : num42;
            var num44 = shellForegroundColor != null ? num43 + 1 : num43;
            var num45 = shellFlyoutBehavior != null ? num44 + 1 : num44;
            var num46 = shellNavBarIsVisible != null ? num45 + 1 : num45;
            var num47 = shellPresentationMode != null ? num46 + 1 : num46;
            var num48 = shellSearchHandler != null ? num47 + 1 : num47;
            var num49 = shellTabBarBackgroundColor != null ? num48 + 1 : num48;
            var num50 = shellTabBarDisabledColor != null ? num49 + 1 : num49;
            var num51 = shellTabBarForegroundColor != null ? num50 + 1 : num50;
            var num52 = shellTabBarIsVisible != null ? num51 + 1 : num51;
            var num53 = shellTabBarTitleColor != null ? num52 + 1 : num52;
            var num54 = shellTabBarUnselectedColor != null ? num53 + 1 : num53;
            var num55 = shellTitleColor != null ? num54 + 1 : num54;
            var num56 = shellTitleView != null ? num55 + 1 : num55;
            var num57 = shellUnselectedColor != null ? num56 + 1 : num56;
            var num58 = shellNavBarHasShadow != null ? num57 + 1 : num57;
            // key follows the same pattern. An argument counted here needs a matching Add below,
            // and a new Add below needs a counting step here; otherwise the builder's capacity and
            // its contents differ.
            var num58k = key != null ? num58 + 1 : num58;
            var num59 = automationId != null ? num58k + 1 : num58k;
            var num60 = classId != null ? num59 + 1 : num59;
            var num61 = effects != null ? num60 + 1 : num60;
            var num62 = menu != null ? num61 + 1 : num61;
            var num63 = styleId != null ? num62 + 1 : num62;
            // eventRef is counted rather than @ref. The two are null or non-null together, because
            // eventRef is derived only from @ref.
            var num64 = eventRef != null ? num63 + 1 : num63;
            var num65 = tag != null ? num64 + 1 : num64;
            var num66 = created != null ? num65 + 1 : num65;
            // This is the one builder, sized to the total. The later variables attr, tmpEnv,
            // attr2, attr3, attribs2 and attribBuilder all name this same instance, so every Add
            // below lands in it, and it is the builder passed to ViewElement.Create.
            var attribs = new AttributesBuilder(num66);
            // An empty then-branch means an absent option adds nothing. Only present values are
            // written, each under its own attribute key, in the grouped order that follows.
            if(eventRef == null) {
            }
            else {
                var refOption = eventRef;
                var refValue = refOption.Value;
                // Stored under the element-level ref key, as the untyped ViewRef produced from
                // @ref above.
                attribs.Add<ViewRef>(ViewElement.RefAttribKey, refValue);
            }
            if(tag == null) {
            }
            else {
                var option2 = tag;
                var value = option2.Value;
                // tag accepts any object and is stored as is, without conversion.
                attribs.Add<object>(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, value);
            }
            if(created == null) {
            }
            else {
                var option3 = created;
                var value = option3.Value;
                // created is an F# function that takes the new control as object. It is stored as
                // a function value here, not invoked.
                attribs.Add<FSharpFunc<object, Unit>>(ViewElement.CreatedAttribKey, value);
            }
            FSharpOption<string> option4;
            string value1;
            if(key == null) {
            }
            else {
                option4 = key;
                value1 = option4.Value;
                // key, automationId, classId and styleId share the option4 and value1 locals. Each
                // block assigns both before using them, so no value carries over from one block
                // into the next.
                attribs.Add<string>(ViewElement.KeyAttribKey, value1);
            }
            if(automationId == null) {
            }
            else {
                option4 = automationId;
                value1 = option4.Value;
                attribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.AutomationIdAttribKey, value1);           
            }
            if(classId == null) {
            }
            else {
                option4 = classId;
                value1 = option4.Value;
                attribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.ClassIdAttribKey, value1);           
            }
            FSharpOption<Microsoft.FSharp.Collections.FSharpList<ViewElement>> option5;
            Microsoft.FSharp.Collections.FSharpList<ViewElement> elements;
            if(effects == null) {
            }
            else {
                option5 = effects;
                elements = option5.Value;
                // F# lists of child elements are turned into arrays with ArrayModule.OfList before
                // they are stored, keeping list order. The same happens below for behaviors, style
                // classes, resources, styles, style sheets and gesture recognizers; the swipe
                // directions are the exception and stay an F# list.
                attribs.Add<ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.EffectsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<ViewElement>(elements));
            }
            FSharpOption<ViewElement> option6;
            ViewElement value2;
            if(menu == null) {
            }
            else {
                option6 = menu;
                value2 = option6.Value;
                // menu is a single child element, stored without conversion. option6 and value2
                // are reused later for shellBackButtonBehavior, shellSearchHandler, shellTitleView
                // and content.
                attribs.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.MenuAttribKey, value2);
            }
            if(styleId == null) {
            }
            else {
                option4 = styleId;
                value1 = option4.Value;
                attribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.StyleIdAttribKey, value1);           
            }
            // attr is a second name for the same builder. The style and Shell-related attributes
            // are added through it.
            var attr = attribs;
            FSharpOption<Xamarin.Forms.Style> option7;
            Xamarin.Forms.Style value3;
            if(style == null) {
            }
            else {
                option7 = style;
                value3 = option7.Value;
                attr.Add<Xamarin.Forms.Style>(Fabulous.XamarinForms.ViewAttributes.StyleAttribKey, value3);
            }
            FSharpOption<Microsoft.FSharp.Collections.FSharpList<string>> option8;
            Microsoft.FSharp.Collections.FSharpList<string> value4;
            if(styleClasses == null) {
            }
            else {
                option8 = styleClasses;
                value4 = option8.Value;
                // Style classes arrive as an F# list of strings and are stored as a string array.
                attr.Add<string[]>(Fabulous.XamarinForms.ViewAttributes.StyleClassAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<string>(value4));
            }
            if(shellBackButtonBehavior == null) {
            }
            else {
                option6 = shellBackButtonBehavior;
                value2 = option6.Value;
                attr.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.ShellBackButtonBehaviorAttribKey, value2);
            }
            FSharpOption<Xamarin.Forms.Color> option9;
            Xamarin.Forms.Color value5;
            if(shellBackgroundColor == null) {
            }
            else {
                option9 = shellBackgroundColor;
                value5 = option9.Value;
                // The Shell colour arguments all go through the option9 and value5 pair and are
                // stored as Xamarin.Forms.Color values, each under its own key. backgroundColor
                // reuses the same pair further down.
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellBackgroundColorAttribKey, value5);
            }
            if(shellDisabledColor == null) {
            }
            else {
                option9 = shellDisabledColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellDisabledColorAttribKey, value5);
            }
            if(shellForegroundColor == null) {
            }
            else {
                option9 = shellForegroundColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellForegroundColorAttribKey, value5);
            }
            FSharpOption<Xamarin.Forms.FlyoutBehavior> option10;
            Xamarin.Forms.FlyoutBehavior value6;
            if(shellFlyoutBehavior == null) {
            }
            else {
                option10 = shellFlyoutBehavior;
                value6 = option10.Value;
                // The FlyoutBehavior enum value is stored exactly as passed in.
                attr.Add<Xamarin.Forms.FlyoutBehavior>(Fabulous.XamarinForms.ViewAttributes.ShellFlyoutBehaviorAttribKey, value6);
            }
            FSharpOption<bool> option11;
            bool value7;
            if(shellNavBarIsVisible == null) {
            }
            else {
                option11 = shellNavBarIsVisible;
                value7 = option11.Value;
                // Boolean arguments reuse option11 and value7. A present false is still added,
                // because only an absent option (null) skips the Add.
                attr.Add<bool>(Fabulous.XamarinForms.ViewAttributes.ShellNavBarIsVisibleAttribKey, value7);
            }
            FSharpOption<Xamarin.Forms.PresentationMode> option12;
            Xamarin.Forms.PresentationMode value8;
            if(shellPresentationMode == null) {
            }
            else {
                option12 = shellPresentationMode;
                value8 = option12.Value;
                attr.Add<Xamarin.Forms.PresentationMode>(Fabulous.XamarinForms.ViewAttributes.ShellPresentationModeAttribKey, value8);
            }
            if(shellSearchHandler == null) {
            }
            else {
                option6 = shellSearchHandler;
                value2 = option6.Value;
                attr.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.ShellSearchHandlerAttribKey, value2);
            }
            if(shellTabBarBackgroundColor == null) {
            }
            else {
                option9 = shellTabBarBackgroundColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarBackgroundColorAttribKey, value5);
            }
            if(shellTabBarDisabledColor == null) {
            }
            else {
                option9 = shellTabBarDisabledColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarDisabledColorAttribKey, value5);
            }
            if(shellTabBarForegroundColor == null) {
            }
            else {
                option9 = shellTabBarForegroundColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarForegroundColorAttribKey, value5);
            }
            if(shellTabBarIsVisible == null) {
            }
            else {
                option11 = shellTabBarIsVisible;
                value7 = option11.Value;
                attr.Add<bool>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarIsVisibleAttribKey, value7);
            }
            if(shellTabBarTitleColor == null) {
            }
            else {
                option9 = shellTabBarTitleColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarTitleColorAttribKey, value5);
            }
            if(shellTabBarUnselectedColor == null) {
            }
            else {
                option9 = shellTabBarUnselectedColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellTabBarUnselectedColorAttribKey, value5);
            }
            if(shellTitleColor == null) {
            }
            else {
                option9 = shellTitleColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellTitleColorAttribKey, value5);
            }
            if(shellTitleView == null) {
            }
            else {
                option6 = shellTitleView;
                value2 = option6.Value;
                attr.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.ShellTitleViewAttribKey, value2);
            }
            if(shellUnselectedColor == null) {
            }
            else {
                option9 = shellUnselectedColor;
                value5 = option9.Value;
                attr.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ShellUnselectedColorAttribKey, value5);
            }
            if(shellNavBarHasShadow == null) {
            }
            else {
                option11 = shellNavBarHasShadow;
                value7 = option11.Value;
                attr.Add<bool>(Fabulous.XamarinForms.ViewAttributes.ShellNavBarHasShadowAttribKey, value7);
            }
            // tmpEnv is the same builder again. The visual-element attributes come next: anchors,
            // colour, behaviors, sizing, transforms, styles and focus handlers.
            var tmpEnv = attr;
            FSharpOption<double> option13;
            double value9;
            if(anchorX == null) {
            }
            else {
                option13 = anchorX;
                value9 = option13.Value;
                // Doubles are stored as given. No range check happens at this point, so whatever
                // value the caller passes is what the attribute holds.
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.AnchorXAttribKey, value9);
            }
            if(anchorY == null) {
            }
            else {
                option13 = anchorY;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.AnchorYAttribKey, value9);
            }
            if(backgroundColor == null) {
            }
            else {
                option9 = backgroundColor;
                value5 = option9.Value;
                tmpEnv.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.BackgroundColorAttribKey, value5);
            }
            if(behaviors == null) {
            }
            else {
                option5 = behaviors;
                elements = option5.Value;
                // Behaviors are child elements, converted to an array like effects above.
                tmpEnv.Add<ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.BehaviorsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<ViewElement>(elements));
            }
            FSharpOption<Xamarin.Forms.FlowDirection> option14;
            Xamarin.Forms.FlowDirection value10;
            if(flowDirection == null) {
            }
            else {
                option14 = flowDirection;
                value10 = option14.Value;
                tmpEnv.Add<Xamarin.Forms.FlowDirection>(Fabulous.XamarinForms.ViewAttributes.FlowDirectionAttribKey, value10);
            }
            if(height == null) {
            }
            else {
                option13 = height;
                value9 = option13.Value;
                // height and width go under the HeightRequest and WidthRequest keys. The minimum
                // sizes below go under MinimumHeightRequest and MinimumWidthRequest.
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.HeightRequestAttribKey, value9);
            }
            if(inputTransparent == null) {
            }
            else {
                option11 = inputTransparent;
                value7 = option11.Value;
                tmpEnv.Add<bool>(Fabulous.XamarinForms.ViewAttributes.InputTransparentAttribKey, value7);
            }
            if(isEnabled == null) {
            }
            else {
                option11 = isEnabled;
                value7 = option11.Value;
                tmpEnv.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsEnabledAttribKey, value7);
            }
            if(isTabStop == null) {
            }
            else {
                option11 = isTabStop;
                value7 = option11.Value;
                tmpEnv.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsTabStopAttribKey, value7);
            }
            if(isVisible == null) {
            }
            else {
                option11 = isVisible;
                value7 = option11.Value;
                tmpEnv.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsVisibleAttribKey, value7);
            }
            if(minimumHeight == null) {
            }
            else {
                option13 = minimumHeight;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.MinimumHeightRequestAttribKey, value9);
            }
            if(minimumWidth == null) {
            }
            else {
                option13 = minimumWidth;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.MinimumWidthRequestAttribKey, value9);
            }
            if(opacity == null) {
            }
            else {
                option13 = opacity;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.OpacityAttribKey, value9);
            }
            FSharpOption<Microsoft.FSharp.Collections.FSharpList<Tuple<string, object>>> option15;
            Microsoft.FSharp.Collections.FSharpList<Tuple<string, object>> value11;
            if(resources == null) {
            }
            else {
                option15 = resources;
                value11 = option15.Value;
                // Resources are name and object pairs, stored as an array of tuples in list order.
                // Duplicate names are passed on unchanged, because nothing here checks for them.
                tmpEnv.Add<Tuple<string, object>[]>(Fabulous.XamarinForms.ViewAttributes.ResourcesAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Tuple<string, object>>(value11));
            }
            if(rotation == null) {
            }
            else {
                option13 = rotation;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.RotationAttribKey, value9);
            }
            if(rotationX == null) {
            }
            else {
                option13 = rotationX;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.RotationXAttribKey, value9);
            }
            if(rotationY == null) {
            }
            else {
                option13 = rotationY;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.RotationYAttribKey, value9);
            }
            if(scale == null) {
            }
            else {
                option13 = scale;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.ScaleAttribKey, value9);
            }
            if(scaleX == null) {
            }
            else {
                option13 = scaleX;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.ScaleXAttribKey, value9);
            }
            if(scaleY == null) {
            }
            else {
                option13 = scaleY;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.ScaleYAttribKey, value9);
            }
            FSharpOption<Microsoft.FSharp.Collections.FSharpList<Xamarin.Forms.Style>> option16;
            Microsoft.FSharp.Collections.FSharpList<Xamarin.Forms.Style> value12;
            if(styles == null) {
            }
            else {
                option16 = styles;
                value12 = option16.Value;
                // Styles and style sheets are each converted from an F# list to an array of the
                // matching Xamarin.Forms type.
                tmpEnv.Add<Xamarin.Forms.Style[]>(Fabulous.XamarinForms.ViewAttributes.StylesAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Xamarin.Forms.Style>(value12));
            }
            FSharpOption<Microsoft.FSharp.Collections.FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> option17;
            Microsoft.FSharp.Collections.FSharpList<Xamarin.Forms.StyleSheets.StyleSheet> value13;
            if(styleSheets == null) {
            }
            else {
                option17 = styleSheets;
                value13 = option17.Value;
                tmpEnv.Add<Xamarin.Forms.StyleSheets.StyleSheet[]>(Fabulous.XamarinForms.ViewAttributes.StyleSheetsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Xamarin.Forms.StyleSheets.StyleSheet>(value13));
            }
            FSharpOption<int> option18;
            int value14;
            if(tabIndex == null) {
            }
            else {
                option18 = tabIndex;
                value14 = option18.Value;
                // tabIndex is the only int argument and has its own option18 and value14 pair.
                tmpEnv.Add<int>(Fabulous.XamarinForms.ViewAttributes.TabIndexAttribKey, value14);
            }
            if(translationX == null) {
            }
            else {
                option13 = translationX;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.TranslationXAttribKey, value9);
            }
            if(translationY == null) {
            }
            else {
                option13 = translationY;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.TranslationYAttribKey, value9);
            }
            FSharpOption<Xamarin.Forms.IVisual> option19;
            Xamarin.Forms.IVisual value15;
            if(visual == null) {
            }
            else {
                option19 = visual;
                value15 = option19.Value;
                tmpEnv.Add<Xamarin.Forms.IVisual>(Fabulous.XamarinForms.ViewAttributes.VisualAttribKey, value15);
            }
            if(width == null) {
            }
            else {
                option13 = width;
                value9 = option13.Value;
                tmpEnv.Add<double>(Fabulous.XamarinForms.ViewAttributes.WidthRequestAttribKey, value9);
            }
            FSharpOption<FSharpFunc<Xamarin.Forms.FocusEventArgs, Unit>> option20;
            FSharpFunc<Xamarin.Forms.FocusEventArgs, Unit> newValue;
            if(focused == null) {
            }
            else {
                option20 = focused;
                newValue = option20.Value;
                // An F# focus callback cannot be stored directly as an event handler, so it is
                // wrapped in a FocusedEventHandler whose Invoke has the
                // EventHandler<FocusEventArgs> signature. A new wrapper and a new delegate are
                // created on every call of this method.
                tmpEnv.Add<EventHandler<Xamarin.Forms.FocusEventArgs>>(Fabulous.XamarinForms.ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<Xamarin.Forms.FocusEventArgs>(new SwipeContentViewExtensions.FocusedEventHandler(newValue).Invoke));
            }
            if(unfocused == null) {
            }
            else {
                option20 = unfocused;
                newValue = option20.Value;
                // unfocused is wrapped the same way, with its own adapter class, and stored under
                // the unfocused key.
                tmpEnv.Add<EventHandler<Xamarin.Forms.FocusEventArgs>>(Fabulous.XamarinForms.ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<Xamarin.Forms.FocusEventArgs>(new SwipeContentViewExtensions.UnfocusedEventHandler(newValue).Invoke));
            }
            // attr2 continues the same builder with the view layout attributes: gesture
            // recognizers, horizontal and vertical options, and margin.
            var attr2 = tmpEnv;
            if(gestureRecognizers == null) {
            }
            else {
                option5 = gestureRecognizers;
                elements = option5.Value;
                // Gesture recognizers are child elements and are converted from an F# list to an
                // array like the other element lists.
                attr2.Add<ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<ViewElement>(elements));        
            }
            FSharpOption<Xamarin.Forms.LayoutOptions> option21;
            Xamarin.Forms.LayoutOptions value16;
            if(horizontalOptions == null) {
            }
            else {
                option21 = horizontalOptions;
                value16 = option21.Value;
                attr2.Add<Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, value16);
            }
            FSharpOption<Xamarin.Forms.Thickness> option22;
            Xamarin.Forms.Thickness value17;
            if(margin == null) {
            }
            else {
                option22 = margin;
                value17 = option22.Value;
                attr2.Add<Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, value17);
            }
            if(verticalOptions == null) {
            }
            else {
                option21 = verticalOptions;
                value16 = option21.Value;
                attr2.Add<Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, value16);
            }
            // attr3 carries the layout attributes cascadeInputTransparent, isClippedToBounds and
            // padding.
            var attr3 = attr2;
            if(cascadeInputTransparent == null) {
            }
            else {
                option11 = cascadeInputTransparent;
                value7 = option11.Value;
                attr3.Add<bool>(Fabulous.XamarinForms.ViewAttributes.CascadeInputTransparentAttribKey, value7);
            }
            if(isClippedToBounds == null) {
            }
            else {
                option11 = isClippedToBounds;
                value7 = option11.Value;
                attr3.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsClippedToBoundsAttribKey, value7);
            }
            if(padding == null) {
            }
            else {
                option22 = padding;
                value17 = option22.Value;
                attr3.Add<Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, value17);
            }
            // attribs2 holds the single content child before the swipe attributes are added.
            var attribs2 = attr3;
            if(content == null) {
            }
            else {
                option6 = content;
                value2 = option6.Value;
                // content is one ViewElement, stored under ContentAttribKey. When content is
                // omitted, this element has no content attribute at all.
                attribs2.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.ContentAttribKey, value2);
            }
            // attribBuilder is the name the two swipe adders capture. It still refers to the
            // builder created with capacity num66.
            var attribBuilder = attribs2;
            // OptionModule.Iterate runs the adder only when swipeDirections is Some, which matches
            // the count of 1 or 0 taken at the start. The adder writes under
            // AttributeKeys.SwipeDirections, the key ViewUpdater reads back.
            Microsoft.FSharp.Core.OptionModule.Iterate<Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>, Microsoft.FSharp.Core.Unit>)new SwipeContentViewExtensions.SwipeDirectionsAdder(attribBuilder), swipeDirections);
            // Same pattern for the swipe action, written under AttributeKeys.SwipeAction only when
            // swipeAction is Some.
            Microsoft.FSharp.Core.OptionModule.Iterate<System.Action<global::Messenger.Xamarin.SwipeContentView.Direction>>((Microsoft.FSharp.Core.FSharpFunc<System.Action<global::Messenger.Xamarin.SwipeContentView.Direction>, Microsoft.FSharp.Core.Unit>)new SwipeContentViewExtensions.SwipeActionAdder(attribBuilder), swipeAction);
            // This factory is the first argument to ViewElement.Create. Invoking it constructs a
            // new SwipeContentView with its parameterless constructor.
            FSharpFunc<Unit, global::Messenger.Xamarin.SwipeContentView.SwipeContentView> fSharpFunc = new SwipeContentViewExtensions.TargetFactory();
            // The update function takes the previous element (ValueNone when there is none), the
            // current element and the control, and pushes swipe changes onto the control.
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<global::Messenger.Xamarin.SwipeContentView.SwipeContentView, Microsoft.FSharp.Core.Unit>>> contentUpdater = new SwipeContentViewExtensions.ViewUpdater();
            // A type function that, once specialized at object, yields an
            // AttachedPropertiesUpdater<object>.
            FSharpTypeFunc impl = new SwipeContentViewExtensions.TypeSpecializer();
            // The specialized updater is cast through object to the curried function type that
            // ViewElement.Create expects. With TTarget as object,
            // AttachedPropertiesUpdater<object> derives from exactly that int, previous, current,
            // object function type, so the cast holds.
            return ViewElement.Create<global::Messenger.Xamarin.SwipeContentView.SwipeContentView>(fSharpFunc, contentUpdater, (Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>>)(object)impl.Specialize<object>(), attribBuilder);
        }

        /// <summary>
        /// Adapts an F# focus callback to the (sender, args) shape of
        /// EventHandler&lt;FocusEventArgs&gt;. The sender is dropped, and only the event args reach
        /// the callback.
        /// </summary>
        [System.Serializable]
        [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FocusedEventHandler {
            /// <summary>
            /// The wrapped callback, set once by the constructor and invoked on each focus event.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Xamarin.Forms.FocusEventArgs, Unit> Callback;

            public FocusedEventHandler(FSharpFunc<Xamarin.Forms.FocusEventArgs, Unit> callback) {
                this.Callback = callback;
            }
            internal void Invoke(object _sender, Xamarin.Forms.FocusEventArgs _args) {
                this.Callback.Invoke(_args);
            }
        }

        /// <summary>
        /// The same adapter as FocusedEventHandler, kept as a separate class for the unfocused
        /// event.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class UnfocusedEventHandler {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Xamarin.Forms.FocusEventArgs, Unit> Callback;

            public UnfocusedEventHandler(FSharpFunc<Xamarin.Forms.FocusEventArgs, Unit> callback) {
                this.Callback = callback;
            }

            /// <summary>
            /// Forwards only the args to the stored callback; the unit result is discarded.
            /// </summary>
            internal void Invoke(object _sender, Xamarin.Forms.FocusEventArgs _args) {
                this.Callback.Invoke(_args);
            }
        }
        
        /// <summary>
        /// An F# function object passed to OptionModule.Iterate. It holds the builder captured at
        /// construction and, when invoked, adds the directions list to that builder without
        /// converting it to an array.
        /// </summary>
        [Serializable]
        internal sealed class SwipeDirectionsAdder : FSharpFunc<FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>, Unit> {
            public AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal SwipeDirectionsAdder(AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction> value) {
                this.attribBuilder.Add<FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>>(SwipeContentViewExtensions.AttributeKeys.SwipeDirections, value);
                // Unit is represented as null, so returning null gives the unit result.
                return null;
            }
        }


        /// <summary>
        /// Like SwipeDirectionsAdder, but adds the action delegate under the SwipeAction key of the
        /// captured builder.
        /// </summary>
        [Serializable]
        internal sealed class SwipeActionAdder : FSharpFunc<Action<global::Messenger.Xamarin.SwipeContentView.Direction>, Unit> {
            public AttributesBuilder attribBuilder;
            [DebuggerNonUserCode]
            internal SwipeActionAdder(AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(Action<global::Messenger.Xamarin.SwipeContentView.Direction> value) {
                this.attribBuilder.Add<Action<global::Messenger.Xamarin.SwipeContentView.Direction>>(SwipeContentViewExtensions.AttributeKeys.SwipeAction, value);
                return null;
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns a fresh control each time it is invoked; it keeps
        /// no instance between calls.
        /// </summary>
        [Serializable]
        internal sealed class TargetFactory : FSharpFunc<Unit, global::Messenger.Xamarin.SwipeContentView.SwipeContentView> {
            [DebuggerNonUserCode]
            internal TargetFactory() {
            }

            public override global::Messenger.Xamarin.SwipeContentView.SwipeContentView Invoke(Unit unitVar0) {
                return new global::Messenger.Xamarin.SwipeContentView.SwipeContentView();
            }
        }
        /// <summary>
        /// A two-argument F# function that assigns a directions list to the control's
        /// SwipeDirections property. ViewUpdater uses it both for a changed list and for the reset
        /// to an empty list.
        /// </summary>
        [Serializable]
        internal sealed class SwipeDirectionsSetter : OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.SwipeContentView.SwipeContentView, FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>, Unit> {
            [DebuggerNonUserCode]
            internal SwipeDirectionsSetter() {
            }

            public override Unit Invoke(global::Messenger.Xamarin.SwipeContentView.SwipeContentView target, FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction> value) {
                target.SwipeDirections = value;
                return null;
            }
        }

        /// <summary>
        /// Assigns an action delegate to the control's SwipeAction property. ViewUpdater passes
        /// either the new action or the do-nothing handler.
        /// </summary>
        [Serializable]
        internal sealed class SwipeActionSetter : OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.SwipeContentView.SwipeContentView, Action<global::Messenger.Xamarin.SwipeContentView.Direction>, Unit> {
            [DebuggerNonUserCode]
            internal SwipeActionSetter() {
            }

            public override Unit Invoke(global::Messenger.Xamarin.SwipeContentView.SwipeContentView target, Action<global::Messenger.Xamarin.SwipeContentView.Direction> value) {
                target.SwipeAction = value;
                return null;
            }
        }

        /// <summary>
        /// Holds the do-nothing handler that ViewUpdater installs when a swipe action is removed.
        /// The control then keeps a callable action instead of the old one.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class EmptyDirectionHandler {
            /// <summary>
            /// Accepts any direction and does nothing.
            /// </summary>
            internal static void Invoke(global::Messenger.Xamarin.SwipeContentView.Direction d) {}
        }

        /// <summary>
        /// The update function passed to ViewElement.Create. Invoke receives the previous element,
        /// the current element and the control, in that order.
        /// </summary>
        [Serializable]
        internal sealed class ViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.SwipeContentView.SwipeContentView, Unit> {
            [DebuggerNonUserCode]
            internal ViewUpdater() {
            }

            /// <summary>
            /// Applies the content view attributes, then writes the swipe directions and action
            /// only when they changed; a removed attribute resets to no directions / a no-op action.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, global::Messenger.Xamarin.SwipeContentView.SwipeContentView target) {
                // The library's content-view update runs first, before the two swipe attributes
                // are compared below.
                Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, source, target);
                // With no previous element, prevDirections is ValueNone, so any current list
                // counts as new. An element without the key gives ValueNone here as well.
                var prevDirections = prev.IsSome ? prev.Value.TryGetAttributeKeyed(AttributeKeys.SwipeDirections) : FSharpValueOption<FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>>.ValueNone;
                var currDirections = source.TryGetAttributeKeyed(AttributeKeys.SwipeDirections);
                // There are four cases. If both are present and equal, nothing is written. If only
                // the current one is present, or the two differ, the current list is set. If the
                // current one is absent and the previous one present, the list is reset to empty.
                // If both are absent, the control is not touched. Example: previous [d1] and
                // current [d1] writes nothing, while previous [d1] and current [d1; d2] sets [d1;
                // d2].
                if (currDirections.IsSome) {
                    // Equals on F# lists compares element by element, so a newly built list with
                    // the same directions in the same order counts as unchanged.
                    if (!(prevDirections.IsSome && prevDirections.Value.Equals(currDirections.Value)))
                        new SwipeDirectionsSetter().Invoke(target, currDirections.Value);
                }
                else if (prevDirections.IsSome) {
                    // Removing the attribute clears the directions by setting an empty list,
                    // rather than leaving the old list on the control.
                    new SwipeDirectionsSetter().Invoke(target, FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>.Empty);
                }
                // Same previous and current lookup as for directions, but for the action key; with
                // no previous element it starts as ValueNone.
                var prevAction = prev.IsSome ? prev.Value.TryGetAttributeKeyed(AttributeKeys.SwipeAction) : FSharpValueOption<Action<global::Messenger.Xamarin.SwipeContentView.Direction>>.ValueNone;
                var currAction = source.TryGetAttributeKeyed(AttributeKeys.SwipeAction);
                if (currAction.IsSome) {
                    // The action is compared with ViewHelpers.identical instead of Equals, so
                    // whether a new delegate counts as a change is decided by that helper. When
                    // the helper reports a difference, the new delegate replaces the old one.
                    if (!(prevAction.IsSome && ViewHelpers.identical(prevAction.Value, currAction.Value)))
                        new SwipeActionSetter().Invoke(target, currAction.Value);
                }
                else if (prevAction.IsSome) {
                    // The method group converts to an Action<Direction> that ignores its argument
                    // and replaces the removed action.
                    new SwipeActionSetter().Invoke(target, EmptyDirectionHandler.Invoke);
                }
                return null;
            }
        }
        
        /// <summary>
        /// A generic type function whose only job is to make an AttachedPropertiesUpdater for a
        /// requested target type.
        /// </summary>
        [Serializable]
        internal sealed class TypeSpecializer : FSharpTypeFunc {
            [DebuggerNonUserCode]
            internal TypeSpecializer() {
            }

            /// <summary>
            /// Each call creates a new updater that keeps a reference back to this specializer.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TTarget>() {
                return new AttachedPropertiesUpdater<TTarget>(this);
            }
        }

        /// <summary>
        /// A curried four-argument function taking an int key, the previous element, the current
        /// element and the target. It forwards all four to the library's content-view
        /// attached-property update, with the target boxed to object.
        /// </summary>
        [Serializable]
        internal sealed class AttachedPropertiesUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SwipeContentViewExtensions.TypeSpecializer TypeSpecializer;

            [DebuggerNonUserCode]
            internal AttachedPropertiesUpdater(SwipeContentViewExtensions.TypeSpecializer b) {
                this.TypeSpecializer = b;
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateContentViewAttachedProperties(key, prev, curr, (object)target);
                return null;
            }
        }

        /// <summary>
        /// Names the two attribute keys used here. Both properties return keys held in
        /// App.Layout.SwipeKeys rather than creating keys, so adders and updater share the same key
        /// instances.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Module)]
        public static class AttributeKeys {
            /// <summary>
            /// The key for the F# list of swipe directions, written by SwipeDirectionsAdder and
            /// read by ViewUpdater.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            public static AttributeKey<FSharpList<global::Messenger.Xamarin.SwipeContentView.Direction>> SwipeDirections {
                get {
                    return global::App.Layout.SwipeKeys.SwipeDirections;
                }
            }
            
            /// <summary>
            /// The key for the action invoked with a direction, written by SwipeActionAdder and
            /// read by ViewUpdater.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            public static AttributeKey<Action<global::Messenger.Xamarin.SwipeContentView.Direction>> SwipeAction {
                get {
                    return global::App.Layout.SwipeKeys.SwipeAction;
                }
            }
        }
        
    }
}
