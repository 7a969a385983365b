/*
 * Computes device layout values once, when the static constructor first runs: an event stream for
 * profile photo entries, the safe-area insets and the full-image size taken from
 * FullImagePage.screenSize. The readonly fields cannot change after that, while PhotoEntryCount
 * stays writable.
 */
using System;
using System.Diagnostics;
using Messenger;
using Messenger.SettingsPage;
using MtProto.Api.Scheme;
using Xamarin.Forms;

namespace App.Layout
{
    internal static class DeviceLayoutState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly EventStream<MtProto.Api.Scheme.Common.UserProfilePhotoEntry> PhotoEntryStream;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Tuple<double, double> SafeAreaInsets;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly double FullImageHeight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly double FullImageWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int PhotoEntryCount;

        static DeviceLayoutState()
        {
            DeviceLayoutState.PhotoEntryStream = new EventStream<MtProto.Api.Scheme.Common.UserProfilePhotoEntry>(null);
            Tuple<double, double> tuple;
            if (Runtime.isiOS)
            {
                Thickness systemSafeAreaInsets;
                systemSafeAreaInsets = Messenger.Platform.Device.SystemSafeAreaInsets;
                // Thickness is a struct, so the bottom value is captured into a local before the
                // property is read again for the top.
                double item = systemSafeAreaInsets.Bottom;
                systemSafeAreaInsets = Messenger.Platform.Device.SystemSafeAreaInsets;
                tuple = new Tuple<double, double>(item, systemSafeAreaInsets.Top);
            }
            else
            {
                tuple = new Tuple<double, double>(0.0, 0.0);
            }
            DeviceLayoutState.SafeAreaInsets = tuple;
            // Item2 of screenSize becomes the height and Item1 the width.
            DeviceLayoutState.FullImageHeight = FullImagePage.screenSize.Item2;
            DeviceLayoutState.FullImageWidth = FullImagePage.screenSize.Item1;
        }
    }
}
