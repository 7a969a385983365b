/*
 * Builds a static catalog for the notification and sound settings once per process: whether
 * channel sounds apply on this device, the sound provider taken from the dependency container, the
 * settings view and the list of named sounds. The static constructor fills these fields in order.
 */
using Messenger.Platform;
using Messenger.Platform.Dependency;
using static Messenger.Shared.Storage.Types.Notification;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using Xamarin.Essentials;
using static Messenger.SettingsPage.Notification.NotificationAndSound;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;

namespace App.Layout
{
    internal static class NotificationSoundCatalog
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly bool IsChannelSoundSupported;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpList<Tuple<string, Sound>> AvailableSounds;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object SoundProvider;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object SoundSettingsContext;

        /// <summary>
        /// The static constructor never sets this, so it starts at zero.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SoundIndex;

        static NotificationSoundCatalog()
        {
            bool a;
            if (Messenger.Runtime.isAndroid)
            {
                // Only the major version counts, so any Android 8.x passes; other platforms are
                // always unsupported.
                // The portable Xamarin.Essentials (what the host stand-in runs on) knows no device version: no channel sounds then.
                try { a = DeviceInfo.Version.Major >= 8; } catch (NotImplementedInReferenceAssemblyException) { a = false; }
            }
            else
            {
                a = false;
            }

            IsChannelSoundSupported = a;
            // The entry is kept as a plain object and read back as a function in the last step.
            SoundProvider = Container.deps[typeof(INotificationSoundProvider)];
            // The view is stored as a delegate from settings and a message dispatcher to a view
            // element.
            SoundSettingsContext = (Func<Settings, FSharpFunc<Message, Unit>, Fabulous.ViewElement>)view;
            // This must come after SoundProvider is assigned, because it reads that field; null is
            // passed as the F# unit value, and Sounds is taken from the returned dependency.
            AvailableSounds = UnboxGeneric<FSharpFunc<Unit, IDependency<INotificationSoundProvider>>>(SoundProvider).Invoke(null).Dependency.Sounds;
        }
    }
}
