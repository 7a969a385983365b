/*
 * Reads contacts, meaning rows of the Users table whose Contact column equals 1, as async F#
 * lists. getAllAsync builds a full-row query and maps rows with User.readUsers. getAllContactsIds
 * selects only Id and hands Db.executeReadAsync a ContactIdsReader, which drains the data reader
 * through ContactIdSequence into a list of ints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Messenger.Shared.Storage;
using MtProto.Api.Scheme.Common;

namespace Messenger.Shared.Storage
{
    [RequireQualifiedAccess]
    public static class Contacts
    {
        public static Microsoft.FSharp.Control.FSharpAsync<FSharpList<UserEntry>> getAllAsync()
        {
            var reading = User.readUsers;
            var sql = System.String.Format("SELECT * FROM {0}", "Users");
            var cond = System.String.Format("WHERE {0}", "Contact = 1");
            // The SELECT and WHERE fragments are joined by Helpers.concat before being wrapped in
            // a SqliteCommand.
            var s = Helpers.concat(sql).Invoke(cond);
            return Db.executeReadAsync(reading, new Microsoft.Data.Sqlite.SqliteCommand(s));
        }

        /// <summary>
        /// The Id value must be boxed as a long (SQLite integers), or the unboxing cast throws;
        /// narrowing to int is unchecked, so 4294967297 becomes 1.
        /// </summary>
        internal static int ReadContactId(IDataReader x)
        {
            int i = x.GetOrdinal("Id");
            long ordinal_id = (long)x.GetValue(i);
            return (int)ordinal_id;
        }

        /// <summary>
        /// Hand-written state machine over a data reader, yielding one contact Id per row.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ContactIdSequence : GeneratedSequenceBase<int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IDataReader reader;

            /// <summary>
            /// State: 0 not started, 1 a value was just yielded, 2 finished.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int ProgramCounter;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int current;

            public ContactIdSequence(IDataReader reader, int pc, int current)
            {
                this.reader = reader;
                this.ProgramCounter = pc;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<int> next)
            {
                if (ProgramCounter != 2)
                {
                    while (reader.Read())
                    {
                        int fc = reader.FieldCount;
                        // Rows with no columns or a null first column are skipped rather than
                        // ending the sequence.
                        if (fc >= 1 && !reader.IsDBNull(0))
                        {
                            ProgramCounter = 1;
                            current = ReadContactId(reader);
                            return 1;
                        }
                    }
                    // Reader exhausted; state 2 makes later calls return 0 (done) without touching
                    // the reader.
                    ProgramCounter = 2;
                }

                current = 0;
                return 0;
            }

            public override void Close()
            {
                ProgramCounter = 2;
            }

            /// <summary>
            /// False means disposal needs no cleanup, so the sequence never closes the reader it
            /// was given.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override int LastGenerated
            {
                get
                {
                    return current;
                }
            }

            [DebuggerNonUserCode]
            public override IEnumerator<int> GetFreshEnumerator()
            {
                return new ContactIdSequence(reader, 0, 0);
            }
        }

        [Serializable]
        internal sealed class ContactIdsReader : FSharpFunc<Microsoft.Data.Sqlite.SqliteDataReader, FSharpList<int>>
        {
            [DebuggerNonUserCode]
            internal ContactIdsReader()
            {
            }

            public override FSharpList<int> Invoke(Microsoft.Data.Sqlite.SqliteDataReader reader)
            {
                IDataReader r = reader as IDataReader;
                // ToList forces the whole sequence while the reader is still open.
                return SeqModule.ToList((IEnumerable<int>)new ContactIdSequence(r, 0, 0));
            }
        }

        public static Microsoft.FSharp.Control.FSharpAsync<FSharpList<int>> getAllContactsIds()
        {
            var reading = new ContactIdsReader();
            var x = System.String.Format("WHERE {0}", "Contact = 1");

            var item = Helpers.concat("select Id from Users").Invoke(x);
            return Db.executeReadAsync(reading, new Microsoft.Data.Sqlite.SqliteCommand(item));
        }
    }
}
