/*
 * Defines the attribute keys of the extended map: scrolling, zoom, zoom buttons, showing the user,
 * map type, corner radius, pins, a requested region and a click handler. The map's builder writes
 * values under these static instances and its updater reads them back. Each key has its own name.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Xamarin.Forms.Maps;

namespace App.Layout
{
    /// <summary>
    /// The attribute keys of the extended map, shared by its builder and updater.
    /// </summary>
    internal static class MapAttributeKeys
    {
        internal static readonly AttributeKey<bool> MapHasScrollEnabledAttribKey = new AttributeKey<bool>("Map_HasScrollEnabled");
        internal static readonly AttributeKey<bool> MapIsShowingUserAttribKey = new AttributeKey<bool>("Map_IsShowingUser");
        /// <summary>
        /// Pins are child view descriptions, not Pin objects, so each pin is described like any
        /// other element.
        /// </summary>
        internal static readonly AttributeKey<IEnumerable<ViewElement>> MapPinsAttribKey = new AttributeKey<IEnumerable<ViewElement>>("Map_Pins");
        internal static readonly AttributeKey<MapType> MapTypeAttribKey = new AttributeKey<MapType>("Map_MapType");
        internal static readonly AttributeKey<bool> MapHasZoomEnabledAttribKey = new AttributeKey<bool>("Map_HasZoomEnabled");
        /// <summary>
        /// Holds the MapSpan the description asks the map to show.
        /// </summary>
        internal static readonly AttributeKey<MapSpan> MapRequestingRegionAttribKey = new AttributeKey<MapSpan>("Map_RequestedRegion");
        internal static readonly AttributeKey<bool> MapZoomButtonsEnabledAttribKey = new AttributeKey<bool>("Map_ZoomButtonsEnabled");
        internal static readonly AttributeKey<double> MapCornerRadiusAttribKey = new AttributeKey<double>("Map_CornerRadius");
        internal static readonly AttributeKey<EventHandler<MapClickedEventArgs>> MapClickedAttribKey = new AttributeKey<EventHandler<MapClickedEventArgs>>("Map_MapClicked");
    }
}
