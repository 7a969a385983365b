/*
 * Builds reusable settings-page rows with Fabulous for Xamarin.Forms: a tappable row with two
 * labels, a titled row with a thin colored line and an optional trailing element, a toggle switch,
 * and a labelled slider row. Tappable grids and the switch take a caller-supplied dispatch
 * function and call it with a fixed message when tapped or toggled. Fonts, colors and padding come
 * from shared settings values, with font sizes picked per platform. A helper passes on edited text
 * only when it actually differs from the previous text.
 */
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Microsoft.FSharp.Core;
using System;
using System.Linq;
using Xamarin.Forms;

namespace Messenger.SettingsPage
{
    public static partial class View
    {
        public static partial class Settings
        {
            /// <summary>
            /// Two equal star columns hold the rule text on the left and the selected choice,
            /// right-aligned, on the right; a tap anywhere on the grid dispatches msg unchanged.
            /// </summary>
            public static ViewElement rowWith2Labels<a>(FSharpFunc<a, Unit> dispatch, string ruleText, string
                selectedChoiceText, a msg) // msg - any action
            {
                var ruleLabel = Label()
                    .CharacterSpacing(mainCharacterSpacing)
                    .FontFamily(Fonts.mainRegular)
                    .FontSize(Runtime.isiOS ? Fonts.size(17.0) : Fonts.size(16.0))
                    .HorizontalTextAlignment(TextAlignment.Start)
                    .Text(ruleText)
                    .TextColor(mainTextColor)
                    .VerticalTextAlignment(TextAlignment.Center)
                    .Column(0).Row(0);

                // Unlike the rule label, no font family is set here, and off iOS the choice text
                // is smaller, 12 against 16; on iOS both labels use 17.
                var selectedChoiceLabel = Label()
                    .CharacterSpacing(minorCharacterSpacing)
                    .FontSize(Runtime.isiOS ? Fonts.size(17.0) : Fonts.size(12.0))
                    .HorizontalTextAlignment(TextAlignment.End)
                    .Text(selectedChoiceText)
                    .TextColor(minorTextColor)
                    .VerticalTextAlignment(TextAlignment.Center)
                    .Column(1)
                    .Row(0);
                return Grid()
                    .BackgroundColor(Color.White)
                    .ColumnDefinitions(new Dimension[] { Dimension.Star, Dimension.Star })
                    .GestureRecognizers(TapGestureRecognizer(() => dispatch.Invoke(msg)))
                    .Padding(genericThickness)
                    .Children(ruleLabel, selectedChoiceLabel);
            }


            /// <summary>
            /// The title sits in column 0 row 0 with a one-unit-high BoxView beneath it in row 1 as
            /// a colored underline; the second column is Auto, so a present button takes only its
            /// own width and the title column takes the rest.
            /// </summary>
            public static ViewElement TitledRow<a>(FSharpFunc<a, Unit> dispatch, string title, Color color,
                FSharpOption<ViewElement> button, a msg) // msg - any action
            {
                // When button is None an empty array is concatenated, leaving just the title and
                // underline as children; when Some, the button is placed at column 1 row 0.
                var children = ViewF.FSharpListOfIEnumerable(new[]
                {
                    Label()
                    .CharacterSpacing(mainCharacterSpacing)
                    .FontFamily(Fonts.mainRegular)
                    .FontSize(Runtime.isiOS ? Fonts.size(17.0) : Fonts.size(16.0))
                    .HorizontalTextAlignment(TextAlignment.Start)
                    .Text(title)
                    .TextColor(mainTextColor)
                    .VerticalTextAlignment(TextAlignment.Center)
                    .Column(0)
                    .Row(0),
                    BoxView().Color(color).HeightRequest(1).Column(0).Row(1)
                }.Concat(FSharpOption<ViewElement>.get_IsSome(button)
                    ? new[] { button.Value.Column(1).Row(0) }
                    : new ViewElement[0]));

                return Grid()
                    .BackgroundColor(Color.White)
                    .ColumnDefinitions(new Dimension[] { Dimension.Star, Dimension.Auto })
                    .GestureRecognizers(TapGestureRecognizer(() => dispatch.Invoke(msg)))
                    .Padding(genericThickness)
                    .Children(children);
            }
            /// <summary>
            /// Named with @ because switch is a C# keyword; ToggledAction discards the event args
            /// and dispatches the same msg on every toggle, so the message must stand for the flip
            /// itself, while value only sets the shown state.
            /// </summary>
            public static ViewElement @switch<a>(FSharpFunc<a, Unit> dispatch,
                a msg, bool value)
            {

                return Switch()
                    .HorizontalOptions(LayoutOptions.End)
                    .IsToggled(value)
                    .OnColor(Colors.switchBackground)
                    .ThumbColor(Colors.switchButton)
                    .ToggledAction(_ => dispatch.Invoke(msg))
                    .VerticalOptions(LayoutOptions.Center);
            }
            /// <summary>
            /// This row has no tap gesture; slider moves reach the caller through
            /// valueChangedAction, which receives the ValueChangedEventArgs directly.
            /// </summary>
            public static ViewElement rowWithSlider(double min, double max, double value, string label,
                FSharpFunc<ValueChangedEventArgs, Unit> valueChangedAction)
            {
                var keyLabel = Label()
                    .CharacterSpacing(mainCharacterSpacing)
                    .FontFamily(Fonts.mainRegular)
                    .FontSize(Runtime.isiOS ? Fonts.size(17.0) : Fonts.size(16.0))
                    .Text(label)
                    .TextColor(mainTextColor)
                    .VerticalTextAlignment(TextAlignment.Center)
                    .Column(0)
                    .Row(0);
                var slider = Slider()
                    .HorizontalOptions(LayoutOptions.Fill)
                    .MinimumMaximum(min, max)
                    .MaximumTrackColor(Colors.switchBackground)
                    .MinimumTrackColor(Colors.switchBackground)
                    .ThumbColor(Colors.switchButton)
                    .VerticalOptions(LayoutOptions.Center)
                    .Value(value)
                    .ValueChangedAction(valueChangedAction)
                    .Column(1);
                var children = ViewF.FSharpListOfIEnumerable(new[] { keyLabel, slider });
                // ColumnSpacing 0 lets the label and slider columns meet with no gap between them.
                return Grid()
                    .BackgroundColor(Color.White)
                    .ColumnDefinitions(new Dimension[] { Dimension.Star, Dimension.Star })
                    .ColumnSpacing(0.0)
                    .Padding(genericThickness)
                    .Children(children);
            }



            /// <summary>
            /// Forwards the new text only when it changed: old "ab" and new "abc" invokes the
            /// action with "abc", while identical values do nothing.
            /// </summary>
            internal static void HandleTextChanged(FSharpFunc<string, Unit> textChangedAction, TextChangedEventArgs args)
            {
                // The static String.Equals compares ordinally and accepts nulls, so two nulls
                // count as equal and are skipped, while one null side still triggers the action.
                if (!String.Equals(args.NewTextValue, args.OldTextValue))
                    textChangedAction.Invoke(args.NewTextValue);
            }
        }
    }
}
