/*
 * Lets the Fabulous view layer attach a CustomizableTapEffect to an element and give it two style
 * callbacks, one to apply a style and one to reset it. ViewActionConverter turns F# functions from
 * View to unit into Action<View> delegates. The two adder closures store those delegates in an
 * AttributesBuilder under the shared StyleAttributeKeys keys. CustomizableTapEffectFactory makes
 * the effect. CustomizableTapEffectUpdater then compares the callbacks on the previous and current
 * elements and writes changed ones onto the effect through the setter closures.
 * EffectPropertiesUpdater forwards attached-property updates for any target type.
 */
using System;
using App.Layout;
using Fabulous;
using Microsoft.FSharp.Core;
using ViewElement = Fabulous.ViewElement;
using View = Xamarin.Forms.View;
using TapEffect = Messenger.Xamarin.Effects.CustomizableTapEffect;
namespace Fabulous.Messenger.Effects.CustomizableTapEffect
{
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class CustomizableTapEffectViewExtension
    {
        /// <summary>
        /// Returns the shared StyleAttributeKeys field, so the adders and the updater read and
        /// write the same key instance.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static AttributeKey<Action<View>> ApplyStyleAttribKey
        {
            get
            {
                return StyleAttributeKeys.ApplyStyleKey;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static AttributeKey<Action<View>> ResetStyleAttribKey
        {
            get
            {
                return StyleAttributeKeys.ResetStyleKey;
            }
        }

        /// <summary>
        /// Holds an F# function so its Invoke method can back an Action&lt;View&gt; delegate.
        /// Calling the delegate runs the function on the given view and drops its unit result.
        /// </summary>
        [Serializable]
        internal sealed class ViewActionAdapter
        {
            public FSharpFunc<View, Unit> x;

            public ViewActionAdapter(FSharpFunc<View, Unit> x)
            {
                this.x = x;
            }

            internal void Invoke(View delegateArg0)
            {
                x.Invoke(delegateArg0);
            }
        }

        [Serializable]
        internal sealed class ViewActionConverter : FSharpFunc<FSharpFunc<View, Unit>, Action<View>>
        {
            internal ViewActionConverter()
            {
            }

            /// <summary>
            /// A new adapter and a new delegate are made on every call, so converting the same F#
            /// function twice gives two separate delegate instances.
            /// </summary>
            public override Action<View> Invoke(FSharpFunc<View, Unit> x)
            {
                return new Action<View>(new ViewActionAdapter(x).Invoke);
            }
        }

        [Serializable]
        internal sealed class ApplyStyleAttributeAdder : FSharpFunc<FSharpFunc<View, Unit>, Unit>
        {
            public AttributesBuilder attribs;
            public FSharpFunc<FSharpFunc<View, Unit>, Action<View>> act;

            internal ApplyStyleAttributeAdder(AttributesBuilder attribs, FSharpFunc<FSharpFunc<View, Unit>, Action<View>> act)
            {
                this.attribs = attribs;
                this.act = act;
            }

            /// <summary>
            /// Converts the F# function through act and adds the resulting delegate under
            /// ApplyStyleAttribKey. Returning null is how unit is represented.
            /// </summary>
            public override Unit Invoke(FSharpFunc<View, Unit> x)
            {
                attribs.Add<Action<View>>(ApplyStyleAttribKey, act.Invoke(x));
                return null;
            }
        }

        [Serializable]
        internal sealed class ResetStyleAttributeAdder : FSharpFunc<FSharpFunc<View, Unit>, Unit>
        {
            public AttributesBuilder attribs;
            public FSharpFunc<FSharpFunc<View, Unit>, Action<View>> act;

            internal ResetStyleAttributeAdder(AttributesBuilder attribs, FSharpFunc<FSharpFunc<View, Unit>, Action<View>> act)
            {
                this.attribs = attribs;
                this.act = act;
            }

            public override Unit Invoke(FSharpFunc<View, Unit> x)
            {
                // Same as the apply adder, but it stores under ResetStyleAttribKey, so the updater
                // handles the two callbacks independently.
                attribs.Add<Action<View>>(ResetStyleAttribKey, act.Invoke(x));
                return null;
            }
        }

        [Serializable]
        internal sealed class CustomizableTapEffectFactory : FSharpFunc<Unit, TapEffect>
        {
            internal CustomizableTapEffectFactory()
            {
            }

            /// <summary>
            /// Each call returns a new effect instance. Nothing is set on it here; the updater
            /// writes its callbacks.
            /// </summary>
            public override TapEffect Invoke(Unit unitVar0)
            {
                return new TapEffect();
            }
        }

        [Serializable]
        internal sealed class ApplyStyleSetter : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TapEffect, Action<View>, Unit>
        {
            internal ApplyStyleSetter()
            {
            }

            public override Unit Invoke(TapEffect target, Action<View> v)
            {
                target.ApplyStyle = v;
                return null;
            }
        }

        [Serializable]
        internal sealed class ResetStyleSetter : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TapEffect, Action<View>, Unit>
        {
            internal ResetStyleSetter()
            {
            }

            public override Unit Invoke(TapEffect target, Action<View> v)
            {
                target.ResetStyle = v;
                return null;
            }
        }

        [Serializable]
        internal sealed class CustomizableTapEffectUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapEffect, Unit>
        {
            internal CustomizableTapEffectUpdater()
            {
            }

            /// <summary>
            /// prevOpt is ValueNone when there is no previous element. In that case every previous
            /// value below is ValueNone, and only callbacks present on source get written.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source, TapEffect target)
            {
                FSharpFunc<TapEffect, FSharpFunc<Action<View>, Unit>> applySetter = new ApplyStyleSetter();
                FSharpValueOption<Action<View>> previousApply = ((prevOpt.Tag == 1) ? prevOpt.Item.TryGetAttributeKeyed<Action<View>>(ApplyStyleAttribKey) : FSharpValueOption<Action<View>>.ValueNone);
                FSharpValueOption<Action<View>> currentApply = source.TryGetAttributeKeyed<Action<View>>(ApplyStyleAttribKey);
                // The write is skipped only when both elements carry an apply callback and F#
                // generic equality finds the two equal. For example, previous present and current
                // absent gives false, so the code reaches the branch that writes null to
                // ApplyStyle. Both absent writes nothing.
                bool applyUnchanged = previousApply.Tag == 1 && currentApply.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Action<View>>(previousApply.Item, currentApply.Item);
                if (!applyUnchanged)
                {
                    if (currentApply.Tag == 1)
                    {
                        FSharpFunc<TapEffect, Action<View>>.InvokeFast<Unit>(applySetter, target, currentApply.Item);
                    }
                    else if (previousApply.Tag == 1)
                    {
                        // Without this null write, the effect would keep the old delegate set on
                        // it.
                        FSharpFunc<TapEffect, Action<View>>.InvokeFast<Unit>(applySetter, target, null);
                    }
                }

                // The reset callback follows the same rules, but each outcome returns directly
                // because this is the last step.
                FSharpFunc<TapEffect, FSharpFunc<Action<View>, Unit>> resetSetter = new ResetStyleSetter();
                FSharpValueOption<Action<View>> previousReset = ((prevOpt.Tag == 1) ? prevOpt.Item.TryGetAttributeKeyed<Action<View>>(ResetStyleAttribKey) : FSharpValueOption<Action<View>>.ValueNone);
                FSharpValueOption<Action<View>> currentReset = source.TryGetAttributeKeyed<Action<View>>(ResetStyleAttribKey);
                if (previousReset.Tag == 1 && currentReset.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Action<View>>(previousReset.Item, currentReset.Item))
                {
                    return null;
                }

                // Tag 0 is ValueNone. With no current reset callback, null is written only if a
                // previous one existed.
                if (currentReset.Tag == 0)
                {
                    if (previousReset.Tag == 0)
                    {
                        return null;
                    }

                    return FSharpFunc<TapEffect, Action<View>>.InvokeFast<Unit>(resetSetter, target, null);
                }

                // Reached when a current reset callback exists and either was absent before or
                // differs from the previous one.
                return FSharpFunc<TapEffect, Action<View>>.InvokeFast<Unit>(resetSetter, target, currentReset.Item);
            }
        }

        [Serializable]
        internal sealed class EffectPropertiesSpecializer : FSharpTypeFunc
        {
            internal EffectPropertiesSpecializer()
            {
            }

            /// <summary>
            /// Returns a new updater for each requested target type. The updater keeps a reference
            /// back to this specializer.
            /// </summary>
            public override object Specialize<TTarget>()
            {
                return new EffectPropertiesUpdater<TTarget>(this);
            }
        }

        [Serializable]
        internal sealed class EffectPropertiesUpdater<TTarget> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
        {
            public EffectPropertiesSpecializer specializer;

            internal EffectPropertiesUpdater(EffectPropertiesSpecializer specializer)
            {
                this.specializer = specializer;
            }

            /// <summary>
            /// Casts the target to object and passes the key, the previous element and the current
            /// element to ViewBuilders.UpdateEffectAttachedProperties, so the same update runs
            /// whatever TTarget is.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateEffectAttachedProperties(key, prev, curr, (object)target);
                return null;
            }
        }
    }
}
