/*
 * Builds a virtual view element for the swipe effect and keeps a SwipeEffectRouter in step with
 * it. Build turns the optional swipe directions and swipe handler into keyed attributes. It also
 * passes a router factory, Update and UpdateAttachedProperties to ViewElement.Create. Update
 * writes only changed attributes to the router and resets removed ones to null.
 */
using System;
using App.Layout;
using Fabulous.XamarinForms;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.Messenger.Effects.ClickEffect
{
    [AutoOpen]
    public static class SwipeEffect
    {
        public static AttributeKey<Action<SwipeDirection>> SwipedCommand => SwipeAttributes.SwipedCommand;
        public static AttributeKey<FSharpList<SwipeDirection>> SwipeDirections => SwipeAttributes.SwipeDirections;

        public static ViewElement Build(
            [OptionalArgument] FSharpOption<FSharpList<SwipeDirection>> swipeDirections,
            [OptionalArgument] FSharpOption<FSharpFunc<SwipeDirection, Unit>> swiped)
        {
            // An F# None option arrives as null, so each supplied argument adds one slot: both
            // given sizes the builder for 2, neither for 0.
            var attribCount =
                (swipeDirections == null ? 0 : 1)
                + (swiped == null ? 0 : 1);

            var attribBuilder = new AttributesBuilder(attribCount);

            // need to do the optionals once and outside of the closures
            if (swipeDirections != null)
                attribBuilder.Add(SwipeDirections, swipeDirections.Value);
            if (swiped != null)
            {
                // The closure captures the plain F# function, and the Action wrapper exposes it as
                // a .NET delegate; a new wrapper is made on every Build.
                var handler = swiped.Value;
                attribBuilder.Add(SwipedCommand, new Action<SwipeDirection>(direction => handler.Invoke(direction)));
            }

            return ViewElement.Create<SwipeEffectRouter>(
                FuncConvert.FromFunc<Unit, SwipeEffectRouter>(_ => new SwipeEffectRouter()),
                FuncConvert.FromFunc<FSharpValueOption<ViewElement>, ViewElement, SwipeEffectRouter, Unit>(Update),
                FuncConvert.FromFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>(UpdateAttachedProperties),
                attribBuilder);
        }

        private static Unit Update(FSharpValueOption<ViewElement> prevOpt, ViewElement source, SwipeEffectRouter target)
        {
            UpdateAttribute(prevOpt, source, SwipedCommand, null, value => target.SwipedCommand = value);
            UpdateAttribute(prevOpt, source, SwipeDirections, null, value => target.SwipeDirections = value);
            // Returning null is how C# returns the F# unit value.
            return null;
        }

        private static Unit UpdateAttachedProperties(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
        {
            ViewBuilders.UpdateEffectAttachedProperties(key, prev, curr, target);
            return null;
        }

        private static void UpdateAttribute<T>(FSharpValueOption<ViewElement> prevOpt, ViewElement source, AttributeKey<T> key, T defaultValue, Action<T> setValue)
        {
            // Without a previous element every attribute counts as absent before, so any present
            // one is written.
            var prev = prevOpt.IsSome ? prevOpt.Item.TryGetAttributeKeyed(key) : FSharpValueOption<T>.ValueNone;
            var curr = source.TryGetAttributeKeyed(key);

            // Equal values under F# structural equality mean the router already holds this value,
            // so nothing is written.
            if (prev.IsSome && curr.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prev.Item, curr.Item))
                return;

            // Present now: write it. Present before but gone now: reset to defaultValue. Absent in
            // both: leave the router untouched.
            if (curr.IsSome)
                setValue(curr.Item);
            else if (prev.IsSome)
                setValue(defaultValue);
        }
    }
}
