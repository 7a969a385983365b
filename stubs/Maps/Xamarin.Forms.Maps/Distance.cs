// Xamarin.Forms.Maps replacement: a distance on the map.
namespace Xamarin.Forms.Maps
{
    public partial struct Distance
    {
        public Distance(double meters) { Meters = meters; }

        public double Meters { get; }

        public static Distance FromMeters(double meters) => new Distance(meters);
    }
}
