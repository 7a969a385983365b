/*
 * Builds the Fabulous view elements for the channel-name row of the create-channel page: a caption
 * label and an input field whose text comes from the model's ChannelName and whose edits go back
 * through dispatch. BuildView2 fills one attribute builder per element and turns each into a
 * ViewElement. It then packs both elements into the first slot of a long nested tuple of optional
 * settings, nesting one Group level after another. Group builds each eight-item level of that
 * tuple.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using Resources = Localization.Resources;

namespace Messenger
{
    public static partial class CreateChannelPage
    {
        /// <summary>
        /// Returns 71 optional values as ten seven-item Group levels plus a one-item tail. The
        /// first is Some list of [placeLabel; nameField], in that order. The only other Some is a
        /// Thickness(0, 8) at the third slot of the fourth level, item 24 overall. Every other slot
        /// is None. Callers must read items by this fixed position, so adding, removing or
        /// reordering a slot shifts every later one.
        /// </summary>
        internal static Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<FSharpList<ViewElement>>,
            Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<FlowDirection>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>,
            Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>,
            Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
            Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
            Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
            Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
            Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
            Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
            Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
            Tuple<FSharpOption<double>>>>>>>>>>>> BuildView2(Model model, FSharpFunc<Message, Unit> dispatch, Unit unitVar)
        {
            // Four attributes follow. Each Add comes before the builder is passed to
            // ViewElement.Create, so the label is created with all of them.
            var placeLabelAttribs = new AttributesBuilder(4);
            placeLabelAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
            // Thickness(16, 0) sets 16 units on the left and right and none above or below.
            placeLabelAttribs.Add(ViewAttributes.MarginAttribKey, new Thickness(16d, 0d));
            placeLabelAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(16d));
            // The caption text is read from the localized resources each time the view is built,
            // so it follows the current culture.
            placeLabelAttribs.Add(ViewAttributes.TextAttribKey, Resources.CreateChannelPage_PlaceName);
            // Pairs the Label type with a factory, an updater and an indexed attached-property
            // updater. Fabulous uses them to create the control and to apply attribute changes on
            // later renders.
            ViewElement placeLabel = ViewElement.Create<Label>(new LabelFactory2(), new LabelUpdater5(), new IndexedAttributeUpdater(), placeLabelAttribs);

            // Ten attributes follow. Any Some value in the options below would add one more
            // through its applier.
            var nameFieldAttribs = new AttributesBuilder(10);
            nameFieldAttribs.Add(ViewAttributes.BackgroundColorAttribKey, Color.White);
            // The field takes its flow direction from Local.flowDirection, so right-to-left
            // layouts mirror it.
            nameFieldAttribs.Add(ViewAttributes.FlowDirectionAttribKey, Local.flowDirection);
            // Opacity runs from 0 to 1. At 0.7 the white background lets some of what lies behind
            // it show through.
            nameFieldAttribs.Add(ViewAttributes.OpacityAttribKey, 0.7);
            nameFieldAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
            // Thickness(20, 19, 0, 0) means 20 on the left, 19 on top, and nothing on the right or
            // bottom.
            nameFieldAttribs.Add(ViewAttributes.MarginAttribKey, new Thickness(20d, 19d, 0d, 0d));
            nameFieldAttribs.Add(ViewAttributes.PlaceholderAttribKey, Resources.CreateChannelPage_NamePlaceholder);
            // The field shows model.ChannelName, so the text on screen is whatever the model holds
            // after each update.
            nameFieldAttribs.Add(ViewAttributes.TextAttribKey, model.ChannelName);
            nameFieldAttribs.Add(ViewAttributes.TextColorAttribKey, Color.Black);
            // Each text change runs ChannelNameChangedHandler.Invoke, which was built with
            // dispatch. That is how edits reach the model and come back through ChannelName above.
            nameFieldAttribs.Add(ViewAttributes.TextChangedAttribKey, new EventHandler<TextChangedEventArgs>(new ChannelNameChangedHandler(dispatch).Invoke));
            nameFieldAttribs.Add(ViewAttributes.ClearButtonVisibilityAttribKey, ClearButtonVisibility.WhileEditing);

            // These five options decide whether extra input-field attributes are added.
            // OptionModule.Iterate calls its function only for Some, so with all five None the
            // builder keeps exactly the ten attributes above.
            FSharpOption<bool> firstOption = FSharpOption<bool>.None;
            FSharpOption<bool> secondOption = FSharpOption<bool>.None;
            FSharpOption<double> cornerRadius = FSharpOption<double>.None;
            FSharpOption<bool> focusByDefault = FSharpOption<bool>.None;
            FSharpOption<bool> fourthOption = FSharpOption<bool>.None;

            // The factory is an F# function from unit to a new InputFieldControl.
            // ViewElement.Create calls it when the control has to be made.
            FSharpFunc<Unit, Xamarin.InputField.InputFieldControl> createNameField = new InputFieldFactory2();
            // To set one of these properties, change its option to Some. For example, cornerRadius
            // = Some 8.0 would make CornerRadiusSetter2 add that value to nameFieldAttribs before
            // Create.
            OptionModule.Iterate<bool>(new FirstBoolOptionApplier(nameFieldAttribs), firstOption);
            OptionModule.Iterate<bool>(new SecondBoolOptionApplier(nameFieldAttribs), secondOption);
            OptionModule.Iterate<double>(new CornerRadiusSetter2(nameFieldAttribs), cornerRadius);
            OptionModule.Iterate<bool>(new FocusByDefaultSetter(nameFieldAttribs), focusByDefault);
            OptionModule.Iterate<bool>(new FourthBoolOptionApplier(nameFieldAttribs), fourthOption);
            // The updater is curried: an optional previous element, then the new element, then the
            // live control. This lets it compare old and new attributes when applying changes.
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Xamarin.InputField.InputFieldControl, Unit>>> updateNameField = new ViewElementConditionFactory();
            // Create runs only after the option appliers, so any attribute they add is included.
            ViewElement nameField = ViewElement.Create<Xamarin.InputField.InputFieldControl>(createNameField, updateNameField, UpdateAttachedProperties<object>(), nameFieldAttribs);

            // The two elements appear as an F# list built with Cons, label first. The order in the
            // list is the order they are laid out.
            return Group(
                FSharpOption<FSharpList<ViewElement>>.Some(FSharpList<ViewElement>.Cons(placeLabel, FSharpList<ViewElement>.Cons(nameField, FSharpList<ViewElement>.Empty))),
                FSharpOption<double>.None,
                FSharpOption<double>.None,
                FSharpOption<string>.None,
                FSharpOption<ViewElement>.None,
                FSharpOption<Color>.None,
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
                        FSharpOption<FSharpList<ViewElement>>.None,
                        FSharpOption<double>.None,
                        FSharpOption<LayoutOptions>.None,
                        FSharpOption<bool>.None,
                        FSharpOption<bool>.None,
                        FSharpOption<bool>.None,
                        FSharpOption<bool>.None,
                        Group(
                            FSharpOption<bool>.None,
                            FSharpOption<string>.None,
                            FSharpOption<Thickness>.Some(new Thickness(0d, 8d)),
                            FSharpOption<ViewElement>.None,
                            FSharpOption<double>.None,
                            FSharpOption<double>.None,
                            FSharpOption<double>.None,
                            Group(
                                FSharpOption<StackOrientation>.None,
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
                                                FSharpOption<double>.None,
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
                                                    new Tuple<FSharpOption<double>>(FSharpOption<double>.None)))))))))));
        }

        /// <summary>
        /// System.Tuple holds at most seven items directly. Anything beyond that must go in the
        /// eighth, TRest, as another tuple, so each Group call forms one level of the chain.
        /// </summary>
        private static Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> Group<T1, T2, T3, T4, T5, T6, T7, TRest>(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, TRest rest)
        {
            // Items keep their argument order. The last one, rest, becomes the Rest property that
            // the next level hangs from.
            return new Tuple<T1, T2, T3, T4, T5, T6, T7, TRest>(item1, item2, item3, item4, item5, item6, item7, rest);
        }
    }
}
