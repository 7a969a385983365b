// Messenger server replacement: dialogs, history, send/forward/delete, drafts, read marks, pins, notify settings and the
// update difference, answered from the in-memory store; new messages and changes reach the other
// sessions of every user they concern as pushed Updates, each pts step logged for updates.getDifference.
// Answers are built by field name (Make), so they follow the schema as it grows.
using System;
using System.Collections.Generic;
using System.Linq;
using Messenger.Core;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MessagesNs = MtProto.Api.Scheme.Messages;
using UpdatesNs = MtProto.Api.Scheme.Updates;

namespace Messenger.Server
{
    public sealed partial class Rpc
    {
        /// <summary>Users and chats an answer mentions.</summary>
        sealed class Refs
        {
            public readonly HashSet<int> Users = new HashSet<int>(), Chats = new HashSet<int>();
            public Refs Add(PeerKey k) { if (k.Kind == 0) Users.Add(k.Id); else Chats.Add(k.Id); return this; }
            public Refs Add(MessageRecord m)
            {
                Users.Add(m.FromId); Add(m.To);
                if (m.FwdFromId is int f) Users.Add(f);
                if (m.FwdChannelId is int fc) Chats.Add(fc);
                if (Make.Get(m.ActionValues, "Users") is int[] us) Users.UnionWith(us);
                if (Make.Get(m.ActionValues, "UserId") is int u) Users.Add(u);
                return this;
            }
        }

        object AnswerMessages(RpcContext c, UserRecord me, object request)
        {
            lock (store.Gate)
                switch (request)
                {
                    case Updates_GetDifference r: return Difference(me, r.Pts, r.Date);
                    case Messages_GetDialogs r: return Dialogs(me, r);
                    case Messages_GetPeerDialogs r: return PeerDialogs(me, r.Peers.Select(p => (p as InputDialogPeer.InputDialogPeerEntry)?.Item.Peer));
                    case Messages_GetHistory r: return History(me, r);
                    case Messages_GetMessages r: return MessagesById(me, r.Id.Select(x => Make.Get(x, "Id") is int id ? id : 0).ToArray());
                    case Messages_SendMessage r: return SendMessage(c, me, r);
                    case Messages_ForwardMessages r: return Forward(c, me, r);
                    case Messages_DeleteMessages r: return DeleteMessages(c, me, r.Revoke, r.Id);
                    case Messages_DeleteHistory r: return DeleteHistory(c, me, r);
                    case Messages_SaveDraft r: return SaveDraft(c, me, r);
                    case Messages_ReadHistory r: return ReadHistory(c, me, r.Peer, r.MaxId);
                    case Messages_MarkDialogUnread r:
                        if (!(Resolve((r.Peer as InputDialogPeer.InputDialogPeerEntry)?.Item.Peer, me) is PeerKey mk) || !me.Dialogs.TryGetValue(mk, out var md)) return Error(400, "PEER_ID_INVALID");
                        md.UnreadMark = r.Unread;
                        return Bool.BoolTrue;
                    case Messages_ToggleDialogPin r: return TogglePin(c, me, r.Pinned, (r.Peer as InputDialogPeer.InputDialogPeerEntry)?.Item.Peer);
                    case Account_UpdateNotifySettings r: return NotifySettings(c, me, r);
                    case Account_UpdateStatus r: return UpdateStatus(c, me, r.Offline.IsBoolTrue);
                    case Messages_SetTyping r: return SetTyping(c, me, r);
                    default: return AnswerChats(c, me, request);
                }
        }

        static int Now => Date.getUnixTimestamp();
        static int? Opt(FSharpOption<int> o) => o == null ? (int?)null : o.Value;

        PeerKey? Resolve(InputPeer p, UserRecord me)
        {
            switch (p)
            {
                case InputPeer.InputPeerUser x: return store.Users.ContainsKey(x.Item.UserId) ? PeerKey.User(x.Item.UserId) : (PeerKey?)null;
                case InputPeer.InputPeerChat x: return store.Chats.TryGetValue(x.Item.ChatId, out var g) && !g.IsChannel ? g.Key : (PeerKey?)null;
                case InputPeer.InputPeerChannel x: return store.Chats.TryGetValue(x.Item.ChannelId, out var ch) && ch.IsChannel ? ch.Key : (PeerKey?)null;
                default: return p != null && p.IsInputPeerSelf ? PeerKey.User(me.Id) : (PeerKey?)null;
            }
        }

