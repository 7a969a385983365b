/*
 * Builds the description of one tappable row for a channel info page, without creating any live
 * controls. An icon label sits inside a 48 by 48 content view, next to a vertical stack holding a
 * bold title and a fixed detail line. A tap gesture carries the caller's tap function. Rather than
 * returning the row as a view element, the method returns the full argument set for a stack
 * layout. That set is a nested tuple built with Group, in which only the children, gesture
 * recognizers, orientation and a few other slots hold values and every other slot is None.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;

namespace Messenger
{
    using StackLayoutArgs = Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<FSharpList<ViewElement>>,
        Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<FlowDirection>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>,
        Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>,
        Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
        Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
        Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
        Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
        Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
        Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
        Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
        Tuple<FSharpOption<double>>>>>>>>>>>>;

    public static partial class ChannelInfoPage
    {
        internal static partial class Views
        {
            /// <summary>
            /// Inner elements are built first because each container takes its finished children as
            /// attribute values: icon label, then icon view, then the two labels, then the info
            /// stack, then the gesture. The Unit parameter is not read in the body.
            /// </summary>
            internal static StackLayoutArgs CreateChannelInfoItem(Tuple<string, string> iconFont, string text, FSharpFunc<Unit, Unit> onTap, Unit unitVar)
            {
                // Item1 is the glyph text shown by the icon label, and Item2 is the font family
                // that draws it.
                string icon = iconFont.Item1;
                string iconFontFamily = iconFont.Item2;

                // The builder is sized for six attributes, which matches the six Add calls below,
                // so adding an attribute here means raising the number.
                var iconAttributes = new AttributesBuilder(6);
                iconAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
                iconAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                iconAttributes.Add(ViewAttributes.FontFamilyAttribKey, iconFontFamily);
                // The size goes through Fonts.size rather than being passed as the raw 17, so any
                // conversion that helper applies also reaches this icon.
                iconAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(17d));
                iconAttributes.Add(ViewAttributes.TextAttribKey, icon);
                iconAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
                // Each Create call pairs a creator, an updater and an attacher for the control
                // type with its attribute set, producing a lightweight element rather than a Label
                // instance.
                ViewElement iconLabel = ViewElement.Create<Label>(new IconLabelCreator(), new IconLabelUpdater(), new IconLabelAttacher(), iconAttributes);

                // The icon label becomes the Content of this fixed 48 by 48 box, so the icon is
                // centred in the same square area whatever glyph is passed.
                var iconViewAttributes = new AttributesBuilder(3);
                iconViewAttributes.Add(ViewAttributes.HeightRequestAttribKey, 48d);
                iconViewAttributes.Add(ViewAttributes.WidthRequestAttribKey, 48d);
                iconViewAttributes.Add(ViewAttributes.ContentAttribKey, iconLabel);
                ViewElement iconView = ViewElement.Create<ContentView>(new ContentViewCreator(), new ContentViewUpdater(), new ContentViewAttacher(), iconViewAttributes);

                // Four attributes, matching the four Add calls. The title text comes straight from
                // the text argument.
                var titleAttributes = new AttributesBuilder(4);
                titleAttributes.Add(ViewAttributes.FontAttributesAttribKey, FontAttributes.Bold);
                titleAttributes.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                titleAttributes.Add(ViewAttributes.TextAttribKey, text);
                titleAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
                ViewElement titleLabel = ViewElement.Create<Label>(new TitleLabelCreator(), new TitleLabelUpdater(), new TitleLabelAttacher(), titleAttributes);

                // Unlike the title, the detail text does not depend on any argument. It comes from
                // the localized resources, so every row built here shows the same detail line
                // under its own title.
                var detailAttributes = new AttributesBuilder(4);
                detailAttributes.Add(ViewAttributes.FontAttributesAttribKey, FontAttributes.Bold);
                detailAttributes.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                detailAttributes.Add(ViewAttributes.TextAttribKey, global::Localization.Resources.ChannelInfoPage_Detail);
                // The detail text colour is given as a hex string, which sets it apart from the
                // title's black.
                detailAttributes.Add(ViewAttributes.TextColorAttribKey, Color.FromHex("#8a8a8e"));
                ViewElement detailLabel = ViewElement.Create<Label>(new DetailLabelCreator(), new DetailLabelUpdater(), new DetailLabelAttacher(), detailAttributes);

                // Three attributes, for children, orientation and spacing.
                var infoAttributes = new AttributesBuilder(3);
                // Array order is display order in the vertical stack, so the title sits above the
                // detail with 6 units between them.
                infoAttributes.Add(ViewAttributes.ChildrenAttribKey, new[] { titleLabel, detailLabel });
                infoAttributes.Add(ViewAttributes.StackLayoutOrientationAttribKey, StackOrientation.Vertical);
                infoAttributes.Add(ViewAttributes.SpacingAttribKey, 6d);
                ViewElement infoStack = ViewElement.Create<StackLayout>(new InfoStackLayoutCreator(), new InfoStackLayoutUpdater(), new InfoStackLayoutAttacher(), infoAttributes);

                // The caller's onTap function is stored as the command of a tap gesture
                // recognizer, so a tap anywhere on the row runs it.
                var tapAttributes = new AttributesBuilder(1);
                tapAttributes.Add(ViewAttributes.CommandAttribKey, onTap);
                ViewElement tapGesture = ViewElement.Create<TapGestureRecognizer>(new TapGestureCreator(), new TapGestureUpdater(), new TapGestureAttacher(), tapAttributes);

                // Icon first, then the info stack. With the horizontal orientation set further
                // down, this puts the icon on the left and the text on the right. Both lists are
                // wrapped in Some so they fill their option slots.
                var children = FSharpOption<FSharpList<ViewElement>>.Some(ListModule.OfArray(new[] { iconView, infoStack }));
                var gestureRecognizers = FSharpOption<FSharpList<ViewElement>>.Some(ListModule.OfArray(new[] { tapGesture }));

                // The tuple has ten groups of seven options plus a final one-item tuple, 71 slots
                // in all, and each position must line up with the StackLayoutArgs alias. Five
                // slots hold values: the children in slot 1, white in slot 6 (a Color slot), the
                // gesture list in slot 15, which is 2 × 7 + 1, horizontal orientation in slot 29,
                // which is 4 × 7 + 1, and 16 in slot 58, which is 8 × 7 + 2. Moving an argument by
                // one position changes which setting it fills, or breaks the type match.
                return Group(
                    children,
                    FSharpOption<double>.None,
                    FSharpOption<double>.None,
                    FSharpOption<string>.None,
                    FSharpOption<ViewElement>.None,
                    FSharpOption<Color>.Some(Color.White),
                    FSharpOption<FSharpList<ViewElement>>.None,
                    Group(
                        FSharpOption<bool>.None,
                        FSharpOption<string>.None,
                        FSharpOption<ViewElement>.None,
                        FSharpOption<FSharpFunc<StackLayout, Unit>>.None,
                        FSharpOption<FSharpList<ViewElement>>.None,
                        FSharpOption<FlowDirection>.None,
                        FSharpOption<FSharpFunc<FocusEventArgs, Unit>>.None,
                        Group(
                            gestureRecognizers,
                            FSharpOption<double>.None,
                            FSharpOption<LayoutOptions>.None,
                            FSharpOption<bool>.None,
                            FSharpOption<bool>.None,
                            FSharpOption<bool>.None,
                            FSharpOption<bool>.None,
                            Group(
                                FSharpOption<bool>.None,
                                FSharpOption<string>.None,
                                FSharpOption<Thickness>.None,
                                FSharpOption<ViewElement>.None,
                                FSharpOption<double>.None,
                                FSharpOption<double>.None,
                                FSharpOption<double>.None,
                                Group(
                                    FSharpOption<StackOrientation>.Some(StackOrientation.Horizontal),
                                    FSharpOption<Thickness>.None,
                                    FSharpOption<ViewRef<StackLayout>>.None,
                                    FSharpOption<FSharpList<Tuple<string, object>>>.None,
                                    FSharpOption<double>.None,
                                    FSharpOption<double>.None,
                                    FSharpOption<double>.None,
                                    Group(
                                        FSharpOption<double>.None,
                                        FSharpOption<double>.None,
                                        FSharpOption<double>.None,
                                        FSharpOption<ViewElement>.None,
                                        FSharpOption<Color>.None,
                                        FSharpOption<Color>.None,
                                        FSharpOption<FlyoutBehavior>.None,
                                        Group(
                                            FSharpOption<Color>.None,
                                            FSharpOption<bool>.None,
                                            FSharpOption<bool>.None,
                                            FSharpOption<PresentationMode>.None,
                                            FSharpOption<ViewElement>.None,
                                            FSharpOption<Color>.None,
                                            FSharpOption<Color>.None,
                                            Group(
                                                FSharpOption<Color>.None,
                                                FSharpOption<bool>.None,
                                                FSharpOption<Color>.None,
                                                FSharpOption<Color>.None,
                                                FSharpOption<Color>.None,
                                                FSharpOption<ViewElement>.None,
                                                FSharpOption<Color>.None,
                                                Group(
                                                    FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>.None,
                                                    FSharpOption<double>.Some(16d),
                                                    FSharpOption<Style>.None,
                                                    FSharpOption<FSharpList<string>>.None,
                                                    FSharpOption<string>.None,
                                                    FSharpOption<FSharpList<StyleSheet>>.None,
                                                    FSharpOption<FSharpList<Style>>.None,
                                                    Group(
                                                        FSharpOption<int>.None,
                                                        FSharpOption<object>.None,
                                                        FSharpOption<double>.None,
                                                        FSharpOption<double>.None,
                                                        FSharpOption<FSharpFunc<FocusEventArgs, Unit>>.None,
                                                        FSharpOption<LayoutOptions>.None,
                                                        FSharpOption<IVisual>.None,
                                                        Tuple.Create(FSharpOption<double>.None)))))))))));
            }

            /// <summary>
            /// Group builds one eight-parameter tuple whose last item carries the next level of
            /// nesting. This is how the 71 slots fit, since a single Tuple holds at most seven
            /// plain items plus a rest.
            /// </summary>
            private static Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> Group<T1, T2, T3, T4, T5, T6, T7, TRest>(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, TRest rest)
            {
                // The .NET eight-item Tuple constructor rejects a rest argument that is not itself
                // a tuple. For that reason the innermost level passes Tuple.Create with one option
                // rather than a bare option.
                return new Tuple<T1, T2, T3, T4, T5, T6, T7, TRest>(item1, item2, item3, item4, item5, item6, item7, rest);
            }
        }
    }
}
