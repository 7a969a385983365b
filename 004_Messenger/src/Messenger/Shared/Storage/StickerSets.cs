/*
 * Persists sticker sets in a SQLite table keyed by Id, storing each set's encoded bytes in the Raw
 * blob column. storeMultiple opens one transaction through Db, passes each set with that
 * transaction to store in sequence order, and then commits. getByStickerSetIds builds a SELECT
 * filtered on Id by Helpers.whereIn and decodes every qualifying row back into a StickerSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Messages;

namespace Messenger.Shared.Storage
{
    [RequireQualifiedAccess]
    public static partial class StickerSets
    {
        public const string initQuery = "CREATE TABLE IF NOT EXISTS Stickers (Id BIGINT, Raw BLOB, PRIMARY KEY (Id))";

        /// <summary>
        /// Decodes the Raw column of the reader's current row, so the caller must already have
        /// advanced the reader with Read.
        /// </summary>
        internal static StickerSet readData(IDataReader reader)
        {
            int ord = reader.GetOrdinal("Raw");
            byte[] memData = (byte[])reader.GetValue(ord);
            return StickerSet.decode(new ArraySegment<byte>(memData));
        }

        public static FSharpAsync<Unit> storeMultiple(IEnumerable<StickerSet> sets)
        {
            FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Delay defers all work until the async is run. Commit is combined after the loop, so
            // it runs only once every store has finished; if any store throws, the commit is never
            // reached and Using still disposes the wrapper.
            return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(start =>
                builder.Bind(Db.beginTransactionAsync, FuncConvert.FromFunc<TransactionWrapper, FSharpAsync<Unit>>(beganTransaction =>
                    builder.Using(beganTransaction, FuncConvert.FromFunc<TransactionWrapper, FSharpAsync<Unit>>(dbTransaction =>
                        builder.Combine(
                            builder.For(sets, FuncConvert.FromFunc<StickerSet, FSharpAsync<Unit>>(set => store(dbTransaction, set))),
                            builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(next =>
                                FSharpAsync.AwaitTask(dbTransaction.tx.CommitAsync()))))))))));
        }

        public static FSharpAsync<FSharpList<StickerSet>> getByStickerSetIds(IEnumerable<long> ids)
        {
            string table = string.Format("SELECT * FROM {0}", "Stickers");
            long[] idArray = ArrayModule.OfSeq(ids);
            return Db.executeReadAsync<FSharpList<StickerSet>>(
                FuncConvert.FromFunc<SqliteDataReader, FSharpList<StickerSet>>(ReadStickerSetList),
                new SqliteCommand(Helpers.whereIn<string, long>("Id", idArray, table)));
        }

        private static FSharpList<StickerSet> ReadStickerSetList(SqliteDataReader reader)
        {
            IDataReader dataReader = reader;
            // ToList drains the lazy sequence here, while the reader passed in by executeReadAsync
            // is still open.
            return SeqModule.ToList(StickerSetReaderSequence(dataReader));
        }

        private static IEnumerable<StickerSet> StickerSetReaderSequence(IDataReader reader)
        {
            while (reader.Read())
            {
                // Rows whose first column is NULL (Id, given the table's column order) are skipped
                // instead of decoded; Raw itself is not checked for NULL.
                if (reader.FieldCount >= 1 && !reader.IsDBNull(0))
                    yield return readData(reader);
            }
        }
    }
}
