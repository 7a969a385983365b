/*
 * Defines the navigation commands as a closed family of nineteen cases, each identified by an
 * integer Tag from 0 to 18 that follows declaration order. The seven cases that carry no data are
 * single shared instances held in static fields and handed out by static properties. Each of the
 * twelve cases that carry data is a nested subclass, built through a New… factory method that
 * passes its fixed tag to the base constructor. Consumers tell cases apart by reading Tag or an
 * Is… property, then cast data cases to the nested subclass to read Item, Item1 or Item2. The
 * CompilationMapping attributes let F# reflection enumerate cases and fields, and the nested debug
 * view classes decide what a debugger shows for each data case.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Messenger

{
    /// <summary>
    /// Base type of every case; the nested subclasses only add payload fields. Both DebuggerDisplay
    /// attributes route through __DebugDisplay, and the nq suffix makes the debugger show its text
    /// without quotes. This class overrides neither Equals nor GetHashCode, so comparisons between
    /// messages fall back to object identity. NoOp compared with NoOp is equal because both reads
    /// return one shared instance, but two NewPush calls with the same page give two unequal
    /// objects.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class NavigationMessage
    {
        /// <summary>
        /// Case discriminator, set once in the constructor and never changed afterwards. Every Is…
        /// property and Tag read it. A data subclass sets it through its base call, so the value
        /// and the runtime type agree as long as instances come only from the factories and
        /// singletons.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instance for case 0, created when the type initializes and reused afterwards.
        /// Reading NoOp twice returns the same reference, so no allocation happens per message.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NavigationMessage _unique_NoOp = new NavigationMessage(0);
        /// <summary>
        /// Shared instance for tag 1. The fieldless singletons use tags 0, 1, 4, 10, 11, 15 and 17
        /// because the data cases fill the gaps in the single 0–18 numbering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NavigationMessage _unique_Pop = new NavigationMessage(1);
        /// <summary>
        /// Tag 4; it sits between PopOr (3) and Push (5) in declaration order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NavigationMessage _unique_PopToRoot = new NavigationMessage(4);
        /// <summary>
        /// Tag 10, the first fieldless case after the run of page-carrying cases 5 to 9.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NavigationMessage _unique_Reset = new NavigationMessage(10);
        /// <summary>
        /// Tag 11, directly after Reset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NavigationMessage _unique_ClearCache = new NavigationMessage(11);
        /// <summary>
        /// Tag 15; it follows ShowHoverPage (14), the case that carries a HoverPage.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NavigationMessage _unique_CloseHoverPage = new NavigationMessage(15);
        /// <summary>
        /// Tag 17, the last fieldless case, placed between the two sticker-panel data cases 16 and
        /// 18.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NavigationMessage _unique_CloseStickersPanelPage = new NavigationMessage(17);

        /// <summary>
        /// Internal, so code outside this assembly can obtain messages only through the static
        /// properties and New… factories. The tag is checked neither against 0–18 nor against the
        /// runtime type: calling this with 5 directly would make IsPush true while a cast to Push
        /// fails.
        /// </summary>
        [DebuggerNonUserCode]
        internal NavigationMessage(int _tag) => this._tag = _tag;

        /// <summary>
        /// Returns the shared tag-0 instance. The UnionCase mapping on the getter marks it as case
        /// 0 for F# reflection.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static NavigationMessage NoOp
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => NavigationMessage._unique_NoOp;
        }

        /// <summary>
        /// Tests Tag rather than the runtime type. That works for singleton and subclass cases
        /// alike because every instance carries its own tag.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoOp
        {
            [DebuggerNonUserCode]
            get => this.Tag == 0;
        }

        /// <summary>
        /// Returns the shared tag-1 instance; repeated reads allocate nothing.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static NavigationMessage Pop
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => NavigationMessage._unique_Pop;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPop
        {
            [DebuggerNonUserCode]
            get => this.Tag == 1;
        }

        /// <summary>
        /// Wraps a function from Unit to Unit in a new PopWith with tag 2. Each call allocates a
        /// fresh object, and the function is stored as given, null included, without being invoked
        /// here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static NavigationMessage NewPopWith(
          FSharpFunc<Unit, Unit> item)
        {
            return new NavigationMessage.PopWith(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPopWith
        {
            [DebuggerNonUserCode]
            get => this.Tag == 2;
        }

        /// <summary>
        /// Builds case 3 around an AppPage. The page is kept by reference, with no null check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static NavigationMessage NewPopOr(AppPage item)
        {
            return new NavigationMessage.PopOr(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPopOr
        {
            [DebuggerNonUserCode]
            get => this.Tag == 3;
        }

        /// <summary>
        /// Returns the shared tag-4 instance.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static NavigationMessage PopToRoot
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get => NavigationMessage._unique_PopToRoot;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPopToRoot
        {
            [DebuggerNonUserCode]
            get => this.Tag == 4;
        }

        /// <summary>
        /// Allocates a Push with tag 5 holding the given page. Two calls with the same page give
        /// distinct, unequal objects.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static NavigationMessage NewPush(AppPage item)
        {
            return new NavigationMessage.Push(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPush
        {
            [DebuggerNonUserCode]
            get => this.Tag == 5;
        }

        /// <summary>
        /// Allocates case 6 around a page; its shape is the same as Push, and only the tag differs.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static NavigationMessage NewPushAndReset(
          AppPage item)
        {
            return new NavigationMessage.PushAndReset(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPushAndReset
        {
            [DebuggerNonUserCode]
            get => this.Tag == 6;
        }

        /// <summary>
        /// The only two-field case, tag 7. item1 is a page and item2 is a function from AppPage to
        /// an optional AppPage. Both are stored as given and exposed as Item1 and Item2; nothing in
        /// this type applies the function.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static NavigationMessage NewPushOrUpdate(
          AppPage item1,
          FSharpFunc<AppPage, FSharpOption<AppPage>> item2)
        {
            return new NavigationMessage.PushOrUpdate(item1, item2);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPushOrUpdate
        {
            [DebuggerNonUserCode]
            get => this.Tag == 7;
        }

        /// <summary>
        /// Allocates case 8 around a page.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        public static NavigationMessage NewUpdate(AppPage item)
        {
            return new NavigationMessage.Update(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUpdate
        {
            [DebuggerNonUserCode]
            get => this.Tag == 8;
        }

        /// <summary>
        /// Allocates case 9 around a page.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        public static NavigationMessage NewReplace(AppPage item)
        {
            return new NavigationMessage.Replace(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsReplace
        {
            [DebuggerNonUserCode]
            get => this.Tag == 9;
        }

        /// <summary>
        /// Returns the shared tag-10 instance.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static NavigationMessage Reset
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            get => NavigationMessage._unique_Reset;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsReset
        {
            [DebuggerNonUserCode]
            get => this.Tag == 10;
        }

        /// <summary>
        /// Returns the shared tag-11 instance.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static NavigationMessage ClearCache
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            get => NavigationMessage._unique_ClearCache;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsClearCache
        {
            [DebuggerNonUserCode]
            get => this.Tag == 11;
        }

        /// <summary>
        /// Allocates case 12 around a page.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
        public static NavigationMessage NewPushAndClear(
          AppPage item)
        {
            return new NavigationMessage.PushAndClear(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPushAndClear
        {
            [DebuggerNonUserCode]
            get => this.Tag == 12;
        }

        /// <summary>
        /// Allocates case 13 around a page.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
        public static NavigationMessage NewPushAndBackToRoot(
          AppPage item)
        {
            return new NavigationMessage.PushAndBackToRoot(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPushAndBackToRoot
        {
            [DebuggerNonUserCode]
            get => this.Tag == 13;
        }

        /// <summary>
        /// Tag 14. Unlike the page cases, its payload is a HoverPage.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
        public static NavigationMessage NewShowHoverPage(
          HoverPage item)
        {
            return new NavigationMessage.ShowHoverPage(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsShowHoverPage
        {
            [DebuggerNonUserCode]
            get => this.Tag == 14;
        }

        /// <summary>
        /// Returns the shared tag-15 instance.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static NavigationMessage CloseHoverPage
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
            get => NavigationMessage._unique_CloseHoverPage;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseHoverPage
        {
            [DebuggerNonUserCode]
            get => this.Tag == 15;
        }

        /// <summary>
        /// Tag 16, carrying a StickersPanelPage rather than an AppPage.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
        public static NavigationMessage NewOpenStickersBottomPanel(
          StickersPanelPage item)
        {
            return new NavigationMessage.OpenStickersBottomPanel(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenStickersBottomPanel
        {
            [DebuggerNonUserCode]
            get => this.Tag == 16;
        }

        /// <summary>
        /// Returns the shared tag-17 instance.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static NavigationMessage CloseStickersPanelPage
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
            get => NavigationMessage._unique_CloseStickersPanelPage;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseStickersPanelPage
        {
            [DebuggerNonUserCode]
            get => this.Tag == 17;
        }

        /// <summary>
        /// Tag 18. It nests a whole StickersPanelPageNavigationMessage, so a message aimed at the
        /// sticker panel travels inside this one, and a handler has to unwrap Item to reach it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
        public static NavigationMessage NewStickersPanelNavigation(
          StickersPanelPageNavigationMessage item)
        {
            return new NavigationMessage.StickersPanelNavigation(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStickersPanelNavigation
        {
            [DebuggerNonUserCode]
            get => this.Tag == 18;
        }

        /// <summary>
        /// Public read of _tag; for instances made here it lies in 0–18. The usual way to unpack is
        /// a switch on Tag followed by a cast to the matching subclass. For example, Tag 7 means
        /// the object is a PushOrUpdate, so both Item1 and Item2 can be read.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get => this._tag;
        }

        /// <summary>
        /// Formats this message with the F# structured printer using the %+0.8A format string. It
        /// is reached through the DebuggerDisplay attributes on this class and its subclasses.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NavigationMessage, string>>(new PrintfFormat<FSharpFunc<NavigationMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Uses the F# %+A structured format, so the text starts with the case name and then prints
        /// any payload fields.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NavigationMessage, string>>(new PrintfFormat<FSharpFunc<NavigationMessage, string>, Unit, string, string, NavigationMessage>("%+A")).Invoke(this);

        /// <summary>
        /// Case 2 subclass. Its constructor is internal, so outside code gets instances only
        /// through NewPopWith. The type proxy makes the debugger show PopWithDebugView instead of
        /// the raw fields.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.PopWithDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PopWith : 
    NavigationMessage
        {
            /// <summary>
            /// Hidden from the debugger view; it is surfaced through Item and through the debug
            /// view instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<Unit, Unit> item;

            [DebuggerNonUserCode]
            internal PopWith(
              FSharpFunc<Unit, Unit> item)
              : base(2)
            {
                this.item = item;
            }

            /// <summary>
            /// Field mapping (2, 0) means case 2, field 0: the position F# reflection uses when it
            /// reads this case's values.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public FSharpFunc<Unit, Unit> Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 3 subclass, built only by NewPopOr; it holds one AppPage.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.PopOrDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PopOr : 
    NavigationMessage
        {
            /// <summary>
            /// Hidden from the debugger; Item and PopOrDebugView expose it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppPage item;

            [DebuggerNonUserCode]
            internal PopOr(AppPage item)
              : base(3)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 3, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 5 subclass holding the page to add; built only by NewPush.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.PushDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Push : 
    NavigationMessage
        {
            /// <summary>
            /// Hidden from the debugger; read through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppPage item;

            [DebuggerNonUserCode]
            internal Push(AppPage item)
              : base(5)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 5, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 6 subclass, built only by NewPushAndReset.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.PushAndResetDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PushAndReset : 
    NavigationMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppPage item;

            [DebuggerNonUserCode]
            internal PushAndReset(AppPage item)
              : base(6)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 6, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 7 subclass and the only one with two fields. Its debug view therefore shows both
        /// Item1 and Item2.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.PushOrUpdateDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PushOrUpdate : 
    NavigationMessage
        {
            /// <summary>
            /// The page payload, field 0 of case 7.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppPage item1;
            /// <summary>
            /// The page-to-optional-page function, field 1 of case 7. It is held but never called
            /// inside this type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<AppPage, FSharpOption<AppPage>> item2;

            [DebuggerNonUserCode]
            internal PushOrUpdate(
              AppPage item1,
              FSharpFunc<AppPage, FSharpOption<AppPage>> item2)
              : base(7)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// Mapped as case 7, field 0; F# reflection reads the fields in this index order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public AppPage Item1
            {
                [DebuggerNonUserCode] get => this.item1;
            }

            /// <summary>
            /// Mapped as case 7, field 1, so it comes after Item1 when reflection lists the case's
            /// values.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
            [DebuggerNonUserCode]
            public FSharpFunc<AppPage, FSharpOption<AppPage>> Item2
            {
                [DebuggerNonUserCode] get => this.item2;
            }
        }

        /// <summary>
        /// Case 8 subclass, built only by NewUpdate.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.UpdateDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Update : 
    NavigationMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppPage item;

            [DebuggerNonUserCode]
            internal Update(AppPage item)
              : base(8)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 8, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 9 subclass, built only by NewReplace.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.ReplaceDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Replace : 
    NavigationMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppPage item;

            [DebuggerNonUserCode]
            internal Replace(AppPage item)
              : base(9)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 9, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 12 subclass, built only by NewPushAndClear.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.PushAndClearDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PushAndClear : 
    NavigationMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppPage item;

            [DebuggerNonUserCode]
            internal PushAndClear(AppPage item)
              : base(12)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 12, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 13 subclass, built only by NewPushAndBackToRoot.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.PushAndBackToRootDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PushAndBackToRoot : 
    NavigationMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AppPage item;

            [DebuggerNonUserCode]
            internal PushAndBackToRoot(AppPage item)
              : base(13)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 13, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 14 subclass. Its Item is typed HoverPage, so code that handles the page cases
        /// cannot treat it as an AppPage case.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.ShowHoverPageDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ShowHoverPage : 
    NavigationMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HoverPage item;

            [DebuggerNonUserCode]
            internal ShowHoverPage(HoverPage item)
              : base(14)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 14, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
            [DebuggerNonUserCode]
            public HoverPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 16 subclass, holding a StickersPanelPage.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.OpenStickersBottomPanelDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenStickersBottomPanel : 
    NavigationMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly StickersPanelPage item;

            [DebuggerNonUserCode]
            internal OpenStickersBottomPanel(
              StickersPanelPage item)
              : base(16)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 16, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
            [DebuggerNonUserCode]
            public StickersPanelPage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Case 18 subclass, holding the nested sticker-panel navigation message.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerTypeProxy(typeof(NavigationMessage.StickersPanelNavigationDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class StickersPanelNavigation : 
    NavigationMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly StickersPanelPageNavigationMessage item;

            [DebuggerNonUserCode]
            internal StickersPanelNavigation(
              StickersPanelPageNavigationMessage item)
              : base(18)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapped as case 18, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
            [DebuggerNonUserCode]
            public StickersPanelPageNavigationMessage Item
            {
                [DebuggerNonUserCode] get => this.item;
            }
        }

        /// <summary>
        /// Stands in for a PopWith when a debugger expands one, showing Item while _obj stays
        /// hidden. It reads the internal field directly and adds no logic.
        /// </summary>
        [CompilerGenerated]
        internal class PopWithDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.PopWith _obj;

            /// <summary>
            /// Stores the reference it is given, with no copy, so the view always reflects the live
            /// message.
            /// </summary>
            [DebuggerNonUserCode]
            public PopWithDebugView(NavigationMessage.PopWith obj) => this._obj = obj;

            /// <summary>
            /// Repeats the case 2, field 0 mapping of PopWith.Item, so the proxy and the real
            /// property describe the same slot.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public FSharpFunc<Unit, Unit> Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for PopOr; it exposes the page as Item.
        /// </summary>
        [CompilerGenerated]
        internal class PopOrDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.PopOr _obj;

            /// <summary>
            /// Keeps a reference to the inspected message; it does not copy it.
            /// </summary>
            [DebuggerNonUserCode]
            public PopOrDebugView(NavigationMessage.PopOr obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for Push; it exposes the page as Item.
        /// </summary>
        [CompilerGenerated]
        internal class PushDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.Push _obj;

            [DebuggerNonUserCode]
            public PushDebugView(NavigationMessage.Push obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for PushAndReset; it exposes the page as Item.
        /// </summary>
        [CompilerGenerated]
        internal class PushAndResetDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.PushAndReset _obj;

            [DebuggerNonUserCode]
            public PushAndResetDebugView(NavigationMessage.PushAndReset obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for PushOrUpdate, the only proxy with two properties, matching the two
        /// fields of case 7.
        /// </summary>
        [CompilerGenerated]
        internal class PushOrUpdateDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.PushOrUpdate _obj;

            [DebuggerNonUserCode]
            public PushOrUpdateDebugView(NavigationMessage.PushOrUpdate obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public AppPage Item1
            {
                // Reads item1 straight from the wrapped message.
                [DebuggerNonUserCode] get => this._obj.item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
            [DebuggerNonUserCode]
            public FSharpFunc<AppPage, FSharpOption<AppPage>> Item2
            {
                // Reads the stored function; showing it in the debugger does not invoke it.
                [DebuggerNonUserCode] get => this._obj.item2;
            }
        }

        /// <summary>
        /// Debugger proxy for Update; it exposes the page as Item.
        /// </summary>
        [CompilerGenerated]
        internal class UpdateDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.Update _obj;

            [DebuggerNonUserCode]
            public UpdateDebugView(NavigationMessage.Update obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for Replace; it exposes the page as Item.
        /// </summary>
        [CompilerGenerated]
        internal class ReplaceDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.Replace _obj;

            [DebuggerNonUserCode]
            public ReplaceDebugView(NavigationMessage.Replace obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for PushAndClear; it exposes the page as Item.
        /// </summary>
        [CompilerGenerated]
        internal class PushAndClearDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.PushAndClear _obj;

            [DebuggerNonUserCode]
            public PushAndClearDebugView(NavigationMessage.PushAndClear obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for PushAndBackToRoot; it exposes the page as Item.
        /// </summary>
        [CompilerGenerated]
        internal class PushAndBackToRootDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.PushAndBackToRoot _obj;

            [DebuggerNonUserCode]
            public PushAndBackToRootDebugView(NavigationMessage.PushAndBackToRoot obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
            [DebuggerNonUserCode]
            public AppPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for ShowHoverPage; it exposes the HoverPage as Item.
        /// </summary>
        [CompilerGenerated]
        internal class ShowHoverPageDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.ShowHoverPage _obj;

            [DebuggerNonUserCode]
            public ShowHoverPageDebugView(NavigationMessage.ShowHoverPage obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
            [DebuggerNonUserCode]
            public HoverPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for OpenStickersBottomPanel; it exposes the StickersPanelPage as Item.
        /// </summary>
        [CompilerGenerated]
        internal class OpenStickersBottomPanelDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.OpenStickersBottomPanel _obj;

            [DebuggerNonUserCode]
            public OpenStickersBottomPanelDebugView(NavigationMessage.OpenStickersBottomPanel obj) => this._obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
            [DebuggerNonUserCode]
            public StickersPanelPage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }

        /// <summary>
        /// Debugger proxy for StickersPanelNavigation. Expanding Item shows the nested message,
        /// which has its own display.
        /// </summary>
        [CompilerGenerated]
        internal class StickersPanelNavigationDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NavigationMessage.StickersPanelNavigation _obj;

            [DebuggerNonUserCode]
            public StickersPanelNavigationDebugView(NavigationMessage.StickersPanelNavigation obj) => this._obj = obj;

            /// <summary>
            /// Repeats the case 18, field 0 mapping of StickersPanelNavigation.Item.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
            [DebuggerNonUserCode]
            public StickersPanelPageNavigationMessage Item
            {
                [DebuggerNonUserCode] get => this._obj.item;
            }
        }
    }
}
