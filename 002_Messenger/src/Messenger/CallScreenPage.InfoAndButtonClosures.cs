/*
 * Function objects that Fabulous calls to build and refresh the Xamarin.Forms controls of the call
 * screen. Factory classes create a blank control. Updater classes receive the previous ViewElement
 * (ValueNone when there is none), the new ViewElement and the live control, and pass all three to
 * the matching ViewBuilders routine. Attached-property classes either forward a child key to a
 * layout routine or do nothing. Dispatcher classes hold the page's dispatch function and send one
 * fixed Message, while the tap-effect group stores two View callbacks as keyed attributes, and
 * TapEffectUpdater later reads them back onto a CustomizableTapEffect.
 */
using System;
using Microsoft.FSharp.Core;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.Effects.CustomizableTapEffect;
using Messenger.Xamarin.Effects;
using Xamarin.Forms;
using View = Xamarin.Forms.View;

namespace Messenger
{
    public static partial class CallScreenPage
    {
        internal sealed partial class AbsoluteLayoutFactory2 : FSharpFunc<Unit, AbsoluteLayout>
        {
            /// <summary>
            /// Returns a fresh, empty AbsoluteLayout on every call; it sets no children or
            /// properties, so everything visible on it comes from a later update pass.
            /// </summary>
            public override AbsoluteLayout Invoke(Unit unitVar)
            {
                return new AbsoluteLayout();
            }
        }

