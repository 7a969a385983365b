/*
 * Builds a virtual view element for the keyboard margin effect and keeps a
 * KeyboardMarginEffectRouter in step with it. Build packs the optional screen-bounds flag, element
 * offset and can-execute callback into keyed attributes. Update compares each attribute with the
 * previous element and writes only changes to the router.
 */
using System;
using App.Layout;
using Fabulous.XamarinForms;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Core;

namespace Fabulous.Messenger.Effects.KeyboardMarginEffect
{
    [AutoOpen]
    public static class KeyboardMarginEffect
    {
        /// <summary>
        /// These forward to EffectKeys, so any other code using those fields works on the same
        /// attributes as this builder.
        /// </summary>
        public static AttributeKey<bool> UseScreenBounds => EffectKeys.UseScreenBounds;
        public static AttributeKey<double> ElementOffset => EffectKeys.ElementOffset;
        public static AttributeKey<Func<bool>> CanExecute => EffectKeys.CanExecute;

        public static ViewElement Build(
            [OptionalArgument] FSharpOption<bool> useScreenBounds,
            [OptionalArgument] FSharpOption<double> elementOffset,
            [OptionalArgument] FSharpOption<FSharpFunc<Unit, bool>> canExecute)
        {
            // None options are null; giving only elementOffset sizes the builder for one
            // attribute.
            var attribCount =
                (useScreenBounds == null ? 0 : 1)
                + (elementOffset == null ? 0 : 1)
                + (canExecute == null ? 0 : 1);

            var attribBuilder = new AttributesBuilder(attribCount);

            // need to do the options once and outside of the closures
            if (useScreenBounds != null)
                attribBuilder.Add(UseScreenBounds, useScreenBounds.Value);
            if (elementOffset != null)
                attribBuilder.Add(ElementOffset, elementOffset.Value);
            if (canExecute != null)
            {
                var execute = canExecute.Value;
                // Wraps the F# unit-to-bool function as Func<bool>, passing null as the F# unit
                // argument.
                attribBuilder.Add(CanExecute, new Func<bool>(() => execute.Invoke(null)));
            }

            return ViewElement.Create<KeyboardMarginEffectRouter>(
                FuncConvert.FromFunc<Unit, KeyboardMarginEffectRouter>(_ => new KeyboardMarginEffectRouter()),
                FuncConvert.FromFunc<FSharpValueOption<ViewElement>, ViewElement, KeyboardMarginEffectRouter, Unit>(Update),
                FuncConvert.FromFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>(UpdateAttachedProperties),
                attribBuilder);
        }

        private static Unit Update(FSharpValueOption<ViewElement> prevOpt, ViewElement source, KeyboardMarginEffectRouter target)
        {
            // Each default is what the router gets when an attribute on the previous element is
            // dropped from the current one.
            UpdateAttribute(prevOpt, source, UseScreenBounds, false, value => target.UseScreenBounds = value);
            UpdateAttribute(prevOpt, source, ElementOffset, 0.0, value => target.ElementOffset = value);
            UpdateAttribute(prevOpt, source, CanExecute, null, value => target.CanExecute = value);
            return null;
        }

        private static Unit UpdateAttachedProperties(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
        {
            ViewBuilders.UpdateEffectAttachedProperties(key, prev, curr, target);
            return null;
        }

        private static void UpdateAttribute<T>(FSharpValueOption<ViewElement> prevOpt, ViewElement source, AttributeKey<T> key, T defaultValue, Action<T> setValue)
        {
            var prev = prevOpt.IsSome ? prevOpt.Item.TryGetAttributeKeyed(key) : FSharpValueOption<T>.ValueNone;
            var curr = source.TryGetAttributeKeyed(key);

            // Offset 10.0 before and 10.0 now is skipped; the CanExecute wrapper is a new delegate
            // per Build, so it compares unequal and is rewritten.
            if (prev.IsSome && curr.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prev.Item, curr.Item))
                return;

            // Offset 10.0 before and absent now sets 0.0; absent before and 5.0 now sets 5.0.
            if (curr.IsSome)
                setValue(curr.Item);
            else if (prev.IsSome)
                setValue(defaultValue);
        }
    }
}
