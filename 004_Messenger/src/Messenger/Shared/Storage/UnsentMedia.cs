/*
 * Keeps queue items that have not been sent yet in an SQLite table, one row per item, with its
 * type code and payload bytes stored in separate columns. Writing splits an item into a code and
 * bytes through QueueItemTypeModule.toType, and reading rebuilds it through fromType, so the two
 * must stay inverse. Each item is identified by its auto-assigned row Id, which callers use for
 * removal or lookup.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace Messenger.Shared.Storage
{
    public static class UnsentMedia
    {
        /// <summary>
        /// AUTOINCREMENT means an Id freed by a delete is never handed out again, even after
        /// clearAsync empties the table.
        /// </summary>
        public const string initQuery = "\n    CREATE TABLE IF NOT EXISTS UnsentMedia (\n        Id INTEGER PRIMARY KEY AUTOINCREMENT,\n        Type INTEGER,\n        Data BLOB)";

        /// <summary>
        /// Inserts one item and yields the Id of the new row, so the caller can later remove or
        /// fetch exactly that row.
        /// </summary>
        public static FSharpAsync<long> storeAsync(MessageQueue.QueueItemType data)
        {
            var dat = MessageQueue.QueueItemTypeModule.toType(data);
            var type = dat.Item1;
            var value = dat.Item2;
            var cmd = new SqliteCommand(Helpers.insertAndReturnId("UnsentMedia", ListModule.OfSeq(new List<Tuple<string, string>>() {
                        new Tuple<string, string>("Type", ":type"),
                        new Tuple<string, string>("Data", ":data")
                    })));
            cmd.Parameters.Add(new SqliteParameter("type", type));
            // The payload is turned into an array so that it binds as a single blob value.
            cmd.Parameters.Add(new SqliteParameter("data", SeqModule.ToArray(value)));
            // The scalar comes back boxed, and the cast to long succeeds only if it is boxed as an
            // Int64.
            return Async.map(
                FuncConvert.FromFunc((object result) => (long)result),
                Db.executeScalarAsync(cmd));
        }



        /// <summary>
        /// An Id with no matching row deletes nothing and does not fail.
        /// </summary>
        public static FSharpAsync<Unit> removeAsync(long id)
        {
            var cmd = new SqliteCommand(
                Helpers.concat($"DELETE FROM {"UnsentMedia"}")
                .Invoke($"WHERE {"Id = :id"}"));
            cmd.Parameters.Add(new SqliteParameter("id", id));
            return Db.executeWriteAsync(cmd);
        }





        /// <summary>
        /// Columns are found by name rather than position, so the column order of SELECT * does not
        /// matter.
        /// </summary>
        internal static Tuple<long, MessageQueue.QueueItemType> ReadItemRecord(System.Data.IDataReader reader)
        {
            int pos = reader.GetOrdinal("Id");
            long id = (long)reader.GetValue(pos);
            pos = reader.GetOrdinal("Type");
            long type = (long)reader.GetValue(pos);
            pos = reader.GetOrdinal("Data");
            byte[] data = (byte[])reader.GetValue(pos);
            return new Tuple<long, MessageQueue.QueueItemType>(id, MessageQueue.QueueItemTypeModule.fromType(type, data));
        }

        internal static Tuple<long, MessageQueue.QueueItemType> ReadItemRecordAlt(System.Data.IDataReader reader)
        {
            int pos = reader.GetOrdinal("Id");
            long id = (long)reader.GetValue(pos);
            pos = reader.GetOrdinal("Type");
            long type = (long)reader.GetValue(pos);
            pos = reader.GetOrdinal("Data");
            byte[] data = (byte[])reader.GetValue(pos);
            return new Tuple<long, MessageQueue.QueueItemType>(id, MessageQueue.QueueItemTypeModule.fromType(type, data));
        }

        private static IEnumerable<Tuple<long, MessageQueue.QueueItemType>> ItemSequenceFromReader(System.Data.IDataReader reader)
        {
            while (reader.Read())
            {
                // Skips any row whose first column is null; with SELECT * on this table, that
                // column is Id.
                if (reader.FieldCount >= 1 && !reader.IsDBNull(0))
                    yield return ReadItemRecord(reader);
            }
        }

        private static IEnumerable<Tuple<long, MessageQueue.QueueItemType>> ItemSequenceFromReaderAlt(System.Data.IDataReader reader)
        {
            while (reader.Read())
            {
                if (reader.FieldCount >= 1 && !reader.IsDBNull(0))
                    yield return ReadItemRecordAlt(reader);
            }
        }

        public static FSharpAsync<FSharpList<Tuple<long, MessageQueue.QueueItemType>>> getAllAsync()
        {
            // ToList runs the lazy iterator inside the callback, so every row is read while the
            // reader is in use.
            return Db.executeReadAsync(FuncConvert.FromFunc((SqliteDataReader reader) =>
            SeqModule.ToList(ItemSequenceFromReader(reader))),
            new SqliteCommand($"SELECT * FROM {"UnsentMedia"}"));
        }

        /// <summary>
        /// Yields None when no row has the Id; for example, a missing id 7 gives an empty list, and
        /// TryHead turns that into None.
        /// </summary>
        public static FSharpAsync<FSharpOption<Tuple<long, MessageQueue.QueueItemType>>> getByIdAsync(long id)
        {
            var cmd = new SqliteCommand(
                Helpers.concat(
                    Helpers.concat($"SELECT * FROM {"UnsentMedia"}")
                    .Invoke($"WHERE {"Id=:id"}"))
                .Invoke($"LIMIT {1}"));
            cmd.Parameters.Add(new SqliteParameter("id", id));
            return Async.map(
                FuncConvert.FromFunc((FSharpList<Tuple<long, MessageQueue.QueueItemType>> source) => SeqModule.TryHead(source)),
                Db.executeReadAsync(FuncConvert.FromFunc((SqliteDataReader reader) =>
                SeqModule.ToList(ItemSequenceFromReaderAlt(reader))),
                cmd));
        }


        public static FSharpAsync<Unit> clearAsync()
        {
            return Db.executeWriteAsync(
                new SqliteCommand($"DELETE FROM {"UnsentMedia"}"));
        }
    }
}
