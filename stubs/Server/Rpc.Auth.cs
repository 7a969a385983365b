// Messenger server replacement: sign-in and first-sync requests, from the in-memory store.
// The sign-in code goes to the server's log, as a text message would deliver it.
using System;
using System.Linq;
using Messenger.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using AuthNs = MtProto.Api.Scheme.Auth;

namespace Messenger.Server
{
    public sealed partial class Rpc
    {
        static RpcError Error(int code, string message) => new RpcError(code, message);

        object AnswerMore(RpcContext c, object request)
        {
            switch (request)
            {
                // The country is always empty, and this server's own DC is given as both the
                // current and the nearest one. Telegram's servers fill in the country of the
                // caller's address and may name another DC as nearest.
                case Help_GetNearestDc _: return new NearestDc("", store.DcId, store.DcId);
                case Auth_SendCode r: return SendCode(r.PhoneNumber, null);
                case Auth_ResendCode r: return store.Codes.TryGetValue(r.PhoneCodeHash ?? "", out var p) && p.Phone == Store.Digits(r.PhoneNumber) ? SendCode(p.Phone, p.Hash) : Error(400, "PHONE_CODE_EXPIRED");
                case Auth_CancelCode r: return store.Codes.TryRemove(r.PhoneCodeHash ?? "", out _) ? Bool.BoolTrue : Bool.BoolFalse;
                case Auth_SignIn r: return SignIn(c, r);
                case Auth_SignUp r: return SignUp(c, r);
            }
            var me = store.Users.TryGetValue(c.AuthKey.UserId, out var u) ? u : null;
            if (me == null && store.Users.TryGetValue(c.AuthKey.PasswordUserId, out var pu))
                switch (request)
                {
                    case Account_GetPassword _: return Password(pu);
                    case Auth_CheckPassword r: return CheckPassword(c, pu, r);
                }
            if (me == null) return request.GetType().Name.StartsWith("Auth_") ? null : Error(401, "AUTH_KEY_UNREGISTERED");
            switch (request)
            {
                case Auth_LogOut _: c.AuthKey.UserId = 0; return Bool.BoolTrue;
                case Updates_GetState _: return State(me);
                case Users_GetUsers r: return r.Id.Select(x => AccountUser(InputUserOf(x, me), me)).ToArray();
                case Users_GetFullUser r: return FullUser(InputUserOf(r.Id, me), me);
                case Account_GetPassword _: return Password(me);
                default: return AnswerMessages(c, me, request);
            }
        }

        object SendCode(string phone, string hash)
        {
            if (Store.Digits(phone).Length < 5) return Error(400, "PHONE_NUMBER_INVALID");
            var p = store.NewCode(phone, hash);
            server.Log($"sign-in code for +{p.Phone}: {p.Code}");
            return Make.Of<AuthNs.SentCode>(new
            {
                PhoneRegistered = store.FindByPhone(p.Phone) != null, Type = new { Length = p.Code.Length },
                PhoneCodeHash = p.Hash, Timeout = store.CodeLifetime,
            });
        }

        /// <summary>The pending code for (phone, hash), or the error why there is none.</summary>
        object Pending(string phone, string hash, out PendingCode p)
        {
            if (!store.Codes.TryGetValue(hash ?? "", out p) || p.Phone != Store.Digits(phone)) return Error(400, "PHONE_CODE_EXPIRED");
            if (p.Expires < Date.getUnixTimestamp()) { store.Codes.TryRemove(p.Hash, out _); return Error(400, "PHONE_CODE_EXPIRED"); }
            return null;
        }

        object SignIn(RpcContext c, Auth_SignIn r)
        {
            var err = Pending(r.PhoneNumber, r.PhoneCodeHash, out var p);
            if (err != null) return err;
            if (string.IsNullOrEmpty(r.PhoneCode)) return Error(400, "PHONE_CODE_EMPTY");
            if (r.PhoneCode != p.Code) return Error(400, "PHONE_CODE_INVALID");
            var u = store.FindByPhone(p.Phone);
            if (u == null) { p.Verified = true; return Error(400, "PHONE_NUMBER_UNOCCUPIED"); }
            store.Codes.TryRemove(p.Hash, out _);
            if (u.Password != null) { c.AuthKey.PasswordUserId = u.Id; return Error(401, "SESSION_PASSWORD_NEEDED"); }
            return Authorize(c, u);
        }

