// Messenger server replacement: messages, dialogs, chats/channels and the per-user update log in the in-memory store.
// Private and group messages take ids from one server-wide counter (each member's box holds the same
// record); a channel numbers its own messages and keeps its own pts.
using System.Collections.Generic;
using System.Linq;

namespace Messenger.Server
{
    /// <summary>A peer: Kind 0 user, 1 basic group, 2 channel.</summary>
    public readonly record struct PeerKey(int Kind, int Id)
    {
        public static PeerKey User(int id) => new PeerKey(0, id);
    }

    public sealed class MessageRecord
    {
        public int Id, FromId, Date;
        /// <summary>Server-wide order of creation (dialogs sort by their top message's Seq).</summary>
        public long Seq;
        public PeerKey To;
        public string Text = "";
        public int? ReplyTo;
        /// <summary>Forward header: original sender (or channel and post) and date; FwdDate 0 when not forwarded.</summary>
        public int? FwdFromId, FwdChannelId, FwdChannelPost;
        public int FwdDate;
        public bool Post;
        /// <summary>A service message: the MessageAction case name and its fields (null: a text message).</summary>
        public string Action;
        public object ActionValues;
        /// <summary>The message's media (a Common.MessageMedia; null: none).</summary>
        public object Media;
    }

    /// <summary>One dialog in a user's list: its messages (not for channels, whose messages live in the channel),
    /// read marks, pin, notify settings and draft.</summary>
    public sealed class DialogRecord
    {
        public PeerKey Peer;
        public readonly SortedDictionary<int, MessageRecord> Messages = new SortedDictionary<int, MessageRecord>();
        public int ReadInboxMaxId, ReadOutboxMaxId, Created;
        public long CreatedSeq;
        /// <summary>Channel dialogs: messages up to this id were cleared for this user.</summary>
        public int ClearedUpTo;
        public bool Pinned, UnreadMark;
        public long PinOrder;
        public int? MuteUntil;
        public bool? Silent, ShowPreviews;
        public string Sound;
        public string DraftText;
        public int? DraftReplyTo;
        public int DraftDate;
    }

    /// <summary>A basic group or a channel.</summary>
    public sealed class ChatRecord
    {
        public int Id, CreatorId, Date, Version = 1, LastMessageId, Pts = 1;
        public long AccessHash;
        public bool IsChannel, Broadcast, Megagroup;
        public string Title = "", About = "", InviteHash;
        /// <summary>Members: user id to (inviter, date joined).</summary>
        public readonly Dictionary<int, (int Inviter, int Date)> Members = new Dictionary<int, (int, int)>();
        /// <summary>Channel messages (basic-group messages live in the members' dialogs).</summary>
        public readonly SortedDictionary<int, MessageRecord> Messages = new SortedDictionary<int, MessageRecord>();
        public PeerKey Key => new PeerKey(IsChannel ? 2 : 1, Id);
    }

    /// <summary>One pts step of a user: a new message, or another update (a Common.Update object).</summary>
    public sealed class PtsEntry
    {
        public int Pts, PtsCount;
        public MessageRecord NewMessage;
        public object Update;
    }

    public sealed partial class Store
    {
        /// <summary>Guards everything below and the per-user message state.</summary>
        public readonly object Gate = new object();
        public readonly Dictionary<int, ChatRecord> Chats = new Dictionary<int, ChatRecord>();
        public int LastMessageId, LastChatId;
        public long LastSeq;

        /// <summary>The dialog a message belongs to, seen by user viewer.</summary>
        public static PeerKey DialogPeerOf(MessageRecord m, int viewer) =>
            m.To.Kind != 0 || m.FromId == viewer ? m.To : PeerKey.User(m.FromId);

        public DialogRecord Dialog(UserRecord u, PeerKey peer)
        {
            if (!u.Dialogs.TryGetValue(peer, out var d))
                u.Dialogs[peer] = d = new DialogRecord { Peer = peer, Created = Messenger.Core.Date.getUnixTimestamp(), CreatedSeq = ++LastSeq };
            return d;
        }

        /// <summary>The messages of a dialog, oldest first.</summary>
        public IEnumerable<MessageRecord> MessagesOf(DialogRecord d) =>
            d.Peer.Kind == 2 ? (Chats.TryGetValue(d.Peer.Id, out var c) ? c.Messages.Values.Where(m => m.Id > d.ClearedUpTo) : Enumerable.Empty<MessageRecord>())
            : d.Messages.Values;

        public MessageRecord TopOf(DialogRecord d) => MessagesOf(d).LastOrDefault();

        public int UnreadOf(UserRecord u, DialogRecord d) => MessagesOf(d).Count(m => m.FromId != u.Id && m.Id > d.ReadInboxMaxId);

        /// <summary>A user's dialogs in server order: pinned (last pinned first), then by latest message.</summary>
        public List<DialogRecord> OrderedDialogs(UserRecord u) =>
            u.Dialogs.Values.OrderByDescending(d => d.Pinned).ThenByDescending(d => d.Pinned ? d.PinOrder : 0)
                .ThenByDescending(d => TopOf(d)?.Seq ?? d.CreatedSeq).ToList();

        /// <summary>Adds a pts step to u's log; returns the new pts.</summary>
        public int AddPts(UserRecord u, int count, MessageRecord newMessage = null, object update = null)
        {
            u.Pts += count;
            u.Log.Add(new PtsEntry { Pts = u.Pts, PtsCount = count, NewMessage = newMessage, Update = update });
            return u.Pts;
        }
    }
}
