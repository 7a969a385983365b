/*
 * Feeds Fabulous ViewElement items to a RecyclerView. For each position, the element supplies a
 * view type from its item-type attribute and an id from its key. On bind, the element becomes a
 * Xamarin.Forms View that is rendered natively and sized to the list width. The first bind on a
 * holder creates the Forms view and its native renderer. Later binds patch that stored view by
 * diffing the new element against the holder's previous element. The items array must hold the
 * current elements before any position is requested.
 */
using System;
using System.Collections.Concurrent;
using AndroidX.RecyclerView.Widget;
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Android.Xamarin.Renderers
{
    public partial class Adapter : RecyclerView.Adapter
    {
        internal RecyclerView recycler;
        internal Messenger.Xamarin.FastList.FastListView list;
        internal ViewElement[] items = new ViewElement[0];
        internal long currentItemId;
        internal ConcurrentDictionary<string, long> itemIds;

        public override int GetItemViewType(int pos)
        {
            ViewElement element = this.items[pos];
            string name = Fabulous.Messenger.FastList.FastListExtensions.ItemTypeAttribute.Name;
            // Returns the element's item-type attribute, or view type 0 when the element carries
            // none.
            return ValueOption.DefaultValue(0, element.TryGetAttributeKeyed(new AttributeKey<int>(name)));
        }

        public override long GetItemId(int pos)
        {
            ViewElement element = this.items[pos];
            FSharpValueOption<string> key = element.TryGetKey();
            // Tag 1 is the ValueSome case, meaning the element has a key.
            if (key.Tag == 1)
            {
                // A keyed element gets a fresh counter value the first time its key is seen and
                // reuses that value afterwards. With the counter at 0, keys a, b, a yield ids 1,
                // 2, 1.
                return this.itemIds.GetOrAdd(key.Item, _ =>
                {
                    this.currentItemId = this.currentItemId + 1L;
                    return this.currentItemId;
                });
            }
            // An element without a key uses its hash code, widened to long, as its id.
            return element.GetHashCode();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemHolder = (Holder)holder;

            ViewElement newItem = this.items[position];
            // A holder with no current element has never been bound, so it still needs a native
            // renderer.
            bool shouldCreate = itemHolder.currentElement == null;
            bool hasXFRenderer = itemHolder.xfView != null;

            // Without a previous element, the new element serves as the baseline. Without a stored
            // Forms view, a view is created from that baseline, and the incremental update below
            // is then skipped.
            ViewElement prevItem = itemHolder.currentElement != null ? itemHolder.currentElement.Value : newItem;
            View prevForm = itemHolder.xfView != null ? itemHolder.xfView.Value : (View)prevItem.Create();

            if (!hasXFRenderer)
            {
                // The view is kept on the holder so later binds patch it instead of creating
                // another.
                itemHolder.xfView = FSharpOption<View>.Some(prevForm);
            }

            // Marks the view as laid out by native code and makes the list element its parent.
            prevForm.IsInNativeLayout = true;
            prevForm.Parent = this.list;

            if (shouldCreate)
            {
                // The native renderer's view replaces the holder's item view.
                var renderer = Helpers.getOrCreateRenderer(prevForm, itemHolder.ItemView.Context);
                itemHolder.ItemView = renderer.View;
            }

            if (hasXFRenderer)
            {
                // A failed patch is logged as a trace, and binding still goes on to size the view.
                try
                {
                    newItem.UpdateIncremental(prevItem, prevForm);
                }
                catch (Exception ex)
                {
                    global::Log.kprintf<FSharpFunc<Exception, Unit>>(
                        "Messenger/Android/FastListRenderer",
                        new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("ERROR Update incremental %A"),
                        global::Log.LogType.Trace).Invoke(ex);
                }
            }

            // Store values
            itemHolder.currentElement = FSharpOption<ViewElement>.Some(newItem);

            // Setting width request after incremental updates
            double windowWidth = this.recycler.Width == 0
                ? prevForm.MinimumWidthRequest
                : this.recycler.Width / Helpers.density.Value;
            // The width above falls back to the minimum width request while the recycler still has
            // width 0. Otherwise it converts pixels to Forms units; for example, 1080 px at
            // density 2.75 gives about 392.7.
            double currentWidth = prevForm.MinimumWidthRequest;
            prevForm.WidthRequest = windowWidth;
            // The native width covers the view plus its horizontal margins, but is never below the
            // minimum width request. For example, 392.7 with margins of 8 and 8 and a minimum of 0
            // gives 408.7.
            double measureWidth = Math.Max(currentWidth, windowWidth + prevForm.Margin.Left + prevForm.Margin.Right);

            double heightRaw;
            FSharpValueOption<double> fixedItemHeight = this.list.FixedItemHeight;
            // A fixed item height skips measuring. Otherwise the view is measured with unbounded
            // height, and the vertical margins are added to the row height.
            if (fixedItemHeight.Tag == 1)
            {
                double raw = fixedItemHeight.Item;
                prevForm.Layout(new Rectangle(0.0, 0.0, windowWidth, raw));
                heightRaw = raw;
            }
            else
            {
                SizeRequest measured = prevForm.Measure(windowWidth, double.PositiveInfinity);
                prevForm.Layout(new Rectangle(0.0, 0.0, windowWidth, measured.Request.Height));
                heightRaw = measured.Request.Height + prevForm.Margin.Top + prevForm.Margin.Bottom;
            }

            // Multiplying by density turns Forms units back into pixels, truncated to int. These
            // sizes replace the MatchParent values passed to the constructor.
            itemHolder.ItemView.LayoutParameters = new global::Android.Views.ViewGroup.LayoutParams(
                global::Android.Views.ViewGroup.LayoutParams.MatchParent,
                global::Android.Views.ViewGroup.LayoutParams.MatchParent)
            {
                Width = (int)(measureWidth * Helpers.density.Value),
                Height = (int)(heightRaw * Helpers.density.Value)
            };
        }
    }
}
