/*
 * Builds a Fabulous ViewElement that describes a BubbleFrameControl from a long list of optional
 * F# arguments, where each null option means the caller left that argument out. CreateBubbleFrame
 * counts the supplied arguments, sizes an AttributesBuilder to that count, and adds each present
 * value under its attribute key. It then passes ViewElement.Create three function objects: a
 * factory for a new control, an updater that applies the shared ContentView attributes and then
 * diffs the Left attribute, and an attached-property updater. The nested closure classes hold the
 * values that these functions capture. LeftAttribKey is the shared state between building and
 * updating: the Left value is written under it at build time and read back under it when two
 * elements are compared.
 */
namespace Fabulous.Messenger.BubbleFrame {
    [global::Microsoft.FSharp.Core.AutoOpenAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class BubbleFrameExtensions {
        /// <summary>
        /// Key for the Left value, which is a nested option. LeftAttribAdder stores the value under
        /// this key, and BubbleFrameUpdater looks it up under the same key on both the previous
        /// element and the new one.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static AttributeKey<Microsoft.FSharp.Core.FSharpOption<bool>> LeftAttribKey {
            get {
                return global::App.Layout.CacheKeys.LeftAttribute;
            }
        }

        public static ViewElement CreateBubbleFrame<a>([Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpOption<bool>> left, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<ViewElement> content, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> anchorX, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> anchorY, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<string> automationId, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> backgroundColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<ViewElement>> behaviors, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> cascadeInputTransparent, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<string> classId, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> created, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<ViewElement>> effects, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.FlowDirection> flowDirection, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Xamarin.Forms.FocusEventArgs, Microsoft.FSharp.Core.Unit>> focused, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<ViewElement>> gestureRecognizers, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> height, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.LayoutOptions> horizontalOptions, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> inputTransparent, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> isClippedToBounds, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> isEnabled, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> isTabStop, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> isVisible, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<string> key, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Thickness> margin, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<ViewElement> menu, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> minimumHeight, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> minimumWidth, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> opacity, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Thickness> padding, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<a> @ref, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, object>>> resources, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> rotation, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> rotationX, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> rotationY, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> scale, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> scaleX, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> scaleY, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<ViewElement> shellBackButtonBehavior, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellBackgroundColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellDisabledColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.FlyoutBehavior> shellFlyoutBehavior, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellForegroundColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> shellNavBarHasShadow, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> shellNavBarIsVisible, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.PresentationMode> shellPresentationMode, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<ViewElement> shellSearchHandler, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarBackgroundColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarDisabledColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarForegroundColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> shellTabBarIsVisible, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarTitleColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTabBarUnselectedColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellTitleColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<ViewElement> shellTitleView, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> shellUnselectedColor, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Style> style, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<string>> styleClasses, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<string> styleId, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Xamarin.Forms.Style>> styles, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<int> tabIndex, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<object> tag, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> translationX, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> translationY, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Xamarin.Forms.FocusEventArgs, Microsoft.FSharp.Core.Unit>> unfocused, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.LayoutOptions> verticalOptions, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.IVisual> visual, [Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<double> width)
        {
            // OptionModule.Count returns 1 when left is Some, including Some None, and CountSome
            // adds one for each non-null argument. Each argument listed here has exactly one Add
            // below, so a new parameter has to be added in both places. Example: left = Some(Some
            // true) and width = Some 40.0, with everything else omitted, gives 1 + 1 = 2.
            int attribCount = Microsoft.FSharp.Core.OptionModule.Count<Microsoft.FSharp.Core.FSharpOption<bool>>(left) + CountSome(
                content, cascadeInputTransparent, isClippedToBounds, padding, gestureRecognizers, horizontalOptions, margin, verticalOptions,
                anchorX, anchorY, backgroundColor, behaviors, flowDirection, height, inputTransparent, isEnabled, isTabStop, isVisible,
                minimumHeight, minimumWidth, opacity, resources, rotation, rotationX, rotationY, scale, scaleX, scaleY, styles, styleSheets,
                tabIndex, translationX, translationY, visual, width, focused, unfocused, style, styleClasses,
                shellBackButtonBehavior, shellBackgroundColor, shellDisabledColor, shellForegroundColor, shellFlyoutBehavior,
                shellNavBarIsVisible, shellPresentationMode, shellSearchHandler, shellTabBarBackgroundColor, shellTabBarDisabledColor,
                shellTabBarForegroundColor, shellTabBarIsVisible, shellTabBarTitleColor, shellTabBarUnselectedColor, shellTitleColor,
                shellTitleView, shellUnselectedColor, shellNavBarHasShadow,
                automationId, classId, effects, menu, styleId, tag, created, key, @ref);

            // The capacity equals the number of Add calls that run afterwards, including the Left
            // entry that LeftAttribAdder adds near the end.
            AttributesBuilder attribBuilder = new AttributesBuilder(attribCount);

            // The Tag and Created keys are cast to the exact AttributeKey type, so that
            // AddIfSome's T matches both the key and the option it is given.
            AddIfSome<object>(attribBuilder, (AttributeKey<object>)Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tag);
            AddIfSome<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>(attribBuilder, (AttributeKey<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>)ViewElement.CreatedAttribKey, created);
            // The Key attribute is stored only when the caller supplies one.
            AddIfSome(attribBuilder, ViewElement.KeyAttribKey, key);
            // @ref is an option, so null means no reference was given and nothing is stored.
            if ((object)@ref != null)
            {
                // A typed ViewRef<BubbleFrameControl> is stored unboxed, as the other builders store it.
                object refValue = @ref.Value;
                // Any value that is not a typed ViewRef<BubbleFrameControl> goes through a plain
                // cast to ViewRef, and that cast throws InvalidCastException if the value is not a
                // ViewRef.
                attribBuilder.Add<ViewRef>(ViewElement.RefAttribKey, refValue is ViewRef<global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl> typedRef ? typedRef.Unbox : (ViewRef)refValue);
            }

            // These identity attributes are stored through the same AddIfSome path, so each
            // omitted one is skipped.
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.AutomationIdAttribKey, automationId);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ClassIdAttribKey, classId);
            // AddArrayIfSome converts the F# list into an array. Some [] still stores an empty
            // array, and it was also counted above.
            AddArrayIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.EffectsAttribKey, effects);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.MenuAttribKey, menu);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.StyleIdAttribKey, styleId);

            // The style and Shell attributes follow. Each one is stored only when Some, in the
            // order the keys appear here.
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.StyleAttribKey, style);
            AddArrayIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.StyleClassAttribKey, styleClasses);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellBackButtonBehaviorAttribKey, shellBackButtonBehavior);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellBackgroundColorAttribKey, shellBackgroundColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellDisabledColorAttribKey, shellDisabledColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellForegroundColorAttribKey, shellForegroundColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellFlyoutBehaviorAttribKey, shellFlyoutBehavior);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellNavBarIsVisibleAttribKey, shellNavBarIsVisible);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellPresentationModeAttribKey, shellPresentationMode);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellSearchHandlerAttribKey, shellSearchHandler);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellTabBarBackgroundColorAttribKey, shellTabBarBackgroundColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellTabBarDisabledColorAttribKey, shellTabBarDisabledColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellTabBarForegroundColorAttribKey, shellTabBarForegroundColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellTabBarIsVisibleAttribKey, shellTabBarIsVisible);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellTabBarTitleColorAttribKey, shellTabBarTitleColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellTabBarUnselectedColorAttribKey, shellTabBarUnselectedColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellTitleColorAttribKey, shellTitleColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellTitleViewAttribKey, shellTitleView);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellUnselectedColorAttribKey, shellUnselectedColor);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ShellNavBarHasShadowAttribKey, shellNavBarHasShadow);

            // Transform, size and visibility attributes come next. height and width go to the
            // HeightRequest and WidthRequest keys.
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.AnchorXAttribKey, anchorX);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.AnchorYAttribKey, anchorY);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.BackgroundColorAttribKey, backgroundColor);
            AddArrayIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.BehaviorsAttribKey, behaviors);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.FlowDirectionAttribKey, flowDirection);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.HeightRequestAttribKey, height);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.InputTransparentAttribKey, inputTransparent);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.IsEnabledAttribKey, isEnabled);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.IsTabStopAttribKey, isTabStop);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.IsVisibleAttribKey, isVisible);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.MinimumHeightRequestAttribKey, minimumHeight);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.MinimumWidthRequestAttribKey, minimumWidth);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.OpacityAttribKey, opacity);
            // The resources key is cast to the array-of-tuples key type so that AddArrayIfSome can
            // infer T as Tuple<string, object>.
            AddArrayIfSome<System.Tuple<string, object>>(attribBuilder, (AttributeKey<System.Tuple<string, object>[]>)Fabulous.XamarinForms.ViewAttributes.ResourcesAttribKey, resources);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.RotationAttribKey, rotation);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.RotationXAttribKey, rotationX);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.RotationYAttribKey, rotationY);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ScaleAttribKey, scale);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ScaleXAttribKey, scaleX);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ScaleYAttribKey, scaleY);
            AddArrayIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.StylesAttribKey, styles);
            AddArrayIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.StyleSheetsAttribKey, styleSheets);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.TabIndexAttribKey, tabIndex);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.TranslationXAttribKey, translationX);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.TranslationYAttribKey, translationY);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.VisualAttribKey, visual);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.WidthRequestAttribKey, width);

            // The F# callback is wrapped in a FocusedHandler and exposed as an
            // EventHandler<FocusEventArgs>, so the stored value has the delegate shape of a focus
            // event. The sender argument is dropped.
            if ((object)focused != null)
            {
                attribBuilder.Add<System.EventHandler<Xamarin.Forms.FocusEventArgs>>(Fabulous.XamarinForms.ViewAttributes.VisualElementFocusedAttribKey, new System.EventHandler<Xamarin.Forms.FocusEventArgs>(new BubbleFrameExtensions.FocusedHandler(focused.Value).Invoke));
            }

            // This mirrors the focused branch above, with its own handler object, for the
            // unfocused callback.
            if ((object)unfocused != null)
            {
                attribBuilder.Add<System.EventHandler<Xamarin.Forms.FocusEventArgs>>(Fabulous.XamarinForms.ViewAttributes.VisualElementUnfocusedAttribKey, new System.EventHandler<Xamarin.Forms.FocusEventArgs>(new BubbleFrameExtensions.UnfocusedHandler(unfocused.Value).Invoke));
            }

            // The layout attributes gesture recognizers, horizontal and vertical options, and
            // margin are added next.
            AddArrayIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.GestureRecognizersAttribKey, gestureRecognizers);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, margin);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions);

            // Container-level attributes follow: cascaded input transparency, clipping and
            // padding.
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.CascadeInputTransparentAttribKey, cascadeInputTransparent);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.IsClippedToBoundsAttribKey, isClippedToBounds);
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, padding);

            // The frame's single child element is stored under ContentAttribKey only when one is
            // supplied.
            AddIfSome(attribBuilder, Fabulous.XamarinForms.ViewAttributes.ContentAttribKey, content);

            // Each invocation of this factory builds a new BubbleFrameControl with none of the
            // attributes applied yet.
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl> createTarget = new BubbleFrameExtensions.TargetFactory();
            // Iterate runs LeftAttribAdder only when the outer option is Some. It stores the inner
            // option, which may itself be None, so an omitted left leaves no entry, and the
            // updater treats that as absent.
            Microsoft.FSharp.Core.OptionModule.Iterate<Microsoft.FSharp.Core.FSharpOption<bool>>(new BubbleFrameExtensions.LeftAttribAdder(attribBuilder), left);
            // This curried updater takes the previous element, the new element and the control,
            // and applies the differences between the two elements to the control.
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl, Microsoft.FSharp.Core.Unit>>> updateTarget = new BubbleFrameExtensions.BubbleFrameUpdater();
            // This is a generic function value. It becomes a concrete function only once
            // Specialize is called below.
            Microsoft.FSharp.Core.FSharpTypeFunc updateAttachedProperties = new BubbleFrameExtensions.TypeSpecializer();
            // Specialize<object> returns an AttachedPropertyUpdater<object>. Its base class is the
            // curried int -> prev -> curr -> object -> unit function, so the cast through object
            // succeeds. The filled builder is passed along with the three function objects.
            return ViewElement.Create<global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl>(createTarget, updateTarget, (Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>>)(object)updateAttachedProperties.Specialize<object>(), attribBuilder);
        }

        /// <summary>
        /// Counts the arguments that are Some. Each one is an FSharpOption reference, and None is
        /// null, so passing only None values returns 0.
        /// </summary>
        private static int CountSome(params object[] options)
        {
            int count = 0;

            // Every element is checked, and the order of the arguments does not affect the total.
            foreach (object option in options)
            {
                if (option != null)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Adds the unwrapped value only for Some. A None argument leaves the builder unchanged and
        /// does not use any of the capacity.
        /// </summary>
        private static void AddIfSome<T>(AttributesBuilder attribBuilder, AttributeKey<T> attribKey, Microsoft.FSharp.Core.FSharpOption<T> option)
        {
            if ((object)option != null)
            {
                attribBuilder.Add<T>(attribKey, option.Value);
            }
        }

        /// <summary>
        /// The keys used here expect T[], so the F# list is copied into an array with
        /// ArrayModule.OfList before it is stored. None stores nothing.
        /// </summary>
        private static void AddArrayIfSome<T>(AttributesBuilder attribBuilder, AttributeKey<T[]> attribKey, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<T>> option)
        {
            if ((object)option != null)
            {
                attribBuilder.Add<T[]>(attribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<T>(option.Value));
            }
        }

        /// <summary>
        /// This closure holds the caller's focus callback so that an instance method with the
        /// EventHandler&lt;FocusEventArgs&gt; signature can call it.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class FocusedHandler
        {
            /// <summary>
            /// This is the F# function captured from the focused argument. It is set once, in the
            /// constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Xamarin.Forms.FocusEventArgs, Microsoft.FSharp.Core.Unit> Callback;

            public FocusedHandler(Microsoft.FSharp.Core.FSharpFunc<Xamarin.Forms.FocusEventArgs, Microsoft.FSharp.Core.Unit> callback)
            {
                this.Callback = callback;
            }

            /// <summary>
            /// The sender is ignored and only the event arguments are forwarded. The Unit result of
            /// the callback is discarded.
            /// </summary>
            internal void Invoke(object _sender, Xamarin.Forms.FocusEventArgs _args)
            {
                Callback.Invoke(_args);
            }
        }

        /// <summary>
        /// This has the same shape as FocusedHandler, but it holds the unfocused callback, which is
        /// wired to the Unfocused key.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class UnfocusedHandler
        {
            /// <summary>
            /// This is the F# function captured from the unfocused argument.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Xamarin.Forms.FocusEventArgs, Microsoft.FSharp.Core.Unit> Callback;

            public UnfocusedHandler(Microsoft.FSharp.Core.FSharpFunc<Xamarin.Forms.FocusEventArgs, Microsoft.FSharp.Core.Unit> callback)
            {
                this.Callback = callback;
            }

            /// <summary>
            /// As with the focused handler, the sender is dropped and only the event arguments
            /// reach the callback.
            /// </summary>
            internal void Invoke(object _sender, Xamarin.Forms.FocusEventArgs _args)
            {
                Callback.Invoke(_args);
            }
        }

        /// <summary>
        /// Function from unit to a new control. It is passed to ViewElement.Create as the way to
        /// create the target.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TargetFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TargetFactory()
            {
            }

            /// <summary>
            /// The unit argument carries no data. Each call returns a separate, newly constructed
            /// control.
            /// </summary>
            public override global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                return new global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl();
            }
        }

        /// <summary>
        /// This captures the builder so that OptionModule.Iterate, which passes only the option's
        /// value, can still add the Left entry to it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LeftAttribAdder : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<bool>, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// This is the builder that CreateBubbleFrame is filling. The adder writes into it
            /// rather than into a copy.
            /// </summary>
            public AttributesBuilder attribBuilder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LeftAttribAdder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// x is the inner option, which can be None when the caller passed Some None. It is
            /// stored as-is.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpOption<bool> x)
            {
                attribBuilder.Add<Microsoft.FSharp.Core.FSharpOption<bool>>((AttributeKey<Microsoft.FSharp.Core.FSharpOption<bool>>)BubbleFrameExtensions.LeftAttribKey, x);
                // Returns null, which is how F# represents unit.
                return null;
            }
        }

        /// <summary>
        /// This two-argument function writes a value to the control's Left property.
        /// BubbleFrameUpdater calls it through InvokeFast, so both arguments are passed in one
        /// call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LeftSetter : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl, Microsoft.FSharp.Core.FSharpOption<bool>, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LeftSetter()
            {
            }

            /// <summary>
            /// Overwrites Left with v each time it runs, including when v is None.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl x, Microsoft.FSharp.Core.FSharpOption<bool> v)
            {
                x.Left = v;
                // Returns null, which is the unit result.
                return null;
            }
        }

        /// <summary>
        /// Brings a control in line with a new element. It applies the shared ContentView
        /// attributes, then compares Left between the previous and new elements and writes to the
        /// control only when Left has to change.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BubbleFrameUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BubbleFrameUpdater()
            {
            }

            /// <summary>
            /// prev is ValueNone when there is no earlier element, and in that case every Left
            /// entry present on source counts as new. target is the control being updated.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement source, global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl target)
            {
                // The shared ContentView attributes are applied before the Left diff, so the Left
                // handling below only deals with the one extra property.
                Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, source, (global::Xamarin.Forms.ContentView)target);
                Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<bool>, Microsoft.FSharp.Core.Unit>> setLeft = new BubbleFrameExtensions.LeftSetter();
                // defaultLeft is None, so the DefaultArg call below always falls back to its
                // second argument, null, which is None for Left.
                Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpOption<bool>> defaultLeft = null;
                Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<bool>> prevLookup;

                // Tag 1 is ValueSome. The previous element's Left entry is read only when there is
                // a previous element.
                if (prev.Tag == 1)
                {
                    prevLookup = prev.Item.TryGetAttributeKeyed<Microsoft.FSharp.Core.FSharpOption<bool>>((AttributeKey<Microsoft.FSharp.Core.FSharpOption<bool>>)BubbleFrameExtensions.LeftAttribKey);
                }
                else
                {
                    // With no previous element, Left is treated as absent before.
                    prevLookup = Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<bool>>.ValueNone;
                }

                Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<bool>> prevLeft = prevLookup;
                // currLeft is ValueNone when the new element was built without a left argument.
                Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<bool>> currLeft = source.TryGetAttributeKeyed<Microsoft.FSharp.Core.FSharpOption<bool>>((AttributeKey<Microsoft.FSharp.Core.FSharpOption<bool>>)BubbleFrameExtensions.LeftAttribKey);

                // Equal values need no write. GenericEqualityIntrinsic compares the options
                // structurally, so Some true equals Some true and None equals None.
                if (prevLeft.Tag == 1 && currLeft.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(prevLeft.Item, currLeft.Item))
                {
                    return null;
                }
                else
                {
                    // Tag 0 is ValueNone, which means the new element has no Left entry.
                    if (currLeft.Tag == 0)
                    {
                        if (prevLeft.Tag == 0)
                        {
                            // Left is absent in both elements, so nothing on the control is
                            // touched.
                            return null;
                        }
                        else
                        {
                            // Left was present before and is now gone, so it is reset to None.
                            // Example: previous Left = Some true and the new element has no Left
                            // entry, so the control's Left becomes None.
                            return Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl, Microsoft.FSharp.Core.FSharpOption<bool>>.InvokeFast<Microsoft.FSharp.Core.Unit>(setLeft, target, Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.FSharp.Core.FSharpOption<bool>>(defaultLeft, (Microsoft.FSharp.Core.FSharpOption<bool>)null));
                        }
                    }
                    else
                    {
                        // Left is new or has changed, so the new inner option is written. Example:
                        // previous Some true and new Some false writes Some false. No previous
                        // element and new Some None writes None.
                        return Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.BubbleFrame.BubbleFrameControl, Microsoft.FSharp.Core.FSharpOption<bool>>.InvokeFast<Microsoft.FSharp.Core.Unit>(setLeft, target, currLeft.Item);
                    }
                }
            }
        }

        /// <summary>
        /// This generic function value yields an attached-property updater for any type T.
        /// Specialize is called only once, with object, in CreateBubbleFrame.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TypeSpecializer : Microsoft.FSharp.Core.FSharpTypeFunc
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TypeSpecializer()
            {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override object Specialize<T>()
            {
                // Each call creates a new updater that holds a reference back to this specializer.
                return (object)new BubbleFrameExtensions.AttachedPropertyUpdater<T>(this);
            }
        }

        /// <summary>
        /// This four-argument function has the curried shape ViewElement.Create expects for
        /// updating attached properties. T is object in its only use.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AttachedPropertyUpdater<T> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, T, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Holds the specializer that created this updater. It is set once, in the constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public BubbleFrameExtensions.TypeSpecializer Specializer;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AttachedPropertyUpdater(BubbleFrameExtensions.TypeSpecializer specializer)
            {
                Specializer = specializer;
            }

            /// <summary>
            /// key, prev and curr are passed on unchanged. Only target needs conversion, because
            /// the downstream call takes an object.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                // Converts target to object. With T = object this is a plain reference, and for a
                // value-type T it would box the value.
                object o = (object)target;

                // All of the attached-property work is done by the ContentView routine, which
                // receives the same key and both elements.
                Fabulous.XamarinForms.ViewBuilders.UpdateContentViewAttachedProperties(key, prev, curr, o);
                // Returns null, which is the unit result of the function.
                return null;
            }
        }
    }
}
