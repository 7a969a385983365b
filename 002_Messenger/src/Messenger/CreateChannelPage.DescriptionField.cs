/*
 * Builds the description section of the create-channel page as a Fabulous view description: a
 * caption label stacked above an input field that shows the model's description. Each child is
 * described by an AttributesBuilder filled with key/value pairs and turned into a ViewElement
 * together with factory, updater and keyed-updater objects. The framework later creates or updates
 * the real controls from these. Typing in the field runs a handler wrapping the dispatch function,
 * so edits travel back as messages rather than changing the model directly. The result is a deeply
 * nested tuple of F# options: the two children fill the first slot, one Thickness sits in a nested
 * slot, and every other slot is None.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using Colors = Xamarin.Forms.Color;

namespace Messenger {
  public static partial class CreateChannelPage {
    /// <summary>
    /// Returns its settings as nested System.Tuple values, because a Tuple holds at most eight
    /// items and the eighth (Rest) nests the next group. Each slot is an F# option, and a null
    /// FSharpOption is None, so every slot passed null below means "not set". The Unit parameter
    /// carries no data. The model is only read for its Description, and dispatch is only captured
    /// by the text-changed handler.
    /// </summary>
    internal static Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<FSharpList<ViewElement>>, Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<FlowDirection>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>>>>>>>> BuildView(CreateChannelPage.Model model, FSharpFunc<CreateChannelPage.Message, Unit> dispatch, Unit unitVar) {
      // The caption text is read from the localization resources each time the view is built.
      var captionText = global::Localization.Resources.CreateChannelPage_Description;
      // Despite the name, this white goes to the label's background colour below, not its text
      // colour.
      var captionColor = Color.White;
      // Fonts.size wraps the raw 16.0 in Fabulous's font-size value. The Add call below therefore
      // infers its type from this variable instead of naming it.
      var captionFontSize = Fonts.size(16.0);
      // Start keeps the caption at its natural width on the leading side instead of stretching it.
      var captionOptions = LayoutOptions.Start;
      // This two-argument Thickness sets 16 on the left and right and 0 on the top and bottom.
      var captionMargin = new Thickness(16.0, 0.0);
      // The capacity of 5 matches the five Add calls that follow; keep it in step when an
      // attribute is added or removed.
      var captionAttributes = new AttributesBuilder(5);
      captionAttributes.Add<Color>(ViewAttributes.BackgroundColorAttribKey, captionColor);
      captionAttributes.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, captionOptions);
      captionAttributes.Add<Thickness>(ViewAttributes.MarginAttribKey, captionMargin);
      captionAttributes.Add(ViewAttributes.FontSizeAttribKey, captionFontSize);
      captionAttributes.Add<string>(ViewAttributes.TextAttribKey, captionText);
      // This only describes a Label; the factory, updater and keyed-updater objects are what the
      // framework uses to build or patch the real control on each render.
      var captionLabel = ViewElement.Create<Label>(new LabelFactory4(), new LabelUpdater7(), new LabelKeyedUpdater(), captionAttributes);

      // The field's text is bound to the model on every build. The model must therefore hold
      // whatever the user has typed, or each rebuild would push the old value back into the field.
      var descriptionText = model.Description;
      var fieldColor = Color.White;
      // Wrapped in Some and read back with .Value below, so the field always gets
      // Local.flowDirection.
      var flowDirection = FSharpOption<FlowDirection>.Some(Local.flowDirection);
      var fieldOptions = LayoutOptions.FillAndExpand;
      // Four-argument Thickness: 20 left, 19 top, 0 right, 0 bottom.
      var fieldMargin = new Thickness(20.0, 19.0, 0.0, 0.0);
      var placeholder = global::Localization.Resources.CreateChannelPage_PlaceDescription;
      // This double option and the four bool options below are all None. The Iterate calls further
      // down therefore add nothing for them.
      FSharpOption<double> doubleOption = null;
      var textColor = Color.Black;
      FSharpOption<bool> secondFlag = null;
      FSharpOption<bool> firstFlag = null;
      FSharpOption<bool> fourthFlag = null;
      FSharpOption<bool> thirdFlag = null;

      // One zero per optional setting above (five in all), counting how many of them add an
      // attribute. All five are None, so each entry is 0.
      var optionalCounts = FSharpList<int>.Cons(0, FSharpList<int>.Cons(0, FSharpList<int>.Cons(0, FSharpList<int>.Cons(0, FSharpList<int>.Cons(0, FSharpList<int>.Empty)))));
      var optionalCount = 0;
      foreach (var count in optionalCounts) {
        // Checked addition throws OverflowException rather than wrapping. With five zeros the sum
        // here stays 0.
        optionalCount = checked(optionalCount + count);
      }
      // Ten fixed attributes are added below. Trace: 0 + 0 + 0 + 0 + 0 = 0, then 0 + 10 = 10, the
      // exact capacity used next.
      var fieldAttributeCount = optionalCount + 10;

      var fieldAttributes = new AttributesBuilder(fieldAttributeCount);
      fieldAttributes.Add<Color>(ViewAttributes.BackgroundColorAttribKey, fieldColor);
      fieldAttributes.Add<FlowDirection>(ViewAttributes.FlowDirectionAttribKey, flowDirection.Value);
      // The field is drawn at 70% opacity, so the white background and black text appear slightly
      // faded.
      fieldAttributes.Add<double>(ViewAttributes.OpacityAttribKey, 0.7);
      // FillAndExpand lets the field take the remaining horizontal space, unlike the caption's
      // Start.
      fieldAttributes.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, fieldOptions);
      fieldAttributes.Add<Thickness>(ViewAttributes.MarginAttribKey, fieldMargin);
      fieldAttributes.Add<string>(ViewAttributes.PlaceholderAttribKey, placeholder);
      fieldAttributes.Add<string>(ViewAttributes.TextAttribKey, descriptionText);
      fieldAttributes.Add<Color>(ViewAttributes.TextColorAttribKey, textColor);
      // TextChangedHandler2 captures dispatch, and its Invoke method becomes the TextChanged
      // handler. This is the only way edits in the field reach the update loop from this view.
      fieldAttributes.Add<EventHandler<TextChangedEventArgs>>(ViewAttributes.TextChangedAttribKey, new EventHandler<TextChangedEventArgs>(new TextChangedHandler2(dispatch).Invoke));
      // The clear button is shown only while the field is being edited.
      fieldAttributes.Add<ClearButtonVisibility>(ViewAttributes.ClearButtonVisibilityAttribKey, ClearButtonVisibility.WhileEditing);

      // Called with unit when the framework needs a fresh InputFieldControl, that is, when there
      // is no earlier control to update.
      FSharpFunc<Unit, InputFieldControl> createInputField = new InputFieldFactory3();
      // OptionModule.Iterate runs the closure only when the option is Some, adding that attribute
      // to fieldAttributes. With all five options None, the builder keeps exactly the ten
      // attributes already added. The order of these calls sets the order of any attributes they
      // add.
      OptionModule.Iterate<bool>(new ApplyFirstBoolOption(fieldAttributes), firstFlag);
      OptionModule.Iterate<bool>(new ApplySecondBoolOption(fieldAttributes), secondFlag);
      OptionModule.Iterate<double>(new ApplyDoubleOption(fieldAttributes), doubleOption);
      OptionModule.Iterate<bool>(new ApplyThirdBoolOption(fieldAttributes), thirdFlag);
      OptionModule.Iterate<bool>(new ApplyFourthBoolOption(fieldAttributes), fourthFlag);
      // The updater receives the previous element as a value option, ValueNone when there is none.
      // It also gets the new element and the live control, so it can apply only the attributes
      // that changed.
      FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<InputFieldControl, Unit>>> updateInputField = new InputFieldUpdater();

      // IgnoreKeyedUpdate<object>() fills the keyed-updater slot; the factory, updater and the ten
      // attributes gathered above complete the field's description.
      var descriptionField = ViewElement.Create<InputFieldControl>(createInputField, updateInputField, IgnoreKeyedUpdate<object>(), fieldAttributes);
      // List order is layout order: the caption comes first, then the description field.
      var children = FSharpList<ViewElement>.Cons(captionLabel, FSharpList<ViewElement>.Cons(descriptionField, FSharpList<ViewElement>.Empty));

      // The nested options are built from the innermost group outwards, each group becoming the
      // eighth item of the next. This innermost group holds seven None values plus a one-item
      // tuple that is also None.
      var focusOptions = new Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>(null, null, null, null, null, null, null, new Tuple<FSharpOption<double>>(null));
      // All seven leading slots are None; the group only carries the inner options forward.
      var styleOptions = new Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>(null, null, null, null, null, null, null, focusOptions);
      // Every slot here is None as well, passing the inner groups outwards unchanged.
      var colorOptions = new Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>(null, null, null, null, null, null, null, styleOptions);
      // Again every leading slot is None.
      var presentationOptions = new Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>>(null, null, null, null, null, null, null, colorOptions);
      // All seven leading slots are None; only the nesting is kept.
      var sizeOptions = new Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>>>(null, null, null, null, null, null, null, presentationOptions);
      // Leading slots are None; the nested groups built so far become this group's eighth item.
      var stackOptions = new Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>>>>(null, null, null, null, null, null, null, sizeOptions);
      // The only set value in the nested groups: a Thickness of 0 on the left and right and 35 on
      // the top and bottom. It sits in the third slot of this group.
      var marginOptions = new Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>>>>>(null, null, FSharpOption<Thickness>.Some(new Thickness(0.0, 35.0)), null, null, null, null, stackOptions);
      // All leading slots are None; this group wraps the one holding the 35-unit Thickness.
      var visualOptions = new Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>>>>>>(null, null, null, null, null, null, null, marginOptions);
      // The last inner group, again all None apart from the nested Rest, which becomes the eighth
      // item of the returned tuple.
      var elementOptions = new Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<FlowDirection>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>>>>>>>(null, null, null, null, null, null, null, visualOptions);

      // Only the first slot, Some(children), and the nested Thickness are set. Every other slot is
      // None, so it adds no setting.
      return new Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<FSharpList<ViewElement>>, Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<FlowDirection>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>, Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>, Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>, Tuple<FSharpOption<double>>>>>>>>>>>>(FSharpOption<FSharpList<ViewElement>>.Some(children), null, null, null, null, null, null, elementOptions);
    }
  }
}
