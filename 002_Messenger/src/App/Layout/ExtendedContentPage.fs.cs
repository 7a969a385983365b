/*
 * Declares three Fabulous attribute keys for an extended content page: a back-button callback, a
 * safe-area flag and an optional thickness adjustment. The static constructor creates each key
 * once, under a name prefixed with ExtendedContentPage_. ExtendedContentPageExtensions returns
 * these same instances, and its updater looks them up on view elements.
 */
namespace App.Layout
{
    using Fabulous;
    using Microsoft.FSharp.Core;
    using Xamarin.Forms;

    internal static class ContentPageAttributeKeys
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<System.Func<bool>> OnBackButtonPressed;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<bool> UseSafeArea;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<FSharpOption<Thickness>> SafeAreaAdjustment;

        static ContentPageAttributeKeys()
        {
            OnBackButtonPressed = new AttributeKey<System.Func<bool>>("ExtendedContentPage_OnBackButtonPressed");
            UseSafeArea = new AttributeKey<bool>("ExtendedContentPage_UseSafeArea");
            SafeAreaAdjustment = new AttributeKey<FSharpOption<Thickness>>("ExtendedContentPage_SafeAreaAdjustment");
        }
    }
}
