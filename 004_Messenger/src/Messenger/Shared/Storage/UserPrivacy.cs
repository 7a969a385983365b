/*
 * Reads and writes per-user privacy rules in a SQLite table keyed by integer Id, with Rules stored
 * as an encoded blob. Each public method returns an F# async built with Delay around a small
 * function object, so the SQL command is created and run only when the async is started, and again
 * on every start. Reads pass the SqliteDataReader to a list reader, which walks rows through a
 * generated sequence and calls readData for each row whose first column is not NULL. Deletes go
 * through Db.executeWriteAsync and end by binding to a continuation that completes with unit. The
 * queries expect the table created by initQuery to exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using MtProto.Api.Scheme.Account;
using static Messenger.Shared.Storage.Helpers;

namespace Messenger.Shared.Storage
{
    [RequireQualifiedAccess]
    public static partial class UserPrivacy
    {
        /// <summary>
        /// Table name put into every SELECT and DELETE built below; it must match the name written
        /// in initQuery.
        /// </summary>
        [Literal]
        public const string TableName = "UserPrivacy";

        /// <summary>
        /// Idempotent schema statement: Id is the integer primary key and Rules holds the bytes
        /// that readData passes to PrivacyRules.decode.
        /// </summary>
        [Literal]
        public const string initQuery = "CREATE TABLE IF NOT EXISTS UserPrivacy ( Id INTEGER PRIMARY KEY, Rules BLOB )";

        /// <summary>
        /// Maps the reader's current row to a UserPrivacyType; the caller must already have
        /// advanced the reader with Read, and the row must have Id and Rules columns.
        /// </summary>
        internal static UserPrivacyType readData(IDataReader reader)
        {
            int id = reader.GetOrdinal("Id");
            // The type tests are fixed by the declared types: for int the second test holds, so Id
            // is read with GetInt32.
            int Id = typeof(int) == typeof(string)
                ? (int)(object)reader.GetString(id)
                : typeof(int) == typeof(int)
                    ? (int)(object)reader.GetInt32(id)
                    : (int)reader.GetValue(id);
            int rules = reader.GetOrdinal("Rules");
            // Neither type test matches byte[], so Rules comes from GetValue cast to byte[]; a
            // NULL Rules column would give DBNull and fail that cast.
            ArraySegment<byte> Rules = new ArraySegment<byte>(
                typeof(byte[]) == typeof(string)
                    ? (byte[])(object)reader.GetString(rules)
                    : typeof(byte[]) == typeof(int)
                        ? (byte[])(object)reader.GetInt32(rules)
                        : (byte[])reader.GetValue(rules));
            // The segment covers the whole stored byte array, which is decoded into the rules
            // object.
            return new UserPrivacyType(Id, PrivacyRules.decode(Rules));
        }

        /// <summary>
        /// Get user privacy from storage by identity
        /// </summary>
        /// <param name="id">User identity</param>
        /// <returns>User privacy, which has required identity, or None</returns>
        public static FSharpAsync<FSharpOption<UserPrivacyType>> getAsync(int id)
        {
            // Delay makes the query lazy: UserPrivacyByIdQuery.Invoke builds and runs the command
            // each time the returned async is started, and nothing reaches the database before
            // that.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<UserPrivacyType>>(new UserPrivacyByIdQuery(id));
        }

        /// <summary>
        /// Get user privacy from storage by identities
        /// </summary>
        /// <param name="ids">Ids</param>
        public static FSharpAsync<FSharpList<UserPrivacyType>> getListAsync(IEnumerable<int> ids)
        {
            // Same lazy pattern; an empty ids sequence completes with an empty list without
            // issuing any SQL.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpList<UserPrivacyType>>(new UserPrivacyListByIdsQuery(ids));
        }

        /// <summary>
        /// Delete user privacy from storage by identity
        /// </summary>
        /// <param name="id">Id</param>
        public static FSharpAsync<Unit> deleteAsync(int id)
        {
            // The id is captured now, but the DELETE runs only when the returned async is started.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new UserPrivacyDeleteQuery(id));
        }

        /// <summary>
        /// Add user privacy to storage
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="rules">Rules</param>
        public static FSharpAsync<Unit> addAsync(int id, PrivacyRules rules)
        {
            // rules is captured in UserPrivacyAddQuery now and used only when the async runs.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new UserPrivacyAddQuery(id, rules));
        }

        /// <summary>
        /// State machine that yields UserPrivacyType rows from a live reader. ResumePoint 0 means
        /// not started, 1 means a row was just yielded and 2 means finished; the reader belongs to
        /// the caller and is not disposed here.
        /// </summary>
        internal sealed class UserPrivacyRowSequence : GeneratedSequenceBase<UserPrivacyType>
        {
            public IDataReader reader;
            public int ResumePoint;
            public UserPrivacyType current;

            public UserPrivacyRowSequence(IDataReader reader, int resumePoint, UserPrivacyType current)
            {
                this.reader = reader;
                this.ResumePoint = resumePoint;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<UserPrivacyType> next)
            {
                // Once finished, ResumePoint 2 skips the loop so the reader is not read past its
                // end again.
                if (ResumePoint != 2)
                {
                    while (reader.Read())
                    {
                        // Rows whose first column is NULL are skipped rather than yielded; with
                        // SELECT * on this table that column is Id. The FieldCount check keeps
                        // IsDBNull(0) from being called on a result with no columns.
                        if (reader.FieldCount >= 1 && !reader.IsDBNull(0))
                        {
                            ResumePoint = 1;
                            current = readData(reader);
                            return 1;
                        }
                    }
                    ResumePoint = 2;
                }
                // Clearing current leaves LastGenerated empty at the end, and returning 0 tells
                // the base class that iteration is over.
                current = null;
                return 0;
            }

            public override void Close()
            {
                // Marks the sequence finished without disposing the reader.
                ResumePoint = 2;
            }

            public override bool CheckClose => false;

            public override UserPrivacyType LastGenerated => current;

            public override IEnumerator<UserPrivacyType> GetFreshEnumerator()
            {
                // A fresh enumerator shares the same forward-only reader, so it continues from the
                // reader's current position instead of replaying earlier rows.
                return new UserPrivacyRowSequence(reader, 0, null);
            }
        }

        /// <summary>
        /// Drains the whole reader into an F# list at once, so the list no longer depends on the
        /// reader after Invoke returns.
        /// </summary>
        internal sealed class UserPrivacyListReader : FSharpFunc<SqliteDataReader, FSharpList<UserPrivacyType>>
        {
            internal UserPrivacyListReader()
            {
            }

            public override FSharpList<UserPrivacyType> Invoke(SqliteDataReader source)
            {
                IDataReader source1 = source;
                return SeqModule.ToList<UserPrivacyType>(new UserPrivacyRowSequence(source1, 0, null));
            }
        }

        internal sealed class UserPrivacyByIdQuery : FSharpFunc<Unit, FSharpAsync<FSharpOption<UserPrivacyType>>>
        {
            public int id;

            internal UserPrivacyByIdQuery(int id)
            {
                this.id = id;
            }

            public override FSharpAsync<FSharpOption<UserPrivacyType>> Invoke(Unit unitVar)
            {
                var reader = new UserPrivacyListReader();
                // concat from Helpers joins the SELECT and WHERE parts; the named placeholder :id
                // is bound to a parameter below, so the value is kept out of the SQL text.
                var sql = concat($"SELECT * FROM {UserPrivacy.TableName}").Invoke($"WHERE {"Id = :id"}");
                var __ = new SqliteCommand(sql);
                // id is an int, so the bool test is false and the parameter gets the integer
                // value; the result of Add is not used.
                var object0 = id.GetType() == typeof(bool)
                    ? ((bool)(object)id ? __.Parameters.Add(new SqliteParameter("id", 1)) : __.Parameters.Add(new SqliteParameter("id", 0)))
                    : __.Parameters.Add(new SqliteParameter("id", id));
                // Reads through the list reader and returns Some row or None, as getAsync
                // documents.
                return Db.executeTryReadSingleAsync<UserPrivacyType>(reader, __);
            }
        }

        /// <summary>
        /// Async that completes at once with a list already in hand, used for the empty-ids case.
        /// </summary>
        internal sealed class UserPrivacyListResult : FSharpFunc<AsyncActivation<FSharpList<UserPrivacyType>>, AsyncReturn>
        {
            public FSharpList<UserPrivacyType> value;

            internal UserPrivacyListResult(FSharpList<UserPrivacyType> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<UserPrivacyType>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Follows the same row rules as UserPrivacyRowSequence, but serves getListAsync.
        /// </summary>
        internal sealed class UserPrivacyRowEnumerator : GeneratedSequenceBase<UserPrivacyType>
        {
            public IDataReader reader;
            public int ResumePoint;
            public UserPrivacyType current;

            public UserPrivacyRowEnumerator(IDataReader reader, int resumePoint, UserPrivacyType current)
            {
                this.reader = reader;
                this.ResumePoint = resumePoint;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<UserPrivacyType> next)
            {
                if (ResumePoint != 2)
                {
                    while (reader.Read())
                    {
                        if (reader.FieldCount >= 1 && !reader.IsDBNull(0))
                        {
                            ResumePoint = 1;
                            current = readData(reader);
                            return 1;
                        }
                    }
                    ResumePoint = 2;
                }
                current = null;
                return 0;
            }

            public override void Close()
            {
                ResumePoint = 2;
            }

            public override bool CheckClose => false;

            public override UserPrivacyType LastGenerated => current;

            public override IEnumerator<UserPrivacyType> GetFreshEnumerator()
            {
                return new UserPrivacyRowEnumerator(reader, 0, null);
            }
        }

        internal sealed class UserPrivacyRowListReader : FSharpFunc<SqliteDataReader, FSharpList<UserPrivacyType>>
        {
            internal UserPrivacyRowListReader()
            {
            }

            public override FSharpList<UserPrivacyType> Invoke(SqliteDataReader source)
            {
                IDataReader source1 = source;
                return SeqModule.ToList<UserPrivacyType>(new UserPrivacyRowEnumerator(source1, 0, null));
            }
        }

        internal sealed class UserPrivacyListByIdsQuery : FSharpFunc<Unit, FSharpAsync<FSharpList<UserPrivacyType>>>
        {
            public IEnumerable<int> ids;

            internal UserPrivacyListByIdsQuery(IEnumerable<int> ids)
            {
                this.ids = ids;
            }

            public override FSharpAsync<FSharpList<UserPrivacyType>> Invoke(Unit unitVar)
            {
                // Returns before any command is built when ids is empty; for example, an empty
                // array gives an empty list.
                if (SeqModule.IsEmpty(ids))
                    return AsyncPrimitives.MakeAsync<FSharpList<UserPrivacyType>>(new UserPrivacyListResult(
                        FSharpList<UserPrivacyType>.Empty));
                var transformer = new UserPrivacyRowListReader();
                // whereIn from Helpers combines the Id column, the ids and the base SELECT into
                // the command text.
                return Db.executeReadAsync<FSharpList<UserPrivacyType>>(transformer, new SqliteCommand(Helpers.whereIn<string, int>("Id", ids, $"SELECT * FROM {UserPrivacy.TableName}")));
            }
        }

        /// <summary>
        /// Continuation that completes an async with unit, whose runtime value is null.
        /// </summary>
        internal sealed class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal UnitSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Binder that ignores the earlier result and returns an async that finishes with unit.
        /// </summary>
        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg1)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new UnitSuccessContinuation());
            }
        }

        /// <summary>
        /// Runs computation and then hands its result to binder, inside the caller's async context.
        /// </summary>
        internal sealed class UnitBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal UnitBindContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class UserPrivacyDeleteQuery : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public int id;

            internal UserPrivacyDeleteQuery(int id)
            {
                this.id = id;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // DELETE statement built like the SELECT in UserPrivacyByIdQuery, with :id bound
                // below.
                var command = new SqliteCommand(concat($"DELETE FROM {UserPrivacy.TableName}").Invoke($"WHERE {"Id = :id"}"));
                var object0 = id.GetType() == typeof(bool)
                    ? ((bool)(object)id ? command.Parameters.Add(new SqliteParameter("id", 1)) : command.Parameters.Add(new SqliteParameter("id", 0)))
                    : command.Parameters.Add(new SqliteParameter("id", id));
                // executeWriteAsync only describes the write; it runs when the bound async built
                // below is started, after which the binder completes with unit.
                var async = Db.executeWriteAsync(command);
                var binder = new UnitAsyncFactory();
                return AsyncPrimitives.MakeAsync<Unit>(new UnitBindContinuation(async, binder));
            }
        }

        /// <summary>
        /// Completes an async with unit, exactly like UnitSuccessContinuation.
        /// </summary>
        internal sealed class UnitSuccessReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal UnitSuccessReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Returns an async finishing with unit, matching UnitAsyncFactory.
        /// </summary>
        internal sealed class UnitAsyncDelay : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncDelay()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg1)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new UnitSuccessReturn());
            }
        }

        /// <summary>
        /// Binds a unit computation to a binder, matching UnitBindContinuation.
        /// </summary>
        internal sealed class UnitBindAlternative : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal UnitBindAlternative(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class UserPrivacyAddQuery : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Values captured by addAsync for the deferred insert.
            /// </summary>
            public int id;
            public PrivacyRules rules;

            internal UserPrivacyAddQuery(int id, PrivacyRules rules)
            {
                this.id = id;
                this.rules = rules;
            }
        }
    }
}
