/*
 * Shows a location full screen as a Fabulous map page. Model holds only the coordinates and never
 * changes. The one message, Close, makes update return the same model with no command and a Pop,
 * so the page leaves the navigation stack. view builds a Map element whose updater first applies
 * the usual property update. It then centers the map on the point with a 500 m radius and replaces
 * all pins with one pin labelled by the coordinates.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms.Maps;
using Cmds = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.LocationPage.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>;

namespace Messenger
{
    /// <summary>
    /// A place on the map (a location message opened full screen), written from its callers
    /// (AppPageCache.CallLocationCreateViews.cs, App/Layout/LocationDefaults.cs): the map around the point, with a pin on it.
    /// </summary>
    public static class LocationPage
    {
        public sealed class Model
        {
            public Model(double latitude, double longitude)
            {
                this.latitude = latitude;
                this.longitude = longitude;
            }
            public double latitude { get; }
            public double longitude { get; }
        }

        public sealed class Message
        {
            Message() { }
            public static Message Close { get; } = new Message();
            public override string ToString() => "Close";
        }

        /// <summary>
        /// msg is not inspected: whatever arrives, the result is a Pop.
        /// </summary>
        public static Tuple<Model, Cmds, NavigationMessage> update(Message msg, Model model) =>
            Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.Pop);

        sealed class MapUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Map, Unit>
        {
            readonly Model model;
            internal MapUpdater(Model model) { this.model = model; }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Map target)
            {
                ViewBuilders.UpdateView(prev, curr, target);
                var position = new Position(model.latitude, model.longitude);
                target.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromMeters(500.0)));
                // Clearing first leaves exactly one pin after each update instead of adding
                // another on every refresh.
                target.Pins.Clear();
                // Up to five decimals, trailing zeros dropped: 55.7500012 is labelled 55.75.
                target.Pins.Add(new Pin { Position = position, Label = model.latitude.ToString("0.#####") + ", " + model.longitude.ToString("0.#####") });
                // null is the F# unit value returned from the updater.
                return null;
            }
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            ViewElement.Create<Map>(FuncConvert.FromFunc(() => new Map()), new MapUpdater(model),
                FuncConvert.FromAction((int k, FSharpValueOption<ViewElement> p, ViewElement c, object t) => ViewBuilders.UpdateViewAttachedProperties(k, p, c, t)),
                new AttributesBuilder(0));
    }
}