        object SignUp(RpcContext c, Auth_SignUp r)
        {
            var err = Pending(r.PhoneNumber, r.PhoneCodeHash, out var p);
            if (err != null) return err;
            if (!p.Verified) return Error(400, "PHONE_CODE_INVALID");
            if (store.FindByPhone(p.Phone) != null) return Error(400, "PHONE_NUMBER_OCCUPIED");
            if (string.IsNullOrWhiteSpace(r.FirstName)) return Error(400, "FIRSTNAME_INVALID");
            store.Codes.TryRemove(p.Hash, out _);
            return Authorize(c, store.AddUser(p.Phone, r.FirstName.Trim(), r.LastName?.Trim()));
        }

        object Password(UserRecord u)
        {
            var p = u.Password;
            if (p == null) return Make.Of<MtProto.Api.Scheme.Account.Password>(new { HasPassword = false });
            lock (p) Srp.NewChallenge(p);
            return Make.Of<MtProto.Api.Scheme.Account.Password>(new
            {
                HasPassword = true, Hint = p.Hint, SrpB = Srp.Pad(p.B), SrpId = p.SrpId,
                CurrentAlgo = PasswordKdfAlgo.NewPasswordKdfAlgoSHA256SHA256PBKDF2HMACSHA512iter100000SHA256ModPow(
                    new PasswordKdfAlgoSHA256SHA256PBKDF2HMACSHA512iter100000SHA256ModPow(p.Salt1, p.Salt2, Srp.G, Srp.PBytes)),
            });
        }

        object CheckPassword(RpcContext c, UserRecord u, Auth_CheckPassword r)
        {
            var p = u.Password;
            if (p == null) return Error(400, "PASSWORD_EMPTY");
            if (!(r.Password is InputCheckPasswordSRP.InputCheckPasswordSRPEntry e)) return Error(400, "PASSWORD_HASH_INVALID");
            lock (p)
            {
                if (e.Item.SrpId != p.SrpId) return Error(400, "SRP_ID_INVALID");
                if (!Srp.Check(p, e.Item.A, e.Item.M1)) return Error(400, "PASSWORD_HASH_INVALID");
            }
            return Authorize(c, u);
        }

        object Authorize(RpcContext c, UserRecord u)
        {
            c.AuthKey.UserId = u.Id;
            c.AuthKey.PasswordUserId = 0;
            server.Log($"user {u.Id} (+{u.Phone}) signed in");
            return Make.Of<AuthNs.Authorization>(new { User = UserOf(u, u) });
        }

        /// <summary>
        /// The unread count, the last field of updates.state, is always 0 here. Telegram's servers
        /// report the account's unread messages in it.
        /// </summary>
        MtProto.Api.Scheme.Updates.State State(UserRecord u) => new MtProto.Api.Scheme.Updates.State(u.Pts, u.Qts, Date.getUnixTimestamp(), u.Seq, 0);

        UserRecord InputUserOf(InputUser x, UserRecord me) => x switch
        {
            InputUser.InputUserEntry e => store.Users.TryGetValue(e.Item.UserId, out var u) && u.AccessHash == e.Item.AccessHash ? u : null,
            _ when x.IsInputUserSelf => me,
            _ => null,
        };

        static User UserOf(UserRecord u, UserRecord me) => u == null ? User.NewUserEmpty(new UserEmpty(0)) : Make.Of<User>(new
        {
            Self = u.Id == me.Id, Contact = me.Contacts.Contains(u.Id), MutualContact = me.Contacts.Contains(u.Id) && u.Contacts.Contains(me.Id), Id = u.Id, AccessHash = u.AccessHash, FirstName = u.FirstName, LastName = u.LastName,
            Phone = u.Phone, Status = StatusOf(u),
        });
    }
}
