/*
 * Builds the description of one tappable row: a sea-green icon label and a localized hint label,
 * laid out side by side, with a tap recognizer that reports to the given dispatch function.
 * BuildView creates the three child view elements, each from an attribute builder paired with a
 * factory, updater and change handler. It then returns every optional setting for the row as one
 * long nested tuple, in which only four slots hold a value and all the rest are None. Pack is the
 * helper that joins seven values and an already built inner tuple into each level of that chain.
 */
using System;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using FontSizeValue = Fabulous.XamarinForms.InputTypes.FontSize.Value;
using ViewAttributes = Fabulous.XamarinForms.ViewAttributes;

namespace Messenger
{
    public static partial class CallsPage
    {
        /// <summary>
        /// The result is a chain of ten seven-item tuples ending in a one-item tuple, so it holds
        /// 71 optional values in all. The type of each slot and its place in the chain decide which
        /// setting it carries, so adding, removing or reordering a slot changes what every later
        /// slot means to the code that reads the result.
        /// </summary>
        internal static Tuple<
            FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<FSharpList<ViewElement>>,
            Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<FlowDirection>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>,
            Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>,
            Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
            Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
            Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
            Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
            Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
            Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
            Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
            Tuple<FSharpOption<double>>
            >>>>>>>>>> BuildView(FSharpFunc<Message, Unit> dispatch, string newCallFont, string newCall, Unit unitVar)
        {
            // The icon is drawn at size 24 and the hint text below at size 16, so the icon stands
            // out next to the text.
            FontSizeValue iconSize = Fonts.size(24d);
            // The capacity of 4 matches the four Add calls that follow, one each for font family,
            // size, text and color; the text builder below is sized 3 and the tap builder 1 for
            // the same reason.
            var iconAttribs = new AttributesBuilder(4);
            iconAttribs.Add<string>(ViewAttributes.FontFamilyAttribKey, newCallFont);
            iconAttribs.Add<FontSizeValue>(ViewAttributes.FontSizeAttribKey, iconSize);
            iconAttribs.Add<string>(ViewAttributes.TextAttribKey, newCall);
            iconAttribs.Add<Color>(ViewAttributes.TextColorAttribKey, Colors.sea_green);
            // The font and glyph come from the caller as newCallFont and newCall, and the color is
            // fixed to Colors.sea_green, so the icon keeps its color whatever font is passed in.
            ViewElement icon = ViewElement.Create<Label>(new LabelFactory(), new LabelUpdater(), new LabelChangeHandler(), iconAttribs);

            // The hint text is read from the localization resources each time this runs, so it
            // follows the current UI culture rather than a fixed string.
            string newCallText = global::Localization.Resources.CallsPage_NewCall;
            FontSizeValue textSize = Fonts.size(16d);
            // newCallTextMargin turns the values 16 and 14 into the label's Thickness; how they
            // are spread over the four sides is decided there.
            Thickness textMargin = newCallTextMargin(16d, 14d);
            var textAttribs = new AttributesBuilder(3);
            textAttribs.Add<Thickness>(ViewAttributes.MarginAttribKey, textMargin);
            textAttribs.Add<FontSizeValue>(ViewAttributes.FontSizeAttribKey, textSize);
            textAttribs.Add<string>(ViewAttributes.TextAttribKey, newCallText);
            // This label is created with the HintLabel factory, updater and change handler rather
            // than the Label ones used for the icon.
            ViewElement text = ViewElement.Create<Label>(new HintLabelFactory(), new HintLabelUpdater(), new HintLabelChangeHandler(), textAttribs);

            // Cons puts icon at the head and text after it, so the row lists the icon first and
            // the hint text second.
            var children = FSharpOption<FSharpList<ViewElement>>.Some(
                FSharpList<ViewElement>.Cons(icon, FSharpList<ViewElement>.Cons(text, FSharpList<ViewElement>.Empty)));

            // CallTapCommand keeps dispatch and is stored under the command key, so each tap runs
            // it with unit and sends a Message through dispatch.
            FSharpFunc<Unit, Unit> onTap = new CallTapCommand(dispatch);
            var tapAttribs = new AttributesBuilder(1);
            tapAttribs.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, onTap);
            ViewElement tap = ViewElement.Create<TapGestureRecognizer>(new TapGestureFactory(), new TapGestureUpdater(), new TapGestureChangeHandler(), tapAttribs);

