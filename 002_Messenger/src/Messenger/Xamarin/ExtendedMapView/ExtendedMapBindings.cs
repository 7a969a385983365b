/*
 * Gives a map view two extra settings, zoom buttons and corner radius, stored in bindable
 * properties declared elsewhere. The module forwards to those, so this class and anything using
 * BindableProperties.ExtendedMapView share the same property objects.
 */
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Messenger.Xamarin.ExtendedMapView
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ExtendedMapViewModule
    {
        /// <summary>
        /// Read on each access rather than copied: each call returns the static field of
        /// BindableProperties.ExtendedMapView.
        /// </summary>
        public static BindableProperty ZoomButtonsEnabledProperty => Messenger.Xamarin.BindableProperties.ExtendedMapView.ZoomButtonsEnabledProperty;
        public static BindableProperty CornerRadiusProperty => Messenger.Xamarin.BindableProperties.ExtendedMapView.CornerRadiusProperty;
    }

    /// <summary>
    /// A map with switchable zoom buttons and rounded corners; its bindable properties live in
    /// Messenger.Xamarin.BindableProperties.ExtendedMapView.
    /// </summary>
    public class ExtendedMapBindings : Map
    {
        public bool ZoomButtonsEnabled
        {
            get => (bool)GetValue(ExtendedMapViewModule.ZoomButtonsEnabledProperty);
            set => SetValue(ExtendedMapViewModule.ZoomButtonsEnabledProperty, value);
        }

        /// <summary>
        /// The getter casts to double, so the stored value must be a double.
        /// </summary>
        public double CornerRadius
        {
            get => (double)GetValue(ExtendedMapViewModule.CornerRadiusProperty);
            set => SetValue(ExtendedMapViewModule.CornerRadiusProperty, value);
        }
    }
}