        static Peer PeerOf(PeerKey k) =>
            k.Kind == 0 ? Peer.NewPeerUser(new PeerUser(k.Id)) : k.Kind == 1 ? Peer.NewPeerChat(new PeerChat(k.Id)) : Peer.NewPeerChannel(new PeerChannel(k.Id));

        Message MessageOf(MessageRecord m, int viewer)
        {
            bool post = m.Post;
            // Views is fixed at 1 for every channel post, where Telegram reports the post's actual
            // view count.
            var fields = new
            {
                Out = m.FromId == viewer, Post = post, Id = m.Id, FromId = post ? (int?)null : m.FromId, ToId = PeerOf(m.To),
                FwdFrom = m.FwdDate == 0 ? null : Make.Of<MessageFwdHeader>(new { FromId = m.FwdFromId, Date = m.FwdDate, ChannelId = m.FwdChannelId, ChannelPost = m.FwdChannelPost }),
                ReplyToMsgId = m.ReplyTo, Date = m.Date, Message = m.Text, Views = post ? (int?)1 : null,
                Action = m.Action == null ? null : Make.Case<MessageAction>(m.Action, m.ActionValues), Media = m.Media,
            };
            return Make.Case<Message>(m.Action == null ? "MessageEntry" : "MessageService", fields);
        }

        Chat ChatOf(ChatRecord g, UserRecord me) => Make.Case<Chat>(g.IsChannel ? "Channel" : "ChatEntry", new
        {
            Id = g.Id, AccessHash = g.AccessHash, Title = g.Title, Date = g.Date, Creator = g.CreatorId == me.Id, Left = !g.Members.ContainsKey(me.Id),
            Broadcast = g.Broadcast, Megagroup = g.Megagroup, ParticipantsCount = g.Members.Count, Version = g.Version, Photo = ChatPhotoOf(g),
        });

        User[] UsersOf(UserRecord me, IEnumerable<int> ids) =>
            ids.Append(me.Id).Distinct().Where(store.Users.ContainsKey).Select(id => AccountUser(store.Users[id], me)).ToArray();
        Chat[] ChatsOf(UserRecord me, IEnumerable<int> ids) => ids.Distinct().Where(store.Chats.ContainsKey).Select(id => ChatOf(store.Chats[id], me)).ToArray();

        Updates UpdatesOf(UserRecord me, IEnumerable<Update> updates, Refs refs) => Make.Case<Updates>("UpdatesEntry", new
        {
            Updates = updates.ToArray(), Users = UsersOf(me, refs.Users), Chats = ChatsOf(me, refs.Chats), Date = Now, Seq = 0,
        });

        /// <summary>Queues updates for every connected session of u except the requesting one.</summary>
        void PushTo(RpcContext c, UserRecord u, object updates)
        {
            foreach (var s in store.Sessions.Values)
                if (s.AuthKey.UserId == u.Id && s.Connection != null && s != c.Session) c.Push(s, updates);
        }

        void PushTo(RpcContext c, UserRecord u, Update update, Refs refs = null) => PushTo(c, u, UpdatesOf(u, new[] { update }, refs ?? new Refs()));

        Update NewMessageUpdate(MessageRecord m, int viewer, int pts, int count) =>
            Make.Case<Update>(m.To.Kind == 2 ? "UpdateNewChannelMessage" : "UpdateNewMessage", new { Message = MessageOf(m, viewer), Pts = pts, PtsCount = count });

        /// <summary>What u's other sessions get for a new message: the short form for plain text, else the full one.</summary>
        object NewMessageUpdates(UserRecord u, MessageRecord m, int pts)
        {
            if (m.Action != null || m.Media != null || m.FwdDate != 0 || m.To.Kind == 2) return UpdatesOf(u, new[] { NewMessageUpdate(m, u.Id, pts, 1) }, new Refs().Add(m));
            var f = new
            {
                Out = m.FromId == u.Id, Id = m.Id, UserId = m.FromId == u.Id ? m.To.Id : m.FromId, FromId = m.FromId, ChatId = m.To.Id,
                Message = m.Text, Pts = pts, PtsCount = 1, Date = m.Date, ReplyToMsgId = m.ReplyTo,
            };
            return Make.Case<Updates>(m.To.Kind == 0 ? "UpdateShortMessage" : "UpdateShortChatMessage", f);
        }

