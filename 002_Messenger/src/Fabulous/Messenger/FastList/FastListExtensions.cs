/*
 * Turns optional F# arguments into a Fabulous view description of the fast list, and keeps a live
 * FastListView in step with each new description. FastList adds one attribute per given argument,
 * turns F# lists into arrays and F# callbacks into .NET delegates, then passes Create a factory,
 * UpdateFastList and the shared attached-property updater. On each render UpdateFastList first
 * applies the common view attributes. It then compares the list's own attributes in the previous
 * and current descriptions through Update, setting what changed and resetting what was dropped.
 * The Scrolled handler is swapped by unsubscribing the old one and subscribing the new one.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using FastListScrolledEventArgs = Messenger.Xamarin.FastList.FastListScrolledEventArgs;
using FastListScrollState = Messenger.Xamarin.FastList.FastListScrollState;
using FastListView = Messenger.Xamarin.FastList.FastListView;

namespace Fabulous.Messenger.FastList
{
    /// <summary>
    /// The fast list (Messenger.Xamarin.FastList.FastListView) for views: its builder and the
    /// attributes that list items carry (an item's type, so items of one type share native views,
    /// and the value it stands for).
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FastListExtensions
    {
        /// <summary>
        /// Set on list items rather than on the list: items with equal type numbers can share
        /// native views.
        /// </summary>
        public static readonly AttributeKey<int> ItemTypeAttribute = new AttributeKey<int>("FastList_itemType");
        /// <summary>
        /// Also set on items: the value an item stands for, stored as an untyped object.
        /// </summary>
        public static readonly AttributeKey<object> ItemValueAttribute = new AttributeKey<object>("FastList_itemValue");

        /// <summary>
        /// Items are kept as an array of item descriptions, and UpdateFastList compares it by
        /// reference.
        /// </summary>
        public static readonly AttributeKey<ViewElement[]> ItemsAttribKey = new AttributeKey<ViewElement[]>("FastList_Items");
        public static readonly AttributeKey<bool> ReverseLayoutAttribKey = new AttributeKey<bool>("FastList_ReverseLayout");
        public static readonly AttributeKey<Thickness> PaddingAttribKey = new AttributeKey<Thickness>("FastList_Padding");
        public static readonly AttributeKey<double> FixedItemHeightAttribKey = new AttributeKey<double>("FastList_FixedItemHeight");
        /// <summary>
        /// Double option: whether the attribute is present is one question, and whether it holds a
        /// state to restore is another.
        /// </summary>
        public static readonly AttributeKey<FSharpOption<FastListScrollState>> ScrollStateToRestoreAttribKey = new AttributeKey<FSharpOption<FastListScrollState>>("FastList_ScrollStateToRestore");
        /// <summary>
        /// Holds the .NET delegate built in FastList, not the F# function, so the updater can
        /// unsubscribe the same instance later.
        /// </summary>
        public static readonly AttributeKey<EventHandler<FastListScrolledEventArgs>> ScrolledAttribKey = new AttributeKey<EventHandler<FastListScrolledEventArgs>>("FastList_Scrolled");

        /// <summary>
        /// Describes a fast list. Every argument is optional; an omitted one adds no attribute. The
        /// view arguments come in the order of the other builders (view, visual element, shell,
        /// element), the list's own ones last.
        /// </summary>
        public static ViewElement FastList(
            [OptionalArgument] FSharpOption<string> key,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions,
            [OptionalArgument] FSharpOption<Thickness> margin,
            [OptionalArgument] FSharpOption<Thickness> padding,
            [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions,
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
            [OptionalArgument] FSharpOption<Color> backgroundColor,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors,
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
            [OptionalArgument] FSharpOption<FSharpList<Style>> styles,
            [OptionalArgument] FSharpOption<FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>> styleSheets,
            [OptionalArgument] FSharpOption<int> tabIndex,
            [OptionalArgument] FSharpOption<double> translationX,
            [OptionalArgument] FSharpOption<double> translationY,
            [OptionalArgument] FSharpOption<IVisual> visual,
            [OptionalArgument] FSharpOption<double> width,
            [OptionalArgument] FSharpOption<Style> style,
            [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses,
            [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior,
            [OptionalArgument] FSharpOption<Color> shellBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellDisabledColor,
            [OptionalArgument] FSharpOption<Color> shellForegroundColor,
            [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior,
            [OptionalArgument] FSharpOption<bool> shellNavBarIsVisible,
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
            [OptionalArgument] FSharpOption<string> automationId,
            [OptionalArgument] FSharpOption<string> classId,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument] FSharpOption<ViewElement> menu,
            [OptionalArgument] FSharpOption<string> styleId,
            [OptionalArgument] FSharpOption<ViewRef<FastListView>> @ref,
            [OptionalArgument] FSharpOption<object> tag,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused,
            [OptionalArgument] FSharpOption<FSharpFunc<FastListView, Unit>> created,
            [OptionalArgument] FSharpOption<ViewElement[]> items,
            [OptionalArgument] FSharpOption<bool> reverseLayout,
            [OptionalArgument] FSharpOption<FSharpFunc<FastListScrolledEventArgs, Unit>> scrolled,
            [OptionalArgument] FSharpOption<double> fixedItemHeight,
            [OptionalArgument] FSharpOption<FSharpOption<FastListScrollState>> scrollStateToRestore)
        {
            // Collects attributes in call order. An argument that was left out adds no entry at
            // all.
            var a = new AttributesBuilder(0);
            Add(a, ViewElement.KeyAttribKey, key);
            // Option.map converts a given F# list to an array and leaves None as None, so Add
            // skips it.
            Add(a, ViewAttributes.GestureRecognizersAttribKey, OptionModule.Map(FuncConvert.FromFunc<FSharpList<ViewElement>, ViewElement[]>(ArrayModule.OfList), gestureRecognizers));
            Add(a, ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
            Add(a, ViewAttributes.MarginAttribKey, margin);
            // Padding goes under the list's own key, not a shared view key, so UpdateFastList sets
            // target.Padding and resets it to Thickness(0) when it is dropped.
            Add(a, PaddingAttribKey, padding);
            Add(a, ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
            Add(a, ViewAttributes.AnchorXAttribKey, anchorX);
            Add(a, ViewAttributes.AnchorYAttribKey, anchorY);
            Add(a, ViewAttributes.BackgroundColorAttribKey, backgroundColor);
            Add(a, ViewAttributes.BehaviorsAttribKey, OptionModule.Map(FuncConvert.FromFunc<FSharpList<ViewElement>, ViewElement[]>(ArrayModule.OfList), behaviors));
            Add(a, ViewAttributes.FlowDirectionAttribKey, flowDirection);
            Add(a, ViewAttributes.HeightRequestAttribKey, height);
            Add(a, ViewAttributes.InputTransparentAttribKey, inputTransparent);
            Add(a, ViewAttributes.IsEnabledAttribKey, isEnabled);
            Add(a, ViewAttributes.IsTabStopAttribKey, isTabStop);
            Add(a, ViewAttributes.IsVisibleAttribKey, isVisible);
            Add(a, ViewAttributes.MinimumHeightRequestAttribKey, minimumHeight);
            Add(a, ViewAttributes.MinimumWidthRequestAttribKey, minimumWidth);
            Add(a, ViewAttributes.OpacityAttribKey, opacity);
            Add(a, ViewAttributes.ResourcesAttribKey, OptionModule.Map(FuncConvert.FromFunc<FSharpList<Tuple<string, object>>, Tuple<string, object>[]>(ArrayModule.OfList), resources));
            Add(a, ViewAttributes.RotationAttribKey, rotation);
            Add(a, ViewAttributes.RotationXAttribKey, rotationX);
            Add(a, ViewAttributes.RotationYAttribKey, rotationY);
            Add(a, ViewAttributes.ScaleAttribKey, scale);
            Add(a, ViewAttributes.ScaleXAttribKey, scaleX);
            Add(a, ViewAttributes.ScaleYAttribKey, scaleY);
            Add(a, ViewAttributes.StylesAttribKey, OptionModule.Map(FuncConvert.FromFunc<FSharpList<Style>, Style[]>(ArrayModule.OfList), styles));
            Add(a, ViewAttributes.StyleSheetsAttribKey, OptionModule.Map(FuncConvert.FromFunc<FSharpList<Xamarin.Forms.StyleSheets.StyleSheet>, Xamarin.Forms.StyleSheets.StyleSheet[]>(ArrayModule.OfList), styleSheets));
            Add(a, ViewAttributes.TabIndexAttribKey, tabIndex);
            Add(a, ViewAttributes.TranslationXAttribKey, translationX);
            Add(a, ViewAttributes.TranslationYAttribKey, translationY);
            Add(a, ViewAttributes.VisualAttribKey, visual);
            Add(a, ViewAttributes.WidthRequestAttribKey, width);
            Add(a, ViewAttributes.StyleAttribKey, style);
            Add(a, ViewAttributes.StyleClassAttribKey, OptionModule.Map(FuncConvert.FromFunc<FSharpList<string>, string[]>(ArrayModule.OfList), styleClasses));
            Add(a, ViewAttributes.ShellBackButtonBehaviorAttribKey, shellBackButtonBehavior);
            Add(a, ViewAttributes.ShellBackgroundColorAttribKey, shellBackgroundColor);
            Add(a, ViewAttributes.ShellDisabledColorAttribKey, shellDisabledColor);
            Add(a, ViewAttributes.ShellForegroundColorAttribKey, shellForegroundColor);
            Add(a, ViewAttributes.ShellFlyoutBehaviorAttribKey, shellFlyoutBehavior);
            Add(a, ViewAttributes.ShellNavBarIsVisibleAttribKey, shellNavBarIsVisible);
            Add(a, ViewAttributes.ShellSearchHandlerAttribKey, shellSearchHandler);
            Add(a, ViewAttributes.ShellTabBarBackgroundColorAttribKey, shellTabBarBackgroundColor);
            Add(a, ViewAttributes.ShellTabBarDisabledColorAttribKey, shellTabBarDisabledColor);
            Add(a, ViewAttributes.ShellTabBarForegroundColorAttribKey, shellTabBarForegroundColor);
            Add(a, ViewAttributes.ShellTabBarIsVisibleAttribKey, shellTabBarIsVisible);
            Add(a, ViewAttributes.ShellTabBarTitleColorAttribKey, shellTabBarTitleColor);
            Add(a, ViewAttributes.ShellTabBarUnselectedColorAttribKey, shellTabBarUnselectedColor);
            Add(a, ViewAttributes.ShellTitleColorAttribKey, shellTitleColor);
            Add(a, ViewAttributes.ShellTitleViewAttribKey, shellTitleView);
            Add(a, ViewAttributes.ShellUnselectedColorAttribKey, shellUnselectedColor);
            Add(a, ViewAttributes.AutomationIdAttribKey, automationId);
            Add(a, ViewAttributes.ClassIdAttribKey, classId);
            Add(a, ViewAttributes.EffectsAttribKey, OptionModule.Map(FuncConvert.FromFunc<FSharpList<ViewElement>, ViewElement[]>(ArrayModule.OfList), effects));
            Add(a, ViewAttributes.MenuAttribKey, menu);
            Add(a, ViewAttributes.StyleIdAttribKey, styleId);
            // The typed ref is stored in its untyped form (Unbox), the form that RefAttribKey
            // holds.
            if (@ref != null) a.Add(ViewElement.RefAttribKey, @ref.Value.Unbox);
            Add(a, Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tag);
            // The sender is dropped and only the event args reach the F# function. A new delegate
            // is made on every call.
            if (focused != null) { var f = focused.Value; a.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>((_, e) => f.Invoke(e))); }
            if (unfocused != null) { var f = unfocused.Value; a.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>((_, e) => f.Invoke(e))); }
            // The created callback receives an object and casts it to FastListView before calling
            // the F# function.
            if (created != null) { var f = created.Value; a.Add(ViewElement.CreatedAttribKey, FuncConvert.FromAction<object>(target => f.Invoke((FastListView)target))); }
            Add(a, ItemsAttribKey, items);
            Add(a, ReverseLayoutAttribKey, reverseLayout);
            // This delegate instance is what UpdateFastList later removes with -=. A new one is
            // made per description.
            if (scrolled != null) { var f = scrolled.Value; a.Add(ScrolledAttribKey, new EventHandler<FastListScrolledEventArgs>((_, e) => f.Invoke(e))); }
            Add(a, FixedItemHeightAttribKey, fixedItemHeight);
            // Some(None) adds the attribute with no state. UpdateFastList then sets
            // ScrollStateToRestore to None (null). Leaving the argument out adds nothing, and a
            // prior value is reset to null.
            Add(a, ScrollStateToRestoreAttribKey, scrollStateToRestore);
            // Create gets the constructor for new lists, the updater for this list's attributes,
            // and the shared attached-property updater.
            return ViewElement.Create<FastListView>(
                FuncConvert.FromFunc(() => new FastListView()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, FastListView>(UpdateFastList),
                FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(ViewBuilders.UpdateViewAttachedProperties),
                a);
        }

        /// <summary>
        /// An F# None is null in .NET, so an omitted argument adds nothing.
        /// </summary>
        private static void Add<T>(AttributesBuilder attribs, AttributeKey<T> key, FSharpOption<T> value)
        {
            if (value != null) attribs.Add(key, value.Value);
        }

        /// <summary>
        /// Applies the view attributes, then each list setting that changed; a removed setting goes
        /// back to the list's default.
        /// </summary>
        private static void UpdateFastList(FSharpValueOption<ViewElement> prev, ViewElement curr, FastListView target)
        {
            // The common View attributes (size, margin, colours and so on) are applied before the
            // list's own ones.
            ViewBuilders.UpdateView(prev, curr, target);
            // Compared by reference: a new array with equal items still counts as changed and is
            // reassigned, while the same array instance is skipped. If dropped, it goes back to
            // FastListModule.DefaultItems.
            Update(prev, curr, ItemsAttribKey, (p, c) => ReferenceEquals(p, c), v => target.Items = v, () => target.Items = global::Messenger.Xamarin.FastList.FastListModule.DefaultItems);
            Update(prev, curr, ReverseLayoutAttribKey, (p, c) => p == c, v => target.ReverseLayout = v, () => target.ReverseLayout = false);
            // Thickness equality compares the four sides, so an equal padding built anew is not
            // set again.
            Update(prev, curr, PaddingAttribKey, (p, c) => p == c, v => target.Padding = v, () => target.Padding = new Thickness(0));
            // The list keeps this as a value option: a given height becomes ValueSome(v), and a
            // dropped one becomes ValueNone.
            Update(prev, curr, FixedItemHeightAttribKey, (p, c) => p == c, v => target.FixedItemHeight = FSharpValueOption<double>.NewValueSome(v), () => target.FixedItemHeight = FSharpValueOption<double>.ValueNone);
            // Static Equals handles null, so two None states (both null) count as the same and
            // nothing is set.
            Update(prev, curr, ScrollStateToRestoreAttribKey, (p, c) => Equals(p, c), v => target.ScrollStateToRestore = v, () => target.ScrollStateToRestore = null);
            // On a first render prev is ValueNone, so there is no old handler to remove.
            var prevScrolled = prev.IsSome ? prev.Value.TryGetAttributeKeyed(ScrolledAttribKey) : FSharpValueOption<EventHandler<FastListScrolledEventArgs>>.ValueNone;
            var currScrolled = curr.TryGetAttributeKeyed(ScrolledAttribKey);
            // The handler is left alone only when both descriptions hold the identical delegate.
            // Any other case goes through the swap below.
            if (!(prevScrolled.IsSome && currScrolled.IsSome && ViewHelpers.identical(prevScrolled.Value, currScrolled.Value)))
            {
                // The old handler is removed before the new one is added, so two of them are never
                // attached at once. For example, old h1 and new h2 gives -= h1, += h2.
                if (prevScrolled.IsSome) target.Scrolled -= prevScrolled.Value;
                // With no current handler, only the removal runs, and the list ends up with no
                // Scrolled subscriber.
                if (currScrolled.IsSome) target.Scrolled += currScrolled.Value;
            }
        }

        /// <summary>
        /// Shared diff for one attribute. A present value is set when it is new or differs by
        /// `same`; a value present before but absent now calls reset; absent in both does nothing.
        /// On a first render every present value is set.
        /// </summary>
        private static void Update<T>(FSharpValueOption<ViewElement> prev, ViewElement curr, AttributeKey<T> key, Func<T, T, bool> same, Action<T> set, Action reset)
        {
            var p = prev.IsSome ? prev.Value.TryGetAttributeKeyed(key) : FSharpValueOption<T>.ValueNone;
            var c = curr.TryGetAttributeKeyed(key);
            if (c.IsSome)
            {
                // If p is missing (first render or newly added), set runs without calling same.
                if (!(p.IsSome && same(p.Value, c.Value))) set(c.Value);
            }
            else if (p.IsSome)
            {
                // Only runs when the attribute was present in prev and is gone from curr.
                reset();
            }
        }
    }
}
