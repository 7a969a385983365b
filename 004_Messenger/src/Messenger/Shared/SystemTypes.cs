/*
 * Holds the app's core value types over the MTProto schema: the packed long peer id, the send
 * status of a message, the direction of history loading and the stored message record. A peer id
 * packs the schema id into the low 32 bits and the kind of peer into the high bits. Peer converts
 * between these ids and the schema's Peer and InputPeer types, and its TryGet functions unpack
 * them again. DialogMessageModule turns schema messages into DialogMessage values, decides which
 * dialog each message belongs to, and builds the pending message for an unsent reply.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using SchemePeer = MtProto.Api.Scheme.Common.Peer;

namespace Messenger.Shared
{
    /// <summary>
    /// The app's own value types over the schema (compiled from an F# module, so callers open it
    /// with using static).
    /// </summary>
    public static partial class SystemTypes
    {
        /// <summary>
        /// Peer ids are longs: the schema id in the low 32 bits, the kind in the high ones
        /// (1 user, 2 chat, 3 channel).
        /// </summary>
        public static class Peer
        {
            /// <summary>
            /// These are the kind values for the high 32 bits: 1, 2 or 3 shifted left by 32.
            /// Example: chat 42 is 0x20000002A.
            /// </summary>
            public const long UserFlag = 0x100000000L;
            public const long ChatFlag = 0x200000000L;
            public const long ChannelFlag = 0x300000000L;

            /// <summary>
            /// A schema id tagged with its kind, which toPeerId turns into a peer id.
            /// </summary>
            public abstract class Typed { public abstract int Item { get; } }
            public sealed class User : Typed { readonly int item; public User(int item) { this.item = item; } public override int Item => item; }
            public sealed class Chat : Typed { readonly int item; public Chat(int item) { this.item = item; } public override int Item => item; }
            public sealed class Channel : Typed { readonly int item; public Channel(int item) { this.item = item; } public override int Item => item; }

            /// <summary>
            /// The id goes through uint, so a negative int fills only the low 32 bits. Example:
            /// user -1 gives 0x1FFFFFFFF, not a value with every high bit set.
            /// </summary>
            public static long toPeerId(Typed peer) =>
                (long)(uint)peer.Item | (peer is User ? UserFlag : peer is Chat ? ChatFlag : ChannelFlag);

            /// <summary>
            /// Takes the low 32 bits back as an int. Example: 0x1FFFFFFFF gives -1, which undoes
            /// the uint cast.
            /// </summary>
            public static int getId(long peerId) => (int)(peerId & 0xFFFFFFFFL);

            /// <summary>
            /// The high bits must equal the flag exactly, so a channel id (high bits 3) matches
            /// neither the user flag (1) nor the chat flag (2). Example: 0x30000000A gives Some 10
            /// for channels and None for users.
            /// </summary>
            static FSharpOption<int> idOf(long peerId, long flag) =>
                (peerId & ~0xFFFFFFFFL) == flag ? FSharpOption<int>.Some(getId(peerId)) : null;

            public static FSharpOption<int> TryGetUserId(long peerId) => idOf(peerId, UserFlag);
            public static FSharpOption<int> TryGetChatId(long peerId) => idOf(peerId, ChatFlag);
            public static FSharpOption<int> TryGetChannelId(long peerId) => idOf(peerId, ChannelFlag);

            /// <summary>
            /// Each function from here down to the chat block forwards to TryGetUserId under
            /// another name.
            /// </summary>
            public static FSharpOption<int> user(long peerId) => TryGetUserId(peerId);
            public static FSharpOption<int> asUser(long peerId) => TryGetUserId(peerId);
            public static FSharpOption<int> asUserId(long peerId) => TryGetUserId(peerId);
            public static FSharpOption<int> tryUserId(long peerId) => TryGetUserId(peerId);
            public static FSharpOption<int> extractUserId(long peerId) => TryGetUserId(peerId);
            public static FSharpOption<int> peerId(long peerId) => TryGetUserId(peerId);
            public static FSharpOption<int> __n6d65a289540a1265b1b8f8af(long peerId) => TryGetUserId(peerId);

            /// <summary>
            /// Each of these forwards to TryGetChatId.
            /// </summary>
            public static FSharpOption<int> chat(long peerId) => TryGetChatId(peerId);
            public static FSharpOption<int> asChat(long peerId) => TryGetChatId(peerId);
            public static FSharpOption<int> asGroupId(long peerId) => TryGetChatId(peerId);
            public static FSharpOption<int> peerChatId(long peerId) => TryGetChatId(peerId);
            public static FSharpOption<int> __n931bb28792945b44698b9c2c(long peerId) => TryGetChatId(peerId);

            /// <summary>
            /// Each of these forwards to TryGetChannelId.
            /// </summary>
            public static FSharpOption<int> asChannel(long peerId) => TryGetChannelId(peerId);
            public static FSharpOption<int> peerChannelId(long peerId) => TryGetChannelId(peerId);
            public static FSharpOption<int> __nf02c169b6608f9c0a7eba17e(long peerId) => TryGetChannelId(peerId);

            /// <summary>The schema id of a user, chat or channel peer id; None for anything else.</summary>
            public static FSharpOption<int> extractId(long peerId) =>
                TryGetUserId(peerId) ?? TryGetChatId(peerId) ?? TryGetChannelId(peerId);

            /// <summary>
            /// Puts each kind of schema peer into the same packed form that getId and the TryGet
            /// functions take apart. Any other peer kind throws ArgumentException.
            /// </summary>
            public static long fromPeer(SchemePeer peer) => peer switch
            {
                SchemePeer.PeerUser u => (long)(uint)u.Item.UserId | UserFlag,
                SchemePeer.PeerChat c => (long)(uint)c.Item.ChatId | ChatFlag,
                SchemePeer.PeerChannel c => (long)(uint)c.Item.ChannelId | ChannelFlag,
                _ => throw new ArgumentException("Unknown peer"),
            };

            /// <summary>
            /// Any id that is neither a user id nor a chat id becomes a channel, whatever its high
            /// bits are, and that includes 0.
            /// </summary>
            public static SchemePeer toPeer(long peerId)
            {
                var id = getId(peerId);
                if (TryGetUserId(peerId) != null) return SchemePeer.NewPeerUser(new PeerUser(id));
                if (TryGetChatId(peerId) != null) return SchemePeer.NewPeerChat(new PeerChat(id));
                return SchemePeer.NewPeerChannel(new PeerChannel(id));
            }

            /// <summary>InputPeerSelf is the signed-in user (Config.Current.SelfId).</summary>
            public static long fromInputPeer(InputPeer peer) => peer switch
            {
                InputPeer.InputPeerUser u => (long)(uint)u.Item.UserId | UserFlag,
                InputPeer.InputPeerChat c => (long)(uint)c.Item.ChatId | ChatFlag,
                InputPeer.InputPeerChannel c => (long)(uint)c.Item.ChannelId | ChannelFlag,
                _ when peer.IsInputPeerSelf => (long)(uint)Config.Current.SelfId | UserFlag,
                _ => 0L,
            };
        }

        /// <summary>
        /// Messages built by map are Sent; those built by mapUnsent or createUnsentReply are
        /// Pending.
        /// </summary>
        public enum SentStatus
        {
            Pending = 0,
            Sent = 1,
            Read = 2,
            Failed = 3,
        }

        /// <summary>Which way history is loaded from an offset.</summary>
        public sealed class Direction : IEquatable<Direction>
        {
            /// <summary>
            /// A tag of 0 means forward and 1 means backward. The constructor is private, so only
            /// the two static instances exist.
            /// </summary>
            readonly int tag;
            Direction(int tag) { this.tag = tag; }

            public static Direction Forward { get; } = new Direction(0);
            public static Direction Backward { get; } = new Direction(1);

            public bool IsForward => tag == 0;
            public bool IsBackward => tag == 1;
            /// <summary>
            /// Runs the same test as IsForward.
            /// </summary>
            public bool IsDirect => tag == 0;

            /// <summary>
            /// Two directions are equal when their tags match; comparing with null gives false.
            /// </summary>
            public bool Equals(Direction other) => other != null && other.tag == tag;
            public override bool Equals(object obj) => Equals(obj as Direction);
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as Direction);
            public override int GetHashCode() => tag;
            public override string ToString() => tag == 0 ? "Forward" : "Backward";
        }

        /// <summary>
        /// A stored message: Id is the server id (or the random id while unsent), Peer the peer id.
        /// </summary>
        public sealed record DialogMessage(long Id, FSharpOption<long> RandomId, long Peer, SentStatus SentStatus, Message Message)
        {
            /// <summary>
            /// The date of an entry or service message; an empty message gives 0.
            /// </summary>
            public int Date => Message switch { Message.MessageEntry m => m.Item.Date, Message.MessageService s => s.Item.Date, _ => 0 };

            /// <summary>The message's text ("" for service and empty messages).</summary>
            public string Text => Message is Message.MessageEntry m ? m.Item.Message : "";

            /// <summary>The schema message (the F# record's Raw field).</summary>
            public Message Raw => Message;

            /// <summary>
            /// Each of these is null unless the message is of that kind. The properties below read
            /// whichever one is set and fall back to null (None) or false.
            /// </summary>
            MessageEntry Entry => Message is Message.MessageEntry m ? m.Item : null;
            MtProto.Api.Scheme.Common.MessageService Service => Message is Message.MessageService s ? s.Item : null;

            public bool Out => Entry?.Out ?? Service?.Out ?? false;
            public FSharpOption<int> FromId => Entry != null ? Entry.FromId : Service?.FromId;
            public FSharpOption<int> ReplyToMsgId => Entry != null ? Entry.ReplyToMsgId : Service?.ReplyToMsgId;
            /// <summary>
            /// Media, forward header and reply markup exist only on ordinary entries, so service
            /// messages give None for them.
            /// </summary>
            public FSharpOption<MessageMedia> Media => Entry?.Media;
            public FSharpOption<MessageFwdHeader> FwdFrom => Entry?.FwdFrom;
            public FSharpOption<ReplyMarkup> ReplyMarkup => Entry?.ReplyMarkup;

            /// <summary>The other user of a one-to-one dialog; None in chats and channels.</summary>
            public FSharpOption<int> Participant => SystemTypes.Peer.TryGetUserId(Peer);
        }

        public static class DialogMessageModule
        {
            /// <summary>
            /// Builds a new value on each read: an outgoing message with id 0, sent to user 0, with
            /// date 0 and empty text.
            /// </summary>
            public static MessageEntry defaultMessageEntry =>
                new MessageEntry(true, false, false, false, false, false, false, false, 0, null, SchemePeer.NewPeerUser(new PeerUser(0)),
                    null, null, null, 0, "", null, null, null, null, null, null, null, null);

            /// <summary>
            /// Finds the peer id of the dialog that a message belongs to.
            /// </summary>
            static long peerOf(Message message)
            {
                switch (message)
                {
                    case Message.MessageEntry m:
                        {
                            var e = m.Item;
                            // Incoming messages to a user belong to the sender's dialog.
                            if (!e.Out && e.ToId is SchemePeer.PeerUser && e.FromId != null) return (long)(uint)e.FromId.Value | Peer.UserFlag;
                            // Outgoing messages, messages to chats or channels, and incoming
                            // messages without a sender are all filed under the recipient.
                            // Example: when user 7 writes to us, Out is false, ToId is a user and
                            // FromId is 7, so the message goes under 0x100000007.
                            return Peer.fromPeer(e.ToId);
                        }
                    case Message.MessageService s:
                        {
                            var e = s.Item;
                            // Service messages follow the same rule as ordinary entries.
                            if (!e.Out && e.ToId is SchemePeer.PeerUser && e.FromId != null) return (long)(uint)e.FromId.Value | Peer.UserFlag;
                            return Peer.fromPeer(e.ToId);
                        }
                    default:
                        // Empty messages and unknown kinds carry no peer and get 0.
                        return 0L;
                }
            }

            /// <summary>
            /// Empty messages keep their id, and unknown kinds give 0.
            /// </summary>
            static int idOf(Message message) => message switch
            {
                Message.MessageEntry m => m.Item.Id,
                Message.MessageService s => s.Item.Id,
                Message.MessageEmpty e => e.Item.Id,
                _ => 0,
            };

            /// <summary>
            /// Wraps a message received from the server: it keeps its own id, has no random id and
            /// has status Sent.
            /// </summary>
            public static DialogMessage map(Message message) =>
                new DialogMessage(idOf(message), null, peerOf(message), SentStatus.Sent, message);

            /// <summary>An unsent message is keyed by its random id until the server answers.</summary>
            public static DialogMessage mapUnsent(long randomId, Message message) =>
                new DialogMessage(randomId, FSharpOption<long>.Some(randomId), peerOf(message), SentStatus.Pending, message);

            public static DialogMessage createUnsentReply(int selfId, long peerId, string text, int replyToMsgId, FSharpOption<MtProto.Api.Scheme.Common.MessageEntity[]> entities)
            {
                // Eight random bytes read as a long become the message's key until the server
                // gives it an id, so both Id and RandomId hold this value.
                var randomId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
                var d = defaultMessageEntry;
                // Builds an outgoing entry from selfId to the peer, replying to replyToMsgId and
                // stamped with the current Unix time. Unlike map, this takes the peer id as given
                // instead of deriving it with peerOf.
                var entry = new MessageEntry(true, false, false, false, false, false, false, false, 0, FSharpOption<int>.Some(selfId), Peer.toPeer(peerId),
                    null, null, FSharpOption<int>.Some(replyToMsgId), Messenger.Core.Date.getUnixTimestamp(), text, null, null, entities, null, null, null, null, null);
                return new DialogMessage(randomId, FSharpOption<long>.Some(randomId), peerId, SentStatus.Pending, Message.NewMessageEntry(entry));
            }
        }

        /// <summary>A contact of the phone's address book.</summary>
        public sealed record LocalContact(string Id, FSharpSet<string> Phones, string FirstName, string LastName);

        /// <summary>One part of a file upload: small files use Total = None, big ones carry the part count.</summary>
        public sealed record FileUpload(long FileId, int FilePart, FSharpOption<int> FileTotalParts, byte[] Bytes);
    }
}
