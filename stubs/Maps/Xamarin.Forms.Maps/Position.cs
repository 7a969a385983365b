// Xamarin.Forms.Maps replacement: a geographic position (latitude, longitude in degrees).
namespace Xamarin.Forms.Maps
{
    public partial struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        public override string ToString() => $"({Latitude}, {Longitude})";
    }
}