        RpcError CanWrite(UserRecord me, PeerKey to)
        {
            if (to.Kind == 0) return null;
            var g = store.Chats[to.Id];
            if (!g.Members.ContainsKey(me.Id)) return Error(403, "CHAT_WRITE_FORBIDDEN");
            return g.IsChannel && g.Broadcast && g.CreatorId != me.Id ? Error(403, "CHAT_ADMIN_REQUIRED") : null;
        }

        /// <summary>Numbers and stores m in every box that gets it, logs the pts steps and pushes it; returns the sender's pts.</summary>
        (int pts, int count) Deliver(RpcContext c, UserRecord me, MessageRecord m)
        {
            m.Date = Now; m.Seq = ++store.LastSeq;
            if (m.To.Kind == 2)
            {
                var ch = store.Chats[m.To.Id];
                m.Id = ++ch.LastMessageId; m.Post = ch.Broadcast; ch.Messages[m.Id] = m; ch.Pts++;
                foreach (var uid in ch.Members.Keys)
                {
                    var u = store.Users[uid];
                    store.Dialog(u, ch.Key);
                    PushTo(c, u, NewMessageUpdates(u, m, ch.Pts));
                }
                return (ch.Pts, 1);
            }
            m.Id = ++store.LastMessageId;
            var members = m.To.Kind == 0 ? new[] { me.Id, m.To.Id }.Distinct().ToArray() : store.Chats[m.To.Id].Members.Keys.ToArray();
            int myPts = me.Pts;
            foreach (var uid in members)
            {
                var u = store.Users[uid];
                store.Dialog(u, Store.DialogPeerOf(m, uid)).Messages[m.Id] = m;
                int pts = store.AddPts(u, 1, m);
                if (u == me) myPts = pts;
                PushTo(c, u, NewMessageUpdates(u, m, pts));
                PushOffline(u, m);
            }
            return (myPts, 1);
        }

        object SentAnswer(UserRecord me, MessageRecord m, int pts, int count, long randomId) => m.To.Kind == 0
            ? Make.Case<Updates>("UpdateShortSentMessage", new { Out = true, Id = m.Id, Pts = pts, PtsCount = count, Date = m.Date })
            : UpdatesOf(me, new[] { Make.Case<Update>("UpdateMessageID", new { Id = m.Id, RandomId = randomId }), NewMessageUpdate(m, me.Id, pts, count) }, new Refs().Add(m));

        object SendMessage(RpcContext c, UserRecord me, Messages_SendMessage r)
        {
            if (!(Resolve(r.Peer, me) is PeerKey to)) return Error(400, "PEER_ID_INVALID");
            if (me.RandomIds.TryGetValue(r.RandomId, out var sent)) return SentAnswer(me, sent, to.Kind == 2 ? store.Chats[to.Id].Pts : me.Pts, 0, r.RandomId);
            if (string.IsNullOrWhiteSpace(r.Message)) return Error(400, "MESSAGE_EMPTY");
            var err = CanWrite(me, to);
            if (err != null) return err;
            var m = new MessageRecord { FromId = me.Id, To = to, Text = r.Message, ReplyTo = Opt(r.ReplyToMsgId) };
            var (pts, count) = Deliver(c, me, m);
            me.RandomIds[r.RandomId] = m;
            if (r.ClearDraft && me.Dialogs.TryGetValue(to, out var d)) d.DraftText = null;
            return SentAnswer(me, m, pts, count, r.RandomId);
        }

