// Messenger server replacement: push tokens (account.registerDevice / unregisterDevice, one token per user) and the push
// of a new message to a user whose sessions are all disconnected. There is no Firebase here: a push is a line of the
// payload's JSON appended to <MESSENGER_PUSH_DIR or the temp folder's messenger-push>/<token>.push, which the app's
// host (start/Host.cs) takes and hands to its FcmPushListenerService as Firebase would.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;

namespace Messenger.Server
{
    public sealed partial class Store
    {
        /// <summary>The push token each user registered last, by user id.</summary>
        public readonly ConcurrentDictionary<int, string> PushTokens = new ConcurrentDictionary<int, string>();

        public static string PushDir => Environment.GetEnvironmentVariable("MESSENGER_PUSH_DIR") ?? Path.Combine(Path.GetTempPath(), "messenger-push");
    }

    public sealed partial class Rpc
    {
        object AnswerPush(RpcContext c, UserRecord me, object request)
        {
            switch (request)
            {
                case Account_RegisterDevice r:
                    store.PushTokens[me.Id] = r.Token;
                    return Bool.BoolTrue;
                case Account_UnregisterDevice r:
                    ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, string>>)store.PushTokens).Remove(new System.Collections.Generic.KeyValuePair<int, string>(me.Id, r.Token));
                    return Bool.BoolTrue;
                default: return null;
            }
        }

        /// <summary>A new text message to u from another user, pushed when u has a token and no connected session.</summary>
        void PushOffline(UserRecord u, MessageRecord m)
        {
            if (m.FromId == u.Id || m.To.Kind != 0 || !store.PushTokens.TryGetValue(u.Id, out var token)
                || store.Sessions.Values.Any(s => s.AuthKey.UserId == u.Id && s.Connection != null))
                return;
            var from = store.Users[m.FromId];
            var json = System.Text.Json.JsonSerializer.Serialize(new
            {
                loc_key = "MESSAGE_TEXT",
                loc_args = new[] { (from.FirstName + " " + from.LastName).Trim(), m.Text },
                custom = new { from_id = m.FromId, msg_id = m.Id },
            });
            Directory.CreateDirectory(Store.PushDir);
            lock (store.PushTokens)
                File.AppendAllText(Path.Combine(Store.PushDir, token + ".push"), json + "\n");
        }
    }
}
