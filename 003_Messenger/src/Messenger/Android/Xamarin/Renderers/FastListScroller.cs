/*
 * Smooth scroller that maps a Forms ScrollToPosition onto RecyclerView snapping. Start,
 * MakeVisible and End pick base snap preferences, and Center computes its own offset.
 */
using AndroidX.RecyclerView.Widget;
using Xamarin.Forms;

namespace Messenger.Android.Xamarin.Renderers
{
    public class FastListScroller : LinearSmoothScroller
    {
        internal ScrollToPosition pos = ScrollToPosition.MakeVisible;

        public FastListScroller(global::Android.Content.Context context, ScrollToPosition pos) : base(context)
        {
            this.pos = pos;
        }

        protected override int VerticalSnapPreference
        {
            get
            {
                // The values -1, 0 and 1 are LinearSmoothScroller's snap-to-start, snap-to-any and
                // snap-to-end preferences.
                switch (this.pos)
                {
                    case ScrollToPosition.Start:
                        return -1;
                    case ScrollToPosition.MakeVisible:
                        return 0;
                    case ScrollToPosition.End:
                        return 1;
                    default:
                        return 0;
                }
            }
        }

        public override int CalculateDtToFit(int viewStart, int viewEnd, int boxStart, int boxEnd, int snapPreference)
        {
            if (this.pos == ScrollToPosition.Center)
            {
                // This is the distance that moves the view's center onto the box's center. A box
                // of 0..1000 and a view of 1200..1300 give 500 - 1250 = -750.
                return boxStart + (boxEnd - boxStart) / 2 - (viewStart + (viewEnd - viewStart) / 2);
            }
            else
            {
                return base.CalculateDtToFit(viewStart, viewEnd, boxStart, boxEnd, snapPreference);
            }
        }
    }
}
