/*
 * Computes header spacing values once, in the static constructor, from platform and shared header
 * settings, and exposes them as read-only fields. One value is derived from another, so assignment
 * order matters. A runtime Android check decides which side of a margin pair carries the safe-area
 * top inset.
 */
namespace App.Layout
{
    internal static class HeaderInsets
    {
        internal static readonly global::Xamarin.Forms.Thickness FixedTopPadding;

        internal static readonly double HeaderTopOffset;

        internal static readonly global::Xamarin.Forms.Thickness SystemSafeAreaInsets;

        internal static readonly global::Xamarin.Forms.Thickness DefaultHeaderPadding;

        internal static readonly global::System.Tuple<global::Xamarin.Forms.Thickness, global::Xamarin.Forms.Thickness> PlatformMarginPair;

        internal static int Revision;

        static HeaderInsets()
        {
            HeaderInsets.FixedTopPadding = new global::Xamarin.Forms.Thickness(0.0, 18.0, 0.0, 0.0);
            HeaderInsets.SystemSafeAreaInsets = global::Messenger.Platform.Device.SystemSafeAreaInsets;
            HeaderInsets.DefaultHeaderPadding = global::Messenger.SharedControls.DefaultHeader.HeaderTitleMargin;
            // Must run after DefaultHeaderPadding is set, or it would read a default Thickness
            // with top 0; for example, a title margin top of 10 gives an offset of 28.
            HeaderInsets.HeaderTopOffset = HeaderInsets.DefaultHeaderPadding.Top + 18.0;
            global::System.Tuple<global::Xamarin.Forms.Thickness, global::Xamarin.Forms.Thickness> tuple;
            // On Android the first thickness is zero and the second is the shared default margin;
            // elsewhere the first holds only the safe-area top margin and the second is zero.
            if (global::Messenger.Runtime.isAndroid)
            {
                tuple = new global::System.Tuple<global::Xamarin.Forms.Thickness, global::Xamarin.Forms.Thickness>(new global::Xamarin.Forms.Thickness(0.0), global::Messenger.SharedControls.DefaultHeader.defaultMargin);
            }
            else
            {
                tuple = new global::System.Tuple<global::Xamarin.Forms.Thickness, global::Xamarin.Forms.Thickness>(new global::Xamarin.Forms.Thickness(0.0, global::Messenger.SharedControls.DefaultHeader.defaultSafeAreaMarginTop, 0.0, 0.0), new global::Xamarin.Forms.Thickness(0.0));
            }
            HeaderInsets.PlatformMarginPair = tuple;
        }
    }
}
