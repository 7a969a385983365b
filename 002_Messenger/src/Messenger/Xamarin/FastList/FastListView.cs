using System;
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.FastList
{
    /// <summary>
    /// Where a list is scrolled to: the item index, the offset from it (device-independent
    /// units) and which edge of the item the offset counts from.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class FastListScrollState : IEquatable<FastListScrollState>
    {
        public FastListScrollState(int index, double offset, ScrollToPosition scrollPosition)
        {
            Index = index;
            Offset = offset;
            ScrollPosition = scrollPosition;
        }

        public int Index { get; }
        public double Offset { get; }
        public ScrollToPosition ScrollPosition { get; }

        public bool Equals(FastListScrollState other) =>
            other != null && other.Index == Index && other.Offset.Equals(Offset) && other.ScrollPosition == ScrollPosition;
        public override bool Equals(object obj) => Equals(obj as FastListScrollState);
        public override int GetHashCode() => HashCode.Combine(Index, Offset, ScrollPosition);
        public override string ToString() => $"{{ Index = {Index}; Offset = {Offset}; ScrollPosition = {ScrollPosition} }}";
    }

    /// <summary>
    /// A scroll of the list: the distance moved, the remaining scroll range and the visible items.
    /// </summary>
    public sealed class FastListScrolledEventArgs : EventArgs
    {
        public FastListScrolledEventArgs(double dx, double dy, double xOffset, double yOffset, int firstVisibleIndex, int centerIndex, int lastVisibleIndex)
        {
            Dx = dx;
            Dy = dy;
            XOffset = xOffset;
            YOffset = yOffset;
            FirstVisibleIndex = firstVisibleIndex;
            CenterIndex = centerIndex;
            LastVisibleIndex = lastVisibleIndex;
        }

        public double Dx { get; }
        public double Dy { get; }
        public double XOffset { get; }
        public double YOffset { get; }
        public int FirstVisibleIndex { get; }
        public int CenterIndex { get; }
        public int LastVisibleIndex { get; }
    }

    /// <summary>
    /// What the platform list does for the shared control.
    /// </summary>
    public interface FastListInterface
    {
        void OnItemsChanged(ViewElement[] oldItems, ViewElement[] newItems);
        void ScrollTo(int index, double additionalOffset, ScrollToPosition position, bool animate, double diuPerSeconds);
        void DelayScrollTo(int index, double additionalOffset, ScrollToPosition position, bool animate, double diuPerSeconds);
        FastListScrollState CurrentScrollState { get; }
    }

    /// <summary>
    /// The bindable properties of the list; they live in
    /// Messenger.Xamarin.BindableProperties.FastList.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FastListModule
    {
        public static ViewElement[] DefaultItems => Messenger.Xamarin.BindableProperties.FastList.EmptyItems;
        public static BindableProperty ItemsProperty => Messenger.Xamarin.BindableProperties.FastList.Items;
        public static BindableProperty ReverseLayoutProperty => Messenger.Xamarin.BindableProperties.FastList.ReverseLayoutProperty;
        public static BindableProperty FixedItemHeightProperty => Messenger.Xamarin.BindableProperties.FastList.FixedItemHeight;
        public static BindableProperty PaddingProperty => Messenger.Xamarin.BindableProperties.FastList.Padding;
        public static BindableProperty ScrollStateToRestoreProperty => Messenger.Xamarin.BindableProperties.FastList.ScrollStateToRestoreProperty;
    }

    /// <summary>
    /// A long list whose items are view elements, created by the platform list only when they come
    /// into view.
    /// </summary>
    public class FastListView : View
    {
        public event EventHandler<FastListScrolledEventArgs> Scrolled;

        /// <summary>Set by the platform renderer once it is attached.</summary>
        public FastListInterface Interface { get; set; }

        public ViewElement[] Items
        {
            get => (ViewElement[])GetValue(FastListModule.ItemsProperty);
            set => SetValue(FastListModule.ItemsProperty, value);
        }

        public bool ReverseLayout
        {
            get => (bool)GetValue(FastListModule.ReverseLayoutProperty);
            set => SetValue(FastListModule.ReverseLayoutProperty, value);
        }

        public FSharpValueOption<double> FixedItemHeight
        {
            get => (FSharpValueOption<double>)GetValue(FastListModule.FixedItemHeightProperty);
            set => SetValue(FastListModule.FixedItemHeightProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(FastListModule.PaddingProperty);
            set => SetValue(FastListModule.PaddingProperty, value);
        }

        public FSharpOption<FastListScrollState> ScrollStateToRestore
        {
            get => (FSharpOption<FastListScrollState>)GetValue(FastListModule.ScrollStateToRestoreProperty);
            set => SetValue(FastListModule.ScrollStateToRestoreProperty, value);
        }

        public void PublishScrolled(FastListScrolledEventArgs args) => Scrolled?.Invoke(this, args);
    }
}
