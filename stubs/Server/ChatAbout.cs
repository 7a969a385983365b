// Messenger server replacement: a group's or channel's description: messages.editChatAbout, from the in-memory store;
// members see it in the full info (getFullChat / channels.getFullChannel).
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;

namespace Messenger.Server
{
    public sealed partial class Rpc
    {
        /// <summary>A member of a group (of a channel: its creator) sets its description.</summary>
        object AnswerChatAbout(RpcContext c, UserRecord me, object request)
        {
            if (!(request is Messages_EditChatAbout r)) return null;
            if (!(Resolve(r.Peer, me) is PeerKey k) || k.Kind == 0) return Error(400, "PEER_ID_INVALID");
            var g = store.Chats[k.Id];
            if (!g.Members.ContainsKey(me.Id) || g.IsChannel && g.CreatorId != me.Id) return Error(403, "CHAT_ADMIN_REQUIRED");
            g.About = r.About ?? "";
            return Bool.BoolTrue;
        }
    }
}
