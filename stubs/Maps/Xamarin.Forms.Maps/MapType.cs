// Xamarin.Forms.Maps replacement: kinds of map and pin.
namespace Xamarin.Forms.Maps
{
    public enum MapType { Street, Satellite, Hybrid }

    public enum PinType { Generic, Place, SavedPin, SearchResult }
}
