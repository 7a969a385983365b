// Fabulous replacement: the chained builder style (Label().Text(..).Row(0)...), the Switch, Slider and BoxView
// builders, and CollectionView (its items laid out in a StackLayout inside a ScrollView), for Messenger.SettingsPage.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;
using U = Fabulous.XamarinForms.Update;

namespace Fabulous.XamarinForms
{
    public static partial class ViewAttributes
    {
        public static readonly AttributeKey<bool> IsToggledAttribKey = new AttributeKey<bool>("IsToggled");
        public static readonly AttributeKey<Color> OnColorAttribKey = new AttributeKey<Color>("OnColor");
        public static readonly AttributeKey<Color> ThumbColorAttribKey = new AttributeKey<Color>("ThumbColor");
        public static readonly AttributeKey<EventHandler<ToggledEventArgs>> ToggledAttribKey = new AttributeKey<EventHandler<ToggledEventArgs>>("Toggled");
        public static readonly AttributeKey<Tuple<double, double>> MinimumMaximumAttribKey = new AttributeKey<Tuple<double, double>>("MinimumMaximum");
        public static readonly AttributeKey<Color> MinimumTrackColorAttribKey = new AttributeKey<Color>("MinimumTrackColor");
        public static readonly AttributeKey<Color> MaximumTrackColorAttribKey = new AttributeKey<Color>("MaximumTrackColor");
        public static readonly AttributeKey<double> ValueAttribKey = new AttributeKey<double>("Value");
        public static readonly AttributeKey<EventHandler<ValueChangedEventArgs>> ValueChangedAttribKey = new AttributeKey<EventHandler<ValueChangedEventArgs>>("ValueChanged");
    }

    public static partial class ViewBuilders
    {
        public static void UpdateSwitch(Prev prevOpt, ViewElement curr, Switch target)
        {
            UpdateView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, ViewAttributes.IsToggledAttribKey, target, Switch.IsToggledProperty);
            U.Prop(prevOpt, curr, ViewAttributes.OnColorAttribKey, target, Switch.OnColorProperty);
            U.Prop(prevOpt, curr, ViewAttributes.ThumbColorAttribKey, target, Switch.ThumbColorProperty);
            U.Event(prevOpt, curr, ViewAttributes.ToggledAttribKey, h => target.Toggled += h, h => target.Toggled -= h);
        }

