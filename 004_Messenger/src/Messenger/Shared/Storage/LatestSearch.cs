/*
 * Stores the peer ids of the latest search results as a one-column SQLite table, which initQuery
 * creates. getAllAsync runs a SELECT through executeReadAsync, which gives the reader to
 * getPeersIds to build an F# list of ids. The add and delete methods log the peer id at trace
 * level, then run a parameterized write through executeWriteAsync.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using static Messenger.Shared.Db;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Shared.Storage
{
    [RequireQualifiedAccess]
    public static class LatestSearch
    {
        [Literal]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public const string Tag = "Storage/LatestSearch";

        [Literal]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public const string initQuery = "CREATE TABLE IF NOT EXISTS LatestSearch (Id BIGINT PRIMARY KEY)";

        internal static FSharpList<long> getPeersIds(IDataReader reader)
        {
            // ToList reads the lazy sequence to the end before returning. An empty table gives an
            // empty list.
            return SeqModule.ToList(PeerIdSequence(reader));
        }

        private static IEnumerable<long> PeerIdSequence(IDataReader reader)
        {
            while (reader.Read())
            {
                int ordinal = reader.GetOrdinal("Id");
                // The unboxing cast needs the stored value to be a boxed Int64, or it throws.
                yield return (long)reader.GetValue(ordinal);
            }
        }

        public static FSharpAsync<FSharpList<long>> getAllAsync()
        {
            // The query selects every column, but only Id is read from each row.
            return executeReadAsync(FSharpFunc<SqliteDataReader, FSharpList<long>>.FromConverter(reader => getPeersIds(reader)), new SqliteCommand(string.Format("SELECT * FROM {0}", "LatestSearch")));
        }

        public static FSharpAsync<Unit> addSearchResult(long peerId)
        {
            Log.kprintf<FSharpFunc<long, Unit>>(Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Add peer to latest search: %A"), Log.LogType.Trace).Invoke(peerId);
            SqliteCommand sqliteCommand = new SqliteCommand(Helpers.insertOrIgnore("LatestSearch", FSharpList<Tuple<string, string>>.Cons(new Tuple<string, string>("Id", ":id"), FSharpList<Tuple<string, string>>.Empty)));
            // The name "id" binds to the ":id" placeholder in the generated insert.
            sqliteCommand.Parameters.Add(new SqliteParameter("id", peerId));
            return executeWriteAsync(sqliteCommand);
        }

        internal static FSharpAsync<Unit> deleteSearchResult(long peerId)
        {
            Log.kprintf<FSharpFunc<long, Unit>>(Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Delete peer from latest search: %A"), Log.LogType.Trace).Invoke(peerId);
            SqliteCommand sqliteCommand = new SqliteCommand(Helpers.concat(string.Format("DELETE FROM {0}", "LatestSearch")).Invoke(string.Format("WHERE {0}", "Id = :peerId")));
            sqliteCommand.Parameters.Add(new SqliteParameter("peerId", peerId));
            // Catch turns a failure into a result that Ignore then discards, so a failed delete is
            // swallowed. addSearchResult does not catch its write.
            return FSharpAsync.Ignore(FSharpAsync.Catch(executeWriteAsync(sqliteCommand)));
        }
    }
}
