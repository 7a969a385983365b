/*
 * Builds the view parameters for a horizontal row that pairs a label with a link input field. The
 * label shows model.LinkPrefix, and the input is bound to model.CreateChannelModel.Link. Text
 * edits in the input go back through dispatch via the handler built around it. Both views share
 * one character spacing and one font size, so they render with matching text. The result is a
 * 71-slot nested tuple whose slot types must line up with the declared return type, and Pack
 * builds each level of it.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using LabelParams = Messenger.StartPage.LabelParams;
namespace Messenger
{
    public static partial class CreateChannelPage
    {
        /// <summary>
        /// Fills only four of the 71 slots: the child list, two LayoutOptions values and the stack
        /// orientation. All other slots are None. The unitVar argument is not read.
        /// </summary>
        internal static Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<FSharpList<ViewElement>>, Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<global::Xamarin.Forms.StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<global::Xamarin.Forms.FlowDirection>, FSharpOption<FSharpFunc<global::Xamarin.Forms.FocusEventArgs, Unit>>, Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<global::Xamarin.Forms.LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<global::Xamarin.Forms.Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<global::Xamarin.Forms.StackOrientation>, FSharpOption<global::Xamarin.Forms.Thickness>, FSharpOption<ViewRef<global::Xamarin.Forms.StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<global::Xamarin.Forms.FlyoutBehavior>, Tuple<FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<global::Xamarin.Forms.PresentationMode>, FSharpOption<ViewElement>, FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<global::Xamarin.Forms.Color>, Tuple<FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<bool>, FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<global::Xamarin.Forms.Color>, FSharpOption<ViewElement>, FSharpOption<global::Xamarin.Forms.Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<global::Xamarin.Forms.Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<global::Xamarin.Forms.StyleSheets.StyleSheet>>, FSharpOption<FSharpList<global::Xamarin.Forms.Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<global::Xamarin.Forms.FocusEventArgs, Unit>>, FSharpOption<global::Xamarin.Forms.LayoutOptions>, FSharpOption<global::Xamarin.Forms.IVisual>, Tuple<FSharpOption<double>>>>>>>>>>>> BuildPageParams(Model model, FSharpFunc<Message, Unit> dispatch, Unit unitVar)
        {
            // The spacing depends only on the platform check: 0.5 on Android and -0.41 everywhere
            // else. The same value is given to both the label and the input, so their text spacing
            // matches.
            double characterSpacing = Runtime.isAndroid ? 0.5 : -0.41;
            // Computed once and reused by both views so the prefix and the typed link show at the
            // same size.
            var fontSize = LabelParams.getFontSize(16.0, 17.0);

            // The capacity of 5 matches the five attributes added below. If an attribute is added
            // or removed, this number should change with it.
            var labelAttributes = new AttributesBuilder(5);
            labelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
            labelAttributes.Add(ViewAttributes.CharacterSpacingAttribKey, characterSpacing);
            labelAttributes.Add(ViewAttributes.FontSizeAttribKey, fontSize);
            // The label text comes straight from the model. It is read again on every build, so a
            // change to LinkPrefix shows up on the next render.
            labelAttributes.Add(ViewAttributes.TextAttribKey, model.LinkPrefix);
            labelAttributes.Add(ViewAttributes.TextColorAttribKey, global::Xamarin.Forms.Color.Black);
            // Creates the label description from a factory, an updater and a child updater. The
            // attributes set above are the only values it receives.
            ViewElement prefixLabel = ViewElement.Create<global::Xamarin.Forms.Label>(new LabelFactory7(), new LabelUpdater9(), new LabelChildUpdater(), labelAttributes);

            // The capacity of 11 matches the eleven attributes added on the lines that follow.
            var inputAttributes = new AttributesBuilder(11);
            // The flow direction comes from Local rather than from the model, so this row's text
            // direction follows that shared setting.
            inputAttributes.Add(ViewAttributes.FlowDirectionAttribKey, Local.flowDirection);
            inputAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            inputAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
            inputAttributes.Add(ViewAttributes.CharacterSpacingAttribKey, characterSpacing);
            inputAttributes.Add(ViewAttributes.PlaceholderAttribKey, global::Localization.Resources.CreateChannelPage_PlaceLink);
            inputAttributes.Add(ViewAttributes.PlaceholderColorAttribKey, Colors.basic_dark038);
            // Binds the field to the model's current link, which makes the input show whatever the
            // model holds on each render.
            inputAttributes.Add(ViewAttributes.TextAttribKey, model.CreateChannelModel.Link);
            // The handler object captures dispatch, and its Invoke method is wrapped as a
            // TextChanged event handler. This is the only route from user edits in this row back
            // to dispatch.
            inputAttributes.Add(ViewAttributes.TextChangedAttribKey, new EventHandler<global::Xamarin.Forms.TextChangedEventArgs>(new TextChangedHandler3(dispatch).Invoke));
            // The clear button appears only while the field is being edited.
            inputAttributes.Add(ViewAttributes.ClearButtonVisibilityAttribKey, global::Xamarin.Forms.ClearButtonVisibility.WhileEditing);
            inputAttributes.Add(ViewAttributes.FontSizeAttribKey, fontSize);
            // Text prediction is turned off for this field.
            inputAttributes.Add(ViewAttributes.IsTextPredictionEnabledAttribKey, false);
            // Builds the input view from a factory, an ElementUpdater and a keyed no-op updater
            // for children. Its attributes are the eleven set above.
            ViewElement linkInput = ViewElement.Create<Messenger.Xamarin.InputField.InputFieldControl>(new InputFieldFactory4(), new ElementUpdater(), KeyedNoOpUpdater<object>(), inputAttributes);

            // F# lists are built by Cons from the tail outward, so this list holds prefixLabel
            // first and linkInput second. That order is the order in which they are placed in the
            // row.
            var children = FSharpList<ViewElement>.Cons(prefixLabel, FSharpList<ViewElement>.Cons(linkInput, FSharpList<ViewElement>.Empty));

            // Each Pack level holds seven values plus a rest tuple, and ten levels plus the final
            // one-item tuple give 70 + 1 = 71 slots. Counted in order, slot 1 is the child list
            // and slot 17 is StartAndExpand. Slot 29 is Horizontal, slot 69 is Start, and slot 71
            // is the last double. Many neighbouring slots share a type, such as double, Color or
            // bool. Putting a value one position off can therefore still compile while setting a
            // different parameter.
            return Pack(
                FSharpOption<FSharpList<ViewElement>>.Some(children),
                FSharpOption<double>.None,
                FSharpOption<double>.None,
                FSharpOption<string>.None,
                FSharpOption<ViewElement>.None,
                FSharpOption<global::Xamarin.Forms.Color>.None,
                FSharpOption<FSharpList<ViewElement>>.None,
                Pack(
                    FSharpOption<bool>.None,
                    FSharpOption<string>.None,
                    FSharpOption<ViewElement>.None,
                    FSharpOption<FSharpFunc<global::Xamarin.Forms.StackLayout, Unit>>.None,
                    FSharpOption<FSharpList<ViewElement>>.None,
                    FSharpOption<global::Xamarin.Forms.FlowDirection>.None,
                    FSharpOption<FSharpFunc<global::Xamarin.Forms.FocusEventArgs, Unit>>.None,
                    Pack(
                        FSharpOption<FSharpList<ViewElement>>.None,
                        FSharpOption<double>.None,
                        FSharpOption<global::Xamarin.Forms.LayoutOptions>.Some(global::Xamarin.Forms.LayoutOptions.StartAndExpand),
                        FSharpOption<bool>.None,
                        FSharpOption<bool>.None,
                        FSharpOption<bool>.None,
                        FSharpOption<bool>.None,
                        Pack(
                            FSharpOption<bool>.None,
                            FSharpOption<string>.None,
                            FSharpOption<global::Xamarin.Forms.Thickness>.None,
                            FSharpOption<ViewElement>.None,
                            FSharpOption<double>.None,
                            FSharpOption<double>.None,
                            FSharpOption<double>.None,
                            Pack(
                                FSharpOption<global::Xamarin.Forms.StackOrientation>.Some(global::Xamarin.Forms.StackOrientation.Horizontal),
                                FSharpOption<global::Xamarin.Forms.Thickness>.None,
                                FSharpOption<ViewRef<global::Xamarin.Forms.StackLayout>>.None,
                                FSharpOption<FSharpList<Tuple<string, object>>>.None,
                                FSharpOption<double>.None,
                                FSharpOption<double>.None,
                                FSharpOption<double>.None,
                                Pack(
                                    FSharpOption<double>.None,
                                    FSharpOption<double>.None,
                                    FSharpOption<double>.None,
                                    FSharpOption<ViewElement>.None,
                                    FSharpOption<global::Xamarin.Forms.Color>.None,
                                    FSharpOption<global::Xamarin.Forms.Color>.None,
                                    FSharpOption<global::Xamarin.Forms.FlyoutBehavior>.None,
                                    Pack(
                                        FSharpOption<global::Xamarin.Forms.Color>.None,
                                        FSharpOption<bool>.None,
                                        FSharpOption<bool>.None,
                                        FSharpOption<global::Xamarin.Forms.PresentationMode>.None,
                                        FSharpOption<ViewElement>.None,
                                        FSharpOption<global::Xamarin.Forms.Color>.None,
                                        FSharpOption<global::Xamarin.Forms.Color>.None,
                                        Pack(
                                            FSharpOption<global::Xamarin.Forms.Color>.None,
                                            FSharpOption<bool>.None,
                                            FSharpOption<global::Xamarin.Forms.Color>.None,
                                            FSharpOption<global::Xamarin.Forms.Color>.None,
                                            FSharpOption<global::Xamarin.Forms.Color>.None,
                                            FSharpOption<ViewElement>.None,
                                            FSharpOption<global::Xamarin.Forms.Color>.None,
                                            Pack(
                                                FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>.None,
                                                FSharpOption<double>.None,
                                                FSharpOption<global::Xamarin.Forms.Style>.None,
                                                FSharpOption<FSharpList<string>>.None,
                                                FSharpOption<string>.None,
                                                FSharpOption<FSharpList<global::Xamarin.Forms.StyleSheets.StyleSheet>>.None,
                                                FSharpOption<FSharpList<global::Xamarin.Forms.Style>>.None,
                                                Pack(
                                                    FSharpOption<int>.None,
                                                    FSharpOption<object>.None,
                                                    FSharpOption<double>.None,
                                                    FSharpOption<double>.None,
                                                    FSharpOption<FSharpFunc<global::Xamarin.Forms.FocusEventArgs, Unit>>.None,
                                                    FSharpOption<global::Xamarin.Forms.LayoutOptions>.Some(global::Xamarin.Forms.LayoutOptions.Start),
                                                    FSharpOption<global::Xamarin.Forms.IVisual>.None,
                                                    Tuple.Create(FSharpOption<double>.None)))))))))));
        }

        /// <summary>
        /// Exists so C# infers the eight type arguments from the values, instead of every level
        /// spelling out its own nested type. The eighth argument, rest, holds the next level. The
        /// innermost level is a one-item Tuple.Create, which makes every rest value itself a tuple,
        /// as the eight-item System.Tuple constructor requires.
        /// </summary>
        private static Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> Pack<T1, T2, T3, T4, T5, T6, T7, TRest>(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, TRest rest)
        {
            // Builds the tuple directly with its constructor. Tuple.Create is not used here
            // because its eight-argument form wraps the last value in one more tuple, which would
            // shift the shape away from the declared return type.
            return new Tuple<T1, T2, T3, T4, T5, T6, T7, TRest>(item1, item2, item3, item4, item5, item6, item7, rest);
        }
    }
}
