// Messenger server replacement: contacts, basic groups and channels: create, invite, join by link, leave,
// full info and participants, from the in-memory store; members get the service messages as updates.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using ChannelsNs = MtProto.Api.Scheme.Channels;
using ContactsNs = MtProto.Api.Scheme.Contacts;
using MessagesNs = MtProto.Api.Scheme.Messages;

namespace Messenger.Server
{
    public sealed partial class Rpc
    {
        object AnswerChats(RpcContext c, UserRecord me, object request)
        {
            switch (request)
            {
                case Contacts_GetContacts _: return GetContacts(me);
                case Contacts_ImportContacts r: return ImportContacts(me, r);
                case Contacts_AddContact r:
                    if (!(InputUserOf(r.Id, me) is UserRecord added) || added == me) return Error(400, "CONTACT_ID_INVALID");
                    me.Contacts.Add(added.Id);
                    return UpdatesOf(me, new Update[0], new Refs().Add(PeerKey.User(added.Id)));
                case Contacts_DeleteContacts r:
                    foreach (var u in r.Id.Select(x => InputUserOf(x, me)).Where(u => u != null)) me.Contacts.Remove(u.Id);
                    return Bool.BoolTrue;
                case Messages_CreateChat r: return CreateChat(c, me, r);
                case Messages_DeleteChatUser r: return DeleteChatUser(c, me, r);
                case Messages_GetFullChat r:
                    return store.Chats.TryGetValue(r.ChatId, out var g) && !g.IsChannel ? FullChat(me, g) : Error(400, "CHAT_ID_INVALID");
                case Channels_CreateChannel r: return CreateChannel(c, me, r);
                case Channels_InviteToChannel r: return Join(c, me, ChannelOf(r.Channel), r.Users.Select(x => InputUserOf(x, me)).Where(u => u != null).ToArray(), "MessageActionChatAddUser");
                case Channels_JoinChannel r: return Join(c, me, ChannelOf(r.Channel), new[] { me }, "MessageActionChatAddUser");
                case Channels_LeaveChannel r: return LeaveChannel(me, ChannelOf(r.Channel));
                case Channels_GetFullChannel r: return ChannelOf(r.Channel) is ChatRecord ch ? FullChat(me, ch) : Error(400, "CHANNEL_INVALID");
                case Channels_GetParticipants r: return Participants(me, ChannelOf(r.Channel), r.Offset, r.Limit);
                // A free name: true, a taken one: false; a name no channel may have gets its error.
                case Channels_CheckUsername r: return ChannelNameError(r.Username, me, null) is RpcError e ? e.ErrorMessage == "USERNAME_INVALID" ? e : Bool.BoolFalse : Bool.BoolTrue;
                case Channels_UpdateUsername r: return UpdateChannelName(me, ChannelOf(r.Channel), r.Username);
                case Messages_ExportChatInvite r: return ExportInvite(me, r.Peer);
                case Messages_CheckChatInvite r: return CheckInvite(me, r.Hash);
                case Messages_ImportChatInvite r:
                    var byLink = ByLink(r.Hash);
                    if (byLink == null) return Error(400, "INVITE_HASH_INVALID");
                    return byLink.Members.ContainsKey(me.Id) ? Error(400, "USER_ALREADY_PARTICIPANT") : Join(c, me, byLink, new[] { me }, "MessageActionChatJoinedByLink");
                default: return AnswerCalls(c, me, request) ?? AnswerProfile(c, me, request) ?? AnswerAccount(c, me, request) ?? AnswerFiles(c, me, request) ?? AnswerPush(c, me, request) ?? AnswerChatPhotos(c, me, request) ?? AnswerChatAbout(c, me, request);
            }
        }

        /// <summary>
        /// The request's hash is never read, so the whole contact list always comes back. Telegram
        /// answers contacts.contactsNotModified when the hash matches.
        /// </summary>
        object GetContacts(UserRecord me) => Make.Of<ContactsNs.Contacts>(new
        {
            Contacts = me.Contacts.Select(id => new { UserId = id, Mutual = store.Users[id].Contacts.Contains(me.Id) }).ToArray(),
            SavedCount = 0, Users = UsersOf(me, me.Contacts),
        });

