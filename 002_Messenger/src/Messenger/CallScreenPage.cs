/*
 * Supplies the function objects Fabulous calls while building and diffing the call screen's view
 * tree. Factories create Xamarin.Forms controls, updaters pass the previous and current
 * ViewElement to the matching ViewBuilders routine, and keyed no-ops stand in for controls that
 * get no attached-property work. Other closures either capture a color and paint the first child
 * of an AbsoluteLayout, or capture an AttributesBuilder and record a wrapped style callback under
 * the tap effect's apply or reset key. UpdateTapEffectStyles later reads those two keys back from
 * the old and new elements and copies changes onto the CustomizableTapEffect. Each Alt class
 * behaves exactly like its counterpart, and null is returned wherever F#'s unit is the result.
 */
using System;
using Fabulous;
using Fabulous.Messenger.Effects;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using View = Xamarin.Forms.View;
using XamarinTapEffect = Messenger.Xamarin.Effects.CustomizableTapEffect;

namespace Messenger
{
    public static partial class CallScreenPage
    {
        /// <summary>
        /// Paints a view through its first child: the received view must be an AbsoluteLayout with
        /// at least one child, or the cast throws InvalidCastException or the Children[0] index
        /// throws. The layout's own background is left untouched.
        /// </summary>
        internal sealed class BackgroundColorApplier : FSharpFunc<View, Unit>
        {
            /// <summary>
            /// Read on every Invoke, so assigning this public field after construction changes the
            /// color that later calls paint.
            /// </summary>
            public Color color;

            internal BackgroundColorApplier(Color color)
            {
                this.color = color;
            }

            public override Unit Invoke(View x)
            {
                ((AbsoluteLayout) x).Children[0].BackgroundColor = color;
                // null is how F# represents unit, the only value this function type returns.
                return null;
            }
        }

        /// <summary>
        /// Takes a View callback and records it in the captured AttributesBuilder under the tap
        /// effect's apply-style key, which is the key UpdateTapEffectStyles later looks up as an
        /// Action&lt;View&gt;.
        /// </summary>
        internal sealed class ApplyStyleAttributeBuilder : FSharpFunc<FSharpFunc<View, Unit>, Unit>
        {
            public AttributesBuilder attribs;

            internal ApplyStyleAttributeBuilder(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(FSharpFunc<View, Unit> x)
            {
                // new Action<View>(v => x.Invoke(v)) is stored, not x itself.
                attribs.Add(Fabulous.Messenger.Effects.CustomizableTapEffect.CustomizableTapEffectViewExtension.ApplyStyleAttribKey, new Action<View>(v => x.Invoke(v)));
                return null;
            }
        }

        /// <summary>
        /// Same as ApplyStyleAttributeBuilder, but writes under the reset-style key. The callback
        /// is wrapped in an Action&lt;View&gt; so the stored value has the type
        /// UpdateTapEffectStyles requests for this key.
        /// </summary>
        internal sealed class ResetStyleAttributeBuilder : FSharpFunc<FSharpFunc<View, Unit>, Unit>
        {
            public AttributesBuilder attribs;

            internal ResetStyleAttributeBuilder(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(FSharpFunc<View, Unit> x)
            {
                attribs.Add(Fabulous.Messenger.Effects.CustomizableTapEffect.CustomizableTapEffectViewExtension.ResetStyleAttribKey, new Action<View>(v => x.Invoke(v)));
                return null;
            }
        }

        /// <summary>
        /// Returns a new tap effect on each call. Its ApplyStyle and ResetStyle are not set here;
        /// CustomizableTapEffectStyleUpdater sets them afterward.
        /// </summary>
        internal sealed class CustomizableTapEffectFactory : FSharpFunc<Unit, XamarinTapEffect>
        {
            internal CustomizableTapEffectFactory()
            {
            }

            public override XamarinTapEffect Invoke(Unit unitVar0)
            {
                return new XamarinTapEffect();
            }
        }

