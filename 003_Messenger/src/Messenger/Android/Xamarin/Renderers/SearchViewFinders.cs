/*
 * Builds F# function objects that find a child view by system resource name, each delegating to
 * the renderer's findViewBySystemResourceName on a captured container. Five factory methods each
 * wrap a container in one of five resource lookup classes. Five binder classes take a SearchView,
 * call one factory with it, and wrap the resulting lookup in a wrapper that forwards the name
 * unchanged. Every chain ends in the same delegated call, so the five behave alike. The binders
 * have no constructor and their renderer field must be assigned before Invoke.
 */
using Android.Views;
using Android.Widget;

using Microsoft.FSharp.Core;

namespace Messenger.Android.Xamarin.Renderers
{
    internal static partial class SearchViewFinders
    {
        /// <summary>
        /// Returns a FirstSystemResourceLookup; FirstSearchViewBinder calls this factory.
        /// </summary>
        internal static FSharpFunc<string, View> MakeFirstLookup(ExtendedSearchBarRenderer @this, View container) =>
            new FirstSystemResourceLookup(@this, container);

        /// <summary>
        /// Returns a FifthSystemResourceLookup; FifthSearchViewBinder calls this factory.
        /// </summary>
        internal static FSharpFunc<string, View> MakeSecondLookup(ExtendedSearchBarRenderer @this, View container) =>
            new FifthSystemResourceLookup(@this, container);

        /// <summary>
        /// Returns a FourthSystemResourceLookup; FourthSearchViewBinder calls this factory.
        /// </summary>
        internal static FSharpFunc<string, View> MakeThirdLookup(ExtendedSearchBarRenderer @this, View container) =>
            new FourthSystemResourceLookup(@this, container);

        /// <summary>
        /// Returns a ThirdSystemResourceLookup; ThirdSearchViewBinder calls this factory.
        /// </summary>
        internal static FSharpFunc<string, View> MakeFourthLookup(ExtendedSearchBarRenderer @this, View container) =>
            new ThirdSystemResourceLookup(@this, container);

        /// <summary>
        /// Returns a SecondSystemResourceLookup; SecondSearchViewBinder calls this factory.
        /// </summary>
        internal static FSharpFunc<string, View> MakeFifthLookup(ExtendedSearchBarRenderer @this, View container) =>
            new SecondSystemResourceLookup(@this, container);

        /// <summary>
        /// Forwards each resource name to the lookup it wraps and returns that lookup's result as
        /// is, including null.
        /// </summary>
        internal sealed class FirstLookupWrapper : FSharpFunc<string, View>
        {
            public FSharpFunc<string, View> InnerLookup;

            internal FirstLookupWrapper(FSharpFunc<string, View> innerLookup)
            {
                InnerLookup = innerLookup;
            }

            public override View Invoke(string resName) =>
                InnerLookup.Invoke(resName);
        }

        /// <summary>
        /// Maps a SearchView to a lookup that searches inside it, ending at
        /// FirstSystemResourceLookup.
        /// </summary>
        internal sealed class FirstSearchViewBinder : FSharpFunc<SearchView, FSharpFunc<string, View>>
        {
            /// <summary>
            /// Left null by the implicit constructor; Invoke dereferences it indirectly, so set it
            /// first.
            /// </summary>
            public ExtendedSearchBarRenderer @this;

            public override FSharpFunc<string, View> Invoke(SearchView searchView) =>
                new FirstLookupWrapper(MakeFirstLookup(@this, searchView));
        }

        internal sealed partial class FirstSystemResourceLookup : FSharpFunc<string, View>
        {
            /// <summary>
            /// Renderer whose findViewBySystemResourceName performs the search.
            /// </summary>
            public ExtendedSearchBarRenderer @this;
            /// <summary>
            /// View searched by every call to this lookup.
            /// </summary>
            public View container;

            internal FirstSystemResourceLookup(ExtendedSearchBarRenderer @this, View container)
            {
                this.@this = @this;
                this.container = container;
            }

            /// <summary>
            /// Each call searches the same container, so one lookup serves repeated queries for
            /// different names.
            /// </summary>
            public override View Invoke(string resName) =>
                @this.findViewBySystemResourceName(container, resName);
        }

        /// <summary>
        /// Pass-through wrapper used by SecondSearchViewBinder; adds no behaviour of its own.
        /// </summary>
        internal sealed class SecondLookupWrapper : FSharpFunc<string, View>
        {
            public FSharpFunc<string, View> InnerLookup;

            internal SecondLookupWrapper(FSharpFunc<string, View> innerLookup)
            {
                InnerLookup = innerLookup;
            }

            public override View Invoke(string resName) =>
                InnerLookup.Invoke(resName);
        }

        /// <summary>
        /// Maps a SearchView to a lookup ending at SecondSystemResourceLookup via MakeFifthLookup.
        /// </summary>
        internal sealed class SecondSearchViewBinder : FSharpFunc<SearchView, FSharpFunc<string, View>>
        {
            /// <summary>
            /// Must be assigned before Invoke, as no constructor sets it.
            /// </summary>
            public ExtendedSearchBarRenderer @this;

