/*
 * Declares the platform-facing cases and services for permissions, notification channel settings,
 * audio focus and the address book, reached through Dependency.Container.deps. The case classes
 * hold one shared instance per tag and do not override Equals, so they compare by reference;
 * branch on Tag or the Is properties. requestPermission looks its function up on every access,
 * while AudioManager.impl resolves once and keeps the result.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Platform
{
    /// <summary>
    /// The permissions the app asks the user for; requestPermission goes to the platform's
    /// requester (Container.deps, key FSharpFunc&lt;Permission, FSharpAsync&lt;FSharpResult&lt;Unit, RequestError&gt;&gt;&gt;).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Permissions
    {
        /// <summary>
        /// Nine cases with tags 0 to 8; the constructor is private, so the static properties are
        /// the only instances built here.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class Permission
        {
            public static class Tags { public const int Call = 0, VideoCall = 1, Gallery = 2, RecordVoice = 3, WriteToDownloads = 4, ReadDownloads = 5, Camera = 6, GeoPosition = 7, Contacts = 8; }
            Permission(int tag) { Tag = tag; }
            public int Tag { get; }
            public static Permission Call { get; } = new Permission(Tags.Call);
            public static Permission VideoCall { get; } = new Permission(Tags.VideoCall);
            public static Permission Gallery { get; } = new Permission(Tags.Gallery);
            public static Permission RecordVoice { get; } = new Permission(Tags.RecordVoice);
            public static Permission WriteToDownloads { get; } = new Permission(Tags.WriteToDownloads);
            public static Permission ReadDownloads { get; } = new Permission(Tags.ReadDownloads);
            public static Permission Camera { get; } = new Permission(Tags.Camera);
            public static Permission GeoPosition { get; } = new Permission(Tags.GeoPosition);
            public static Permission Contacts { get; } = new Permission(Tags.Contacts);
            public bool IsCall => Tag == Tags.Call;
            public bool IsVideoCall => Tag == Tags.VideoCall;
            public bool IsGallery => Tag == Tags.Gallery;
            public bool IsRecordVoice => Tag == Tags.RecordVoice;
            public bool IsWriteToDownloads => Tag == Tags.WriteToDownloads;
            public bool IsReadDownloads => Tag == Tags.ReadDownloads;
            public bool IsCamera => Tag == Tags.Camera;
            public bool IsGeoPosition => Tag == Tags.GeoPosition;
            public bool IsContacts => Tag == Tags.Contacts;
        }

        /// <summary>
        /// The two reasons a permission request can end in Error: UserDeniedAccess (0) and
        /// AppInBackground (1).
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class RequestError
        {
            public static class Tags { public const int UserDeniedAccess = 0, AppInBackground = 1; }
            RequestError(int tag) { Tag = tag; }
            public int Tag { get; }
            public static RequestError UserDeniedAccess { get; } = new RequestError(Tags.UserDeniedAccess);
            public static RequestError AppInBackground { get; } = new RequestError(Tags.AppInBackground);
            public bool IsUserDeniedAccess => Tag == Tags.UserDeniedAccess;
            public bool IsAppInBackground => Tag == Tags.AppInBackground;
        }

        /// <summary>
        /// The registry key is the function type itself. Each access invokes the registered
        /// factory, and a missing entry throws KeyNotFoundException from the dictionary.
        /// </summary>
        public static FSharpFunc<Permission, FSharpAsync<FSharpResult<Unit, RequestError>>> requestPermission =>
            ((FSharpFunc<Unit, Dependency.IDependency<FSharpFunc<Permission, FSharpAsync<FSharpResult<Unit, RequestError>>>>>)
                Dependency.Container.deps[typeof(FSharpFunc<Permission, FSharpAsync<FSharpResult<Unit, RequestError>>>)]).Invoke(null).Dependency;
    }

    /// <summary>
    /// Opens the system's settings of a notification channel.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class NativeNotificationSettings
    {
        /// <summary>
        /// Chat, Group and Channel, tags 0 to 2, each one shared instance.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class NotificationChannel
        {
            public static class Tags { public const int Chat = 0, Group = 1, Channel = 2; }
            NotificationChannel(int tag) { Tag = tag; }
            public int Tag { get; }
            public static NotificationChannel Chat { get; } = new NotificationChannel(Tags.Chat);
            public static NotificationChannel Group { get; } = new NotificationChannel(Tags.Group);
            public static NotificationChannel Channel { get; } = new NotificationChannel(Tags.Channel);
            public bool IsChat => Tag == Tags.Chat;
            public bool IsGroup => Tag == Tags.Group;
            public bool IsChannel => Tag == Tags.Channel;
        }

        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface INativeNotificationSettings
        {
            /// <summary>
            /// The attribute marks the two parameters as separate curried arguments for F# callers.
            /// </summary>
            [CompilationArgumentCounts(new[] { 1, 1 })]
            void ShowChannelNotificationSettings(int userId, NotificationChannel channel);
        }
    }

    /// <summary>
    /// The platform's audio focus: setActive switches the app's audio session on or off.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class AudioManager
    {
        /// <summary>
        /// Wraps the platform's setActive function; the field is readonly, so it stays the one
        /// given at construction.
        /// </summary>
        [Serializable]
        public sealed class AudioManagerImpl
        {
            public readonly FSharpFunc<bool, Unit> setActive;

            public AudioManagerImpl(FSharpFunc<bool, Unit> setActive)
            {
                this.setActive = setActive;
            }
        }

        /// <summary>
        /// Resolved on the first read of Value and cached afterwards, so the platform must register
        /// AudioManagerImpl before that read. Under Lazy's default thread-safety mode, an exception
        /// from the lookup is cached as well and rethrown on every later read.
        /// </summary>
        public static readonly Lazy<AudioManagerImpl> impl = new Lazy<AudioManagerImpl>(() =>
            ((FSharpFunc<Unit, Dependency.IDependency<AudioManagerImpl>>)Dependency.Container.deps[typeof(AudioManagerImpl)]).Invoke(null).Dependency);
    }

    /// <summary>
    /// The phone's address book (the contacts part calls into it).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class AddressBookContacts
    {
        /// <summary>
        /// Declares no members, so the type only serves as the key and shape of the address book
        /// service.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IAddressBookContacts
        {
        }
    }
}
