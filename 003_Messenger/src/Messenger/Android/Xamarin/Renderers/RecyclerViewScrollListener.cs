/*
 * Forwards RecyclerView scroll deltas, together with the renderer's element and size, to
 * Helpers.scrolled while the shared scrollEnabled flag is true. The flag is a reference cell, so
 * its owner can toggle it after construction.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Xamarin.Renderers
{
    public class RecyclerViewScrollListener : RecyclerView.OnScrollListener
    {
        internal FSharpRef<bool> scrollEnabled;
        internal FastListRenderer renderer;
        internal bool isFirstScrollInvoke = true;

        public RecyclerViewScrollListener(FastListRenderer renderer, FSharpRef<bool> scrollEnabled)
        {
            this.renderer = renderer;
            this.scrollEnabled = scrollEnabled;
        }

        public override void OnScrolled(RecyclerView recycler, int dx, int dy)
        {
            base.OnScrolled(recycler, dx, dy);

            // Any exception from the handler is caught here, so a failing scroll update never
            // propagates out of the RecyclerView callback.
            try
            {
                if (this.scrollEnabled.Value)
                {
                    Helpers.scrolled(recycler, this.renderer.Element, this.renderer.Width, this.renderer.Height, dx, dy);
                }
                this.isFirstScrollInvoke = false;
            }
            catch (Exception)
            {
            }
        }
    }
}
