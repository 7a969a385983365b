using System;
using App.Layout;
using Microsoft.FSharp.Core;

namespace Fabulous.Messenger.Effects.ClickEffect
{
    /// <summary>
    /// The attribute keys of the click effect (Messenger.Xamarin.Effects.ClickEffectRouter), shared
    /// by the views that build it and the updaters that copy them onto the router.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ClickEffectExtension
    {
        public static AttributeKey<Action> ClickCommand => GestureAttributeKeys.ClickCommandKey;
        public static AttributeKey<Action> LongPressedCommand => GestureAttributeKeys.LongPressedCommandKey;
        public static AttributeKey<Action> PressReleasedCommand => GestureAttributeKeys.PressReleasedCommandKey;
        public static AttributeKey<Action> PressStartedCommand => GestureAttributeKeys.PressStartedCommandKey;
        public static AttributeKey<Action> SwipeUpCommand => GestureAttributeKeys.SwipeUpCommandKey;
        public static AttributeKey<Action> SwipeLeftCommand => GestureAttributeKeys.SwipeLeftCommandKey;
        public static AttributeKey<FSharpOption<double>> LongPressMinimumDurationiOS => GestureAttributeKeys.LongPressMinimumDurationKey;
    }
}
