/*
 * A five-case union for a list page's search bar. Disabled and ShowLatestSearch carry no data and
 * are shared static Simple instances. Enabled, Searching and ShowCurrentSearch are subclasses that
 * each hold their text in item and are created through the New… factories. The private Text
 * property gathers that text from whichever subclass holds it, and equality, hashing and ToString
 * are all built on Tag plus Text.
 */
using System;
using Microsoft.FSharp.Core;

namespace Messenger.Models.ChatsInfoPage
{
    /// <summary>
    /// The search bar of a list page: off; on with its text; searching for a text; showing the
    /// results of the text typed; showing the latest search.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class SearchStatus
    {
        public static class Tags { public const int Disabled = 0, Enabled = 1, Searching = 2, ShowCurrentSearch = 3, ShowLatestSearch = 4; }

        internal SearchStatus(int tag) { Tag = tag; }

        public int Tag { get; }

        public static SearchStatus Disabled { get; } = new Simple(Tags.Disabled);
        public static SearchStatus ShowLatestSearch { get; } = new Simple(Tags.ShowLatestSearch);
        public static SearchStatus NewEnabled(string item) => new Enabled(item);
        public static SearchStatus NewSearching(string item) => new Searching(item);
        public static SearchStatus NewShowCurrentSearch(string item) => new ShowCurrentSearch(item);

        public bool IsDisabled => Tag == Tags.Disabled;
        public bool IsEnabled => Tag == Tags.Enabled;
        public bool IsSearching => Tag == Tags.Searching;
        public bool IsShowCurrentSearch => Tag == Tags.ShowCurrentSearch;
        public bool IsShowLatestSearch => Tag == Tags.ShowLatestSearch;

        /// <summary>
        /// Yields the text of the three text-carrying cases and null for the two plain ones.
        /// Equality and hashing rely on this.
        /// </summary>
        string Text => this is Enabled e ? e.item : this is Searching s ? s.item : this is ShowCurrentSearch c ? c.item : null;

        /// <summary>
        /// Values match only when both tag and text match. Enabled("a") and Searching("a") differ
        /// by tag, while two separate Enabled("a") instances are equal because string == compares
        /// content.
        /// </summary>
        public override bool Equals(object obj) => obj is SearchStatus other && other.Tag == Tag && other.Text == Text;

        public bool Equals(object obj, System.Collections.IEqualityComparer comp) => Equals(obj);

        /// <summary>
        /// A null text hashes as "", so a plain case hashes to its tag XOR the empty string's hash.
        /// An Enabled with a null item hashes the same way but is still unequal to a different tag.
        /// </summary>
        public override int GetHashCode() => Tag ^ (Text ?? "").GetHashCode();

        /// <summary>
        /// The text is wrapped in double quotes, so NewSearching("cat") prints as Searching "cat".
        /// A null item prints as Searching "".
        /// </summary>
        public override string ToString() =>
            this is Enabled e ? "Enabled \"" + e.item + "\""
            : this is Searching s ? "Searching \"" + s.item + "\""
            : this is ShowCurrentSearch c ? "ShowCurrentSearch \"" + c.item + "\""
            : IsDisabled ? "Disabled" : "ShowLatestSearch";

        /// <summary>
        /// Holds only a tag. It backs the two shared static instances, Disabled and
        /// ShowLatestSearch.
        /// </summary>
        internal sealed class Simple : SearchStatus
        {
            internal Simple(int tag) : base(tag) { }
        }

        public sealed class Enabled : SearchStatus
        {
            public readonly string item;
            internal Enabled(string item) : base(Tags.Enabled) { this.item = item; }
        }

        public sealed class Searching : SearchStatus
        {
            public readonly string item;
            internal Searching(string item) : base(Tags.Searching) { this.item = item; }
        }

        public sealed class ShowCurrentSearch : SearchStatus
        {
            public readonly string item;
            internal ShowCurrentSearch(string item) : base(Tags.ShowCurrentSearch) { this.item = item; }
        }
    }
}
