/*
 * Holds what the storage code runs on: F# async helpers, the database path, and one write
 * connection guarded by a mailbox lock so that writers take turns. A writer posts Lock and
 * receives the connection once every earlier writer has posted Unlock. The Unlock comes from
 * TransactionWrapper.Dispose, from the error path of getWriteConnectionAsync, or from
 * Db.backupFailed. checkDbAndClearIfNeeded compares the file's user_version with dbVersion and
 * rebuilds the tables when they differ.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

/// <summary>
/// Small helpers over F# async, called as Async.map / Async.retn / Async.bind.
/// </summary>
public static class Async
{
    /// <summary>
    /// f runs only after x completes. An exception from x skips f and goes on to the caller.
    /// </summary>
    public static FSharpAsync<b> map<a, b>(FSharpFunc<a, b> f, FSharpAsync<a> x) =>
        DefaultAsyncBuilder.Bind(x, FuncConvert.FromFunc<a, FSharpAsync<b>>(v => DefaultAsyncBuilder.Return(f.Invoke(v))));

    public static FSharpAsync<a> retn<a>(a x) => DefaultAsyncBuilder.Return(x);

    public static FSharpAsync<b> bind<a, b>(FSharpFunc<a, FSharpAsync<b>> f, FSharpAsync<a> x) => DefaultAsyncBuilder.Bind(x, f);
}

namespace Messenger.Shared
{
    /// <summary>
    /// Where the database file lives; set once at start, before Tables.init.
    /// </summary>
    public static class DBPath
    {
        /// <summary>
        /// Stays a relative file name until setPath points it at a folder. connectionString and
        /// DirStorage read this field every time, so a change affects only connections and paths
        /// made afterwards.
        /// </summary>
        public static string path = "messenger.db";

        /// <summary>Takes the database's folder (SystemPath.Db); the file is messenger.db in it.</summary>
        public static FSharpFunc<string, Unit> setPath => FuncConvert.FromFunc<string, Unit>(p => { path = System.IO.Path.Combine(p, "messenger.db"); return null; });

        /// <summary>
        /// Built anew on each read. getWriteConnectionAsync compares it with the open connection's
        /// string to notice that the path has changed.
        /// </summary>
        public static string connectionString => new SqliteConnectionStringBuilder { DataSource = path }.ToString();
    }

    /// <summary>
    /// A transaction on the write connection. The write lock taken by beginTransactionAsync is
    /// released when the wrapper is disposed.
    /// </summary>
    public class TransactionWrapper : IDisposable
    {
        public SqliteTransaction tx;

        public TransactionWrapper(SqliteTransaction tx)
        {
            this.tx = tx;
        }

        public Task CommitAsync() => tx.CommitAsync();

        public void Dispose()
        {
            // The Unlock is posted in finally, so the write lock is freed even when disposing the
            // transaction throws.
            try { tx.Dispose(); }
            finally { DbLayer.writerLock.Post(DbLayer.LockMessage.Unlock); }
        }
    }

    public static class DbLayer
    {
        public const string Tag = "Storage/DbLayer";

        /// <summary>Bump when a table changes shape; an older database is cleared at start.</summary>
        public const int dbVersion = 2;

        public static class SQLite
        {
            public static readonly IEnumerable<string> pragmaList = new[] { "PRAGMA journal_mode=WAL", "PRAGMA synchronous=NORMAL" };
        }

        public class LockMessage
        {
            /// <summary>
            /// Unlock carries no reply channel. IsLock tells the two kinds of message apart by
            /// whether Reply is set.
            /// </summary>
            public static readonly LockMessage Unlock = new LockMessage(null);

            public readonly FSharpAsyncReplyChannel<Unit> Reply;

            LockMessage(FSharpAsyncReplyChannel<Unit> reply) { Reply = reply; }

            public static LockMessage NewLock(FSharpAsyncReplyChannel<Unit> reply) => new LockMessage(reply);

            public bool IsLock => Reply != null;
        }

        /// <summary>
        /// One writer at a time: Lock is answered when the write connection is free; every Lock
        /// is followed by one Unlock.
        /// </summary>
        public static readonly FSharpMailboxProcessor<LockMessage> writerLock =
            FSharpMailboxProcessor<LockMessage>.Start(FuncConvert.FromFunc<FSharpMailboxProcessor<LockMessage>, FSharpAsync<Unit>>(inbox => FSharpAsync.AwaitTask(lockLoop(inbox))), null);

        /// <summary>
        /// locked and waiting exist only inside this loop, so the mailbox's one-message-at-a-time
        /// handling is their only guard. On Unlock with writers waiting, the lock passes straight
        /// to the oldest of them and locked stays true. It turns false only when nobody waits.
        /// Example: A locks while B and C queue. A's Unlock answers B, B's Unlock answers C, and
        /// C's Unlock clears locked.
        /// </summary>
        static async Task lockLoop(FSharpMailboxProcessor<LockMessage> inbox)
        {
            var waiting = new Queue<FSharpAsyncReplyChannel<Unit>>();
            var locked = false;
            while (true)
            {
                var msg = await FSharpAsync.StartAsTask(inbox.Receive(null), null, null);
                if (msg.IsLock)
                {
                    if (locked) waiting.Enqueue(msg.Reply);
                    else { locked = true; msg.Reply.Reply(null); }
                }
                else if (waiting.Count > 0) waiting.Dequeue().Reply(null);
                else locked = false;
            }
        }

        /// <summary>
        /// Shared by every writer, and used only while the write lock is held.
        /// </summary>
        static SqliteConnection writeConnection;

        static void open(SqliteConnection connection)
        {
            connection.Open();
            foreach (var p in SQLite.pragmaList)
            {
                using (var cmd = new SqliteCommand(p, connection)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Takes the write lock and hands back the open write connection.</summary>
        public static FSharpAsync<SqliteConnection> getWriteConnectionAsync() =>
            DefaultAsyncBuilder.Bind(writerLock.PostAndAsyncReply(FuncConvert.FromFunc<FSharpAsyncReplyChannel<Unit>, LockMessage>(LockMessage.NewLock), null),
                FuncConvert.FromFunc<Unit, FSharpAsync<SqliteConnection>>(_ => {
                    try
                    {
                        // The connection is replaced when DBPath has changed since it was made, so
                        // later writes go to the new file.
                        if (writeConnection == null || writeConnection.ConnectionString != DBPath.connectionString)
                        {
                            writeConnection?.Dispose();
                            writeConnection = new SqliteConnection(DBPath.connectionString);
                        }
                        if (writeConnection.State == System.Data.ConnectionState.Closed) open(writeConnection);
                    }
                    catch (Exception)
                    {
                        // The caller never receives a connection to release, so the lock is freed
                        // here before the exception goes on. Without this, every later writer
                        // would wait forever.
                        writerLock.Post(LockMessage.Unlock);
                        throw;
                    }
                    return DefaultAsyncBuilder.Return(writeConnection);
                }));

        /// <summary>Hands back a factory of new read connections (opened by the caller).</summary>
        public static FSharpAsync<FSharpFunc<Unit, SqliteConnection>> getConnection() =>
            DefaultAsyncBuilder.Return(FuncConvert.FromFunc<Unit, SqliteConnection>(_ => new SqliteConnection(DBPath.connectionString)));

        /// <summary>
        /// Clears every table when the database file was made by another version (its
        /// user_version), then records the current version in the file and in the config.
        /// </summary>
        public static void checkDbAndClearIfNeeded()
        {
            // In a file that never set it, user_version reads 0. Example: a new file gives 0,
            // which differs from 2, so the tables are cleared (they are empty anyway) and 2 is
            // written.
            var stored = Convert.ToInt32(FSharpAsync.RunSynchronously(Db.executeScalarAsync(new SqliteCommand("PRAGMA user_version")), null, null));
            if (stored != dbVersion)
            {
                Log.kprintf<FSharpFunc<int, FSharpFunc<int, Unit>>>(Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<int, int>>("Clearing database of version %i for version %i"), Log.LogType.Info).Invoke(stored).Invoke(dbVersion);
                Storage.Tables.clear();
                // Written after clear, so the next start finds the current version and keeps the
                // data.
                Db.executeWrite(new SqliteCommand($"PRAGMA user_version = {dbVersion}"));
            }
            // The config gets the version whether or not anything was cleared. This is skipped
            // when no config is loaded.
            if (Config.Current != null) Config.Current.DbVersion = FSharpOption<int>.Some(dbVersion);
        }
    }

    public static partial class Db
    {
        /// <summary>
        /// Delay puts off the throw until the async runs. ExceptionDispatchInfo rethrows e with the
        /// stack trace it had when first thrown.
        /// </summary>
        static FSharpAsync<a> rethrow<a>(Exception e) =>
            DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<a>>(_ => { ExceptionDispatchInfo.Capture(e).Throw(); return null; }));

        static FSharpAsync<a> failed<a>(SqliteCommand command, bool isWrite, Exception e)
        {
            Log.kprintf<FSharpFunc<string, FSharpFunc<Exception, Unit>>>(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<Exception, Unit>>, Unit, string, Unit, Tuple<string, Exception>>("Query failed: %s %A"), Log.LogType.Error).Invoke(command.CommandText).Invoke(e);
            // The SQL text and the error are logged, finished is called with isWrite, and only
            // then is the rethrowing async returned.
            finished(command, isWrite);
            return rethrow<a>(e);
        }

        internal static FSharpAsync<a> readFailed<a>(SqliteCommand command, Exception e) => failed<a>(command, false, e);

        internal static FSharpAsync<FSharpOption<a>> tryReadSingleFailed<a>(SqliteCommand command, Exception e) => failed<FSharpOption<a>>(command, false, e);

        internal static FSharpAsync<Unit> writeFailed(SqliteCommand command, Exception e) => failed<Unit>(command, true, e);

        internal static FSharpAsync<Unit> backupFailed(Exception e)
        {
            // Unlike the other failure helpers, a failed backup releases the write lock itself
            // before rethrowing.
            DbLayer.writerLock.Post(DbLayer.LockMessage.Unlock);
            return rethrow<Unit>(e);
        }

        internal static FSharpAsync<object> scalarFailed(SqliteCommand command, Exception e) => failed<object>(command, false, e);

        internal static FSharpAsync<a> scalarUnboxFailed<a>(SqliteCommand command, Exception e) => failed<a>(command, false, e);
    }
}

namespace Messenger.Shared.Storage
{
    public static partial class Helpers
    {
        /// <summary>Joins two SQL fragments with one space.</summary>
        public static FSharpFunc<string, string> concat(string query) => FuncConvert.FromFunc<string, string>(q => query + " " + q);
    }
}