        /// <summary>
        /// Adapts the three-argument curried call Fabulous makes into a direct call of
        /// UpdateTapEffectStyles, passing the optional previous element, the new element and the
        /// live effect through unchanged.
        /// </summary>
        internal sealed class CustomizableTapEffectStyleUpdater
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, XamarinTapEffect, Unit>
        {
            internal CustomizableTapEffectStyleUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source,
                XamarinTapEffect target)
            {
                return UpdateTapEffectStyles(prevOpt, source, target);
            }
        }

        /// <summary>
        /// Builds a bare recognizer. Tap handlers and other settings are applied by
        /// TapGestureRecognizerUpdater, not by this factory.
        /// </summary>
        internal sealed class TapGestureRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapGestureRecognizerFactory()
            {
            }

            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Forwards both elements and the target recognizer to
        /// ViewBuilders.UpdateTapGestureRecognizer and discards nothing but its unit result.
        /// </summary>
        internal sealed class TapGestureRecognizerUpdater
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapGestureRecognizerUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr,
                TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Attached-property hook for tap gesture elements. It ignores the key, both elements and
        /// the target, and changes nothing.
        /// </summary>
        internal sealed class TapGestureKeyedNoOp
            : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal TapGestureKeyedNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the empty layout whose first child the color appliers later repaint. Children
        /// come from AbsoluteLayoutUpdater.
        /// </summary>
        internal sealed class AbsoluteLayoutFactory : FSharpFunc<Unit, AbsoluteLayout>
        {
            internal AbsoluteLayoutFactory()
            {
            }

            public override AbsoluteLayout Invoke(Unit unitVar)
            {
                return new AbsoluteLayout();
            }
        }

        internal sealed class AbsoluteLayoutUpdater
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            internal AbsoluteLayoutUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                // View is given as the element type of the layout's children, which is also the
                // type the color appliers read from Children[0].
                ViewBuilders.UpdateLayoutOfT<View>(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Unlike the keyed no-ops, this one does real work: it passes the key, both elements and
        /// the untyped target to ViewBuilders for the AbsoluteLayout attached properties.
        /// </summary>
        internal sealed class AbsoluteLayoutAttachedPropertiesUpdater
            : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal AbsoluteLayoutAttachedPropertiesUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Ignores its unit argument and sends Message.End through the captured dispatch function.
        /// This lets any event that supplies unit end the call, and it returns whatever dispatch
        /// returns.
        /// </summary>
        internal sealed class EndMessageDispatcher : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;

            internal EndMessageDispatcher(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit _arg3)
            {
                return dispatch.Invoke(Message.End);
            }
        }

        /// <summary>
        /// Produces a blank Label. Text and styling are applied afterward by LabelUpdater.
        /// </summary>
        internal sealed class LabelFactory : FSharpFunc<Unit, Label>
        {
            internal LabelFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        internal sealed class LabelUpdater
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelUpdater()
            {
            }

            /// <summary>
            /// Delegates the whole label diff to ViewBuilders.UpdateLabel. With no previous
            /// element, prev is ValueNone.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Labels get no per-child attached-property updates, so every argument is ignored.
        /// </summary>
        internal sealed class LabelKeyedNoOp
            : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal LabelKeyedNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Produces a blank Frame. Its content and appearance come from FrameUpdater.
        /// </summary>
        internal sealed class FrameFactory : FSharpFunc<Unit, Frame>
        {
            internal FrameFactory()
            {
            }

            public override Frame Invoke(Unit unitVar)
            {
                return new Frame();
            }
        }