            // The levels are built from the innermost outward because each Pack needs its finished
            // inner tuple as its last argument. The innermost one is a real one-item Tuple because
            // the eight-item Tuple constructor throws ArgumentException when its last argument is
            // not itself a tuple.
            var level10 = Pack(
                FSharpOption<int>.None, FSharpOption<object>.None, FSharpOption<double>.None, FSharpOption<double>.None,
                FSharpOption<FSharpFunc<FocusEventArgs, Unit>>.None, FSharpOption<LayoutOptions>.None, FSharpOption<IVisual>.None,
                Tuple.Create(FSharpOption<double>.None));
            var level9 = Pack(
                FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>.None, FSharpOption<double>.None, FSharpOption<Style>.None,
                FSharpOption<FSharpList<string>>.None, FSharpOption<string>.None, FSharpOption<FSharpList<StyleSheet>>.None,
                FSharpOption<FSharpList<Style>>.None, level10);
            var level8 = Pack(
                FSharpOption<Color>.None, FSharpOption<bool>.None, FSharpOption<Color>.None, FSharpOption<Color>.None,
                FSharpOption<Color>.None, FSharpOption<ViewElement>.None, FSharpOption<Color>.None, level9);
            var level7 = Pack(
                FSharpOption<Color>.None, FSharpOption<bool>.None, FSharpOption<bool>.None, FSharpOption<PresentationMode>.None,
                FSharpOption<ViewElement>.None, FSharpOption<Color>.None, FSharpOption<Color>.None, level8);
            var level6 = Pack(
                FSharpOption<double>.None, FSharpOption<double>.None, FSharpOption<double>.None, FSharpOption<ViewElement>.None,
                FSharpOption<Color>.None, FSharpOption<Color>.None, FSharpOption<FlyoutBehavior>.None, level7);
            // This is the one value set at this level: the stack's orientation is Horizontal,
            // which puts the icon and the hint text on one line.
            var level5 = Pack(
                FSharpOption<StackOrientation>.Some(StackOrientation.Horizontal), FSharpOption<Thickness>.None,
                FSharpOption<ViewRef<StackLayout>>.None, FSharpOption<FSharpList<Tuple<string, object>>>.None,
                FSharpOption<double>.None, FSharpOption<double>.None, FSharpOption<double>.None, level6);
            // The Thickness slot gets 16 on the left, top and right and 8 on the bottom, in
            // Xamarin's left, top, right, bottom order, which leaves less space under the row than
            // around its other sides.
            var level4 = Pack(
                FSharpOption<bool>.None, FSharpOption<string>.None, FSharpOption<Thickness>.Some(new Thickness(16d, 16d, 16d, 8d)),
                FSharpOption<ViewElement>.None, FSharpOption<double>.None, FSharpOption<double>.None, FSharpOption<double>.None, level5);
            // The tap recognizer goes in the first slot of this level as a one-item list, separate
            // from the icon and text list in the outermost level.
            var level3 = Pack(
                FSharpOption<FSharpList<ViewElement>>.Some(FSharpList<ViewElement>.Cons(tap, FSharpList<ViewElement>.Empty)),
                FSharpOption<double>.None, FSharpOption<LayoutOptions>.None,
                FSharpOption<bool>.None, FSharpOption<bool>.None, FSharpOption<bool>.None, FSharpOption<bool>.None, level4);
            var level2 = Pack(
                FSharpOption<bool>.None, FSharpOption<string>.None, FSharpOption<ViewElement>.None,
                FSharpOption<FSharpFunc<StackLayout, Unit>>.None, FSharpOption<FSharpList<ViewElement>>.None,
                FSharpOption<FlowDirection>.None, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>.None, level3);
            // The outermost level carries the icon and text list in its first slot; its last slot
            // links down through all nine inner levels.
            return Pack(
                children, FSharpOption<double>.None, FSharpOption<double>.None, FSharpOption<string>.None,
                FSharpOption<ViewElement>.None, FSharpOption<Color>.None, FSharpOption<FSharpList<ViewElement>>.None, level2);
        }

        /// <summary>
        /// Each call makes one level of the chain, so nesting calls whose last argument is the
        /// result of a deeper call gives tuples with more than seven values.
        /// </summary>
        private static Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> Pack<T1, T2, T3, T4, T5, T6, T7, TRest>(
            T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, TRest rest)
        {
            return new Tuple<T1, T2, T3, T4, T5, T6, T7, TRest>(item1, item2, item3, item4, item5, item6, item7, rest);
        }
    }
}
