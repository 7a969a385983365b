/*
 * Defines a message with one data-free case, SafeAreaLoaded, served as a single shared instance
 * held in a static field. Because there is nothing to inspect, the comparison, equality and hash
 * methods treat any two non-null instances as identical: they compare as 0, are equal and hash to
 * 0. Null sorts below any instance. ToString and the debugger display text both come from
 * FSharp.Core's %A structured formatting.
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
    public sealed class ShareMessage : IComparable<ShareMessage>, IComparable, IEquatable<ShareMessage>, IStructuralEquatable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Messenger.ShareMessage _unique_SafeAreaLoaded = new Messenger.ShareMessage();
        [DebuggerNonUserCode]
        internal ShareMessage()
        {
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Messenger.ShareMessage SafeAreaLoaded
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                // Returns the same cached object on each call, so two SafeAreaLoaded values are
                // also reference-equal.
                return Messenger.ShareMessage._unique_SafeAreaLoaded;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Only one case exists, so the tag is fixed at 0.
                return 0;
            }
        }
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Supplies the text for the DebuggerDisplay attribute on the class, using FSharp.Core
            // %A formatting.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messenger.ShareMessage, string>>(new PrintfFormat<FSharpFunc<Messenger.ShareMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messenger.ShareMessage, string>>(new PrintfFormat<FSharpFunc<Messenger.ShareMessage, string>, Unit, string, string, Messenger.ShareMessage>("%+A")).Invoke(this);
        }
        /// <summary>
        /// With no fields to compare, only null matters: two instances give 0, a null argument
        /// gives 1, and a null receiver against an instance gives -1.
        /// </summary>
        public int CompareTo(ShareMessage obj)
        {
            Messenger.ShareMessage obj2 = this;
            if (obj2 != null)
            {
                if (obj != null)
                {
                    return 0;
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
            return CompareTo((ShareMessage)obj);
        }
        /// <summary>
        /// The comparer is never consulted, since there is no data to compare. The null rules match
        /// the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Messenger.ShareMessage obj2 = this;
            if (obj2 != null)
            {
                if ((Messenger.ShareMessage)obj != null)
                {
                    return 0;
                }
                return 1;
            }
            if ((Messenger.ShareMessage)obj == null)
            {
                return 0;
            }
            return -1;
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // Every instance hashes to 0, which stays consistent with every instance being
                // equal.
                return 0;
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
                // Any ShareMessage counts as equal whatever the comparer. A null or foreign obj
                // fails the is test and gives false.
                return obj is Messenger.ShareMessage;
            }
            return obj == null;
        }
        public bool Equals(ShareMessage obj)
        {
            if (this != null)
            {
                return obj != null;
            }
            return obj == null;
        }
        public sealed override bool Equals(object obj)
        {
            // Null and non-ShareMessage arguments return false without reaching the typed
            // overload.
            if (obj is Messenger.ShareMessage)
            {
                Messenger.ShareMessage shareMessage = (Messenger.ShareMessage)obj;
                return Equals(shareMessage);
            }
            return false;
        }
    }
}
