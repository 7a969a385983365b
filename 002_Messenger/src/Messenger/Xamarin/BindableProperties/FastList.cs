/*
 * Declares the bindable properties of a FastListView, each created once in the static constructor
 * with one-way binding and a default. Only Items has a change callback, which passes the old and
 * new arrays to the view's Interface.
 */
namespace Messenger.Xamarin.BindableProperties
{
    using System.Diagnostics;
    using Fabulous;
    using global::Xamarin.Forms;
    using Messenger.Xamarin.FastList;
    using Microsoft.FSharp.Core;

    internal static class FastList
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty Items;

        /// <summary>
        /// Shared zero-length array, usable wherever an empty item list is needed without
        /// allocating a new one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ViewElement[] EmptyItems = new ViewElement[0];

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty ReverseLayoutProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty FixedItemHeight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty Padding;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty ScrollStateToRestoreProperty;

        static FastList()
        {
            // The callback casts the bindable object to FastListView, and if its Interface is null
            // the change is not forwarded.
            Items = BindableProperty.Create("Items", typeof(ViewElement[]), typeof(FastListView), FastListModule.DefaultItems, BindingMode.OneWay,
                propertyChanged: (b, o, n) => ((FastListView)b).Interface?.OnItemsChanged((ViewElement[])o, (ViewElement[])n));
            ReverseLayoutProperty = BindableProperty.Create("ReverseLayout", typeof(bool), typeof(FastListView), false, BindingMode.OneWay);
            // With ValueNone as the default, no fixed height is set until one is bound.
            FixedItemHeight = BindableProperty.Create("FixedItemHeight", typeof(FSharpValueOption<double>), typeof(FastListView), FSharpValueOption<double>.ValueNone, BindingMode.OneWay);
            Padding = BindableProperty.Create("Padding", typeof(global::Xamarin.Forms.Thickness), typeof(FastListView), new global::Xamarin.Forms.Thickness(0), BindingMode.OneWay);
            // A null default is the F# None for this option type, so by default there is no scroll
            // state to restore.
            ScrollStateToRestoreProperty = BindableProperty.Create("ScrollStateToRestore", typeof(FSharpOption<FastListScrollState>), typeof(FastListView), null, BindingMode.OneWay);
        }
    }
}
