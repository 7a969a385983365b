/*
 * Keeps group and channel members and the app-wide notification settings in two SQLite tables, and
 * reads and writes them through the Sql helpers as F# async values. Participants rows are keyed by
 * peer id and user id, so writing a member again replaces its row. NotificationSettings holds up
 * to three rows, one per kind of peer, and getAsync lays them over the built-in defaults.
 * loadAsync brings the settings from the server: it requests each kind's settings, converts the
 * answer with ofPeerNotifySettings and passes it to storeAsync.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using CommunicationParticipant = Messenger.Shared.SystemTypes.CommunicationParticipant;
using Notification = Messenger.Shared.Storage.Types.Notification;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using RequestApi = MtProto.Client.Client.Request;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Messenger.Shared.Storage
{
    /// <summary>The stored members of groups and channels, by peer id.</summary>
    public static class CommunicationParticipants
    {
        /// <summary>
        /// The composite key allows one row per member of each peer. Flags are stored as 0 or 1,
        /// and the ids and the date as integers.
        /// </summary>
        public const string initQuery = "CREATE TABLE IF NOT EXISTS Participants (Peer INTEGER, UserId INTEGER, IsAdmin INTEGER, IsCreator INTEGER, Date INTEGER, InviterId INTEGER, PRIMARY KEY (Peer, UserId))";

        /// <summary>
        /// Only a stored 1 reads as true. The integer columns are read as 64-bit values and
        /// narrowed to int.
        /// </summary>
        internal static CommunicationParticipant readData(IDataReader r) =>
            new CommunicationParticipant((int)Sql.int64(r, "UserId"), Sql.int64(r, "IsAdmin") == 1, Sql.int64(r, "IsCreator") == 1, (int)Sql.int64(r, "Date"), (int)Sql.int64(r, "InviterId"));

        public static FSharpAsync<FSharpOption<CommunicationParticipant>> getParticipantAsync(long peer, int userId) =>
            Sql.readOne(readData, Sql.cmd("SELECT * FROM Participants WHERE Peer = :peer AND UserId = :user", ("peer", peer), ("user", userId)));

        /// <summary>
        /// Runs the same lookup as getParticipantAsync, with the two arguments in the other order.
        /// </summary>
        public static FSharpAsync<FSharpOption<CommunicationParticipant>> getByIdAndPeerAsync(int userId, long peer) => getParticipantAsync(peer, userId);

        public static FSharpAsync<FSharpList<CommunicationParticipant>> getAllAsync(long peer) =>
            Sql.read(readData, Sql.cmd("SELECT * FROM Participants WHERE Peer = :peer", ("peer", peer)));

        /// <summary>
        /// INSERT OR REPLACE on the (Peer, UserId) key means that adding a member who is already
        /// stored overwrites its flags, date and inviter instead of failing.
        /// </summary>
        public static FSharpAsync<Unit> addAsync(long peer, CommunicationParticipant p) =>
            Sql.write("INSERT OR REPLACE INTO Participants (Peer, UserId, IsAdmin, IsCreator, Date, InviterId) VALUES (:peer, :user, :admin, :creator, :date, :inviter)",
                ("peer", peer), ("user", p.Id), ("admin", p.IsAdmin ? 1 : 0), ("creator", p.IsCreator ? 1 : 0), ("date", p.Date), ("inviter", p.InviterId));

        /// <summary>
        /// Runs addAsync for each participant through Sql.all, so an empty sequence writes nothing.
        /// </summary>
        public static FSharpAsync<Unit> addMultipleAsync(long peer, IEnumerable<CommunicationParticipant> participants) => Sql.all(participants, p => addAsync(peer, p));

        public static FSharpAsync<Unit> deleteAsync(long peer, int userId) =>
            Sql.write("DELETE FROM Participants WHERE Peer = :peer AND UserId = :user", ("peer", peer), ("user", userId));

        /// <summary>
        /// Removes every member stored for this peer and leaves the rows of other peers untouched.
        /// </summary>
        public static FSharpAsync<Unit> deleteAllAsync(long peer) => Sql.write("DELETE FROM Participants WHERE Peer = :peer", ("peer", peer));

        /// <summary>(peer, stored member count) for the peers with members stored.</summary>
        public static FSharpAsync<FSharpList<Tuple<long, int>>> getPeersParticipantCount(IEnumerable<long> peerIds) =>
            Sql.read(r => Tuple.Create((long)r.GetValue(0), (int)(long)r.GetValue(1)), Sql.cmdIn("SELECT Peer, COUNT(*) FROM Participants WHERE Peer IN ({ids}) GROUP BY Peer", peerIds.ToList()));
    }

    /// <summary>The app-wide notification settings for users, groups and channels (rows 0, 1, 2).</summary>
    public static class NotificationSettings
    {
        /// <summary>
        /// Id is the kind of peer (0 users, 1 groups, 2 channels). MuteUntil is NULL when no mute
        /// time is stored.
        /// </summary>
        public const string initQuery = "CREATE TABLE IF NOT EXISTS NotificationSettings (Id INTEGER PRIMARY KEY, ShowNotifications INTEGER, ShowPreview INTEGER, Sound TEXT, MuteUntil INTEGER NULL)";

        /// <summary>
        /// Flags read as true only for a stored 1. The sound text is parsed by
        /// SoundModule.fromString, and MuteUntil, when present, is narrowed to int.
        /// </summary>
        static Notification.MessageSettings readData(IDataReader r) =>
            new Notification.MessageSettings(Sql.int64(r, "ShowNotifications") == 1, Sql.int64(r, "ShowPreview") == 1, Notification.SoundModule.fromString(r.GetString(r.GetOrdinal("Sound"))),
                OptionModule.Map(FuncConvert.FromFunc<long, int>(x => (int)x), Sql.int64Opt(r, "MuteUntil")));

        /// <summary>The stored settings; defaults for what was never stored.</summary>
        public static FSharpAsync<Notification.Settings> getAsync() =>
            Async.map(FuncConvert.FromFunc<FSharpList<Tuple<long, Notification.MessageSettings>>, Notification.Settings>(rows =>
            {
                // Starts from the defaults: every flag on, the default sound and no mute time. The
                // three in-app flags are never stored, so getAsync always returns them as true.
                var d = Notification.SettingsModule.create;
                // Takes the row stored under id, or the default when there is none; Id is the
                // primary key, so there is at most one such row. Example: with only row 1 stored,
                // Group comes from the table while User and Channel keep their defaults.
                Notification.MessageSettings of(long id, Notification.MessageSettings dflt) => rows.Where(x => x.Item1 == id).Select(x => x.Item2).FirstOrDefault() ?? dflt;
                return d with { User = of(0, d.User), Group = of(1, d.Group), Channel = of(2, d.Channel) };
            }), Sql.read(r => Tuple.Create(Sql.int64(r, "Id"), readData(r)), Sql.cmd("SELECT * FROM NotificationSettings")));

        /// <summary>Keeps one kind's settings (0 users, 1 groups, 2 channels): what the notifier reads.</summary>
        public static FSharpAsync<Unit> storeAsync(long id, Notification.MessageSettings s) =>
            Sql.write("INSERT OR REPLACE INTO NotificationSettings (Id, ShowNotifications, ShowPreview, Sound, MuteUntil) VALUES (:id, :show, :preview, :sound, :mute)",
                ("id", id), ("show", s.ShowNotifications ? 1 : 0), ("preview", s.ShowPreview ? 1 : 0), ("sound", Notification.SoundModule.toString(s.Sound)), ("mute", Sql.opt(s.MuteUntil)));

        /// <summary>
        /// Notifications are shown when there is no mute time or when it is at or before now, so a
        /// MuteUntil ten seconds in the past counts as unmuted. Missing previews default to shown,
        /// and a missing sound to "default", which reads as Sound.Default. The mute time itself is
        /// kept as given.
        /// </summary>
        static Notification.MessageSettings ofPeerNotifySettings(PeerNotifySettings s) =>
            new Notification.MessageSettings(s.MuteUntil == null || s.MuteUntil.Value <= Messenger.Core.Date.getUnixTimestamp(), s.ShowPreviews == null || s.ShowPreviews.Value,
                Notification.SoundModule.fromString(s.Sound == null ? "default" : s.Sound.Value), s.MuteUntil);

        /// <summary>Fetches the users', groups' and channels' settings from the server and stores them (a failed request keeps what is stored).</summary>
        public static FSharpAsync<Unit> loadAsync(MtProtoClient client) =>
            Sql.all(new[] { Tuple.Create(0L, InputNotifyPeer.InputNotifyUsers), Tuple.Create(1L, InputNotifyPeer.InputNotifyChats), Tuple.Create(2L, InputNotifyPeer.InputNotifyBroadcasts) }, x =>
                DefaultAsyncBuilder.Bind(RequestApi.executeAsync(client, MtProto.Client.Api.Account.getNotifySettings(x.Item2)),
                    FuncConvert.FromFunc<FSharpResult<PeerNotifySettings, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>>(r =>
                        r.IsOk ? storeAsync(x.Item1, ofPeerNotifySettings(r.ResultValue)) : DefaultAsyncBuilder.Zero())));
    }
}
