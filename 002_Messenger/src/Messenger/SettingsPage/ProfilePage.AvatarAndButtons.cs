/*
 * Builds the Fabulous view elements for a profile settings screen: circular avatar images from
 * photo entries or streamed media, an icon label that acts as a button, a check button and a
 * running activity indicator. Each builder first sizes an AttributesBuilder for exactly the
 * attributes it will add and then fills it. It passes the builder, along with factory, updater and
 * handler objects, to ViewElement.Create. PhotoSlot chooses between a loading placeholder, the
 * current avatar and an ordinary avatar item. CheckButton is a fixed configuration of IconButton.
 */
using System;

using Fabulous;
using Fabulous.XamarinForms;
using MtProto.Api.Scheme.Common;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Messenger.Xamarin.ExtendedImage;

namespace Messenger.SettingsPage
{
  public static partial class ProfilePage
  {
    /// <summary>
    /// Builds a circular, centred, size-by-size thumbnail for one photo entry, with the image taken
    /// from Avatars.Helpers.getThumbSource(item). A tap recognizer carries the entry's index
    /// together with the full collection and sources arrays, so a tap can refer to this photo's
    /// position within the whole set; what gets dispatched is decided inside AvatarTapHandler.
    /// </summary>
    internal static Fabulous.ViewElement AvatarItem (
      Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, Microsoft.FSharp.Core.Unit> dispatch, MtProto.Api.Scheme.Common.PhotoEntry item, int index, string automationId, MtProto.Api.Scheme.Common.PhotoEntry[] collection, global::Xamarin.Forms.ImageSource[] sources, double size)
      {
        // A one-element list holding only Circle; it is wrapped in Some on the next line, so the
        // OptionModule.Iterate call further down runs the TransformationApplier exactly once.
        Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation> transformations = Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>.Cons(Messenger.Xamarin.ExtendedImage.Transformation.Circle, Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>.Empty);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>> transformationsOption = Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>.Some(transformations);
        Fabulous.XamarinForms.InputTypes.Image.Value imageSource = Fabulous.XamarinForms.InputTypes.Image.Value.NewImageSource(Avatars.Helpers.getThumbSource(item));
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> tapCommand = new ProfilePage.AvatarTapHandler(dispatch, index, collection, sources);
        // Capacity 1 matches the single Command attribute added to this builder.
        Fabulous.AttributesBuilder tapBuilder = new Fabulous.AttributesBuilder(1);
        tapBuilder.Add<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>(Fabulous.XamarinForms.ViewAttributes.CommandAttribKey, tapCommand);
        Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement> gestureRecognizers = Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Cons(Fabulous.ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>(new ProfilePage.TapRecognizerFactory(), new ProfilePage.TapRecognizerUpdater(), new ProfilePage.TapRecognizerMessageHandler(), tapBuilder), Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Empty);
        global::Xamarin.Forms.LayoutOptions horizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
        global::Xamarin.Forms.LayoutOptions verticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
        // The list 1, 0, 0, 0 sums to 1. With the eight attributes added below, the builder is
        // sized for 9, which leaves one slot beyond the explicit Add calls that follow.
        Microsoft.FSharp.Collections.FSharpList<int> baseCounts = Microsoft.FSharp.Collections.FSharpList<int>.Cons(1, Microsoft.FSharp.Collections.FSharpList<int>.Cons(0, Microsoft.FSharp.Collections.FSharpList<int>.Cons(0, Microsoft.FSharp.Collections.FSharpList<int>.Cons(0, Microsoft.FSharp.Collections.FSharpList<int>.Empty))));
        int attributeCount = 0;
        foreach (int baseCount in baseCounts) {
            // The checked addition throws OverflowException instead of wrapping if the sum exceeds
            // int range; with these constants the total stays at 1.
            attributeCount = checked(attributeCount + baseCount);
        }
        attributeCount += 8;
        Fabulous.AttributesBuilder builder = new Fabulous.AttributesBuilder(attributeCount);
        builder.Add<string>(Fabulous.XamarinForms.ViewAttributes.AutomationIdAttribKey, automationId);
        builder.Add<double>(Fabulous.XamarinForms.ViewAttributes.HeightRequestAttribKey, size);
        builder.Add<double>(Fabulous.XamarinForms.ViewAttributes.WidthRequestAttribKey, size);
        builder.Add<Fabulous.ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.ViewElement>(gestureRecognizers));
        builder.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
        builder.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
        // AspectFit scales the whole picture to fit inside the size-by-size box without cropping
        // it.
        builder.Add<global::Xamarin.Forms.Aspect>(Fabulous.XamarinForms.ViewAttributes.ImageAspectAttribKey, global::Xamarin.Forms.Aspect.AspectFit);
        builder.Add<Fabulous.XamarinForms.InputTypes.Image.Value>(Fabulous.XamarinForms.ViewAttributes.ImageSourceAttribKey, imageSource);
        // The applier receives the same builder, so anything it adds lands in the same attribute
        // set that is handed to Create below.
        Microsoft.FSharp.Core.OptionModule.Iterate<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(new ProfilePage.TransformationApplier(builder), transformationsOption);
        // The create function produces a fresh ExtendedImageView. The update function takes the
        // optional previous element and the new element and applies the difference to the existing
        // view. ImageAttachedPropertiesUpdater<object>() supplies the third handler.
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Messenger.Xamarin.ExtendedImage.ExtendedImageView> create = new ProfilePage.ImageHolderFactory();
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Microsoft.FSharp.Core.FSharpFunc<Fabulous.ViewElement, Microsoft.FSharp.Core.FSharpFunc<Messenger.Xamarin.ExtendedImage.ExtendedImageView, Microsoft.FSharp.Core.Unit>>> update = new ProfilePage.ImageHolderUpdater();
        return Fabulous.ViewElement.Create<Messenger.Xamarin.ExtendedImage.ExtendedImageView>(create, update, ImageAttachedPropertiesUpdater<object>(), builder);
      }

