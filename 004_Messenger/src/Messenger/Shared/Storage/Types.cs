/*
 * Defines the records and enums used by the storage layer: file links and temporary file states,
 * peer titles, avatars and display data, per-peer reading state and calls, and the notification
 * settings. The enums are stored as their int values. PeerData picks its avatar from its title and
 * photo: it shows the photo only once the picture is stored on the device, and otherwise shows the
 * initials built by PeerAvatar.initials. The Notification types encode sounds as strings through
 * SoundModule, so that rows in NotificationSettings read back as the same settings.
 */
using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Shared.Storage.Types
{
    /// <summary>Stored as its int value.</summary>
    public enum FileLinkType
    {
        Photo = 0,
        Document = 1,
        NewPhoto = 2,
        FromCamera = 3,
    }

    public sealed record ServerLink(long Id, long AccessHash);

    public sealed record FileLink(long Id, string Uri, string Md5Hash, string Name, FileLinkType FileLinkType, FSharpOption<ServerLink> ServerLink);

    /// <summary>Stored as its int value; 0 is the column default.</summary>
    public enum TempFileState
    {
        isUnused = 0,
        Uploaded = 1,
        UploadEnd = 2,
        Ignore = 3,
    }

    public sealed record TempState(long TemporaryId, TempFileState State);

    /// <summary>
    /// Has two cases: a user with a first and last name, or a chat with a single title in Item.
    /// </summary>
    public abstract record PeerTitle
    {
        public sealed record User(string FirstName, string LastName) : PeerTitle;
        public sealed record Chat(string Item) : PeerTitle;

        public static PeerTitle NewUser(string firstName, string lastName) => new User(firstName, lastName);
        public static PeerTitle NewChat(string item) => new Chat(item);

        public bool IsUser => this is User;
        public bool IsChat => this is Chat;

        /// <summary>
        /// Joins the first and last name with a space and then trims, so a user with no last name
        /// gives "Ann" rather than "Ann ". A chat gives its title unchanged.
        /// </summary>
        public string Fullname => this is User u ? string.Join(" ", new[] { u.FirstName, u.LastName }).Trim() : ((Chat)this).Item;
    }

    /// <summary>What an avatar is drawn from: Tag 0 the picture stored under hash, 1 the initials (chars), 2 an icon glyph (Item1) in a font (Item2).</summary>
    public sealed record PeerAvatar(int Tag, string hash, string chars, string Item1, string Item2)
    {
        public static PeerAvatar NewPhoto(string hash) => new PeerAvatar(0, hash, null, null, null);
        public static PeerAvatar NewInitials(string chars) => new PeerAvatar(1, null, chars, null, null);
        public static PeerAvatar NewIcon(string icon, string font) => new PeerAvatar(2, null, null, icon, font);

        public bool IsPhoto => Tag == 0;
        public bool IsInitials => Tag == 1;
        public bool IsIcon => Tag == 2;

        /// <summary>
        /// Returns the first character of the trimmed name. It takes two chars when the first is a
        /// surrogate, so a pair such as an emoji stays whole. A null, empty or blank name gives "".
        /// </summary>
        static string first(string s) => string.IsNullOrWhiteSpace(s) ? "" : s.Trim().Substring(0, char.IsSurrogate(s.Trim()[0]) && s.Trim().Length > 1 ? 2 : 1);

        /// <summary>
        /// A user gives up to two letters, from the first name and then the last name; a chat gives
        /// one letter from its title. Example: user "ann"/"lee" gives "AL", and chat "  news" gives
        /// "N".
        /// </summary>
        public static string initials(PeerTitle title) =>
            (title is PeerTitle.User u ? first(u.FirstName) + first(u.LastName) : first(title.Fullname)).ToUpperInvariant();
    }

    public sealed record PeerData(long Id, PeerTitle Title, FSharpOption<string> Username, FSharpOption<string> AvatarLocation, bool IsAvatarLoaded)
    {
        /// <summary>
        /// Uses the photo only when its location is known and the picture is loaded; otherwise it
        /// uses the initials of the title.
        /// </summary>
        public PeerAvatar PeerAvatar => AvatarLocation != null && IsAvatarLoaded ? PeerAvatar.NewPhoto(AvatarLocation.Value) : PeerAvatar.NewInitials(PeerAvatar.initials(Title));

        /// <summary>
        /// Peer data for a bare id: an empty chat title, no username and no avatar location, so its
        /// avatar is the initials of an empty title, which are "".
        /// </summary>
        public static PeerData OfId(long id) => new PeerData(id, PeerTitle.NewChat(""), null, null, false);

        /// <summary>
        /// Only a photo entry yields a location, which is the hash of its small size. Any other
        /// photo kind gives None.
        /// </summary>
        static FSharpOption<string> avatarOf(UserProfilePhoto photo) =>
            photo is UserProfilePhoto.UserProfilePhotoEntry p ? FSharpOption<string>.Some(Hash.location(p.Item.PhotoSmall)) : null;

        /// <summary>A user; the photo counts as loaded once the picture is on the device (as a group's).</summary>
        public static PeerData OfUserEntry(UserEntry u)
        {
            var avatar = u.Photo == null ? null : avatarOf(u.Photo.Value);
            // The id is tagged with 0x100000000, the same value as SystemTypes.Peer.UserFlag.
            // Missing first or last names become empty strings.
            return new PeerData((long)u.Id | 0x100000000L,
                PeerTitle.NewUser(u.FirstName == null ? "" : u.FirstName.Value, u.LastName == null ? "" : u.LastName.Value),
                u.Username, avatar, avatar != null && Storage.Images.Has(avatar.Value));
        }

        /// <summary>
        /// Casting through uint keeps the chat id in the low 32 bits before the chat flag is added.
        /// Peers built from this entry carry no username.
        /// </summary>
        public static PeerData OfChatEntry(ChatEntry c) => OfChat((long)(uint)c.Id | SystemTypes.Peer.ChatFlag, c.Title, null, c.Photo);

        /// <summary>A group or channel; its photo counts as loaded once the picture is on the device.</summary>
        public static PeerData OfChat(long id, string title, FSharpOption<string> username, FSharpOption<ChatPhoto> photo)
        {
            // The small photo's hash is both the stored location and the key looked up in
            // Storage.Images to set IsAvatarLoaded.
            string avatar = photo == null ? null : Hash.location(photo.Value.PhotoSmall);
            return new PeerData(id, PeerTitle.NewChat(title), username, avatar == null ? null : FSharpOption<string>.Some(avatar), avatar != null && Storage.Images.Has(avatar));
        }
    }

    public sealed record PeerInfo(long Id, FSharpOption<long> LastMessageId, int LastMessageDate, FSharpOption<long> LastFocusedMessageId, double LastFocusedOffset,
        bool LastFocusedMessageAtStart, FSharpOption<int> ReadInbox, FSharpOption<int> ReadOutbox, int UnreadCount, bool UnreadMark, bool Opened)
    {
        /// <summary>
        /// The starting state of a peer: no last message, date 0, offset 0, no read marks, nothing
        /// unread and not opened.
        /// </summary>
        public static PeerInfo Empty(long id) => new PeerInfo(id, null, 0, null, 0, false, null, null, 0, false, false);
    }

    /// <summary>A call as shown in the calls history: the service message id, its action, the other peer.</summary>
    public sealed record Call(int Id, MessageActionPhoneCall Action, long PeerId, int Date, bool Out);
}

