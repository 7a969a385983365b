/*
 * Builds SQL statement text from column/value pairs and clause fragments, and reads typed values,
 * options, int64 blobs and F# collections from an IDataReader. The statement builders only join
 * names and values with commas into SQLite-style text (INSERT OR IGNORE, last_insert_rowid, ON
 * CONFLICT). The clause builders (where, And, order, limit and so on) take the query built so far
 * and hand it with the new clause to concat. The collection readers all go through values, which
 * advances the reader, so a reader can feed only one of them.
 */
using System;
using System.Buffers.Binary;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;



namespace Messenger.Shared.Storage {
  public static partial class Helpers {
    
    public static string upsert(string tableName, IEnumerable<Tuple<string, string>> cols, IEnumerable<string> conflictColumns) {
      var cols2 = string.Join(",", cols.Select(t => t.Item1));
      var cols3 = string.Join(",", cols.Select(t => t.Item2));
      Func<Tuple<string, string>, string> arg = t => $"{t.Item1}={t.Item2}";
      var cols4 = string.Join(",", cols.Select(arg));
      var columns = string.Join(",", conflictColumns);
      return $"INSERT INTO {tableName} ({cols2}) VALUES({cols3}) ON CONFLICT ({columns}) DO UPDATE Set {cols4} ";
    }
    
    /// <summary>
    /// Like upsert, but the update can set different columns than the insert, for example leaving a
    /// creation column out of updateCols.
    /// </summary>
    public static string insertOrUpdate(string tableName, IEnumerable<Tuple<string,string>> insertCols, IEnumerable<Tuple<string, string>> updateCols, IEnumerable<string> conflictColumns) {
      var insertKeys = string.Join(",", insertCols.Select(t => t.Item1));
      var insertValues = string.Join(",", insertCols.Select(t => t.Item2));
      var updateValues = string.Join(",", updateCols.Select(t => $"{t.Item1}={t.Item2}"));
      var columns = string.Join(",", conflictColumns);
      return $"INSERT INTO {tableName} ({insertKeys}) VALUES({insertValues})  ON CONFLICT ({columns}) DO UPDATE Set {updateValues} ";
    }
    
    public static string insert(string tableName, IEnumerable<Tuple<string,string>> cols) {
      var cols1 = string.Join(",", cols.Select(t => t.Item1));
      var cols2 = string.Join(",", cols.Select(t => t.Item2));
      return $"INSERT INTO {tableName} ({cols1}) VALUES({cols2})";
    }
    
    public static string insertOrIgnore(string tableName, IEnumerable<Tuple<string,string>> cols) {
      var cols1 = string.Join(",", cols.Select(t => t.Item1));
      var cols2 = string.Join(",", cols.Select(t => t.Item2));
      return $"INSERT OR IGNORE INTO {tableName} ({cols1}) VALUES({cols2})";
    }
    
    /// <summary>
    /// Two statements are sent in one string, so the caller's command must run both and read the
    /// scalar from the second to get the new rowid.
    /// </summary>
    public static string insertAndReturnId(string tableName, IEnumerable<Tuple<string, string>> cols) {
      var insertKeys = string.Join(",", cols.Select(t => t.Item1));
      var insertValues = string.Join(",", cols.Select(t => t.Item2));
      return $"INSERT INTO {tableName} ({insertKeys}) VALUES({insertValues});\nselect last_insert_rowid()";
    }
    
    /// <summary>
    /// tableName is generic and is only interpolated, so any value whose ToString is the table name
    /// works; no WHERE is added here.
    /// </summary>
    public static string update<a>(a tableName, IEnumerable<Tuple<string,string>> cols) {
      var cols2 = string.Join(",", cols.Select(t => $"{t.Item1}={t.Item2}"));
      return $"UPDATE {tableName} SET {cols2}";
    }
    
    public static string select(string tableName) {
      return $"SELECT * FROM {tableName}";
    }
    
    public static string innerJoin(string table, string condition, string query) {
      var q = $"INNER JOIN {table} ON {condition}";
      return concat(query).Invoke(q);
    }
    
    public static string delete(string name) {
      return $"DELETE FROM {name}";
    }
    
    public static string where(string condition, string query) {
      var q = $"WHERE {condition}";
      return concat(query).Invoke(q);
    }
    
    public static string And(string condition, string query) {
      var q = $"AND {condition}";
      return concat(query).Invoke(q);
    }
    
    /// <summary>
    /// Items are rendered with ToString and joined by ", ", so ids [1,2,3] on "id" give "WHERE id
    /// IN (1, 2, 3)".
    /// </summary>
    public static string whereIn<a, b>(a name, IEnumerable<b> data, string query) {
      var data2 = string.Join(", ", data.Select(d => d.ToString()));
      var q = $"WHERE {name} IN ({data2})";
      return concat(query).Invoke(q);
    }
    
    public static string order(string order, string query) {
      var q =$"ORDER BY {order}";
      return concat(query).Invoke(q);
    }
    
    public static string groupBy(string name, string query) {
      var q = $"GROUP BY {name}";
      return concat(query).Invoke(q);
    }
    
    public static string limit(int limit, string query) {
      var q = $"LIMIT {limit}";
      return concat(query).Invoke(q);
    }
    