        internal sealed class FrameUpdater
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit>
        {
            internal FrameUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target)
            {
                ViewBuilders.UpdateFrame(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Frame counterpart of LabelKeyedNoOp; every argument is ignored.
        /// </summary>
        internal sealed class FrameKeyedNoOp
            : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal FrameKeyedNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Same as LabelFactory, as a separate function type.
        /// </summary>
        internal sealed class LabelFactoryAlt : FSharpFunc<Unit, Label>
        {
            internal LabelFactoryAlt()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Same as LabelUpdater.
        /// </summary>
        internal sealed class LabelUpdaterAlt
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelUpdaterAlt()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class LabelKeyedNoOpAlt
            : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal LabelKeyedNoOpAlt()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Works like BackgroundColorApplier, with the same AbsoluteLayout cast and non-empty
        /// Children requirement. Only the captured color differs.
        /// </summary>
        internal sealed class TappedColorApplier : FSharpFunc<View, Unit>
        {
            public Color tappedColor;

            internal TappedColorApplier(Color tappedColor)
            {
                this.tappedColor = tappedColor;
            }

            public override Unit Invoke(View x)
            {
                ((AbsoluteLayout) x).Children[0].BackgroundColor = tappedColor;
                return null;
            }
        }

        /// <summary>
        /// Same as BackgroundColorApplier.
        /// </summary>
        internal sealed class BackgroundColorApplierAlt : FSharpFunc<View, Unit>
        {
            public Color color;

            internal BackgroundColorApplierAlt(Color color)
            {
                this.color = color;
            }

            public override Unit Invoke(View x)
            {
                ((AbsoluteLayout) x).Children[0].BackgroundColor = color;
                return null;
            }
        }

        /// <summary>
        /// Like ApplyStyleAttributeBuilder, but stores new Action<View>(v => x.Invoke(v)) instead of aayf(x).
        /// </summary>
        internal sealed class ApplyStyleAttributeBuilderAlt : FSharpFunc<FSharpFunc<View, Unit>, Unit>
        {
            public AttributesBuilder attribs;

            internal ApplyStyleAttributeBuilderAlt(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(FSharpFunc<View, Unit> x)
            {
                attribs.Add(Fabulous.Messenger.Effects.CustomizableTapEffect.CustomizableTapEffectViewExtension.ApplyStyleAttribKey, new Action<View>(v => x.Invoke(v)));
                return null;
            }
        }

        /// <summary>
        /// Like ResetStyleAttributeBuilder, but stores new Action<View>(v => x.Invoke(v)) instead of aayf(x).
        /// </summary>
        internal sealed class ResetStyleAttributeBuilderAlt : FSharpFunc<FSharpFunc<View, Unit>, Unit>
        {
            public AttributesBuilder attribs;

            internal ResetStyleAttributeBuilderAlt(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(FSharpFunc<View, Unit> x)
            {
                attribs.Add(Fabulous.Messenger.Effects.CustomizableTapEffect.CustomizableTapEffectViewExtension.ResetStyleAttribKey, new Action<View>(v => x.Invoke(v)));
                return null;
            }
        }

        /// <summary>
        /// Same as CustomizableTapEffectFactory: a new, unstyled effect per call.
        /// </summary>
        internal sealed class CustomizableTapEffectFactoryAlt : FSharpFunc<Unit, XamarinTapEffect>
        {
            internal CustomizableTapEffectFactoryAlt()
            {
            }

            public override XamarinTapEffect Invoke(Unit unitVar0)
            {
                return new XamarinTapEffect();
            }
        }

        /// <summary>
        /// Same as CustomizableTapEffectStyleUpdater; it routes through the shared
        /// UpdateTapEffectStyles.
        /// </summary>
        internal sealed class CustomizableTapEffectStyleUpdaterAlt
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, XamarinTapEffect, Unit>
        {
            internal CustomizableTapEffectStyleUpdaterAlt()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source,
                XamarinTapEffect target)
            {
                return UpdateTapEffectStyles(prevOpt, source, target);
            }
        }

        /// <summary>
        /// Same as TapGestureRecognizerFactory.
        /// </summary>
        internal sealed class TapGestureRecognizerFactoryAlt : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapGestureRecognizerFactoryAlt()
            {
            }

            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Same as TapGestureRecognizerUpdater.
        /// </summary>
        internal sealed class TapGestureRecognizerUpdaterAlt
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapGestureRecognizerUpdaterAlt()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr,
                TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Same as TapGestureKeyedNoOp; every argument is ignored.
        /// </summary>
        internal sealed class TapGestureKeyedNoOpAlt
            : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal TapGestureKeyedNoOpAlt()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        internal sealed partial class AbsoluteLayoutFactory2 : FSharpFunc<Unit, AbsoluteLayout>
        {
            internal AbsoluteLayoutFactory2()
            {
            }
        }

        /// <summary>
        /// Handles the apply-style key and then the reset-style key, each on its own. If both
        /// elements hold equal callbacks, the effect is left alone. If only the previous element
        /// had one, the property is set to null. If neither had one, nothing happens. Otherwise the
        /// current callback is assigned. Example: on a first render with no previous element and
        /// callback A present, ApplyStyle becomes A. A later element that drops the key sets
        /// ApplyStyle to null.
        /// </summary>
        private static Unit UpdateTapEffectStyles(FSharpValueOption<ViewElement> prevOpt, ViewElement source,
            XamarinTapEffect target)
        {
            // value is never set to Some, so the DefaultArg calls below always give null, which
            // clears the property.
            FSharpOption<Action<View>> value = null;
            FSharpValueOption<Action<View>> fSharpValueOption;
            // Tag 1 means ValueSome. Only an existing previous element can supply an old callback;
            // without one the old value is ValueNone.
            if (prevOpt.Tag == 1)
            {
                fSharpValueOption = prevOpt.Item
                    .TryGetAttributeKeyed<Action<View>>(Fabulous.Messenger.Effects.CustomizableTapEffect.CustomizableTapEffectViewExtension
                        .ApplyStyleAttribKey);
            }
            else
            {
                fSharpValueOption = FSharpValueOption<Action<View>>.ValueNone;
            }

            var opt = fSharpValueOption;
            var fSharpValueOption2 = source
                .TryGetAttributeKeyed<Action<View>>(Fabulous.Messenger.Effects.CustomizableTapEffect.CustomizableTapEffectViewExtension
                    .ApplyStyleAttribKey);
            // F# generic equality falls back to the delegates' Equals. Wrappers made by separate
            // builder calls close over separate objects, so they normally compare unequal and the
            // current callback is assigned again. The empty branch falls through to the reset-key
            // pass instead of returning.
            if (opt.Tag == 1 && fSharpValueOption2.Tag == 1 &&
                LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(opt.Item, fSharpValueOption2.Item))
            {
            }
            else if (fSharpValueOption2.Tag == 0)
            {
                if (opt.Tag != 0)
                {
                    target.ApplyStyle = Operators.DefaultArg(value, (Action<View>) null);
                }
            }
            else
            {
                // Either there was no previous callback or it differed from this one, so the new
                // one replaces whatever the effect holds.
                target.ApplyStyle = fSharpValueOption2.Item;
            }

            // value is reset before the reset-key pass, so that pass also clears with null.
            value = null;
            if (prevOpt.Tag == 1)
            {
                fSharpValueOption = prevOpt.Item
                    .TryGetAttributeKeyed<Action<View>>(Fabulous.Messenger.Effects.CustomizableTapEffect.CustomizableTapEffectViewExtension
                        .ResetStyleAttribKey);
            }
            else
            {
                fSharpValueOption = FSharpValueOption<Action<View>>.ValueNone;
            }

            opt = fSharpValueOption;
            fSharpValueOption2 = source
                .TryGetAttributeKeyed<Action<View>>(Fabulous.Messenger.Effects.CustomizableTapEffect.CustomizableTapEffectViewExtension
                    .ResetStyleAttribKey);
            // Same three-way decision for ResetStyle. Here an unchanged callback can return at
            // once because no further keys follow.
            if (opt.Tag == 1 && fSharpValueOption2.Tag == 1 &&
                LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(opt.Item, fSharpValueOption2.Item))
            {
                return null;
            }

            if (fSharpValueOption2.Tag == 0)
            {
                if (opt.Tag != 0)
                {
                    // The reset key was removed since the previous element, so the effect's
                    // ResetStyle is cleared to null.
                    target.ResetStyle = Operators.DefaultArg(value, (Action<View>) null);
                }
            }
            else
            {
                // Assigns the new or changed reset callback to the live effect.
                target.ResetStyle = fSharpValueOption2.Item;
            }

            return null;
        }
    }
}
