// Xamarin.Forms.Maps replacement: a map control: its pins, settings and the region it shows.
using System;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    public partial class Map : View
    {
        public static readonly BindableProperty MapTypeProperty = BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), MapType.Street);
        public static readonly BindableProperty IsShowingUserProperty = BindableProperty.Create(nameof(IsShowingUser), typeof(bool), typeof(Map), false);
        public static readonly BindableProperty HasScrollEnabledProperty = BindableProperty.Create(nameof(HasScrollEnabled), typeof(bool), typeof(Map), true);
        public static readonly BindableProperty HasZoomEnabledProperty = BindableProperty.Create(nameof(HasZoomEnabled), typeof(bool), typeof(Map), true);

        public Map() { }

        public Map(MapSpan region) { MoveToRegion(region); }

        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public MapType MapType { get => (MapType)GetValue(MapTypeProperty); set => SetValue(MapTypeProperty, value); }
        public bool IsShowingUser { get => (bool)GetValue(IsShowingUserProperty); set => SetValue(IsShowingUserProperty, value); }
        public bool HasScrollEnabled { get => (bool)GetValue(HasScrollEnabledProperty); set => SetValue(HasScrollEnabledProperty, value); }
        public bool HasZoomEnabled { get => (bool)GetValue(HasZoomEnabledProperty); set => SetValue(HasZoomEnabledProperty, value); }

        /// <summary>The region last asked for (what a platform renderer shows).</summary>
        public MapSpan VisibleRegion { get; private set; }

        public event EventHandler<MapClickedEventArgs> MapClicked;

        public void MoveToRegion(MapSpan mapSpan)
        {
            // This stub treats the region as visible at once, while Xamarin.Forms.Maps only asks
            // the renderer to move and updates VisibleRegion when the renderer reports it.
            VisibleRegion = mapSpan ?? throw new ArgumentNullException(nameof(mapSpan));
            OnPropertyChanged(nameof(VisibleRegion));
        }

        /// <summary>Raised by the platform side when the map is tapped.</summary>
        public void SendMapClicked(Position position) => MapClicked?.Invoke(this, new MapClickedEventArgs(position));
    }
}
