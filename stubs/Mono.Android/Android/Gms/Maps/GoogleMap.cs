// Android host stand-in: com.google.android.gms.maps' MapView and GoogleMap with its UI settings (the host draws no map tiles).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Maps
{
	[Register ("com/google/android/gms/maps/MapView", DoNotGenerateAcw = true)]
	public partial class MapView : Android.Widget.FrameLayout
	{
		public MapView (Context context) : base (context) { }
		/// <summary>
		/// The map exists at once here, while the library hands it over through GetMapAsync's
		/// callback.
		/// </summary>
		public GoogleMap Map { get; } = new GoogleMap ();
	}

	[Register ("com/google/android/gms/maps/GoogleMap", DoNotGenerateAcw = true)]
	public sealed partial class GoogleMap : Java.Lang.Object
	{
		internal GoogleMap () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public UiSettings UiSettings { get; } = new UiSettings ();
	}

	[Register ("com/google/android/gms/maps/UiSettings", DoNotGenerateAcw = true)]
	public sealed partial class UiSettings : Java.Lang.Object
	{
		internal UiSettings () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public bool ZoomControlsEnabled { get; set; }
		public bool ZoomGesturesEnabled { get; set; } = true;
	}
}