        object Forward(RpcContext c, UserRecord me, Messages_ForwardMessages r)
        {
            if (!(Resolve(r.FromPeer, me) is PeerKey from) || !(Resolve(r.ToPeer, me) is PeerKey to)) return Error(400, "PEER_ID_INVALID");
            var err = CanWrite(me, to);
            if (err != null) return err;
            var source = me.Dialogs.TryGetValue(from, out var d) ? store.MessagesOf(d).ToDictionary(m => m.Id) : new Dictionary<int, MessageRecord>();
            var updates = new List<Update>();
            var refs = new Refs().Add(to);
            for (int i = 0; i < r.Id.Length; i++)
            {
                long rid = i < r.RandomId.Length ? r.RandomId[i] : 0;
                if (!source.TryGetValue(r.Id[i], out var o) || o.Action != null) continue;
                if (!me.RandomIds.TryGetValue(rid, out var m))
                {
                    m = new MessageRecord { FromId = me.Id, To = to, Text = o.Text, Media = o.Media };
                    if (!r.NoFwdFrom && o.FwdDate != 0) { m.FwdDate = o.FwdDate; m.FwdFromId = o.FwdFromId; m.FwdChannelId = o.FwdChannelId; m.FwdChannelPost = o.FwdChannelPost; }
                    else if (!r.NoFwdFrom) { m.FwdDate = o.Date; m.FwdFromId = o.Post ? (int?)null : o.FromId; m.FwdChannelId = o.Post ? o.To.Id : (int?)null; m.FwdChannelPost = o.Post ? o.Id : (int?)null; }
                    var (pts, count) = Deliver(c, me, m);
                    me.RandomIds[rid] = m;
                    updates.Add(NewMessageUpdate(m, me.Id, pts, count));
                }
                updates.Insert(0, Make.Case<Update>("UpdateMessageID", new { Id = m.Id, RandomId = rid }));
                refs.Add(m);
            }
            return UpdatesOf(me, updates, refs);
        }

        /// <summary>Logs and pushes the deletion of ids from u's boxes.</summary>
        void Deleted(RpcContext c, UserRecord u, List<int> ids)
        {
            if (ids.Count == 0) return;
            var update = Make.Case<Update>("UpdateDeleteMessages", new { Messages = ids.ToArray(), Pts = u.Pts + ids.Count, PtsCount = ids.Count });
            store.AddPts(u, ids.Count, update: update);
            PushTo(c, u, update);
        }

        /// <summary>Removes messages from u's dialog boxes and, with revoke, from the other members' boxes too.</summary>
        void Remove(RpcContext c, UserRecord me, IEnumerable<MessageRecord> messages, bool revoke)
        {
            var removed = new Dictionary<UserRecord, List<int>> { [me] = new List<int>() };
            foreach (var m in messages.ToList())
            {
                var members = !revoke ? new[] { me.Id } : m.To.Kind == 0 ? new[] { m.FromId, m.To.Id } : store.Chats[m.To.Id].Members.Keys.Append(me.Id).ToArray();
                foreach (var uid in members.Distinct())
                {
                    var u = store.Users[uid];
                    if (u.Dialogs.TryGetValue(Store.DialogPeerOf(m, uid), out var d) && d.Messages.Remove(m.Id))
                        (removed.TryGetValue(u, out var l) ? l : removed[u] = new List<int>()).Add(m.Id);
                }
            }
            foreach (var (u, ids) in removed) Deleted(c, u, ids);
        }

        object DeleteMessages(RpcContext c, UserRecord me, bool revoke, int[] ids)
        {
            int before = me.Pts;
            Remove(c, me, me.Dialogs.Values.SelectMany(d => d.Messages.Values).Where(m => ids.Contains(m.Id)), revoke);
            return Make.Of<MessagesNs.AffectedMessages>(new { Pts = me.Pts, PtsCount = me.Pts - before });
        }

        object DeleteHistory(RpcContext c, UserRecord me, Messages_DeleteHistory r)
        {
            if (!(Resolve(r.Peer, me) is PeerKey k)) return Error(400, "PEER_ID_INVALID");
            int before = me.Pts;
            if (me.Dialogs.TryGetValue(k, out var d))
            {
                int max = r.MaxId > 0 ? r.MaxId : int.MaxValue;
                if (k.Kind == 2) d.ClearedUpTo = Math.Max(d.ClearedUpTo, Math.Min(max, store.TopOf(d)?.Id ?? 0));
                Remove(c, me, d.Messages.Values.Where(m => m.Id <= max), r.Revoke && k.Kind == 0);
                if (!r.JustClear) me.Dialogs.Remove(k);
            }
            return Make.Of<MessagesNs.AffectedHistory>(new { Pts = me.Pts, PtsCount = me.Pts - before, Offset = 0 });
        }

        DraftMessage DraftOf(DialogRecord d) => d.DraftText == null ? DraftMessage.DraftMessageEmpty
            : Make.Case<DraftMessage>("DraftMessageEntry", new { ReplyToMsgId = d.DraftReplyTo, Message = d.DraftText, Date = d.DraftDate });

