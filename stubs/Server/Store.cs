// Messenger server replacement: the server's in-memory state (auth keys, sessions, its config).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Messenger.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Server
{
    /// <summary>One auth key made by the key exchange, with its server salt.</summary>
    public sealed class AuthKeyEntry
    {
        public byte[] Key;
        public long Id;
        public long Salt;
        /// <summary>The user signed in with this key (0: none yet).</summary>
        public int UserId;
        /// <summary>The user whose code was right but whose password is still to be checked (auth.checkPassword).</summary>
        public int PasswordUserId;
    }

    /// <summary>A client session (auth key id, session id): what the server has sent and seen in it.</summary>
    public sealed class Session
    {
        public AuthKeyEntry AuthKey;
        public long Id;
        public long UniqueId;
        /// <summary>The connection the session last spoke on (where pushed messages go).</summary>
        public Connection Connection;
        /// <summary>Client msg ids already handled (a repeat is acked, not run again).</summary>
        public readonly HashSet<long> Seen = new HashSet<long>();
        int sentContent;

        /// <summary>Server seqno: 2n+1 for a content-related message (then n grows), 2n otherwise.</summary>
        public int NextSeqNo(bool content) => content ? 2 * sentContent++ + 1 : 2 * sentContent;
    }

    public sealed partial class Store
    {
        public readonly ConcurrentDictionary<long, AuthKeyEntry> AuthKeys = new ConcurrentDictionary<long, AuthKeyEntry>();
        public readonly ConcurrentDictionary<(long, long), Session> Sessions = new ConcurrentDictionary<(long, long), Session>();

        /// <summary>The server's settings that help.getConfig reports.</summary>
        public int DcId = 1;
        public int Port;
        public int ConfigLifetime = 3600;
        public int ChatSizeMax = 200;
        public int MegagroupSizeMax = 200000;

        /// <summary>The prefix of public links (help.getConfig's MeUrlPrefix; invite links are MeUrl + "joinchat/" + hash).</summary>
        public string MeUrl => $"http://127.0.0.1:{Port}/";

        public Config GetConfig()
        {
            int now = Date.getUnixTimestamp();
            var dc = new DcOption(false, false, false, false, false, DcId, "127.0.0.1", Port, null);
            return Make.Of<Config>(new
            {
                Date = now, Expires = now + ConfigLifetime, ThisDc = DcId, DcOptions = new[] { dc }, ChatSizeMax, MegagroupSizeMax, MeUrlPrefix = MeUrl,
            });
        }
    }
}
