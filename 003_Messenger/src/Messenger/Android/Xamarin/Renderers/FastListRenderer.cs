/*
 * Hosts a Xamarin.Forms list element in an Android RecyclerView. It pushes item arrays to the
 * adapter through DiffUtil, and it records and restores the scroll position. OnElementChanged
 * attaches the recycler once and calls setup. setup builds the adapter, registers the renderer as
 * the element's interface, pushes the current items, adds the scroll listener, applies reverse
 * layout and padding, and subscribes to the parent page. ScrollTo sends a scroll straight to the
 * recycler. DelayScrollTo and the element's ScrollStateToRestore park a target in
 * pendingScrollState, which tryRestoreScroll applies each time items change. Subscriptions
 * gathered in subs are released in Dispose.
 */
namespace Messenger.Android.Xamarin.Renderers
{
    using System;
    using System.Collections.Generic;
    using Messenger.Xamarin.FastList;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Platform.Android;
    using Log = global::Log;
    using View = Fabulous.ViewElement;

    [Serializable]
    public partial class FastListRenderer : ViewRenderer<FastListView, AndroidX.RecyclerView.Widget.RecyclerView>, FastListInterface
    {
        internal global::Android.Content.Context ctx;
        /// <summary>
        /// Reference cell that holds the renderer; setup, init, itemsChanged and setPadding reach
        /// the element and context through it.
        /// </summary>
        internal FSharpRef<FastListRenderer> @this;
        internal AndroidX.RecyclerView.Widget.RecyclerView recycler;
        /// <summary>
        /// Scroll target waiting to be applied. It is filled from the element's
        /// ScrollStateToRestore or by DelayScrollTo, and read by tryRestoreScroll.
        /// </summary>
        internal FSharpRef<FSharpOption<FastListScrollState>> pendingScrollState;
        /// <summary>
        /// Shared with the RecyclerViewScrollListener added in setup; OnElementPropertyChanged
        /// flips it.
        /// </summary>
        internal FSharpRef<bool> scrollEnabled;
        /// <summary>
        /// Subscriptions made in setup; Dispose disposes them and empties the list.
        /// </summary>
        internal List<IDisposable> subs;

        /// <summary>Gets the pending scroll state to restore (if any).</summary>
        public FSharpRef<FSharpOption<FastListScrollState>> PendingScrollState => pendingScrollState;

        /// <inheritdoc/>
        public void Attached()
        {
        }

        /// <inheritdoc/>
        public void RestoreScrollState(FastListScrollState state)
        {
            // The cast requires the manager installed by init to be a LinearLayoutManager.
            var layoutManager = (AndroidX.RecyclerView.Widget.LinearLayoutManager) recycler.GetLayoutManager();

            var (index, additionalOffset, position) = Helpers.readSharedScrollState(state);

            var logSource = Log.kprintf(
                "Messenger/Android/FastListRenderer",
                new PrintfFormat<FSharpFunc<int, FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>>>, Unit, string, Unit, Tuple<int, double, ScrollToPosition>>(
                    "Restoring scroll (source) to index = %i, offset = %f and pos = %A"),
                Log.LogType.Trace);
            FSharpFunc<int, double>.InvokeFast(logSource, index, additionalOffset, position);

            var adapter = (Adapter) recycler.GetAdapter();

            // Turns the target into a pixel offset for the anchor item, with additionalOffset
            // truncated to int. For an item measured at 200 px and an offset of 10.7: Center gives
            // 100 + 10 = 110, End gives 10, and any other position gives 210.
            var verticalOffset = position switch
            {
                ScrollToPosition.Center => FastListHelpers.MeasureItemHeight(this, index, adapter.items, null) / 2 + (int) additionalOffset,
                ScrollToPosition.End => (int) additionalOffset,
                _ => FastListHelpers.MeasureItemHeight(this, index, adapter.items, null) + (int) additionalOffset
            };

            var logTarget = Log.kprintf(
                "Messenger/Android/FastListRenderer",
                new PrintfFormat<FSharpFunc<int, FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>>>, Unit, string, Unit, Tuple<int, int, ScrollToPosition>>(
                    "Restoring scroll to index = %i, offset = %i and pos = %A"),
                Log.LogType.Trace);
            FSharpFunc<int, int>.InvokeFast(logTarget, index, verticalOffset, position);

            // Builds a LinearLayoutManager.SavedState by hand. It writes the anchor position, the
            // anchor offset and the from-end flag as three ints in the order the SavedState
            // creator reads them. Here the flag is taken from ReverseLayout.
            var parcel = global::Android.OS.Parcel.Obtain();
            parcel.WriteInt(index);
            parcel.WriteInt(verticalOffset);
            parcel.WriteInt(layoutManager.ReverseLayout ? 1 : 0);
            // Rewinds the parcel so that CreateFromParcel reads from the first int written.
            parcel.SetDataPosition(0);

            var savedState = (AndroidX.RecyclerView.Widget.LinearLayoutManager.SavedState) AndroidX.RecyclerView.Widget.LinearLayoutManager.SavedState.Creator.CreateFromParcel(parcel);
            // The restored state is held by the layout manager and places the anchor item on its
            // next layout pass.
            layoutManager.OnRestoreInstanceState(savedState);

            // Runs DelayedScrollHandler on the Forms timer after 50 ms; the bool the handler
            // returns decides whether the timer fires again.
            Device.StartTimer(TimeSpan.FromSeconds(0.05), new FastListHelpers.DelayedScrollHandler(this).Invoke);
        }

