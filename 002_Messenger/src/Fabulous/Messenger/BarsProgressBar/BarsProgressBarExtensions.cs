/*
 * Builds Fabulous view descriptions for a progress bar that also carries a byte-array Bars value,
 * and supplies the functions that create and update the matching ProgressBarTarget control.
 * BarsProgressBar first counts which optional arguments were supplied and sizes one
 * AttributesBuilder with that count. It then adds one attribute per supplied argument, working
 * from general element settings down to the progress-bar ones and finally Bars. It passes the
 * builder to ViewElement.Create along with three functions: a factory that makes a fresh
 * ProgressBarTarget, an updater that runs the standard progress-bar diff and then compares Bars by
 * content, and an attached-property updater. The small nested FSharpFunc classes convert callbacks
 * between F# function shapes and the .NET signatures the attributes and ViewElement.Create expect.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Messenger.Xamarin.BarsProgressBar;
using App.Layout;
using Xamarin.Forms;

namespace Fabulous.Messenger.BarsProgressBar
{
    /// <summary>
    /// AutoOpen lets F# code that opens the enclosing namespace call BarsProgressBar and read Bars
    /// without naming this class, which is how the members read as part of the view-building
    /// vocabulary.
    /// </summary>
    [Microsoft.FSharp.Core.AutoOpenAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)7)]
    public static class BarsProgressBarExtensions
    {
        /// <summary>
        /// Exposes the attribute key for the bars byte array. BarsAttribAdder writes under it, and
        /// BarsUpdater reads both the previous and the current element through it. Because both
        /// sides use this one property, a value stored by the builder is always found by the
        /// updater.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)9)]
        public static AttributeKey<byte[]> Bars
        {
            // Each read returns whatever BarsAttributeKeys.BarsKey holds, so the key is shared
            // with any other code that uses that field.
            get
            {
                return BarsAttributeKeys.BarsKey;
            }
        }

        public static ViewElement BarsProgressBar([OptionalArgument] FSharpOption<double> progress, [OptionalArgument] FSharpOption<double> anchorX, [OptionalArgument] FSharpOption<double> anchorY, [OptionalArgument] FSharpOption<string> automationId, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> backgroundColor, [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors, [OptionalArgument] FSharpOption<string> classId, [OptionalArgument] FSharpOption<FSharpFunc<ProgressBar, Unit>> created, [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects, [OptionalArgument] FSharpOption<FlowDirection> flowDirection, [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused, [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers, [OptionalArgument] FSharpOption<double> height, [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions, [OptionalArgument] FSharpOption<bool> inputTransparent, [OptionalArgument] FSharpOption<bool> isEnabled, [OptionalArgument] FSharpOption<bool> isTabStop, [OptionalArgument] FSharpOption<bool> isVisible, [OptionalArgument] FSharpOption<Thickness> margin, [OptionalArgument] FSharpOption<ViewElement> menu, [OptionalArgument] FSharpOption<double> minimumHeight, [OptionalArgument] FSharpOption<double> minimumWidth, [OptionalArgument] FSharpOption<double> opacity, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> progressColor, [OptionalArgument] FSharpOption<ViewRef<ProgressBar>> @ref, [OptionalArgument] FSharpOption<FSharpList<Tuple<string, object>>> resources, [OptionalArgument] FSharpOption<double> rotation, [OptionalArgument] FSharpOption<double> rotationX, [OptionalArgument] FSharpOption<double> rotationY, [OptionalArgument] FSharpOption<double> scale, [OptionalArgument] FSharpOption<double> scaleX, [OptionalArgument] FSharpOption<double> scaleY, [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellBackgroundColor, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellDisabledColor, [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellForegroundColor, [OptionalArgument] FSharpOption<bool> shellNavBarHasShadow, [OptionalArgument] FSharpOption<bool> shellNavBarIsVisible, [OptionalArgument] FSharpOption<ViewElement> shellSearchHandler, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellTabBarBackgroundColor, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellTabBarDisabledColor, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellTabBarForegroundColor, [OptionalArgument] FSharpOption<bool> shellTabBarIsVisible, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellTabBarTitleColor, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellTabBarUnselectedColor, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellTitleColor, [OptionalArgument] FSharpOption<ViewElement> shellTitleView, [OptionalArgument] FSharpOption<Xamarin.Forms.Color> shellUnselectedColor, [OptionalArgument] FSharpOption<Xamarin.Forms.Style> style, [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses, [OptionalArgument] FSharpOption<string> styleId, [OptionalArgument] FSharpOption<FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets, [OptionalArgument] FSharpOption<FSharpList<Xamarin.Forms.Style>> styles, [OptionalArgument] FSharpOption<int> tabIndex, [OptionalArgument] FSharpOption<object> tag, [OptionalArgument] FSharpOption<double> translationX, [OptionalArgument] FSharpOption<double> translationY, [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused, [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions, [OptionalArgument] FSharpOption<IVisual> visual, [OptionalArgument] FSharpOption<double> width, [OptionalArgument] FSharpOption<byte[]> bars)
        {
            // OptionModule.Count gives 1 when bars is Some and 0 when it is None. The running
            // count therefore starts with the Bars attribute, even though that attribute is the
            // last one added to the builder.
            int barsCount = OptionModule.Count<byte[]>(bars);
            FSharpOption<ViewRef> refOption;
            // A typed ViewRef<ProgressBar> cannot be stored under the untyped reference attribute
            // directly. Its Unbox value is wrapped in a new option, and omitted stays null.
            if (@ref != null)
            {
                ViewRef<ProgressBar> typedRef = @ref.Value;
                // The wrapped ViewRef is what gets stored under ViewElement.RefAttribKey further
                // down. The typed reference itself is not kept.
                refOption = FSharpOption<ViewRef>.Some(typedRef.Unbox);
            }
            else
            {
                refOption = null;
            }
            FSharpOption<FSharpFunc<object, Unit>> createdOption;
            // The created attribute expects a function over object, but callers pass a function
            // over ProgressBar. CreatedHandler makes that conversion by casting the argument
            // before calling the caller's function.
            if (created != null)
            {
                FSharpFunc<ProgressBar, Unit> createdCallback = created.Value;
                createdOption = FSharpOption<FSharpFunc<object, Unit>>.Some(new BarsProgressBarExtensions.CreatedHandler(createdCallback));
            }
            else
            {
                createdOption = null;
            }
            // From here on, each block adds one to the running count when its argument is supplied
            // and passes the count on unchanged otherwise. The chain ends in attribCount. Example:
            // with only bars, progress and margin given, the count runs 1 (bars), 2 (progress), 2,
            // 2, 2, 3 (margin) and stays 3 through every later step.
            int progressCount;
            if (progress != null)
            {
                progressCount = barsCount + 1;
            }
            else
            {
                progressCount = barsCount;
            }
            // Each step reads only the previous step's result, so the order of these blocks does
            // not change the final count. Only the set of tested arguments matters, and it has to
            // match the set of arguments added below.
            int progressColorCount;
            if (progressColor != null)
            {
                progressColorCount = progressCount + 1;
            }
            else
            {
                progressColorCount = progressCount;
            }
            int gestureRecognizersCount;
            if (gestureRecognizers != null)
            {
                gestureRecognizersCount = progressColorCount + 1;
            }
            else
            {
                gestureRecognizersCount = progressColorCount;
            }
            int horizontalOptionsCount;
            if (horizontalOptions != null)
            {
                horizontalOptionsCount = gestureRecognizersCount + 1;
            }
            else
            {
                horizontalOptionsCount = gestureRecognizersCount;
            }
            int marginCount;
            if (margin != null)
            {
                marginCount = horizontalOptionsCount + 1;
            }
            else
            {
                marginCount = horizontalOptionsCount;
            }
            int verticalOptionsCount;
            if (verticalOptions != null)
            {
                verticalOptionsCount = marginCount + 1;
            }
            else
            {
                verticalOptionsCount = marginCount;
            }
            int anchorXCount;
            if (anchorX != null)
            {
                anchorXCount = verticalOptionsCount + 1;
            }
            else
            {
                anchorXCount = verticalOptionsCount;
            }
            int anchorYCount;
            if (anchorY != null)
            {
                anchorYCount = anchorXCount + 1;
            }
            else
            {
                anchorYCount = anchorXCount;
            }
            int backgroundColorCount;
            if (backgroundColor != null)
            {
                backgroundColorCount = anchorYCount + 1;
            }
            else
            {
                backgroundColorCount = anchorYCount;
            }
            int behaviorsCount;
            if (behaviors != null)
            {
                behaviorsCount = backgroundColorCount + 1;
            }
            else
            {
                behaviorsCount = backgroundColorCount;
            }
            int flowDirectionCount;
            if (flowDirection != null)
            {
                flowDirectionCount = behaviorsCount + 1;
            }
            else
            {
                flowDirectionCount = behaviorsCount;
            }
            int heightCount;
            if (height != null)
            {
                heightCount = flowDirectionCount + 1;
            }
            else
            {
                heightCount = flowDirectionCount;
            }
            int inputTransparentCount;
            if (inputTransparent != null)
            {
                inputTransparentCount = heightCount + 1;
            }
            else
            {
                inputTransparentCount = heightCount;
            }
            int isEnabledCount;
            if (isEnabled != null)
            {
                isEnabledCount = inputTransparentCount + 1;
            }
            else
            {
                isEnabledCount = inputTransparentCount;
            }
            int isTabStopCount;
            if (isTabStop != null)
            {
                isTabStopCount = isEnabledCount + 1;
            }
            else
            {
                isTabStopCount = isEnabledCount;
            }
            int isVisibleCount;
            if (isVisible != null)
            {
                isVisibleCount = isTabStopCount + 1;
            }
            else
            {
                isVisibleCount = isTabStopCount;
            }
            int minimumHeightCount;
            if (minimumHeight != null)
            {
                minimumHeightCount = isVisibleCount + 1;
            }
            else
            {
                minimumHeightCount = isVisibleCount;
            }
            int minimumWidthCount;
            if (minimumWidth != null)
            {
                minimumWidthCount = minimumHeightCount + 1;
            }
            else
            {
                minimumWidthCount = minimumHeightCount;
            }
            int opacityCount;
            if (opacity != null)
            {
                opacityCount = minimumWidthCount + 1;
            }
            else
            {
                opacityCount = minimumWidthCount;
            }
            int resourcesCount;
            if (resources != null)
            {
                resourcesCount = opacityCount + 1;
            }
            else
            {
                resourcesCount = opacityCount;
            }
            int rotationCount;
            if (rotation != null)
            {
                rotationCount = resourcesCount + 1;
            }
            else
            {
                rotationCount = resourcesCount;
            }
            int rotationXCount;
            if (rotationX != null)
            {
                rotationXCount = rotationCount + 1;
            }
            else
            {
                rotationXCount = rotationCount;
            }
            int rotationYCount;
            if (rotationY != null)
            {
                rotationYCount = rotationXCount + 1;
            }
            else
            {
                rotationYCount = rotationXCount;
            }
            int scaleCount;
            if (scale != null)
            {
                scaleCount = rotationYCount + 1;
            }
            else
            {
                scaleCount = rotationYCount;
            }
            int scaleXCount;
            if (scaleX != null)
            {
                scaleXCount = scaleCount + 1;
            }
            else
            {
                scaleXCount = scaleCount;
            }
            int scaleYCount;
            if (scaleY != null)
            {
                scaleYCount = scaleXCount + 1;
            }
            else
            {
                scaleYCount = scaleXCount;
            }
            int stylesCount;
            if (styles != null)
            {
                stylesCount = scaleYCount + 1;
            }
            else
            {
                stylesCount = scaleYCount;
            }
            int styleSheetsCount;
            if (styleSheets != null)
            {
                styleSheetsCount = stylesCount + 1;
            }
            else
            {
                styleSheetsCount = stylesCount;
            }
            int tabIndexCount;
            if (tabIndex != null)
            {
                tabIndexCount = styleSheetsCount + 1;
            }
            else
            {
                tabIndexCount = styleSheetsCount;
            }
            int translationXCount;
            if (translationX != null)
            {
                translationXCount = tabIndexCount + 1;
            }
            else
            {
                translationXCount = tabIndexCount;
            }
            int translationYCount;
            if (translationY != null)
            {
                translationYCount = translationXCount + 1;
            }
            else
            {
                translationYCount = translationXCount;
            }
            int visualCount;
            if (visual != null)
            {
                visualCount = translationYCount + 1;
            }
            else
            {
                visualCount = translationYCount;
            }
            int widthCount;
            if (width != null)
            {
                widthCount = visualCount + 1;
            }
            else
            {
                widthCount = visualCount;
            }
            // Focus handlers count one each, like any other attribute, even though they are stored
            // as EventHandler delegates rather than plain values.
            int focusedCount;
            if (focused != null)
            {
                focusedCount = widthCount + 1;
            }
            else
            {
                focusedCount = widthCount;
            }
            int unfocusedCount;
            if (unfocused != null)
            {
                unfocusedCount = focusedCount + 1;
            }
            else
            {
                unfocusedCount = focusedCount;
            }
            int styleCount;
            if (style != null)
            {
                styleCount = unfocusedCount + 1;
            }
            else
            {
                styleCount = unfocusedCount;
            }
            int styleClassesCount;
            if (styleClasses != null)
            {
                styleClassesCount = styleCount + 1;
            }
            else
            {
                styleClassesCount = styleCount;
            }
            // The fifteen shell-related arguments each add one here and each get exactly one Add
            // in the navigable group below.
            int shellBackButtonBehaviorCount;
            if (shellBackButtonBehavior != null)
            {
                shellBackButtonBehaviorCount = styleClassesCount + 1;
            }
            else
            {
                shellBackButtonBehaviorCount = styleClassesCount;
            }
            int shellBackgroundColorCount;
            if (shellBackgroundColor != null)
            {
                shellBackgroundColorCount = shellBackButtonBehaviorCount + 1;
            }
            else
            {
                shellBackgroundColorCount = shellBackButtonBehaviorCount;
            }
            int shellDisabledColorCount;
            if (shellDisabledColor != null)
            {
                shellDisabledColorCount = shellBackgroundColorCount + 1;
            }
            else
            {
                shellDisabledColorCount = shellBackgroundColorCount;
            }
            int shellForegroundColorCount;
            if (shellForegroundColor != null)
            {
                shellForegroundColorCount = shellDisabledColorCount + 1;
            }
            else
            {
                shellForegroundColorCount = shellDisabledColorCount;
            }
            int shellFlyoutBehaviorCount;
            if (shellFlyoutBehavior != null)
            {
                shellFlyoutBehaviorCount = shellForegroundColorCount + 1;
            }
            else
            {
                shellFlyoutBehaviorCount = shellForegroundColorCount;
            }
            int shellNavBarIsVisibleCount;
            if (shellNavBarIsVisible != null)
            {
                shellNavBarIsVisibleCount = shellFlyoutBehaviorCount + 1;
            }
            else
            {
                shellNavBarIsVisibleCount = shellFlyoutBehaviorCount;
            }
            int shellSearchHandlerCount;
            if (shellSearchHandler != null)
            {
                shellSearchHandlerCount = shellNavBarIsVisibleCount + 1;
            }
            else
            {
                shellSearchHandlerCount = shellNavBarIsVisibleCount;
            }
            int shellTabBarBackgroundColorCount;
            if (shellTabBarBackgroundColor != null)
            {
                shellTabBarBackgroundColorCount = shellSearchHandlerCount + 1;
            }
            else
            {
                shellTabBarBackgroundColorCount = shellSearchHandlerCount;
            }
            int shellTabBarDisabledColorCount;
            if (shellTabBarDisabledColor != null)
            {
                shellTabBarDisabledColorCount = shellTabBarBackgroundColorCount + 1;
            }
            else
            {
                shellTabBarDisabledColorCount = shellTabBarBackgroundColorCount;
            }
            int shellTabBarForegroundColorCount;
            if (shellTabBarForegroundColor != null)
            {
                shellTabBarForegroundColorCount = shellTabBarDisabledColorCount + 1;
            }
            else
            {
                shellTabBarForegroundColorCount = shellTabBarDisabledColorCount;
            }
            int shellTabBarIsVisibleCount;
            if (shellTabBarIsVisible != null)
            {
                shellTabBarIsVisibleCount = shellTabBarForegroundColorCount + 1;
            }
            else
            {
                shellTabBarIsVisibleCount = shellTabBarForegroundColorCount;
            }
            int shellTabBarTitleColorCount;
            if (shellTabBarTitleColor != null)
            {
                shellTabBarTitleColorCount = shellTabBarIsVisibleCount + 1;
            }
            else
            {
                shellTabBarTitleColorCount = shellTabBarIsVisibleCount;
            }
            int shellTabBarUnselectedColorCount;
            if (shellTabBarUnselectedColor != null)
            {
                shellTabBarUnselectedColorCount = shellTabBarTitleColorCount + 1;
            }
            else
            {
                shellTabBarUnselectedColorCount = shellTabBarTitleColorCount;
            }
            int shellTitleColorCount;
            if (shellTitleColor != null)
            {
                shellTitleColorCount = shellTabBarUnselectedColorCount + 1;
            }
            else
            {
                shellTitleColorCount = shellTabBarUnselectedColorCount;
            }
            int shellTitleViewCount;
            if (shellTitleView != null)
            {
                shellTitleViewCount = shellTitleColorCount + 1;
            }
            else
            {
                shellTitleViewCount = shellTitleColorCount;
            }
            int shellUnselectedColorCount;
            if (shellUnselectedColor != null)
            {
                shellUnselectedColorCount = shellTitleViewCount + 1;
            }
            else
            {
                shellUnselectedColorCount = shellTitleViewCount;
            }
            int shellNavBarHasShadowCount;
            if (shellNavBarHasShadow != null)
            {
                shellNavBarHasShadowCount = shellUnselectedColorCount + 1;
            }
            else
            {
                shellNavBarHasShadowCount = shellUnselectedColorCount;
            }
            int automationIdCount;
            if (automationId != null)
            {
                automationIdCount = shellNavBarHasShadowCount + 1;
            }
            else
            {
                automationIdCount = shellNavBarHasShadowCount;
            }
            int classIdCount;
            if (classId != null)
            {
                classIdCount = automationIdCount + 1;
            }
            else
            {
                classIdCount = automationIdCount;
            }
            int effectsCount;
            if (effects != null)
            {
                effectsCount = classIdCount + 1;
            }
            else
            {
                effectsCount = classIdCount;
            }
            int menuCount;
            if (menu != null)
            {
                menuCount = effectsCount + 1;
            }
            else
            {
                menuCount = effectsCount;
            }
            int styleIdCount;
            if (styleId != null)
            {
                styleIdCount = menuCount + 1;
            }
            else
            {
                styleIdCount = menuCount;
            }
            // refOption is tested here rather than @ref. Since refOption is null exactly when @ref
            // is null, the count comes out the same.
            int refCount;
            if (refOption != null)
            {
                refCount = styleIdCount + 1;
            }
            else
            {
                refCount = styleIdCount;
            }
            int tagCount;
            if (tag != null)
            {
                tagCount = refCount + 1;
            }
            else
            {
                tagCount = refCount;
            }
            // The last step gives attribCount, the total number of Add calls the rest of the
            // method makes. Each argument counted above has exactly one matching Add below, so
            // adding or removing an optional attribute means changing both the count chain and the
            // add section.
            int attribCount;
            if (createdOption != null)
            {
                attribCount = tagCount + 1;
            }
            else
            {
                attribCount = tagCount;
            }
            // This single builder collects every attribute. The later names elementAttribs,
            // navigableAttribs, visualAttribs, viewAttribs, progressBarAttribs and attribs all
            // refer to this same object; they only mark which group of settings is being added at
            // that point.
            AttributesBuilder attributesBuilder = new AttributesBuilder(attribCount);
            FSharpOption<ViewRef> viewRefOption;
            ViewRef viewRef;
            // Reference, tag and created come first and are keyed on ViewElement and
            // ViewExtensions keys rather than ViewAttributes. They are attributes that belong to
            // the element itself rather than to a Xamarin.Forms property.
            if (refOption != null)
            {
                viewRefOption = refOption;
                // refOption was built from the typed reference above, so this value is the untyped
                // ViewRef produced by Unbox.
                viewRef = viewRefOption.Value;
                attributesBuilder.Add(ViewElement.RefAttribKey, viewRef);
            }
            FSharpOption<object> tagOption;
            object tagValue;
            if (tag != null)
            {
                tagOption = tag;
                tagValue = tagOption.Value;
                // The tag object is stored as given; no type check or copy happens here.
                attributesBuilder.Add(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tagValue);
            }
            FSharpOption<FSharpFunc<object, Unit>> createdFuncOption;
            FSharpFunc<object, Unit> createdFunc;
            if (createdOption != null)
            {
                createdFuncOption = createdOption;
                createdFunc = createdFuncOption.Value;
                // createdFunc is the CreatedHandler wrapper, not the caller's original function.
                // So the stored function accepts any object and does the ProgressBar cast only
                // when it is called.
                attributesBuilder.Add(ViewElement.CreatedAttribKey, createdFunc);
            }
            // Element-level settings: automation id, class id, effects, menu and style id. The
            // option and value locals are reused across several blocks because each block only
            // needs them briefly.
            AttributesBuilder elementAttribs = attributesBuilder;
            FSharpOption<string> stringOption;
            string text;
            if (automationId != null)
            {
                stringOption = automationId;
                text = stringOption.Value;
                elementAttribs.Add(ViewAttributes.AutomationIdAttribKey, text);
            }
            if (classId != null)
            {
                stringOption = classId;
                text = stringOption.Value;
                elementAttribs.Add(ViewAttributes.ClassIdAttribKey, text);
            }
            FSharpOption<FSharpList<ViewElement>> elementsOption;
            FSharpList<ViewElement> elements;
            if (effects != null)
            {
                elementsOption = effects;
                elements = elementsOption.Value;
                // The F# list is converted to an array by ArrayModule.OfList, keeping element
                // order. The attribute holds a new array, not the list.
                elementAttribs.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList<ViewElement>(elements));
            }
            FSharpOption<ViewElement> elementOption;
            ViewElement element;
            if (menu != null)
            {
                elementOption = menu;
                element = elementOption.Value;
                elementAttribs.Add(ViewAttributes.MenuAttribKey, element);
            }
            if (styleId != null)
            {
                stringOption = styleId;
                text = stringOption.Value;
                elementAttribs.Add(ViewAttributes.StyleIdAttribKey, text);
            }
            // Navigable-element settings: style, style classes, and the shell appearance and
            // behaviour options.
            AttributesBuilder navigableAttribs = elementAttribs;
            FSharpOption<Style> styleOption;
            Style styleValue;
            if (style != null)
            {
                styleOption = style;
                styleValue = styleOption.Value;
                navigableAttribs.Add(ViewAttributes.StyleAttribKey, styleValue);
            }
            FSharpOption<FSharpList<string>> classesOption;
            FSharpList<string> classes;
            if (styleClasses != null)
            {
                classesOption = styleClasses;
                classes = classesOption.Value;
                // Style classes are stored as a string array in list order, built the same way as
                // the effects array.
                navigableAttribs.Add(ViewAttributes.StyleClassAttribKey, ArrayModule.OfList<string>(classes));
            }
            if (shellBackButtonBehavior != null)
            {
                elementOption = shellBackButtonBehavior;
                element = elementOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, element);
            }
            // One colorOption and color pair is reused by every colour block that follows,
            // including the background and progress colours further down.
            FSharpOption<Xamarin.Forms.Color> colorOption;
            Xamarin.Forms.Color color;
            if (shellBackgroundColor != null)
            {
                colorOption = shellBackgroundColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellBackgroundColorAttribKey, color);
            }
            if (shellDisabledColor != null)
            {
                colorOption = shellDisabledColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellDisabledColorAttribKey, color);
            }
            if (shellForegroundColor != null)
            {
                colorOption = shellForegroundColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellForegroundColorAttribKey, color);
            }
            FSharpOption<FlyoutBehavior> flyoutOption;
            FlyoutBehavior flyout;
            if (shellFlyoutBehavior != null)
            {
                flyoutOption = shellFlyoutBehavior;
                flyout = flyoutOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, flyout);
            }
            FSharpOption<bool> boolOption;
            bool flag;
            if (shellNavBarIsVisible != null)
            {
                boolOption = shellNavBarIsVisible;
                flag = boolOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellNavBarIsVisibleAttribKey, flag);
            }
            if (shellSearchHandler != null)
            {
                elementOption = shellSearchHandler;
                element = elementOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellSearchHandlerAttribKey, element);
            }
            if (shellTabBarBackgroundColor != null)
            {
                colorOption = shellTabBarBackgroundColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellTabBarBackgroundColorAttribKey, color);
            }
            if (shellTabBarDisabledColor != null)
            {
                colorOption = shellTabBarDisabledColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellTabBarDisabledColorAttribKey, color);
            }
            if (shellTabBarForegroundColor != null)
            {
                colorOption = shellTabBarForegroundColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, color);
            }
            if (shellTabBarIsVisible != null)
            {
                boolOption = shellTabBarIsVisible;
                flag = boolOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, flag);
            }
            if (shellTabBarTitleColor != null)
            {
                colorOption = shellTabBarTitleColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellTabBarTitleColorAttribKey, color);
            }
            if (shellTabBarUnselectedColor != null)
            {
                colorOption = shellTabBarUnselectedColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellTabBarUnselectedColorAttribKey, color);
            }
            if (shellTitleColor != null)
            {
                colorOption = shellTitleColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellTitleColorAttribKey, color);
            }
            if (shellTitleView != null)
            {
                elementOption = shellTitleView;
                element = elementOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellTitleViewAttribKey, element);
            }
            if (shellUnselectedColor != null)
            {
                colorOption = shellUnselectedColor;
                color = colorOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellUnselectedColorAttribKey, color);
            }
            if (shellNavBarHasShadow != null)
            {
                boolOption = shellNavBarHasShadow;
                flag = boolOption.Value;
                navigableAttribs.Add(ViewAttributes.ShellNavBarHasShadowAttribKey, flag);
            }
            // Visual-element settings: anchors, colours, behaviours, sizing, visibility,
            // transforms, styles, tab order, visual and focus events.
            AttributesBuilder visualAttribs = navigableAttribs;
            FSharpOption<double> doubleOption;
            double number;
            if (anchorX != null)
            {
                doubleOption = anchorX;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.AnchorXAttribKey, number);
            }
            if (anchorY != null)
            {
                doubleOption = anchorY;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.AnchorYAttribKey, number);
            }
            if (backgroundColor != null)
            {
                colorOption = backgroundColor;
                color = colorOption.Value;
                visualAttribs.Add(ViewAttributes.BackgroundColorAttribKey, color);
            }
            if (behaviors != null)
            {
                elementsOption = behaviors;
                elements = elementsOption.Value;
                visualAttribs.Add(ViewAttributes.BehaviorsAttribKey, ArrayModule.OfList<ViewElement>(elements));
            }
            FSharpOption<FlowDirection> flowDirectionOption;
            FlowDirection direction;
            if (flowDirection != null)
            {
                flowDirectionOption = flowDirection;
                direction = flowDirectionOption.Value;
                visualAttribs.Add(ViewAttributes.FlowDirectionAttribKey, direction);
            }
            if (height != null)
            {
                doubleOption = height;
                number = doubleOption.Value;
                // The height argument is stored under the height-request key, and width and the
                // two minimums likewise map to request keys. The values are requests, not fixed
                // sizes.
                visualAttribs.Add(ViewAttributes.HeightRequestAttribKey, number);
            }
            if (inputTransparent != null)
            {
                boolOption = inputTransparent;
                flag = boolOption.Value;
                visualAttribs.Add(ViewAttributes.InputTransparentAttribKey, flag);
            }
            if (isEnabled != null)
            {
                boolOption = isEnabled;
                flag = boolOption.Value;
                visualAttribs.Add(ViewAttributes.IsEnabledAttribKey, flag);
            }
            if (isTabStop != null)
            {
                boolOption = isTabStop;
                flag = boolOption.Value;
                visualAttribs.Add(ViewAttributes.IsTabStopAttribKey, flag);
            }
            if (isVisible != null)
            {
                boolOption = isVisible;
                flag = boolOption.Value;
                visualAttribs.Add(ViewAttributes.IsVisibleAttribKey, flag);
            }
            if (minimumHeight != null)
            {
                doubleOption = minimumHeight;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.MinimumHeightRequestAttribKey, number);
            }
            if (minimumWidth != null)
            {
                doubleOption = minimumWidth;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.MinimumWidthRequestAttribKey, number);
            }
            if (opacity != null)
            {
                doubleOption = opacity;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.OpacityAttribKey, number);
            }
            FSharpOption<FSharpList<Tuple<string, object>>> resourcesOption;
            FSharpList<Tuple<string, object>> resourceList;
            if (resources != null)
            {
                resourcesOption = resources;
                resourceList = resourcesOption.Value;
                // Resources become an array of (key, value) tuples in list order. Duplicate keys
                // are passed through unchanged here.
                visualAttribs.Add(ViewAttributes.ResourcesAttribKey, ArrayModule.OfList<Tuple<string, object>>(resourceList));
            }
            if (rotation != null)
            {
                doubleOption = rotation;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.RotationAttribKey, number);
            }
            if (rotationX != null)
            {
                doubleOption = rotationX;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.RotationXAttribKey, number);
            }
            if (rotationY != null)
            {
                doubleOption = rotationY;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.RotationYAttribKey, number);
            }
            if (scale != null)
            {
                doubleOption = scale;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.ScaleAttribKey, number);
            }
            if (scaleX != null)
            {
                doubleOption = scaleX;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.ScaleXAttribKey, number);
            }
            if (scaleY != null)
            {
                doubleOption = scaleY;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.ScaleYAttribKey, number);
            }
            FSharpOption<FSharpList<Style>> stylesOption;
            FSharpList<Style> styleList;
            if (styles != null)
            {
                stylesOption = styles;
                styleList = stylesOption.Value;
                visualAttribs.Add(ViewAttributes.StylesAttribKey, ArrayModule.OfList<Style>(styleList));
            }
            FSharpOption<FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheetsOption;
            FSharpList<Xamarin.Forms.StyleSheets.StyleSheet> styleSheetList;
            if (styleSheets != null)
            {
                styleSheetsOption = styleSheets;
                styleSheetList = styleSheetsOption.Value;
                visualAttribs.Add(ViewAttributes.StyleSheetsAttribKey, ArrayModule.OfList<Xamarin.Forms.StyleSheets.StyleSheet>(styleSheetList));
            }
            FSharpOption<int> tabIndexOption;
            if (tabIndex != null)
            {
                tabIndexOption = tabIndex;
                // tabIndex is the only int-valued attribute, so it is read into a local of its own
                // instead of the shared number.
                int index = tabIndexOption.Value;
                visualAttribs.Add(ViewAttributes.TabIndexAttribKey, index);
            }
            if (translationX != null)
            {
                doubleOption = translationX;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.TranslationXAttribKey, number);
            }
            if (translationY != null)
            {
                doubleOption = translationY;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.TranslationYAttribKey, number);
            }
            FSharpOption<IVisual> visualOption;
            IVisual visualValue;
            if (visual != null)
            {
                visualOption = visual;
                visualValue = visualOption.Value;
                visualAttribs.Add(ViewAttributes.VisualAttribKey, visualValue);
            }
            if (width != null)
            {
                doubleOption = width;
                number = doubleOption.Value;
                visualAttribs.Add(ViewAttributes.WidthRequestAttribKey, number);
            }
            FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focusOption;
            FSharpFunc<FocusEventArgs, Unit> focusFunc;
            if (focused != null)
            {
                focusOption = focused;
                focusFunc = focusOption.Value;
                // FocusedHandler turns the caller's one-argument F# function into a standard
                // EventHandler<FocusEventArgs>. The sender is dropped and only the event arguments
                // reach the callback.
                visualAttribs.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new BarsProgressBarExtensions.FocusedHandler(focusFunc).Invoke));
            }
            if (unfocused != null)
            {
                focusOption = unfocused;
                focusFunc = focusOption.Value;
                // Unfocused uses the same conversion as focused, through its own handler class,
                // under the unfocused key.
                visualAttribs.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new BarsProgressBarExtensions.UnfocusedHandler(focusFunc).Invoke));
            }
            // View-level settings: gesture recognizers, horizontal and vertical layout options and
            // margin.
            AttributesBuilder viewAttribs = visualAttribs;
            if (gestureRecognizers != null)
            {
                elementsOption = gestureRecognizers;
                elements = elementsOption.Value;
                // Gesture recognizers are view elements themselves. They are stored as an array,
                // like effects and behaviors.
                viewAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList<ViewElement>(elements));
            }
            FSharpOption<LayoutOptions> layoutOption;
            LayoutOptions layout;
            if (horizontalOptions != null)
            {
                layoutOption = horizontalOptions;
                layout = layoutOption.Value;
                viewAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, layout);
            }
            FSharpOption<Thickness> marginOption;
            Thickness thickness;
            if (margin != null)
            {
                marginOption = margin;
                thickness = marginOption.Value;
                viewAttribs.Add(ViewAttributes.MarginAttribKey, thickness);
            }
            if (verticalOptions != null)
            {
                layoutOption = verticalOptions;
                layout = layoutOption.Value;
                viewAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, layout);
            }
            // Progress-bar settings: the progress value and the fill colour. They go in last among
            // the standard attributes, just before Bars.
            AttributesBuilder progressBarAttribs = viewAttribs;
            if (progress != null)
            {
                doubleOption = progress;
                number = doubleOption.Value;
                progressBarAttribs.Add(ViewAttributes.ProgressAttribKey, number);
            }
            if (progressColor != null)
            {
                colorOption = progressColor;
                color = colorOption.Value;
                progressBarAttribs.Add(ViewAttributes.ProgressColorAttribKey, color);
            }
            AttributesBuilder attribs = progressBarAttribs;
            // Iterate calls the adder only when bars is Some. An omitted bars argument therefore
            // leaves no Bars attribute at all, which BarsUpdater treats as "absent" rather than as
            // an empty array.
            OptionModule.Iterate<byte[]>(new BarsProgressBarExtensions.BarsAttribAdder(attribs), bars);
            // Factory that makes the control when no existing control can be reused. Each call
            // returns a new ProgressBarTarget.
            FSharpFunc<Unit, ProgressBarTarget> createTarget = new BarsProgressBarExtensions.ProgressBarTargetFactory();
            // Updater for an existing control. It takes the previous element (if any), the new
            // element and the target control.
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<ProgressBarTarget, Unit>>> updateTarget = new BarsProgressBarExtensions.BarsUpdater();
            // Type function whose Specialize<object> produces the attached-property updater.
            BarsProgressBarExtensions.TypeSpecializer specializer = new BarsProgressBarExtensions.TypeSpecializer();
            // Specialize<object> returns the attached-property updater fixed to object targets. It
            // is cast to the curried four-argument function type that ViewElement.Create takes,
            // and the filled builder supplies the element's attributes.
            return ViewElement.Create<ProgressBarTarget>(createTarget, updateTarget, (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)specializer.Specialize<object>(), attribs);
        }

        /// <summary>
        /// Converts a callback that takes a ProgressBar into the function over object that the
        /// created attribute stores.
        /// </summary>
        [Serializable]
        internal sealed class CreatedHandler : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// The caller's original callback, called with the cast target.
            /// </summary>
            public FSharpFunc<ProgressBar, Unit> createdFunc;
            [DebuggerNonUserCode]
            internal CreatedHandler(FSharpFunc<ProgressBar, Unit> createdFunc)
            {
                this.createdFunc = createdFunc;
            }
            /// <summary>
            /// The cast throws InvalidCastException if the object received is not a ProgressBar.
            /// The callback's Unit result is returned unchanged.
            /// </summary>
            public override Unit Invoke(object target)
            {
                return createdFunc.Invoke((ProgressBar)target);
            }
        }
        /// <summary>
        /// Holds a focused callback so that its Invoke method can be bound to an
        /// EventHandler&lt;FocusEventArgs&gt; delegate.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping((SourceConstructFlags)6)]
        internal sealed class FocusedHandler
        {
            /// <summary>
            /// The caller's focus callback. It receives only the event arguments, never the sender.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FocusEventArgs, Unit> Callback;
            public FocusedHandler(FSharpFunc<FocusEventArgs, Unit> callback)
            {
                this.Callback = callback;
            }
            /// <summary>
            /// Matches the EventHandler signature. The sender parameter is ignored and the
            /// callback's result is discarded, because event handlers return void.
            /// </summary>
            internal void Invoke(Object _sender, FocusEventArgs _args)
            {
                Callback.Invoke(_args);
            }
        }
        /// <summary>
        /// Same shape and behaviour as FocusedHandler. It is used for the unfocused event so that
        /// each event keeps its own handler object.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping((SourceConstructFlags)6)]
        internal sealed class UnfocusedHandler
        {
            /// <summary>
            /// The caller's unfocus callback, called with the event arguments only.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FocusEventArgs, Unit> Callback;
            public UnfocusedHandler(FSharpFunc<FocusEventArgs, Unit> callback)
            {
                this.Callback = callback;
            }
            internal void Invoke(Object _sender, FocusEventArgs _args)
            {
                Callback.Invoke(_args);
            }
        }
        /// <summary>
        /// Function passed to OptionModule.Iterate. It stores the unwrapped bars array under the
        /// Bars key of the captured builder.
        /// </summary>
        [Serializable]
        internal sealed class BarsAttribAdder : FSharpFunc<byte[], Unit>
        {
            /// <summary>
            /// The same builder the main method filled. Adding here puts Bars after every other
            /// attribute.
            /// </summary>
            public AttributesBuilder attribBuilder;
            [DebuggerNonUserCode]
            internal BarsAttribAdder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }
            /// <summary>
            /// The array reference is stored as given and not copied. Returning null is how the F#
            /// unit value is represented.
            /// </summary>
            public override Unit Invoke(byte[] value)
            {
                attribBuilder.Add(BarsProgressBarExtensions.Bars, value);
                return null;
            }
        }
        /// <summary>
        /// Create function for ViewElement.Create. The Unit argument is ignored, and each call
        /// builds a new ProgressBarTarget with its defaults.
        /// </summary>
        [Serializable]
        internal sealed class ProgressBarTargetFactory : FSharpFunc<Unit, ProgressBarTarget>
        {
            [DebuggerNonUserCode]
            internal ProgressBarTargetFactory()
            {
            }
            public override ProgressBarTarget Invoke(Unit unitVar0)
            {
                return new ProgressBarTarget();
            }
        }
        /// <summary>
        /// Two-argument setter that assigns a bars array to the target's Bars property. BarsUpdater
        /// uses it both for new values and for the empty reset.
        /// </summary>
        [Serializable]
        internal sealed class BarsSetter : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<ProgressBarTarget, byte[], Unit>
        {
            [DebuggerNonUserCode]
            internal BarsSetter()
            {
            }
            /// <summary>
            /// Assigns the array reference directly, so the target and the view element's attribute
            /// share the same array instance.
            /// </summary>
            public override Unit Invoke(ProgressBarTarget t, byte[] v)
            {
                t.Bars = v;
                return null;
            }
        }
        /// <summary>
        /// Update function for ViewElement.Create. It updates the ordinary progress-bar attributes
        /// and then decides whether Bars needs to be assigned.
        /// </summary>
        [Serializable]
        internal sealed class BarsUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ProgressBarTarget, Unit>
        {
            [DebuggerNonUserCode]
            internal BarsUpdater()
            {
            }
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ProgressBarTarget target)
            {
                // The standard ProgressBar attributes are applied first, through the shared
                // Fabulous builder, before Bars is considered.
                ViewBuilders.UpdateProgressBar(prev, source, (ProgressBar)target);
                // A fresh setter and a fresh empty array are created on every update call, even
                // when Bars ends up unchanged.
                FSharpFunc<ProgressBarTarget, FSharpFunc<byte[], Unit>> setBars = new BarsProgressBarExtensions.BarsSetter();
                byte[] emptyBars = new byte[0];
                // Because defaultBars is Some, DefaultArg below always returns this zero-length
                // array, never the null fallback.
                FSharpOption<byte[]> defaultBars = FSharpOption<byte[]>.Some(emptyBars);
                FSharpValueOption<byte[]> prevValue;
                // Tag 1 means ValueSome, so there is a previous element to compare against. On a
                // first render (Tag 0) the previous bars are treated as absent.
                if (prev.Tag == 1)
                {
                    prevValue = prev.Item.TryGetAttributeKeyed<byte[]>(BarsProgressBarExtensions.Bars);
                }
                else
                {
                    prevValue = FSharpValueOption<byte[]>.ValueNone;
                }
                FSharpValueOption<byte[]> prevBars = prevValue;
                // Bars in the new element, absent when the builder was given no bars argument.
                FSharpValueOption<byte[]> currBars = source.TryGetAttributeKeyed<byte[]>(BarsProgressBarExtensions.Bars);
                // F# generic equality compares arrays element by element. Example: previous [1; 2]
                // and current [1; 2] as separate arrays count as equal, so no assignment happens.
                // Previous [1; 2] and current [1; 3] differ and fall through to the assignment
                // below.
                if (prevBars.Tag == 1 && currBars.Tag == 1 && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<byte[]>(prevBars.Item, currBars.Item))
                {
                    return null;
                }
                // Tag 0 means the new element has no Bars attribute.
                if (currBars.Tag == 0)
                {
                    // Absent before and absent now: the target keeps whatever Bars value it
                    // already has, and nothing is assigned.
                    if (prevBars.Tag == 0)
                    {
                        return null;
                    }
                    // Bars was present before but is gone now, so the target is reset to a
                    // zero-length array rather than keeping the old bars. Example: previous [5; 7]
                    // and current absent gives Bars = an empty array.
                    return FSharpFunc<ProgressBarTarget, byte[]>.InvokeFast<Unit>(setBars, target, Operators.DefaultArg<byte[]>(defaultBars, null));
                }
                else
                {
                    // Bars is present now and either was absent before or differs in content, so
                    // the current array is assigned. This also covers the first render, where prev
                    // is ValueNone.
                    return FSharpFunc<ProgressBarTarget, byte[]>.InvokeFast<Unit>(setBars, target, currBars.Item);
                }
            }
        }
        /// <summary>
        /// F# type function whose Specialize&lt;T&gt; returns an attached-property updater for
        /// targets of type T. The main method uses it only with T = object.
        /// </summary>
        [Serializable]
        internal sealed class TypeSpecializer : FSharpTypeFunc
        {
            [DebuggerNonUserCode]
            internal TypeSpecializer()
            {
            }
            [DebuggerNonUserCode]
            public override object Specialize<T>()
            {
                // Each call builds a new updater that keeps a reference to this specializer.
                return new BarsProgressBarExtensions.AttachedPropertyUpdater<T>(this);
            }
        }
        /// <summary>
        /// Four-argument updater that forwards attached-property updates for the progress bar to
        /// the shared Fabulous builder.
        /// </summary>
        [Serializable]
        internal sealed class AttachedPropertyUpdater<T> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            /// <summary>
            /// Refers back to the specializer that built this updater.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TypeSpecializer Specializer;
            [DebuggerNonUserCode]
            internal AttachedPropertyUpdater(TypeSpecializer specializer)
            {
                Specializer = specializer;
            }
            /// <summary>
            /// The key selects which attached property to update. The target is boxed to object
            /// before being passed on, and the call's result is reported as unit.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                ViewBuilders.UpdateProgressBarAttachedProperties(key, prev, curr, (object)target);
                return null;
            }
        }
    }
}
