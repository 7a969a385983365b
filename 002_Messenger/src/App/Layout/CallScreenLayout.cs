/*
 * Computes the call screen's layout metrics once, in the static constructor, from device data and
 * the sizes in Messenger.CallScreenPage.Size, and stores them in static fields. The readonly
 * fields keep the values read the first time the type is used.
 */
using Messenger;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System.Diagnostics;
using Xamarin.Forms;

namespace App.Layout
{
    internal static class CallScreenLayout
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpEvent<Unit> layoutChanged;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly double bottomInset;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Size screenSize;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly double columnWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Size columnScreenSize;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly double buttonSize;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly double buttonSpacing;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Size spacingScreenSize;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly double controlsHeight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int initState;

        static CallScreenLayout()
        {
            layoutChanged = new FSharpEvent<Unit>();
            // The bottom safe-area inset is used only on iOS; on other platforms it is 0.
            bottomInset = Runtime.isiOS ? Messenger.Platform.Device.SystemSafeAreaInsets.Bottom : 0.0;
            screenSize = Messenger.Platform.DeviceModule.screenSize.Value;
            columnScreenSize = Messenger.CallScreenPage.Size.screenSize;
            // Splits the width into seven equal columns; for example, a width of 350 gives 50 per
            // column.
            columnWidth = columnScreenSize.Width / 7.0;
            // Dividing by density converts pixels to device-independent units; for example, 150
            // pixels at density 3 gives 50.
            buttonSize = Messenger.CallScreenPage.Size.buttonSizePixels / Messenger.Platform.DeviceModule.density.Value;
            spacingScreenSize = Messenger.CallScreenPage.Size.screenSize;
            // Spreads the width left after five buttons over six gaps, then divides by density;
            // for example, width 1080 with 150-pixel buttons leaves 330, which gives 55 per gap,
            // or 18.33 at density 3.
            buttonSpacing = (spacingScreenSize.Width - (Messenger.CallScreenPage.Size.buttonSizePixels * 5.0)) / (5.0 + 1) / Messenger.Platform.DeviceModule.density.Value;
            // One and a half button heights plus the button spacing and the safe-area offset.
            controlsHeight = (Messenger.CallScreenPage.Size.buttonSize * 1.5) + Messenger.CallScreenPage.Size.spacingBetweenButtons + Messenger.CallScreenPage.Size.safeAreaOffset;
        }
    }
}
