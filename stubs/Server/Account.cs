// Messenger server replacement: the account requests of the settings pages (own profile: names, username, bio and
// photo; privacy rules; the notification defaults of users, groups and channels), from the in-memory store.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using AccountNs = MtProto.Api.Scheme.Account;
using PhotosNs = MtProto.Api.Scheme.Photos;

namespace Messenger.Server
{
    /// <summary>What the account requests keep of a user besides UserRecord.</summary>
    public sealed class AccountRecord
    {
        public string Username, About;
        /// <summary>The profile photos, newest first.</summary>
        public readonly List<PhotoEntry> Photos = new List<PhotoEntry>();
        /// <summary>Privacy rules by key tag (none set: everybody).</summary>
        public readonly Dictionary<int, InputPrivacyRule[]> Privacy = new Dictionary<int, InputPrivacyRule[]>();
        /// <summary>Notification defaults by kind (InputNotifyPeer tag: users, chats, broadcasts).</summary>
        public readonly Dictionary<int, InputPeerNotifySettings> Notify = new Dictionary<int, InputPeerNotifySettings>();
    }

    public sealed partial class Store
    {
        public readonly ConcurrentDictionary<int, AccountRecord> Accounts = new ConcurrentDictionary<int, AccountRecord>();
        /// <summary>The parts of the files users upload (upload.saveFilePart), by (user, file id), until a request uses the file.</summary>
        public readonly ConcurrentDictionary<(int, long), SortedDictionary<int, byte[]>> Uploads = new ConcurrentDictionary<(int, long), SortedDictionary<int, byte[]>>();
        /// <summary>The bytes of the files the account requests keep (profile photos), by photo id.</summary>
        public readonly ConcurrentDictionary<long, byte[]> PhotoFiles = new ConcurrentDictionary<long, byte[]>();

        /// <summary>The uploaded file's bytes (its parts in order), taken out of Uploads; null when none was uploaded.</summary>
        public byte[] TakeUpload(int userId, long fileId)
        {
            if (!Uploads.TryRemove((userId, fileId), out var parts)) return null;
            lock (parts) return parts.Values.SelectMany(b => b).ToArray();
        }
        public AccountRecord Account(UserRecord u) => Accounts.GetOrAdd(u.Id, _ => new AccountRecord());
    }

    public sealed partial class Rpc
    {
        object AnswerAccount(RpcContext c, UserRecord me, object request)
        {
            switch (request)
            {
                case Upload_SaveFilePart r: return SavePart(me, r.FileId, r.FilePart, r.Bytes);
                case Upload_SaveBigFilePart r: return SavePart(me, r.FileId, r.FilePart, r.Bytes);
            }
            var a = store.Account(me);
            lock (a)
                switch (request)
                {
                    case Account_UpdateProfile r:
                        if (r.FirstName != null) me.FirstName = r.FirstName.Value;
                        if (r.LastName != null) me.LastName = r.LastName.Value;
                        if (r.About != null) a.About = r.About.Value;
                        return AccountUser(me, me);
                    case Account_CheckUsername r: return UsernameError(r.Username, me) == null ? Bool.BoolTrue : Bool.BoolFalse;
                    case Account_UpdateUsername r:
                        if (UsernameError(r.Username, me) is RpcError e) return e;
                        a.Username = string.IsNullOrEmpty(r.Username) ? null : r.Username;
                        return AccountUser(me, me);
                    case Photos_UploadProfilePhoto r: return UploadProfilePhoto(me, a, r.File);
                    case Account_GetPrivacy r: return PrivacyRules(a, r.Key.Tag, me);
                    case Account_SetPrivacy r:
                        a.Privacy[r.Key.Tag] = r.Rules;
                        return PrivacyRules(a, r.Key.Tag, me);
                    case Account_GetNotifySettings r:
                        a.Notify.TryGetValue(r.Peer.Tag, out var s);
                        return Make.Of<PeerNotifySettings>(new { ShowPreviews = OptBool(s?.ShowPreviews), Silent = OptBool(s?.Silent), MuteUntil = s?.MuteUntil == null ? (int?)null : s.MuteUntil.Value, Sound = s?.Sound?.Value });
                    default: return null;
                }
        }

        /// <summary>account.updateNotifySettings for a kind of peer (users, chats, broadcasts): kept as the kind's default.</summary>
        object KindNotifySettings(UserRecord me, Account_UpdateNotifySettings r)
        {
            var a = store.Account(me);
            lock (a) a.Notify[r.Peer.Tag] = r.Settings;
            return Bool.BoolTrue;
        }

        /// <summary>users.getFullUser: the user with the bio and profile photo the account requests keep.</summary>
        object FullUser(UserRecord u, UserRecord me)
        {
            var a = u == null ? null : store.Account(u);
            return Make.Of<UserFull>(new
            {
                User = AccountUser(u, me), About = a?.About, Blocked = u != null && blocked.Contains((me.Id, u.Id)),
                ProfilePhoto = a?.Photos.Count > 0 && Allows(u, InputPrivacyKey.InputPrivacyKeyProfilePhoto.Tag, me) ? Photo.NewPhotoEntry(a.Photos[0]) : null,
            });
        }

