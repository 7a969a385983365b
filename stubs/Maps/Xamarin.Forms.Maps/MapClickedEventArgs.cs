// Xamarin.Forms.Maps replacement: where the map was tapped.
using System;

namespace Xamarin.Forms.Maps
{
    public partial class MapClickedEventArgs : EventArgs
    {
        public MapClickedEventArgs(Position position) { Position = position; }

        public Position Position { get; }
    }
}