        public static void UpdateSlider(Prev prevOpt, ViewElement curr, Slider target)
        {
            UpdateView(prevOpt, curr, target);
            // Maximum first when it grows, so Minimum never passes it on the way.
            U.Value(prevOpt, curr, ViewAttributes.MinimumMaximumAttribKey, v =>
            {
                if (v.Item2 > target.Minimum) { target.Maximum = v.Item2; target.Minimum = v.Item1; }
                else { target.Minimum = v.Item1; target.Maximum = v.Item2; }
            }, null);
            U.Prop(prevOpt, curr, ViewAttributes.MinimumTrackColorAttribKey, target, Slider.MinimumTrackColorProperty);
            U.Prop(prevOpt, curr, ViewAttributes.MaximumTrackColorAttribKey, target, Slider.MaximumTrackColorProperty);
            U.Prop(prevOpt, curr, ViewAttributes.ThumbColorAttribKey, target, Slider.ThumbColorProperty);
            U.Prop(prevOpt, curr, ViewAttributes.ValueAttribKey, target, Slider.ValueProperty);
            U.Event(prevOpt, curr, ViewAttributes.ValueChangedAttribKey, h => target.ValueChanged += h, h => target.ValueChanged -= h);
        }
    }

    public static partial class View
    {
        public static ViewElement Switch() => Make<Switch>(new AttributesBuilder(8), ViewBuilders.UpdateSwitch);

        public static ViewElement Slider() => Make<Slider>(new AttributesBuilder(8), ViewBuilders.UpdateSlider);

        public static ViewElement BoxView() => Make<BoxView>(new AttributesBuilder(4), ViewBuilders.UpdateBoxView);

        /// <summary>
        /// The Fabulous CollectionView builds a real Xamarin.Forms CollectionView, but this stub
        /// passes on only items, horizontalScrollBarVisibility, backgroundColor and
        /// horizontalOptions. It ignores verticalScrollBarVisibility, selectionMode,
        /// itemSizingStrategy and itemsLayout, so items get no selection, no item-layout choice and
        /// no virtualization. The StackLayout creates every item up front.
        /// </summary>
        public static ViewElement CollectionView(IEnumerable<ViewElement> items = null, ScrollBarVisibility? horizontalScrollBarVisibility = null,
            ScrollBarVisibility? verticalScrollBarVisibility = null, Color? backgroundColor = null, SelectionMode? selectionMode = null,
            LayoutOptions? horizontalOptions = null, ItemSizingStrategy? itemSizingStrategy = null, IItemsLayout itemsLayout = null) =>
            ScrollView(content: StackLayout(children: items, spacing: 0.0), horizontalScrollBarVisibility: horizontalScrollBarVisibility,
                backgroundColor: backgroundColor, horizontalOptions: horizontalOptions);
    }

    public static partial class ViewElementExtensions
    {
        public static ViewElement CharacterSpacing(this ViewElement x, double value) => x.WithAttribute(ViewAttributes.CharacterSpacingAttribKey, value);
        public static ViewElement FontFamily(this ViewElement x, string value) => x.WithAttribute(ViewAttributes.FontFamilyAttribKey, value);
        public static ViewElement FontSize(this ViewElement x, InputTypes.FontSize.Value value) => x.WithAttribute(ViewAttributes.FontSizeAttribKey, value);
        public static ViewElement HorizontalTextAlignment(this ViewElement x, TextAlignment value) => x.WithAttribute(ViewAttributes.HorizontalTextAlignmentAttribKey, value);
        public static ViewElement VerticalTextAlignment(this ViewElement x, TextAlignment value) => x.WithAttribute(ViewAttributes.VerticalTextAlignmentAttribKey, value);
        public static ViewElement Text(this ViewElement x, string value) => x.WithAttribute(ViewAttributes.TextAttribKey, value);
        public static ViewElement TextColor(this ViewElement x, Color value) => x.WithAttribute(ViewAttributes.TextColorAttribKey, value);
        public static ViewElement BackgroundColor(this ViewElement x, Color value) => x.WithAttribute(ViewAttributes.BackgroundColorAttribKey, value);
        public static ViewElement Color(this ViewElement x, Color value) => x.WithAttribute(ViewAttributes.ColorAttribKey, value);
        public static ViewElement HeightRequest(this ViewElement x, double value) => x.WithAttribute(ViewAttributes.HeightRequestAttribKey, value);
        public static ViewElement HorizontalOptions(this ViewElement x, LayoutOptions value) => x.WithAttribute(ViewAttributes.HorizontalOptionsAttribKey, value);
        public static ViewElement VerticalOptions(this ViewElement x, LayoutOptions value) => x.WithAttribute(ViewAttributes.VerticalOptionsAttribKey, value);
        public static ViewElement ColumnDefinitions(this ViewElement x, IEnumerable<InputTypes.Dimension> value) => x.WithAttribute(ViewAttributes.ColumnDefinitionsAttribKey, value.ToArray());
        public static ViewElement ColumnSpacing(this ViewElement x, double value) => x.WithAttribute(ViewAttributes.ColumnSpacingAttribKey, value);
        public static ViewElement GestureRecognizers(this ViewElement x, params ViewElement[] value) => x.WithAttribute(ViewAttributes.GestureRecognizersAttribKey, value);
        public static ViewElement Children(this ViewElement x, params ViewElement[] value) => x.WithAttribute(ViewAttributes.ChildrenAttribKey, value);
        public static ViewElement Children(this ViewElement x, IEnumerable<ViewElement> value) => x.WithAttribute(ViewAttributes.ChildrenAttribKey, value.ToArray());
        public static ViewElement IsToggled(this ViewElement x, bool value) => x.WithAttribute(ViewAttributes.IsToggledAttribKey, value);
        public static ViewElement OnColor(this ViewElement x, Color value) => x.WithAttribute(ViewAttributes.OnColorAttribKey, value);
        public static ViewElement ThumbColor(this ViewElement x, Color value) => x.WithAttribute(ViewAttributes.ThumbColorAttribKey, value);
        public static ViewElement ToggledAction(this ViewElement x, Action<ToggledEventArgs> value) =>
            x.WithAttribute(ViewAttributes.ToggledAttribKey, new EventHandler<ToggledEventArgs>((_, e) => value(e)));
        public static ViewElement MinimumMaximum(this ViewElement x, double min, double max) => x.WithAttribute(ViewAttributes.MinimumMaximumAttribKey, Tuple.Create(min, max));
        public static ViewElement MinimumTrackColor(this ViewElement x, Color value) => x.WithAttribute(ViewAttributes.MinimumTrackColorAttribKey, value);
        public static ViewElement MaximumTrackColor(this ViewElement x, Color value) => x.WithAttribute(ViewAttributes.MaximumTrackColorAttribKey, value);
        public static ViewElement Value(this ViewElement x, double value) => x.WithAttribute(ViewAttributes.ValueAttribKey, value);
        public static ViewElement ValueChangedAction(this ViewElement x, FSharpFunc<ValueChangedEventArgs, Unit> value) =>
            x.WithAttribute(ViewAttributes.ValueChangedAttribKey, new EventHandler<ValueChangedEventArgs>((_, e) => value.Invoke(e)));
    }
}