        /// <summary>The user as UserOf shows it, with the username and current photo the account requests keep.</summary>
        User AccountUser(UserRecord u, UserRecord me)
        {
            var user = UserOf(u, me);
            if (!(user is User.UserEntry e)) return user;
            var a = store.Account(u);
            FSharpOption<UserProfilePhoto> photo = a.Photos.Count == 0 || !Allows(u, InputPrivacyKey.InputPrivacyKeyProfilePhoto.Tag, me) ? null : FSharpOption<UserProfilePhoto>.Some(
                Make.Case<UserProfilePhoto>("UserProfilePhotoEntry", new
                {
                    PhotoId = a.Photos[0].Id, DcId = store.DcId,
                    // Its file (the photo's id as volume, as chat photos have) tells one avatar from another.
                    PhotoSmall = new { VolumeId = a.Photos[0].Id, LocalId = 1 }, PhotoBig = new { VolumeId = a.Photos[0].Id, LocalId = 1 },
                }));
            return User.NewUserEntry(e.Item with
            {
                Username = a.Username == null ? null : FSharpOption<string>.Some(a.Username), Photo = photo,
                Phone = Allows(u, InputPrivacyKey.InputPrivacyKeyPhoneNumber.Tag, me) ? e.Item.Phone : null,
                Status = Allows(u, InputPrivacyKey.InputPrivacyKeyStatusTimestamp.Tag, me) ? e.Item.Status : FSharpOption<UserStatus>.Some(UserStatus.UserStatusRecently),
            });
        }

        /// <summary>Whether u's privacy rules for key let viewer see it: a rule naming the viewer decides first, then everybody,
        /// then contacts (viewer in u's contacts); no rule set lets everybody see.</summary>
        bool Allows(UserRecord u, int key, UserRecord viewer)
        {
            if (u == null || viewer == null || u.Id == viewer.Id || !store.Account(u).Privacy.TryGetValue(key, out var rules)) return true;
            bool named(InputUser[] xs) => xs.Any(x => InputUserOf(x, u)?.Id == viewer.Id);
            if (rules.Any(x => x is InputPrivacyRule.InputPrivacyValueDisallowUsers d && named(d.Item.Users))) return false;
            if (rules.Any(x => x is InputPrivacyRule.InputPrivacyValueAllowUsers al && named(al.Item.Users))) return true;
            return rules.Any(x => x.IsInputPrivacyValueAllowAll) || rules.Any(x => x.IsInputPrivacyValueAllowContacts) && u.Contacts.Contains(viewer.Id);
        }

        /// <summary>Usernames: 5 to 32 letters, digits or underscores, starting with a letter, unique (empty: remove).</summary>
        RpcError UsernameError(string name, UserRecord me)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Length < 5 || name.Length > 32 || !char.IsLetter(name[0]) || !name.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                return Error(400, "USERNAME_INVALID");
            return store.Accounts.Any(x => x.Key != me.Id && string.Equals(x.Value.Username, name, StringComparison.OrdinalIgnoreCase))
                ? Error(400, "USERNAME_OCCUPIED") : null;
        }

        object SavePart(UserRecord me, long fileId, int part, byte[] bytes)
        {
            var parts = store.Uploads.GetOrAdd((me.Id, fileId), _ => new SortedDictionary<int, byte[]>());
            lock (parts) parts[part] = bytes ?? new byte[0];
            return Bool.BoolTrue;
        }

        /// <summary>photos.uploadProfilePhoto: the uploaded file becomes the newest profile photo.</summary>
        object UploadProfilePhoto(UserRecord me, AccountRecord a, InputFile file)
        {
            var bytes = store.TakeUpload(me.Id, Make.Get(file, "Id") is long fileId ? fileId : 0);
            if (bytes == null) return Error(400, "FILE_PARTS_INVALID");
            var id = BitConverter.ToInt64(System.Security.Cryptography.RandomNumberGenerator.GetBytes(8));
            store.PhotoFiles[id] = bytes;
            var photo = Make.Of<PhotoEntry>(new
            {
                Id = id, AccessHash = id ^ me.AccessHash, FileReference = new byte[0], Date = Now, DcId = store.DcId,
                Sizes = new[] { Make.Case<PhotoSize>("PhotoSizeEntry", new { Type = "x", W = 640, H = 640, Size = bytes.Length, Location = new { VolumeId = id, LocalId = 1 } }) },
            });
            a.Photos.Insert(0, photo);
            return Make.Of<PhotosNs.Photo>(new { Photo = Photo.NewPhotoEntry(photo), Users = new[] { AccountUser(me, me) } });
        }

        object PrivacyRules(AccountRecord a, int key, UserRecord me)
        {
            var rules = a.Privacy.TryGetValue(key, out var r) ? r : new[] { InputPrivacyRule.InputPrivacyValueAllowAll };
            var users = new List<int>();
            int[] ids(InputUser[] xs) { var l = xs.Select(x => InputUserOf(x, me)).Where(u => u != null).Select(u => u.Id).ToArray(); users.AddRange(l); return l; }
            var shown = rules.Select(x => x switch
            {
                InputPrivacyRule.InputPrivacyValueAllowUsers u => PrivacyRule.NewPrivacyValueAllowUsers(new PrivacyValueAllowUsers(ids(u.Item.Users))),
                InputPrivacyRule.InputPrivacyValueDisallowUsers u => PrivacyRule.NewPrivacyValueDisallowUsers(new PrivacyValueDisallowUsers(ids(u.Item.Users))),
                _ when x.IsInputPrivacyValueAllowContacts => PrivacyRule.PrivacyValueAllowContacts,
                _ when x.IsInputPrivacyValueDisallowAll => PrivacyRule.PrivacyValueDisallowAll,
                _ => PrivacyRule.PrivacyValueAllowAll,
            }).ToArray();
            return new AccountNs.PrivacyRules(shown, users.Distinct().Select(id => AccountUser(store.Users.TryGetValue(id, out var u) ? u : null, me)).ToArray());
        }
    }
}
