/*
 * A single-case union for the kind of list the chats page shows: Dialogs is its one case, kept in
 * one shared static instance. Equality, hashing and text all come from the tag alone.
 */
using System;
using Microsoft.FSharp.Core;

namespace Messenger.Models.ChatsInfoPage
{
    /// <summary>
    /// Which list the chats page shows. Only the case the start names is written here.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed partial class CommunicationType
    {
        public static class Tags { public const int Dialogs = 0; }

        /// <summary>
        /// The constructor is private, so values are obtained through the Dialogs property rather
        /// than built by callers.
        /// </summary>
        CommunicationType(int tag) { Tag = tag; }

        public int Tag { get; }

        public static CommunicationType Dialogs { get; } = new CommunicationType(Tags.Dialogs);

        public bool IsDialogs => Tag == Tags.Dialogs;

        /// <summary>
        /// The comparer argument is ignored. Two values match when their tags match, as in the
        /// override below.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is CommunicationType other && other.Tag == Tag;

        public override bool Equals(object obj) => obj is CommunicationType other && other.Tag == Tag;

        public override int GetHashCode() => Tag;

        public override string ToString() => "Dialogs";
    }
}