namespace Messenger.Shared.Storage.Types
{
    /// <summary>Notification settings and sounds (an F# module: callers write Notification.Sound).</summary>
    public static class Notification
    {
        public abstract record PlatformSpecificSound
        {
            public sealed record IOS(string Item) : PlatformSpecificSound;
            public sealed record Android(string Item) : PlatformSpecificSound;
        }

        /// <summary>
        /// NoSound and Default are single instances of private records, so callers test for them
        /// with IsNoSound and IsDefault. Specific carries a platform sound name.
        /// </summary>
        public abstract record Sound
        {
            sealed record _NoSound() : Sound { public override string ToString() => "NoSound"; }
            sealed record _Default() : Sound { public override string ToString() => "Default"; }
            public sealed record Specific(PlatformSpecificSound Item) : Sound
            {
                /// <summary>
                /// Returns the sound name of either platform, which is what SoundModule.toString
                /// stores.
                /// </summary>
                public override string ToString() => Item is PlatformSpecificSound.Android a ? a.Item : ((PlatformSpecificSound.IOS)Item).Item;
            }

            public static Sound NoSound { get; } = new _NoSound();
            public static Sound Default { get; } = new _Default();
            public static Sound NewSpecific(PlatformSpecificSound item) => new Specific(item);

            public bool IsNoSound => this is _NoSound;
            public bool IsDefault => this is _Default;
            public bool IsSpecific => this is Specific;
        }

        /// <summary>
        /// Every named sound reads back as an Android sound, whichever platform it was made for.
        /// </summary>
        public static class SoundModule
        {
            /// <summary>The stored form of a sound: "" is no sound, "default" the default one, any other name a sound file.</summary>
            public static Sound fromString(string value) =>
                string.IsNullOrEmpty(value) ? Sound.NoSound
                : value == "default" ? Sound.Default
                : Sound.NewSpecific(new PlatformSpecificSound.Android(value));

            /// <summary>
            /// The inverse of fromString: NoSound gives "", Default gives "default" and a specific
            /// sound gives its name. Example: "chime" reads as Specific(Android "chime") and is
            /// written back as "chime".
            /// </summary>
            public static string toString(Sound sound) => sound.IsNoSound ? "" : sound.IsDefault ? "default" : sound.ToString();
        }

        public sealed record MessageSettings(bool ShowNotifications, bool ShowPreview, Sound Sound, FSharpOption<int> MuteUntil);

        public sealed record TypedMessageSettings(MessageSettings Settings, FSharpOption<int> PeerId);

        public sealed record Settings(MessageSettings User, MessageSettings Group, MessageSettings Channel, bool InAppSounds, bool InAppVibrate, bool InAppPreview);

        public static class SettingsModule
        {
            /// <summary>
            /// Builds a new value on each read: notifications and previews on, the default sound
            /// and no mute time.
            /// </summary>
            public static MessageSettings defaultMessageSettings => new MessageSettings(true, true, Sound.Default, null);

            /// <summary>
            /// All three kinds of peer get the default message settings, and in-app sounds,
            /// vibration and preview are all on.
            /// </summary>
            public static Settings create => new Settings(defaultMessageSettings, defaultMessageSettings, defaultMessageSettings, true, true, true);
        }
    }
}