    /// <summary>
    /// Right-aligned black check icon with 16 units of horizontal margin and no vertical margin.
    /// Its tap goes through a CheckButtonTapHandler bound to dispatch; the unit argument is not
    /// used.
    /// </summary>
    internal static Fabulous.ViewElement CheckButton (
      Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, Microsoft.FSharp.Core.Unit> dispatch, Microsoft.FSharp.Core.Unit unitVar0)
      {
        // Icons.checkCircuit is a pair. Item1 goes to IconButton as the label text and Item2 as
        // the font family.
        return IconButton(new global::Xamarin.Forms.Thickness(16.0, 0.0), global::Xamarin.Forms.LayoutOptions.End, global::Xamarin.Forms.Color.Black, Icons.checkCircuit.Item1, Icons.checkCircuit.Item2, new ProfilePage.CheckButtonTapHandler(dispatch));
      }

    /// <summary>
    /// Builds an ActivityIndicator in Colors.sea_green, aligned to the end of its row and
    /// vertically centred.
    /// </summary>
    internal static Fabulous.ViewElement LoadingIndicator (
      Microsoft.FSharp.Core.Unit unitVar0)
      {
        global::Xamarin.Forms.LayoutOptions horizontalOptions = global::Xamarin.Forms.LayoutOptions.End;
        // Thickness takes left, top, right and bottom in that order, so only the right edge gets
        // 16 units, which keeps the end-aligned spinner off the edge.
        global::Xamarin.Forms.Thickness margin = new global::Xamarin.Forms.Thickness(0.0, 0.0, 16.0, 0.0);
        global::Xamarin.Forms.LayoutOptions verticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
        // 5 matches the five Add calls below.
        int count = 5;
        Fabulous.AttributesBuilder builder = new Fabulous.AttributesBuilder(count);
        builder.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
        builder.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, margin);
        builder.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
        builder.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.ColorAttribKey, Colors.sea_green);
        // IsRunning is set to true at creation, so the indicator animates as soon as it appears;
        // there is no code path here that builds it stopped.
        builder.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsRunningAttribKey, true);
        return Fabulous.ViewElement.Create<global::Xamarin.Forms.ActivityIndicator>(new ProfilePage.ActivityIndicatorFactory(), new ProfilePage.ActivityIndicatorUpdater(), new ProfilePage.ActivityIndicatorMessageHandler(), builder);
      }

    /// <summary>
    /// Renders an icon as the text of a Label rather than a Button. i0 becomes the Text and i1 the
    /// FontFamily, so the glyph depends on both values together. A tap gesture recognizer on the
    /// label invokes fn.
    /// </summary>
    internal static Fabulous.ViewElement IconButton(global::Xamarin.Forms.Thickness margin, global::Xamarin.Forms.LayoutOptions horizontalOptions, global::Xamarin.Forms.Color color, string i0, string i1, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> fn)
      {
        // The font size is fixed at 25.5 for every icon built here; callers control only margin,
        // alignment, colour, glyph and action.
        Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(25.5);
        Fabulous.AttributesBuilder tapBuilder = new Fabulous.AttributesBuilder(1);
        tapBuilder.Add<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>(Fabulous.XamarinForms.ViewAttributes.CommandAttribKey, fn);
        Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement> gestureRecognizers = Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Cons(Fabulous.ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>(new ProfilePage.LabelTapRecognizerFactory(), new ProfilePage.LabelTapRecognizerUpdater(), new ProfilePage.LabelTapRecognizerMessageHandler(), tapBuilder), Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Empty);
        // A padding of 16 on all sides enlarges the tappable area around the glyph, because the
        // recognizer belongs to the label, padding included.
        global::Xamarin.Forms.Thickness padding = new global::Xamarin.Forms.Thickness(16.0);
        global::Xamarin.Forms.LayoutOptions verticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
        // 9 matches the nine Add calls below; this builder has no transformation step that would
        // need an extra slot.
        int count = 9;
        Fabulous.AttributesBuilder builder = new Fabulous.AttributesBuilder(count);
        builder.Add<Fabulous.ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.ViewElement>(gestureRecognizers));
        builder.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
        builder.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, margin);
        builder.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
        builder.Add<string>(Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, i1);
        builder.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, fontSize);
        builder.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, padding);
        builder.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, i0);
        builder.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, color);
        return Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new ProfilePage.LabelFactory(), new ProfilePage.LabelUpdater(), new ProfilePage.LabelMessageHandler(), builder);
      }

    /// <summary>
    /// Builds a circular image like AvatarItem, but its source is a stream for a media path. It has
    /// no gesture recognizer and uses Fill instead of Center alignment.
    /// </summary>
    internal static Fabulous.ViewElement StreamAvatar (double size, UI.MediaPath path, string automationId)
      {
        Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation> transformations = Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>.Cons(Messenger.Xamarin.ExtendedImage.Transformation.Circle, Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>.Empty);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>> transformationsOption = Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>.Some(transformations);
        // ImageSource.FromStream takes a Func<Stream>, so MediaStreamProvider.Invoke runs when
        // Xamarin.Forms loads the image, not when this element is built.
        Fabulous.XamarinForms.InputTypes.Image.Value imageSource = Fabulous.XamarinForms.InputTypes.Image.Value.NewImageSource(global::Xamarin.Forms.ImageSource.FromStream(new System.Func<System.IO.Stream>(new ProfilePage.MediaStreamProvider(path).Invoke)));
        global::Xamarin.Forms.LayoutOptions horizontalOptions = global::Xamarin.Forms.LayoutOptions.Fill;
        global::Xamarin.Forms.LayoutOptions verticalOptions = global::Xamarin.Forms.LayoutOptions.Fill;
        // The same 1, 0, 0, 0 base sums to 1, and adding 7 sizes the builder for 8: seven explicit
        // attributes plus one extra slot.
        Microsoft.FSharp.Collections.FSharpList<int> baseCounts = Microsoft.FSharp.Collections.FSharpList<int>.Cons(1, Microsoft.FSharp.Collections.FSharpList<int>.Cons(0, Microsoft.FSharp.Collections.FSharpList<int>.Cons(0, Microsoft.FSharp.Collections.FSharpList<int>.Cons(0, Microsoft.FSharp.Collections.FSharpList<int>.Empty))));
        int attributeCount = 0;
        foreach (int baseCount in baseCounts) {
            attributeCount = checked(attributeCount + baseCount);
        }
        attributeCount += 7;
        Fabulous.AttributesBuilder builder = new Fabulous.AttributesBuilder(attributeCount);
        builder.Add<string>(Fabulous.XamarinForms.ViewAttributes.AutomationIdAttribKey, automationId);
        builder.Add<double>(Fabulous.XamarinForms.ViewAttributes.HeightRequestAttribKey, size);
        builder.Add<double>(Fabulous.XamarinForms.ViewAttributes.WidthRequestAttribKey, size);
        builder.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
        builder.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
        builder.Add<global::Xamarin.Forms.Aspect>(Fabulous.XamarinForms.ViewAttributes.ImageAspectAttribKey, global::Xamarin.Forms.Aspect.AspectFit);
        builder.Add<Fabulous.XamarinForms.InputTypes.Image.Value>(Fabulous.XamarinForms.ViewAttributes.ImageSourceAttribKey, imageSource);
        // StreamTransformationApplier adds to the same builder through the Some-wrapped Circle
        // list, exactly as in AvatarItem.
        Microsoft.FSharp.Core.OptionModule.Iterate<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(new ProfilePage.StreamTransformationApplier(builder), transformationsOption);
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Messenger.Xamarin.ExtendedImage.ExtendedImageView> create = new ProfilePage.StreamImageHolderFactory();
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Microsoft.FSharp.Core.FSharpFunc<Fabulous.ViewElement, Microsoft.FSharp.Core.FSharpFunc<Messenger.Xamarin.ExtendedImage.ExtendedImageView, Microsoft.FSharp.Core.Unit>>> update = new ProfilePage.StreamImageHolderUpdater();
        return Fabulous.ViewElement.Create<Messenger.Xamarin.ExtendedImage.ExtendedImageView>(create, update, StreamImageAttachedPropertiesUpdater<object>(), builder);
      }

    /// <summary>
    /// Chooses the view for one photo slot. If the slot is not loaded, it returns the placeholder.
    /// If it is loaded and the photo is the user's current one, it returns CurrentAvatarItem.
    /// Otherwise it returns a tappable AvatarItem.
    /// </summary>
    internal static Fabulous.ViewElement PhotoSlot (ProfilePage.Model model, Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, Microsoft.FSharp.Core.Unit> dispatch, double size, bool isLoaded, int index, MtProto.Api.Scheme.Common.PhotoEntry photo, string automationId, MtProto.Api.Scheme.Common.PhotoEntry[] collection, global::Xamarin.Forms.ImageSource[] sources)
      {
        if (isLoaded) {
          // Identity is decided only by comparing Id with model.currentUserPhotoId; every other
          // entry falls through to AvatarItem.
          if (photo.Id == model.currentUserPhotoId) {
            // Current profile photo
            return CurrentAvatarItem(dispatch, size, photo, index, automationId, collection, sources, null);
          }
          // Other profile photos
          return AvatarItem(dispatch, photo, index, automationId, collection, sources, size);
        }
        // When isLoaded is false, photo is never read, so only loaded slots need a usable entry.
        return LoadingPlaceholder(null);
      }
  }
}
