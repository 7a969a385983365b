/*
 * Stores file links and their temporary-id mappings in SQLite. FileLink rows hold a hash, uri,
 * name, type and an optional server id and access hash. FileLinkTemporary rows map a temporary id
 * to a FileLink row and carry an integer state. Queries are built with the Helpers string builders
 * and named parameters, and rows are read back by the reader functions here. readList wraps each
 * reader as an F# list converter, which Db.executeReadAsync or Db.executeTryReadSingleAsync then
 * run. setTempStates runs setTempState for each id inside one transaction and commits only after
 * all of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Types = Messenger.Shared.Storage.Types;

namespace Messenger.Shared.Storage
{
    public static partial class FileLink
    {
        /// <summary>
        /// Every temporary-table query here is built from this name, so it has to match the table
        /// created by initQueryFileLinkTemporary.
        /// </summary>
        public const string TempTable = "FileLinkTemporary";


        public const string initQueryFileLink =
            "CREATE TABLE IF NOT EXISTS FileLink(\n" +
            "      Id INTEGER PRIMARY KEY, MD5Hash TEXT, Uri TEXT, Name TEXT,\n" +
            "      FileLinkType INTEGER, ServerId INTEGER NULL, AccessHash INTEGER NULL)";

        /// <summary>
        /// State defaults to 0, so a row inserted by writeTemporaryAsync, which sets no State,
        /// starts as the TempFileState whose value is 0.
        /// </summary>
        public const string initQueryFileLinkTemporary =
            "CREATE TABLE IF NOT EXISTS FileLinkTemporary(\n" +
            "         TemporaryId INTEGER,\n" +
            "         FileLinkId INTEGER,\n" +
            "         State INTEGER DEFAULT 0)";

        #region Helpers
        /// <summary>
        /// Lazily yields one value per row, skipping rows that have no columns or a NULL first
        /// column. ListModule.OfSeq in readList consumes it while the reader is still open.
        /// </summary>
        private static IEnumerable<T> readRows<T>(IDataReader reader, Func<IDataReader, T> read) {
            while (reader.Read()) {
                if (reader.FieldCount >= 1 && !reader.IsDBNull(0))
                    yield return read(reader);
            }
        }

        private static FSharpFunc<SqliteDataReader, FSharpList<T>> readList<T>(Func<IDataReader, T> read) =>
            FSharpFunc<SqliteDataReader, FSharpList<T>>.FromConverter(reader => ListModule.OfSeq(readRows<T>(reader, read)));

        /// <summary>
        /// Builds a server link only when both ServerId and AccessHash are non-NULL. For example,
        /// ServerId 5 with a NULL AccessHash gives no server link. Integer columns are read with
        /// GetValue and cast to long, which relies on SQLite returning Int64 for INTEGER columns.
        /// </summary>
        internal static Tuple<long, Types.FileLink> readValueWithTemporaryId(IDataReader reader) {
            var _temporaryId = (long)reader.GetValue(reader.GetOrdinal("TemporaryId"));
            var serverId = reader.GetOrdinal("ServerId");
            var _serverId =
              reader.IsDBNull(serverId) ? null : FSharpOption<long>.Some((long)reader.GetValue(serverId));
            var accessHash = reader.GetOrdinal("AccessHash");
            var _accessHash =
              reader.IsDBNull(accessHash) ? null : FSharpOption<long>.Some((long)reader.GetValue(accessHash));
            // FileLinkType is stored as an integer, so it is narrowed from long to int before the
            // cast to the enum.
            var _fileLinkType = (long)reader.GetValue(reader.GetOrdinal("FileLinkType"));
            var _serverLink =
              _serverId != null && _accessHash != null
                ? FSharpOption<Types.ServerLink>.Some(new Types.ServerLink(_serverId.Value, _accessHash.Value))
                : null;

            // Columns are looked up by name, so the table's column order (MD5Hash before Uri) does
            // not have to match the constructor order (Uri before MD5Hash).
            return Tuple.Create(
              _temporaryId,
              new Types.FileLink(
                (long)reader.GetValue(reader.GetOrdinal("Id")),
                reader.GetString(reader.GetOrdinal("Uri")),
                reader.GetString(reader.GetOrdinal("MD5Hash")),
                reader.GetString(reader.GetOrdinal("Name")),
                (Types.FileLinkType)(int)_fileLinkType,
                _serverLink));
        }

        /// <summary>
        /// Reads the same columns as readValueWithTemporaryId but without TemporaryId. It is used
        /// for queries that select only FileLink columns.
        /// </summary>
        internal static Types.FileLink readValue(IDataReader reader) {
            var serverId = reader.GetOrdinal("ServerId");
            var _serverId =
              reader.IsDBNull(serverId) ? null : FSharpOption<long>.Some((long)reader.GetValue(serverId));
            var accessHash = reader.GetOrdinal("AccessHash");
            var _accessHash =
              reader.IsDBNull(accessHash) ? null : FSharpOption<long>.Some((long)reader.GetValue(accessHash));
            var _serverLink =
              _serverId != null && _accessHash != null
                ? FSharpOption<Types.ServerLink>.Some(new Types.ServerLink(_serverId.Value, _accessHash.Value))
                : null;

            var _fileLinkType = (long)reader.GetValue(reader.GetOrdinal("FileLinkType"));
            return new Types.FileLink(
              (long)reader.GetValue(reader.GetOrdinal("Id")),
              reader.GetString(reader.GetOrdinal("Uri")),
              reader.GetString(reader.GetOrdinal("MD5Hash")),
              reader.GetString(reader.GetOrdinal("Name")),
              (Types.FileLinkType)(int)_fileLinkType,
              _serverLink);
        }

        /// <summary>
        /// Reads State as an Int32 and casts it directly to the enum, with no range check.
        /// </summary>
        internal static Types.TempFileState readTempFileState(IDataReader reader) {
            var state = reader.GetOrdinal("State");
            return (Types.TempFileState)reader.GetInt32(state);
        }
        internal static Types.TempState readTempIdAndFileState(IDataReader reader) {
            var temporaryId = reader.GetOrdinal("TemporaryId");
            var _temporaryId = (long)reader.GetValue(temporaryId);
            var state = reader.GetOrdinal("State");
            return new Types.TempState(_temporaryId, (Types.TempFileState)reader.GetInt32(state));
        }

        /// <summary>
        /// Inserts a mapping row with only the two ids, so State takes its default. The write runs
        /// outside any transaction.
        /// </summary>
        internal static FSharpAsync<Unit> writeTemporaryAsync(long temporaryId, long fileLinkId) {
            var columns = ListModule.OfArray(new[]
            { Tuple.Create("TemporaryId", ":temporaryId"),
              Tuple.Create("FileLinkId", ":fileLinkId")});
            var command = new SqliteCommand(Helpers.insert(TempTable, columns));
            command.Parameters.Add(new SqliteParameter("temporaryId", temporaryId));
            command.Parameters.Add(new SqliteParameter("fileLinkId", fileLinkId));
            return Db.executeWriteAsync(command);
        }
        #endregion

        #region Initial
        public static FSharpAsync<FSharpList<Types.FileLink>> getByServerIdsAsync(IEnumerable<long> serverIds, Types.FileLinkType fileLinkType)
        {
            // Returns an empty list at once for no ids, so no query with an empty id list is ever
            // built.
            if (SeqModule.IsEmpty(serverIds)) return Async.retn(FSharpList<Types.FileLink>.Empty);

            // The type condition is appended with AND after the whereIn result, so that result is
            // expected to end in its WHERE clause.
            var query =
              $"{Helpers.whereIn<string, long>("ServerId", serverIds, $"SELECT * FROM {"FileLink"}")} AND FileLinkType = :fileLinkType";
            var command = new SqliteCommand(query);
            command.Parameters.Add(new SqliteParameter("fileLinkType", (int)fileLinkType));
            return Db.executeReadAsync(readList<Types.FileLink>(readValue), command);
        }

        /// <summary>
        /// Joins the mapping table to FileLink by FileLinkId. It yields None when no mapping row
        /// has this temporary id.
        /// </summary>
        public static FSharpAsync<FSharpOption<Types.FileLink>> getFileLinkByTemporaryIdAsync(long temporaryId)
        {
            var command = new SqliteCommand(@"
      SELECT
        FileLink.*
      FROM FileLinkTemporary
      JOIN FileLink ON FileLink.Id = FileLinkId
      WHERE TemporaryId = :temporaryId");
            command.Parameters.Add(new SqliteParameter("temporaryId", temporaryId));
            return Db.executeTryReadSingleAsync<Types.FileLink>(readList<Types.FileLink>(readValue), command);
        }

        public static FSharpAsync<FSharpMap<long, Types.FileLink>> getFileLinkByTemporaryIdsAsync(IEnumerable<long> temporaryIds)
        {
            // Returns an empty map at once for no ids, so the IN clause is never empty.
            if (SeqModule.IsEmpty(temporaryIds)) return Async.retn(MapModule.Empty<long, Types.FileLink>());

            // The ids are written into the SQL text rather than bound as parameters. For example,
            // temporary ids 3 and 7 give IN (3,7).
            var ids = String.Join(',', temporaryIds);
            var command = new SqliteCommand($@"
        SELECT
          TemporaryId,
          FileLink.*
        FROM FileLinkTemporary
        JOIN FileLink ON FileLink.Id = FileLinkId
        WHERE TemporaryId IN ({ids})");
            // The (TemporaryId, FileLink) pairs become a map keyed by temporary id. If a temporary
            // id appears twice, the later pair replaces the earlier one.
            return Async.map(
                FSharpFunc<FSharpList<Tuple<long, Types.FileLink>>, FSharpMap<long, Types.FileLink>>.FromConverter(
                    elements => MapModule.OfSeq<long, Types.FileLink>(elements)),
                Db.executeReadAsync(readList<Tuple<long, Types.FileLink>>(readValueWithTemporaryId), command));
        }

        /// <summary>
        /// Renames every mapping row that has oldId to newId. The FileLink rows themselves are
        /// untouched.
        /// </summary>
        public static FSharpAsync<Unit> updateFileLinkTemporaryIdAsync(long oldId, long newId)
        {
            var columns = ListModule.OfArray(new[] { Tuple.Create("TemporaryId", ":newId") });
            var command = new SqliteCommand(
                Helpers.concat(Helpers.update<string>(TempTable, columns)).Invoke($"WHERE {"TemporaryId = :oldId"}"));
            command.Parameters.Add(new SqliteParameter("newId", newId));
            command.Parameters.Add(new SqliteParameter("oldId", oldId));
            return Db.executeWriteAsync(command);
        }

        /// <summary>
        /// Runs the update on the caller's transaction, so the change takes effect only when that
        /// transaction is committed.
        /// </summary>
        internal static FSharpAsync<Unit> setTempState(long temporaryId, Types.TempFileState state, TransactionWrapper tx)
        {
            var columns = ListModule.OfArray(new[] { Tuple.Create("State", ":state") });
            var command = new SqliteCommand(
                Helpers.concat(Helpers.update<string>(TempTable, columns)).Invoke($"WHERE {"TemporaryId = :temporaryId"}"));
            command.Parameters.Add(new SqliteParameter("state", (int)state));
            command.Parameters.Add(new SqliteParameter("temporaryId", temporaryId));
            return Db.executeWriteAsync(Db.withTransaction(tx, command));
        }

        /// <summary>
        /// Begins a transaction, updates each id one after another, then commits. Using disposes
        /// the transaction afterwards. If any update fails, the commit is never reached. An empty
        /// id list still begins and commits a transaction with no updates.
        /// </summary>
        public static FSharpAsync<Unit> setTempStates(IEnumerable<long> ids, Types.TempFileState state)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
                builder.Bind(Db.beginTransactionAsync, FSharpFunc<TransactionWrapper, FSharpAsync<Unit>>.FromConverter(transaction =>
                    builder.Using(transaction, FSharpFunc<TransactionWrapper, FSharpAsync<Unit>>.FromConverter(_tx =>
                        builder.Combine(
                            builder.For(ids, FSharpFunc<long, FSharpAsync<Unit>>.FromConverter(id =>
                                setTempState(id, state, _tx))),
                            builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar2 =>
                                FSharpAsync.AwaitTask(_tx.tx.CommitAsync()))))))))));
        }

        /// <summary>
        /// LIMIT 1 keeps the result to at most one row, which readTempFileState turns into the
        /// state. It yields None when no row matches.
        /// </summary>
        public static FSharpAsync<FSharpOption<Types.TempFileState>> getTempState(long temporaryId)
        {
            var query =
              Helpers.concat(
                  Helpers.concat($"SELECT * FROM {TempTable}").Invoke($"WHERE {"TemporaryId = :temporaryId"}"))
                .Invoke($"LIMIT {1}");
            var command = new SqliteCommand(query);
            command.Parameters.Add(new SqliteParameter("temporaryId", temporaryId));
            return Db.executeTryReadSingleAsync<Types.TempFileState>(readList<Types.TempFileState>(readTempFileState), command);
        }

        /// <summary>
        /// Each matching mapping row becomes a TempState pairing its temporary id with its state.
        /// </summary>
        public static FSharpAsync<FSharpList<Types.TempState>> getTempStates(IEnumerable<long> temporaryIds)
            => Db.executeReadAsync(
                readList<Types.TempState>(readTempIdAndFileState),
                new SqliteCommand(Helpers.whereIn<string, long>("TemporaryId", temporaryIds, $"SELECT * FROM {TempTable}")));

        /// <summary>
        /// Deletes only the mapping rows for this temporary id. The linked FileLink row remains.
        /// </summary>
        public static FSharpAsync<Unit> removeTemporaryByIdAsync(long temporaryId)
        {
            var command = new SqliteCommand(
                Helpers.concat($"DELETE FROM {TempTable}").Invoke($"WHERE {"TemporaryId = :temporaryId"}"));
            command.Parameters.Add(new SqliteParameter("temporaryId", temporaryId));
            return Db.executeWriteAsync(command);
        }
        #endregion
    }
}
