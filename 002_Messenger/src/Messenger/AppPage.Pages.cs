/*
 * Adds five page cases, each with a factory, a fixed tag and a fixed static key. Avatar and
 * ChatProfile append the peer's Id to their key, so pages for different peers get different keys.
 * Calls, DataStorage and SoundSelection keep the plain static key, so every page of one of these
 * kinds shares a single key whatever its argument.
 */
using Messenger.Shared.Storage.Types;

namespace Messenger
{
    /// <summary>
    /// The pages whose arguments are storage values: a peer's avatar and profile, the calls of a
    /// chat, a chat's data and storage, the sound of a kind of message.
    /// </summary>
    public abstract partial class AppPage
    {
        public static AppPage NewAvatar(PeerData peerData) => new Avatar(peerData);
        public static AppPage NewChatProfile(PeerData item) => new ChatProfile(item);
        public static AppPage NewCalls(long item) => new Calls(item);
        public static AppPage NewDataStorage(long item) => new DataStorage(item);
        public static AppPage NewSoundSelection(Notification.TypedMessageSettings item) => new SoundSelection(item);

        public sealed class Avatar : AppPage
        {
            public readonly PeerData _peerData;
            internal Avatar(PeerData peerData) : base(Tags.Avatar, "avatar_page") { _peerData = peerData; }
            /// <summary>
            /// For a peer with Id 7, the key is "avatar_page_7".
            /// </summary>
            public override string Key => StaticKey + "_" + _peerData.Id;
        }

        public sealed class ChatProfile : AppPage
        {
            public readonly PeerData item;
            internal ChatProfile(PeerData item) : base(Tags.ChatProfile, "chat_profile_page") { this.item = item; }
            /// <summary>
            /// For a peer with Id 7, the key is "chat_profile_page_7", which differs from that
            /// peer's avatar key through its static part.
            /// </summary>
            public override string Key => StaticKey + "_" + item.Id;
        }

        public sealed class Calls : AppPage
        {
            public readonly long item;
            /// <summary>
            /// There is no Key override, so the long argument is not part of the key and Calls
            /// pages for different ids all have the key "calls_page".
            /// </summary>
            internal Calls(long item) : base(Tags.Calls, "calls_page") { this.item = item; }
        }

        public sealed class DataStorage : AppPage
        {
            public readonly long item;
            internal DataStorage(long item) : base(Tags.DataStorage, "data_storage_page") { this.item = item; }
        }

        public sealed class SoundSelection : AppPage
        {
            public readonly Notification.TypedMessageSettings item;
            internal SoundSelection(Notification.TypedMessageSettings item) : base(Tags.SoundSelection, "sound_selection_page") { this.item = item; }
        }
    }
}
