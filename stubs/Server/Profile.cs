// Messenger server replacement: the profile page's requests (contacts.block/unblock, channels.deleteChannel), from the in-memory store.
using System.Collections.Generic;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;

namespace Messenger.Server
{
    public sealed partial class Rpc
    {
        /// <summary>Who blocked whom: (blocker id, blocked id).</summary>
        readonly HashSet<(int, int)> blocked = new HashSet<(int, int)>();

        object AnswerProfile(RpcContext c, UserRecord me, object request)
        {
            switch (request)
            {
                case Contacts_Block r:
                    return InputUserOf(r.Id, me) is UserRecord b ? (blocked.Add((me.Id, b.Id)) ? Bool.BoolTrue : Bool.BoolFalse) : Error(400, "CONTACT_ID_INVALID");
                case Contacts_Unblock r:
                    return InputUserOf(r.Id, me) is UserRecord u ? (blocked.Remove((me.Id, u.Id)) ? Bool.BoolTrue : Bool.BoolFalse) : Error(400, "CONTACT_ID_INVALID");
                case Channels_DeleteChannel r: return DeleteChannel(me, ChannelOf(r.Channel));
                default: return null;
            }
        }

        /// <summary>Only the creator deletes a channel: every member loses it from the list, the channel stays empty.</summary>
        object DeleteChannel(UserRecord me, ChatRecord g)
        {
            if (g == null) return Error(400, "CHANNEL_INVALID");
            if (g.CreatorId != me.Id) return Error(403, "CHAT_ADMIN_REQUIRED");
            foreach (var id in g.Members.Keys)
                if (store.Users.TryGetValue(id, out var member)) member.Dialogs.Remove(g.Key);
            g.Members.Clear();
            return UpdatesOf(me, new[] { Make.Case<Update>("UpdateChannel", new { ChannelId = g.Id }) }, new Refs().Add(g.Key));
        }
    }
}
