/*
 * Holds seven Fabulous attribute keys under which gesture settings are stored on a view element.
 * Six of them carry parameterless System.Action callbacks, for click, long press, press released,
 * press started, swipe up and swipe left. The seventh carries an optional double. The static
 * constructor builds every key once, each with a name string, before any field is first read. Code
 * that stores a gesture value and code that reads it therefore use the same key instance.
 */
namespace App.Layout {
    internal static class GestureAttributeKeys {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action> ClickCommandKey;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action> LongPressedCommandKey;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action> PressReleasedCommandKey;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action> PressStartedCommandKey;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action> SwipeUpCommandKey;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action> SwipeLeftCommandKey;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<Microsoft.FSharp.Core.FSharpOption<double>> LongPressMinimumDurationKey;
        static GestureAttributeKeys()
        {
            // Each key is built from its value type and a name string. The names follow the field
            // names without the Key suffix, except the last one, which is
            // "LongPressMinimumDurationiOS".
            App.Layout.GestureAttributeKeys.ClickCommandKey = new Fabulous.AttributeKey<System.Action>("ClickCommand");
            App.Layout.GestureAttributeKeys.LongPressedCommandKey = new Fabulous.AttributeKey<System.Action>("LongPressedCommand");
            App.Layout.GestureAttributeKeys.PressReleasedCommandKey = new Fabulous.AttributeKey<System.Action>("PressReleasedCommand");
            App.Layout.GestureAttributeKeys.PressStartedCommandKey = new Fabulous.AttributeKey<System.Action>("PressStartedCommand");
            App.Layout.GestureAttributeKeys.SwipeUpCommandKey = new Fabulous.AttributeKey<System.Action>("SwipeUpCommand");
            App.Layout.GestureAttributeKeys.SwipeLeftCommandKey = new Fabulous.AttributeKey<System.Action>("SwipeLeftCommand");
            App.Layout.GestureAttributeKeys.LongPressMinimumDurationKey = new Fabulous.AttributeKey<Microsoft.FSharp.Core.FSharpOption<double>>("LongPressMinimumDurationiOS");
        }
    }
}
