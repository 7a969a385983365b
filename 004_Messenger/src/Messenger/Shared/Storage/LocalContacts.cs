/*
 * Stores and loads local contacts in an SQLite table that keeps all of a contact's phone numbers
 * in one comma-joined text column. Reads build an SQL command and pass it, with a row-reading
 * function, to Db.executeReadAsync, then map the resulting tuples to SystemTypes.LocalContact
 * values. storeAsync can empty the table first and then runs writeAsync for each contact. The get
 * and store methods wrap their work in Delay, so the command is built only when the returned async
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Microsoft.Data.Sqlite;
using Messenger.Core;

namespace Messenger.Shared.Storage
{
    public static partial class LocalContacts
    {
      /// <summary>
      /// Phones holds every number in one TEXT value, and readData splits it on commas, so a number
      /// that itself contains a comma would read back as two numbers.
      /// </summary>
      public const string initQuery = "CREATE TABLE IF NOT EXISTS LocalContacts (" +
                                    "Id TEXT PRIMARY KEY, " +
                                  " Phones TEXT," +
                                  "FirstName TEXT, " +
                              "LastName TEXT)";
      private const string tableName = "LocalContacts";
      /// <summary>
      /// Columns are looked up by name, so the column order of SELECT * does not matter. For
      /// example, Phones "123,456" gives the set {123, 456}, and an empty string gives the empty
      /// set; being a set, it drops duplicates and the stored order.
      /// </summary>
      internal static Tuple<string, FSharpSet<string>, string, string> readData(IDataReader reader)
      {
            var id = reader.GetString(reader.GetOrdinal("Id"));
            var phonesStr = reader.GetString(reader.GetOrdinal("Phones"));
            var phones = String.IsNullOrEmpty(phonesStr)
                ? SetModule.Empty<string>()
                : SetModule.OfArray(phonesStr.Split(','));
            var firstName = reader.GetString(reader.GetOrdinal("FirstName"));
            var lastName = reader.GetString(reader.GetOrdinal("LastName"));
            return Tuple.Create(id, phones, firstName, lastName);
      }
      private static IEnumerable<Tuple<string, FSharpSet<string>, string, string>> readRows(IDataReader reader)
      {
            // Rows whose first column is NULL are skipped; for this table's SELECT * the first
            // column is Id.
            while (reader.Read())
                if (reader.FieldCount >= 1 && !reader.IsDBNull(0))
                    yield return readData(reader);
      }
      /// <summary>
      /// ToList forces the lazy readRows sequence inside this function, so every row is read during
      /// the call.
      /// </summary>
      private static FSharpFunc<SqliteDataReader, FSharpList<Tuple<string, FSharpSet<string>, string, string>>> readContactRows() =>
          FuncConvert.FromFunc((SqliteDataReader reader) => SeqModule.ToList(readRows(reader)));
      internal static FSharpList<SystemTypes.LocalContact> createSystemTypes(
          FSharpList<Tuple<string, FSharpSet<string>, string, string>> contacts) =>
          ListModule.Map(FuncConvert.FromFunc((Tuple<string, FSharpSet<string>, string, string> tupledArg) => new SystemTypes.LocalContact(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3, tupledArg.Item4)), contacts);

      /// <summary>
      /// Id is the primary key, so the list holds at most one contact and is empty when the id is
      /// not stored.
      /// </summary>
      public static FSharpAsync<FSharpList<SystemTypes.LocalContact>> getAsync(string id) =>
        DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) => {
          // Only the constant table name is interpolated; the caller's id goes in through the @Id
          // parameter.
          var command = new SqliteCommand($"SELECT * FROM {tableName} WHERE Id = @Id");
          command.Parameters.AddWithValue("@Id", id);
          return DefaultAsyncBuilder.Bind(
              Db.executeReadAsync(readContactRows(), command),
              FuncConvert.FromFunc((FSharpList<Tuple<string, FSharpSet<string>, string, string>> _arg1) => DefaultAsyncBuilder.Return(createSystemTypes(_arg1))));
        }));
      internal static string readId(IDataReader reader) => reader.GetString(reader.GetOrdinal("Id"));
      public static FSharpAsync<FSharpList<SystemTypes.LocalContact>> getAllAsync() =>
        DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) =>
          DefaultAsyncBuilder.Bind(
              Db.executeReadAsync(readContactRows(), new SqliteCommand($"SELECT * FROM {tableName}")),
              FuncConvert.FromFunc((FSharpList<Tuple<string, FSharpSet<string>, string, string>> _arg1) => DefaultAsyncBuilder.Return(createSystemTypes(_arg1))))));
      /// <summary>
      /// Runs the same DELETE as the clear step in storeAsync.
      /// </summary>
      public static FSharpAsync<Unit> deleteAll() => Db.executeWriteAsync(new SqliteCommand("DELETE FROM " + tableName));
      public static FSharpAsync<Unit> storeAsync(IEnumerable<SystemTypes.LocalContact> contacts, bool clear) =>
        DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) =>
        {
          // When clear is false, Zero gives an already-finished step, so Combine still goes on to
          // the writes.
          var cleared = clear
              ? DefaultAsyncBuilder.Bind(Db.executeWriteAsync(new SqliteCommand("DELETE FROM " + tableName)), FuncConvert.FromFunc((Unit _arg1) => DefaultAsyncBuilder.Return((Unit)null)))
              : DefaultAsyncBuilder.Zero();
          // Combine finishes the delete before the loop starts, and For waits for each writeAsync
          // before starting the next, so contacts are written one at a time in enumeration order.
          return DefaultAsyncBuilder.Combine(cleared, DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _arg3) =>
              DefaultAsyncBuilder.For(contacts, FuncConvert.FromFunc((SystemTypes.LocalContact _arg2) =>
                  DefaultAsyncBuilder.Bind(writeAsync(_arg2), FuncConvert.FromFunc((Unit _arg4) => DefaultAsyncBuilder.Return((Unit)null))))))));
        }));
    }
}