        object SaveDraft(RpcContext c, UserRecord me, Messages_SaveDraft r)
        {
            if (!(Resolve(r.Peer, me) is PeerKey k)) return Error(400, "PEER_ID_INVALID");
            var d = store.Dialog(me, k);
            d.DraftText = string.IsNullOrEmpty(r.Message) ? null : r.Message;
            d.DraftReplyTo = Opt(r.ReplyToMsgId);
            d.DraftDate = Now;
            PushTo(c, me, Make.Case<Update>("UpdateDraftMessage", new { Peer = PeerOf(k), Draft = DraftOf(d) }), new Refs().Add(k));
            return Bool.BoolTrue;
        }

        object ReadHistory(RpcContext c, UserRecord me, InputPeer peer, int maxId)
        {
            if (!(Resolve(peer, me) is PeerKey k)) return Error(400, "PEER_ID_INVALID");
            int before = me.Pts;
            if (me.Dialogs.TryGetValue(k, out var d))
            {
                int top = store.TopOf(d)?.Id ?? 0;
                if (maxId <= 0 || maxId > top) maxId = top;
                d.UnreadMark = false;
                if (maxId > d.ReadInboxMaxId)
                {
                    d.ReadInboxMaxId = maxId;
                    var update = Make.Case<Update>("UpdateReadHistoryInbox", new { Peer = PeerOf(k), MaxId = maxId, StillUnreadCount = store.UnreadOf(me, d), Pts = me.Pts + 1, PtsCount = 1 });
                    store.AddPts(me, 1, update: update);
                    PushTo(c, me, update, new Refs().Add(k));
                    // The senders learn that their messages were read.
                    var others = k.Kind == 0 ? new[] { k.Id } : k.Kind == 1 ? store.Chats[k.Id].Members.Keys.ToArray() : new int[0];
                    foreach (var uid in others.Where(x => x != me.Id))
                    {
                        var u = store.Users[uid];
                        var theirs = k.Kind == 0 ? PeerKey.User(me.Id) : k;
                        if (!u.Dialogs.TryGetValue(theirs, out var od) || od.ReadOutboxMaxId >= maxId) continue;
                        od.ReadOutboxMaxId = maxId;
                        var outbox = Make.Case<Update>("UpdateReadHistoryOutbox", new { Peer = PeerOf(theirs), MaxId = maxId, Pts = u.Pts + 1, PtsCount = 1 });
                        store.AddPts(u, 1, update: outbox);
                        PushTo(c, u, outbox, new Refs().Add(theirs));
                    }
                }
            }
            return Make.Of<MessagesNs.AffectedMessages>(new { Pts = me.Pts, PtsCount = me.Pts - before });
        }

        object TogglePin(RpcContext c, UserRecord me, bool pinned, InputPeer peer)
        {
            if (!(Resolve(peer, me) is PeerKey k) || !me.Dialogs.TryGetValue(k, out var d)) return Error(400, "PEER_ID_INVALID");
            d.Pinned = pinned;
            d.PinOrder = ++store.LastSeq;
            PushTo(c, me, Make.Case<Update>("UpdateDialogPinned", new { Pinned = pinned, Peer = new { Peer = PeerOf(k) } }), new Refs().Add(k));
            return Bool.BoolTrue;
        }

        PeerNotifySettings NotifyOf(DialogRecord d) =>
            Make.Of<PeerNotifySettings>(new { ShowPreviews = d?.ShowPreviews, Silent = d?.Silent, MuteUntil = d?.MuteUntil, Sound = d?.Sound });

        static bool? OptBool(FSharpOption<Bool> o) => o == null ? (bool?)null : o.Value.IsBoolTrue;

        object NotifySettings(RpcContext c, UserRecord me, Account_UpdateNotifySettings r)
        {
            // A single peer's settings go with its dialog; the users/chats/broadcasts defaults are kept per account.
            if (!(Resolve((r.Peer as InputNotifyPeer.InputNotifyPeerEntry)?.Item.Peer, me) is PeerKey k)) return KindNotifySettings(me, r);
            var d = store.Dialog(me, k);
            var s = r.Settings;
            d.ShowPreviews = OptBool(s.ShowPreviews);
            d.Silent = OptBool(s.Silent);
            d.MuteUntil = Opt(s.MuteUntil);
            d.Sound = s.Sound?.Value;
            PushTo(c, me, Make.Case<Update>("UpdateNotifySettings", new { Peer = new { Peer = PeerOf(k) }, NotifySettings = NotifyOf(d) }), new Refs().Add(k));
            return Bool.BoolTrue;
        }

