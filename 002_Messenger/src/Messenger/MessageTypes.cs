/*
 * Defines three immutable message types shaped as F# discriminated unions, which lets FSharp.Core
 * recognise and print them. PageMessage carries two page-layout flags, and AppMode is a three-way
 * choice held as shared cached instances. AppMessage wraps one of three things: a
 * NavigationMessage, a function from unit to NavigationMessage, or an AppMode. PageMessage and
 * AppMode implement structural equality, hashing and ordering over their flags or tag, while
 * AppMessage defines none of these and so compares by reference. Debugger displays and ToString
 * both go through FSharp.Core's %A formatter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Messenger  
{  
    /// <summary>
    /// A single-case union whose Tag is fixed at 0. The two readonly flags are set once by the
    /// constructor, and Equals, GetHashCode and CompareTo all work from those two flags alone.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class PageMessage : IEquatable<PageMessage>, IStructuralEquatable, IComparable<PageMessage>, IComparable, IStructuralComparable
    {  
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _useSafeArea;  
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _addContentSafeAreaPadding;  

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static PageMessage NewUseSafeArea(bool _useSafeArea, bool _addContentSafeAreaPadding)  
        {  
            // This factory is the public way to build a value, since the constructor is internal.
            return new PageMessage(_useSafeArea, _addContentSafeAreaPadding);  
        }  

        internal PageMessage(bool _useSafeArea, bool _addContentSafeAreaPadding)  
        {  
            this._useSafeArea = _useSafeArea;  
            this._addContentSafeAreaPadding = _addContentSafeAreaPadding;  
        }  

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public bool useSafeArea => _useSafeArea;

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        public bool addContentSafeAreaPadding => _addContentSafeAreaPadding;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => 0;

        internal object __DebugDisplay()
        {
            // The debugger view and ToString share FSharp.Core's %A printer but pass different
            // format strings, so their text can differ.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageMessage, string>, Unit, string, string, PageMessage>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by useSafeArea first and looks at addContentSafeAreaPadding only on a tie, with
        /// false before true. For example, (false, true) against (true, false) gives -1 from the
        /// first flag alone. A null argument returns 1, so this value sorts after null.
        /// </summary>
        public int CompareTo(PageMessage obj)
        {
            if (obj == null)
            {
                return 1;
            }

            int result = _useSafeArea.CompareTo(obj._useSafeArea);
            if (result != 0)
            {
                return result;
            }

            return _addContentSafeAreaPadding.CompareTo(obj._addContentSafeAreaPadding);
        }

        public int CompareTo(object obj)
        {
            // A null object casts to null and reaches the null branch, returning 1. Any object
            // that is not a PageMessage throws InvalidCastException at the cast.
            return CompareTo((PageMessage)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer argument is ignored; ordering always uses the flag comparison above.
            return CompareTo((PageMessage)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Unchecked lets the additions wrap on overflow instead of throwing when checked
            // arithmetic is enabled for the build.
            unchecked
            {
                int hash = 0;
                // Folds padding first, then useSafeArea, each as 0 or 1, into the running hash.
                // With both flags false, the first step gives -1640531527 + (0 + 0) = -1640531527.
                // Both flags feed the hash, matching Equals, so equal values hash alike.
                hash = -1640531527 + ((_addContentSafeAreaPadding ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + ((_useSafeArea ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }

        public override int GetHashCode()
        {
            // Delegates to the comparer overload, which ignores its argument, so both overloads
            // return the same hash.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The as cast turns any non-PageMessage into null, which the typed Equals reports as
            // unequal; the comparer is never consulted.
            return Equals(obj as PageMessage);
        }

        /// <summary>
        /// Null is never equal here, so Equals(null) is false while CompareTo(null) returns 1.
        /// </summary>
        public bool Equals(PageMessage obj)
        {
            if (obj == null)
            {
                return false;
            }

            return _useSafeArea == obj._useSafeArea && _addContentSafeAreaPadding == obj._addContentSafeAreaPadding;
        }

        public override bool Equals(object obj)
        {
            PageMessage other = obj as PageMessage;
            if (other != null)
            {
                return Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// A union whose three cases carry no data. Each case's identity is its integer tag: 0 for
    /// Foreground, 1 for Background and 2 for Suspended.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class AppMode : IEquatable<AppMode>, IStructuralEquatable, IComparable<AppMode>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AppMode _unique_Foreground = new AppMode(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AppMode _unique_Background = new AppMode(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AppMode _unique_Suspended = new AppMode(2);

        /// <summary>The case tags, where FSharp.Core's %A printer looks them up.</summary>
        public static class Tags
        {
            public const int Foreground = 0, Background = 1, Suspended = 2;
        }

        /// <summary>
        /// Internal, so only this assembly can create instances. A fresh instance built with an
        /// existing tag still equals the cached one.
        /// </summary>
        internal AppMode(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Each static property returns the same cached object on every call, while each Is
        /// property tests this instance's tag.
        /// </summary>
        public static AppMode Foreground => _unique_Foreground;
        public bool IsForeground => Tag == 0;
        public static AppMode Background => _unique_Background;
        public bool IsBackground => Tag == 1;
        public static AppMode Suspended => _unique_Suspended;
        public bool IsSuspended => Tag == 2;

        public int Tag => _tag;

        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AppMode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AppMode, string>, Unit, string, string, AppMode>("%+A")).Invoke(this);
        }

        public int CompareTo(AppMode obj)
        {
            if (obj == null)
            {
                return 1;
            }

            // The tag difference gives the sign, so cases sort in declaration order. For example,
            // Foreground against Suspended gives 0 - 2 = -2.
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((AppMode)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((AppMode)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The tag itself is the hash, so the three cases hash to 0, 1 and 2, which is
            // consistent with the tag-based Equals.
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return Equals(obj as AppMode);
        }

        public bool Equals(AppMode obj)
        {
            if (obj == null)
            {
                return false;
            }

            return _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            AppMode other = obj as AppMode;
            if (other != null)
            {
                return Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// An abstract base with one nested subclass per case; its internal constructor confines
    /// subclassing to this assembly. It overrides neither Equals nor GetHashCode, so two messages
    /// with the same payload are different unless they are the same object.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class AppMessage
    {
        internal AppMessage()
        {
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static AppMessage NewNavigation(NavigationMessage item)
        {
            return new AppMessage.Navigation(item);
        }

        public bool IsNavigation => this is AppMessage.Navigation;

        /// <summary>
        /// Loop stores a function from unit to NavigationMessage without calling it. Nothing here
        /// invokes it, so producing the message is left to whoever handles this case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static AppMessage NewLoop(FSharpFunc<Unit, NavigationMessage> item)
        {
            return new AppMessage.Loop(item);
        }

        public bool IsLoop => this is AppMessage.Loop;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static AppMessage NewModeChanged(AppMode item)
        {
            return new AppMessage.ModeChanged(item);
        }

        public bool IsModeChanged => this is AppMessage.ModeChanged;

        /// <summary>
        /// Derives the tag from the runtime subclass rather than from a stored field. ModeChanged
        /// gives 2, Loop gives 1, and anything else, including Navigation, falls through to 0.
        /// </summary>
        public int Tag => this is AppMessage.ModeChanged ? 2 : this is AppMessage.Loop ? 1 : 0;

        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AppMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AppMessage, string>, Unit, string, string, AppMessage>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Each case class keeps its payload in a debugger-hidden readonly field and exposes it as
        /// Item. The DebuggerTypeProxy swaps in a view that shows only Item.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(AppMessage.NavigationDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Navigation : AppMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly NavigationMessage item;

            internal Navigation(NavigationMessage item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public NavigationMessage Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(AppMessage.LoopDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Loop : AppMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<Unit, NavigationMessage> item;

            internal Loop(FSharpFunc<Unit, NavigationMessage> item)
            {
                this.item = item;
            }

            /// <summary>
            /// The mapping numbers are the case index and then the field index, here case 1 field
            /// 0, which matches NewLoop's UnionCase 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FSharpFunc<Unit, NavigationMessage> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(AppMessage.ModeChangedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ModeChanged : AppMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppMode item;

            internal ModeChanged(AppMode item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public AppMode Item => item;
        }

        /// <summary>
        /// These proxies receive the case instance through their constructor and read its internal
        /// field directly. In this code they are referenced only by the DebuggerTypeProxy
        /// attributes on the case classes.
        /// </summary>
        internal class NavigationDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AppMessage.Navigation _obj;

            public NavigationDebugView(AppMessage.Navigation obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public NavigationMessage Item => _obj.item;
        }

        internal class LoopDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AppMessage.Loop _obj;

            public LoopDebugView(AppMessage.Loop obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FSharpFunc<Unit, NavigationMessage> Item => _obj.item;
        }

        internal class ModeChangedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AppMessage.ModeChanged _obj;

            public ModeChangedDebugView(AppMessage.ModeChanged obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public AppMode Item => _obj.item;
        }
    }
}
