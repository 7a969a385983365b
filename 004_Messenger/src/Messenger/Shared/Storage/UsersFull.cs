/*
 * Stores each user's full profile as one row of a SQLite table named UserFull, keyed by an integer
 * Id, with the encoded profile in a Data blob. Reads build a parameterized SELECT for a single Id
 * and pass it to Db.executeTryReadSingleAsync with a reader callback. The callback turns rows into
 * a list of either decoded UserFullData records or raw Id values. Writes go through writeAsync,
 * which skips users whose inner User is the empty case and hands the rest to writeRowAsync. It
 * logs and swallows any exception, and upsertAsync runs writeAsync for each user of a sequence in
 * turn.
 */
namespace Messenger.Shared.Storage
{
  using Microsoft.Data.Sqlite;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Core.CompilerServices;
  using MtProto.Api.Scheme.Common;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Data;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [RequireQualifiedAccess]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class UsersFull
  {
    /// <summary>
    /// Log tag passed to Log.kprintf when a write failure is reported.
    /// </summary>
    [Literal]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const string Tag = "Storage/UserFull";
    /// <summary>
    /// Id is an INTEGER PRIMARY KEY, so in SQLite it aliases the rowid and is never NULL. Columns
    /// are declared in the order Id, Data, which matters because the row sequences test column 0 of
    /// a SELECT *.
    /// </summary>
    [Literal]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const string initQuery = "CREATE TABLE IF NOT EXISTS UserFull (Id INTEGER PRIMARY KEY,Data BLOB)";

    /// <summary>
    /// Reads the current row by column name, so column order doesn't matter here. Data must hold a
    /// byte array and Id a 64-bit integer for the casts to succeed. The Id is narrowed to int with
    /// a plain cast, so it is exact only for values within int's range.
    /// </summary>
    internal static UsersFull.UserFullData readData(IDataReader reader)
    {
      int ordinal = reader.GetOrdinal("Data");
      byte[] data = (byte[]) reader.GetValue(ordinal);
      ordinal = reader.GetOrdinal("Id");
      long id = (long) reader.GetValue(ordinal);
      // The segment spans the whole array, so UserFull.decode sees the full blob without the bytes
      // being copied.
      return new UsersFull.UserFullData((int) id, UserFull.decode(new ArraySegment<byte>(data)));
    }

    /// <summary>
    /// Reports a failed write at error level under Tag, printing the user and the exception with
    /// %A. It then returns an async that completes at once with unit, so the failure handler in
    /// writeAsync ends in a normal completion.
    /// </summary>
    internal static FSharpAsync<Unit> LogWriteFailure(UserFull user, Exception error)
    {
      // kprintf with this two-placeholder format yields a curried function taking the user and
      // then the exception.
      FSharpFunc<UserFull, FSharpFunc<Exception, Unit>> log = Log.kprintf<FSharpFunc<UserFull, FSharpFunc<Exception, Unit>>>(UsersFull.Tag, new PrintfFormat<FSharpFunc<UserFull, FSharpFunc<Exception, Unit>>, Unit, string, Unit, Tuple<UserFull, Exception>>("Failed to write user: %A %A"), Log.LogType.Error);
      // Wraps log in LogUserFailureClosure and applies both arguments in one call, which emits the
      // log line.
      FSharpFunc<UserFull, Exception>.InvokeFast<Unit>((FSharpFunc<UserFull, FSharpFunc<Exception, Unit>>) new UsersFull.LogUserFailureClosure(log), user, error);
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }

    /// <summary>
    /// Returns a cold async: nothing runs until it is started. Each start reruns the empty-user
    /// check, the row write and the failure logging that WriteUserAsyncStart sets up.
    /// </summary>
    internal static FSharpAsync<Unit> writeAsync(UserFull user)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>) new UsersFull.WriteUserAsyncStart(user));
    }

    /// <summary>
    /// Looks up one stored profile by Id and returns the option that Db.executeTryReadSingleAsync
    /// builds from the list ReadUserFullList produces.
    /// </summary>
    public static FSharpAsync<FSharpOption<UsersFull.UserFullData>> getAsync(int id)
    {
      UsersFull.ReadUserFullList read = new UsersFull.ReadUserFullList();
      string select = string.Format("SELECT * FROM {0}", "UserFull");
      string where = string.Format("WHERE {0}", "Id = :id");
      string query = Helpers.concat(select).Invoke(where);
      // LIMIT 1 means the reader yields at most one row, so the list handed on has zero or one
      // element.
      string limit = string.Format("LIMIT {0}", 1);
      SqliteCommand command = new SqliteCommand(Helpers.concat(query).Invoke(limit));
      // Binds the id as a parameter value, so it is never spliced into the SQL text.
      command.Parameters.Add(new SqliteParameter("id", (object) id));
      return Db.executeTryReadSingleAsync<UsersFull.UserFullData>(read, command);
    }

    /// <summary>
    /// Reads Id as a 64-bit integer for IdSequence, so the existence check never decodes the Data
    /// blob.
    /// </summary>
    internal static long ReadIdColumn(IDataReader reader)
    {
      int ordinal = reader.GetOrdinal("Id");
      return (long) reader.GetValue(ordinal);
    }

    /// <summary>
    /// Runs the same single-row query as getAsync but reads only the Id. It then maps the optional
    /// Id to true when it is Some and to false when it is None.
    /// </summary>
    public static FSharpAsync<bool> existsAsync(int id)
    {
      UsersFull.IsSomePredicate isSome = new UsersFull.IsSomePredicate();
      UsersFull.ReadIdList read = new UsersFull.ReadIdList();
      string select = string.Format("SELECT * FROM {0}", "UserFull");
      string where = string.Format("WHERE {0}", "Id = :id");
      string query = Helpers.concat(select).Invoke(where);
      string limit = string.Format("LIMIT {0}", 1);
      SqliteCommand command = new SqliteCommand(Helpers.concat(query).Invoke(limit));
      command.Parameters.Add(new SqliteParameter("id", (object) id));
      // Async.map applies IsSomePredicate to the query's result after the query completes.
      return Async.map<FSharpOption<long>, bool>(isSome, Db.executeTryReadSingleAsync<long>(read, command));
    }

    /// <summary>
    /// Writes the users one at a time, waiting for each write before starting the next. The
    /// sequence is enumerated only when the returned async runs, not when this is called, and an
    /// empty sequence finishes without any write. Since writeAsync logs and swallows its own
    /// exceptions, one failed user doesn't stop the rest.
    /// </summary>
    public static FSharpAsync<Unit> upsertAsync(IEnumerable<UserFull> users)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>) new UsersFull.WriteUsersLoop(users));
    }

    /// <summary>
    /// Record pairing a stored Id with its decoded profile. Equality, hashing and ordering look at
    /// Id first and at UserFull only when the Ids are equal.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class UserFullData : IEquatable<UsersFull.UserFullData>, IComparable, IComparable<UsersFull.UserFullData>, IStructuralEquatable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int dataId;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly UserFull userFull;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int Id
      {
        get
        {
          return this.dataId;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public UserFull UserFull
      {
        get
        {
          return this.userFull;
        }
      }

      public UserFullData(int id, UserFull userFull)
      {
        this.dataId = id;
        this.userFull = userFull;
      }

      /// <summary>
      /// Formats with %+A, the structured F# printer, which lists both fields by name.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UsersFull.UserFullData, string>>(new PrintfFormat<FSharpFunc<UsersFull.UserFullData, string>, Unit, string, string, UsersFull.UserFullData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by Id first: for example, records with Ids 3 and 7 compare as -1 without UserFull
      /// being examined. Equal Ids fall back to comparing UserFull with the generic comparer, and a
      /// null argument sorts before any record.
      /// </summary>
      public int CompareTo(UsersFull.UserFullData obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            IComparer genericComparer;
            int num1;
            int num2;
            if ((num1 = ((num2 = this.dataId) < (num1 = obj.dataId) ? -1 : (num2 > num1 ? 1 : 0))) != 0)
              return num1;
            genericComparer = LanguagePrimitives.GenericComparer;
            UserFull local1 = this.userFull;
            UserFull local2 = obj.userFull;
            return local1.CompareTo((object) local2, genericComparer);
          }
          else
            return 1;
        }
        else
          return obj != null ? -1 : 0;
      }

      /// <summary>
      /// Casts directly, so a non-null argument of another type throws InvalidCastException.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((UsersFull.UserFullData) obj);
      }

      /// <summary>
      /// Uses the same ordering as the typed CompareTo, but compares the UserFull fields through
      /// IStructuralComparable with the supplied comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        UsersFull.UserFullData local1 = (UsersFull.UserFullData) obj;
        if (this != null)
        {
          if ((UsersFull.UserFullData) obj != null)
          {
            int num1;
            int num2;
            if ((num1 = ((num2 = this.dataId) < (num1 = local1.dataId) ? -1 : (num2 > num1 ? 1 : 0))) != 0)
              return num1;
            UserFull local2 = this.userFull;
            UserFull local3 = local1.userFull;
            return ((IStructuralComparable) local2).CompareTo((object) local3, comp);
          }
          else
            return 1;
        }
        else
          return (UsersFull.UserFullData) obj != null ? -1 : 0;
      }

      /// <summary>
      /// Mixes UserFull's hash and then the Id into one value using shifts and a fixed additive
      /// constant. With the seed 0, num2 is the constant plus UserFull's hash. The result is the
      /// constant plus Id plus num2 shifted left by 6 plus num2 shifted right by 2. Records that
      /// are equal under Equals get the same hash, because both inputs are the fields Equals
      /// checks.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num1 = 0;
          int num2 = -1640531527 + (this.userFull.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
          int local = -1640531527 + (this.dataId + ((num2 << 6) + (num2 >> 2)));
          return local;
        }
        else
          return 0;
      }

      /// <summary>
      /// Uses the F# generic equality comparer, so the hash agrees with structural equality.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Returns false for null or another type. Otherwise the Ids must match, and UserFull must
      /// match through IStructuralEquatable under the given comparer.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          UsersFull.UserFullData local = obj as UsersFull.UserFullData;
          if (local != null)
          {
            if (this.dataId == local.dataId)
            {
              UserFull local1 = this.userFull;
              UserFull local2 = local.userFull;
              return ((IStructuralEquatable) local1).Equals((object) local2, comp);
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return obj == (object) null;
      }

      /// <summary>
      /// Exposes the inner user only when it is the UserEntry case; any other case gives None,
      /// which F# represents as null.
      /// </summary>
      public FSharpOption<UserEntry> User
      {
        get
        {
          MtProto.Api.Scheme.Common.User obj = this.userFull.User;
          if (obj.IsUserEntry)
            return FSharpOption<UserEntry>.Some(((MtProto.Api.Scheme.Common.User.UserEntry) obj).Item);
          else
            return (FSharpOption<UserEntry>) null;
        }
      }

      /// <summary>
      /// Makes the same field checks as the comparer overload, but compares UserFull with its own
      /// Equals.
      /// </summary>
      public bool Equals(UsersFull.UserFullData obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (this.dataId == obj.dataId)
            {
              UserFull local = this.userFull;
              return local.Equals(obj.userFull);
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return obj == (object) null;
      }

      /// <summary>
      /// Any argument that isn't a UserFullData, including null, compares unequal.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        UsersFull.UserFullData local = obj as UsersFull.UserFullData;
        if (local != null)
          return this.Equals(local);
        else
          return false;
      }
    }

    /// <summary>
    /// Body of a single write once it starts. A user whose User is the UserEmpty case gets an
    /// already completed async, so empty entries are never stored. Every other user goes to
    /// writeRowAsync together with its inner User value.
    /// </summary>
    [Serializable]
    internal sealed class WriteUserDelayed : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public UserFull user;

      [DebuggerNonUserCode]
      internal WriteUserDelayed(UserFull user)
      {
        this.user = user;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        MtProto.Api.Scheme.Common.User obj = this.user.User;
        if (obj.IsUserEmpty)
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        else
          return UsersFull.writeRowAsync(this.user, obj, null);
      }
    }

    /// <summary>
    /// Handler for the write's try/with. It handles every exception by returning Some of the
    /// logging async, so no exception escapes writeAsync.
    /// </summary>
    [Serializable]
    internal sealed class LogWriteFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
    {
      public UserFull user;

      [DebuggerNonUserCode]
      internal LogWriteFailureHandler(UserFull user)
      {
        this.user = user;
      }

      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception edi)
      {
        return FSharpOption<FSharpAsync<Unit>>.Some(UsersFull.LogWriteFailure(this.user, edi));
      }
    }

    /// <summary>
    /// Runs the delayed write inside a try/with whose handler is LogWriteFailureHandler for the
    /// same user.
    /// </summary>
    [Serializable]
    internal sealed class WriteUserTryWith : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public UserFull user;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      [DebuggerNonUserCode]
      internal WriteUserTryWith(UserFull user, FSharpAsync<Unit> computation)
      {
        this.user = user;
        this.computation = computation;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, (FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>) new UsersFull.LogWriteFailureHandler(this.user));
      }
    }

    /// <summary>
    /// Wraps the delayed write in the logging try/with. The inner Delay defers WriteUserDelayed
    /// until the try/with is running, so an exception thrown while the write is being set up is
    /// caught as well.
    /// </summary>
    [Serializable]
    internal sealed class WriteUserAsyncStart : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public UserFull user;

      [DebuggerNonUserCode]
      internal WriteUserAsyncStart(UserFull user)
      {
        this.user = user;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        FSharpAsync<Unit> async = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>) new UsersFull.WriteUserDelayed(this.user));
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new UsersFull.WriteUserTryWith(this.user, async));
      }
    }

    /// <summary>
    /// Activation body that succeeds at once with unit.
    /// </summary>
    [Serializable]
    internal sealed class CompleteWithUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal CompleteWithUnit()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess((Unit) null);
      }
    }

    /// <summary>
    /// Produces an async that completes immediately with unit via CompleteWithUnit.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal ReturnUnitAsync()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new UsersFull.CompleteWithUnit());
      }
    }

    /// <summary>
    /// Runs computation in the given activation context, then continues with the async that binder
    /// returns for its unit result.
    /// </summary>
    [Serializable]
    internal sealed class BindAsyncActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal BindAsyncActivation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Loop body for upsertAsync: runs writeAsync for the user, then binds to UnitCompletionAsync.
    /// The step therefore finishes only after that user's write has finished.
    /// </summary>
    [Serializable]
    internal sealed class WriteUserEach : FSharpFunc<UserFull, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal WriteUserEach()
      {
      }

      public override FSharpAsync<Unit> Invoke(UserFull user)
      {
        FSharpAsync<Unit> async = UsersFull.writeAsync(user);
        FSharpFunc<Unit, FSharpAsync<Unit>> binder = (FSharpFunc<Unit, FSharpAsync<Unit>>) new UsersFull.UnitCompletionAsync();
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new UsersFull.BindWriteContinuation(async, binder));
      }
    }

    /// <summary>
    /// Delayed body of upsertAsync; For walks users in enumeration order and awaits each step
    /// before it moves on.
    /// </summary>
    [Serializable]
    internal sealed class WriteUsersLoop : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public IEnumerable<UserFull> users;

      [DebuggerNonUserCode]
      internal WriteUsersLoop(IEnumerable<UserFull> users)
      {
        this.users = users;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.For<UserFull>(this.users, (FSharpFunc<UserFull, FSharpAsync<Unit>>) new UsersFull.WriteUserEach());
      }
    }

    /// <summary>
    /// Reader callback for getAsync. ToList enumerates eagerly, so every yielded row is read and
    /// decoded before the callback returns.
    /// </summary>
    [Serializable]
    internal sealed class ReadUserFullList : FSharpFunc<SqliteDataReader, FSharpList<UsersFull.UserFullData>>
    {
      [DebuggerNonUserCode]
      internal ReadUserFullList()
      {
      }

      public override FSharpList<UsersFull.UserFullData> Invoke(SqliteDataReader reader)
      {
        IDataReader sqliteDataReader = (IDataReader) reader;
        return SeqModule.ToList<UsersFull.UserFullData>((IEnumerable<UsersFull.UserFullData>) new UsersFull.UserFullDataSequence(sqliteDataReader, 0, (UsersFull.UserFullData) null));
      }
    }

    /// <summary>
    /// True for Some, false for None, which is the null option value.
    /// </summary>
    [Serializable]
    internal sealed class IsSomePredicate : FSharpFunc<FSharpOption<long>, bool>
    {
      [DebuggerNonUserCode]
      internal IsSomePredicate()
      {
      }

      public override bool Invoke(FSharpOption<long> option)
      {
        return option != (FSharpOption<long>) null;
      }
    }

    /// <summary>
    /// Reader callback for existsAsync; it collects the Id of each yielded row into a list.
    /// </summary>
    [Serializable]
    internal sealed class ReadIdList : FSharpFunc<SqliteDataReader, FSharpList<long>>
    {
      [DebuggerNonUserCode]
      internal ReadIdList()
      {
      }

      public override FSharpList<long> Invoke(SqliteDataReader reader)
      {
        IDataReader sqliteDataReader = (IDataReader) reader;
        return SeqModule.ToList<long>((IEnumerable<long>) new UsersFull.IdSequence(sqliteDataReader, 0, 0L));
      }
    }

    /// <summary>
    /// Activation body that completes immediately with unit.
    /// </summary>
    [Serializable]
    internal sealed class CompleteUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal CompleteUnit()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess((Unit) null);
      }
    }

    /// <summary>
    /// Continuation after each user's write in upsertAsync; it just completes with unit.
    /// </summary>
    [Serializable]
    internal sealed class UnitCompletionAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal UnitCompletionAsync()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new UsersFull.CompleteUnit());
      }
    }

    /// <summary>
    /// Activation body for one loop step: runs the user's write, then the binder, in the caller's
    /// activation context.
    /// </summary>
    [Serializable]
    internal sealed class BindWriteContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal BindWriteContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Passes the exception to the log function that is already applied to the user; this call
    /// emits the log entry.
    /// </summary>
    [Serializable]
    internal sealed class ExceptionHandlerWrapper : FSharpFunc<Exception, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Exception, Unit> innerHandler;

      [DebuggerNonUserCode]
      internal ExceptionHandlerWrapper(FSharpFunc<Exception, Unit> innerHandler)
      {
        this.innerHandler = innerHandler;
      }

      public override Unit Invoke(Exception error)
      {
        return this.innerHandler.Invoke(error);
      }
    }

    /// <summary>
    /// Applies the log function to a user and returns a handler that then takes the exception.
    /// </summary>
    [Serializable]
    internal sealed class LogUserFailureClosure : FSharpFunc<UserFull, FSharpFunc<Exception, Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<UserFull, FSharpFunc<Exception, Unit>> innerFunction;

      [DebuggerNonUserCode]
      internal LogUserFailureClosure(FSharpFunc<UserFull, FSharpFunc<Exception, Unit>> innerFunction)
      {
        this.innerFunction = innerFunction;
      }

      public override FSharpFunc<Exception, Unit> Invoke(UserFull user)
      {
        FSharpFunc<Exception, Unit> innerHandler = this.innerFunction.Invoke(user);
        return (FSharpFunc<Exception, Unit>) new UsersFull.ExceptionHandlerWrapper(innerHandler);
      }
    }

    /// <summary>
    /// Lazy sequence over the reader's rows that yields one UserFullData per accepted row. position
    /// holds its state: 0 before the first call, 1 after a yield, and 2 once it has finished or
    /// been closed.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class UserFullDataSequence : GeneratedSequenceBase<UsersFull.UserFullData>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int position;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IDataReader reader;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UsersFull.UserFullData current;

      public UserFullDataSequence(IDataReader reader, int position, UsersFull.UserFullData current)
      {
        this.reader = reader;
        this.position = position;
        this.current = current;
      }

      /// <summary>
      /// Advances the reader until it finds a row that has at least one column and a non-NULL
      /// column 0. It decodes that row and returns 1 to yield it, skipping rows that fail the test.
      /// For example, rows whose column 0 held 4, NULL and 9 would yield the records for 4 and 9.
      /// Once Read returns false, the state becomes 2 and the method returns 0 to stop, and later
      /// calls stop without touching the reader.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<UsersFull.UserFullData> next)
      {
        if (this.position != 2)
        {
          while (this.reader.Read())
          {
            int fieldCount = this.reader.FieldCount;
            if (fieldCount >= 1 && !this.reader.IsDBNull(0))
            {
              this.position = 1;
              this.current = UsersFull.readData(this.reader);
              return 1;
            }
          }
          this.position = 2;
        }
        // Clears the last item so LastGenerated holds no stale row after the end.
        this.current = (UsersFull.UserFullData) null;
        return 0;
      }

      /// <summary>
      /// Marks the sequence finished; the reader itself is left open for its owner.
      /// </summary>
      public override void Close()
      {
        this.position = 2;
      }

      public override bool CheckClose
      {
        get
        {
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override UsersFull.UserFullData LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// A new enumerator starts in state 0 but shares the same forward-only reader. It therefore
      /// continues from wherever that reader stands rather than from the first row.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<UsersFull.UserFullData> GetFreshEnumerator()
      {
        return (IEnumerator<UsersFull.UserFullData>) new UsersFull.UserFullDataSequence(this.reader, 0, (UsersFull.UserFullData) null);
      }
    }

    /// <summary>
    /// Uses the same row-walking states as UserFullDataSequence, but yields each row's Id through
    /// ReadIdColumn and never reads the Data blob.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [Serializable]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class IdSequence : GeneratedSequenceBase<long>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int position;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IDataReader reader;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public long current;

      public IdSequence(IDataReader reader, int position, long current)
      {
        this.reader = reader;
        this.position = position;
        this.current = current;
      }

      /// <summary>
      /// Uses the same skip rule as UserFullDataSequence: rows with no columns or a NULL column 0
      /// are passed over, and exhaustion moves the state to 2 for good.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<long> next)
      {
        if (this.position != 2)
        {
          while (this.reader.Read())
          {
            int fieldCount = this.reader.FieldCount;
            if (fieldCount >= 1 && !this.reader.IsDBNull(0))
            {
              this.position = 1;
              this.current = UsersFull.ReadIdColumn(this.reader);
              return 1;
            }
          }
          this.position = 2;
        }
        // Resets the last value to 0 once the sequence ends.
        this.current = 0L;
        return 0;
      }

      public override void Close()
      {
        this.position = 2;
      }

      public override bool CheckClose
      {
        get
        {
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override long LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// Shares the reader too, so a second enumeration resumes that reader instead of restarting
      /// it.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<long> GetFreshEnumerator()
      {
        return (IEnumerator<long>) new UsersFull.IdSequence(this.reader, 0, 0L);
      }
    }
  }
}