        static UserStatus StatusOf(UserRecord u) =>
            u.OnlineUntil > Now ? Make.Case<UserStatus>("UserStatusOnline", new { Expires = u.OnlineUntil })
            : u.WasOnline > 0 ? Make.Case<UserStatus>("UserStatusOffline", new { WasOnline = u.WasOnline }) : UserStatus.UserStatusRecently;

        /// <summary>Online/offline: the users who have a dialog with me, and whom my last-seen rule lets see it, see the new status.</summary>
        object UpdateStatus(RpcContext c, UserRecord me, bool offline)
        {
            if (offline) { me.OnlineUntil = 0; me.WasOnline = Now; } else me.OnlineUntil = Now + 300;
            var update = Make.Case<Update>("UpdateUserStatus", new { UserId = me.Id, Status = StatusOf(me) });
            foreach (var u in store.Users.Values.Where(u => u != me && u.Dialogs.ContainsKey(PeerKey.User(me.Id)) && Allows(me, InputPrivacyKey.InputPrivacyKeyStatusTimestamp.Tag, u))) PushTo(c, u, update);
            return Bool.BoolTrue;
        }

        /// <summary>Typing (or another action) goes to the other side of a private chat, or to the group's other members, as UpdateShort.</summary>
        object SetTyping(RpcContext c, UserRecord me, Messages_SetTyping r)
        {
            if (!(Resolve(r.Peer, me) is PeerKey k) || k.Kind == 2) return Error(400, "PEER_ID_INVALID");
            var update = k.Kind == 0 ? Make.Case<Update>("UpdateUserTyping", new { UserId = me.Id, Action = r.Action })
                : Make.Case<Update>("UpdateChatUserTyping", new { ChatId = k.Id, UserId = me.Id, Action = r.Action });
            foreach (var uid in k.Kind == 0 ? new[] { k.Id } : store.Chats[k.Id].Members.Keys.ToArray())
                if (uid != me.Id) PushTo(c, store.Users[uid], Make.Case<Updates>("UpdateShort", new { Update = update, Date = Now }));
            return Bool.BoolTrue;
        }

        Dialog DialogOf(UserRecord me, DialogRecord d) => Make.Of<Dialog>(new
        {
            Pinned = d.Pinned, UnreadMark = d.UnreadMark, Peer = PeerOf(d.Peer), TopMessage = store.TopOf(d)?.Id ?? 0, ReadInboxMaxId = d.ReadInboxMaxId,
            ReadOutboxMaxId = d.ReadOutboxMaxId, UnreadCount = store.UnreadOf(me, d), NotifySettings = NotifyOf(d),
            Pts = d.Peer.Kind == 2 ? store.Chats[d.Peer.Id].Pts : (int?)null, Draft = d.DraftText == null ? null : DraftOf(d),
        });

        /// <summary>Dialogs, their top messages and the users and chats they mention.</summary>
        object DialogsAnswer(UserRecord me, List<DialogRecord> page, Func<object, object> make, int count)
        {
            var refs = new Refs();
            var tops = page.Select(d => { refs.Add(d.Peer); var m = store.TopOf(d); if (m != null) refs.Add(m); return m; }).Where(m => m != null);
            return make(new
            {
                Count = count, Dialogs = page.Select(d => DialogOf(me, d)).ToArray(), Messages = tops.Select(m => MessageOf(m, me.Id)).ToArray(),
                Chats = ChatsOf(me, refs.Chats), Users = UsersOf(me, refs.Users), State = State(me),
            });
        }

        object Dialogs(UserRecord me, Messages_GetDialogs r)
        {
            var list = store.OrderedDialogs(me).Where(d => !(r.ExcludePinned && d.Pinned)).ToList();
            int start = 0;
            if (Resolve(r.OffsetPeer, me) is PeerKey after && list.FindIndex(d => d.Peer == after) is int i && i >= 0) start = i + 1;
            else if (r.OffsetDate > 0) { start = list.FindIndex(d => !d.Pinned && (store.TopOf(d)?.Date ?? d.Created) < r.OffsetDate); if (start < 0) start = list.Count; }
            var page = list.Skip(start).Take(r.Limit > 0 ? r.Limit : 100).ToList();
            return DialogsAnswer(me, page, f => page.Count == list.Count ? Make.Of<MessagesNs.Dialogs>(f) : Make.Case<MessagesNs.Dialogs>("DialogsSlice", f), list.Count);
        }

