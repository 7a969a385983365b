using System.Collections.Concurrent;
using AndroidX.RecyclerView.Widget;
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Android.Xamarin.Renderers
{
    // The adapter's constructor, its item count and its holders: a holder starts with an empty frame; the first bind puts the
    // item's renderer view in its place (OnBindViewHolder).
    public partial class Adapter
    {
        public Adapter(Messenger.Xamarin.FastList.FastListView list, RecyclerView recycler)
        {
            this.list = list;
            this.recycler = recycler;
            this.itemIds = new ConcurrentDictionary<string, long>();
        }

        public override int ItemCount => this.items.Length;

        public override RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            return new Holder(new global::Android.Widget.FrameLayout(parent.Context));
        }
    }

    public class Holder : RecyclerView.ViewHolder
    {
        internal FSharpOption<ViewElement> currentElement;
        internal FSharpOption<View> xfView;

        public Holder(global::Android.Views.View itemView) : base(itemView)
        {
        }
    }
}
