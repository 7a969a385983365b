/*
 * Maps the app's data onto SQLite tables, mostly one static class per table, each with its CREATE
 * statement, its row reader and its read and write methods. These are built from the Sql helpers,
 * so every statement is parameterised and goes through Db. A list is written one row at a time, in
 * order. Many store methods publish on an EventStream once their writes succeed, so views can
 * follow the change. The NoStream variants, and several plain writes, publish nothing. Tables
 * gathers the CREATE statements to build the schema, and empties the database by dropping the
 * listed tables and building them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Core;
using MtProto.Api.Scheme.Common;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using SentStatus = Messenger.Shared.SystemTypes.SentStatus;
using Types = Messenger.Shared.Storage.Types;

namespace Messenger.Shared.Storage
{
    /// <summary>Small helpers the storage modules below share: commands with parameters, row readers.</summary>
    internal static class Sql
    {
        /// <summary>
        /// A null value is bound as DBNull, so SQLite receives NULL. Names are given without the
        /// colon that the SQL uses.
        /// </summary>
        internal static SqliteCommand cmd(string sql, params (string, object)[] ps)
        {
            var c = new SqliteCommand(sql);
            foreach (var (n, v) in ps) c.Parameters.Add(new SqliteParameter(n, v ?? DBNull.Value));
            return c;
        }

        /// <summary>
        /// None becomes null, which cmd then binds as NULL.
        /// </summary>
        internal static object opt<a>(FSharpOption<a> x) => x == null ? null : (object)x.Value;

        internal static FSharpFunc<SqliteDataReader, FSharpList<a>> rows<a>(Func<IDataReader, a> f) =>
            FuncConvert.FromFunc<SqliteDataReader, FSharpList<a>>(r => Helpers.readValues(FuncConvert.FromFunc(f), r));

        internal static FSharpAsync<FSharpList<a>> read<a>(Func<IDataReader, a> f, SqliteCommand c) => Db.executeReadAsync(rows(f), c);

        internal static FSharpAsync<FSharpOption<a>> readOne<a>(Func<IDataReader, a> f, SqliteCommand c) => Db.executeTryReadSingleAsync(rows(f), c);

        /// <summary>
        /// The column is cast straight from GetValue, so a NULL in that column would not cast. Read
        /// nullable columns through int64Opt or an IsDBNull check.
        /// </summary>
        internal static byte[] blob(IDataReader r, string name) => (byte[])r.GetValue(r.GetOrdinal(name));

        /// <summary>
        /// SQLite hands INTEGER columns back as long. Callers that need int narrow the value after
        /// reading it.
        /// </summary>
        internal static long int64(IDataReader r, string name) => (long)r.GetValue(r.GetOrdinal(name));

        internal static FSharpOption<long> int64Opt(IDataReader r, string name)
        {
            var o = r.GetOrdinal(name);
            return r.IsDBNull(o) ? null : FSharpOption<long>.Some((long)r.GetValue(o));
        }

        /// <summary>A command whose "{ids}" becomes one parameter per value (NULL for none, which matches nothing).</summary>
        internal static SqliteCommand cmdIn<a>(string sql, IEnumerable<a> xs, params (string, object)[] ps)
        {
            var values = xs.ToList();
            // Example: three values give ":in0,:in1,:in2", each bound in the loop below. An empty
            // list gives IN (NULL), which matches no row, so the statement still runs and changes
            // nothing.
            var c = cmd(sql.Replace("{ids}", values.Count == 0 ? "NULL" : string.Join(",", values.Select((_, i) => ":in" + i))), ps);
            for (var i = 0; i < values.Count; i++) c.Parameters.Add(new SqliteParameter("in" + i, values[i]));
            return c;
        }

        /// <summary>Runs the writes one after another; nothing runs for an empty list.</summary>
        internal static FSharpAsync<Unit> all<a>(IEnumerable<a> xs, Func<a, FSharpAsync<Unit>> f) =>
            DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                DefaultAsyncBuilder.For(xs.ToList(), FuncConvert.FromFunc(f))));

        /// <summary>
        /// after runs only when x succeeded, so no stream is told about a write that threw.
        /// </summary>
        internal static FSharpAsync<Unit> then(FSharpAsync<Unit> x, Action after) =>
            DefaultAsyncBuilder.Bind(x, FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => { after(); return DefaultAsyncBuilder.Zero(); }));

        internal static FSharpAsync<Unit> write(string sql, params (string, object)[] ps) => Db.executeWriteAsync(cmd(sql, ps));

        internal static FSharpAsync<Unit> writeIn<a>(string sql, IEnumerable<a> xs, params (string, object)[] ps) => Db.executeWriteAsync(cmdIn(sql, xs, ps));
    }

    public static class User
    {
        /// <summary>
        /// Raw holds the whole encoded user. Contact and AccessHash are copied into their own
        /// columns so queries can read them without decoding.
        /// </summary>
        public const string initQuery = "CREATE TABLE IF NOT EXISTS Users (Id INTEGER PRIMARY KEY, Contact INTEGER, AccessHash INTEGER NULL, Raw BLOB)";

        internal static UserEntry readUser(IDataReader r) => UserEntry.decode(new ArraySegment<byte>(Sql.blob(r, "Raw")));

        public static FSharpFunc<SqliteDataReader, FSharpList<UserEntry>> readUsers => Sql.rows(readUser);

        public static FSharpAsync<FSharpOption<UserEntry>> getAsync(int id) =>
            Sql.readOne(readUser, Sql.cmd("SELECT Raw FROM Users WHERE Id = :id", ("id", id)));

        /// <summary>
        /// Users without a row are simply missing from the result. The order is whatever the
        /// database returns, not the order of ids.
        /// </summary>
        public static FSharpAsync<FSharpList<UserEntry>> getUsersAsync(IEnumerable<int> ids) =>
            Sql.read(readUser, Sql.cmdIn("SELECT Raw FROM Users WHERE Id IN ({ids})", ids));

        /// <summary>
        /// An upsert keyed on Id, so storing a user again replaces its row. A None access hash is
        /// stored as NULL.
        /// </summary>
        static FSharpAsync<Unit> writeAsync(UserEntry u) =>
            Sql.write(Helpers.upsert("Users", new[] { Tuple.Create("Id", ":id"), Tuple.Create("Contact", ":contact"), Tuple.Create("AccessHash", ":hash"), Tuple.Create("Raw", ":raw") }, new[] { "Id" }),
                ("id", u.Id), ("contact", u.Contact ? 1 : 0), ("hash", Sql.opt(u.AccessHash)), ("raw", u.toBytes()));

        /// <summary>Stores the users without publishing their peer data.</summary>
        public static FSharpAsync<Unit> storeNoStreamAsync(IEnumerable<UserEntry> users) => Sql.all(users, writeAsync);

        /// <summary>Stores the users and their peer data (which publishes on PeerData.stream).</summary>
        public static FSharpAsync<Unit> storeAsync(IEnumerable<UserEntry> users) =>
            DefaultAsyncBuilder.Bind(storeNoStreamAsync(users), FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                PeerData.storeAsync(users.Select(Types.PeerData.OfUserEntry).ToList())));
    }

    public static class AccessHash
    {
        public static class User
        {
            /// <summary>
            /// A property that builds a new function each time it is read. The function gives None
            /// when the user has no row.
            /// </summary>
            public static FSharpFunc<int, FSharpAsync<FSharpOption<long>>> getAsync =>
                FuncConvert.FromFunc<int, FSharpAsync<FSharpOption<long>>>(id =>
                    Sql.readOne(r => (long)r.GetValue(0), Sql.cmd("SELECT AccessHash FROM Users WHERE Id = :id", ("id", id))));
        }

        public static class Channel
        {
            /// <summary>
            /// Reads the Channel table's AccessHash column, which Channel.storeAsync fills in.
            /// </summary>
            public static FSharpFunc<int, FSharpAsync<FSharpOption<long>>> getAsync =>
                FuncConvert.FromFunc<int, FSharpAsync<FSharpOption<long>>>(id =>
                    Sql.readOne(r => (long)r.GetValue(0), Sql.cmd("SELECT AccessHash FROM Channel WHERE Id = :id", ("id", id))));
        }
    }

    public static class PeerData
    {
        /// <summary>
        /// When IsUser is 0, FirstName holds the chat's title and LastName is written empty.
        /// </summary>
        public const string initQuery = "CREATE TABLE IF NOT EXISTS PeerData (Id INTEGER PRIMARY KEY, IsUser INTEGER, FirstName TEXT, LastName TEXT, Username TEXT NULL, AvatarLocation TEXT NULL, IsAvatarLoaded INTEGER)";

        /// <summary>
        /// Published only by storeAsync, after all its rows are written.
        /// </summary>
        public static readonly EventStream<IEnumerable<Types.PeerData>> stream = new EventStream<IEnumerable<Types.PeerData>>();

        static FSharpOption<string> text(IDataReader r, string name)
        {
            var o = r.GetOrdinal(name);
            return r.IsDBNull(o) ? null : FSharpOption<string>.Some(r.GetString(o));
        }

        /// <summary>
        /// IsUser chooses the title: 1 reads the first and last name as a user title, any other
        /// value reads FirstName as a chat title.
        /// </summary>
        internal static Types.PeerData readData(IDataReader r) =>
            new Types.PeerData(Sql.int64(r, "Id"),
                Sql.int64(r, "IsUser") == 1 ? Types.PeerTitle.NewUser(r.GetString(r.GetOrdinal("FirstName")), r.GetString(r.GetOrdinal("LastName"))) : Types.PeerTitle.NewChat(r.GetString(r.GetOrdinal("FirstName"))),
                text(r, "Username"), text(r, "AvatarLocation"), Sql.int64(r, "IsAvatarLoaded") == 1);

        public static FSharpAsync<FSharpList<Types.PeerData>> getAsync(IEnumerable<long> ids) =>
            Sql.read(readData, Sql.cmdIn("SELECT * FROM PeerData WHERE Id IN ({ids})", ids));

        public static FSharpAsync<FSharpList<Tuple<long, Types.PeerTitle>>> getTitlesAsync(IEnumerable<long> ids) =>
            Async.map(FuncConvert.FromFunc<FSharpList<Types.PeerData>, FSharpList<Tuple<long, Types.PeerTitle>>>(ps => ListModule.Map(FuncConvert.FromFunc<Types.PeerData, Tuple<long, Types.PeerTitle>>(p => Tuple.Create(p.Id, p.Title)), ps)), getAsync(ids));

        static FSharpAsync<Unit> writeAsync(Types.PeerData p)
        {
            // A chat title goes into FirstName through Title.Fullname with an empty LastName,
            // which is how readData reads it back.
            var user = p.Title as Types.PeerTitle.User;
            return Sql.write(Helpers.upsert("PeerData", new[] { Tuple.Create("Id", ":id"), Tuple.Create("IsUser", ":isUser"), Tuple.Create("FirstName", ":first"), Tuple.Create("LastName", ":last"),
                    Tuple.Create("Username", ":username"), Tuple.Create("AvatarLocation", ":avatar"), Tuple.Create("IsAvatarLoaded", ":loaded") }, new[] { "Id" }),
                ("id", p.Id), ("isUser", user != null ? 1 : 0), ("first", user != null ? user.FirstName : p.Title.Fullname), ("last", user != null ? user.LastName : ""),
                ("username", Sql.opt(p.Username)), ("avatar", Sql.opt(p.AvatarLocation)), ("loaded", p.IsAvatarLoaded ? 1 : 0));
        }

        /// <summary>Stores and publishes the peers; the photos of users, groups and channels not on the device yet then load.</summary>
        public static FSharpAsync<Unit> storeAsync(IEnumerable<Types.PeerData> peers)
        {
            // The peers are copied into a list once, so the same list is written, published and
            // checked for photos.
            var list = peers.ToList();
            return Sql.then(Sql.all(list, writeAsync), () =>
            {
                stream.Pub(list);
                // Photos are loaded only when there is a current client. The data is published
                // either way.
                if (Client.current != null) AvatarManager.loadAvatarsForPeersDataIfRequired(list, Client.current);
            });
        }

        /// <summary>Stores only the peers not stored yet (known peers keep their data); nothing is published.</summary>
        public static FSharpAsync<Unit> storeNotExistsAsync(IEnumerable<Types.PeerData> peers) =>
            DefaultAsyncBuilder.Bind(Sql.read(r => (long)r.GetValue(0), Sql.cmdIn("SELECT Id FROM PeerData WHERE Id IN ({ids})", peers.Select(p => p.Id))),
                FuncConvert.FromFunc<FSharpList<long>, FSharpAsync<Unit>>(known => Sql.all(peers.Where(p => !known.Contains(p.Id)), writeAsync)));

        /// <summary>
        /// Removes the rows and publishes nothing. The ids are bound as they are, whatever their
        /// type.
        /// </summary>
        public static FSharpAsync<Unit> removePeersDataAsync<a>(IEnumerable<a> ids) =>
            Sql.writeIn("DELETE FROM PeerData WHERE Id IN ({ids})", ids);
    }

    /// <summary>Changes announced by the storage modules.</summary>
    public static class Streams
    {
        public static class PeerInfo
        {
            /// <summary>
            /// Consumers tell the cases apart with the Is properties or with a type test.
            /// </summary>
            public abstract class Operation
            {
                /// <summary>(peer id, read-inbox message id) pairs.</summary>
                public sealed class ReadInboxUpdate : Operation { public IEnumerable<Tuple<long, long>> Item { get; } public ReadInboxUpdate(IEnumerable<Tuple<long, long>> item) { Item = item; } }
                public sealed class Updated : Operation { public IEnumerable<Types.PeerInfo> Item { get; } public Updated(IEnumerable<Types.PeerInfo> item) { Item = item; } }
                public sealed class Removed : Operation { public long Item { get; } public Removed(long item) { Item = item; } }

                public bool IsReadInboxUpdate => this is ReadInboxUpdate;
                public bool IsUpdated => this is Updated;
                public bool IsRemoved => this is Removed;
            }
        }
    }

    public static class PeerInfo
    {
        /// <summary>
        /// Only the ids and read marks may be NULL. The other columns get 0 from
        /// createDefaultPeersNoStreamAsync and from Message.storeNoStream.
        /// </summary>
        public const string initQuery = "CREATE TABLE IF NOT EXISTS PeerInfo (Id INTEGER PRIMARY KEY, LastMessageId INTEGER NULL, LastMessageDate INTEGER, LastFocusedMessageId INTEGER NULL, LastFocusedOffset REAL, LastFocusedMessageAtStart INTEGER, ReadInbox INTEGER NULL, ReadOutbox INTEGER NULL, UnreadCount INTEGER, UnreadMark INTEGER, Opened INTEGER)";

        public static readonly EventStream<Streams.PeerInfo.Operation> stream = new EventStream<Streams.PeerInfo.Operation>();

        /// <summary>
        /// The columns are read as long and narrowed to int. NULL stays None.
        /// </summary>
        static FSharpOption<int> int32Opt(IDataReader r, string name) => OptionModule.Map(FuncConvert.FromFunc<long, int>(x => (int)x), Sql.int64Opt(r, name));

        internal static Types.PeerInfo readData(IDataReader r) =>
            new Types.PeerInfo(Sql.int64(r, "Id"), Sql.int64Opt(r, "LastMessageId"), (int)Sql.int64(r, "LastMessageDate"), Sql.int64Opt(r, "LastFocusedMessageId"),
                r.GetDouble(r.GetOrdinal("LastFocusedOffset")), Sql.int64(r, "LastFocusedMessageAtStart") == 1, int32Opt(r, "ReadInbox"), int32Opt(r, "ReadOutbox"),
                (int)Sql.int64(r, "UnreadCount"), Sql.int64(r, "UnreadMark") == 1, Sql.int64(r, "Opened") == 1);

        public static class Db
        {
            /// <summary>A page of the recent peers list (0 is the first).</summary>
            public sealed record PageNumber(int Item);

            public static FSharpAsync<FSharpList<Types.PeerInfo>> loadAllAsync() => Sql.read(readData, Sql.cmd("SELECT * FROM PeerInfo"));

            /// <summary>The stored info, or an empty one for a peer never stored.</summary>
            public static FSharpAsync<Types.PeerInfo> getAsync(long id) =>
                Async.map(FuncConvert.FromFunc<FSharpOption<Types.PeerInfo>, Types.PeerInfo>(x => x == null ? Types.PeerInfo.Empty(id) : x.Value),
                    Sql.readOne(readData, Sql.cmd("SELECT * FROM PeerInfo WHERE Id = :id", ("id", id))));

            /// <summary>
            /// The scalar is null or DBNull when no row matches, and either one means the peer has
            /// no row.
            /// </summary>
            public static FSharpAsync<bool> existsPeerInfo(long id) =>
                Async.map(FuncConvert.FromFunc<object, bool>(x => x != null && !(x is DBNull)), Messenger.Shared.Db.executeScalarAsync(Sql.cmd("SELECT 1 FROM PeerInfo WHERE Id = :id", ("id", id))));
        }

        /// <summary>
        /// INSERT OR REPLACE overwrites the whole row, so every field of p is written, focus and
        /// unread state included.
        /// </summary>
        static FSharpAsync<Unit> writeAsync(Types.PeerInfo p) =>
            Sql.write("INSERT OR REPLACE INTO PeerInfo (Id, LastMessageId, LastMessageDate, LastFocusedMessageId, LastFocusedOffset, LastFocusedMessageAtStart, ReadInbox, ReadOutbox, UnreadCount, UnreadMark, Opened) " +
                "VALUES (:id, :lastId, :lastDate, :focusId, :focusOffset, :atStart, :readIn, :readOut, :unread, :mark, :opened)",
                ("id", p.Id), ("lastId", Sql.opt(p.LastMessageId)), ("lastDate", p.LastMessageDate), ("focusId", Sql.opt(p.LastFocusedMessageId)), ("focusOffset", p.LastFocusedOffset),
                ("atStart", p.LastFocusedMessageAtStart ? 1 : 0), ("readIn", Sql.opt(p.ReadInbox)), ("readOut", Sql.opt(p.ReadOutbox)), ("unread", p.UnreadCount), ("mark", p.UnreadMark ? 1 : 0), ("opened", p.Opened ? 1 : 0));

        public static FSharpAsync<Unit> storeAsync(IEnumerable<Types.PeerInfo> peers)
        {
            var list = peers.ToList();
            // The whole list is published once, as Updated, after every row is written.
            return Sql.then(Sql.all(list, writeAsync), () => stream.Pub(new Streams.PeerInfo.Operation.Updated(list)));
        }

        /// <summary>
        /// INSERT OR IGNORE leaves an existing row untouched. A new row gets zero dates, offsets,
        /// counts and flags, and NULL message ids and read marks. Nothing is published.
        /// </summary>
        public static FSharpAsync<Unit> createDefaultPeersNoStreamAsync(IEnumerable<long> ids) =>
            Sql.all(ids, id => Sql.write("INSERT OR IGNORE INTO PeerInfo (Id, LastMessageDate, LastFocusedOffset, LastFocusedMessageAtStart, UnreadCount, UnreadMark, Opened) VALUES (:id, 0, 0, 0, 0, 0, 0)", ("id", id)));

        public static FSharpAsync<FSharpSet<long>> getPeersExistInDbByIdsAsync(IEnumerable<long> ids) =>
            Async.map(FuncConvert.FromFunc<FSharpList<long>, FSharpSet<long>>(SetModule.OfList), Sql.read(r => (long)r.GetValue(0), Sql.cmdIn("SELECT Id FROM PeerInfo WHERE Id IN ({ids})", ids)));

        /// <summary>
        /// Removed is published only after the delete succeeded.
        /// </summary>
        public static FSharpFunc<long, FSharpAsync<Unit>> removeAsync =>
            FuncConvert.FromFunc<long, FSharpAsync<Unit>>(id => Sql.then(Sql.write("DELETE FROM PeerInfo WHERE Id = :id", ("id", id)), () => stream.Pub(new Streams.PeerInfo.Operation.Removed(id))));

        /// <summary>
        /// Nothing is published, and a peer without a row is left without one.
        /// </summary>
        public static FSharpAsync<Unit> setFocusAsync(long peerId, long msgId, double offset, bool atStart) =>
            Sql.write("UPDATE PeerInfo SET LastFocusedMessageId = :msgId, LastFocusedOffset = :offset, LastFocusedMessageAtStart = :atStart WHERE Id = :id",
                ("msgId", msgId), ("offset", offset), ("atStart", atStart ? 1 : 0), ("id", peerId));

        /// <summary>Marks the inbox read up to msgId and recounts the unread messages.</summary>
        public static FSharpAsync<Unit> setInboxReadAsync(long msgId, long peerId) =>
            Sql.then(Sql.write("UPDATE PeerInfo SET ReadInbox = :msgId, UnreadMark = 0, UnreadCount = (SELECT COUNT(*) FROM Messages m WHERE m.Peer = :id AND m.Out = 0 AND m.Id > :msgId) WHERE Id = :id AND (ReadInbox IS NULL OR ReadInbox < :msgId)",
                ("msgId", msgId), ("id", peerId)), () => stream.Pub(new Streams.PeerInfo.Operation.ReadInboxUpdate(new[] { Tuple.Create(peerId, msgId) })));

        /// <summary>
        /// Counts the incoming messages with ids above the peer's ReadInbox, reading a NULL
        /// ReadInbox as 0 so that every incoming message counts. Example: ReadInbox 10 with
        /// incoming ids 9, 11 and 12 gives 2. The peers are updated one at a time and nothing is
        /// published.
        /// </summary>
        public static FSharpAsync<Unit> updateUnreadCountAsync(IEnumerable<long> peerIds) =>
            Sql.all(peerIds, id => Sql.write("UPDATE PeerInfo SET UnreadCount = (SELECT COUNT(*) FROM Messages m WHERE m.Peer = :id AND m.Out = 0 AND m.Id > IFNULL(PeerInfo.ReadInbox, 0)) WHERE Id = :id", ("id", id)));
    }

    public static class Peer
    {
        /// <summary>The schema peer for a peer id, with the access hash stored for users and channels.</summary>
        public static FSharpAsync<InputPeer> toInputPeerAsync(long peerId)
        {
            // The order of the checks matters: a chat id first, then a user id, and any other id
            // is taken as a channel.
            var id = SystemTypes.Peer.getId(peerId);
            if (SystemTypes.Peer.TryGetChatId(peerId) != null) return Async.retn(InputPeer.NewInputPeerChat(new InputPeerChat(id)));
            if (SystemTypes.Peer.TryGetUserId(peerId) != null)
            {
                // The signed-in user is sent as InputPeerSelf, which needs no hash.
                if (Config.Current != null && id == Config.Current.SelfId) return Async.retn(InputPeer.InputPeerSelf);
                // When no hash is stored, 0 is sent in its place.
                return Async.map(FuncConvert.FromFunc<FSharpOption<long>, InputPeer>(h => InputPeer.NewInputPeerUser(new InputPeerUser(id, h == null ? 0L : h.Value))), AccessHash.User.getAsync.Invoke(id));
            }
            return Async.map(FuncConvert.FromFunc<FSharpOption<long>, InputPeer>(h => InputPeer.NewInputPeerChannel(new InputPeerChannel(id, h == null ? 0L : h.Value))), AccessHash.Channel.getAsync.Invoke(id));
        }
    }

    public static partial class Message
    {
        /// <summary>
        /// Keyed by (Peer, Id), so the same id may occur under different peers. An unsent message's
        /// Id is its random id until updateIdAsync moves it.
        /// </summary>
        public const string initQuery = "CREATE TABLE IF NOT EXISTS Messages (Id INTEGER, Peer INTEGER, BatchId INTEGER NULL, RandomId INTEGER NULL, SentStatus INTEGER, Out INTEGER, Date INTEGER, MessageIndex INTEGER, Raw BLOB, PRIMARY KEY (Peer, Id))";

        public abstract class Operation
        {
            /// <summary>Item1: the peers, Item2: the message ids removed.</summary>
            public sealed class Deleted : Operation { public IEnumerable<long> Item1 { get; } public IEnumerable<long> Item2 { get; } public Deleted(IEnumerable<long> item1, IEnumerable<long> item2) { Item1 = item1; Item2 = item2; } }
            public sealed class Stored : Operation { public IEnumerable<DialogMessage> Item { get; } public Stored(IEnumerable<DialogMessage> item) { Item = item; } }
            public sealed class FieldsChanged : Operation { public IEnumerable<Tuple<long, MessageField>> Item { get; } public FieldsChanged(IEnumerable<Tuple<long, MessageField>> item) { Item = item; } }

            public bool IsDeleted => this is Deleted;
            public bool IsStored => this is Stored;
            public bool IsFieldsChanged => this is FieldsChanged;
        }

        /// <summary>A stored message's field that changed without the message being stored again.</summary>
        public abstract class MessageField
        {
            public sealed class SentStatus : MessageField { public SystemTypes.SentStatus Item { get; } public SentStatus(SystemTypes.SentStatus item) { Item = item; } }
        }

        /// <summary>
        /// Stored, Deleted and FieldsChanged are published only after the write they describe
        /// succeeded.
        /// </summary>
        public static readonly EventStream<Operation> stream = new EventStream<Operation>();

        /// <summary>
        /// SentStatus is kept as the enum's int value and cast back here.
        /// </summary>
        internal static DialogMessage readData(IDataReader r) =>
            new DialogMessage(Sql.int64(r, "Id"), Sql.int64Opt(r, "RandomId"), Sql.int64(r, "Peer"), (SentStatus)(int)Sql.int64(r, "SentStatus"),
                MtProto.Api.Scheme.Common.Message.decode(new ArraySegment<byte>(Sql.blob(r, "Raw"))));

        /// <summary>
        /// Out is copied from the decoded message into its own column so SQL, such as the unread
        /// counts, can filter on it. Message kinds other than these two count as incoming.
        /// </summary>
        static bool isOut(DialogMessage m) => m.Message switch
        {
            MtProto.Api.Scheme.Common.Message.MessageEntry e => e.Item.Out,
            MtProto.Api.Scheme.Common.Message.MessageService s => s.Item.Out,
            _ => false,
        };

        /// <summary>
        /// MessageIndex orders a peer's history: the server id of a sent message; an unsent one (keyed by its random id)
        /// takes the index of the peer's newest message, so it sorts last.
        /// </summary>
        static FSharpAsync<Unit> writeAsync(FSharpOption<long> batchId, DialogMessage m) =>
            Sql.write("INSERT OR REPLACE INTO Messages (Id, Peer, BatchId, RandomId, SentStatus, Out, Date, MessageIndex, Raw) VALUES (:id, :peer, " +
                    (batchId == null ? "(SELECT BatchId FROM Messages WHERE Peer = :peer AND Id = :id)" : ":batch") + ", :randomId, :status, :out, :date, " +
                    (m.RandomId != null && m.RandomId.Value == m.Id ? "(SELECT IFNULL(MAX(MessageIndex), 0) FROM Messages WHERE Peer = :peer AND Id <> :id)" : ":id") + ", :raw)",
                ("id", m.Id), ("peer", m.Peer), ("batch", Sql.opt(batchId)), ("randomId", Sql.opt(m.RandomId)), ("status", (int)m.SentStatus), ("out", isOut(m) ? 1 : 0), ("date", m.Date), ("raw", m.Message.toBytes()));

        /// <summary>Stores the messages (in the given batch) and moves each peer's last message forward.</summary>
        public static FSharpAsync<Unit> storeNoStream(FSharpOption<long> batchId, IEnumerable<DialogMessage> messages)
        {
            // A message stored without a batch keeps the BatchId its row already had, or NULL for
            // a new row, because writeAsync reads the old value before replacing the row.
            var list = messages.ToList();
            // After every message is written, each peer's latest message by Date becomes its
            // LastMessageId. On equal dates the one given later wins, since OrderBy keeps input
            // order. The ON CONFLICT clause moves the last message only forward. Example: the
            // stored last date is 120; a message dated 100 changes nothing, one dated 130 replaces
            // it. A peer without a PeerInfo row gets one with zero counts and flags.
            return DefaultAsyncBuilder.Bind(Sql.all(list, m => writeAsync(batchId, m)), FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                Sql.all(list.GroupBy(m => m.Peer).Select(g => g.OrderBy(m => m.Date).Last()), m =>
                    Sql.write("INSERT INTO PeerInfo (Id, LastMessageId, LastMessageDate, LastFocusedOffset, LastFocusedMessageAtStart, UnreadCount, UnreadMark, Opened) VALUES (:peer, :id, :date, 0, 0, 0, 0, 0) " +
                        "ON CONFLICT (Id) DO UPDATE SET LastMessageId = :id, LastMessageDate = :date WHERE LastMessageDate <= :date", ("peer", m.Peer), ("id", m.Id), ("date", m.Date)))));
        }

        /// <summary>
        /// Stored is published after the rows exist, so listeners that read back find them.
        /// </summary>
        public static FSharpAsync<Unit> storeWithBatchAsync(FSharpOption<long> batchId, IEnumerable<DialogMessage> messages)
        {
            var list = messages.ToList();
            return Sql.then(storeNoStream(batchId, list), () => stream.Pub(new Operation.Stored(list)));
        }

        /// <summary>
        /// Stored without a batch, so each message keeps the batch its row already had.
        /// </summary>
        public static FSharpAsync<Unit> storeAsync(IEnumerable<DialogMessage> messages) => storeWithBatchAsync(null, messages);

        public static FSharpAsync<Unit> upsertAsync(DialogMessage message) => storeAsync(new[] { message });

        /// <summary>
        /// Matches Id alone, across every peer. When several peers share the id, any one row may
        /// come back.
        /// </summary>
        public static FSharpAsync<FSharpOption<DialogMessage>> getByIdAsync(long id) =>
            Sql.readOne(readData, Sql.cmd("SELECT * FROM Messages WHERE Id = :id LIMIT 1", ("id", id)));

        public static FSharpAsync<FSharpList<DialogMessage>> getByIdsAsync(long peerId, IEnumerable<long> ids) =>
            Sql.read(readData, Sql.cmdIn("SELECT * FROM Messages WHERE Peer = :peer AND Id IN ({ids})", ids, ("peer", peerId)));

        /// <summary>Messages of one batch of a peer; query is the rest of the WHERE clause (ordering, limits).</summary>
        public static FSharpAsync<FSharpList<DialogMessage>> getByBatchId(long peerId, long batchId, string query) =>
            Sql.read(readData, Sql.cmd("SELECT * FROM Messages WHERE Peer = :peer AND BatchId = :batch " + query, ("peer", peerId), ("batch", batchId)));

        /// <summary>The ids of the peer's stored messages up to maxId.</summary>
        public static FSharpAsync<FSharpList<long>> getIdsWithMaxIdForPeer(long peerId, long maxId) =>
            Sql.read(r => (long)r.GetValue(0), Sql.cmd("SELECT Id FROM Messages WHERE Peer = :peer AND Id <= :maxId", ("peer", peerId), ("maxId", maxId)));

        /// <summary>
        /// Joins on each peer's LastMessageId, so a peer whose last message has no row gives no
        /// result.
        /// </summary>
        public static FSharpAsync<FSharpList<DialogMessage>> getLastMessagesForPeers(IEnumerable<long> peerIds) =>
            Sql.read(readData, Sql.cmdIn("SELECT m.* FROM Messages m JOIN PeerInfo p ON p.Id = m.Peer AND p.LastMessageId = m.Id WHERE m.Peer IN ({ids})", peerIds));

        /// <summary>
        /// Sets the status by Id in every peer. The event lists each given id with the new status,
        /// including ids that matched no row.
        /// </summary>
        public static FSharpAsync<Unit> setSentStatuses(IEnumerable<long> ids, SentStatus status) =>
            Sql.then(Sql.writeIn("UPDATE Messages SET SentStatus = :status WHERE Id IN ({ids})", ids, ("status", (int)status)),
                () => stream.Pub(new Operation.FieldsChanged(ids.Select(id => Tuple.Create(id, (MessageField)new MessageField.SentStatus(status))).ToList())));

        /// <summary>The server answered an unsent message: its row moves from the random id to the server id.</summary>
        public static FSharpAsync<Unit> updateIdAsync(long randomId, long id, MtProto.Api.Scheme.Common.Message message) =>
            Sql.then(Sql.write("UPDATE Messages SET Id = :id, MessageIndex = :id, SentStatus = :status, Raw = :raw WHERE RandomId = :randomId",
                ("id", id), ("status", (int)SentStatus.Sent), ("raw", message.toBytes()), ("randomId", randomId)),
                () => stream.Pub(new Operation.Deleted(new long[0], new[] { randomId })));

        /// <summary>
        /// Shared by the delete methods. Copies peers and ids to lists and publishes Deleted only
        /// after the delete succeeded.
        /// </summary>
        static FSharpAsync<Unit> deleted(FSharpAsync<Unit> delete, IEnumerable<long> peers, IEnumerable<long> ids) =>
            Sql.then(delete, () => stream.Pub(new Operation.Deleted(peers.ToList(), ids.ToList())));

        /// <summary>
        /// Deletes by Id in every peer and reports an empty peer list.
        /// </summary>
        public static FSharpAsync<Unit> deleteByIdsAsync(IEnumerable<long> ids) =>
            deleted(Sql.writeIn("DELETE FROM Messages WHERE Id IN ({ids})", ids), new long[0], ids);

        public static FSharpAsync<Unit> deleteFromPeerAsync(long peerId, IEnumerable<long> ids) =>
            deleted(Sql.writeIn("DELETE FROM Messages WHERE Peer = :peer AND Id IN ({ids})", ids, ("peer", peerId)), new[] { peerId }, ids);

        /// <summary>
        /// Reports the peer with an empty id list, meaning its whole history was removed.
        /// </summary>
        public static FSharpAsync<Unit> deleteAllAsync(long peerId) =>
            deleted(Sql.write("DELETE FROM Messages WHERE Peer = :peer", ("peer", peerId)), new[] { peerId }, new long[0]);

        /// <summary>
        /// A batch is a run of history known to have no gaps; a message stored without a batch
        /// joins the peer's current (newest) batch.
        /// </summary>
        public static class Batch
        {
            /// <summary>(peer, batch id) of the peer's newest batch.</summary>
            public static FSharpAsync<FSharpOption<Tuple<long, long>>> getCurrentBatchForPeer(long peerId) =>
                Sql.readOne(r => Tuple.Create(peerId, (long)r.GetValue(0)), Sql.cmd("SELECT BatchId FROM Messages WHERE Peer = :peer AND BatchId IS NOT NULL ORDER BY Date DESC, Id DESC LIMIT 1", ("peer", peerId)));

            /// <summary>
            /// For each peer, takes the batch of its newest batched message by date. When several
            /// rows share that date, the map keeps the last one read for the peer. Peers with no
            /// batched message are missing from the map.
            /// </summary>
            public static FSharpAsync<FSharpMap<long, Tuple<long, long>>> getCurrentBatchesForPeers(IEnumerable<long> peerIds) =>
                Async.map(FuncConvert.FromFunc<FSharpList<Tuple<long, long>>, FSharpMap<long, Tuple<long, long>>>(xs => MapModule.OfSeq(xs.Select(x => Tuple.Create(x.Item1, x)))),
                    Sql.read(r => Tuple.Create((long)r.GetValue(0), (long)r.GetValue(1)),
                        Sql.cmdIn("SELECT Peer, BatchId FROM Messages m WHERE Peer IN ({ids}) AND BatchId IS NOT NULL AND Date = (SELECT MAX(Date) FROM Messages WHERE Peer = m.Peer AND BatchId IS NOT NULL)", peerIds)));

            /// <summary>
            /// None both when the message has no row and when it has no batch.
            /// </summary>
            public static FSharpAsync<FSharpOption<long>> getBatchId(long peerId, long messageId) =>
                Sql.readOne(r => (long)r.GetValue(0), Sql.cmd("SELECT BatchId FROM Messages WHERE Peer = :peer AND Id = :id AND BatchId IS NOT NULL", ("peer", peerId), ("id", messageId)));

            /// <summary>
            /// DISTINCT lists each batch once, however many of the given ids lie in it.
            /// </summary>
            public static FSharpAsync<FSharpList<long>> getBatchIds(long peerId, IEnumerable<long> messageIds) =>
                Sql.read(r => (long)r.GetValue(0), Sql.cmdIn("SELECT DISTINCT BatchId FROM Messages WHERE Peer = :peer AND BatchId IS NOT NULL AND Id IN ({ids})", messageIds, ("peer", peerId)));

            /// <summary>Joins the given batches into batchId (they met in loaded history).</summary>
            public static FSharpAsync<Unit> updateBatchIds(long peerId, IEnumerable<long> batchIds, long batchId) =>
                Sql.writeIn("UPDATE Messages SET BatchId = :batch WHERE Peer = :peer AND BatchId IN ({ids})", batchIds, ("batch", batchId), ("peer", peerId));
        }
    }

    public static class DraftMessage
    {
        /// <summary>
        /// One draft per peer. A new draft replaces the old one and resets Sent to 0.
        /// </summary>
        public const string initQuery = "CREATE TABLE IF NOT EXISTS DraftMessage (Peer INTEGER PRIMARY KEY, Raw BLOB, Sent INTEGER)";

        /// <summary>A peer's draft; Sent is set once the drafted text went out (the draft then only waits for removal).</summary>
        public sealed record StoredDraftMessage(long Peer, DraftMessageEntry Draft, bool Sent);

        /// <summary>(peer, Some draft) when stored, (peer, None) when deleted.</summary>
        public static readonly EventStream<Tuple<long, FSharpOption<StoredDraftMessage>>> stream = new EventStream<Tuple<long, FSharpOption<StoredDraftMessage>>>();

        internal static StoredDraftMessage readData(IDataReader r) =>
            new StoredDraftMessage(Sql.int64(r, "Peer"), DraftMessageEntry.decode(new ArraySegment<byte>(Sql.blob(r, "Raw"))), Sql.int64(r, "Sent") == 1);

        /// <summary>
        /// Peers without a draft are simply absent from the result.
        /// </summary>
        public static FSharpAsync<FSharpList<StoredDraftMessage>> getForPeers(IEnumerable<long> peerIds) =>
            Sql.read(readData, Sql.cmdIn("SELECT * FROM DraftMessage WHERE Peer IN ({ids})", peerIds));

        /// <summary>The drafts not yet saved on the server.</summary>
        public static FSharpAsync<FSharpList<StoredDraftMessage>> getUnsentAsync() =>
            Sql.read(readData, Sql.cmd("SELECT * FROM DraftMessage WHERE Sent = 0"));

        public static FSharpAsync<FSharpOption<StoredDraftMessage>> getAsync(long peerId) =>
            Sql.readOne(readData, Sql.cmd("SELECT * FROM DraftMessage WHERE Peer = :peer", ("peer", peerId)));

        /// <summary>
        /// Does the same as getAsync.
        /// </summary>
        public static FSharpAsync<FSharpOption<StoredDraftMessage>> get(long peerId) => getAsync(peerId);

        /// <summary>Replaces the peer's draft; noStream leaves the stream quiet (the change came from the stream's reader).</summary>
        public static FSharpAsync<Unit> store(long peerId, DraftMessageEntry draft, bool noStream) =>
            Sql.then(Sql.write("INSERT OR REPLACE INTO DraftMessage (Peer, Raw, Sent) VALUES (:peer, :raw, 0)", ("peer", peerId), ("raw", draft.toBytes())),
                () => { if (!noStream) stream.Pub(Tuple.Create(peerId, FSharpOption<StoredDraftMessage>.Some(new StoredDraftMessage(peerId, draft, false)))); });

        /// <summary>
        /// Publishes (peer, None) after the row is gone, unless noStream is set.
        /// </summary>
        public static FSharpAsync<Unit> delete(long peerId, bool noStream) =>
            Sql.then(Sql.write("DELETE FROM DraftMessage WHERE Peer = :peer", ("peer", peerId)),
                () => { if (!noStream) stream.Pub(Tuple.Create(peerId, (FSharpOption<StoredDraftMessage>)null)); });

        /// <summary>
        /// Nothing is published, and a peer with no draft is left as it is.
        /// </summary>
        public static FSharpAsync<Unit> setSent(long peerId) => Sql.write("UPDATE DraftMessage SET Sent = 1 WHERE Peer = :peer", ("peer", peerId));
    }

    /// <summary>The send queue's items still waiting (kept in the UnsentMedia table).</summary>
    public static class Unsent
    {
        /// <summary>
        /// A queue item's id together with the item, as UnsentMedia returns them.
        /// </summary>
        public sealed record Data(long Id, MessageQueue.QueueItemType Item);

        /// <summary>
        /// Wraps each pair UnsentMedia returns, keeping their order.
        /// </summary>
        public static FSharpAsync<FSharpList<Data>> getAllAsync() =>
            Async.map(FuncConvert.FromFunc<FSharpList<Tuple<long, MessageQueue.QueueItemType>>, FSharpList<Data>>(xs => ListModule.Map(FuncConvert.FromFunc<Tuple<long, MessageQueue.QueueItemType>, Data>(x => new Data(x.Item1, x.Item2)), xs)),
                UnsentMedia.getAllAsync());
    }

    public static class Chat
    {
        /// <summary>
        /// Raw holds the whole encoded chat.
        /// </summary>
        public const string initQuery = "CREATE TABLE IF NOT EXISTS Chat (Id INTEGER PRIMARY KEY, Raw BLOB)";

        internal static ChatEntry readData(IDataReader r) => ChatEntry.decode(new ArraySegment<byte>(Sql.blob(r, "Raw")));

        public static FSharpAsync<FSharpOption<ChatEntry>> getAsync(int id) => Sql.readOne(readData, Sql.cmd("SELECT Raw FROM Chat WHERE Id = :id", ("id", id)));

        /// <summary>
        /// Every stored chat, in whatever order the database returns them.
        /// </summary>
        public static FSharpAsync<FSharpList<ChatEntry>> getAllAsync() => Sql.read(readData, Sql.cmd("SELECT Raw FROM Chat"));

        /// <summary>Chats go to the Chat table, channels to the Channel table; peer data is stored for both (their photos then load).</summary>
        public static FSharpAsync<Unit> storeAsync(IEnumerable<MtProto.Api.Scheme.Common.Chat> chats)
        {
            var list = chats.ToList();
            // The chats are split by case. Kinds that are neither ChatEntry nor Channel are not
            // stored and get no peer data.
            var entries = list.OfType<MtProto.Api.Scheme.Common.Chat.ChatEntry>().Select(c => c.Item).ToList();
            var channels = list.OfType<MtProto.Api.Scheme.Common.Chat.Channel>().Select(c => c.Item).ToList();
            // Peer data for both kinds is built before any write, so it is published once, for all
            // of them together.
            var peers = entries.Select(Types.PeerData.OfChatEntry).Concat(channels.Select(Channel.peerData)).ToList();
            // The steps run in order: Chat rows, then Channel rows, then peer data, each waiting
            // for the one before. A failure stops the steps after it.
            return DefaultAsyncBuilder.Bind(Sql.all(entries, c => Sql.write("INSERT OR REPLACE INTO Chat (Id, Raw) VALUES (:id, :raw)", ("id", c.Id), ("raw", c.toBytes()))),
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => DefaultAsyncBuilder.Bind(Channel.storeAsync(channels),
                    FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(__ => PeerData.storeAsync(peers)))));
        }

        /// <summary>
        /// Only the Chat row goes. The chat's peer data and messages stay.
        /// </summary>
        public static FSharpAsync<Unit> deleteChatAsync(int id) => Sql.write("DELETE FROM Chat WHERE Id = :id", ("id", id));
    }

    public static class Channel
    {
        public const string initQuery = "CREATE TABLE IF NOT EXISTS Channel (Id INTEGER PRIMARY KEY, AccessHash INTEGER NULL, Raw BLOB)";

        /// <summary>
        /// The id goes through uint so its 32 bits are kept without sign extension, and is then
        /// combined with ChannelFlag to form the peer id. Example: Id 5 gives 5 | ChannelFlag.
        /// </summary>
        internal static Types.PeerData peerData(MtProto.Api.Scheme.Common.Channel c) =>
            Types.PeerData.OfChat((long)(uint)c.Id | SystemTypes.Peer.ChannelFlag, c.Title, c.Username, c.Photo);

        public static FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.Channel>> getAsync(int id) =>
            Sql.readOne(r => MtProto.Api.Scheme.Common.Channel.decode(new ArraySegment<byte>(Sql.blob(r, "Raw"))), Sql.cmd("SELECT Raw FROM Channel WHERE Id = :id", ("id", id)));

        /// <summary>
        /// AccessHash gets its own column for AccessHash.Channel.getAsync, and None is stored as
        /// NULL. Unlike Chat.storeAsync, this publishes no peer data.
        /// </summary>
        public static FSharpAsync<Unit> storeAsync(IEnumerable<MtProto.Api.Scheme.Common.Channel> channels) =>
            Sql.all(channels, c => Sql.write("INSERT OR REPLACE INTO Channel (Id, AccessHash, Raw) VALUES (:id, :hash, :raw)", ("id", c.Id), ("hash", Sql.opt(c.AccessHash)), ("raw", c.toBytes())));
    }

    public static class ChatFull
    {
        public const string initQuery = "CREATE TABLE IF NOT EXISTS ChatFull (Id INTEGER PRIMARY KEY, Raw BLOB)";

        public static FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.ChatFull>> getAsync(int id) =>
            Sql.readOne(r => MtProto.Api.Scheme.Common.ChatFull.decode(new ArraySegment<byte>(Sql.blob(r, "Raw"))), Sql.cmd("SELECT Raw FROM ChatFull WHERE Id = :id", ("id", id)));

        /// <summary>
        /// Replaces any earlier full info stored for the id.
        /// </summary>
        public static FSharpAsync<Unit> storeAsync(int id, MtProto.Api.Scheme.Common.ChatFull chatFull) =>
            Sql.write("INSERT OR REPLACE INTO ChatFull (Id, Raw) VALUES (:id, :raw)", ("id", id), ("raw", chatFull.toBytes()));
    }

    public static class ChannelPts
    {
        public const string initQuery = "CREATE TABLE IF NOT EXISTS ChannelPts (Id INTEGER PRIMARY KEY, Pts INTEGER)";

        /// <summary>
        /// The stored value comes back as long and is narrowed to int. None means no pts is stored
        /// for the channel.
        /// </summary>
        public static FSharpAsync<FSharpOption<int>> getAsync(int channelId) =>
            Sql.readOne(r => (int)(long)r.GetValue(0), Sql.cmd("SELECT Pts FROM ChannelPts WHERE Id = :id", ("id", channelId)));

        /// <summary>
        /// An upsert by channel id, so only the latest pts is kept.
        /// </summary>
        public static FSharpAsync<Unit> setAsync(int channelId, int pts) =>
            Sql.write("INSERT OR REPLACE INTO ChannelPts (Id, Pts) VALUES (:id, :pts)", ("id", channelId), ("pts", pts));
    }

    public static class Calls
    {
        public const string initQuery = "CREATE TABLE IF NOT EXISTS Calls (Id INTEGER PRIMARY KEY, Peer INTEGER, Date INTEGER, Out INTEGER, Raw BLOB)";

        internal static Types.Call readData(IDataReader r) =>
            new Types.Call((int)Sql.int64(r, "Id"), MessageActionPhoneCall.decode(new ArraySegment<byte>(Sql.blob(r, "Raw"))), Sql.int64(r, "Peer"), (int)Sql.int64(r, "Date"), Sql.int64(r, "Out") == 1);

        /// <summary>
        /// Newest call first.
        /// </summary>
        public static FSharpAsync<FSharpList<Types.Call>> getAllAsync() => Sql.read(readData, Sql.cmd("SELECT * FROM Calls ORDER BY Date DESC"));

        /// <summary>
        /// An upsert by call Id, so storing a known call again replaces it. The calls are written
        /// one at a time.
        /// </summary>
        public static FSharpAsync<Unit> addBatchAsync(IEnumerable<Types.Call> calls) =>
            Sql.all(calls, c => Sql.write("INSERT OR REPLACE INTO Calls (Id, Peer, Date, Out, Raw) VALUES (:id, :peer, :date, :out, :raw)",
                ("id", c.Id), ("peer", c.PeerId), ("date", c.Date), ("out", c.Out ? 1 : 0), ("raw", c.Action.toBytes())));

        public static FSharpAsync<Unit> deleteAsync(int id) => Sql.write("DELETE FROM Calls WHERE Id = :id", ("id", id));
    }

    public static partial class StickerSets
    {
        /// <summary>Stores one set (keyed by its set id) on the caller's transaction.</summary>
        public static FSharpAsync<Unit> store(TransactionWrapper tx, MtProto.Api.Scheme.Messages.StickerSet set) =>
            Db.executeWriteAsync(Db.withTransaction(tx, Sql.cmd("INSERT OR REPLACE INTO Stickers (Id, Raw) VALUES (:id, :raw)", ("id", set.Set.Id), ("raw", set.toBytes()))));
    }

    public static class InstalledStickers
    {
        public const string initQuery = "CREATE TABLE IF NOT EXISTS InstalledStickers (Id INTEGER PRIMARY KEY, Position INTEGER, Raw BLOB)";

        public static FSharpAsync<FSharpList<StickerSet>> getAllAsync() =>
            Sql.read(r => StickerSet.decode(new ArraySegment<byte>(Sql.blob(r, "Raw"))), Sql.cmd("SELECT Raw FROM InstalledStickers ORDER BY Position"));

        /// <summary>
        /// A set already installed keeps its Position. A new set goes after the highest position,
        /// or at 1 in an empty table. Example: with positions 1 to 3 stored, a new set gets 4.
        /// </summary>
        public static FSharpAsync<Unit> store(StickerSet set) =>
            Sql.write("INSERT OR REPLACE INTO InstalledStickers (Id, Position, Raw) VALUES (:id, IFNULL((SELECT Position FROM InstalledStickers WHERE Id = :id), (SELECT IFNULL(MAX(Position), 0) + 1 FROM InstalledStickers)), :raw)",
                ("id", set.Id), ("raw", set.toBytes()));

        /// <summary>
        /// The sets are stored one after another, so each new set sees the one before it and the
        /// positions grow in list order.
        /// </summary>
        public static FSharpAsync<Unit> storeMultiple(IEnumerable<StickerSet> sets) => Sql.all(sets, store);

        public static FSharpAsync<Unit> deleteById(long id) => Sql.write("DELETE FROM InstalledStickers WHERE Id = :id", ("id", id));

        /// <summary>
        /// Empties the table, so sets stored afterwards start again from position 1.
        /// </summary>
        public static FSharpAsync<Unit> deleteAll() => Sql.write("DELETE FROM InstalledStickers");
    }

    public static class FeaturedStickers
    {
        public const string initQuery = "CREATE TABLE IF NOT EXISTS FeaturedStickers (Id INTEGER PRIMARY KEY, Position INTEGER, Raw BLOB)";

        public static FSharpAsync<FSharpList<StickerSetCovered>> getAllAsync() =>
            Sql.read(r => StickerSetCovered.decode(new ArraySegment<byte>(Sql.blob(r, "Raw"))), Sql.cmd("SELECT Raw FROM FeaturedStickers ORDER BY Position"));

        /// <summary>
        /// Position is the set's index in the given list, starting at 0, so getAllAsync returns
        /// them in the same order. Rows not in the list keep their old positions.
        /// </summary>
        public static FSharpAsync<Unit> storeMultiple(IEnumerable<StickerSetCovered> sets) =>
            Sql.all(sets.Select((s, i) => Tuple.Create(s, i)), x => Sql.write("INSERT OR REPLACE INTO FeaturedStickers (Id, Position, Raw) VALUES (:id, :pos, :raw)",
                ("id", x.Item1.Set.Set.Id), ("pos", x.Item2), ("raw", x.Item1.toBytes())));

        public static FSharpAsync<Unit> deleteAll() => Sql.write("DELETE FROM FeaturedStickers");
    }

    public static partial class FileLink
    {
        /// <summary>Stores the link (a new one when Id is 0) and hands back the stored record.</summary>
        public static FSharpAsync<Types.FileLink> addAsync(Types.FileLink link)
        {
            // With no server link this is null, and the ?. below then binds NULL for both server
            // columns.
            var server = link.ServerLink == null ? null : link.ServerLink.Value;
            // Id 0 inserts NULL as the id, so SQLite assigns a new rowid; any other Id replaces
            // that row. The second statement returns the id of the row just written.
            var c = Sql.cmd("INSERT OR REPLACE INTO FileLink (Id, MD5Hash, Uri, Name, FileLinkType, ServerId, AccessHash) VALUES (" + (link.Id == 0L ? "NULL" : ":id") + ", :hash, :uri, :name, :type, :serverId, :accessHash);\nselect last_insert_rowid()",
                ("id", link.Id), ("hash", link.Md5Hash), ("uri", link.Uri), ("name", link.Name), ("type", (int)link.FileLinkType), ("serverId", server?.Id), ("accessHash", server?.AccessHash));
            // The returned record is the input with the id the database used. Example: Id 0
            // becomes the new rowid.
            return Async.map(FuncConvert.FromFunc<object, Types.FileLink>(id => link with { Id = (long)id }), Db.executeScalarAsync(c));
        }
    }

    /// <summary>Files kept on the device by kind (images, voices, GIFs), named by their hash.</summary>
    public static class Storage
    {
        /// <summary>A folder of files kept under their key (a hash); Set files a downloaded file under its key.</summary>
        public sealed class DirStorage
        {
            readonly string name;
            public DirStorage(string name) { this.name = name; }

            /// <summary>
            /// A folder named name beside the database file. It is computed anew on each read, so
            /// it follows setPath.
            /// </summary>
            public string Path => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(DBPath.path)), name);

            public string GetPath(string key)
            {
                // Creates the folder on demand, so a path can be asked for before any file was
                // stored.
                System.IO.Directory.CreateDirectory(Path);
                return System.IO.Path.Combine(Path, key);
            }

            /// <summary>
            /// Does not create the folder. It only reports a file that is already there.
            /// </summary>
            public FSharpOption<string> Get(string key)
            {
                var path = System.IO.Path.Combine(Path, key);
                return System.IO.File.Exists(path) ? FSharpOption<string>.Some(path) : null;
            }

            public bool Has(string key) => Get(key) != null;

            /// <summary>
            /// Hands the key's path and the source file to FileStorage.save. GetPath makes sure the
            /// folder exists first.
            /// </summary>
            public void Set(string key, string filePath) => FileStorage.save(GetPath(key), filePath);

            /// <summary>
            /// A missing file is ignored.
            /// </summary>
            public void DeleteByPath(string path)
            {
                if (System.IO.File.Exists(path)) System.IO.File.Delete(path);
            }
        }

        /// <summary>
        /// One folder per kind of file, all beside the database file.
        /// </summary>
        public static readonly DirStorage Images = new DirStorage("images");
        public static readonly DirStorage Voices = new DirStorage("voices");
        public static readonly DirStorage Gifs = new DirStorage("gifs");
        public static readonly DirStorage Documents = new DirStorage("documents");
    }

    public static partial class Tables
    {
        /// <summary>
        /// init runs these in this order. Each is CREATE TABLE IF NOT EXISTS, so running them on an
        /// existing schema changes nothing.
        /// </summary>
        static IEnumerable<string> initQueries => new[]
        {
            User.initQuery, PeerData.initQuery, PeerInfo.initQuery, Message.initQuery, DraftMessage.initQuery, Chat.initQuery, Channel.initQuery,
            ChatFull.initQuery, ChannelPts.initQuery, Calls.initQuery, InstalledStickers.initQuery, FeaturedStickers.initQuery,
            FileLink.initQueryFileLink, FileLink.initQueryFileLinkTemporary, UnsentMedia.initQuery, LocalContacts.initQuery, LatestSearch.initQuery,
            UserPrivacy.initQuery, StickerSets.initQuery, UsersFull.initQuery, CommunicationParticipants.initQuery, NotificationSettings.initQuery,
        };

        /// <summary>
        /// The tables clear drops. A table not named here keeps its rows through clear.
        /// </summary>
        static readonly string[] names =
        {
            "Users", "PeerData", "PeerInfo", "Messages", "DraftMessage", "Chat", "Channel", "ChatFull", "ChannelPts", "Calls", "InstalledStickers", "FeaturedStickers",
            "FileLink", "FileLinkTemporary", "UnsentMedia", "LocalContacts", "LatestSearch", "UserPrivacy", "Stickers", "UserFull", "Participants", "NotificationSettings",
        };

        /// <summary>Creates every table that is not there yet.</summary>
        public static void init()
        {
            // Runs synchronously, one statement at a time.
            foreach (var q in initQueries) Db.executeWrite(new SqliteCommand(q));
        }

        /// <summary>Empties every table (the database is from an older version or the user signed out).</summary>
        public static void clear()
        {
            // Dropping and creating again empties the tables and also gives them the shape the
            // current initQueries describe.
            foreach (var n in names) Db.executeWrite(new SqliteCommand($"DROP TABLE IF EXISTS {n}"));
            init();
        }

        /// <summary>
        /// An F# function object whose Invoke runs init and then returns a finished async. The
        /// tables are created during Invoke itself, not when the returned async runs.
        /// </summary>
        internal sealed class DelayedAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                init();
                return DefaultAsyncBuilder.Zero();
            }
        }
    }
}
