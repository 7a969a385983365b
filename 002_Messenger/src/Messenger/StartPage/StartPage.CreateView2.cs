/*
 * Builds a Fabulous view description of a StackLayout from the optional property values that
 * CreateView returns. CreateView hands back one long nested tuple of F# options. This method
 * unpacks it, counts the options that are present to size an AttributesBuilder, then adds one
 * attribute per present option. It creates the StackLayout ViewElement from a factory, an updater
 * and that builder. Finally it attaches AbsoluteLayout flags and bounds that place the stack along
 * the bottom edge of its parent.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.StartPage {
    public static partial class StartPage {
        /// <summary>
        /// Passes dispatch straight through to CreateView. The unit parameter is never read,
        /// because CreateView is called with null, which is how F# represents unit in .NET. Barring
        /// an exception, the result is always Some, so callers never get None from this method.
        /// </summary>
        internal static FSharpOption<ViewElement> CreateView2(FSharpFunc<Models.Message, Unit> dispatch, Unit unitVar) {
            // A System.Tuple holds at most seven items plus a Rest tuple. The values beyond the
            // first seven are therefore reached by walking the Rest chain one level at a time, ten
            // levels deep.
            var tuple = CreateView(dispatch, null);
            var rest1 = tuple.Rest;
            var rest2 = rest1.Rest;
            var rest3 = rest2.Rest;
            var rest4 = rest3.Rest;
            var rest5 = rest4.Rest;
            var rest6 = rest5.Rest;
            var rest7 = rest6.Rest;
            var rest8 = rest7.Rest;
            var rest9 = rest8.Rest;
            var rest10 = rest9.Rest;

            // Each item is an F# option, and None is null at runtime, so every null test below
            // means "property not given". Which slot maps to which name depends entirely on the
            // order of CreateView's tuple, so the two must be changed together.
            var children = tuple.Item1;
            var anchorX = tuple.Item2;
            var anchorY = tuple.Item3;
            var automationId = tuple.Item4;
            var background = tuple.Item5;
            var backgroundColor = tuple.Item6;
            var behaviors = tuple.Item7;
            var cascadeInputTransparent = rest1.Item1;
            var classId = rest1.Item2;
            var clip = rest1.Item3;
            var created = rest1.Item4;
            var effects = rest1.Item5;
            var flowDirection = rest1.Item6;
            var focused = rest1.Item7;
            var gestureRecognizers = rest2.Item1;
            var heightRequest = rest2.Item2;
            var horizontalOptions = rest2.Item3;
            var inputTransparent = rest2.Item4;
            var isClippedToBounds = rest2.Item5;
            var isEnabled = rest2.Item6;
            var isTabStop = rest2.Item7;
            var isVisible = rest3.Item1;
            var key = rest3.Item2;
            var margin = rest3.Item3;
            var menu = rest3.Item4;
            var minimumHeightRequest = rest3.Item5;
            var minimumWidthRequest = rest3.Item6;
            var opacity = rest3.Item7;
            var orientation = rest4.Item1;
            var padding = rest4.Item2;
            var stackLayoutRef = rest4.Item3;
            var resources = rest4.Item4;
            var rotation = rest4.Item5;
            var rotationX = rest4.Item6;
            var rotationY = rest4.Item7;
            var scale = rest5.Item1;
            var scaleX = rest5.Item2;
            var scaleY = rest5.Item3;
            var shellBackButtonBehavior = rest5.Item4;
            var shellBackgroundColor = rest5.Item5;
            var shellDisabledColor = rest5.Item6;
            var shellFlyoutBehavior = rest5.Item7;
            var shellForegroundColor = rest6.Item1;
            var shellNavBarHasShadow = rest6.Item2;
            var shellNavBarIsVisible = rest6.Item3;
            var shellPresentationMode = rest6.Item4;
            var shellSearchHandler = rest6.Item5;
            var shellTabBarBackgroundColor = rest6.Item6;
            var shellTabBarDisabledColor = rest6.Item7;
            var shellTabBarForegroundColor = rest7.Item1;
            var shellTabBarIsVisible = rest7.Item2;
            var shellTabBarTitleColor = rest7.Item3;
            var shellTabBarUnselectedColor = rest7.Item4;
            var shellTitleColor = rest7.Item5;
            var shellTitleView = rest7.Item6;
            var shellUnselectedColor = rest7.Item7;
            var sizeChanged = rest8.Item1;
            var spacing = rest8.Item2;
            var style = rest8.Item3;
            var styleClass = rest8.Item4;
            var styleId = rest8.Item5;
            var styleSheets = rest8.Item6;
            var styles = rest8.Item7;
            var tabIndex = rest9.Item1;
            var tag = rest9.Item2;
            var translationX = rest9.Item3;
            var translationY = rest9.Item4;
            var unfocused = rest9.Item5;
            var verticalOptions = rest9.Item6;
            var visual = rest9.Item7;
            // The tenth Rest level carries only this one value.
            var widthRequest = rest10.Item1;

            // The typed reference is converted through its Unbox member to the plain ViewRef that
            // RefAttribKey stores. A null input stays null, so Count and the guard below treat
            // both the same way.
            FSharpOption<ViewRef> viewRef = stackLayoutRef != null
                ? FSharpOption<ViewRef>.Some(stackLayoutRef.Value.Unbox)
                : null;
            // The created callback is wrapped in StackLayoutCreatedCallbackAdapter because
            // CreatedAttribKey holds an FSharpFunc from object to Unit. The adapter is the value
            // actually stored.
            FSharpOption<FSharpFunc<object, Unit>> createdCallback = created != null
                ? FSharpOption<FSharpFunc<object, Unit>>.Some(new StackLayoutCreatedCallbackAdapter(created.Value))
                : null;

            // Returns 1 for a present option and 0 for null, so summing it over the options gives
            // the number of attributes that will be added.
            int Count(object option) => option == null ? 0 : 1;

            // Every option that has a guarded Add below appears here exactly once, counted through
            // viewRef and createdCallback rather than their raw inputs. For example, if CreateView
            // returns only children and spacing, the count is 1 + 1 = 2 and the builder receives
            // exactly those two entries. Adding a new property means adding both a Count term here
            // and a guarded Add below.
            int attribCount =
                Count(orientation) + Count(spacing) + Count(children) + Count(cascadeInputTransparent)
                + Count(isClippedToBounds) + Count(padding) + Count(gestureRecognizers) + Count(horizontalOptions)
                + Count(margin) + Count(verticalOptions) + Count(anchorX) + Count(anchorY)
                + Count(background) + Count(backgroundColor) + Count(behaviors) + Count(clip)
                + Count(flowDirection) + Count(heightRequest) + Count(inputTransparent) + Count(isEnabled)
                + Count(isTabStop) + Count(isVisible) + Count(minimumHeightRequest) + Count(minimumWidthRequest)
                + Count(opacity) + Count(resources) + Count(rotation) + Count(rotationX)
                + Count(rotationY) + Count(scale) + Count(scaleX) + Count(scaleY)
                + Count(styles) + Count(styleSheets) + Count(tabIndex) + Count(translationX)
                + Count(translationY) + Count(visual) + Count(widthRequest) + Count(focused)
                + Count(sizeChanged) + Count(unfocused) + Count(style) + Count(styleClass)
                + Count(shellBackButtonBehavior) + Count(shellBackgroundColor) + Count(shellDisabledColor) + Count(shellForegroundColor)
                + Count(shellFlyoutBehavior) + Count(shellNavBarIsVisible) + Count(shellPresentationMode) + Count(shellSearchHandler)
                + Count(shellTabBarBackgroundColor) + Count(shellTabBarDisabledColor) + Count(shellTabBarForegroundColor) + Count(shellTabBarIsVisible)
                + Count(shellTabBarTitleColor) + Count(shellTabBarUnselectedColor) + Count(shellTitleColor) + Count(shellTitleView)
                + Count(shellUnselectedColor) + Count(shellNavBarHasShadow) + Count(automationId) + Count(classId)
                + Count(effects) + Count(menu) + Count(styleId) + Count(viewRef)
                + Count(key) + Count(tag) + Count(createdCallback);

            // The builder is sized from attribCount before any Add runs. It does not include the
            // layout flags and bounds, which are attached after creation.
            var attribs = new AttributesBuilder(attribCount);
            // These first four attributes are generic element attributes rather than visual
            // properties: a view reference, a key, a tag, and a creation callback.
            if (viewRef != null) {
                attribs.Add(ViewElement.RefAttribKey, viewRef.Value);
            }
            if (key != null) {
                attribs.Add(ViewElement.KeyAttribKey, key.Value);
            }
            if (tag != null) {
                // The tag key is cast to AttributeKey<object> so that Add's generic type argument
                // matches the object-typed tag value.
                attribs.Add<object>((AttributeKey<object>)Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tag.Value);
            }
            if (createdCallback != null) {
                // The explicit key cast here gives Add the FSharpFunc<object, Unit> type that the
                // adapter was stored as.
                attribs.Add<FSharpFunc<object, Unit>>((AttributeKey<FSharpFunc<object, Unit>>)ViewElement.CreatedAttribKey, createdCallback.Value);
            }

            if (automationId != null) {
                attribs.Add(ViewAttributes.AutomationIdAttribKey, automationId.Value);
            }
            if (classId != null) {
                attribs.Add(ViewAttributes.ClassIdAttribKey, classId.Value);
            }
            if (effects != null) {
                // F# list-valued options such as effects, style classes, behaviors, styles, style
                // sheets, gesture recognizers and children are converted to arrays with
                // ArrayModule.OfList before they are stored. Their attributes therefore hold
                // arrays, not lists.
                attribs.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(effects.Value));
            }
            if (menu != null) {
                attribs.Add(ViewAttributes.MenuAttribKey, menu.Value);
            }
            if (styleId != null) {
                attribs.Add(ViewAttributes.StyleIdAttribKey, styleId.Value);
            }

            if (style != null) {
                attribs.Add(ViewAttributes.StyleAttribKey, style.Value);
            }
            if (styleClass != null) {
                attribs.Add(ViewAttributes.StyleClassAttribKey, ArrayModule.OfList(styleClass.Value));
            }
            // The Shell options are plain values copied unchanged into their Shell attribute keys.
            // None of them needs conversion.
            if (shellBackButtonBehavior != null) {
                attribs.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, shellBackButtonBehavior.Value);
            }
            if (shellBackgroundColor != null) {
                attribs.Add(ViewAttributes.ShellBackgroundColorAttribKey, shellBackgroundColor.Value);
            }
            if (shellDisabledColor != null) {
                attribs.Add(ViewAttributes.ShellDisabledColorAttribKey, shellDisabledColor.Value);
            }
            if (shellForegroundColor != null) {
                attribs.Add(ViewAttributes.ShellForegroundColorAttribKey, shellForegroundColor.Value);
            }
            if (shellFlyoutBehavior != null) {
                attribs.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, shellFlyoutBehavior.Value);
            }
            if (shellNavBarIsVisible != null) {
                attribs.Add(ViewAttributes.ShellNavBarIsVisibleAttribKey, shellNavBarIsVisible.Value);
            }
            if (shellPresentationMode != null) {
                attribs.Add(ViewAttributes.ShellPresentationModeAttribKey, shellPresentationMode.Value);
            }
            if (shellSearchHandler != null) {
                attribs.Add(ViewAttributes.ShellSearchHandlerAttribKey, shellSearchHandler.Value);
            }
            if (shellTabBarBackgroundColor != null) {
                attribs.Add(ViewAttributes.ShellTabBarBackgroundColorAttribKey, shellTabBarBackgroundColor.Value);
            }
            if (shellTabBarDisabledColor != null) {
                attribs.Add(ViewAttributes.ShellTabBarDisabledColorAttribKey, shellTabBarDisabledColor.Value);
            }
            if (shellTabBarForegroundColor != null) {
                attribs.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, shellTabBarForegroundColor.Value);
            }
            if (shellTabBarIsVisible != null) {
                attribs.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, shellTabBarIsVisible.Value);
            }
            if (shellTabBarTitleColor != null) {
                attribs.Add(ViewAttributes.ShellTabBarTitleColorAttribKey, shellTabBarTitleColor.Value);
            }
            if (shellTabBarUnselectedColor != null) {
                attribs.Add(ViewAttributes.ShellTabBarUnselectedColorAttribKey, shellTabBarUnselectedColor.Value);
            }
            if (shellTitleColor != null) {
                attribs.Add(ViewAttributes.ShellTitleColorAttribKey, shellTitleColor.Value);
            }
            if (shellTitleView != null) {
                attribs.Add(ViewAttributes.ShellTitleViewAttribKey, shellTitleView.Value);
            }
            if (shellUnselectedColor != null) {
                attribs.Add(ViewAttributes.ShellUnselectedColorAttribKey, shellUnselectedColor.Value);
            }
            if (shellNavBarHasShadow != null) {
                attribs.Add(ViewAttributes.ShellNavBarHasShadowAttribKey, shellNavBarHasShadow.Value);
            }

            // The VisualElement properties from here on follow the same pattern: each present
            // option's Value goes under its matching ViewAttributes key.
            if (anchorX != null) {
                attribs.Add(ViewAttributes.AnchorXAttribKey, anchorX.Value);
            }
            if (anchorY != null) {
                attribs.Add(ViewAttributes.AnchorYAttribKey, anchorY.Value);
            }
            if (background != null) {
                attribs.Add(ViewAttributes.BackgroundAttribKey, background.Value);
            }
            if (backgroundColor != null) {
                attribs.Add(ViewAttributes.BackgroundColorAttribKey, backgroundColor.Value);
            }
            if (behaviors != null) {
                attribs.Add(ViewAttributes.BehaviorsAttribKey, ArrayModule.OfList(behaviors.Value));
            }
            if (clip != null) {
                attribs.Add(ViewAttributes.ClipAttribKey, clip.Value);
            }
            if (flowDirection != null) {
                attribs.Add(ViewAttributes.FlowDirectionAttribKey, flowDirection.Value);
            }
            if (heightRequest != null) {
                attribs.Add(ViewAttributes.HeightRequestAttribKey, heightRequest.Value);
            }
            if (inputTransparent != null) {
                attribs.Add(ViewAttributes.InputTransparentAttribKey, inputTransparent.Value);
            }
            if (isEnabled != null) {
                attribs.Add(ViewAttributes.IsEnabledAttribKey, isEnabled.Value);
            }
            if (isTabStop != null) {
                attribs.Add(ViewAttributes.IsTabStopAttribKey, isTabStop.Value);
            }
            if (isVisible != null) {
                attribs.Add(ViewAttributes.IsVisibleAttribKey, isVisible.Value);
            }
            if (minimumHeightRequest != null) {
                attribs.Add(ViewAttributes.MinimumHeightRequestAttribKey, minimumHeightRequest.Value);
            }
            if (minimumWidthRequest != null) {
                attribs.Add(ViewAttributes.MinimumWidthRequestAttribKey, minimumWidthRequest.Value);
            }
            if (opacity != null) {
                attribs.Add(ViewAttributes.OpacityAttribKey, opacity.Value);
            }
            if (resources != null) {
                // Resources become an array of string/object tuples. The key is cast to that array
                // type so that Add's type argument matches the converted value.
                attribs.Add<Tuple<string, object>[]>((AttributeKey<Tuple<string, object>[]>)ViewAttributes.ResourcesAttribKey, ArrayModule.OfList(resources.Value));
            }
            if (rotation != null) {
                attribs.Add(ViewAttributes.RotationAttribKey, rotation.Value);
            }
            if (rotationX != null) {
                attribs.Add(ViewAttributes.RotationXAttribKey, rotationX.Value);
            }
            if (rotationY != null) {
                attribs.Add(ViewAttributes.RotationYAttribKey, rotationY.Value);
            }
            if (scale != null) {
                attribs.Add(ViewAttributes.ScaleAttribKey, scale.Value);
            }
            if (scaleX != null) {
                attribs.Add(ViewAttributes.ScaleXAttribKey, scaleX.Value);
            }
            if (scaleY != null) {
                attribs.Add(ViewAttributes.ScaleYAttribKey, scaleY.Value);
            }
            if (styles != null) {
                attribs.Add(ViewAttributes.StylesAttribKey, ArrayModule.OfList(styles.Value));
            }
            if (styleSheets != null) {
                attribs.Add(ViewAttributes.StyleSheetsAttribKey, ArrayModule.OfList(styleSheets.Value));
            }
            if (tabIndex != null) {
                attribs.Add(ViewAttributes.TabIndexAttribKey, tabIndex.Value);
            }
            if (translationX != null) {
                attribs.Add(ViewAttributes.TranslationXAttribKey, translationX.Value);
            }
            if (translationY != null) {
                attribs.Add(ViewAttributes.TranslationYAttribKey, translationY.Value);
            }
            if (visual != null) {
                attribs.Add(ViewAttributes.VisualAttribKey, visual.Value);
            }
            if (widthRequest != null) {
                attribs.Add(ViewAttributes.WidthRequestAttribKey, widthRequest.Value);
            }
            if (focused != null) {
                // The focus callback is turned into a .NET EventHandler<FocusEventArgs> bound to
                // FocusEventForwarder.Invoke. What gets stored is a delegate, not the raw
                // callback.
                attribs.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusEventForwarder(focused.Value).Invoke));
            }
            if (sizeChanged != null) {
                // Size changes are converted to an event handler by
                // ViewConverters.makeVisualElementSizeChangedEventHandler instead of by a local
                // wrapper class.
                attribs.Add(ViewAttributes.SizeChangedAttribKey, ViewConverters.makeVisualElementSizeChangedEventHandler(sizeChanged.Value));
            }
            if (unfocused != null) {
                // The unfocus callback goes through FocusEventRelay rather than the forwarder used
                // for focus, but it is stored the same way, as an EventHandler<FocusEventArgs>
                // bound to Invoke.
                attribs.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusEventRelay(unfocused.Value).Invoke));
            }

            // These four entries are the View-level layout options: gesture recognizers,
            // horizontal and vertical options, and margin.
            if (gestureRecognizers != null) {
                attribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers.Value));
            }
            if (horizontalOptions != null) {
                attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions.Value);
            }
            if (margin != null) {
                attribs.Add(ViewAttributes.MarginAttribKey, margin.Value);
            }
            if (verticalOptions != null) {
                attribs.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions.Value);
            }

            // These three are Layout-level properties: input transparency that cascades to
            // children, clipping to bounds, and padding.
            if (cascadeInputTransparent != null) {
                attribs.Add(ViewAttributes.CascadeInputTransparentAttribKey, cascadeInputTransparent.Value);
            }
            if (isClippedToBounds != null) {
                attribs.Add(ViewAttributes.IsClippedToBoundsAttribKey, isClippedToBounds.Value);
            }
            if (padding != null) {
                attribs.Add(ViewAttributes.PaddingAttribKey, padding.Value);
            }

            if (children != null) {
                // Children are stored as an array of child view elements built from the list.
                attribs.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children.Value));
            }

            if (orientation != null) {
                // Orientation and spacing are the StackLayout-specific properties and are the last
                // entries counted into the builder.
                attribs.Add(ViewAttributes.StackLayoutOrientationAttribKey, orientation.Value);
            }
            if (spacing != null) {
                attribs.Add(ViewAttributes.SpacingAttribKey, spacing.Value);
            }

            // The element is built from StackLayoutFactory and StackLayoutUpdater with an empty
            // keyed-update listener. The layout flags are attached afterwards through
            // WithAttribute, so they sit outside the counted builder. Proportional position with
            // proportional width is what lets the bounds below use 0 to 1 values for X, Y and
            // width.
            var view = ViewElement.Create<StackLayout>(new StackLayoutFactory(), new StackLayoutUpdater(), new EmptyKeyedUpdateListener(), attribs)
                .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);
            // Position and width are proportional to the parent: X 0 aligns the left edge and Y 1
            // aligns the bottom edge with the parent's, and width 1 spans the full width. The
            // height is not proportional, so AutoSize gives the stack its own measured height.
            var bounds = new Rectangle(0d, 1d, 1d, AbsoluteLayout.AutoSize);
            // The bounds are attached last, again through WithAttribute, and the result is wrapped
            // in Some as the method's only return path.
            return FSharpOption<ViewElement>.Some(view.WithAttribute(ViewAttributes.LayoutBoundsAttribKey, bounds));
        }
    }
}
