/*
 * Builds reusable Fabulous view elements for the settings screen. header produces a horizontal bar
 * of back button and title whose tap sends a caller-supplied message through dispatch.
 * collectionView hosts page content in a vertical list with selection turned off. section lays
 * rows in a white Grid after putting a blank spacer first, using toOrderedGridRows to give each
 * element its own single-child Grid. The style properties forward to SettingsStyles, so callers
 * read padding, colours and spacing through one place.
 */
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Fonts = Messenger.Fonts;
using FView = Fabulous.XamarinForms.View;

namespace Messenger.SettingsPage
{
    public static partial class View
    {
        /// <summary>
        /// Automatically turn the elements of a list into rows of a Grid.
        /// </summary>
        public static FSharpList<ViewElement> toOrderedGridRows<a>(FSharpList<a> elements)
            where a : ViewElement =>
            ListModule.MapIndexed(FuncConvert.FromFunc<int, a, ViewElement>((index, element) =>
                    FView.Grid(rowDefinitions: ScreenHelper.dims(Geometry.maxRowHeight),
                        children: ListModule.OfSeq(new[]
                        {
                            FView.ContentView(
                                content: element,
                                row: index)
                        }))),
                elements);


        public static partial class Settings
        {
            /// <summary>
            /// These properties read SettingsStyles on every access and keep no value here, so a
            /// change in SettingsStyles shows up wherever they are used.
            /// </summary>
            public static Thickness genericThickness => SettingsStyles.PagePadding;

            public static Color mainTextColor => SettingsStyles.PrimaryTextColor;
            public static Color minorTextColor => SettingsStyles.SecondaryTextColor;

            public static Color infoMessageMainTextColor => SettingsStyles.DetailTextColor;
            public static Color infoMessageMinorTextColor => SettingsStyles.PlaceholderTextColor;

            public static double mainCharacterSpacing => SettingsStyles.TitleLetterSpacing;
            public static double minorCharacterSpacing => SettingsStyles.ValueLetterSpacing;

            /// <summary>
            /// dispatch and msg are used only by the back button, so tapping it sends exactly msg
            /// and each page chooses its own back message; name becomes the bold title text.
            /// </summary>
            public static ViewElement header<a>(FSharpFunc<a, Unit> dispatch, string name, a msg)
            {
                // Icons.arrowLeft is a pair: Item1 is the glyph text and Item2 the font family
                // that draws it. The 6-unit padding enlarges the tappable area around the 24-point
                // glyph.
                var backButton =
                    FView.ContentView(
                        padding: new Thickness(6),
                        horizontalOptions: LayoutOptions.CenterAndExpand,
                        verticalOptions: LayoutOptions.CenterAndExpand,
                        gestureRecognizers: ListModule.OfSeq(new[]
                        {
                            FView.TapGestureRecognizer(
                                command: FuncConvert.FromAction(() => dispatch.Invoke(msg)))
                        }),
                        created: new ElementCreatedHandler(),
                        content: FView.Label(
                            text: Icons.arrowLeft.Item1,
                            horizontalOptions: LayoutOptions.Center,
                            verticalOptions: LayoutOptions.Center,
                            fontFamily: Icons.arrowLeft.Item2,
                            fontSize: InputTypes.FontSize.fromValue(24.0),
                            textColor: Color.Black));

                // Letter spacing is chosen per platform: 0.15 on Android and -0.41 on every other
                // runtime.
                var characterSpacing = Runtime.isAndroid ? 0.15 : -0.41;

                var title =
                    FView.Label(
                        text: name,
                        verticalOptions: LayoutOptions.Center,
                        characterSpacing: characterSpacing,
                        fontAttributes: FontAttributes.Bold,
                        fontFamily: Fonts.mainSemibold,
                        fontSize: View.getFontSize(20.0, 17.0),
                        textColor: Color.Black);

                // The 16-unit left margin equals the left padding of subGroupHeader, and Start
                // keeps the bar at the leading edge instead of stretching it across the width.
                return FView.StackLayout(
                    orientation: StackOrientation.Horizontal,
                    horizontalOptions: LayoutOptions.Start,
                    margin: new Thickness(16, 19, 0, 27),
                    children: ListModule.OfSeq(new[]
                    {
                        backButton,
                        title
                    }));
            }

            /// <summary>
            /// MeasureAllItems measures each item on its own, so items of different heights each
            /// get their own size. With SelectionMode.None, items respond only through their own
            /// gestures.
            /// </summary>
            public static ViewElement collectionView(FSharpList<ViewElement> children) =>
                FView.CollectionView(horizontalScrollBarVisibility: ScrollBarVisibility.Never,
                    verticalScrollBarVisibility: ScrollBarVisibility.Default,
                    backgroundColor: Colors.white,
                    selectionMode: SelectionMode.None,
                    horizontalOptions: LayoutOptions.Fill,
                    itemSizingStrategy: ItemSizingStrategy.MeasureAllItems,
                    itemsLayout: LinearItemsLayout.Vertical, items: children);

            /// <summary>
            /// An empty Grid whose 8-unit padding makes it a blank spacer; section puts one above
            /// its rows.
            /// </summary>
            public static ViewElement separator() =>
                FView.Grid(padding: new Thickness(8));

            public static ViewElement section(FSharpList<ViewElement> children)
            {
                // The spacer is added first, so three children give toOrderedGridRows four
                // elements, with the spacer at index 0.
                var children_ =
                    toOrderedGridRows(FSharpList<ViewElement>.Cons(
                        separator(),
                        children));

                var color = Color.White;

                // The row count comes from children.Length, taken before the spacer was added:
                // three children give three Star(1.0) rows that share the height equally.
                return FView.Grid(backgroundColor: color, columnSpacing: 25.0,
                    rowDefinitions: ListModule.OfSeq(
                        ListModule.Initialize(children.Length,
                            FuncConvert.FromFunc<int, InputTypes.Dimension>(_ => InputTypes.Dimension.NewStar(1.0)))),
                    children: ListModule.OfSeq(children_));
            }

            public static ViewElement subGroupHeader(string name)
            {
                var color = Colors.subGroupHeader;
                var fontSize = Fonts.size(12);
                var padding = new Thickness(left: 16, top: 8, right: 16, bottom: 8);
                // Android gets 0.4 letter spacing; other platforms get none.
                var characterSpacing = Runtime.isAndroid ? 0.4 : 0;

                return FView.Label(
                    text: name,
                    characterSpacing: characterSpacing,
                    textColor: color, horizontalTextAlignment: TextAlignment.Start,
                    verticalTextAlignment: TextAlignment.Center,
                    fontSize: fontSize,
                    padding: padding);
            }

            /// <summary>
            /// Gives a label aligned to the start and centred vertically, in the regular font, with
            /// a fixed 0.15 letter spacing on every platform, unlike the per-platform spacing in
            /// header and subGroupHeader.
            /// </summary>
            public static ViewElement rowLabel(string text, Color color)
            {
                var fontSize = View.getFontSize(16.0, 17.0);

                return FView.Label(
                    text: text, textColor: color,
                    fontSize: fontSize, horizontalTextAlignment: TextAlignment.Start,
                    verticalTextAlignment: TextAlignment.Center,
                    characterSpacing: 0.15,
                    fontFamily: Fonts.mainRegular);
            }
        }
    }
}