        /// <summary>Adds the contacts whose phone has an account; the others are not imported (the app invites them).</summary>
        object ImportContacts(UserRecord me, Contacts_ImportContacts r)
        {
            var imported = new List<object>();
            foreach (var x in r.Contacts.OfType<InputContact.InputPhoneContact>().Select(x => x.Item))
            {
                var u = store.FindByPhone(x.Phone);
                if (u == null || u == me) continue;
                me.Contacts.Add(u.Id);
                imported.Add(new { UserId = u.Id, ClientId = x.ClientId });
            }
            // RetryContacts is always empty, because a phone without an account is simply skipped.
            // Telegram can list there the client ids whose import should be retried.
            return Make.Of<ContactsNs.ImportedContacts>(new { Imported = imported, RetryContacts = new long[0], Users = UsersOf(me, me.Contacts) });
        }

        ChatRecord ChannelOf(InputChannel x) =>
            x is InputChannel.InputChannelEntry e && store.Chats.TryGetValue(e.Item.ChannelId, out var g) && g.IsChannel ? g : null;

        /// <summary>Posts a service message from me to the chat; answers with it (and more updates before it).</summary>
        object Service(RpcContext c, UserRecord me, ChatRecord g, string action, object values, params Update[] before)
        {
            var m = new MessageRecord { FromId = me.Id, To = g.Key, Action = action, ActionValues = values };
            var (pts, count) = Deliver(c, me, m);
            return UpdatesOf(me, before.Append(NewMessageUpdate(m, me.Id, pts, count)), new Refs().Add(m));
        }

        ChatRecord NewChat(UserRecord me, string title, bool channel, IEnumerable<UserRecord> members)
        {
            var g = new ChatRecord
            {
                Id = ++store.LastChatId, Title = title ?? "", CreatorId = me.Id, Date = Now, IsChannel = channel,
                AccessHash = BitConverter.ToInt64(RandomNumberGenerator.GetBytes(8)),
            };
            foreach (var u in members.Prepend(me)) g.Members[u.Id] = (me.Id, g.Date);
            store.Chats[g.Id] = g;
            return g;
        }

        object CreateChat(RpcContext c, UserRecord me, Messages_CreateChat r)
        {
            if (string.IsNullOrWhiteSpace(r.Title)) return Error(400, "CHAT_TITLE_EMPTY");
            var g = NewChat(me, r.Title, false, r.Users.Select(x => InputUserOf(x, me)).Where(u => u != null));
            return Service(c, me, g, "MessageActionChatCreate", new { Title = g.Title, Users = g.Members.Keys.ToArray() });
        }

        /// <summary>Removes a member from a basic group (oneself: leaving it); the group leaves that member's chats list.</summary>
        object DeleteChatUser(RpcContext c, UserRecord me, Messages_DeleteChatUser r)
        {
            if (!store.Chats.TryGetValue(r.ChatId, out var g) || g.IsChannel) return Error(400, "CHAT_ID_INVALID");
            var u = InputUserOf(r.UserId, me);
            if (u == null || !g.Members.ContainsKey(u.Id) || !g.Members.ContainsKey(me.Id)) return Error(400, "USER_NOT_PARTICIPANT");
            if (u != me && g.CreatorId != me.Id) return Error(403, "CHAT_ADMIN_REQUIRED");
            var answer = Service(c, me, g, "MessageActionChatDeleteUser", new { UserId = u.Id });
            g.Members.Remove(u.Id);
            g.Version++;
            u.Dialogs.Remove(g.Key);
            return answer;
        }

        object CreateChannel(RpcContext c, UserRecord me, Channels_CreateChannel r)
        {
            if (string.IsNullOrWhiteSpace(r.Title)) return Error(400, "CHAT_TITLE_EMPTY");
            var g = NewChat(me, r.Title, true, new UserRecord[0]);
            g.Megagroup = r.Megagroup;
            g.Broadcast = !r.Megagroup;
            g.About = r.About ?? "";
            return Service(c, me, g, "MessageActionChannelCreate", new { Title = g.Title }, Make.Case<Update>("UpdateChannel", new { ChannelId = g.Id }));
        }

