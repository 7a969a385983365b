/*
 * Publishes app-wide event streams through nested static classes. Each property returns a stream
 * held in StreamSources rather than creating one, so every subscriber and publisher of a given
 * property shares the same instance. StreamSources builds all seven streams once, in its static
 * constructor.
 */
using System;
using App.Layout;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    public static class Streams
    {
        public static class Drop
        {
            /// <summary>
            /// This is a property getter, not a field, but it always yields the same StreamSources
            /// instance.
            /// </summary>
            public static EventStream<Unit> dropsStream => StreamSources.Drops;
        }

        public static class Digest
        {
            public static EventStream<Unit> stream => StreamSources.Digest;
        }

        public static class Page
        {
            public static EventStream<long> resetChatPageCacheStream => StreamSources.ResetChatPageCache;

            public static EventStream<Unit> appResumeStream => StreamSources.AppResume;
        }

        public static class User
        {
            public static EventStream<Tuple<int, bool>> blockedUserStream => StreamSources.BlockedUser;
        }

        public static class NotificationSettings
        {
            public static EventStream<Tuple<long, PeerNotifySettings>> stream => StreamSources.NotificationSettingsChanged;
        }

        public static class SafeArea
        {
            public static EventStream<bool> stream => StreamSources.SafeAreaChanged;
        }
    }
}

namespace App.Layout
{
    /// <summary>
    /// The fields are readonly and set only by the static constructor, so they are never replaced
    /// after first use.
    /// </summary>
    internal static class StreamSources
    {
        internal static readonly EventStream<bool> SafeAreaChanged;
        internal static readonly EventStream<Tuple<long, PeerNotifySettings>> NotificationSettingsChanged;
        internal static readonly EventStream<Tuple<int, bool>> BlockedUser;
        internal static readonly EventStream<long> ResetChatPageCache;
        internal static readonly EventStream<Unit> AppResume;
        internal static readonly EventStream<Unit> Digest;
        internal static readonly EventStream<Unit> Drops;

        static StreamSources()
        {
            // Every stream is created with the same None option argument.
            SafeAreaChanged = new EventStream<bool>(FSharpOption<bool>.None);
            NotificationSettingsChanged = new EventStream<Tuple<long, PeerNotifySettings>>(FSharpOption<bool>.None);
            BlockedUser = new EventStream<Tuple<int, bool>>(FSharpOption<bool>.None);
            ResetChatPageCache = new EventStream<long>(FSharpOption<bool>.None);
            AppResume = new EventStream<Unit>(FSharpOption<bool>.None);
            Digest = new EventStream<Unit>(FSharpOption<bool>.None);
            Drops = new EventStream<Unit>(FSharpOption<bool>.None);
        }
    }
}
