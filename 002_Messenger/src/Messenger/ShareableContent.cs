/*
 * Represents shareable content as one of two cases, FilePath (tag 0) or FileContent (tag 1), each
 * carrying a single string. Both case constructors are internal, so values come from NewFilePath
 * and NewFileContent. The case is read back through Tag, IsFilePath, IsFileContent or a type test.
 * Comparison, equality and hashing are structural: the case is checked first and then the string
 * under ordinal rules, so the same text in different cases is never equal. The two debug-view
 * classes give the debugger an Item property for each case.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Messenger
{
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    public abstract class ShareableContent : IComparable<ShareableContent>, IComparable, IEquatable<ShareableContent>, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// One case of the union. It holds a single string reached through Item, and instances come
        /// only from NewFilePath because the constructor is internal.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(FilePathDebugView))]
        public class FilePath : ShareableContent
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DebuggerNonUserCode]
            internal FilePath(string item)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
        /// <summary>
        /// Shaped like FilePath but a distinct type, so equal strings in the two cases still differ
        /// in equality, ordering and hash.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(FileContentDebugView))]
        public class FileContent : ShareableContent
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DebuggerNonUserCode]
            internal FileContent(string item)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
        /// <summary>
        /// Named by the DebuggerTypeProxy attribute on FilePath, so the debugger shows this view's
        /// Item instead of the hidden field.
        /// </summary>
        [CompilerGenerated]
        internal class FilePathDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Messenger.ShareableContent.FilePath _obj;
            [DebuggerNonUserCode]
            public FilePathDebugView(Messenger.ShareableContent.FilePath obj)
            {
                _obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
        [CompilerGenerated]
        internal class FileContentDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Messenger.ShareableContent.FileContent _obj;
            [DebuggerNonUserCode]
            public FileContentDebugView(Messenger.ShareableContent.FileContent obj)
            {
                _obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
        /// <summary>
        /// Internal, so only types in this assembly can derive from it, which keeps the two nested
        /// cases the only ones outside code can obtain.
        /// </summary>
        [DebuggerNonUserCode]
        internal ShareableContent()
        {
        }
        /// <summary>
        /// No check is made on the string. A null item is accepted, later hashes as 0 and sorts
        /// before non-null strings.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Messenger.ShareableContent NewFilePath(string item)
        {
            return new Messenger.ShareableContent.FilePath(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFilePath
        {
            [DebuggerNonUserCode]
            get
            {
                // This is an exact type match rather than an is test, so an instance of a further
                // subclass would report false.
                return ((object)this).GetType() == typeof(Messenger.ShareableContent.FilePath);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Messenger.ShareableContent NewFileContent(string item)
        {
            return new Messenger.ShareableContent.FileContent(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFileContent
        {
            [DebuggerNonUserCode]
            get
            {
                return ((object)this).GetType() == typeof(Messenger.ShareableContent.FileContent);
            }
        }
        /// <summary>
        /// Gives 1 only when the exact type is FileContent. Every other instance, FilePath
        /// included, gets 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                if (((object)this).GetType() == typeof(Messenger.ShareableContent.FileContent))
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }

                return result;
            }
        }
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Supplies the text for the class-level DebuggerDisplay attribute, built with
            // FSharp.Core's %A structured formatting.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messenger.ShareableContent, string>>(new PrintfFormat<FSharpFunc<Messenger.ShareableContent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messenger.ShareableContent, string>>(new PrintfFormat<FSharpFunc<Messenger.ShareableContent, string>, Unit, string, string, Messenger.ShareableContent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by case first and only then by the carried string, so every FilePath sorts before
        /// every FileContent. A null argument sorts below any instance.
        /// </summary>
        public int CompareTo(ShareableContent obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The case ranks as 0 for FilePath and 1 for FileContent. For example,
                    // FilePath "z" against FileContent "a" gives 0 - 1 = -1 without reading either
                    // string.
                    int num = this is Messenger.ShareableContent.FileContent ? 1 : 0;
                    int num2 = obj is Messenger.ShareableContent.FileContent ? 1 : 0;
                    if (num == num2)
                    {
                        // Equal ranks mean both values are the same case, so the casts below
                        // succeed. Anything that is not a FilePath is taken as FileContent.
                        if (this is Messenger.ShareableContent.FilePath)
                        {
                            Messenger.ShareableContent.FilePath obj4 = (Messenger.ShareableContent.FilePath)(object)this;
                            Messenger.ShareableContent.FilePath obj5 = (Messenger.ShareableContent.FilePath)(object)obj;
                            // This is an ordinal comparison of UTF-16 code units, independent of
                            // culture: "B" sorts before "a" because 66 < 97, and a null string
                            // sorts before any non-null one. Only the sign of the result is
                            // meaningful.
                            return string.CompareOrdinal(obj4.item, obj5.item);
                        }

                        Messenger.ShareableContent.FileContent obj7 = (Messenger.ShareableContent.FileContent)(object)this;
                        Messenger.ShareableContent.FileContent obj8 = (Messenger.ShareableContent.FileContent)(object)obj;
                        return string.CompareOrdinal(obj7.item, obj8.item);
                    }

                    return num - num2;
                }

                return 1;
            }

            if (obj == null)
            {
                return 0;
            }

            return -1;
        }
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for a non-null object of another type. A null
            // argument passes through and compares as 1.
            return CompareTo((ShareableContent)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer argument is never used. The cast happens before any null check, so a
            // foreign object throws here as well.
            Messenger.ShareableContent shareableContent = (Messenger.ShareableContent)obj;
            if (this != null)
            {
                if (shareableContent != null)
                {
                    int num = this is Messenger.ShareableContent.FileContent ? 1 : 0;
                    int num2 = shareableContent is Messenger.ShareableContent.FileContent ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is Messenger.ShareableContent.FilePath)
                        {
                            Messenger.ShareableContent.FilePath obj4 = (Messenger.ShareableContent.FilePath)(object)this;
                            Messenger.ShareableContent.FilePath obj5 =
                                (Messenger.ShareableContent.FilePath)(object)shareableContent;
                            return string.CompareOrdinal(obj4.item, obj5.item);
                        }

                        Messenger.ShareableContent.FileContent obj6 = (Messenger.ShareableContent.FileContent)(object)this;
                        Messenger.ShareableContent.FileContent obj7 =
                            (Messenger.ShareableContent.FileContent)(object)shareableContent;
                        return string.CompareOrdinal(obj6.item, obj7.item);
                    }

                    return num - num2;
                }

                return 1;
            }

            if (shareableContent == null)
            {
                return 0;
            }

            return -1;
        }
        /// <summary>
        /// Seeds the hash with the case tag and mixes in the string's hash, so the same text hashes
        /// differently in the two cases. comp is not used.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (this is Messenger.ShareableContent.FilePath)
                {
                    Messenger.ShareableContent.FilePath obj = (Messenger.ShareableContent.FilePath)(object)this;
                    num = 0;
                    string text = obj.item;
                    int num2;
                    if (text != null)
                    {
                        // A null string contributes 0 instead of throwing.
                        num2 = ((object)text).GetHashCode();
                    }
                    else
                    {
                        num2 = 0;
                    }

                    // With seed 0 the shift terms vanish, so the result is -1640531527 plus the
                    // string hash. The addition wraps on overflow unless checked arithmetic is
                    // enabled.
                    num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
                    return num;
                }

                Messenger.ShareableContent.FileContent obj2 = (Messenger.ShareableContent.FileContent)(object)this;
                // FileContent seeds with 1, and (1 << 6) + (1 >> 2) = 64 + 0. Its hash is
                // therefore -1640531527 + h + 64, offset by 64 from a FilePath holding the same
                // string.
                num = 1;
                string text2 = obj2.item;
                int num3;
                if (text2 != null)
                {
                    num3 = ((object)text2).GetHashCode();
                }
                else
                {
                    num3 = 0;
                }

                num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }
        public sealed override int GetHashCode()
        {
            // Routes through the comparer overload, so the two hashing entry points always agree.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns true only when obj is a ShareableContent of the same case whose string matches
        /// under ordinal, case-sensitive string.Equals. Two null strings count as equal, and comp
        /// is ignored.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // A null obj fails the is test and returns false.
                if (!(obj is Messenger.ShareableContent))
                {
                    return false;
                }

                Messenger.ShareableContent shareableContent = (Messenger.ShareableContent)obj;
                int num = this is Messenger.ShareableContent.FileContent ? 1 : 0;
                int num2 = shareableContent is Messenger.ShareableContent.FileContent ? 1 : 0;
                if (num == num2)
                {
                    if (this is Messenger.ShareableContent.FilePath)
                    {
                        Messenger.ShareableContent.FilePath obj4 = (Messenger.ShareableContent.FilePath)(object)this;
                        Messenger.ShareableContent.FilePath obj5 =
                            (Messenger.ShareableContent.FilePath)(object)shareableContent;
                        return string.Equals(obj4.item, obj5.item);
                    }

                    Messenger.ShareableContent.FileContent obj6 = (Messenger.ShareableContent.FileContent)(object)this;
                    Messenger.ShareableContent.FileContent obj7 =
                        (Messenger.ShareableContent.FileContent)(object)shareableContent;
                    return string.Equals(obj6.item, obj7.item);
                }

                return false;
            }

            return obj == null;
        }
        /// <summary>
        /// Applies the same rules as the comparer overload: the case must match, then the strings
        /// are compared ordinally, so "a.txt" and "A.txt" differ.
        /// </summary>
        public bool Equals(ShareableContent obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this is Messenger.ShareableContent.FileContent ? 1 : 0;
                    int num2 = obj is Messenger.ShareableContent.FileContent ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is Messenger.ShareableContent.FilePath)
                        {
                            Messenger.ShareableContent.FilePath obj4 =
                                (Messenger.ShareableContent.FilePath)(object)this;
                            Messenger.ShareableContent.FilePath obj5 = (Messenger.ShareableContent.FilePath)(object)obj;
                            return string.Equals(obj4.item, obj5.item);
                        }

                        Messenger.ShareableContent.FileContent obj6 = (Messenger.ShareableContent.FileContent)(object)this;
                        Messenger.ShareableContent.FileContent obj7 =
                            (Messenger.ShareableContent.FileContent)(object)obj;
                        return string.Equals(obj6.item, obj7.item);
                    }

                    return false;
                }

                // A null argument is never equal to an instance.
                return false;
            }

            return obj == null;
        }
        /// <summary>
        /// Null and non-ShareableContent arguments return false before reaching the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is Messenger.ShareableContent)
            {
                Messenger.ShareableContent shareableContent = (Messenger.ShareableContent)obj;
                return Equals(shareableContent);
            }

            return false;
        }
    }
}