        /// <summary>Adds users to a group or channel (invited by me, or me joining) and posts the service message.</summary>
        object Join(RpcContext c, UserRecord me, ChatRecord g, UserRecord[] users, string action)
        {
            if (g == null) return Error(400, "CHANNEL_INVALID");
            bool self = users.Length == 1 && users[0] == me;
            if (!self && !g.Members.ContainsKey(me.Id)) return Error(403, "CHAT_WRITE_FORBIDDEN");
            if (!self && g.Broadcast && g.CreatorId != me.Id) return Error(403, "CHAT_ADMIN_REQUIRED");
            var added = users.Where(u => !g.Members.ContainsKey(u.Id)).ToArray();
            if (added.Length == 0) return UpdatesOf(me, new Update[0], new Refs().Add(g.Key));
            foreach (var u in added) g.Members[u.Id] = (self ? g.CreatorId : me.Id, Now);
            g.Version++;
            object values = action == "MessageActionChatJoinedByLink" ? new { InviterId = g.CreatorId } : new { Users = added.Select(u => u.Id).ToArray() };
            return g.IsChannel ? Service(c, me, g, action, values, Make.Case<Update>("UpdateChannel", new { ChannelId = g.Id })) : Service(c, me, g, action, values);
        }

        object LeaveChannel(UserRecord me, ChatRecord g)
        {
            if (g == null) return Error(400, "CHANNEL_INVALID");
            if (!g.Members.Remove(me.Id)) return Error(400, "USER_NOT_PARTICIPANT");
            me.Dialogs.Remove(g.Key);
            return UpdatesOf(me, new[] { Make.Case<Update>("UpdateChannel", new { ChannelId = g.Id }) }, new Refs().Add(g.Key));
        }

        /// <summary>A public channel's link is the link prefix and its name; the others have their exported invite (or none).</summary>
        ExportedChatInvite InviteOf(ChatRecord g) =>
            store.ChannelNames.TryGetValue(g.Id, out var name) ? ExportedChatInvite.NewChatInviteExported(new ChatInviteExported(store.MeUrl + name))
            : g.InviteHash == null ? ExportedChatInvite.ChatInviteEmpty
            : ExportedChatInvite.NewChatInviteExported(new ChatInviteExported(store.MeUrl + "joinchat/" + g.InviteHash));

        /// <summary>The chat an invite hash or a public channel's name leads to.</summary>
        ChatRecord ByLink(string hash) => string.IsNullOrEmpty(hash) ? null
            : store.Chats.Values.FirstOrDefault(x => x.InviteHash == hash) ?? store.Chats.Values.FirstOrDefault(x =>
                store.ChannelNames.TryGetValue(x.Id, out var name) && string.Equals(name, hash, StringComparison.OrdinalIgnoreCase));

        /// <summary>A channel name follows the username rules and is unique among users and channels (other than g).</summary>
        RpcError ChannelNameError(string name, UserRecord me, ChatRecord g) =>
            UsernameError(name, me) ?? (store.ChannelNames.Any(x => x.Key != g?.Id && string.Equals(x.Value, name, StringComparison.OrdinalIgnoreCase))
                ? Error(400, "USERNAME_OCCUPIED") : null);

        /// <summary>Makes a channel public under the name (empty: private again); only its creator may.</summary>
        object UpdateChannelName(UserRecord me, ChatRecord g, string name)
        {
            if (g == null) return Error(400, "CHANNEL_INVALID");
            if (g.CreatorId != me.Id) return Error(403, "CHAT_ADMIN_REQUIRED");
            if (string.IsNullOrEmpty(name)) return store.ChannelNames.Remove(g.Id) ? Bool.BoolTrue : Bool.BoolFalse;
            if (ChannelNameError(name, me, g) is RpcError e) return e;
            store.ChannelNames[g.Id] = name;
            return Bool.BoolTrue;
        }

