// Xamarin.Forms.Maps replacement: the visible region of a map (center and radius).
namespace Xamarin.Forms.Maps
{
    public partial class MapSpan
    {
        /// <summary>
        /// Xamarin.Forms.Maps stores degree spans here; this stub keeps the radius.
        /// </summary>
        public MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }
        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius) => new MapSpan(center, radius);

        public override bool Equals(object obj) => obj is MapSpan s && s.Center.Equals(Center) && s.Radius.Equals(Radius);
        public override int GetHashCode() => Center.GetHashCode() ^ Radius.GetHashCode();
    }
}
