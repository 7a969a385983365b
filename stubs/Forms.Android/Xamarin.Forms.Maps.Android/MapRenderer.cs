// Xamarin.Forms.Maps Android stand-in: MapRenderer over the Maps stand-in's MapView; the map is ready as soon as the view is made.
using Android.Content;
using Android.Gms.Maps;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms.Maps.Android
{
	public partial class MapRenderer : ViewRenderer<Map, MapView>
	{
		public MapRenderer (Context context) : base (context) { }
		protected MapRenderer () { }

		protected GoogleMap NativeMap { get; private set; }

		protected override void OnElementChanged (ElementChangedEventArgs<Map> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement != null && Control == null) {
				SetNativeControl (new MapView (Context));
				NativeMap = Control.Map;
				OnMapReady (NativeMap);
			}
		}

		protected virtual void OnMapReady (GoogleMap map) { }
	}
}
