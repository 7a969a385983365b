/*
 * Builds parts of the channel-creation screen as Fabulous view elements: two stacked grid
 * sections, an image, a header, a divider and an info row. Each builder fills an AttributesBuilder
 * with layout and styling values. It then passes them to ViewElement.Create along with a factory,
 * an updater and a keyed updater for the target control type. The section, divider and info
 * builders return a one-item sequence, so a caller can join them into a larger children list. The
 * header and info row read only the model they are given, and every call builds new elements.
 */
using global::Xamarin.Forms;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using LabelParams = Messenger.StartPage.LabelParams;
namespace Messenger
{
    public static partial class CreateChannelPage
    {
        /// <summary>
        /// Puts the two supplied elements into a two-row grid with a white background, a 16-unit
        /// horizontal margin and no spacing between rows.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Fabulous.ViewElement> BuildChannelTypeAndLinkSection(Fabulous.ViewElement channelType, Fabulous.ViewElement channelLink, Unit unitVar)
        {
            // Setting Row 0 and Row 1 on the children puts the type element above the link
            // element. Both rows are Auto, so each row is as tall as its content.
            FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(channelType.WithAttribute(ViewAttributes.RowAttribKey, 0), FSharpList<Fabulous.ViewElement>.Cons(channelLink.WithAttribute(ViewAttributes.RowAttribKey, 1), FSharpList<Fabulous.ViewElement>.Empty));
            FSharpList<InputTypes.Dimension> rowDefinitions = FSharpList<InputTypes.Dimension>.Cons(InputTypes.Dimension.Auto, FSharpList<InputTypes.Dimension>.Cons(InputTypes.Dimension.Auto, FSharpList<InputTypes.Dimension>.Empty));

            // The initial capacity of 6 matches the six attributes added below.
            Fabulous.AttributesBuilder attribs = new Fabulous.AttributesBuilder(6);
            attribs.Add(ViewAttributes.BackgroundColorAttribKey, global::Xamarin.Forms.Color.White);
            // The two-value Thickness sets horizontal then vertical, so there are 16 units left
            // and right and 0 above and below.
            attribs.Add(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(16.0, 0.0));
            // Start keeps the grid at its content height at the top of its slot instead of
            // stretching it.
            attribs.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Start);
            attribs.Add(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList(rowDefinitions));
            attribs.Add(ViewAttributes.RowSpacingAttribKey, 0.0);
            attribs.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));

            // The grid takes row 1 of whatever parent grid the caller places this sequence in.
            return SeqModule.Singleton(Fabulous.ViewElement.Create<global::Xamarin.Forms.Grid>(new GridCreator(), new GridUpdateHandler(), new GridAttachedPropertiesUpdater2(), attribs).WithAttribute(ViewAttributes.RowAttribKey, 1));
        }

        /// <summary>
        /// Same two-row layout as the type-and-link section, but with no margin, so it spans the
        /// full width. It has five attributes, matching the builder capacity, and uses its own grid
        /// factory and updater types.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Fabulous.ViewElement> BuildChannelNameAndDescriptionSection(Fabulous.ViewElement channelName, Fabulous.ViewElement channelDescription, Unit unitVar)
        {
            FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(channelName.WithAttribute(ViewAttributes.RowAttribKey, 0), FSharpList<Fabulous.ViewElement>.Cons(channelDescription.WithAttribute(ViewAttributes.RowAttribKey, 1), FSharpList<Fabulous.ViewElement>.Empty));
            FSharpList<InputTypes.Dimension> rowDefinitions = FSharpList<InputTypes.Dimension>.Cons(InputTypes.Dimension.Auto, FSharpList<InputTypes.Dimension>.Cons(InputTypes.Dimension.Auto, FSharpList<InputTypes.Dimension>.Empty));

            Fabulous.AttributesBuilder attribs = new Fabulous.AttributesBuilder(5);
            attribs.Add(ViewAttributes.BackgroundColorAttribKey, global::Xamarin.Forms.Color.White);
            attribs.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Start);
            attribs.Add(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList(rowDefinitions));
            attribs.Add(ViewAttributes.RowSpacingAttribKey, 0.0);
            attribs.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));

            // This section is also tagged with row 1 of its parent grid.
            return SeqModule.Singleton(Fabulous.ViewElement.Create<global::Xamarin.Forms.Grid>(new GridFactory2(), new GridUpdater2(), new GridAttachedUpdater(), attribs).WithAttribute(ViewAttributes.RowAttribKey, 1));
        }

        /// <summary>
        /// Returns a new NoOpKeyedUpdater&lt;T&gt; on each call, typed as a curried function that
        /// takes an int, an optional element, an element and a T, and returns unit.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, FSharpFunc<Fabulous.ViewElement, FSharpFunc<T, Unit>>>> GetGridChildUpdater<T>() => new NoOpKeyedUpdater<T>();

        /// <summary>
        /// The caller must pass Some; reading Value from None fails before any element is built.
        /// </summary>
        internal static Fabulous.ViewElement BuildChannelImage(FSharpOption<UI.MediaPath> matchValue, Unit unitVar)
        {
            UI.MediaPath mediaPath = matchValue.Value;
            // OpenStream is called once at build time with a null unit argument, so every rebuild
            // of this element opens a new stream from the media path.
            InputTypes.Image.Value imageSource = InputTypes.Image.Value.NewImageStream(mediaPath.OpenStream.Invoke(null));

            Fabulous.AttributesBuilder attribs = new Fabulous.AttributesBuilder(3);
            // InputTransparent lets taps pass through the image to the views beneath it.
            attribs.Add(ViewAttributes.InputTransparentAttribKey, true);
            // AspectFill scales the image to cover its bounds and crops whatever overflows.
            attribs.Add(ViewAttributes.ImageAspectAttribKey, global::Xamarin.Forms.Aspect.AspectFill);
            attribs.Add(ViewAttributes.ImageSourceAttribKey, imageSource);

            return Fabulous.ViewElement.Create<Messenger.Xamarin.ExtendedImage.ExtendedImageView>(new ChannelImageFactory(), new ImageUpdater(), ItemUpdater<object>(), attribs);
        }

        /// <summary>
        /// Returns a vertical stack with the action button on top and a tappable back label below
        /// it, pinned to the bottom of its container.
        /// </summary>
        internal static Fabulous.ViewElement BuildHeader(CreateChannelPage.Model model, FSharpFunc<CreateChannelPage.Message, Unit> dispatch, Unit unitVar)
        {
            // The platform check picks between two localized button titles. The back title and
            // character spacing below follow the same pattern.
            string middleButtonTitle = Runtime.isAndroid ? global::Localization.Resources.CreateChannelPage_CreateButtonAndroid : global::Localization.Resources.CreateChannelPage_CreateButtoniOS;
            // The button's action is ChangeStepToCreateChannel, which wraps dispatch so that
            // pressing the button sends a message through the page's dispatch function.
            Fabulous.ViewElement middleButton = BuildActionButton(model, middleButtonTitle, new ChangeStepToCreateChannel(dispatch), true, null);

            string backTitle = Runtime.isAndroid ? global::Localization.Resources.CreateChannelPage_BackButtonAndroid : global::Localization.Resources.CreateChannelPage_BackButtoniOS;
            // Android gets wider letter spacing (1.25) and the other platform slightly tighter
            // spacing (-0.41).
            double characterSpacing = Runtime.isAndroid ? 1.25 : -0.41;
            InputTypes.FontSize.Value fontSize = LabelParams.getFontSize(16.0, 17.0);

            // DispatchReturn wraps dispatch as a unit-to-unit command, and the tap recognizer
            // below runs it.
            FSharpFunc<Unit, Unit> backCommand = new DispatchReturn(dispatch);
            Fabulous.AttributesBuilder tapAttribs = new Fabulous.AttributesBuilder(1);
            tapAttribs.Add(ViewAttributes.CommandAttribKey, backCommand);
            // A Label has no command of its own, so this single tap recognizer is what makes the
            // back label clickable.
            FSharpList<Fabulous.ViewElement> gestureRecognizers = FSharpList<Fabulous.ViewElement>.Cons(Fabulous.ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>(new TapRecognizerFactory2(), new TapRecognizerUpdater2(), new KeyedTapRecognizerNoOp(), tapAttribs), FSharpList<Fabulous.ViewElement>.Empty);

            // The capacity of 9 matches the nine label attributes added below.
            Fabulous.AttributesBuilder backLabelAttribs = new Fabulous.AttributesBuilder(9);
            backLabelAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers));
            backLabelAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
            backLabelAttribs.Add(ViewAttributes.CharacterSpacingAttribKey, characterSpacing);
            backLabelAttribs.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainSemibold);
            backLabelAttribs.Add(ViewAttributes.FontSizeAttribKey, fontSize);
            backLabelAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
            backLabelAttribs.Add(ViewAttributes.TextAttribKey, backTitle);
            backLabelAttribs.Add(ViewAttributes.TextColorAttribKey, Colors.basic_dark06);
            backLabelAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
            Fabulous.ViewElement backLabel = Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new CreateLabelInstance(), new LabelPropsUpdater(), new KeyedLabelNoOpB(), backLabelAttribs);

            // Children are listed in display order, so the button appears above the back label.
            FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(middleButton, FSharpList<Fabulous.ViewElement>.Cons(backLabel, FSharpList<Fabulous.ViewElement>.Empty));

            Fabulous.AttributesBuilder stackAttribs = new Fabulous.AttributesBuilder(4);
            // The four-value Thickness is left, top, right, bottom, so only the bottom gets 16
            // units of space.
            stackAttribs.Add(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(0.0, 0.0, 0.0, 16.0));
            stackAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.End);
            stackAttribs.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));
            stackAttribs.Add(ViewAttributes.StackLayoutOrientationAttribKey, global::Xamarin.Forms.StackOrientation.Vertical);

            return Fabulous.ViewElement.Create<global::Xamarin.Forms.StackLayout>(new CreateStackLayout(), new StackLayoutPropsUpdater(), new KeyedStackNoOpB(), stackAttribs);
        }

        /// <summary>
        /// Draws a full-width horizontal line one unit high at half opacity, with 10 units of space
        /// above it.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Fabulous.ViewElement> BuildDivider(Unit unitVar)
        {
            Fabulous.AttributesBuilder attribs = new Fabulous.AttributesBuilder(5);
            attribs.Add(ViewAttributes.HeightRequestAttribKey, 1.0);
            attribs.Add(ViewAttributes.OpacityAttribKey, 0.5);
            attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Fill);
            attribs.Add(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(0.0, 10.0, 0.0, 0.0));
            // BoxView's Color attribute fills the whole box, so this value is the color of the
            // line.
            attribs.Add(ViewAttributes.ColorAttribKey, Colors.basic_dark054);

            return SeqModule.Singleton(Fabulous.ViewElement.Create<global::Xamarin.Forms.BoxView>(new BoxViewFactory2(), new BoxViewUpdater2(), new KeyedBoxNoOp(), attribs));
        }

        /// <summary>
        /// Shows a caption and the currently selected value side by side. The caption comes from
        /// model.InfoTitle and the value from model.SelectedInfo.Title, both at font size 16 in
        /// black.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Fabulous.ViewElement> BuildChannelInfo(CreateChannelPage.Model model, Unit unitVar)
        {
            Fabulous.AttributesBuilder captionAttribs = new Fabulous.AttributesBuilder(4);
            captionAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
            // Fonts.size turns the raw 16.0 into the font-size value type that the attribute
            // expects.
            captionAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(16.0));
            captionAttribs.Add(ViewAttributes.TextAttribKey, model.InfoTitle);
            captionAttribs.Add(ViewAttributes.TextColorAttribKey, global::Xamarin.Forms.Color.Black);
            Fabulous.ViewElement captionLabel = Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new CreateLabelFactory(), new LabelUpdater2(), new KeyedLabelNoOp(), captionAttribs);

            Fabulous.AttributesBuilder valueAttribs = new Fabulous.AttributesBuilder(6);
            // Start alignment keeps the value label directly after the caption rather than
            // stretching to fill the rest of the row.
            valueAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Start);
            valueAttribs.Add(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(0.0, 0.0, 0.0, 0.0));
            valueAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
            valueAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(16.0));
            valueAttribs.Add(ViewAttributes.TextAttribKey, model.SelectedInfo.Title);
            valueAttribs.Add(ViewAttributes.TextColorAttribKey, global::Xamarin.Forms.Color.Black);
            Fabulous.ViewElement valueLabel = Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new LabelInstanceFactory(), new LabelViewUpdater(), new KeyedLabelPlaceholder(), valueAttribs);

            // In the horizontal stack, list order is left-to-right order: caption first, then
            // value.
            FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(captionLabel, FSharpList<Fabulous.ViewElement>.Cons(valueLabel, FSharpList<Fabulous.ViewElement>.Empty));

            Fabulous.AttributesBuilder stackAttribs = new Fabulous.AttributesBuilder(2);
            stackAttribs.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));
            stackAttribs.Add(ViewAttributes.StackLayoutOrientationAttribKey, global::Xamarin.Forms.StackOrientation.Horizontal);

            // This row is not given a grid row, so where it appears depends on the container the
            // caller places the sequence into.
            return SeqModule.Singleton(Fabulous.ViewElement.Create<global::Xamarin.Forms.StackLayout>(new StackLayoutFactory3(), new StackLayoutUpdater3(), new KeyedStackNoOp(), stackAttribs));
        }
    }
}
