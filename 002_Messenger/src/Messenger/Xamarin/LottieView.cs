/*
 * Two closed choice types describe a Lottie animation view: where the animation comes from
 * (nothing, inline JSON text, or an asset name) and how it repeats (once, forever, or a float
 * count). A fourth static class re-exposes four bindable properties. Each choice is an abstract
 * base with one nested sealed subclass per case. Internal constructors mean values come only from
 * shared singletons or the New* factories. An integer Tag numbers the cases, and equality,
 * ordering and hashing all check Tag first and the payload second. Debugger proxies and F# printf
 * formatting supply the displayed text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Xamarin.Forms;

namespace Messenger.Xamarin
{
    namespace LottieView
    {
        /// <summary>
        /// A value is one of three cases: Tag 0 for NoSource, 1 for Json and 2 for
        /// FromAssetsByName. Only the two string cases carry a payload that equality, ordering and
        /// hashing compare.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class LottieViewSource : IEquatable<LottieViewSource>, IStructuralEquatable, IComparable<LottieViewSource>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The payload-free case is one shared instance, so the NoSource property returns the
            /// same object on every call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly LottieViewSource _unique_NoSource = new _NoSource();

            /// <summary>
            /// The constructor is internal, so outside this assembly no new cases can be derived.
            /// </summary>
            [DebuggerNonUserCode]
            internal LottieViewSource()
            {
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static LottieViewSource NoSource => _unique_NoSource;

            /// <summary>
            /// This is a type test, not a reference test, so any _NoSource instance counts, not
            /// just the shared one.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNoSource => this is _NoSource;

            /// <summary>
            /// The string is wrapped as is, with no null or empty check. A null payload is stored
            /// and later compared and hashed as null.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static LottieViewSource NewJson(string item) => new Json(item);

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsJson => this is Json;

            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static LottieViewSource NewFromAssetsByName(string item) => new FromAssetsByName(item);

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFromAssetsByName => this is FromAssetsByName;

            /// <summary>
            /// The most specific case is tested first, and 0 is the fallback. Anything that is
            /// neither FromAssetsByName nor Json reports 0.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => (this is FromAssetsByName) ? 2 : ((this is Json) ? 1 : 0);

            /// <summary>
            /// This case is internal, so outside code recognises it through IsNoSource or Tag 0
            /// rather than by its type.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(NoSourceDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal sealed class _NoSource : LottieViewSource
            {
                [DebuggerNonUserCode]
                internal _NoSource()
                {
                }
            }

            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(JsonDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class Json : LottieViewSource
            {
                /// <summary>
                /// The field is readonly, so a Json value never changes after construction, which
                /// the hash code and equality below rely on.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal Json(string item)
                {
                    this.item = item;
                }

                /// <summary>
                /// The public view of the payload; sibling code and the debug proxy read the field
                /// directly.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string Item => item;
            }

            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(FromAssetsByNameDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class FromAssetsByName : LottieViewSource
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal FromAssetsByName(string item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public string Item => item;
            }

            /// <summary>
            /// Debugger proxies are picked through DebuggerTypeProxy on each case. Their hidden
            /// _obj fields leave only Item visible, and the NoSource proxy shows no members.
            /// </summary>
            [SpecialName]
            internal sealed class NoSourceDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal _NoSource _obj;

                [DebuggerNonUserCode]
                public NoSourceDebugView(_NoSource obj)
                {
                    _obj = obj;
                }
            }

            [SpecialName]
            internal sealed class JsonDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Json _obj;

                [DebuggerNonUserCode]
                public JsonDebugView(Json obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string Item => _obj.item;
            }

            [SpecialName]
            internal sealed class FromAssetsByNameDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FromAssetsByName _obj;

                [DebuggerNonUserCode]
                public FromAssetsByNameDebugView(FromAssetsByName obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public string Item => _obj.item;
            }

            /// <summary>
            /// Feeds the DebuggerDisplay attributes by formatting the value with the F# %+0.8A
            /// structured format.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LottieViewSource, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            /// <summary>
            /// The structured F# %+A format prints the case name and its payload rather than the
            /// CLR type name.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LottieViewSource, string>, Unit, string, string, LottieViewSource>("%+A")).Invoke(this);

            /// <summary>
            /// Values sort by Tag first, giving NoSource &lt; Json &lt; FromAssetsByName, then by
            /// ordinal string comparison within one case. A null argument sorts below any instance.
            /// </summary>
            public int CompareTo(LottieViewSource obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var thisTag = Tag;
                        var objTag = obj.Tag;
                        if (thisTag == objTag)
                        {
                            // Equal tags mean obj has the same case, so the cast succeeds. Ordinal
                            // comparison ignores culture, so "B" sorts before "a".
                            if (this is Json json)
                                return string.CompareOrdinal(json.item, ((Json)obj).item);
                            if (this is FromAssetsByName fromAssets)
                                return string.CompareOrdinal(fromAssets.item, ((FromAssetsByName)obj).item);
                            // Only NoSource reaches this line; it has no payload, so two of them
                            // tie.
                            return 0;
                        }

                        // The result can be as large as 2 in magnitude: FromAssetsByName against
                        // NoSource gives 2 - 0 = 2. Callers must test the sign rather than expect
                        // -1, 0 or 1.
                        return thisTag - objTag;
                    }

                    return 1;
                }

                return (obj == null) ? 0 : -1;
            }

            /// <summary>
            /// Direct cast: an argument of another type throws InvalidCastException, while null
            /// passes through and yields 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((LottieViewSource)obj);

            /// <summary>
            /// Delegates to the typed CompareTo, so string payloads are compared ordinally
            /// whichever comparer is passed.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((LottieViewSource)obj);

            /// <summary>
            /// NoSource hashes to its Tag, 0. The string cases add the string's hash and a per-case
            /// term to the same constant: 64 for Json ((1&lt;&lt;6)+(1&gt;&gt;2) = 64+0) and 128
            /// for FromAssetsByName. Equal strings in different cases therefore hash differently. A
            /// null Json payload gives -1640531527 + 0 + 64 = -1640531463.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => (this == null) ? 0 : (this is Json json) ? (-1640531527 + ((json.item?.GetHashCode() ?? 0) + ((1 << 6) + (1 >> 2)))) : (this is FromAssetsByName fromAssets) ? (-1640531527 + ((fromAssets.item?.GetHashCode() ?? 0) + ((2 << 6) + (2 >> 2)))) : Tag;
            /// <summary>
            /// Passes the F# generic equality comparer to the overload above, which hashes strings
            /// with string.GetHashCode either way.
            /// </summary>
            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// For a LottieViewSource argument the result matches the typed Equals; a null or
            /// non-LottieViewSource obj gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    var other = obj as LottieViewSource;
                    return other != null ? Equals(other) : false;
                }

                return !(obj != null);
            }

            /// <summary>
            /// Tags must match before payloads are compared with static string.Equals, which is
            /// ordinal and case-sensitive. Two NoSource values are equal, and a null argument gives
            /// false.
            /// </summary>
            public bool Equals(LottieViewSource obj) => (this != null) ? (obj != null) ? (Tag == obj.Tag) ? (this is Json json) ? string.Equals(json.item, ((Json)obj).item) : (this is FromAssetsByName fromAssets) ? string.Equals(fromAssets.item, ((FromAssetsByName)obj).item) : true : false : false : obj == null;
            /// <summary>
            /// The as-cast makes a null or foreign object return false instead of throwing, unlike
            /// CompareTo(object).
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as LottieViewSource;
                return other != null ? Equals(other) : false;
            }
        }

        /// <summary>
        /// Same layout as LottieViewSource: Tag 0 for Once, 1 for Infinite and 2 for Times. The
        /// float count is the only payload that equality, ordering and hashing look at.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class LottieViewRepeat : IEquatable<LottieViewRepeat>, IStructuralEquatable, IComparable<LottieViewRepeat>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Both payload-free cases are shared singletons, returned by the Once and Infinite
            /// properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly LottieViewRepeat _unique_Once = new _Once();

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly LottieViewRepeat _unique_Infinite = new _Infinite();

            /// <summary>
            /// The constructor is internal, so only the nested cases derive from this base.
            /// </summary>
            [DebuggerNonUserCode]
            internal LottieViewRepeat()
            {
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static LottieViewRepeat Once => _unique_Once;

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsOnce => this is _Once;

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static LottieViewRepeat Infinite => _unique_Infinite;

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInfinite => this is _Infinite;

            /// <summary>
            /// Any float is accepted, including zero, negatives and NaN; nothing is rounded or
            /// range-checked.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static LottieViewRepeat NewTimes(float item) => new Times(item);

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTimes => this is Times;

            /// <summary>
            /// Times is tested first, then _Infinite by type. Everything else is Once and reports
            /// 0.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => (this is Times) ? 2 : ((this is _Infinite) ? 1 : 0);

            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(OnceDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal sealed class _Once : LottieViewRepeat
            {
                [DebuggerNonUserCode]
                internal _Once()
                {
                }
            }

            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(InfiniteDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal sealed class _Infinite : LottieViewRepeat
            {
                [DebuggerNonUserCode]
                internal _Infinite()
                {
                }
            }

            /// <summary>
            /// Times is public, unlike _Once and _Infinite, so callers may type-test it and read
            /// Item.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(TimesDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class Times : LottieViewRepeat
            {
                /// <summary>
                /// The payload is a readonly float; a NaN here takes the special paths in Equals
                /// and CompareTo below.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly float item;

                [DebuggerNonUserCode]
                internal Times(float item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public float Item => item;
            }

            [SpecialName]
            internal sealed class OnceDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal _Once _obj;

                [DebuggerNonUserCode]
                public OnceDebugView(_Once obj)
                {
                    _obj = obj;
                }
            }

            [SpecialName]
            internal sealed class InfiniteDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal _Infinite _obj;

                [DebuggerNonUserCode]
                public InfiniteDebugView(_Infinite obj)
                {
                    _obj = obj;
                }
            }

            /// <summary>
            /// This debugger proxy shows the count as Item; the Once and Infinite proxies show
            /// nothing.
            /// </summary>
            [SpecialName]
            internal sealed class TimesDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Times _obj;

                [DebuggerNonUserCode]
                public TimesDebugView(Times obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public float Item => _obj.item;
            }

            /// <summary>
            /// Supplies the debugger display text through F# %+0.8A formatting, so a Times count
            /// appears in it.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LottieViewRepeat, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LottieViewRepeat, string>, Unit, string, string, LottieViewRepeat>("%+A")).Invoke(this);

            /// <summary>
            /// Values sort by Tag, giving Once &lt; Infinite &lt; Times, then by the numeric order
            /// of the counts. NewTimes(2f) against NewTimes(3f) returns -1.
            /// </summary>
            public int CompareTo(LottieViewRepeat obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var thisTag = Tag;
                        var objTag = obj.Tag;
                        if (thisTag == objTag)
                        {
                            if (this is Times times)
                            {
                                var x = times.item;
                                var y = ((Times)obj).item;
                                if (x < y)
                                    return -1;
                                if (x > y)
                                    return 1;
                                // If either count is NaN, all three tests fail and control falls
                                // through to the generic comparer.
                                if (x == y)
                                    return 0;
                                // Only pairs involving NaN get here, and the result comes from the
                                // F# generic comparer.
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, x, y);
                            }

                            return 0;
                        }

                        // As in the source union, this is a plain tag difference: Times against
                        // Once gives 2.
                        return thisTag - objTag;
                    }

                    return 1;
                }

                return (obj == null) ? 0 : -1;
            }

            public int CompareTo(object obj) => CompareTo((LottieViewRepeat)obj);

            /// <summary>
            /// Same as the typed CompareTo, except that a pair involving NaN is resolved with the
            /// supplied comparer. A non-LottieViewRepeat argument throws on the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (LottieViewRepeat)obj;
                if (this != null)
                {
                    if (other != null)
                    {
                        var thisTag = Tag;
                        var otherTag = other.Tag;
                        if (thisTag == otherTag)
                        {
                            if (this is Times times)
                            {
                                var x = times.item;
                                var y = ((Times)other).item;
                                if (x < y)
                                    return -1;
                                if (x > y)
                                    return 1;
                                if (x == y)
                                    return 0;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
                            }

                            return 0;
                        }

                        return thisTag - otherTag;
                    }

                    return 1;
                }

                return (other == null) ? 0 : -1;
            }

            /// <summary>
            /// Once and Infinite hash to their Tags, 0 and 1. Times hashes the float through the
            /// given comparer and adds 128 ((2&lt;&lt;6)+(2&gt;&gt;2) = 128+0) and the constant.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => (this == null) ? 0 : (this is Times times) ? (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, times.item) + ((2 << 6) + (2 >> 2)))) : Tag;
            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    var other = obj as LottieViewRepeat;
                    // This overload compares counts with plain float ==, so two NaN counts are
                    // unequal here, whereas Equals(LottieViewRepeat) treats them as equal.
                    return other != null ? (Tag == other.Tag) ? (this is Times times) ? times.item == ((Times)other).item : true : false : false;
                }

                return !(obj != null);
            }

            public bool Equals(LottieViewRepeat obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (Tag == obj.Tag)
                        {
                            if (this is Times times)
                            {
                                var x = times.item;
                                var y = ((Times)obj).item;
                                // x != x holds only for NaN, so two NaN counts are equal while NaN
                                // against a number is not. Otherwise ordinary == applies, so 0f
                                // and -0f are equal.
                                return x == y || (x != x && y != y);
                            }

                            return true;
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// A null or foreign argument gives false; a LottieViewRepeat argument goes to the
            /// typed Equals and its NaN rule.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as LottieViewRepeat;
                return other != null ? Equals(other) : false;
            }
        }

        /// <summary>
        /// Every member here reads straight through to
        /// Messenger.Xamarin.BindableProperties.LottieView and returns its property as is.
        /// </summary>
        [RequireQualifiedAccess]
        [CompilationMapping(SourceConstructFlags.Module)]
        public static class LottieViewModule
        {
            /// <summary>
            /// Each property looks up its value again on every read; nothing is cached in this
            /// module.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty LottieViewSourceProperty => Messenger.Xamarin.BindableProperties.LottieView.LottieViewSourceProperty;

            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty LottieViewRepeatProperty => Messenger.Xamarin.BindableProperties.LottieView.LottieViewRepeatProperty;

            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty StopAnimationProperty => Messenger.Xamarin.BindableProperties.LottieView.StopAnimationProperty;

            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty AnimationScaleProperty => Messenger.Xamarin.BindableProperties.LottieView.AnimationScaleProperty;
        }
    }
}