        /// <summary>Sets the native control for this element.</summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(global::Xamarin.Forms.Platform.Android.ElementChangedEventArgs<FastListView> e)
        {
            base.OnElementChanged(e);

            // After a native control exists, later element changes return here, so setup runs once
            // per renderer.
            if (Control != null)
            {
                return;
            }

            SetNativeControl(recycler);

            // Read before setup, so that the itemsChanged call inside setup can apply the initial
            // restore through tryRestoreScroll.
            pendingScrollState.contents = Element.ScrollStateToRestore;

            this.setup();
        }

        /// <inheritdoc/>
        protected override void OnElementPropertyChanged(object s, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(s, e);

            if (string.Equals(e.PropertyName, "Renderer"))
            {
                // A change to the Renderer property turns scrolling off for the shared listener,
                // and a change to Items turns it back on.
                scrollEnabled.contents = false;
            }
            else if (string.Equals(e.PropertyName, FastListModule.ItemsProperty.PropertyName))
            {
                scrollEnabled.contents = true;
            }
            else if (string.Equals(e.PropertyName, FastListModule.PaddingProperty.PropertyName))
            {
                this.setPadding<Unit>(null);
            }
            else if (string.Equals(e.PropertyName, FastListModule.ScrollStateToRestoreProperty.PropertyName))
            {
                pendingScrollState.contents = Element.ScrollStateToRestore;
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool d)
        {
            try
            {
                // An exception from one subscription ends the loop early. The finally block still
                // empties the list, so Dispose never retries the remaining entries.
                foreach (var sub in this.subs)
                {
                    sub.Dispose();
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                this.subs.Clear();
            }

            if (d)
            {
                // Scroll listeners are removed only on a managed dispose (d true).
                recycler.ClearOnScrollListeners();
            }

            base.Dispose(d);
        }

        /// <inheritdoc/>
        void FastListInterface.OnItemsChanged(View[] oldItems, View[] newItems)
        {
            itemsChanged(oldItems, newItems);
        }

        /// <inheritdoc/>
        void FastListInterface.ScrollTo(int index, double additionalOffset, ScrollToPosition position, bool animate, double diuPerSeconds)
        {
            try
            {
                // Stops any running fling first so that the new scroll target is not carried on by
                // earlier momentum. Exceptions from the scroll are swallowed.
                recycler.StopScroll();
                Helpers.scrollTo(recycler, index, additionalOffset, position, animate, diuPerSeconds, new FastListHelpers.ScrollTimerStarter(this));
            }
            catch (Exception e)
            {
            }
        }

        /// <inheritdoc/>
        void FastListInterface.DelayScrollTo(int index, double additionalOffset, ScrollToPosition position, bool animate, double diuPerSeconds)
        {
            // Only records the target. It takes effect at the next tryRestoreScroll, which runs
            // whenever items change.
            PendingScrollState.contents = FSharpOption<FastListScrollState>.Some(new FastListScrollState(index, additionalOffset, position));
        }

        /// <inheritdoc/>
        FastListScrollState FastListInterface.CurrentScrollState
        {
            get
            {
                var rv = recycler;
                var fl = this.Element;

                // Both start as ValueNone, so the DefaultWith calls below always compute the
                // values through the helper functions.
                var verticalOffset = FSharpValueOption<int>.ValueNone;
                var lastVisibleIndex = FSharpValueOption<int>.ValueNone;

                try
                {
                    var logGetting = Log.kprintf(
                        "Messenger/Android/FastListRenderer",
                        new PrintfFormat<FSharpFunc<FSharpValueOption<int>, FSharpFunc<FSharpValueOption<int>, Unit>>, Unit, string, Unit, Tuple<FSharpValueOption<int>, FSharpValueOption<int>>>(
                            "Getting scroll state... (verticalOffset = %A, lastVisibleIndex = %A)"),
                        Log.LogType.Verbose);
                    FSharpFunc<FSharpValueOption<int>, FSharpValueOption<int>>.InvokeFast(logGetting, verticalOffset, lastVisibleIndex);

                    var verticalOffsetV = ValueOption.DefaultWith<int>(new FastListHelpers.VerticalScrollRemainder(rv), verticalOffset);
                    var offsetIdx = ValueOption.DefaultWith<int>(new FastListHelpers.VisibleIndicesLogger(rv, fl), lastVisibleIndex);

                    var layoutManager = (AndroidX.RecyclerView.Widget.LinearLayoutManager) rv.GetLayoutManager();
                    // FindViewByPosition returns null when that item is not laid out. Reading r
                    // then throws, and the catch returns index 0 with offset 0.
                    var r = layoutManager.FindViewByPosition(offsetIdx);

                    var decoratedPos = fl.ReverseLayout
                        ? verticalOffsetV - (r.Bottom - rv.Bottom) + rv.PaddingBottom
                        : verticalOffsetV - (r.Top - rv.Top) + rv.PaddingTop;

                    // verticalOffsetV cancels out. In a normal layout the offset is r.Top - rv.Top
                    // - PaddingTop, and in a reversed one it is rv.Bottom - r.Bottom +
                    // PaddingBottom. Example: r.Top 150, rv.Top 0 and top padding 20 give 130 px.
                    var offset = (decoratedPos - verticalOffsetV) * (fl.ReverseLayout ? 1.0 : -1.0);

                    var logIntermediate = Log.kprintf(
                        "Messenger/Android/FastListRenderer",
                        new PrintfFormat<FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>>>, Unit, string, Unit, Tuple<int, int, int, int, int, int>>(
                            "Intermediate scroll state data: verticalOffset = %i, decoratedPos = %i, v.Bottom = %i, v.Top = %i, r.Bottom = %i, r.Top = %i"),
                        Log.LogType.Verbose);
                    FSharpFunc<int, int>.InvokeFast(logIntermediate, verticalOffsetV, decoratedPos, r.Bottom, r.Top, rv.Bottom).Invoke(rv.Top);

                    var logGot = Log.kprintf(
                        "Messenger/Android/FastListRenderer",
                        new PrintfFormat<FSharpFunc<int, FSharpFunc<double, Unit>>, Unit, string, Unit, Tuple<int, double>>(
                            "Got scroll state! (offsetIdx = %i, offset = %f)"),
                        Log.LogType.Verbose);
                    FSharpFunc<int, double>.InvokeFast(logGot, offsetIdx, offset);

                    // The offset is divided by density to turn pixels into device-independent
                    // units, so 130 px at density 2 becomes 65. The state is marked End to match
                    // how RestoreScrollState reads it.
                    return new FastListScrollState(offsetIdx, offset / Helpers.density.Value, ScrollToPosition.End);
                }
                catch (Exception e)
                {
                    return new FastListScrollState(0, 0.0 / Helpers.density.Value, ScrollToPosition.End);
                }
            }
        }

        internal void tryRestoreScroll()
        {
            try
            {
                // ScrollStateRestorer runs only when the pending state is Some; any failure is
                // logged at Error level.
                OptionModule.Iterate(new FastListHelpers.ScrollStateRestorer(this), this.pendingScrollState.contents);
            }
            catch (Exception e)
            {
                Log.kprintf(
                    "Messenger/Android/FastListRenderer",
                    new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Can't restore scroll: %A"),
                    Log.LogType.Error).Invoke(e);
            }
        }

        internal void itemsChanged(View[] prevCol, View[] newCol)
        {
            var adapter = (Adapter) this.recycler.GetAdapter();
            // The diff runs on the old and new arrays with move detection on. The adapter's items
            // are swapped before the updates are dispatched.
            var result = AndroidX.RecyclerView.Widget.DiffUtil.CalculateDiff(new DiffCallback(prevCol, newCol), true);
            adapter.items = newCol;

            /* NOTE:
               Read this: https://stackoverflow.com/questions/31759171/recyclerview-and-java-lang-indexoutofboundsexception-inconsistency-detected */
            this.tryRestoreScroll();

            /* NOTE:
                Read this: https://github.com/airbnb/epoxy/wiki#diffutils
                DiffUtils breaks animations when Saving state and then restoring it after adapter.notify(). */
            FSharpFunc<Unit, Unit> fnRestoreState;
            // For a non-reversed layout, the layout manager state is saved before the dispatch and
            // restored after it. A reversed layout uses a no-op instead.
            if (!this.@this.contents.Element.ReverseLayout)
            {
                var lm = this.recycler.GetLayoutManager();
                var state = lm.OnSaveInstanceState();
                fnRestoreState = new FastListHelpers.LayoutStateRestorer(lm, state);
            }
            else
            {
                fnRestoreState = new FastListHelpers.NoOpUnitFunc();
            }

            result.DispatchUpdatesTo(adapter);

            // Null stands for F#'s unit argument.
            fnRestoreState.Invoke(null);
        }

        internal void init()
        {
            // -1 is MATCH_PARENT, so the recycler fills its parent in both directions.
            recycler.LayoutParameters = new global::Android.Views.ViewGroup.LayoutParams(-1, -1);
            recycler.Visibility = global::Android.Views.ViewStates.Visible;

            var layoutManager = new FastListLayoutManager(this.@this.contents.Context);
            recycler.SetLayoutManager(layoutManager);

            // Without an item animator, the diff updates apply without change animations.
            recycler.SetItemAnimator(null);
        }

        /// <summary>
        /// The argument is ignored; padding is always read from the element. Values are converted
        /// from device-independent units to pixels and truncated, so 8 at density 2.625 gives 21
        /// px.
        /// </summary>
        internal void setPadding<a>(a padding)
        {
            var p = @this.contents.Element.Padding;
            // With clipping off, items can scroll into the padded area instead of being cut at its
            // edge.
            recycler.SetClipToPadding(false);

            recycler.SetPadding(
                (int) (Helpers.density.Value * p.Left),
                (int) (Helpers.density.Value * p.Top),
                (int) (Helpers.density.Value * p.Right),
                (int) (Helpers.density.Value * p.Bottom));
        }

        internal void setup()
        {
            var adapter = new Adapter(this.@this.contents.Element, this.recycler);
            // RecyclerView accepts HasStableIds only before the adapter has observers, so it is
            // set before SetAdapter.
            adapter.HasStableIds = true;
            recycler.SetAdapter(adapter);

            // The interface is assigned before the first item push, so calls made through
            // Element.Interface reach this renderer.
            this.@this.contents.Element.Interface = this.@this.contents;
            // Items set before the renderer existed reach the adapter now.
            itemsChanged(global::Messenger.Xamarin.FastList.FastListModule.DefaultItems, this.@this.contents.Element.Items);

            recycler.AddOnScrollListener(new RecyclerViewScrollListener(this.@this.contents, scrollEnabled));

            var layoutManager = (AndroidX.RecyclerView.Widget.LinearLayoutManager) recycler.GetLayoutManager();
            // Reverse layout is copied from the element only here, after the adapter has its
            // items.
            layoutManager.ReverseLayout = (@this.contents.Element).ReverseLayout;
            setPadding<Unit>(null);

            var page = FastListHelpers.FindParentPage((@this.contents.Element).Parent);
            // The appearing subscription is made only when a parent page is found. Its handle goes
            // into subs so that Dispose can release it.
            if (page != null)
            {
                var p = page.Value;
                this.subs.Add(CommonExtensions.SubscribeToObservable<EventArgs>(
                    RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(
                        new FastListHelpers.PageAppearingSubscriber(p),
                        new FastListHelpers.PageAppearingUnsubscriber(p),
                        new FastListHelpers.EventHandlerFactory()),
                    new FastListHelpers.InitializationGuard(this)));
            }

            // Keeps up to four off-screen item views cached without rebinding them.
            recycler.SetItemViewCacheSize(4);

            // Tag 1 marks FixedItemHeight as Some; in that case the recycler is told that its size
            // does not depend on its contents.
            if (this.@this.contents.Element.FixedItemHeight.Tag == 1) /* Some */
            {
                recycler.HasFixedSize = this.@this.contents.Element.FixedItemHeight.Tag == 1;
            }
        }
    }
}
