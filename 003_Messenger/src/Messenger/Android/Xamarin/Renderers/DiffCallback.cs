/*
 * Compares two ViewElement array snapshots for DiffUtil. Items are the same when their keys are
 * equal. Contents are the same when their FastList_itemValue attributes compare equal under F#
 * generic equality.
 */
using AndroidX.RecyclerView.Widget;
using Fabulous;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Xamarin.Renderers
{
    public class DiffCallback : DiffUtil.Callback
    {
        internal ViewElement[] prevCol = new ViewElement[0];
        internal ViewElement[] newCol = new ViewElement[0];

        public DiffCallback(ViewElement[] prevCol, ViewElement[] newCol)
        {
            this.prevCol = prevCol;
            this.newCol = newCol;
        }

        public override int OldListSize => this.prevCol.Length;

        public override int NewListSize => this.newCol.Length;

        public override bool AreContentsTheSame(int oldPosition, int newPosition)
        {
            FSharpValueOption<object> itemPrev = this.prevCol[oldPosition].TryGetAttributeKeyed(new AttributeKey<object>("FastList_itemValue"));
            FSharpValueOption<object> itemNew = this.newCol[newPosition].TryGetAttributeKeyed(new AttributeKey<object>("FastList_itemValue"));

            // Two elements that both lack the attribute compare as equal, since both values are
            // ValueNone.
            bool same = itemPrev.Equals((object)itemNew, LanguagePrimitives.GenericEqualityComparer);
            return same;
        }

        public override bool AreItemsTheSame(int oldPosition, int newPosition)
        {
            FSharpValueOption<string> itemPrevKey = this.prevCol[oldPosition].TryGetKey();
            FSharpValueOption<string> itemNewKey = this.newCol[newPosition].TryGetKey();

            // Two elements without keys count as the same item, because two absent keys compare
            // equal.
            bool same = itemPrevKey.Equals((object)itemNewKey, LanguagePrimitives.GenericEqualityComparer);
            return same;
        }
    }
}