    public static string offset(int offset, string query) {
      var q = $"OFFSET {offset}";
      return concat(query).Invoke(q);
    }

    /// <summary>
    /// String and int columns use the typed getters; any other T is cast from GetValue, which
    /// throws if the stored type does not match T.
    /// </summary>
    public static T readOrdinal<T> (IDataReader reader, int ord) {
      if (typeof(T) == typeof(string)) {
        var n = reader.GetString(ord);
        return (T)(object)n; 
      } else if (typeof(T) == typeof(int)) {
        return (T)(object)reader.GetInt32(ord);
      } else {
      return (T)(object)reader.GetValue(ord);
      }
    }
    
    /// <summary>
    /// Same type dispatch as readOrdinal, but the column is looked up by name first; GetOrdinal
    /// throws when the name is absent.
    /// </summary>
    public static T read<T>(IDataReader reader, string name) {
      var ord = reader.GetOrdinal(name);
      if (typeof(T) == typeof(string)) {
        var n = reader.GetString(ord);
        return (T)(object)n; 
      } else if (typeof(T) == typeof(int)) {
        return (T)(object)reader.GetInt32(ord);
      } else {
      return (T)(object)reader.GetValue(ord);
      } 
    }

    public static T readExplicit<T>(IDataReader reader, string name) {
      var ord = reader.GetOrdinal(name);
      if (typeof(T) == typeof(string)) {
        var n = reader.GetString(ord);
        return (T)(object)n; 
      } else if (typeof(T) == typeof(int)) {
        return (T)(object)reader.GetInt32(ord);
      } else {
      return (T)(object)reader.GetValue(ord);
      } 
    }
    
    /// <summary>
    /// F# represents None as null, so a DB NULL comes back as None and any other value as Some,
    /// read with the same type dispatch as read.
    /// </summary>
    public static FSharpOption<T> readOption<T>(IDataReader reader, string name) {
      var ord = reader.GetOrdinal(name);
      if (reader.IsDBNull(ord)) {
        return null;
      }
      T n;
      if (typeof(T) == typeof(string)) {
        var str =  reader.GetString(ord);
        n = (T)(object)str; 
      } else if (typeof(T) == typeof(int)) {
        n = (T)(object)reader.GetInt32(ord);
      } else {
      n = (T)(object)reader.GetValue(ord);
      }
      return FSharpOption<T>.Some(n);
    }
    
    /// <summary>
    /// The blob holds packed little-endian 8-byte integers. NULL, empty, or a length not a multiple
    /// of 8 all give an empty array, e.g. 12 bytes yields []. A 16-byte blob gives count 2, read
    /// from bytes 0-7 and 8-15.
    /// </summary>
    public static long[] readArrayOfInt64(IDataReader reader, string name) {
      var ord = reader.GetOrdinal(name);
      if (reader.IsDBNull(ord)) {
        return new long[]{};
      }
      var blob = (byte[])reader.GetValue(ord);
      var size = sizeof(long);
      if (blob.Length % size != 0) {
        return new long[]{};
      }
      if (blob.Length == 0) {
        return new long[]{};
      }
      var count = blob.Length / size;
      var conv = new Func<int, long>(i => BinaryPrimitives.ReadInt64LittleEndian(new ReadOnlySpan<byte>(blob, i*size, size)));
      return Enumerable.Range(0, count).Select(conv).ToArray();
    }
    
    public static FSharpList<a> readValues<a>(FSharpFunc<IDataReader, a> f, IDataReader reader) {
      return SeqModule.ToList(values(f, reader));
    }

    /// <summary>
    /// Duplicate rows collapse, since the list becomes an F# set.
    /// </summary>
    public static FSharpSet<a> readValuesSet<a>(FSharpFunc<IDataReader, a> f, IDataReader reader) {
      return SetModule.OfList(SeqModule.ToList(values(f, reader)));
    }

    /// <summary>
    /// Each row becomes a (key, value) tuple; when two rows share a key, Map.ofSeq keeps the later
    /// one.
    /// </summary>
    public static FSharpMap<a, b> readMap<a, b>(FSharpFunc<IDataReader, a> fKey, FSharpFunc<IDataReader, b> fValue, IDataReader reader) {
      return MapModule.OfSeq(values(FSharpFunc<IDataReader, Tuple<a, b>>.FromConverter(r => new Tuple<a, b>(fKey.Invoke(r), fValue.Invoke(r))), reader));
    }

    /// <summary>
    /// Lazily yields f for each remaining row, skipping rows with no fields or a NULL first column,
    /// so f never sees such rows even if it reads other columns.
    /// </summary>
    private static IEnumerable<T> values<T>(FSharpFunc<IDataReader, T> f, IDataReader reader) {
      while (reader.Read()) {
        if (reader.FieldCount > 0 && !reader.IsDBNull(0)) {
          yield return f.Invoke(reader);
        }
      }
    }

    /// <summary>
    /// Joins with a bare comma, unlike the ", " used by whereIn, e.g. [1,2] gives "1,2".
    /// </summary>
    public static string toStringArr<T>(IEnumerable<T> arr) {
      return string.Join<T>(',', arr);
    }
    
  }
}
