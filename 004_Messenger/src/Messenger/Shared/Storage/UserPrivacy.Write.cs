/*
 * Writes a user's privacy rules, encoded as bytes, into the query's table as a single row keyed by
 * the user id.
 */
using System;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Account;

namespace Messenger.Shared.Storage
{
    public static partial class UserPrivacy
    {
        /// <summary>A user's privacy rules as stored (Rules kept encoded in the Rules blob).</summary>
        public sealed record UserPrivacyType(int Id, PrivacyRules Rules);

        internal sealed partial class UserPrivacyAddQuery
        {
            /// <summary>Replaces the rules stored for the user.</summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // This is an upsert with Id as the conflict column, so writing the same user again
                // replaces its Rules instead of adding a second row.
                var command = new SqliteCommand(Helpers.upsert(TableName,
                    ListModule.OfArray(new[] { Tuple.Create("Id", ":id"), Tuple.Create("Rules", ":rules") }),
                    ListModule.OfArray(new[] { "Id" })));
                command.Parameters.Add(new SqliteParameter("id", id));
                // The rules are stored as the bytes returned by toBytes, which is the form the
                // Rules blob holds.
                command.Parameters.Add(new SqliteParameter("rules", rules.toBytes()));
                return AsyncPrimitives.MakeAsync<Unit>(new UnitBindAlternative(Db.executeWriteAsync(command), new UnitAsyncDelay()));
            }
        }
    }
}
