/*
 * Holds two Fabulous attribute keys whose values are callbacks taking a Xamarin.Forms View: one
 * applies a style and one resets it. The static constructor creates both, named "ApplyStyle" and
 * "ResetStyle", before either field is first read.
 */
namespace App.Layout {
    internal static class StyleAttributeKeys {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action<Xamarin.Forms.View>> ApplyStyleKey;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action<Xamarin.Forms.View>> ResetStyleKey;
        static StyleAttributeKeys()
        {
            App.Layout.StyleAttributeKeys.ApplyStyleKey = new Fabulous.AttributeKey<System.Action<Xamarin.Forms.View>>("ApplyStyle");
            App.Layout.StyleAttributeKeys.ResetStyleKey = new Fabulous.AttributeKey<System.Action<Xamarin.Forms.View>>("ResetStyle");
        }
    }
}
