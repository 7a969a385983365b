/*
 * Saves one address-book contact as an upsert keyed on Id, through Db.executeWriteAsync. Writing
 * the same Id again replaces the earlier row.
 */
using System;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Shared.Storage
{
    public static partial class LocalContacts
    {
        /// <summary>Writes (or replaces) one address-book contact; phones are kept comma-joined.</summary>
        internal static FSharpAsync<Unit> writeAsync(SystemTypes.LocalContact contact)
        {
            var command = new SqliteCommand(Helpers.upsert(tableName,
                ListModule.OfArray(new[] { Tuple.Create("Id", ":id"), Tuple.Create("Phones", ":phones"), Tuple.Create("FirstName", ":firstName"), Tuple.Create("LastName", ":lastName") }),
                ListModule.OfArray(new[] { "Id" })));
            command.Parameters.Add(new SqliteParameter("id", contact.Id));
            // Example: phones "1" and "2" are stored as "1,2". An empty list is stored as an empty
            // string.
            command.Parameters.Add(new SqliteParameter("phones", string.Join(",", contact.Phones)));
            // A missing name is stored as an empty string, not as NULL.
            command.Parameters.Add(new SqliteParameter("firstName", contact.FirstName ?? ""));
            command.Parameters.Add(new SqliteParameter("lastName", contact.LastName ?? ""));
            return Db.executeWriteAsync(command);
        }
    }
}
