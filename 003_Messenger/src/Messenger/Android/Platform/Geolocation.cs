/*
 * Gives the shared pages the device position from Android's location manager, read on each call.
 * No new fix is requested, so the answer can be stale or missing.
 */
using Android.Content;
using Android.Locations;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Platform;
using Messenger.Platform.Dependency;

[assembly: Xamarin.Forms.Dependency(typeof(Messenger.Android.Platform.GeolocationDependency))]

namespace Messenger.Android.Platform
{
    /// <summary>
    /// The device's position for the shared pages: the location manager's last known GPS fix.
    /// </summary>
    public class GeolocationDependency : IDependency<IGeolocation>
    {
        /// <summary>
        /// Every read builds a new LastKnownGeolocation, which holds no state.
        /// </summary>
        IGeolocation IDependency<IGeolocation>.Dependency => new LastKnownGeolocation();
    }

    internal sealed class LastKnownGeolocation : IGeolocation
    {
        public FSharpOption<InputGeoPointEntry> LastKnownPosition()
        {
            var manager = (LocationManager)global::Android.App.Application.Context.GetSystemService(Context.LocationService);
            var location = manager.GetLastKnownLocation(LocationManager.GpsProvider);
            // A null location, which means GPS has no fix on record, becomes None; otherwise its
            // latitude and longitude go into the entry.
            return location == null ? null : FSharpOption<InputGeoPointEntry>.Some(new InputGeoPointEntry(location.Latitude, location.Longitude));
        }
    }
}