        /// <summary>
        /// Refreshes an existing AbsoluteLayout by handing both element versions and the control to
        /// ViewBuilders.UpdateLayoutOfT with View as the child type, so the children list is
        /// handled as plain Xamarin.Forms views.
        /// </summary>
        [Serializable]
        internal sealed class AbsoluteLayoutUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            internal AbsoluteLayoutUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                ViewBuilders.UpdateLayoutOfT<View>(prev, curr, target);
                // F# represents the unit value as null at runtime, so null is the only result any
                // of these Unit-returning closures gives.
                return null;
            }
        }

        /// <summary>
        /// Forwards the integer key, both element versions and the untyped target to
        /// ViewBuilders.UpdateAbsoluteLayoutAttachedProperties. The target is typed object because
        /// every attached-property closure in this file shares the same five-argument signature.
        /// </summary>
        [Serializable]
        internal sealed class AbsoluteLayoutAttachedPropertiesUpdater2 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal AbsoluteLayoutAttachedPropertiesUpdater2()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Creates a new, empty Label on every call; the header, footer and caption label factories
        /// further down have the same body.
        /// </summary>
        [Serializable]
        internal sealed class LabelFactory2 : FSharpFunc<Unit, Label>
        {
            internal LabelFactory2()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Hands the previous element, the new element and the Label to ViewBuilders.UpdateLabel,
        /// which applies the label settings of the new element to the control.
        /// </summary>
        [Serializable]
        internal sealed class LabelUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Ignores all four arguments and returns unit, so a Label in this position receives no
        /// attached-property updates through this closure.
        /// </summary>
        [Serializable]
        internal sealed class LabelAttachedPropertiesNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal LabelAttachedPropertiesNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Lets a unit-taking callback, such as a tap handler, send Message.Accept through the
        /// page's dispatch function; each call dispatches exactly once.
        /// </summary>
        [Serializable]
        internal sealed class AcceptDispatcher : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Set only in the constructor and never reassigned here; if it were null, Invoke would
            /// throw NullReferenceException.
            /// </summary>
            public FSharpFunc<CallScreenPage.Message, Unit> dispatch;

            internal AcceptDispatcher(FSharpFunc<CallScreenPage.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// The argument is ignored; only the fact that the callback fired matters, and the
            /// result of dispatch is passed straight back.
            /// </summary>
            public override Unit Invoke(Unit _arg4)
            {
                return dispatch.Invoke(CallScreenPage.Message.Accept);
            }
        }

        /// <summary>
        /// Builds the header Label; like the other Label factories it returns a new empty control
        /// each time.
        /// </summary>
        [Serializable]
        internal sealed class HeaderLabelFactory : FSharpFunc<Unit, Label>
        {
            internal HeaderLabelFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Same work as LabelUpdater2: the header label's settings are applied through
        /// ViewBuilders.UpdateLabel.
        /// </summary>
        [Serializable]
        internal sealed class HeaderLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal HeaderLabelUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Does nothing for the header label's attached properties and returns unit.
        /// </summary>
        [Serializable]
        internal sealed class HeaderLabelAttachedPropertiesNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal HeaderLabelAttachedPropertiesNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a new, empty Frame on each call.
        /// </summary>
        [Serializable]
        internal sealed class FrameFactory2 : FSharpFunc<Unit, Frame>
        {
            internal FrameFactory2()
            {
            }

            public override Frame Invoke(Unit unitVar)
            {
                return new Frame();
            }
        }

        /// <summary>
        /// Applies the Frame settings of the new element to the live Frame through
        /// ViewBuilders.UpdateFrame, with prev used for comparison when present.
        /// </summary>
        [Serializable]
        internal sealed class FrameUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit>
        {
            internal FrameUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target)
            {
                ViewBuilders.UpdateFrame(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Ignores every argument, so the Frame gets no attached-property handling from this
        /// closure.
        /// </summary>
        [Serializable]
        internal sealed class FrameAttachedPropertiesNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal FrameAttachedPropertiesNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the footer Label as a new empty control on each call.
        /// </summary>
        [Serializable]
        internal sealed class FooterLabelFactory : FSharpFunc<Unit, Label>
        {
            internal FooterLabelFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Passes the footer label's element versions and control to ViewBuilders.UpdateLabel.
        /// </summary>
        [Serializable]
        internal sealed class FooterLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal FooterLabelUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// No-op attached-property handler for the footer label.
        /// </summary>
        [Serializable]
        internal sealed class FooterLabelAttachedPropertiesNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal FooterLabelAttachedPropertiesNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Holds one colour and, when invoked, paints the first child of an AbsoluteLayout with it;
        /// its View-to-unit shape matches what the two style-attribute adders accept.
        /// </summary>
        [Serializable]
        internal sealed class TappedBackgroundSetter : FSharpFunc<View, Unit>
        {
            public Color tappedColor;

            internal TappedBackgroundSetter(Color tappedColor)
            {
                this.tappedColor = tappedColor;
            }

            /// <summary>
            /// The view must be an AbsoluteLayout with at least one child: the cast throws
            /// InvalidCastException for any other view and Children[0] throws
            /// ArgumentOutOfRangeException on an empty layout. Only the first child changes; the
            /// layout's own background is left alone.
            /// </summary>
            public override Unit Invoke(View x)
            {
                ((AbsoluteLayout)x).Children[0].BackgroundColor = tappedColor;
                return null;
            }
        }

        /// <summary>
        /// Same shape as TappedBackgroundSetter but with its own captured colour, so the two
        /// setters can paint the first child in two different colours.
        /// </summary>
        [Serializable]
        internal sealed class BackgroundColorSetter : FSharpFunc<View, Unit>
        {
            public Color color;

            internal BackgroundColorSetter(Color color)
            {
                this.color = color;
            }

            /// <summary>
            /// Same preconditions as TappedBackgroundSetter: an AbsoluteLayout with at least one
            /// child.
            /// </summary>
            public override Unit Invoke(View x)
            {
                ((AbsoluteLayout)x).Children[0].BackgroundColor = color;
                return null;
            }
        }

        /// <summary>
        /// Captures an AttributesBuilder; given a View callback, it converts it with ToViewAction
        /// and adds the result under ApplyStyleAttribKey, the key TapEffectUpdater later reads to
        /// fill ApplyStyle.
        /// </summary>
        [Serializable]
        internal sealed class ApplyStyleAttributeAdder : FSharpFunc<FSharpFunc<View, Unit>, Unit>
        {
            public AttributesBuilder attribs;

            internal ApplyStyleAttributeAdder(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(FSharpFunc<View, Unit> x)
            {
                attribs.Add<Action<View>>(CustomizableTapEffectViewExtension.ApplyStyleAttribKey, CallScreenPage.ToViewAction(x));
                return null;
            }
        }

        /// <summary>
        /// Counterpart of ApplyStyleAttributeAdder: the converted callback is added under
        /// ResetStyleAttribKey, the key TapEffectUpdater reads to fill ResetStyle.
        /// </summary>
        [Serializable]
        internal sealed class ResetStyleAttributeAdder : FSharpFunc<FSharpFunc<View, Unit>, Unit>
        {
            public AttributesBuilder attribs;

            internal ResetStyleAttributeAdder(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(FSharpFunc<View, Unit> x)
            {
                attribs.Add<Action<View>>(CustomizableTapEffectViewExtension.ResetStyleAttribKey, CallScreenPage.ToViewAction(x));
                return null;
            }
        }

        /// <summary>
        /// Returns a new CustomizableTapEffect with neither style callback set.
        /// </summary>
        [Serializable]
        internal sealed class TapEffectFactory : FSharpFunc<Unit, CustomizableTapEffect>
        {
            internal TapEffectFactory()
            {
            }

            public override CustomizableTapEffect Invoke(Unit unitVar0)
            {
                return new CustomizableTapEffect();
            }
        }

        /// <summary>
        /// Copies the apply and reset callbacks stored on the new element onto a
        /// CustomizableTapEffect, writing a property only when its callback appeared, changed or
        /// disappeared.
        /// </summary>
        [Serializable]
        internal sealed class TapEffectUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, CustomizableTapEffect, Unit>
        {
            internal TapEffectUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source, CustomizableTapEffect target)
            {
                // With no previous element this is ValueNone, so on a first update any callback
                // present on the new element is always assigned.
                FSharpValueOption<Action<View>> previousApply = prevOpt.IsSome
                    ? prevOpt.Item.TryGetAttributeKeyed<Action<View>>(CustomizableTapEffectViewExtension.ApplyStyleAttribKey)
                    : FSharpValueOption<Action<View>>.ValueNone;
                FSharpValueOption<Action<View>> currentApply = source.TryGetAttributeKeyed<Action<View>>(CustomizableTapEffectViewExtension.ApplyStyleAttribKey);
                // Three cases: both present and equal leaves ApplyStyle untouched; current absent
                // clears it only if the previous element had one; otherwise the current callback
                // is assigned. Example: update 1 carries callback A (no previous, so assign),
                // update 2 carries the same A (no write), update 3 has no attribute (ApplyStyle
                // set to null), update 4 also has none (nothing written).
                if (previousApply.IsSome && currentApply.IsSome && Equals(previousApply.Item, currentApply.Item))
                {
                }
                else if (currentApply.IsNone)
                {
                    if (previousApply.IsSome)
                    {
                        target.ApplyStyle = null;
                    }
                }
                else
                {
                    target.ApplyStyle = currentApply.Item;
                }

                // Same three-way rule for ResetStyle; here the early returns take the place of the
                // empty branch above and end the method, so this block must stay after the
                // ApplyStyle block.
                FSharpValueOption<Action<View>> previousReset = prevOpt.IsSome
                    ? prevOpt.Item.TryGetAttributeKeyed<Action<View>>(CustomizableTapEffectViewExtension.ResetStyleAttribKey)
                    : FSharpValueOption<Action<View>>.ValueNone;
                FSharpValueOption<Action<View>> currentReset = source.TryGetAttributeKeyed<Action<View>>(CustomizableTapEffectViewExtension.ResetStyleAttribKey);
                // Equals on two delegates is true when they share the same target and method list,
                // so a freshly created delegate for the same method on the same object still
                // counts as unchanged.
                if (previousReset.IsSome && currentReset.IsSome && Equals(previousReset.Item, currentReset.Item))
                {
                    return null;
                }
                if (currentReset.IsNone)
                {
                    if (previousReset.IsSome)
                    {
                        target.ResetStyle = null;
                    }
                    return null;
                }
                target.ResetStyle = currentReset.Item;
                return null;
            }
        }

        /// <summary>
        /// Returns a new TapGestureRecognizer on each call.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureRecognizerFactory2 : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapGestureRecognizerFactory2()
            {
            }

            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Passes both element versions and the recognizer to
        /// ViewBuilders.UpdateTapGestureRecognizer.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureRecognizerUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapGestureRecognizerUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Gesture recognizers get no attached-property handling from this closure; every call just
        /// returns unit.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureRecognizerAttachedPropertiesNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal TapGestureRecognizerAttachedPropertiesNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a second, independent empty AbsoluteLayout; its body is the same as
        /// AbsoluteLayoutFactory2.
        /// </summary>
        [Serializable]
        internal sealed class OverlayLayoutFactory : FSharpFunc<Unit, AbsoluteLayout>
        {
            internal OverlayLayoutFactory()
            {
            }

            public override AbsoluteLayout Invoke(Unit unitVar)
            {
                return new AbsoluteLayout();
            }
        }

        /// <summary>
        /// Updates the overlay layout and its children list through ViewBuilders.UpdateLayoutOfT
        /// with View children.
        /// </summary>
        [Serializable]
        internal sealed class OverlayLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            internal OverlayLayoutUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                ViewBuilders.UpdateLayoutOfT<View>(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Forwards the child key to ViewBuilders.UpdateAbsoluteLayoutAttachedProperties, the same
        /// routine AbsoluteLayoutAttachedPropertiesUpdater2 uses.
        /// </summary>
        [Serializable]
        internal sealed class OverlayAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal OverlayAttachedPropertiesUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Returns a new, empty Grid on each call.
        /// </summary>
        [Serializable]
        internal sealed class GridFactory : FSharpFunc<Unit, Grid>
        {
            internal GridFactory()
            {
            }

            public override Grid Invoke(Unit unitVar)
            {
                return new Grid();
            }
        }

        /// <summary>
        /// Applies the new element's Grid settings to the live Grid through
        /// ViewBuilders.UpdateGrid.
        /// </summary>
        [Serializable]
        internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            internal GridUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Forwards the key and element versions to ViewBuilders.UpdateGridAttachedProperties, the
        /// Grid routine for attached properties, instead of the AbsoluteLayout one.
        /// </summary>
        [Serializable]
        internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal GridAttachedPropertiesUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as AcceptDispatcher but sends Message.ToggleMicrophone, once per
        /// invocation.
        /// </summary>
        [Serializable]
        internal sealed class ToggleMicrophoneDispatcher : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<CallScreenPage.Message, Unit> dispatch;

            internal ToggleMicrophoneDispatcher(FSharpFunc<CallScreenPage.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// The argument is ignored; every call dispatches the toggle message again, so two
            /// quick calls send two messages.
            /// </summary>
            public override Unit Invoke(Unit _arg5)
            {
                return dispatch.Invoke(CallScreenPage.Message.ToggleMicrophone);
            }
        }

        /// <summary>
        /// Builds the caption Label as a new empty control on each call.
        /// </summary>
        [Serializable]
        internal sealed class CaptionLabelFactory : FSharpFunc<Unit, Label>
        {
            internal CaptionLabelFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Passes the caption label's element versions and control to ViewBuilders.UpdateLabel.
        /// </summary>
        [Serializable]
        internal sealed class CaptionLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal CaptionLabelUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// No-op attached-property handler for the caption label.
        /// </summary>
        [Serializable]
        internal sealed class CaptionLabelAttachedPropertiesNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal CaptionLabelAttachedPropertiesNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the container Frame; like FrameFactory2 it returns a new empty Frame.
        /// </summary>
        [Serializable]
        internal sealed class ContainerFrameFactory : FSharpFunc<Unit, Frame>
        {
            internal ContainerFrameFactory()
            {
            }

            /// <summary>
            /// No settings are applied here, so the Frame's content and appearance depend on the
            /// update pass that follows creation.
            /// </summary>
            public override Frame Invoke(Unit unitVar)
            {
                return new Frame();
            }
        }
    }
}
