// Messenger server replacement: users, sign-in codes and update state in the in-memory store; each user's
// dialogs, pts log and contacts.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography;
using Messenger.Core;

namespace Messenger.Server
{
    public sealed class UserRecord
    {
        public int Id;
        public long AccessHash;
        public string Phone, FirstName, LastName;
        /// <summary>The user's update state (updates.getState).</summary>
        public int Pts = 1, Qts, Seq;
        /// <summary>The account password (null: none).</summary>
        public PasswordRecord Password;
        /// <summary>Dialogs, the pts log, sent random ids and contacts (under Store.Gate).</summary>
        public readonly System.Collections.Generic.Dictionary<PeerKey, DialogRecord> Dialogs = new System.Collections.Generic.Dictionary<PeerKey, DialogRecord>();
        public readonly System.Collections.Generic.List<PtsEntry> Log = new System.Collections.Generic.List<PtsEntry>();
        public readonly System.Collections.Generic.Dictionary<long, MessageRecord> RandomIds = new System.Collections.Generic.Dictionary<long, MessageRecord>();
        public readonly System.Collections.Generic.HashSet<int> Contacts = new System.Collections.Generic.HashSet<int>();
        /// <summary>Online until this time (account.updateStatus), else last seen at WasOnline (0: never told).</summary>
        public int OnlineUntil, WasOnline;
    }

    /// <summary>A code sent for a phone number; Verified once sign-in checked it for a number with no account yet.</summary>
    public sealed class PendingCode
    {
        public string Phone, Hash, Code;
        public int Expires;
        public bool Verified;
    }

    public sealed partial class Store
    {
        public readonly ConcurrentDictionary<int, UserRecord> Users = new ConcurrentDictionary<int, UserRecord>();
        public readonly ConcurrentDictionary<string, PendingCode> Codes = new ConcurrentDictionary<string, PendingCode>();
        public int CodeLifetime = 300;
        int lastUserId = 1000;

        public static string Digits(string phone) => new string((phone ?? "").Where(char.IsDigit).ToArray());

        public UserRecord FindByPhone(string phone) => Users.Values.FirstOrDefault(u => u.Phone == Digits(phone));

        public PendingCode NewCode(string phone, string hash = null)
        {
            var c = new PendingCode
            {
                Phone = Digits(phone), Hash = hash ?? Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant(),
                Code = RandomNumberGenerator.GetInt32(10000, 100000).ToString(), Expires = Date.getUnixTimestamp() + CodeLifetime,
            };
            Codes[c.Hash] = c;
            return c;
        }

        public UserRecord AddUser(string phone, string firstName, string lastName)
        {
            var u = new UserRecord
            {
                Id = System.Threading.Interlocked.Increment(ref lastUserId), AccessHash = BitConverter.ToInt64(RandomNumberGenerator.GetBytes(8)),
                Phone = Digits(phone), FirstName = firstName, LastName = lastName ?? "",
            };
            Users[u.Id] = u;
            return u;
        }
    }
}
