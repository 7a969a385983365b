/*
 * Builds Fabulous virtual view elements for the chat page's tappable icons and its looping Lottie
 * mascot. Each builder fills an AttributesBuilder with keyed values and passes it to Create.
 * Create turns C# delegates into the curried F# functions that ViewElement.Create expects. Child
 * elements are nested through Content or Children attributes. When focus is requested,
 * FocusEffects adds one BecomeFirstResponderEffectRouter effect, and ContentView elements get a
 * created hook that lets them become first responder on iOS. The mascot's updater compares each
 * Lottie attribute with the previous element's, so values that have not changed are not set on the
 * native view again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Messenger.Shared;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FontSizeValue = Fabulous.XamarinForms.InputTypes.FontSize.Value;
using iOSVisualElement = Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement;
using LottieKeys = Fabulous.Messenger.Lottie.LottieExtensions;
using AttachedUpdater = Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Microsoft.FSharp.Core.FSharpFunc<Fabulous.ViewElement, Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>>;

namespace Messenger.ChatPage
{
    using Xamarin.LottieView;
    using Xamarin.Effects;
    using Platform;

    [RequireQualifiedAccess]
    public static partial class Views
    {
        /// <summary>
        /// An expression-bodied property, so it is read again on each access; the round icon uses
        /// it for zero margin and padding.
        /// </summary>
        public static Thickness zeroThickness => global::App.Layout.VoicePanelResources.ZeroThickness;

        // The focus effects' attached-property updaters: the effects carry no attached properties.
        internal sealed class IconFocusUpdater<T1, T2, T3, T4> : OptimizedClosures.FSharpFunc<T1, T2, T3, T4, Unit> { public override Unit Invoke(T1 a, T2 b, T3 c, T4 d) => null; }
        internal sealed class IconNoExpandFocusUpdater<T1, T2, T3, T4> : OptimizedClosures.FSharpFunc<T1, T2, T3, T4, Unit> { public override Unit Invoke(T1 a, T2 b, T3 c, T4 d) => null; }
        internal sealed class RoundIconFocusUpdater<T1, T2, T3, T4> : OptimizedClosures.FSharpFunc<T1, T2, T3, T4, Unit> { public override Unit Invoke(T1 a, T2 b, T3 c, T4 d) => null; }

        /// <summary>
        /// Returns a new updater on each call; callers fix the type parameters to match
        /// AttachedUpdater so the result can be passed to FocusEffects.
        /// </summary>
        internal static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, Unit>>>> CreateIconFocusUpdater<T1, T2, T3, T4>()
        {
            return new IconFocusUpdater<T1, T2, T3, T4>();
        }

        /// <summary>
        /// Builds a font-glyph icon: i_0 is the label text and i_1 its font family, centred inside
        /// a tappable ContentView that expands into spare space. In F# option interop None is null,
        /// so the ref attribute is added only when a reference is given.
        /// </summary>
        public static ViewElement icon(bool focus, Thickness padding, string i_0, string i_1, FSharpFunc<Unit, Unit> fn, FSharpOption<ViewRef<ContentView>> reference)
        {
            var conf = Config.Current;
            // Glyph size scales with the configured font size relative to 12: FontSize 18 gives
            // factor 1.5 and a 36-unit glyph, while FontSize 12 gives 24.
            var factor = conf.FontSize / 12.0;
            var iconSize = 24.0 * factor;

            // Capacity 6 matches the six Adds below.
            var labelAttribs = new AttributesBuilder(6);
            labelAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            labelAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, i_1);
            labelAttribs.Add(ViewAttributes.FontSizeAttribKey, FontSizeValue.NewSize(iconSize));
            labelAttribs.Add(ViewAttributes.TextAttribKey, i_0);
            labelAttribs.Add(ViewAttributes.TextColorAttribKey, Color.Black);
            var label = Create<Label>(
                () => new Label(),
                (prev, curr, target) => ViewBuilders.UpdateLabel(prev, curr, target),
                NoAttachedUpdate(),
                labelAttribs);

            // One extra slot is reserved for the optional ref attribute, giving 7 when a reference
            // is passed.
            var viewAttribs = new AttributesBuilder(reference == null ? 6 : 7);
            if (reference != null)
            {
                viewAttribs.Add(ViewElement.RefAttribKey, reference.Value.Unbox);
            }
            // The created hook casts its target to ContentView, which this element is.
            viewAttribs.Add(ViewElement.CreatedAttribKey, AllowFirstResponder());
            viewAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { TapGesture(fn) });
            viewAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.CenterAndExpand);
            viewAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.CenterAndExpand);
            viewAttribs.Add(ViewAttributes.PaddingAttribKey, padding);
            viewAttribs.Add(ViewAttributes.ContentAttribKey, label);

            ViewElement element =
                Create<ContentView>(
                    () => new ContentView(),
                    (prev, curr, target) => ViewBuilders.UpdateContentView(prev, curr, target),
                    NoAttachedUpdate(),
                    viewAttribs);
            // Effects are attached after creation; with focus false, FocusEffects yields nothing
            // and the attribute holds an empty array.
            return element.WithAttribute(
                ViewAttributes.EffectsAttribKey,
                FocusEffects(focus, CreateIconFocusUpdater<int, FSharpValueOption<ViewElement>, ViewElement, object>()).ToArray());
        }

        internal static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, Unit>>>> CreateIconNoExpandFocusUpdater<T1, T2, T3, T4>()
        {
            return new IconNoExpandFocusUpdater<T1, T2, T3, T4>();
        }

        /// <summary>
        /// Builds a start-aligned circular icon: a Frame sized to 48 times the font factor and
        /// rounded by half its size, holding a label drawn in color. Unlike icon, the tap gesture
        /// and the optional ref sit on the Label, not on the container.
        /// </summary>
        public static ViewElement iconNoExpand(bool focus, Thickness padding, Thickness margin, string i_0, string i_1, Color color, FSharpFunc<Unit, Unit> fn, FSharpOption<ViewRef<Label>> reference)
        {
            var conf = Config.Current;
            var factor = conf.FontSize / 12.0;

            // With FontSize 12 the frame is 48 by 48, the glyph is 24 and the corner radius is 24,
            // so the frame draws as a circle; FontSize 24 doubles all three.
            var iconSize = 48.0 * factor;

            // Eleven label attributes, plus one slot for the ref when it is given.
            var labelAttribs = new AttributesBuilder(reference == null ? 11 : 12);
            if (reference != null)
            {
                labelAttribs.Add(ViewElement.RefAttribKey, reference.Value.Unbox);
            }
            labelAttribs.Add(ViewAttributes.OpacityAttribKey, 1.0);
            labelAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { TapGesture(fn) });
            labelAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Fill);
            labelAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Fill);
            labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, i_1);
            labelAttribs.Add(ViewAttributes.FontSizeAttribKey, FontSizeValue.NewSize(iconSize / 2));
            labelAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
            labelAttribs.Add(ViewAttributes.PaddingAttribKey, padding);
            labelAttribs.Add(ViewAttributes.TextAttribKey, i_0);
            labelAttribs.Add(ViewAttributes.TextColorAttribKey, color);
            labelAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
            var label = Create<Label>(
                () => new Label(),
                (prev, curr, target) => ViewBuilders.UpdateLabel(prev, curr, target),
                NoAttachedUpdate(),
                labelAttribs);

            var frameAttribs = new AttributesBuilder(11);
            frameAttribs.Add(ViewAttributes.BackgroundColorAttribKey, Color.Transparent);
            frameAttribs.Add(ViewAttributes.HeightRequestAttribKey, iconSize);
            frameAttribs.Add(ViewAttributes.OpacityAttribKey, 1.0);
            frameAttribs.Add(ViewAttributes.WidthRequestAttribKey, iconSize);
            frameAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
            frameAttribs.Add(ViewAttributes.MarginAttribKey, margin);
            frameAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            // padding is applied both here and on the inner label, so the glyph is inset by both
            // amounts.
            frameAttribs.Add(ViewAttributes.PaddingAttribKey, padding);
            frameAttribs.Add(ViewAttributes.ContentAttribKey, label);
            frameAttribs.Add(ViewAttributes.FrameCornerRadiusAttribKey, iconSize / 2);
            frameAttribs.Add(ViewAttributes.HasShadowAttribKey, false);

            ViewElement element =
                Create<Frame>(
                    () => new Frame(),
                    (prev, curr, target) => ViewBuilders.UpdateFrame(prev, curr, target),
                    NoAttachedUpdate(),
                    frameAttribs);
            return element.WithAttribute(
                ViewAttributes.EffectsAttribKey,
                FocusEffects(focus, CreateIconNoExpandFocusUpdater<int, FSharpValueOption<ViewElement>, ViewElement, object>()).ToArray());
        }

        /// <summary>
        /// Wraps a single tap gesture in an F# list; the unit argument is ignored.
        /// </summary>
        internal static FSharpList<ViewElement> CreateEnabledTapGestures(FSharpFunc<Unit, Unit> fn, Unit unitVar)
        {
            FSharpList<ViewElement> gestures = FSharpList<ViewElement>.Cons(TapGesture(fn), FSharpList<ViewElement>.Empty);
            return gestures;
        }

        internal static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, Unit>>>> CreateRoundIconFocusUpdater<T1, T2, T3, T4>()
        {
            return new RoundIconFocusUpdater<T1, T2, T3, T4>();
        }

        /// <summary>
        /// Builds a 48-unit circle with a centred glyph, layered in a Grid; its size does not
        /// follow the configured font size. When enabled is false, the circle turns disabled gray
        /// and the glyph takes the disabled icon colour. The grid also becomes input-transparent
        /// and carries no tap gesture, so fn cannot fire.
        /// </summary>
        internal static ViewElement roundIcon(bool focus, String i_0, String i_1, FSharpFunc<Unit, Unit> fn, bool enabled, Color color)
        {
            var col = enabled ?
                color :
                Colors.disabled_gray;

            var boxAttribs = new AttributesBuilder(6);
            boxAttribs.Add(ViewAttributes.BackgroundColorAttribKey, col);
            boxAttribs.Add(ViewAttributes.HeightRequestAttribKey, 48.0);
            boxAttribs.Add(ViewAttributes.WidthRequestAttribKey, 48.0);
            boxAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            boxAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            // A corner radius of half the 48-unit side turns the box into a circle.
            boxAttribs.Add(ViewAttributes.BoxViewCornerRadiusAttribKey, new CornerRadius(48.0 / 2.0));
            var circle = Create<BoxView>(
                () => new BoxView(),
                (prev, curr, target) => ViewBuilders.UpdateBoxView(prev, curr, target),
                NoAttachedUpdate(),
                boxAttribs);

            var labelAttribs = new AttributesBuilder(6);
            labelAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            labelAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, i_1);
            labelAttribs.Add(ViewAttributes.FontSizeAttribKey, FontSizeValue.NewSize(48.0 / 2.0));
            labelAttribs.Add(ViewAttributes.TextAttribKey, i_0);
            labelAttribs.Add(ViewAttributes.TextColorAttribKey, enabled ? Color.Black : Colors.disabled_icon_color);
            var label = Create<Label>(
                () => new Label(),
                (prev, curr, target) => ViewBuilders.UpdateLabel(prev, curr, target),
                NoAttachedUpdate(),
                labelAttribs);

            var contentAttribs = new AttributesBuilder(5);
            // Sets the iOS first-responder flag on the inner ContentView; the hook's cast requires
            // a ContentView.
            contentAttribs.Add(ViewElement.CreatedAttribKey, AllowFirstResponder());
            contentAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            contentAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            contentAttribs.Add(ViewAttributes.PaddingAttribKey, zeroThickness);
            contentAttribs.Add(ViewAttributes.ContentAttribKey, label);
            var content = Create<ContentView>(
                () => new ContentView(),
                (prev, curr, target) => ViewBuilders.UpdateContentView(prev, curr, target),
                NoAttachedUpdate(),
                contentAttribs);

            // Order matters: the Grid stacks later children above earlier ones, so the label has
            // to come after the circle to stay visible.
            var gridChildren = FSharpList<ViewElement>.Cons(circle, FSharpList<ViewElement>.Cons(content, FSharpList<ViewElement>.Empty));

            // Focus effects go on the grid, the outermost element, rather than on the inner
            // ContentView.
            var focusableForm = FocusEffects(focus, CreateRoundIconFocusUpdater<int, FSharpValueOption<ViewElement>, ViewElement, object>()).ToArray();

            FSharpList<ViewElement> circleViewEffects = enabled ?
                CreateEnabledTapGestures(fn, null) :
                FSharpList<ViewElement>.Empty;

            var gridAttribs = new AttributesBuilder(6);
            gridAttribs.Add(ViewAttributes.EffectsAttribKey, focusableForm);
            gridAttribs.Add(ViewAttributes.InputTransparentAttribKey, !enabled);
            gridAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, circleViewEffects.ToArray());
            gridAttribs.Add(ViewAttributes.MarginAttribKey, zeroThickness);
            gridAttribs.Add(ViewAttributes.PaddingAttribKey, zeroThickness);
            gridAttribs.Add(ViewAttributes.ChildrenAttribKey, gridChildren.ToArray());

            // Only this Grid gets the library's grid attached-property updater; every other
            // element here uses a no-op.
            return Create<Grid>(
                () => new Grid(),
                (prev, curr, target) => ViewBuilders.UpdateGrid(prev, curr, target),
                FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(
                    (key, prev, curr, target) => ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target)),
                gridAttribs);
        }

        /// <summary>
        /// An attached-property updater for the mascot that ignores all its arguments.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TTarget, Unit>>>> CreateMascotAttributeUpdater<TTarget>()
        {
            return FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, TTarget>((key, prev, curr, target) => { });
        }

        /// <summary>
        /// Builds a Lottie view that plays the given JSON and loops forever; the caller's ref gives
        /// access to the native view. Height and width both take the width of the
        /// landscape-independent screen size, so the view is square.
        /// </summary>
        public static ViewElement animatedMascot(string json, ViewRef<LottieAnimationView> @ref) {
            var mascotSize = DeviceModule.getLandscapeIndependentScreenSize();
            var attribs = new AttributesBuilder(8);
            attribs.Add(ViewElement.RefAttribKey, @ref.Unbox);
            attribs.Add(ViewAttributes.HeightRequestAttribKey, mascotSize.Width);
            attribs.Add(ViewAttributes.WidthRequestAttribKey, mascotSize.Width);
            attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            attribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            attribs.Add(LottieKeys.LottieViewSourceKey, LottieViewSource.NewJson(json));
            attribs.Add(LottieKeys.LottieViewRepeatKey, LottieViewRepeat.Infinite);
            // StopAnimation false is set explicitly, so a later element carrying true differs from
            // it and the diff pushes that change to the view.
            attribs.Add(LottieKeys.StopAnimationKey, false);
            return ViewElement.Create<LottieAnimationView>(
                FuncConvert.FromFunc<Unit, LottieAnimationView>(unitVar => new LottieAnimationView()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, LottieAnimationView>(UpdateLottieView),
                CreateMascotAttributeUpdater<object>(),
                attribs);
        }

        /// <summary>
        /// Applies the common View attributes first, then each Lottie attribute in turn;
        /// animatedMascot never sets AnimationScale, so that property stays untouched unless a
        /// source element carries it.
        /// </summary>
        private static void UpdateLottieView(FSharpValueOption<ViewElement> prev, ViewElement source, LottieAnimationView target)
        {
            ViewBuilders.UpdateView(prev, source, target);
            UpdateLottieAttribute(prev, source, target, LottieKeys.LottieViewSourceKey, LottieViewModule.LottieViewSourceProperty);
            UpdateLottieAttribute(prev, source, target, LottieKeys.LottieViewRepeatKey, LottieViewModule.LottieViewRepeatProperty);
            UpdateLottieAttribute(prev, source, target, LottieKeys.StopAnimationKey, LottieViewModule.StopAnimationProperty);
            UpdateLottieAttribute(prev, source, target, LottieKeys.AnimationScaleKey, LottieViewModule.AnimationScaleProperty);
        }

        private static void UpdateLottieAttribute<T>(FSharpValueOption<ViewElement> prev, ViewElement source, BindableObject target, AttributeKey<T> key, BindableProperty property)
        {
            // With no previous element, prevValue is ValueNone, so any current value is written on
            // the first update.
            var prevValue = prev.IsSome ? prev.Item.TryGetAttributeKeyed(key) : FSharpValueOption<T>.ValueNone;
            var currValue = source.TryGetAttributeKeyed(key);
            // Values are compared with object.Equals; an unchanged value is skipped so the native
            // property is not set again.
            if (prevValue.IsSome && currValue.IsSome && Equals(prevValue.Item, currValue.Item))
            {
                return;
            }
            if (currValue.IsSome)
            {
                target.SetValue(property, currValue.Item);
            }
            else if (prevValue.IsSome)
            {
                // An attribute that was present before but is gone now resets the property to
                // default(T), for example false for StopAnimation; an attribute absent from both
                // elements leaves the property alone.
                target.SetValue(property, default(T));
            }
        }

        /// <summary>
        /// The command attribute takes fn directly, and the recognizer runs it on tap.
        /// </summary>
        private static ViewElement TapGesture(FSharpFunc<Unit, Unit> fn)
        {
            var attribs = new AttributesBuilder(1);
            attribs.Add(ViewAttributes.CommandAttribKey, fn);
            return Create<TapGestureRecognizer>(
                () => new TapGestureRecognizer(),
                (prev, curr, target) => ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target),
                NoAttachedUpdate(),
                attribs);
        }

        /// <summary>
        /// A lazy iterator that yields zero or one effect; callers turn it into an array with
        /// ToArray. The router has an empty update and no attributes, and it uses the attached
        /// updater passed in by the caller.
        /// </summary>
        private static IEnumerable<ViewElement> FocusEffects(bool focus, AttachedUpdater updateAttached)
        {
            if (focus)
            {
                yield return Create<BecomeFirstResponderEffectRouter>(
                    () => new BecomeFirstResponderEffectRouter(),
                    (prevOpt, source, target) => { },
                    updateAttached,
                    new AttributesBuilder(0));
            }
        }

        private static FSharpFunc<object, Unit> AllowFirstResponder()
        {
            // Valid only for ContentView targets; any other type fails the cast.
            return FuncConvert.FromAction<object>(target => iOSVisualElement.SetCanBecomeFirstResponder((ContentView)target, true));
        }

        /// <summary>
        /// Returns a new updater on each call that ignores key, previous, current and target.
        /// </summary>
        private static AttachedUpdater NoAttachedUpdate()
        {
            return FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>((key, prev, curr, target) => { });
        }

        /// <summary>
        /// Adapts C# delegates to F# functions: the create thunk ignores its unit argument, and
        /// FuncConvert.FromAction turns the three-argument update into a curried function.
        /// </summary>
        private static ViewElement Create<T>(Func<T> create, Action<FSharpValueOption<ViewElement>, ViewElement, T> update, AttachedUpdater updateAttached, AttributesBuilder attribs)
        {
            return ViewElement.Create<T>(
                FuncConvert.FromFunc<Unit, T>(unitVar => create()),
                FuncConvert.FromAction(update),
                updateAttached,
                attribs);
        }
    }
}
