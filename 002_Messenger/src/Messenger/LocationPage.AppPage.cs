/*
 * Adds a location page to AppPage: a tag, a page type that carries a latitude and a longitude, and
 * a factory for it. AppPageCache's partial hook turns such a page into a looping page model, which
 * LocationPage's update and view drive.
 */
using System;

namespace Messenger
{
    public abstract partial class AppPage
    {
        /// <summary>The tag of the place of a location message (after the tags of AppPage.Tags, ..., WebPageTags).</summary>
        public static class LocationTags
        {
            /// <summary>
            /// Tag of the Location case, passed to the base constructor along with the page name.
            /// </summary>
            public const int Location = 90;
        }

        /// <summary>A location message's place, opened from its map preview.</summary>
        public sealed class Location : AppPage
        {
            public readonly double latitude, longitude;
            internal Location(double latitude, double longitude) : base(LocationTags.Location, "location_page") { this.latitude = latitude; this.longitude = longitude; }
            /// <summary>
            /// Both coordinates go into the key, so two locations share a cached page only when
            /// both print the same.
            /// </summary>
            public override string Key => StaticKey + "/" + latitude + "," + longitude;
        }

        public static AppPage NewLocation(double latitude, double longitude) => new Location(latitude, longitude);
    }

    public static partial class AppPageCache
    {
        static partial void createLocationPageOf(AppPage page, ref PageModel model);

        static partial void createLocationPageOf(AppPage page, ref PageModel model)
        {
            // Pages of any other type leave model as it came in.
            if (page is AppPage.Location location)
                model = CreateSimpleLoopPageModel<LocationPage.Model, LocationPage.Message>(page, new LocationPage.Model(location.latitude, location.longitude),
                    LocationPage.update, LocationPage.view);
        }
    }
}
