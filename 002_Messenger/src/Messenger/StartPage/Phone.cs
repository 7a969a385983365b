/*
 * Turns a PhoneInfo model into a Fabulous view description for a horizontal row with two children:
 * a static "+" label and an editable numeric field. Each child's attributes go into an
 * AttributesBuilder whose capacity is worked out in advance, and each child is then wrapped into a
 * ViewElement with its own create and update functions. Typed text does not reach dispatch
 * directly: the TextChanged event passes through a .NET delegate wrapper into a debounced F#
 * function, and only that function calls dispatch with the model captured here. The method only
 * reads the model and returns the row as a positional tuple of options, where F# None is passed as
 * null.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using StyleSheet = Xamarin.Forms.StyleSheets.StyleSheet;

namespace Messenger.StartPage
{
    using Messenger.StartPage.Models;
    using Messenger.StartPage.Models;
    public static partial class Phone
    {
        /// <summary>
        /// Builds the arguments for a horizontal row: a "+" label followed by a bold numeric field
        /// of up to four digits. Its text is bound to model.codeText, and edits are reported to
        /// dispatch through a debounced handler. The result is returned as one flat list of
        /// optional settings packed in nested tuples, where almost every slot is None.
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
            Tuple<FSharpOption<double>>>>>>>>>>>> CreateView(
            FSharpFunc<Message, Unit> dispatch, PhoneInfo model, Unit unitVar)
        {
            // Label and field each call Fonts.size(18) separately at 37 and 56, so changing one
            // size leaves the other unchanged.
            var size = Fonts.size(18);
            // The label is centred horizontally, while the variable named end actually holds
            // LayoutOptions.Fill for the vertical axis.
            LayoutOptions fromLengthScale = LayoutOptions.Center;
            // Thickness takes left, top, right, bottom. The label's right margin is 0 and the
            // field's left margin at 59 is also 0, so the "+" sits directly against the digits.
            // Both use 4 on top and 6 on the bottom, which keeps them vertically level.
            var thickness = new Thickness(8, 4, 0, 6);
            Color black = Color.Black;
            var end = LayoutOptions.Fill;
            // The capacity of 9 equals the nine Add calls that follow for the label: three layout
            // entries and six text entries. Adding or removing a label attribute means changing
            // this number too.
            var builder = new AttributesBuilder(9);
            builder.Add(ViewAttributes.HorizontalOptionsAttribKey, fromLengthScale);
            builder.Add(ViewAttributes.MarginAttribKey, thickness);
            builder.Add(ViewAttributes.VerticalOptionsAttribKey, end);
            var attributesBuilder = builder;
            attributesBuilder.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
            attributesBuilder.Add(ViewAttributes.FontSizeAttribKey, size);
            attributesBuilder.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Start);
            // The "+" is a literal that is never read from the model, so only the field after it
            // changes between renders.
            attributesBuilder.Add(ViewAttributes.TextAttribKey, "+");
            attributesBuilder.Add(ViewAttributes.TextColorAttribKey, black);
            attributesBuilder.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
            // Builds the label element from its factory, updater and reuse check. It becomes the
            // first item of the row list at 107.
            ViewElement raised = ViewElement.Create<Label>(new Phone.LabelFactory(), new Phone.LabelUpdater(), new Phone.CanReuseLabel(), attributesBuilder);
            // Read once here and added as the field's Text at 93, so the field always shows the
            // model's code as it was when this view was built.
            string codeText = model.codeText;
            // Wrapped in Some and unwrapped again with .Value at 84. Because it is built with
            // Some, that .Value cannot fail.
            FSharpOption<FlowDirection> some = FSharpOption<FlowDirection>.Some(Local.flowDirection);
            var size2 = Fonts.size(18);
            var fromLengthScale2 = LayoutOptions.Center;
            // A numeric keyboard only affects which keys are offered. The four-digit cap is the
            // separate MaxLength attribute at 90.
            Keyboard numeric = Keyboard.Numeric;
            var thickness2 = new Thickness(0, 4, 4, 6);
            // A None double option. Its Iterate call at 103 therefore never runs
            // ApplyDoubleOption.
            var value = FSharpOption<double>.None;
            ViewRef<InputFieldControl> inputRef = model.allPhoneCodes;
            // InvokeFast applies the curried debounce to 500 and then to the handler in one call.
            // The result is a single function of TextChangedEventArgs. The handler is built with
            // dispatch and this render's model, so what it dispatches comes from that model.
            FSharpFunc<TextChangedEventArgs, Unit> debouncedTextChanged = FSharpFunc<int, FSharpFunc<TextChangedEventArgs, Unit>>.InvokeFast<FSharpFunc<TextChangedEventArgs, Unit>>(
                ViewHelpers.debounce<TextChangedEventArgs>(), 500, new Phone.TextChangedHandler(dispatch, model));
            // These three null bool options are F# None values. Their Iterate calls at 101, 102
            // and 105 do nothing.
            FSharpOption<bool> none = null;
            FSharpOption<bool> none2 = null;
            FSharpOption<bool> none3 = null;
            // This is true both for null and for an empty string. It is the only optional flag set
            // on the field, and it tracks the same model.codeText text that is bound as the field's
            // Text.
            FSharpOption<bool> some2 = FSharpOption<bool>.Some(string.IsNullOrEmpty(model.codeText));
            // One entry per optional attribute, in the same order as the Iterate calls at 101–105:
            // first flag, second flag, double, third flag, fourth flag. Only the fourth entry is
            // 1, because some2 is the only Some. The sum is 0+0+0+1+0 = 1. If any of those options
            // becomes Some, its entry here must become 1 or the builder's capacity will no longer
            // match.
            FSharpList<int> attributeCounts = FSharpList<int>.Cons(0, FSharpList<int>.Cons(0, FSharpList<int>.Cons(0, FSharpList<int>.Cons(1, FSharpList<int>.Cons(0, FSharpList<int>.Empty)))));
            int attributeCount = 0;
            foreach (int count in attributeCounts)
            {
                // The sum is checked, so an overflow would throw instead of wrapping around. With
                // these small counts it stays at 1.
                attributeCount = checked(attributeCount + count);
            }
            // With attributeCount = 1, the capacity is 1 + 15 = 16: the fifteen Adds from 81 to 99
            // plus the one attribute that ApplyThirdFlag can add at 104.
            var builder2 = new AttributesBuilder(attributeCount + 15);
            // The element is tied to the ref held in model.allPhoneCodes, so code holding the model can
            // reach the live InputFieldControl. It is added first and counts toward the fifteen
            // fixed attributes.
            builder2.Add(ViewElement.RefAttribKey, inputRef.Unbox);
            var attributesBuilder2 = builder2;
            // The field has its own background colour, while the label sets none.
            attributesBuilder2.Add(ViewAttributes.BackgroundColorAttribKey, Colors.inputBackground);
            // Uses the same flow direction wrapped at 55, so the field follows the flow direction
            // set in Local.
            attributesBuilder2.Add(ViewAttributes.FlowDirectionAttribKey, some.Value);
            var attributesBuilder3 = attributesBuilder2;
            // Centred horizontally like the label, but the field sets no vertical options, while
            // the label uses Fill.
            attributesBuilder3.Add(ViewAttributes.HorizontalOptionsAttribKey, fromLengthScale2);
            attributesBuilder3.Add(ViewAttributes.MarginAttribKey, thickness2);
            var attributesBuilder4 = attributesBuilder3;
            // Keyboard, MaxLength, placeholder and its colour only shape input and the empty
            // state. The bound value comes from Text at 93.
            attributesBuilder4.Add(ViewAttributes.KeyboardAttribKey, numeric);
            // MaxLength 4 and the four-character "XXXX" placeholder have the same width, so the
            // hint matches the longest allowed code.
            attributesBuilder4.Add(ViewAttributes.MaxLengthAttribKey, 4);
            attributesBuilder4.Add(ViewAttributes.PlaceholderAttribKey, "XXXX");
            attributesBuilder4.Add(ViewAttributes.PlaceholderColorAttribKey, Colors.black02);
            // Text is set from the model on every build. What the user types only comes back to
            // this field through dispatch and a newer model.
            attributesBuilder4.Add(ViewAttributes.TextAttribKey, codeText);
            attributesBuilder4.Add(ViewAttributes.TextColorAttribKey, black);
            // The F# debounced function is turned into an EventHandler delegate through
            // TextChangedEventWrapper.Invoke, because the attribute holds a .NET event handler and
            // not an F# function value.
            attributesBuilder4.Add(ViewAttributes.TextChangedAttribKey, new EventHandler<TextChangedEventArgs>(new Phone.TextChangedEventWrapper(debouncedTextChanged).Invoke));
            var attributesBuilder5 = attributesBuilder4;
            // Only the field is bold. The label at 47 uses the same font family without
            // FontAttributes, so the "+" stays regular weight.
            attributesBuilder5.Add(ViewAttributes.FontAttributesAttribKey, FontAttributes.Bold);
            attributesBuilder5.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
            attributesBuilder5.Add(ViewAttributes.FontSizeAttribKey, size2);
            // The create function for the field control. It is passed together with the updater
            // from 106 into ViewElement.Create at 107.
            FSharpFunc<Unit, InputFieldControl> createInputField = new Phone.CreateInputField();
            // OptionModule.Iterate calls its function only for Some. With none2 null,
            // ApplyFirstFlag never runs and adds nothing.
            OptionModule.Iterate<bool>(new Phone.ApplyFirstFlag(attributesBuilder5), none2);
            OptionModule.Iterate<bool>(new Phone.ApplySecondFlag(attributesBuilder5), none);
            // value is None, so ApplyDoubleOption is skipped and no double attribute is added.
            OptionModule.Iterate<double>(new Phone.ApplyDoubleOption(attributesBuilder5), value);
            // Iterate also runs for Some(false), so ApplyThirdFlag is called on every build, with
            // true when codeText is null or empty and false otherwise. That is why its count at 71
            // is a fixed 1 and not 0 or 1 depending on the text.
            OptionModule.Iterate<bool>(new Phone.ApplyThirdFlag(attributesBuilder5), some2);
            // none3 is null, so ApplyFourthFlag is skipped like the other None options.
            OptionModule.Iterate<bool>(new Phone.ApplyFourthFlag(attributesBuilder5), none3);
            // The updater is curried: it takes a value option of ViewElement, then a ViewElement,
            // then the InputFieldControl, and returns unit.
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<InputFieldControl, Unit>>> updateInputField = new Phone.InputFieldAttributeUpdater();
            // The list order sets the visual order in the horizontal row: the label element first,
            // then the field. The field is built from attributesBuilder5 after all the optional
            // attributes above have been applied.
            FSharpList<ViewElement> list = FSharpList<ViewElement>.Cons(raised, FSharpList<ViewElement>.Cons(
                ViewElement.Create<InputFieldControl>(createInputField, updateInputField, updateAttachedProperties<object>(), attributesBuilder5), FSharpList<ViewElement>.Empty));
            // Only five slots of the nested tuple are Some: the two-element child list in the
            // first slot, a zero Thickness in the fourth level, Horizontal orientation and another
            // zero Thickness at the start of the fifth level, and a zero double in the ninth
            // level. Every other null is an F# None. Slots are positional, so a value put one
            // place off lands on a different setting of the same type without any compile error.
            return new Tuple<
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
                Tuple<FSharpOption<double>>>>>>>>>>>>(
                FSharpOption<FSharpList<ViewElement>>.Some(list), null, null, null, null, null, null,
                new Tuple<
                    FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<FlowDirection>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>,
                    Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>,
                    Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
                    Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
                    Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
                    Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
                    Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
                    Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
                    Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                    Tuple<FSharpOption<double>>>>>>>>>>>(
                    null, null, null, null, null, null, null,
                    new Tuple<
                        FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>,
                        Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
                        Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
                        Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
                        Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
                        Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
                        Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
                        Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                        Tuple<FSharpOption<double>>>>>>>>>>(
                        null, null, null, null, null, null, null,
                        new Tuple<
                            FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
                            Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
                            Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
                            Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
                            Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
                            Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
                            Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                            Tuple<FSharpOption<double>>>>>>>>>(
                            null, null, FSharpOption<Thickness>.Some(new Thickness(0)), null, null, null, null,
                            new Tuple<
                                FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
                                Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
                                Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
                                Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
                                Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
                                Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                                Tuple<FSharpOption<double>>>>>>>>(
                                FSharpOption<StackOrientation>.Some(StackOrientation.Horizontal), FSharpOption<Thickness>.Some(new Thickness(0)), null, null, null, null, null,
                                new Tuple<
                                    FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
                                    Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
                                    Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
                                    Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
                                    Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                                    Tuple<FSharpOption<double>>>>>>>(
                                    null, null, null, null, null, null, null,
                                    new Tuple<
                                        FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
                                        Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
                                        Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
                                        Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                                        Tuple<FSharpOption<double>>>>>>(
                                        null, null, null, null, null, null, null,
                                        new Tuple<
                                            FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
                                            Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
                                            Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                                            Tuple<FSharpOption<double>>>>>(
                                            null, null, null, null, null, null, null,
                                            new Tuple<
                                                FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
                                                Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                                                Tuple<FSharpOption<double>>>>(
                                                null, FSharpOption<double>.Some(0), null, null, null, null, null,
                                                new Tuple<
                                                    FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
                                                    Tuple<FSharpOption<double>>>(
                                                    null, null, null, null, null, null, null,
                                                    new Tuple<FSharpOption<double>>(null)))))))))));
        }
    }
}
