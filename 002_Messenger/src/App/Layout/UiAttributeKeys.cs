/*
 * Declares shared, typed Fabulous attribute keys, each identified by a string name, so view code
 * can attach and read custom bool or double values on view elements.
 */
using Xamarin.Forms;
using Fabulous;
using Fabulous.XamarinForms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Octane.Xamarin.Forms.VideoPlayer;

namespace App.Layout
{
    static class UiAttributeKeys
    {
        internal static readonly AttributeKey<bool> KeepFocus = new AttributeKey<bool>("KeepFocus");
        /// <summary>
        /// This is the only double-typed key; the other four carry bool flags.
        /// </summary>
        internal static readonly AttributeKey<double> CornerRadius = new AttributeKey<double>("CornerRadius");
        internal static readonly AttributeKey<bool> UseBorder = new AttributeKey<bool>("UseBorder");
        internal static readonly AttributeKey<bool> IsOTPInput = new AttributeKey<bool>("IsOTPInput");
        internal static readonly AttributeKey<bool> FocusByDefault = new AttributeKey<bool>("FocusByDefault");
    }
}
