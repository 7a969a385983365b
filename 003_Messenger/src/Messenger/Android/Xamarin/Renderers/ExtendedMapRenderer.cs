using Android.App;
using Android.Gms.Maps;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;
using Messenger.Xamarin.ExtendedMapView;

namespace Messenger.Android.Xamarin.Renderers
{
    public class ExtendedMapRenderer : MapRenderer
    {
        internal float toPixels(double radius)
        {
            // dp to px with rounding, e.g. 8 dp at density 2.75 gives 22.5 + 0.5, truncated to 23.
            float scale = Application.Context.Resources.DisplayMetrics.Density;
            return (float)(radius * scale + 0.5);
        }

        // Важно, из-за того, что корневой layout у нас cardview, то обрезание через computed constraints по идее не сработает
        // А root -> card -> map, обрезание происходит по самой карте, и только
        // Это пройдёт во всех случаях, что бы ты там не делал в xaml
        protected override void OnMapReady(GoogleMap map)
        {
            base.OnMapReady(map);

            var element = this.Element;

            if (element != null)
            {
                var view = this.Control;
                if (view != null)
                {
                    var extendedView = (ExtendedMapBindings)this.Element;
                    // A single flag drives both the zoom buttons and pinch zoom.
                    map.UiSettings.ZoomControlsEnabled = extendedView.ZoomButtonsEnabled;
                    map.UiSettings.ZoomGesturesEnabled = extendedView.ZoomButtonsEnabled;
                    double radius = extendedView.CornerRadius;
                    // Clipping to the outline is what makes the rounded corners show; without it
                    // the provider only affects shadows.
                    this.Control.SetClipToOutline(true);
                    this.Control.OutlineProvider = new RoundedOutlineProvider(this.toPixels(radius));
                }
            }
        }
    }
}
