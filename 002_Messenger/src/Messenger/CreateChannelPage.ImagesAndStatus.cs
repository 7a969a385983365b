/*
 * Builds the Fabulous view elements for the channel-creation page: two fixed-size extended images
 * placed inside an absolute layout, a tap gesture element carrying a command built from a link,
 * and a status label whose text follows the model's channel link state. Each builder fills an
 * AttributesBuilder, pairs it with creator and updater objects, and passes everything to
 * ViewElement.Create. Layout flags and bounds are then added to the returned element with
 * WithAttribute. The label gets its gesture recognizers from StatusGestureSequence, which is given
 * the model.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Fabulous;
using Fabulous.XamarinForms;
using Xamarin.Forms;
using Messenger.Xamarin.ExtendedImage;
using static Fabulous.XamarinForms.InputTypes;

namespace Messenger {
    public static partial class CreateChannelPage {
        /// <summary>
        /// Returns a new NoOpTargetUpdater for the target type a. Its curried shape (index,
        /// optional previous element, new element, target) matches the attached-updater argument
        /// that ViewElement.Create expects.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<Int32, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<a, Unit>>>> CreateViewUpdater<a>() {
            return new NoOpTargetUpdater<a>();
        }
        /// <summary>
        /// Builds a 164 by 164 image from the given source, using the default Aspect value, which
        /// is AspectFit in Xamarin.Forms. The unit argument is F# unit and is not read.
        /// </summary>
        internal static ViewElement BuildSmallImage(global::Xamarin.Forms.ImageSource image, Microsoft.FSharp.Core.Unit unitVar) {
            // A null FSharpOption is F#'s None. Because of that, the Iterate call below never runs
            // SmallImageTransformations, and no transformation attribute is added.
            Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>> transformation = null;
            Fabulous.XamarinForms.InputTypes.Image.Value image2 = Fabulous.XamarinForms.InputTypes.Image.Value.NewImageSource(image);
            // Capacity 4 matches the four Add calls that follow. Keep it in step if attributes are
            // added or removed.
            AttributesBuilder attribs = new AttributesBuilder(4);
            attribs.Add<Double>(ViewAttributes.HeightRequestAttribKey, 164.0);
            attribs.Add<Double>(ViewAttributes.WidthRequestAttribKey, 164.0);
            attribs.Add<global::Xamarin.Forms.Aspect>(ViewAttributes.ImageAspectAttribKey, default(global::Xamarin.Forms.Aspect));
            attribs.Add<Fabulous.XamarinForms.InputTypes.Image.Value>(ViewAttributes.ImageSourceAttribKey, image2);
            Microsoft.FSharp.Core.OptionModule.Iterate<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(new SmallImageTransformations(attribs), transformation);
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, ExtendedImageView> creator = new ExtendedImageFactory2();
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<ExtendedImageView, Microsoft.FSharp.Core.Unit>>> updater = new ExtendedImageUpdateFunc();
            // AbsoluteLayoutFlags.All makes every value in the bounds proportional to the parent
            // layout. For example, in a 400 by 600 layout, the bounds (0.5, 0.55, 0.8, 0.8) give a
            // 320 by 480 box at X = (400-320)*0.5 = 40 and Y = (600-480)*0.55 = 66.
            ViewElement image3 = (ViewElement.Create<ExtendedImageView>(creator, updater, SmallImageAttachedUpdater<object>(), attribs)).WithAttribute<global::Xamarin.Forms.AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, global::Xamarin.Forms.AbsoluteLayoutFlags.All);
            global::Xamarin.Forms.Rectangle layoutBounds = new global::Xamarin.Forms.Rectangle(0.5, 0.55, 0.8, 0.8);
            return image3.WithAttribute<global::Xamarin.Forms.Rectangle>(ViewAttributes.LayoutBoundsAttribKey, layoutBounds);
        }
        /// <summary>
        /// Works like BuildSmallImage, with three differences: a 172 by 172 size request, its own
        /// factory, updater and attached-updater objects, and bounds that sit lower and take 0.75
        /// of the layout.
        /// </summary>
        internal static ViewElement BuildLargeImage(global::Xamarin.Forms.ImageSource image, Microsoft.FSharp.Core.Unit unitVar) {
            // None again, so LargeImageTransformations is never invoked.
            Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>> transformation = null;
            Fabulous.XamarinForms.InputTypes.Image.Value image2 = Fabulous.XamarinForms.InputTypes.Image.Value.NewImageSource(image);
            AttributesBuilder attribs = new AttributesBuilder(4);
            attribs.Add<Double>(ViewAttributes.HeightRequestAttribKey, 172.0);
            attribs.Add<Double>(ViewAttributes.WidthRequestAttribKey, 172.0);
            attribs.Add<global::Xamarin.Forms.Aspect>(ViewAttributes.ImageAspectAttribKey, default(global::Xamarin.Forms.Aspect));
            attribs.Add<Fabulous.XamarinForms.InputTypes.Image.Value>(ViewAttributes.ImageSourceAttribKey, image2);
            Microsoft.FSharp.Core.OptionModule.Iterate<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(new LargeImageTransformations(attribs), transformation);
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, ExtendedImageView> creator = new ExtendedImageFactory();
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<ExtendedImageView, Microsoft.FSharp.Core.Unit>>> updater = new ExtendedImageUpdater();
            ViewElement image3 = (ViewElement.Create<ExtendedImageView>(creator, updater, LargeImageAttachedUpdater<object>(), attribs)).WithAttribute<global::Xamarin.Forms.AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, global::Xamarin.Forms.AbsoluteLayoutFlags.All);
            // With proportional flags, a Y of 0.8 places the box 80% of the way down the free
            // vertical space. For example, in a 600-high layout with a 450-high box, Y =
            // (600-450)*0.8 = 120.
            global::Xamarin.Forms.Rectangle layoutBounds = new global::Xamarin.Forms.Rectangle(0.5, 0.8, 0.75, 0.75);
            return image3.WithAttribute<global::Xamarin.Forms.Rectangle>(ViewAttributes.LayoutBoundsAttribKey, layoutBounds);
        }
        /// <summary>
        /// Returns a one-element sequence holding a tap gesture recognizer element. Its command
        /// attribute is a unit-to-unit F# function created from the given link.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<ViewElement> CreateLinkTapElements(CreateChannelPage.Link link, Microsoft.FSharp.Core.Unit unitVar) {
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> command = new CopyToClipboardAction(link);
            // Capacity 1 matches the single command attribute added below.
            AttributesBuilder attribs = new AttributesBuilder(1);
            attribs.Add<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>(ViewAttributes.CommandAttribKey, command);
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer> creator = new CreateTapRecognizer();
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>>> updater = new TapGestureRecognizerUpdater();
            // The attached updater is typed to object, which is the type ViewElement.Create takes
            // for its attached-property updater.
            Microsoft.FSharp.Core.FSharpFunc<Int32, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>> attachedUpdater = new NoOpTapGestureKeyedUpdater();
            return Microsoft.FSharp.Collections.SeqModule.Singleton<ViewElement>(ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>(creator, updater, attachedUpdater, attribs));
        }
        /// <summary>
        /// Builds a vertically centred black label with 16-point text and 8-unit padding on every
        /// side. Its text comes from the channel link state, and its gesture recognizers come from
        /// StatusGestureSequence.
        /// </summary>
        internal static ViewElement BuildStatusLabel(CreateChannelPage.Model model, Microsoft.FSharp.Core.Unit unitVar) {
            string text;
            // The cases are checked in order: Created shows the link's Url, and Creating shows the
            // localized in-progress text.
            if (model.ChannelLink.IsCreated) {
                text = model.ChannelLink.Url;
            }
            else if (model.ChannelLink.IsCreating) {
                text = global::Localization.Resources.CreateChannelPage_Creating;
            }
            else {
                // Any state other than Created or Creating falls through to the localized
                // link-error text.
                text = global::Localization.Resources.CreateChannelPage_CreateLinkError;
            }
            Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(16.0);
            Microsoft.FSharp.Collections.FSharpList<ViewElement> gestures = Microsoft.FSharp.Collections.SeqModule.ToList<ViewElement>(new StatusGestureSequence(model, 0, null));
            global::Xamarin.Forms.Thickness padding = new global::Xamarin.Forms.Thickness(8.0);
            global::Xamarin.Forms.Color textColor = global::Xamarin.Forms.Color.Black;
            global::Xamarin.Forms.LayoutOptions verticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            // Capacity 7 matches the seven Add calls that follow.
            AttributesBuilder attribs = new AttributesBuilder(7);
            attribs.Add<ViewElement[]>(ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<ViewElement>(gestures));
            attribs.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
            attribs.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(ViewAttributes.FontSizeAttribKey, fontSize);
            // CharacterWrap lets a long unbroken URL wrap at any character instead of running past
            // the label's width.
            attribs.Add<global::Xamarin.Forms.LineBreakMode>(ViewAttributes.LineBreakModeAttribKey, global::Xamarin.Forms.LineBreakMode.CharacterWrap);
            attribs.Add<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, padding);
            attribs.Add<string>(ViewAttributes.TextAttribKey, text);
            attribs.Add<global::Xamarin.Forms.Color>(ViewAttributes.TextColorAttribKey, textColor);
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label> creator = new CreateLabel2();
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>>> updater = new LabelUpdater4();
            // LabelAttributeUpdater fills the attached-updater slot for the Label, with the same
            // curried shape as the other attached updaters in this class.
            Microsoft.FSharp.Core.FSharpFunc<Int32, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>> attachedUpdater = new LabelAttributeUpdater();
            return ViewElement.Create<global::Xamarin.Forms.Label>(creator, updater, attachedUpdater, attribs);
        }
    }
}
