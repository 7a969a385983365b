namespace Messenger.Android.Xamarin.Renderers
{
  using System;
  using AndroidX.RecyclerView.Widget;
  using Messenger.Xamarin.FastList;
  using Microsoft.FSharp.Core;
  using global::Xamarin.Forms;
  using global::Xamarin.Forms.Platform.Android;

  // The list helpers the renderer, the adapter and the closures call: an item's renderer, the centre item, the shared scroll
  // state (offset back in device-independent units) and the final alignment of a scroll.
  public static partial class Helpers
  {
    internal static IVisualElementRenderer getOrCreateRenderer(View view, global::Android.Content.Context context)
    {
      return Platform.GetRenderer(view) ?? Platform.CreateRendererWithContext(view, context);
    }

    internal static int calculateCenterItemIndex(RecyclerView recycler, int firstVisibleItemIndex, LinearLayoutManager layoutManager, bool horizontal)
    {
      return FindCenterItemIndex(recycler, firstVisibleItemIndex, recycler.Width / 2, recycler.Height / 2);
    }

    internal static FastListScrollState createSharedScrollState(int index, double offset, ScrollToPosition position)
    {
      return new FastListScrollState(index, offset / density.Value, position);
    }

    internal static Unit apv<a>(RecyclerView recycler, int index, double offset, FSharpFunc<Unit, Unit> onDone, a unitVar)
    {
      ((LinearLayoutManager)recycler.GetLayoutManager()).ScrollToPositionWithOffset(index, (int)offset);
      return onDone.Invoke(null);
    }

    internal sealed class DensityGetter : FSharpFunc<Unit, double>
    {
      public override double Invoke(Unit unitVar)
      {
        return density.Value;
      }
    }
  }
}