        object PeerDialogs(UserRecord me, IEnumerable<InputPeer> peers)
        {
            var page = peers.Select(p => Resolve(p, me) is PeerKey k && me.Dialogs.TryGetValue(k, out var d) ? d : null).Where(d => d != null).Distinct().ToList();
            return DialogsAnswer(me, page, f => Make.Of<MessagesNs.PeerDialogs>(f), page.Count);
        }

        object History(UserRecord me, Messages_GetHistory r)
        {
            if (!(Resolve(r.Peer, me) is PeerKey k)) return Error(400, "PEER_ID_INVALID");
            var all = me.Dialogs.TryGetValue(k, out var d) ? store.MessagesOf(d).Reverse().ToList() : new List<MessageRecord>();
            int start = r.OffsetId > 0 ? all.FindIndex(m => m.Id < r.OffsetId) : r.OffsetDate > 0 ? all.FindIndex(m => m.Date < r.OffsetDate) : 0;
            if (start < 0) start = all.Count;
            start += r.AddOffset;
            int end = Math.Clamp(start + (r.Limit > 0 ? r.Limit : 100), 0, all.Count);
            start = Math.Clamp(start, 0, all.Count);
            var page = all.Skip(start).Take(end - start).Where(m => (r.MaxId <= 0 || m.Id < r.MaxId) && m.Id > r.MinId).ToList();
            var refs = new Refs().Add(k);
            foreach (var m in page) refs.Add(m);
            var f = new
            {
                Count = all.Count, Pts = k.Kind == 2 ? store.Chats[k.Id].Pts : 0, Messages = page.Select(m => MessageOf(m, me.Id)).ToArray(),
                Chats = ChatsOf(me, refs.Chats), Users = UsersOf(me, refs.Users),
            };
            return Make.Case<MessagesNs.Messages>(k.Kind == 2 ? "ChannelMessages" : page.Count == all.Count ? "MessagesEntry" : "MessagesSlice", f);
        }

        /// <summary>messages.getMessages: the messages with these ids in u's private and group dialogs.</summary>
        object MessagesById(UserRecord me, int[] ids)
        {
            var found = me.Dialogs.Values.SelectMany(d => d.Messages.Values).Where(m => ids.Contains(m.Id)).OrderBy(m => m.Id).ToList();
            var refs = new Refs();
            foreach (var m in found) refs.Add(m);
            return Make.Case<MessagesNs.Messages>("MessagesEntry", new
            {
                Messages = found.Select(m => MessageOf(m, me.Id)).ToArray(), Chats = ChatsOf(me, refs.Chats), Users = UsersOf(me, refs.Users),
            });
        }

        /// <summary>What u missed since pts: the new messages still in u's boxes and the other logged updates; channels with
        /// posts since date get UpdateChannelTooLong (the app then loads their history).</summary>
        object Difference(UserRecord me, int pts, int date)
        {
            var entries = me.Log.Where(e => e.Pts > pts).ToList();
            var refs = new Refs();
            var messages = entries.Select(e => e.NewMessage)
                .Where(m => m != null && me.Dialogs.TryGetValue(Store.DialogPeerOf(m, me.Id), out var d) && (m.To.Kind == 2 || d.Messages.ContainsKey(m.Id)))
                .Select(m => { refs.Add(m); return MessageOf(m, me.Id); }).ToArray();
            // The answer is always a full DifferenceEntry, even when nothing is new. Telegram
            // answers differenceEmpty when nothing changed and differenceSlice when the gap is
            // large.
            return Make.Case<UpdatesNs.Difference>("DifferenceEntry", new
            {
                NewMessages = messages,
                OtherUpdates = entries.Where(e => e.Update != null).Select(e => (Update)e.Update).Concat(store.Chats.Values
                    .Where(g => g.IsChannel && g.Members.ContainsKey(me.Id) && g.Messages.Count > 0 && g.Messages.Values.Last().Date >= date)
                    .Select(g => { refs.Add(g.Key); return Make.Case<Update>("UpdateChannelTooLong", new { ChannelId = g.Id, Pts = g.Pts }); })).ToArray(),
                Chats = ChatsOf(me, refs.Chats), Users = UsersOf(me, refs.Users), State = State(me),
            });
        }
    }
}