        object FullChat(UserRecord me, ChatRecord g)
        {
            me.Dialogs.TryGetValue(g.Key, out var d);
            var participants = g.Members.Select(p => Make.Case<ChatParticipant>(p.Key == g.CreatorId ? "ChatParticipantCreator" : "ChatParticipantEntry",
                new { UserId = p.Key, InviterId = p.Value.Inviter, Date = p.Value.Date })).ToArray();
            var full = g.IsChannel
                ? Make.Case<ChatFull>("ChannelFull", new
                {
                    Id = g.Id, About = g.About, ParticipantsCount = g.Members.Count, ReadInboxMaxId = d?.ReadInboxMaxId ?? 0, ReadOutboxMaxId = d?.ReadOutboxMaxId ?? 0,
                    UnreadCount = d == null ? 0 : store.UnreadOf(me, d), NotifySettings = NotifyOf(d), ExportedInvite = InviteOf(g), Pts = g.Pts,
                })
                : Make.Case<ChatFull>("ChatFullEntry", new
                {
                    Id = g.Id, About = g.About, NotifySettings = NotifyOf(d), ExportedInvite = InviteOf(g),
                    Participants = Make.Case<ChatParticipants>("ChatParticipantsEntry", new { ChatId = g.Id, Participants = participants, Version = g.Version }),
                });
            return Make.Of<MessagesNs.ChatFull>(new { FullChat = full, Chats = new[] { ChatOf(g, me) }, Users = UsersOf(me, g.IsChannel ? new int[0] : g.Members.Keys) });
        }

        object Participants(UserRecord me, ChatRecord g, int offset, int limit)
        {
            if (g == null) return Error(400, "CHANNEL_INVALID");
            // Only offset and limit reach this method, so the request's participant filter is
            // never applied and every member comes back in join-date order. Telegram returns only
            // the participants that the filter selects.
            var page = g.Members.OrderBy(p => p.Value.Date).Skip(Math.Max(0, offset)).Take(limit > 0 ? limit : 200).ToArray();
            return Make.Of<ChannelsNs.ChannelParticipants>(new
            {
                Count = g.Members.Count, Participants = page.Select(p => Make.Case<ChannelParticipant>(p.Key == g.CreatorId ? "ChannelParticipantCreator" : "ChannelParticipantEntry",
                    new { UserId = p.Key, InviterId = p.Value.Inviter, Date = p.Value.Date })).ToArray(),
                Users = UsersOf(me, page.Select(p => p.Key)),
            });
        }

        object ExportInvite(UserRecord me, InputPeer peer)
        {
            if (!(Resolve(peer, me) is PeerKey k) || k.Kind == 0) return Error(400, "PEER_ID_INVALID");
            var g = store.Chats[k.Id];
            if (!g.Members.ContainsKey(me.Id)) return Error(403, "CHAT_ADMIN_REQUIRED");
            g.InviteHash ??= Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
            return InviteOf(g);
        }

        object CheckInvite(UserRecord me, string hash)
        {
            var g = ByLink(hash);
            if (g == null) return Error(400, "INVITE_HASH_INVALID");
            // The invite preview always carries an empty photo, where Telegram sends the chat's
            // photo.
            return g.Members.ContainsKey(me.Id) ? Make.Case<ChatInvite>("ChatInviteAlready", new { Chat = ChatOf(g, me) }) : Make.Case<ChatInvite>("ChatInviteEntry", new
            {
                Channel = g.IsChannel, Broadcast = g.Broadcast, Megagroup = g.Megagroup, Title = g.Title, Photo = Photo.NewPhotoEmpty(new PhotoEmpty(0)),
                ParticipantsCount = g.Members.Count, Participants = UsersOf(me, g.Members.Keys.Take(10)),
            });
        }
    }

    public sealed partial class Store
    {
        /// <summary>Public channels' names (channels.updateUsername): channel id to name.</summary>
        public readonly Dictionary<int, string> ChannelNames = new Dictionary<int, string>();
    }
}
