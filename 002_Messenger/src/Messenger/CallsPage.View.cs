/*
 * Builds the calls page as a Fabulous ViewElement tree: a three-row Grid holding the element from
 * Views.drawCallTypes, a StackLayout, and the element from a second BuildView overload. The view
 * method first picks the padding for the running platform and which call sequence to show. It then
 * unpacks the nested option tuple from BuildView(dispatch, ...) into one local per StackLayout
 * property, counts the options that are set so the AttributesBuilder can be sized, and adds each
 * set option under its attribute key. The StackLayout and the second BuildView result are given
 * grid rows 1 and 2, and the Grid is then created from its row definitions and its children.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using static Fabulous.XamarinForms.ViewAttributes;

namespace Messenger
{
    public static partial class CallsPage
    {
        /// <summary>
        /// Pure view function: it reads the model and passes dispatch on to the child builders, and
        /// only returns a description of the UI, which Fabulous later creates or updates through
        /// the factory, updater and attacher objects passed to ViewElement.Create.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // Thickness takes left, top, right, bottom, so Android gets 8 left, 2 top, 1 right and
            // no bottom, while other platforms get 8, 4, 8 and 0.
            Thickness maybeValue;
            if (Runtime.isAndroid)
            {
                maybeValue = new global::Xamarin.Forms.Thickness(8d, 2d, 1d, 0d);
            }
            else
            {
                maybeValue = new global::Xamarin.Forms.Thickness(8d, 4d, 8d, 0d);
            }
            // The chosen padding goes only to the row 2 BuildView overload, not to the StackLayout
            // or the Grid.
            Thickness pad = maybeValue;
            // The sequence shown in row 2 depends on the tab flag: GetMissed when isAtCallsTab is
            // true, and every entry of calls.Values otherwise.
            IEnumerable<Call> callsCount;
            if (model.isAtCallsTab)
            {
                callsCount = model.calls.GetMissed;
            }
            else
            {
                callsCount = model.calls.Values;
            }
            IEnumerable<Call> mayCounts = callsCount;
            // The pair's second item is passed before its first, so value holds Item2 and value2
            // holds Item1; keep that order if the BuildView call changes.
            string value = Icons.newCallCircuit.Item2;
            string value2 = Icons.newCallCircuit.Item1;
            // Built before the grid's children are assembled, and placed in the list with no row
            // attribute, so the Grid lays it out in row 0.
            ViewElement value3 = Views.drawCallTypes(model, dispatch);
            FSharpList<ViewElement> children;

            // The fourth argument is null. BuildView returns a System.Tuple chain: each level
            // holds seven option values in Item1 to Item7 and the next level in Rest. The lines
            // below unpack it level by level in that exact positional order, so a change to the
            // tuple's shape must be mirrored here.
            var buildersTuple = BuildView(dispatch, value, value2, null);
            // Each local is an F# option. At runtime None is a null reference, which is why every
            // check below compares against null.
            FSharpOption<FSharpList<ViewElement>> childrenOpt = buildersTuple.Item1;
            FSharpOption<double> anchorXOpt = buildersTuple.Item2;
            FSharpOption<double> anchorYOpt = buildersTuple.Item3;
            FSharpOption<string> automationIdOpt = buildersTuple.Item4;
            FSharpOption<ViewElement> backgroundOpt = buildersTuple.Item5;
            FSharpOption<Color> backgroundColorOpt = buildersTuple.Item6;
            FSharpOption<FSharpList<ViewElement>> behaviorsOpt = buildersTuple.Item7;

            // Second level of the chain: input, class id, clip, the created callback, effects,
            // flow direction and the focused handler.
            var buildersTuple2 = buildersTuple.Rest;
            FSharpOption<bool> cascadeInputTransparentOpt = buildersTuple2.Item1;
            FSharpOption<string> classIdOpt = buildersTuple2.Item2;
            FSharpOption<ViewElement> clipOpt = buildersTuple2.Item3;
            FSharpOption<FSharpFunc<StackLayout, Unit>> createdOpt = buildersTuple2.Item4;
            FSharpOption<FSharpList<ViewElement>> effectsOpt = buildersTuple2.Item5;
            FSharpOption<FlowDirection> flowDirectionOpt = buildersTuple2.Item6;
            FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focusedOpt = buildersTuple2.Item7;

            // Third level: gesture recognizers, sizing and layout options, and the enabled,
            // tab-stop and clipping flags.
            var buildersTuple3 = buildersTuple2.Rest;
            FSharpOption<FSharpList<ViewElement>> gestureRecognizersOpt = buildersTuple3.Item1;
            FSharpOption<double> heightRequestOpt = buildersTuple3.Item2;
            FSharpOption<LayoutOptions> horizontalOptionsOpt = buildersTuple3.Item3;
            FSharpOption<bool> inputTransparentOpt = buildersTuple3.Item4;
            FSharpOption<bool> isClippedToBoundsOpt = buildersTuple3.Item5;
            FSharpOption<bool> isEnabledOpt = buildersTuple3.Item6;
            FSharpOption<bool> isTabStopOpt = buildersTuple3.Item7;

            // Fourth level: visibility, the element key, margin, menu, minimum sizes and opacity.
            var buildersTuple4 = buildersTuple3.Rest;
            FSharpOption<bool> isVisibleOpt = buildersTuple4.Item1;
            FSharpOption<string> keyOpt = buildersTuple4.Item2;
            FSharpOption<Thickness> marginOpt = buildersTuple4.Item3;
            FSharpOption<ViewElement> menuOpt = buildersTuple4.Item4;
            FSharpOption<double> minimumHeightRequestOpt = buildersTuple4.Item5;
            FSharpOption<double> minimumWidthRequestOpt = buildersTuple4.Item6;
            FSharpOption<double> opacityOpt = buildersTuple4.Item7;

            // Fifth level: orientation, padding, the typed StackLayout ref, resources and
            // rotations.
            var buildersTuple5 = buildersTuple4.Rest;
            FSharpOption<StackOrientation> orientationOpt = buildersTuple5.Item1;
            FSharpOption<Thickness> paddingOpt = buildersTuple5.Item2;
            FSharpOption<ViewRef<StackLayout>> stackRefOpt = buildersTuple5.Item3;
            FSharpOption<FSharpList<Tuple<string, object>>> resourcesOpt = buildersTuple5.Item4;
            FSharpOption<double> rotationOpt = buildersTuple5.Item5;
            FSharpOption<double> rotationXOpt = buildersTuple5.Item6;
            FSharpOption<double> rotationYOpt = buildersTuple5.Item7;

            // Sixth level: scales and the first Shell-related attributes.
            var buildersTuple6 = buildersTuple5.Rest;
            FSharpOption<double> scaleOpt = buildersTuple6.Item1;
            FSharpOption<double> scaleXOpt = buildersTuple6.Item2;
            FSharpOption<double> scaleYOpt = buildersTuple6.Item3;
            FSharpOption<ViewElement> shellBackButtonBehaviorOpt = buildersTuple6.Item4;
            FSharpOption<Color> shellBackgroundColorOpt = buildersTuple6.Item5;
            FSharpOption<Color> shellDisabledColorOpt = buildersTuple6.Item6;
            FSharpOption<FlyoutBehavior> shellFlyoutBehaviorOpt = buildersTuple6.Item7;

            // Seventh and eighth levels hold the remaining Shell colors, visibility flags and
            // title view.
            var buildersTuple7 = buildersTuple6.Rest;
            FSharpOption<Color> shellForegroundColorOpt = buildersTuple7.Item1;
            FSharpOption<bool> shellNavBarHasShadowOpt = buildersTuple7.Item2;
            FSharpOption<bool> shellNavBarIsVisibleOpt = buildersTuple7.Item3;
            FSharpOption<PresentationMode> shellPresentationModeOpt = buildersTuple7.Item4;
            FSharpOption<ViewElement> shellSearchHandlerOpt = buildersTuple7.Item5;
            FSharpOption<Color> shellTabBarBackgroundColorOpt = buildersTuple7.Item6;
            FSharpOption<Color> shellTabBarDisabledColorOpt = buildersTuple7.Item7;

            var buildersTuple8 = buildersTuple7.Rest;
            FSharpOption<Color> shellTabBarForegroundColorOpt = buildersTuple8.Item1;
            FSharpOption<bool> shellTabBarIsVisibleOpt = buildersTuple8.Item2;
            FSharpOption<Color> shellTabBarTitleColorOpt = buildersTuple8.Item3;
            FSharpOption<Color> shellTabBarUnselectedColorOpt = buildersTuple8.Item4;
            FSharpOption<Color> shellTitleColorOpt = buildersTuple8.Item5;
            FSharpOption<ViewElement> shellTitleViewOpt = buildersTuple8.Item6;
            FSharpOption<Color> shellUnselectedColorOpt = buildersTuple8.Item7;

            // Ninth level: the size-changed handler, spacing and the style-related options.
            var buildersTuple9 = buildersTuple8.Rest;
            FSharpOption<FSharpFunc<Tuple<double, double>, Unit>> sizeChangedOpt = buildersTuple9.Item1;
            FSharpOption<double> spacingOpt = buildersTuple9.Item2;
            FSharpOption<Style> styleOpt = buildersTuple9.Item3;
            FSharpOption<FSharpList<string>> styleClassOpt = buildersTuple9.Item4;
            FSharpOption<string> styleIdOpt = buildersTuple9.Item5;
            FSharpOption<FSharpList<global::Xamarin.Forms.StyleSheets.StyleSheet>> styleSheetsOpt = buildersTuple9.Item6;
            FSharpOption<FSharpList<Style>> stylesOpt = buildersTuple9.Item7;

            // Tenth level: tab index, tag, translations, the unfocused handler, vertical options
            // and visual. Its Rest holds one more level with only widthRequestOpt in Item1.
            var buildersTuple10 = buildersTuple9.Rest;
            FSharpOption<int> tabIndexOpt = buildersTuple10.Item1;
            FSharpOption<object> tagOpt = buildersTuple10.Item2;
            FSharpOption<double> translationXOpt = buildersTuple10.Item3;
            FSharpOption<double> translationYOpt = buildersTuple10.Item4;
            FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocusedOpt = buildersTuple10.Item5;
            FSharpOption<LayoutOptions> verticalOptionsOpt = buildersTuple10.Item6;
            FSharpOption<IVisual> visualOpt = buildersTuple10.Item7;
            FSharpOption<double> widthRequestOpt = buildersTuple10.Rest.Item1;

            // The ref attribute takes an untyped ViewRef, so a typed StackLayout ref is unwrapped
            // through Unbox. The cast to object makes the null test a plain reference check. When
            // no ref is given, None stays as null.
            FSharpOption<ViewRef> viewRefOpt = (object)stackRefOpt != null
                ? FSharpOption<ViewRef>.Some(stackRefOpt.Value.Unbox)
                : null;
            // The created attribute expects a callback taking object, so the StackLayout callback
            // is wrapped in StackLayoutCreatedCallback. That wrapper is what the builder stores,
            // not the original function.
            FSharpOption<FSharpFunc<object, Unit>> createdObjOpt = (object)createdOpt != null
                ? FSharpOption<FSharpFunc<object, Unit>>.Some((FSharpFunc<object, Unit>)new StackLayoutCreatedCallback(createdOpt.Value))
                : null;

            // Lists every option that may be added below, using the converted viewRefOpt and
            // createdObjOpt in place of stackRefOpt and createdOpt. It exists only to count set
            // values, so the array must stay in step with the Add calls: an option added below but
            // missing here would leave the builder with fewer slots than the number of adds.
            object[] setOptions =
            {
                orientationOpt, spacingOpt, childrenOpt, cascadeInputTransparentOpt, isClippedToBoundsOpt, paddingOpt,
                gestureRecognizersOpt, horizontalOptionsOpt, marginOpt, verticalOptionsOpt, anchorXOpt, anchorYOpt,
                backgroundOpt, backgroundColorOpt, behaviorsOpt, clipOpt, flowDirectionOpt, heightRequestOpt,
                inputTransparentOpt, isEnabledOpt, isTabStopOpt, isVisibleOpt, minimumHeightRequestOpt,
                minimumWidthRequestOpt, opacityOpt, resourcesOpt, rotationOpt, rotationXOpt, rotationYOpt, scaleOpt,
                scaleXOpt, scaleYOpt, stylesOpt, styleSheetsOpt, tabIndexOpt, translationXOpt, translationYOpt,
                visualOpt, widthRequestOpt, focusedOpt, sizeChangedOpt, unfocusedOpt, styleOpt, styleClassOpt,
                shellBackButtonBehaviorOpt, shellBackgroundColorOpt, shellDisabledColorOpt, shellForegroundColorOpt,
                shellFlyoutBehaviorOpt, shellNavBarIsVisibleOpt, shellPresentationModeOpt, shellSearchHandlerOpt,
                shellTabBarBackgroundColorOpt, shellTabBarDisabledColorOpt, shellTabBarForegroundColorOpt,
                shellTabBarIsVisibleOpt, shellTabBarTitleColorOpt, shellTabBarUnselectedColorOpt, shellTitleColorOpt,
                shellTitleViewOpt, shellUnselectedColorOpt, shellNavBarHasShadowOpt, automationIdOpt, classIdOpt,
                effectsOpt, menuOpt, styleIdOpt, viewRefOpt, keyOpt, tagOpt, createdObjOpt
            };
            // Example: if only childrenOpt and orientationOpt are Some, the loop counts 2, and
            // exactly those two Add calls run below.
            int count = 0;
            foreach (object option in setOptions)
            {
                if (option != null)
                    count++;
            }

            // Sized to the count from the loop, so with every option None the builder has zero
            // slots and the StackLayout gets no attributes at all.
            AttributesBuilder builder = new AttributesBuilder(count);
            // Core ViewElement attributes are added first: ref, key, tag and created. After them
            // come element, Shell, visual element, view, layout and StackLayout attributes, in
            // that order.
            if (viewRefOpt != null)
                builder.Add(ViewElement.RefAttribKey, viewRefOpt.Value);
            if (keyOpt != null)
                builder.Add(ViewElement.KeyAttribKey, keyOpt.Value);
            if (tagOpt != null)
                builder.Add((AttributeKey<object>)Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tagOpt.Value);
            if (createdObjOpt != null)
                builder.Add((AttributeKey<FSharpFunc<object, Unit>>)ViewElement.CreatedAttribKey, createdObjOpt.Value);

            // Element-level attributes. Effects and, further down, the other collection attributes
            // arrive as F# lists and are stored as arrays through ArrayModule.OfList.
            if (automationIdOpt != null)
                builder.Add(AutomationIdAttribKey, automationIdOpt.Value);
            if (classIdOpt != null)
                builder.Add(ClassIdAttribKey, classIdOpt.Value);
            if (effectsOpt != null)
                builder.Add(EffectsAttribKey, ArrayModule.OfList(effectsOpt.Value));
            if (menuOpt != null)
                builder.Add(MenuAttribKey, menuOpt.Value);
            if (styleIdOpt != null)
                builder.Add(StyleIdAttribKey, styleIdOpt.Value);

            // Style, style class and Shell attributes. Each is added only when its option is Some,
            // so unset properties are left out of the element rather than stored as defaults.
            if (styleOpt != null)
                builder.Add(StyleAttribKey, styleOpt.Value);
            if (styleClassOpt != null)
                builder.Add(StyleClassAttribKey, ArrayModule.OfList(styleClassOpt.Value));
            if (shellBackButtonBehaviorOpt != null)
                builder.Add(ShellBackButtonBehaviorAttribKey, shellBackButtonBehaviorOpt.Value);
            if (shellBackgroundColorOpt != null)
                builder.Add(ShellBackgroundColorAttribKey, shellBackgroundColorOpt.Value);
            if (shellDisabledColorOpt != null)
                builder.Add(ShellDisabledColorAttribKey, shellDisabledColorOpt.Value);
            if (shellForegroundColorOpt != null)
                builder.Add(ShellForegroundColorAttribKey, shellForegroundColorOpt.Value);
            if (shellFlyoutBehaviorOpt != null)
                builder.Add(ShellFlyoutBehaviorAttribKey, shellFlyoutBehaviorOpt.Value);
            if (shellNavBarIsVisibleOpt != null)
                builder.Add(ShellNavBarIsVisibleAttribKey, shellNavBarIsVisibleOpt.Value);
            if (shellPresentationModeOpt != null)
                builder.Add(ShellPresentationModeAttribKey, shellPresentationModeOpt.Value);
            if (shellSearchHandlerOpt != null)
                builder.Add(ShellSearchHandlerAttribKey, shellSearchHandlerOpt.Value);
            if (shellTabBarBackgroundColorOpt != null)
                builder.Add(ShellTabBarBackgroundColorAttribKey, shellTabBarBackgroundColorOpt.Value);
            if (shellTabBarDisabledColorOpt != null)
                builder.Add(ShellTabBarDisabledColorAttribKey, shellTabBarDisabledColorOpt.Value);
            if (shellTabBarForegroundColorOpt != null)
                builder.Add(ShellTabBarForegroundColorAttribKey, shellTabBarForegroundColorOpt.Value);
            if (shellTabBarIsVisibleOpt != null)
                builder.Add(ShellTabBarIsVisibleAttribKey, shellTabBarIsVisibleOpt.Value);
            if (shellTabBarTitleColorOpt != null)
                builder.Add(ShellTabBarTitleColorAttribKey, shellTabBarTitleColorOpt.Value);
            if (shellTabBarUnselectedColorOpt != null)
                builder.Add(ShellTabBarUnselectedColorAttribKey, shellTabBarUnselectedColorOpt.Value);
            if (shellTitleColorOpt != null)
                builder.Add(ShellTitleColorAttribKey, shellTitleColorOpt.Value);
            if (shellTitleViewOpt != null)
                builder.Add(ShellTitleViewAttribKey, shellTitleViewOpt.Value);
            if (shellUnselectedColorOpt != null)
                builder.Add(ShellUnselectedColorAttribKey, shellUnselectedColorOpt.Value);
            if (shellNavBarHasShadowOpt != null)
                builder.Add(ShellNavBarHasShadowAttribKey, shellNavBarHasShadowOpt.Value);

            // Visual element attributes such as anchors, background, sizes, transforms and
            // visibility follow.
            if (anchorXOpt != null)
                builder.Add(AnchorXAttribKey, anchorXOpt.Value);
            if (anchorYOpt != null)
                builder.Add(AnchorYAttribKey, anchorYOpt.Value);
            if (backgroundOpt != null)
                builder.Add(BackgroundAttribKey, backgroundOpt.Value);
            if (backgroundColorOpt != null)
                builder.Add(BackgroundColorAttribKey, backgroundColorOpt.Value);
            if (behaviorsOpt != null)
                builder.Add(BehaviorsAttribKey, ArrayModule.OfList(behaviorsOpt.Value));
            if (clipOpt != null)
                builder.Add(ClipAttribKey, clipOpt.Value);
            if (flowDirectionOpt != null)
                builder.Add(FlowDirectionAttribKey, flowDirectionOpt.Value);
            if (heightRequestOpt != null)
                builder.Add(HeightRequestAttribKey, heightRequestOpt.Value);
            if (inputTransparentOpt != null)
                builder.Add(InputTransparentAttribKey, inputTransparentOpt.Value);
            if (isEnabledOpt != null)
                builder.Add(IsEnabledAttribKey, isEnabledOpt.Value);
            if (isTabStopOpt != null)
                builder.Add(IsTabStopAttribKey, isTabStopOpt.Value);
            if (isVisibleOpt != null)
                builder.Add(IsVisibleAttribKey, isVisibleOpt.Value);
            if (minimumHeightRequestOpt != null)
                builder.Add(MinimumHeightRequestAttribKey, minimumHeightRequestOpt.Value);
            if (minimumWidthRequestOpt != null)
                builder.Add(MinimumWidthRequestAttribKey, minimumWidthRequestOpt.Value);
            if (opacityOpt != null)
                builder.Add(OpacityAttribKey, opacityOpt.Value);
            // The explicit key cast fixes the generic type of Add to an array of name and value
            // tuples, matching the converted resources list.
            if (resourcesOpt != null)
                builder.Add((AttributeKey<Tuple<string, object>[]>)ResourcesAttribKey, ArrayModule.OfList(resourcesOpt.Value));
            if (rotationOpt != null)
                builder.Add(RotationAttribKey, rotationOpt.Value);
            if (rotationXOpt != null)
                builder.Add(RotationXAttribKey, rotationXOpt.Value);
            if (rotationYOpt != null)
                builder.Add(RotationYAttribKey, rotationYOpt.Value);
            if (scaleOpt != null)
                builder.Add(ScaleAttribKey, scaleOpt.Value);
            if (scaleXOpt != null)
                builder.Add(ScaleXAttribKey, scaleXOpt.Value);
            if (scaleYOpt != null)
                builder.Add(ScaleYAttribKey, scaleYOpt.Value);
            if (stylesOpt != null)
                builder.Add(StylesAttribKey, ArrayModule.OfList(stylesOpt.Value));
            if (styleSheetsOpt != null)
                builder.Add(StyleSheetsAttribKey, ArrayModule.OfList(styleSheetsOpt.Value));
            if (tabIndexOpt != null)
                builder.Add(TabIndexAttribKey, tabIndexOpt.Value);
            if (translationXOpt != null)
                builder.Add(TranslationXAttribKey, translationXOpt.Value);
            if (translationYOpt != null)
                builder.Add(TranslationYAttribKey, translationYOpt.Value);
            if (visualOpt != null)
                builder.Add(VisualAttribKey, visualOpt.Value);
            if (widthRequestOpt != null)
                builder.Add(WidthRequestAttribKey, widthRequestOpt.Value);
            // The F# focus callback is wrapped in a FocusedEventHandler, and its Invoke method
            // becomes a standard EventHandler of FocusEventArgs, so the attribute stores a
            // delegate rather than the F# function.
            if (focusedOpt != null)
                builder.Add<EventHandler<FocusEventArgs>>(VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusedEventHandler(focusedOpt.Value).Invoke));
            // Size changes use a converter from ViewConverters instead of a local wrapper, and it
            // returns a plain EventHandler.
            if (sizeChangedOpt != null)
                builder.Add<EventHandler>(SizeChangedAttribKey, ViewConverters.makeVisualElementSizeChangedEventHandler(sizeChangedOpt.Value));
            // Unfocused gets the same delegate wrapping as focused, through UnfocusedEventHandler.
            if (unfocusedOpt != null)
                builder.Add<EventHandler<FocusEventArgs>>(VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new UnfocusedEventHandler(unfocusedOpt.Value).Invoke));

            // View-level attributes: gesture recognizers and the horizontal, margin and vertical
            // layout options.
            if (gestureRecognizersOpt != null)
                builder.Add(GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizersOpt.Value));
            if (horizontalOptionsOpt != null)
                builder.Add(HorizontalOptionsAttribKey, horizontalOptionsOpt.Value);
            if (marginOpt != null)
                builder.Add(MarginAttribKey, marginOpt.Value);
            if (verticalOptionsOpt != null)
                builder.Add(VerticalOptionsAttribKey, verticalOptionsOpt.Value);

            // Layout-level attributes: cascading input transparency, clipping and padding.
            if (cascadeInputTransparentOpt != null)
                builder.Add(CascadeInputTransparentAttribKey, cascadeInputTransparentOpt.Value);
            if (isClippedToBoundsOpt != null)
                builder.Add(IsClippedToBoundsAttribKey, isClippedToBoundsOpt.Value);
            if (paddingOpt != null)
                builder.Add(PaddingAttribKey, paddingOpt.Value);

            // Children are stored as an array converted from the F# list that BuildView returned.
            if (childrenOpt != null)
                builder.Add(ChildrenAttribKey, ArrayModule.OfList(childrenOpt.Value));

            // StackLayout-specific orientation and spacing come last.
            if (orientationOpt != null)
                builder.Add(StackLayoutOrientationAttribKey, orientationOpt.Value);
            if (spacingOpt != null)
                builder.Add(SpacingAttribKey, spacingOpt.Value);
            AttributesBuilder builderStack = builder;

            // Creates the StackLayout element from its factory, updater and attacher plus the
            // built attributes, then WithAttribute adds the grid row 1 placement on top of them.
            ViewElement secondElement = ViewElement.Create<StackLayout>((FSharpFunc<Unit, StackLayout>)new StackLayoutFactory(), (FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<StackLayout, Unit>>>)new StackLayoutUpdater(), (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)new StackLayoutAttacher(), builderStack).WithAttribute(RowAttribKey, 1);
            // Grid children in order: the drawCallTypes element in row 0 by default, the
            // StackLayout in row 1, and the padded call list from the second BuildView overload in
            // row 2.
            children = ListModule.OfArray(new ViewElement[]{value3, secondElement, BuildView(pad, mayCounts, model, dispatch).WithAttribute(RowAttribKey, 2)});
            // Rows 0 and 1 size to their content, and row 2, marked Star, takes the remaining
            // height, so the call list fills whatever space the two upper rows leave.
            var dimsList = ListModule.OfArray(new global::Fabulous.XamarinForms.InputTypes.Dimension[]{global::Fabulous.XamarinForms.InputTypes.Dimension.Auto, global::Fabulous.XamarinForms.InputTypes.Dimension.Auto, global::Fabulous.XamarinForms.InputTypes.Dimension.Star});
            // Capacity 2 matches the two attributes added next, row definitions and children.
            AttributesBuilder gridBuilder = new AttributesBuilder(2);
            gridBuilder.Add(RowDefinitionsAttribKey, ArrayModule.OfList(dimsList));
            gridBuilder.Add(ChildrenAttribKey, ArrayModule.OfList(children));
            // Returns the Grid as the page's root element, built with the Grid factory, updater
            // and attacher.
            return ViewElement.Create<Grid>((FSharpFunc<Unit, Grid>)new GridFactory(), (FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Grid, Unit>>>)new GridUpdater(), (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)new GridAttacher(), gridBuilder);
        }
    }
}
