using System;
using System.Buffers.Binary;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Messenger.Shared
{
    public static partial class Db
    {
        /// <summary>
        /// Log tag passed to Log.kprintf when cleanup in finished throws.
        /// </summary>
        public const string Tag = "Storage/Db";

        /// <summary>
        /// Adds one named parameter and returns the same command, so calls can be chained in a
        /// pipeline.
        /// </summary>
        public static SqliteCommand withParam<a>(string name, a value, SqliteCommand cmd) where a : IConvertible, IComparable, IEquatable<a>
        {
            // The check uses the runtime type, so only a real bool takes this branch; true is
            // stored as the integer 1 and false as 0.
            if (value.GetType() == typeof(bool))
            {
                bool x = (bool)((object)value);
                if (x == true) { cmd.Parameters.Add(new SqliteParameter(name, 1)); }
                else { cmd.Parameters.Add(new SqliteParameter(name, (object)0)); }
            }
            else
            {
                // Every other convertible value is passed to SqliteParameter unchanged, leaving
                // the type mapping to the library.
                cmd.Parameters.Add(new SqliteParameter(name, value));
            }
            return cmd;
        }

        /// <summary>
        /// Packs the array into a single blob parameter, eight little-endian bytes per element in
        /// array order.
        /// </summary>
        public static SqliteCommand withParamInt64Array(string name, long[] value, SqliteCommand cmd)
        {
            int size = sizeof(long);
            // The buffer holds exactly size * Length bytes; an empty array gives a zero-length
            // blob.
            var bytes = ArrayModule.ZeroCreate<byte>(size * value.Length);
            // Element i fills bytes i*8 to i*8+7; for [1L; 2L] the 16-byte result has 1 at offset
            // 0 and 2 at offset 8, with every other byte zero.
            ArrayModule.IterateIndexed(FuncConvert.FromFunc<int, long, Unit>((i, x) => { BinaryPrimitives.WriteInt64LittleEndian(new Span<byte>(bytes, i * size, size), x); return null; }), value);
            cmd.Parameters.Add(new SqliteParameter(name, bytes));
            return cmd;
        }

        /// <summary>
        /// Each read of this property builds a new deferred workflow, so no connection is touched
        /// until the workflow is run.
        /// </summary>
        public static FSharpAsync<TransactionWrapper> beginTransactionAsync {
            get {
                // The transaction is begun on the connection returned by
                // DbLayer.getWriteConnectionAsync, so commands joined to it share the write
                // connection.
                return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<TransactionWrapper>>(unitVar => DefaultAsyncBuilder.Bind(DbLayer.getWriteConnectionAsync(), FuncConvert.FromFunc<SqliteConnection, FSharpAsync<TransactionWrapper>>(delegate (SqliteConnection _arg1) {
                    SqliteTransaction tx = _arg1.BeginTransaction();
                    TransactionWrapper val = new TransactionWrapper(tx);
                    return DefaultAsyncBuilder.Return(val);
                }))));
            }
        }

        /// <summary>
        /// Replace the command's Connection and Transaction with ones from the given wrapper
        /// </summary>
        public static SqliteCommand withTransaction(TransactionWrapper tx, SqliteCommand command)
        {
            // Both fields come from the same SqliteTransaction, so the command always runs on the
            // connection that owns the transaction.
            command.Transaction = tx.tx;
            command.Connection = tx.tx.Connection;
            return command;
        }

        /// <summary>
        /// Replace the command's Connection and Transaction with ones from the given wrapper
        /// </summary>
        public static SqliteCommand withTransactionOption(FSharpOption<TransactionWrapper> tx, SqliteCommand command)
        {
            // An F# None reaches C# as null, so in that case the command is returned with its
            // connection and transaction unchanged.
            if (tx != null)
            {
                TransactionWrapper unwrapped_tx = tx.Value;
                command.Transaction = unwrapped_tx.tx;
                command.Connection = unwrapped_tx.tx.Connection;
                return command;
            }
            else
            {
                return command;
            }
        }

        /// <summary>
        /// Helper to open the database connection and initialize the PRAGMA setting
        /// </summary>
        internal static FSharpAsync<Unit> prepareAsync(SqliteCommand command, bool isWrite)
        {
            // The connection is chosen in this order: the transaction's connection if one is set;
            // otherwise the write connection for writes; otherwise getConnection, whose result is
            // a function that is invoked here to get the read connection.
            return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar => DefaultAsyncBuilder.Bind(command.Transaction is null ? isWrite ? DbLayer.getWriteConnectionAsync() : Async.map(FuncConvert.FromFunc<FSharpFunc<Unit, SqliteConnection>, SqliteConnection>(x => x.Invoke(null)), DbLayer.getConnection()) : Async.retn(command.Transaction.Connection), FuncConvert.FromFunc<SqliteConnection, FSharpAsync<Unit>>(_arg1 => {
                // The command is rebound even when it already has a connection, so the choice
                // above always wins.
                command.Connection = _arg1;
                if (_arg1.State == System.Data.ConnectionState.Closed)
                {
                    _arg1.Open();
                    foreach (var m in DbLayer.SQLite.pragmaList.Select<String, SqliteCommand>(x => new SqliteCommand(x, _arg1)))
                    {
                        m.ExecuteNonQuery();
                    }
                    return DefaultAsyncBuilder.Zero();
                }
                else
                {
                    return DefaultAsyncBuilder.Zero();
                }
            }))));
        }

        /// <summary>
        /// Called to close the open database connection and command
        /// </summary>
        internal static void finished(SqliteCommand command, bool isWrite)
        {
            try
            {
                // Each read outside a transaction gets its own connection, which is disposed here.
                // The write connection is kept, and the write lock is released only for commands
                // outside a transaction. Commands joined to a transaction never post Unlock here.
                if (!isWrite) { if (command.Transaction == null) { command.Connection.Dispose(); } }
                else if (command.Transaction == null) { DbLayer.writerLock.Post(DbLayer.LockMessage.Unlock); }
                // The command is disposed only after its connection is handled, because the read
                // branch reaches the connection through the command.
                command.Dispose();
            }
            catch (Exception ex)
            {
                // A cleanup error is logged, not rethrown, so it cannot replace a result or an
                // exception the caller is already handling.
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Query finished error: %A"), Log.LogType.Error).Invoke(ex);
            }
        }

        /// <summary>
        /// Execute reading command and process it with supplied function
        /// </summary>
        public static FSharpAsync<a> executeReadAsync<a>(FSharpFunc<SqliteDataReader, a> read, SqliteCommand command)
        {
            // The whole run sits inside TryWith, so an exception from preparing, executing or the
            // read function goes to readFailed.
            return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<a>>(unitVar =>
                DefaultAsyncBuilder.TryWith(
                    DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<a>>(unitVar0 =>
                        DefaultAsyncBuilder.Bind(prepareAsync(command, false), FuncConvert.FromFunc<Unit, FSharpAsync<a>>(_arg1 =>
                            DefaultAsyncBuilder.Bind(FSharpAsync.AwaitTask(command.ExecuteReaderAsync()),
                            FuncConvert.FromFunc<SqliteDataReader, FSharpAsync<a>>(_arg2 =>
                                DefaultAsyncBuilder.Using(_arg2, FuncConvert.FromFunc<SqliteDataReader, FSharpAsync<a>>(_arg3 => {
                                    // read must consume everything it needs before returning:
                                    // finished runs next, and the reader is disposed when the
                                    // Using body ends.
                                    var result = read.Invoke(_arg3);
                                    finished(command, false);
                                    return DefaultAsyncBuilder.Return(result);
                                })))))))),
                    FuncConvert.FromFunc<Exception, FSharpAsync<a>>(edi => readFailed<a>(command, edi)))));
        }

        /// <summary>
        /// Execute reading command and process it with supplied function that returns a list, taking its first element.
        /// Catches unhandled exceptions from the processing function.
        /// </summary>
        public static FSharpAsync<FSharpOption<a>> executeTryReadSingleAsync<a>(FSharpFunc<SqliteDataReader, FSharpList<a>> read, SqliteCommand command)
        {
            // Same flow as executeReadAsync, except that only the first element of the list built
            // by read is kept.
            return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<FSharpOption<a>>>(unitVar =>
                DefaultAsyncBuilder.TryWith(
                    DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<FSharpOption<a>>>(unitVar0 =>
                        DefaultAsyncBuilder.Bind(prepareAsync(command, false), FuncConvert.FromFunc<Unit, FSharpAsync<FSharpOption<a>>>(_arg1 =>
                            DefaultAsyncBuilder.Bind(FSharpAsync.AwaitTask(command.ExecuteReaderAsync()),
                            FuncConvert.FromFunc<SqliteDataReader, FSharpAsync<FSharpOption<a>>>(_arg2 =>
                                DefaultAsyncBuilder.Using(_arg2, FuncConvert.FromFunc<SqliteDataReader, FSharpAsync<FSharpOption<a>>>(_arg3 => {
                                    // TryHead gives None for an empty list and Some of the first
                                    // element otherwise; for [a; b] the result is Some a, though
                                    // read still reads every row.
                                    FSharpOption<a> result = SeqModule.TryHead(read.Invoke(_arg3));
                                    finished(command, false);
                                    return DefaultAsyncBuilder.Return(result);
                                })))))))),
                    FuncConvert.FromFunc<Exception, FSharpAsync<FSharpOption<a>>>(edi => tryReadSingleFailed<a>(command, edi)))));
        }

        /// <summary>
        /// Execute writing command without returning any result and handling the write lock
        /// </summary>
        public static FSharpAsync<Unit> executeWriteAsync(SqliteCommand command)
        {
            // Uses the write connection unless the command has a transaction; the affected-row
            // count from ExecuteNonQueryAsync is discarded.
            return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar =>
                DefaultAsyncBuilder.TryWith(
                    DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar0 =>
                        DefaultAsyncBuilder.Bind(prepareAsync(command, true), FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_arg1 =>
                            DefaultAsyncBuilder.Bind(FSharpAsync.Ignore(FSharpAsync.AwaitTask(command.ExecuteNonQueryAsync())),
                                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_arg2 => {
                                    // For a command outside a transaction, this call posts Unlock
                                    // to the writer lock.
                                    finished(command, true);
                                    return DefaultAsyncBuilder.Zero();
                                })))))),
                    FuncConvert.FromFunc<Exception, FSharpAsync<Unit>>(edi => writeFailed(command, edi)))));
        }

        /// <summary>
        /// Execute backup of database in async block
        /// </summary>
        public static FSharpAsync<Unit> backupAsync(String destination)
        {
            // Copies the live database into the file at destination through a second connection,
            // which Using disposes when the workflow ends.
            return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar =>
                DefaultAsyncBuilder.TryWith(
                    DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar0 =>
                        DefaultAsyncBuilder.Using(new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = destination }.ToString()),
                            FuncConvert.FromFunc<SqliteConnection, FSharpAsync<Unit>>(_arg1 =>
                                DefaultAsyncBuilder.Bind(DbLayer.getWriteConnectionAsync(),
                                    FuncConvert.FromFunc<SqliteConnection, FSharpAsync<Unit>>(_arg2 => {
                                        if (_arg2.State == System.Data.ConnectionState.Closed)
                                        {
                                            _arg2.Open();
                                        }
                                        return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar1 => {
                                            _arg1.Open();
                                            // BackupDatabase copies the whole database from the
                                            // write connection into the destination connection.
                                            _arg2.BackupDatabase(_arg1);
                                            // Unlock is posted directly because this path does not
                                            // go through finished.
                                            DbLayer.writerLock.Post(DbLayer.LockMessage.Unlock);
                                            return DefaultAsyncBuilder.Zero();
                                        }));
                                    })))))),
                    FuncConvert.FromFunc<Exception, FSharpAsync<Unit>>(edi => backupFailed(edi)))));
        }

        /// <summary>
        /// Execute writing command and wait until it is executed
        /// </summary>
        public static void executeWrite(SqliteCommand command)
        {
            // Blocking counterpart of executeWriteAsync; it runs prepareAsync synchronously on the
            // calling thread.
            try
            {
                FSharpAsync.RunSynchronously(prepareAsync(command, true), null, null);
                command.ExecuteNonQuery();
                finished(command, true);
            }
            catch (Exception ex)
            {
                // finished also runs on failure, so the command is disposed and, outside a
                // transaction, Unlock is still posted before the exception is rethrown.
                finished(command, true);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the raw first column of the first row as object; ADO.NET gives null when there
        /// are no rows and DBNull for a SQL NULL value.
        /// </summary>
        public static FSharpAsync<object> executeScalarAsync(SqliteCommand command)
        {
            return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<object>>(unitVar =>
                DefaultAsyncBuilder.TryWith(
                    DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<object>>(unitVar0 =>
                        DefaultAsyncBuilder.Bind(prepareAsync(command, false), FuncConvert.FromFunc<Unit, FSharpAsync<object>>(_arg1 =>
                            DefaultAsyncBuilder.Bind(FSharpAsync.AwaitTask(command.ExecuteScalarAsync()),
                                FuncConvert.FromFunc<object, FSharpAsync<object>>(_arg2 => {
                                    // Cleanup happens before the value is handed back, so the
                                    // connection is released even if the caller never uses the
                                    // value.
                                    finished(command, false);
                                    return DefaultAsyncBuilder.Return(_arg2);
                                })))))),
                    FuncConvert.FromFunc<Exception, FSharpAsync<object>>(edi => scalarFailed(command, edi)))));
        }

        /// <summary>
        /// Executes a query that returns an atomic value
        /// Unwraps the value so automatically already handles nullability
        /// </summary>
        public static FSharpAsync<a> executeScalarUnboxAsync<a>(SqliteCommand command)
        {
            // Like executeScalarAsync, but the boxed scalar is unboxed to a before it is returned.
            return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<a>>(unitVar =>
                DefaultAsyncBuilder.TryWith(
                    DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<a>>(unitVar0 =>
                        DefaultAsyncBuilder.Bind(prepareAsync(command, false), FuncConvert.FromFunc<Unit, FSharpAsync<a>>(_arg1 =>
                            DefaultAsyncBuilder.Bind(FSharpAsync.AwaitTask(command.ExecuteScalarAsync()),
                                FuncConvert.FromFunc<object, FSharpAsync<a>>(_arg2 => {
                                    // finished runs before unboxing, so the command and connection
                                    // are already cleaned up when an unbox failure is sent to
                                    // scalarUnboxFailed.
                                    finished(command, false);
                                    // The type a must match the boxed runtime type exactly; for
                                    // example, SQLite integers arrive as Int64, so a COUNT(*)
                                    // result must be read as int64, not int.
                                    a result = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<a>(_arg2);
                                    return DefaultAsyncBuilder.Return(result);
                                })))))),
                    FuncConvert.FromFunc<Exception, FSharpAsync<a>>(edi => scalarUnboxFailed<a>(command, edi)))));
        }
    }
}
