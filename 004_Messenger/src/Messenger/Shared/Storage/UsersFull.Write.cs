/*
 * Stores a user's full profile, encoded as bytes, in the UserFull table, with one row per user id.
 */
using System;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Shared.Storage
{
    public static partial class UsersFull
    {
        /// <summary>Writes (or replaces) the full user, keyed by the id of the user it describes.</summary>
        internal static FSharpAsync<Unit> writeRowAsync(UserFull user, MtProto.Api.Scheme.Common.User obj, Unit unitVar)
        {
            // This is an upsert on Id, so writing the same user again replaces its Data.
            var command = new SqliteCommand(Helpers.upsert("UserFull",
                ListModule.OfArray(new[] { Tuple.Create("Id", ":id"), Tuple.Create("Data", ":data") }),
                ListModule.OfArray(new[] { "Id" })));
            // obj must be a UserEntry; any other User case makes this cast throw before anything
            // is written.
            command.Parameters.Add(new SqliteParameter("id", ((MtProto.Api.Scheme.Common.User.UserEntry)obj).Item.Id));
            command.Parameters.Add(new SqliteParameter("data", user.toBytes()));
            return Db.executeWriteAsync(command);
        }
    }
}