            public override FSharpFunc<string, View> Invoke(SearchView searchView) =>
                new SecondLookupWrapper(MakeFifthLookup(@this, searchView));
        }

        /// <summary>
        /// Pass-through wrapper used by ThirdSearchViewBinder.
        /// </summary>
        internal sealed class ThirdLookupWrapper : FSharpFunc<string, View>
        {
            public FSharpFunc<string, View> InnerLookup;

            internal ThirdLookupWrapper(FSharpFunc<string, View> innerLookup)
            {
                InnerLookup = innerLookup;
            }

            public override View Invoke(string resName) =>
                InnerLookup.Invoke(resName);
        }

        /// <summary>
        /// Maps a SearchView to a lookup ending at ThirdSystemResourceLookup via MakeFourthLookup.
        /// </summary>
        internal sealed class ThirdSearchViewBinder : FSharpFunc<SearchView, FSharpFunc<string, View>>
        {
            public ExtendedSearchBarRenderer @this;

            public override FSharpFunc<string, View> Invoke(SearchView searchView) =>
                new ThirdLookupWrapper(MakeFourthLookup(@this, searchView));
        }

        /// <summary>
        /// Pass-through wrapper used by FourthSearchViewBinder.
        /// </summary>
        internal sealed class FourthLookupWrapper : FSharpFunc<string, View>
        {
            public FSharpFunc<string, View> InnerLookup;

            internal FourthLookupWrapper(FSharpFunc<string, View> innerLookup)
            {
                InnerLookup = innerLookup;
            }

            public override View Invoke(string resName) =>
                InnerLookup.Invoke(resName);
        }

        /// <summary>
        /// Maps a SearchView to a lookup ending at FourthSystemResourceLookup via MakeThirdLookup.
        /// </summary>
        internal sealed class FourthSearchViewBinder : FSharpFunc<SearchView, FSharpFunc<string, View>>
        {
            public ExtendedSearchBarRenderer @this;

            public override FSharpFunc<string, View> Invoke(SearchView searchView) =>
                new FourthLookupWrapper(MakeThirdLookup(@this, searchView));
        }

        /// <summary>
        /// Pass-through wrapper used by FifthSearchViewBinder.
        /// </summary>
        internal sealed class FifthLookupWrapper : FSharpFunc<string, View>
        {
            public FSharpFunc<string, View> InnerLookup;

            internal FifthLookupWrapper(FSharpFunc<string, View> innerLookup)
            {
                InnerLookup = innerLookup;
            }

            public override View Invoke(string resName) =>
                InnerLookup.Invoke(resName);
        }

        /// <summary>
        /// Maps a SearchView to a lookup ending at FifthSystemResourceLookup via MakeSecondLookup.
        /// </summary>
        internal sealed class FifthSearchViewBinder : FSharpFunc<SearchView, FSharpFunc<string, View>>
        {
            public ExtendedSearchBarRenderer @this;

            public override FSharpFunc<string, View> Invoke(SearchView searchView) =>
                new FifthLookupWrapper(MakeSecondLookup(@this, searchView));
        }

        internal sealed partial class SecondSystemResourceLookup : FSharpFunc<string, View>
        {
            public ExtendedSearchBarRenderer @this;
            public View container;

            internal SecondSystemResourceLookup(ExtendedSearchBarRenderer @this, View container)
            {
                this.@this = @this;
                this.container = container;
            }

            public override View Invoke(string resName) =>
                @this.findViewBySystemResourceName(container, resName);
        }

        internal sealed partial class ThirdSystemResourceLookup : FSharpFunc<string, View>
        {
            public ExtendedSearchBarRenderer @this;
            public View container;

            internal ThirdSystemResourceLookup(ExtendedSearchBarRenderer @this, View container)
            {
                this.@this = @this;
                this.container = container;
            }

            public override View Invoke(string resName) =>
                @this.findViewBySystemResourceName(container, resName);
        }

        internal sealed partial class FourthSystemResourceLookup : FSharpFunc<string, View>
        {
            public ExtendedSearchBarRenderer @this;
            public View container;

            internal FourthSystemResourceLookup(ExtendedSearchBarRenderer @this, View container)
            {
                this.@this = @this;
                this.container = container;
            }

            public override View Invoke(string resName) =>
                @this.findViewBySystemResourceName(container, resName);
        }

        internal sealed partial class FifthSystemResourceLookup : FSharpFunc<string, View>
        {
            public ExtendedSearchBarRenderer @this;
            public View container;

            internal FifthSystemResourceLookup(ExtendedSearchBarRenderer @this, View container)
            {
                this.@this = @this;
                this.container = container;
            }

            public override View Invoke(string resName) =>
                @this.findViewBySystemResourceName(container, resName);
        }
    }
}
