// Android host stand-in: plain replacement of android.location.LocationManager and Location; the last known position is the
// setting MESSENGER_LOCATION="latitude,longitude" (none when it is unset).
using System;
using System.Globalization;
using Android.Runtime;

namespace Android.Locations
{
	[Register ("android/location/LocationManager", DoNotGenerateAcw = true)]
	public partial class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";

		public virtual Location GetLastKnownLocation (string provider)
		{
			var parts = Environment.GetEnvironmentVariable ("MESSENGER_LOCATION")?.Split (',');
			if (parts == null || parts.Length != 2)
				return null;
			return new Location (provider) {
				Latitude = double.Parse (parts [0], CultureInfo.InvariantCulture),
				Longitude = double.Parse (parts [1], CultureInfo.InvariantCulture),
			};
		}
	}

	[Register ("android/location/Location", DoNotGenerateAcw = true)]
	public partial class Location : Java.Lang.Object
	{
		public Location (string provider) { Provider = provider; }
		public virtual string Provider { get; }
		public virtual double Latitude { get; set; }
		public virtual double Longitude { get; set; }
	}
}
