/*
 * Gives a view an outline that is a rounded rectangle covering its full bounds with a fixed corner
 * radius in pixels. A view that clips to its outline therefore gets rounded corners.
 */
using Android.Graphics;
using Android.Views;

namespace Messenger.Android.Xamarin.Renderers
{
    public class RoundedOutlineProvider : ViewOutlineProvider
    {
        internal float cornerRadius;

        public RoundedOutlineProvider(float cornerRadius)
        {
            this.cornerRadius = cornerRadius;
        }

        public override void GetOutline(View view, Outline outline)
        {
            if (outline != null)
            {
                outline.SetRoundRect(new Rect(0, 0, view.Width, view.Height), this.cornerRadius);
            }
        }
    }
}
