/*
 * Pairs a ShareableContent value with a MIME type string as a record. Both fields are set by the
 * constructor and exposed only through getters. Ordering compares the content first (case, then
 * its string) and uses an ordinal comparison of MimeType only on a tie. Equality requires both
 * parts to match, with the MIME type compared ordinally and case-sensitively. The hash folds in
 * the MIME type before the content, using the same seed-and-shift mixing as ShareableContent.
 * Every comparison, equality and hash method calls into the content field, so the content must be
 * non-null or those calls throw NullReferenceException.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Messenger
{
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class TypedShareableContent : IComparable<TypedShareableContent>, IComparable, IEquatable<TypedShareableContent>, IStructuralEquatable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Messenger.ShareableContent content;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string mimeType;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Messenger.ShareableContent Content
        {
            get
            {
                return content;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string MimeType
        {
            get
            {
                return mimeType;
            }
        }
        /// <summary>
        /// Stores both arguments as given with no validation. A null mimeType is accepted and
        /// handled by the ordinal comparison and string.Equals.
        /// </summary>
        public TypedShareableContent(Messenger.ShareableContent content, string mimeType)
        {
            this.content = content;
            this.mimeType = mimeType;
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messenger.TypedShareableContent, string>>(new PrintfFormat<FSharpFunc<Messenger.TypedShareableContent, string>, Unit, string, string, Messenger.TypedShareableContent>("%+A")).Invoke(this);
        }
        public int CompareTo(TypedShareableContent obj)
        {
            if (this != null)
            {
                if ((object)obj != null)
                {
                    // The generic comparer is passed along, but ShareableContent's comparer
                    // overload ignores it, so the result matches a plain content comparison.
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    Messenger.ShareableContent obj2 = content;
                    Messenger.ShareableContent obj3 = obj.content;
                    int num = obj2.CompareTo(obj3, genericComparer);
                    // Any nonzero content result decides the order. For example, a FilePath record
                    // sorts before a FileContent record whatever their MIME types.
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // When the content ties, the MIME types decide ordinally, so "Text/plain"
                    // sorts before "text/plain".
                    return string.CompareOrdinal(mimeType, obj.mimeType);
                }
                return 1;
            }
            if ((object)obj == null)
            {
                return 0;
            }
            return -1;
        }
        public int CompareTo(object obj)
        {
            return CompareTo((TypedShareableContent)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast comes before the null check, so a non-null object of another type throws
            // InvalidCastException.
            Messenger.TypedShareableContent typedShareableContent = (Messenger.TypedShareableContent)obj;
            if (this != null)
            {
                if ((Messenger.TypedShareableContent)obj != null)
                {
                    Messenger.ShareableContent obj2 = content;
                    Messenger.ShareableContent arg = typedShareableContent.content;
                    int num = obj2.CompareTo(arg, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return string.CompareOrdinal(mimeType, typedShareableContent.mimeType);
                }
                return 1;
            }
            if ((Messenger.TypedShareableContent)obj == null)
            {
                return 0;
            }
            return -1;
        }
        /// <summary>
        /// Mixes the MIME type first and the content second. Each step computes -1640531527 + (h +
        /// ((num &lt;&lt; 6) + (num &gt;&gt; 2))) on the running value num, and comp is passed on
        /// to the content.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num;
                int num2;
                num = (num = 0);
                string text = mimeType;
                if (text != null)
                {
                    num2 = ((object)text).GetHashCode();
                }
                else
                {
                    num2 = 0;
                }
                // Starting from num = 0 the shifts contribute nothing, so this step yields
                // -1640531527 plus the MIME type's hash, or just -1640531527 for a null MIME type.
                num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
                // This step shifts the running value, so the two fields are not mixed
                // symmetrically and their order affects the hash. Overflow wraps unless checked
                // arithmetic is enabled.
                num = -1640531527 + (content.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj is Messenger.TypedShareableContent)
                {
                    Messenger.TypedShareableContent typedShareableContent = (Messenger.TypedShareableContent)obj;
                    Messenger.ShareableContent obj2 = content;
                    Messenger.ShareableContent arg = typedShareableContent.content;
                    // The content must match first. comp is forwarded, but ShareableContent's
                    // comparer overload does not use it.
                    if (obj2.Equals(arg, comp))
                    {
                        return string.Equals(mimeType, typedShareableContent.mimeType);
                    }
                    return false;
                }
                return false;
            }
            return (object)obj == null;
        }
        public bool Equals(TypedShareableContent obj)
        {
            if (this != null)
            {
                if ((object)obj != null)
                {
                    // The argument is typed ShareableContent, so the typed Equals overload
                    // applies: the case must match and then the string.
                    if (content.Equals(obj.content))
                    {
                        return string.Equals(mimeType, obj.mimeType);
                    }
                    return false;
                }
                return false;
            }
            return (object)obj == null;
        }
        /// <summary>
        /// Null and non-TypedShareableContent arguments give false without reaching the typed
        /// overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is Messenger.TypedShareableContent)
            {
                Messenger.TypedShareableContent obj2 = (Messenger.TypedShareableContent)obj;
                return Equals(obj2);
            }
            return false;
        }
    }
}
