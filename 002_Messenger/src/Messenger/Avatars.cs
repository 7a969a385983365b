/*
 * Builds Fabulous ViewElement trees for avatars: a coloured circle with initials or an icon glyph,
 * a circular or rounded-square image loaded from a file path, and an editable avatar that layers a
 * tappable overlay icon over the avatar inside an AbsoluteLayout. drawAvatar picks the variant
 * from the PeerAvatar tag, and EditAvatarSequence reuses that choice to build the children
 * drawEditAvatar places in its layout. Every ViewElement.Create call is given three nested
 * FSharpFunc objects: a factory that makes the Xamarin.Forms control, an updater that copies
 * attributes onto it while diffing against the previous element, and a keyed updater for
 * children's attached properties. ExtendedImageUpdater and ExtendedImageUpdaterB add diffing for
 * four image attributes that the base image updater does not handle. Helpers turns photo entries
 * into image-storage hashes and file image sources.
 */
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Shared.Storage.Types;
using Messenger.Xamarin.ExtendedImage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;
using AttributeKeys = Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys;
using FetchFullImage = System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>;
using InputTypes = Fabulous.XamarinForms.InputTypes;

namespace Messenger {
  [RequireQualifiedAccess]
  public static partial class Avatars {
    /// <summary>
    /// Marked as an F# literal, so the string is a compile-time constant.
    /// </summary>
    [Literal]
    internal const string Tag = "Messenger/Avatars";

    /// <summary>
    /// Re-reads AvatarView.EmptyAvatar on each access instead of keeping its own copy.
    /// </summary>
    internal static ViewElement emptyAvatar => AvatarView.EmptyAvatar;

    /// <summary>
    /// Wraps a white label of initials in a Frame filled with the colour getColor derives from
    /// avatarId. The label's font size is size / 2 and the frame's corner radius is size / 2, so
    /// the square frame renders as a circle. For example, size 40 gives a 40 by 40 frame with
    /// radius 20 and 20-point text. Width and height are each set both as a request and as a
    /// minimum request.
    /// </summary>
    public static ViewElement getInitialsAvatar(double size, long avatarId, string initials) {
      var color = getColor(avatarId);
      var textColor = Color.White;
      // The capacity of 5 matches the five Add calls that follow.
      var labelAttributes = new AttributesBuilder(5);
      labelAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
      labelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
      labelAttributes.Add(ViewAttributes.FontSizeAttribKey, InputTypes.FontSize.Value.NewSize(size / 2));
      labelAttributes.Add(ViewAttributes.TextAttribKey, initials);
      labelAttributes.Add(ViewAttributes.TextColorAttribKey, textColor);
      // A Label has no children, so its keyed updater has nothing to apply and does nothing.
      ViewElement elements = ViewElement.Create<Label>(new LabelFactory(), new LabelUpdater(), new NoopKeyedUpdaterB(), labelAttributes);
      // Twelve attributes are added here. The border width is attached afterwards with
      // WithAttribute, outside this builder.
      var frameAttributes = new AttributesBuilder(12);
      frameAttributes.Add(ViewAttributes.BackgroundColorAttribKey, color);
      frameAttributes.Add(ViewAttributes.HeightRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.MinimumHeightRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.MinimumWidthRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.WidthRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
      frameAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0));
      frameAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Start);
      frameAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(0));
      frameAttributes.Add(ViewAttributes.ContentAttribKey, elements);
      // Half the side length is what makes the frame's corners meet as a full circle.
      frameAttributes.Add(ViewAttributes.FrameCornerRadiusAttribKey, size / 2);
      frameAttributes.Add(ViewAttributes.HasShadowAttribKey, false);
      // BorderWidth is set to 0 on the created element, so the circle has no outline.
      return ViewElement.Create<Frame>(new FrameFactory(), new FrameUpdater(), new NoopKeyedUpdaterC(), frameAttributes)
        .WithAttribute<double>(ViewAttributes.BorderWidthAttribKey, 0);
    }
    
    /// <summary>
    /// Uses the same circle layout as getInitialsAvatar. The label text is an icon string drawn in
    /// the given font family, so the glyph depends on that font. Only the label's extra FontFamily
    /// attribute and its own factory and updater classes differ.
    /// </summary>
    public static ViewElement getIconAvatar(double size, long avatarId, string icon, string font) {
      var color = getColor(avatarId);
      var textColor = Color.White;
      // The capacity is 6 because FontFamily is added on top of the five attributes used in the
      // initials label.
      var labelAttributes = new AttributesBuilder(6);
      labelAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
      labelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
      labelAttributes.Add(ViewAttributes.FontFamilyAttribKey, font);
      labelAttributes.Add(ViewAttributes.FontSizeAttribKey, InputTypes.FontSize.Value.NewSize(size / 2));
      labelAttributes.Add(ViewAttributes.TextAttribKey, icon);
      labelAttributes.Add(ViewAttributes.TextColorAttribKey, textColor);
      ViewElement elements = ViewElement.Create<Label>(new LabelFactoryB(), new LabelUpdaterB(), new NoopKeyedUpdaterD(), labelAttributes);
      var frameAttributes = new AttributesBuilder(12);
      frameAttributes.Add(ViewAttributes.BackgroundColorAttribKey, color);
      frameAttributes.Add(ViewAttributes.HeightRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.MinimumHeightRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.MinimumWidthRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.WidthRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
      frameAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0));
      frameAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Start);
      frameAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(0));
      frameAttributes.Add(ViewAttributes.ContentAttribKey, elements);
      frameAttributes.Add(ViewAttributes.FrameCornerRadiusAttribKey, size / 2);
      frameAttributes.Add(ViewAttributes.HasShadowAttribKey, false);
      return ViewElement.Create<Frame>(new FrameFactoryB(), new FrameUpdaterB(), new NoopKeyedUpdaterE(), frameAttributes)
        .WithAttribute<double>(ViewAttributes.BorderWidthAttribKey, 0);
    }

    /// <summary>
    /// Returns the keyed updater for ExtendedImageView elements. It is typed as a curried
    /// four-argument F# function, which the OptimizedClosures subclass satisfies.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateNoopTargetUpdater<T>() {
      return new NoopTargetUpdater<T>();
    }

    /// <summary>
    /// Shows the image at path, clipped to a circle by the extended image view's Circle
    /// transformation. It is scaled with AspectFit inside a size by size box. automationId is
    /// passed through so UI tests can find the element.
    /// </summary>
    public static ViewElement circleAvatar(double size, string path, string automationId) {
      // The transformation list has a single element.
      var transformations = FSharpList<Transformation>.Cons(Transformation.Circle, FSharpList<Transformation>.Empty);
      // Wrapping the list in Some lets the OptionModule.Iterate call below add it as an attribute.
      FSharpOption<FSharpList<Transformation>> transformations1 = FSharpOption<FSharpList<Transformation>>.Some(transformations);
      // The capacity of 6 covers the five direct Adds plus the Transformations attribute that the
      // setter adds.
      var spriteImage = new AttributesBuilder(6);
      spriteImage.Add(ViewAttributes.AutomationIdAttribKey, automationId);
      spriteImage.Add(ViewAttributes.HeightRequestAttribKey, size);
      spriteImage.Add(ViewAttributes.WidthRequestAttribKey, size);
      spriteImage.Add(ViewAttributes.ImageAspectAttribKey, Aspect.AspectFit);
      spriteImage.Add(ViewAttributes.ImageSourceAttribKey, InputTypes.Image.Value.NewImagePath(path));
      // The option is always Some here, so Iterate always calls the setter, and the setter adds
      // the Transformations attribute to spriteImage.
      OptionModule.Iterate<FSharpList<Transformation>>(new TransformationsAttributeSetter(spriteImage), transformations1);
      return ViewElement.Create<ExtendedImageView>(new ExtendedImageFactory(), new ExtendedImageUpdater(), CreateNoopTargetUpdater<object>(), spriteImage);
    }

    /// <summary>
    /// Has the same shape as CreateNoopTargetUpdater but returns the NoopTargetUpdaterB instance
    /// used by squareAvatar.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateNoopTargetUpdaterCopy<T>() {
      return new NoopTargetUpdaterB<T>();
    }

    /// <summary>
    /// Shows the image at path with corners rounded by a radius of 4. The image uses AspectFill, so
    /// it covers the whole box and may crop, unlike the AspectFit used by circleAvatar. It is
    /// centred both ways in its parent.
    /// </summary>
    public static ViewElement squareAvatar(double size, string path, string automationId ) {
      var transformations = FSharpList<Transformation>.Cons(Transformation.NewRoundedCorners(new CornerRadius(4)), FSharpList<Transformation>.Empty);
      FSharpOption<FSharpList<Transformation>> transformations1 = FSharpOption<FSharpList<Transformation>>.Some(transformations);
      // The capacity of 8 covers the seven direct Adds plus the Transformations attribute.
      var spriteImage = new AttributesBuilder(8);
      spriteImage.Add(ViewAttributes.AutomationIdAttribKey, automationId);
      spriteImage.Add(ViewAttributes.HeightRequestAttribKey, size);
      spriteImage.Add(ViewAttributes.WidthRequestAttribKey, size);
      spriteImage.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
      spriteImage.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
      spriteImage.Add(ViewAttributes.ImageAspectAttribKey, Aspect.AspectFill);
      spriteImage.Add(ViewAttributes.ImageSourceAttribKey, InputTypes.Image.Value.NewImagePath(path));
      OptionModule.Iterate<FSharpList<Transformation>>(new TransformationsAttributeSetterB(spriteImage), transformations1);
      return ViewElement.Create<ExtendedImageView>(new ExtendedImageFactoryB(), new ExtendedImageUpdaterB(), CreateNoopTargetUpdaterCopy<object>(), spriteImage);
    }

    /// <summary>
    /// Chooses the variant from the PeerAvatar tag. Tag 1 uses the chars initials, and tag 2 uses
    /// Item1 as the icon text and Item2 as the font. Any other tag goes to getPhotoCircleAvatar
    /// with the avatar's hash. id only sets the background colour of the first two variants.
    /// </summary>
    public static ViewElement drawAvatar(double size, long id, PeerAvatar avatar, string automationId) {
      if (avatar.Tag == 1) {
        return getInitialsAvatar(size, id, avatar.chars);
      }
      else if (avatar.Tag == 2) {
        var icon = avatar.Item1;
        var font = avatar.Item2;
        return getIconAvatar(size, id, icon, font);
      }
      else {
        // This branch is the fallback for every tag other than 1 and 2, and it is the only branch
        // that uses automationId.
        return getPhotoCircleAvatar(size, avatar.hash, automationId);
      }
    }

    /// <summary>
    /// Builds an editable avatar of side size. The children come from EditAvatarSequence and are
    /// stacked in an AbsoluteLayout. fn runs when the user taps anywhere on the layout, and it is
    /// also attached to the overlay label's own tap recognizer.
    /// </summary>
    public static ViewElement drawEditAvatar(double size, long id, PeerAvatar avatar, string icon_0, string icon_1, FSharpFunc<Unit, Unit> fn) {
      // EditAvatarSequence is a lazy iterator, so its avatar and overlay elements are only built
      // when ToArray enumerates it here.
      var children = SeqModule.ToArray(EditAvatarSequence(size, id, avatar, icon_0, icon_1, fn));
      var tapAttributes = new AttributesBuilder(1);
      // fn is stored as the tap recognizer's Command attribute.
      tapAttributes.Add(ViewAttributes.CommandAttribKey, fn);
      var gesturesRecognizers = new[] {
        ViewElement.Create<TapGestureRecognizer>(new TapRecognizerFactory(), new TapRecognizerUpdater(), new NoopKeyedUpdaterI(), tapAttributes)
      };
      var layoutAttributes = new AttributesBuilder(4);
      layoutAttributes.Add(ViewAttributes.HeightRequestAttribKey, size);
      layoutAttributes.Add(ViewAttributes.WidthRequestAttribKey, size);
      // Putting the recognizer on the layout itself makes taps on any child count, including the
      // photo, which is input transparent.
      layoutAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, gesturesRecognizers);
      layoutAttributes.Add(ViewAttributes.ChildrenAttribKey, children);
      // The attached updater applies each child's LayoutFlags and LayoutBounds. Without it, the
      // values EditAvatarSequence sets on the photo and the overlay would not reach the
      // AbsoluteLayout.
      return ViewElement.Create<AbsoluteLayout>(new AbsoluteLayoutFactory(), new AbsoluteLayoutUpdater(), new AbsoluteLayoutAttachedUpdater(), layoutAttributes);
    }

    /// <summary>
    /// Yields either one or two elements: an optional base avatar followed by the overlay frame,
    /// which is always yielded. Tag 1 yields the initials circle with no layout attributes. Tag 2
    /// yields no base, so only the overlay appears. Any other tag yields the photo avatar
    /// positioned at the top-left. Because the overlay comes last, it is drawn above the base
    /// avatar.
    /// </summary>
    private static IEnumerable<ViewElement> EditAvatarSequence(double size, long id, PeerAvatar avatar, string icon_0, string icon_1, FSharpFunc<Unit, Unit> fn) {
      if (avatar.Tag == 1) {
        yield return getInitialsAvatar(size, id, avatar.chars);
      }
      else if (avatar.Tag != 2) {
        // Goes through drawAvatar, which for these tags reaches the photo branch. The automation
        // id is built with invariant culture, so id 42 always becomes "avatar_42" whatever the
        // device's number format. Making the photo input transparent passes its touches to the
        // layout's tap recognizer.
        var photo = drawAvatar(size, id, avatar, "avatar_" + id.ToString(CultureInfo.InvariantCulture))
          .WithAttribute<AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional)
          .WithAttribute<Rectangle>(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize))
          .WithAttribute<bool>(ViewAttributes.InputTransparentAttribKey, true);
        yield return photo;
      }

      // A second recognizer carries the same fn, so taps landing on the overlay label also trigger
      // the edit action.
      var tapAttributes = new AttributesBuilder(1);
      tapAttributes.Add(ViewAttributes.CommandAttribKey, fn);
      var gestureRecognizers = new[] {
        ViewElement.Create<TapGestureRecognizer>(new TapRecognizerFactoryB(), new TapRecognizerUpdaterB(), new NoopKeyedUpdaterF(), tapAttributes)
      };
      // The overlay text colour differs between Android and other platforms.
      var textColor = Runtime.isAndroid ? Color.FromHex("#d8d8d8") : Color.White;
      // The capacity of 9 matches the nine label attributes added below.
      var labelAttributes = new AttributesBuilder(9);
      labelAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, gestureRecognizers);
      labelAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
      labelAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0));
      labelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
      labelAttributes.Add(ViewAttributes.FontFamilyAttribKey, icon_1);
      // The overlay font size is fixed through Fonts.size and does not scale with size. The
      // padding of 16 likewise stays the same for every avatar size.
      labelAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(25.5));
      labelAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(16));
      // icon_0 is the glyph text and icon_1 is the font family that renders it.
      labelAttributes.Add(ViewAttributes.TextAttribKey, icon_0);
      labelAttributes.Add(ViewAttributes.TextColorAttribKey, textColor);
      var content = ViewElement.Create<Label>(new LabelFactoryC(), new LabelUpdaterC(), new NoopKeyedUpdaterG(), labelAttributes);

      // The overlay frame matches the avatar's size and has a corner radius of size / 2, so it
      // covers the circle exactly.
      var frameAttributes = new AttributesBuilder(8);
      frameAttributes.Add(ViewAttributes.BackgroundColorAttribKey, Color.FromHex("#45000000"));
      frameAttributes.Add(ViewAttributes.HeightRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.WidthRequestAttribKey, size);
      frameAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0));
      frameAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(0));
      frameAttributes.Add(ViewAttributes.ContentAttribKey, content);
      frameAttributes.Add(ViewAttributes.FrameCornerRadiusAttribKey, size / 2);
      frameAttributes.Add(ViewAttributes.HasShadowAttribKey, false);
      // PositionProportional with origin (0, 0) and AutoSize bounds pins the overlay to the
      // top-left corner at its requested size. The photo avatar gets the same placement.
      var BlurOverlay = ViewElement.Create<Frame>(new FrameFactoryC(), new FrameUpdaterC(), new NoopKeyedUpdaterH(), frameAttributes)
        .WithAttribute<AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.PositionProportional)
        .WithAttribute<Rectangle>(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
      yield return BlurOverlay;
    }

    /// <summary>
    /// Creates a fresh ContentView each time Fabulous needs a new control for this element type.
    /// </summary>
    internal sealed class ContentViewFactory : FSharpFunc<Unit, ContentView> {
      public override ContentView Invoke(Unit unitVar) {
        return new ContentView();
      }
    }

    /// <summary>
    /// Delegates all attribute updates to the standard ContentView updater, and returns null, which
    /// is how F# represents unit.
    /// </summary>
    internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target) {
        ViewBuilders.UpdateContentView(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// A keyed updater that ignores every call, for elements whose children need no
    /// attached-property handling.
    /// </summary>
    internal sealed class NoopKeyedUpdaterA : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Factory used by getInitialsAvatar's label.
    /// </summary>
    internal sealed class LabelFactory : FSharpFunc<Unit, Label> {
      public override Label Invoke(Unit unitVar) {
        return new Label();
      }
    }

    /// <summary>
    /// Applies label attribute changes through the library's UpdateLabel.
    /// </summary>
    internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
        ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    internal sealed class NoopKeyedUpdaterB : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Factory used by getInitialsAvatar's frame.
    /// </summary>
    internal sealed class FrameFactory : FSharpFunc<Unit, Frame> {
      public override Frame Invoke(Unit unitVar) {
        return new Frame();
      }
    }

    /// <summary>
    /// Applies frame attribute changes, including content, corner radius and shadow, through the
    /// library's UpdateFrame.
    /// </summary>
    internal sealed class FrameUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target) {
        ViewBuilders.UpdateFrame(prev, curr, target);
        return null;
      }
    }

    internal sealed class NoopKeyedUpdaterC : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Factory for getIconAvatar's label. It behaves the same as LabelFactory.
    /// </summary>
    internal sealed class LabelFactoryB : FSharpFunc<Unit, Label> {
      public override Label Invoke(Unit unitVar) {
        return new Label();
      }
    }

    internal sealed class LabelUpdaterB : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
        ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    internal sealed class NoopKeyedUpdaterD : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Factory for getIconAvatar's frame.
    /// </summary>
    internal sealed class FrameFactoryB : FSharpFunc<Unit, Frame> {
      public override Frame Invoke(Unit unitVar) {
        return new Frame();
      }
    }

    internal sealed class FrameUpdaterB : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target) {
        ViewBuilders.UpdateFrame(prev, curr, target);
        return null;
      }
    }

    internal sealed class NoopKeyedUpdaterE : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// The F# option callback used by circleAvatar. When the option has a value, it adds that
    /// transformation list to the captured builder under the extended image's Transformations key.
    /// </summary>
    internal sealed class TransformationsAttributeSetter : FSharpFunc<FSharpList<Transformation>, Unit> {
      /// <summary>
      /// This is the builder the setter writes into. It is captured at construction and is not
      /// copied.
      /// </summary>
      public AttributesBuilder attribBuilder;

      internal TransformationsAttributeSetter(AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Unit Invoke(FSharpList<Transformation> value) {
        attribBuilder.Add(AttributeKeys.Transformations, value);
        return null;
      }
    }

    /// <summary>
    /// Factory for circleAvatar's ExtendedImageView controls.
    /// </summary>
    internal sealed class ExtendedImageFactory : FSharpFunc<Unit, ExtendedImageView> {
      public override ExtendedImageView Invoke(Unit unitVar0) {
        return new ExtendedImageView();
      }
    }

    /// <summary>
    /// Brings an ExtendedImageView up to date with the new element. Standard image attributes are
    /// applied first, then four custom attributes are each diffed against the previous element. For
    /// each custom attribute: if it is unchanged in both elements, nothing happens; if the new
    /// element has it, the value is set; if only the old element had it, the property is reset. For
    /// example, going from Signature "a" to "b" sets "b", and going from "a" to no signature sets
    /// null.
    /// </summary>
    internal sealed class ExtendedImageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target) {
        // The base image updater handles source, aspect and the other built-in attributes. The
        // code below covers only the keys it does not know.
        ViewBuilders.UpdateImage(prev, source, target);

        // prev is absent on first render, so every custom attribute the new element has is set,
        // and none is reset.
        FSharpValueOption<FSharpList<Transformation>> prevTransformations = prev.IsSome
          ? prev.Item.TryGetAttributeKeyed(AttributeKeys.Transformations)
          : FSharpValueOption<FSharpList<Transformation>>.ValueNone;
        FSharpValueOption<FSharpList<Transformation>> currTransformations = source.TryGetAttributeKeyed(AttributeKeys.Transformations);
        // Transformation lists are compared with F# structural equality, so an equal list rebuilt
        // on each render does not set the property again.
        if (!(prevTransformations.IsSome && currTransformations.IsSome && prevTransformations.Item.Equals(currTransformations.Item, LanguagePrimitives.GenericEqualityComparer))) {
          if (currTransformations.IsSome) {
            target.SetValue(ExtendedImageModule.Transformations, currTransformations.Item);
          }
          else if (prevTransformations.IsSome) {
            // Resets to an empty list rather than null when the attribute disappears.
            target.SetValue(ExtendedImageModule.Transformations, FSharpList<Transformation>.Empty);
          }
        }

        FSharpValueOption<FetchFullImage> prevFetch = prev.IsSome
          ? prev.Item.TryGetAttributeKeyed(AttributeKeys.FetchFullImage)
          : FSharpValueOption<FetchFullImage>.ValueNone;
        FSharpValueOption<FetchFullImage> currFetch = source.TryGetAttributeKeyed(AttributeKeys.FetchFullImage);
        // FetchFullImage values are functions from an int to an async optional string. They are
        // compared with F# generic equality rather than structurally.
        if (!(prevFetch.IsSome && currFetch.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevFetch.Item, currFetch.Item))) {
          if (currFetch.IsSome) {
            target.SetValue(ExtendedImageModule.FetchFullImage, currFetch.Item);
          }
          else if (prevFetch.IsSome) {
            // Removing the fetch function clears the property by setting null.
            target.SetValue(ExtendedImageModule.FetchFullImage, null);
          }
        }

        FSharpValueOption<string> prevPath = prev.IsSome
          ? prev.Item.TryGetAttributeKeyed(AttributeKeys.LocalFilePath)
          : FSharpValueOption<string>.ValueNone;
        FSharpValueOption<string> currPath = source.TryGetAttributeKeyed(AttributeKeys.LocalFilePath);
        // Paths are compared by ordinal string equality.
        if (!(prevPath.IsSome && currPath.IsSome && string.Equals(prevPath.Item, currPath.Item))) {
          if (currPath.IsSome) {
            target.SetValue(ExtendedImageModule.LocalFilePath, currPath.Item);
          }
          else if (prevPath.IsSome) {
            // A removed path is reset to an empty string, while a removed signature is reset to
            // null.
            target.SetValue(ExtendedImageModule.LocalFilePath, string.Empty);
          }
        }

        FSharpValueOption<string> prevSignature = prev.IsSome
          ? prev.Item.TryGetAttributeKeyed(AttributeKeys.Signature)
          : FSharpValueOption<string>.ValueNone;
        FSharpValueOption<string> currSignature = source.TryGetAttributeKeyed(AttributeKeys.Signature);
        // The Signature attribute follows the same set-or-clear rule as the local path.
        if (!(prevSignature.IsSome && currSignature.IsSome && string.Equals(prevSignature.Item, currSignature.Item))) {
          if (currSignature.IsSome) {
            target.SetValue(ExtendedImageModule.Signature, currSignature.Item);
          }
          else if (prevSignature.IsSome) {
            target.SetValue(ExtendedImageModule.Signature, null);
          }
        }
        return null;
      }
    }

    /// <summary>
    /// A keyed updater that ignores all child attached-property updates for the image element. The
    /// image has no children, so nothing is lost.
    /// </summary>
    internal sealed class NoopTargetUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) {
        return null;
      }
    }

    /// <summary>
    /// The same setter as TransformationsAttributeSetter, used by squareAvatar.
    /// </summary>
    internal sealed class TransformationsAttributeSetterB : FSharpFunc<FSharpList<Transformation>, Unit> {
      public AttributesBuilder attribBuilder;

      internal TransformationsAttributeSetterB(AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Unit Invoke(FSharpList<Transformation> value) {
        attribBuilder.Add(AttributeKeys.Transformations, value);
        return null;
      }
    }

    /// <summary>
    /// Factory for squareAvatar's ExtendedImageView controls.
    /// </summary>
    internal sealed class ExtendedImageFactoryB : FSharpFunc<Unit, ExtendedImageView> {
      public override ExtendedImageView Invoke(Unit unitVar0) {
        return new ExtendedImageView();
      }
    }

    /// <summary>
    /// Uses the same diffing rules as ExtendedImageUpdater for Transformations, FetchFullImage,
    /// LocalFilePath and Signature. It is the updater squareAvatar passes to ViewElement.Create.
    /// </summary>
    internal sealed class ExtendedImageUpdaterB : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target) {
        ViewBuilders.UpdateImage(prev, source, target);

        FSharpValueOption<FSharpList<Transformation>> prevTransformations = prev.IsSome
          ? prev.Item.TryGetAttributeKeyed(AttributeKeys.Transformations)
          : FSharpValueOption<FSharpList<Transformation>>.ValueNone;
        FSharpValueOption<FSharpList<Transformation>> currTransformations = source.TryGetAttributeKeyed(AttributeKeys.Transformations);
        if (!(prevTransformations.IsSome && currTransformations.IsSome && prevTransformations.Item.Equals(currTransformations.Item, LanguagePrimitives.GenericEqualityComparer))) {
          if (currTransformations.IsSome) {
            target.SetValue(ExtendedImageModule.Transformations, currTransformations.Item);
          }
          else if (prevTransformations.IsSome) {
            target.SetValue(ExtendedImageModule.Transformations, FSharpList<Transformation>.Empty);
          }
        }

        FSharpValueOption<FetchFullImage> prevFetch = prev.IsSome
          ? prev.Item.TryGetAttributeKeyed(AttributeKeys.FetchFullImage)
          : FSharpValueOption<FetchFullImage>.ValueNone;
        FSharpValueOption<FetchFullImage> currFetch = source.TryGetAttributeKeyed(AttributeKeys.FetchFullImage);
        if (!(prevFetch.IsSome && currFetch.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevFetch.Item, currFetch.Item))) {
          if (currFetch.IsSome) {
            target.SetValue(ExtendedImageModule.FetchFullImage, currFetch.Item);
          }
          else if (prevFetch.IsSome) {
            target.SetValue(ExtendedImageModule.FetchFullImage, null);
          }
        }

        FSharpValueOption<string> prevPath = prev.IsSome
          ? prev.Item.TryGetAttributeKeyed(AttributeKeys.LocalFilePath)
          : FSharpValueOption<string>.ValueNone;
        FSharpValueOption<string> currPath = source.TryGetAttributeKeyed(AttributeKeys.LocalFilePath);
        if (!(prevPath.IsSome && currPath.IsSome && string.Equals(prevPath.Item, currPath.Item))) {
          if (currPath.IsSome) {
            target.SetValue(ExtendedImageModule.LocalFilePath, currPath.Item);
          }
          else if (prevPath.IsSome) {
            target.SetValue(ExtendedImageModule.LocalFilePath, string.Empty);
          }
        }

        FSharpValueOption<string> prevSignature = prev.IsSome
          ? prev.Item.TryGetAttributeKeyed(AttributeKeys.Signature)
          : FSharpValueOption<string>.ValueNone;
        FSharpValueOption<string> currSignature = source.TryGetAttributeKeyed(AttributeKeys.Signature);
        if (!(prevSignature.IsSome && currSignature.IsSome && string.Equals(prevSignature.Item, currSignature.Item))) {
          if (currSignature.IsSome) {
            target.SetValue(ExtendedImageModule.Signature, currSignature.Item);
          }
          else if (prevSignature.IsSome) {
            target.SetValue(ExtendedImageModule.Signature, null);
          }
        }
        return null;
      }
    }

    /// <summary>
    /// A no-op keyed updater, returned by CreateNoopTargetUpdaterCopy.
    /// </summary>
    internal sealed class NoopTargetUpdaterB<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) {
        return null;
      }
    }

    internal sealed partial class AvatarFactoryClosure : FSharpFunc<string, ViewElement> {
      /// <summary>
      /// The size and automation id are captured when the closure is built, for later use when it
      /// is invoked with a string.
      /// </summary>
      public double size;
      public string automationId;

      internal AvatarFactoryClosure(double size, string automationId) {
        this.size = size;
        this.automationId = automationId;
      }
    }

    /// <summary>
    /// Factory for the overlay label's tap recognizer in EditAvatarSequence.
    /// </summary>
    internal sealed class TapRecognizerFactoryB : FSharpFunc<Unit, TapGestureRecognizer> {
      public override TapGestureRecognizer Invoke(Unit unitVar) {
        return new TapGestureRecognizer();
      }
    }

    /// <summary>
    /// Applies the Command attribute, which is fn, through the library's tap recognizer updater.
    /// </summary>
    internal sealed class TapRecognizerUpdaterB : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) {
        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
        return null;
      }
    }

    internal sealed class NoopKeyedUpdaterF : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Factory for the overlay label in EditAvatarSequence.
    /// </summary>
    internal sealed class LabelFactoryC : FSharpFunc<Unit, Label> {
      public override Label Invoke(Unit unitVar) {
        return new Label();
      }
    }

    internal sealed class LabelUpdaterC : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
        ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    internal sealed class NoopKeyedUpdaterG : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Factory for the overlay frame in EditAvatarSequence.
    /// </summary>
    internal sealed class FrameFactoryC : FSharpFunc<Unit, Frame> {
      public override Frame Invoke(Unit unitVar) {
        return new Frame();
      }
    }

    internal sealed class FrameUpdaterC : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target) {
        ViewBuilders.UpdateFrame(prev, curr, target);
        return null;
      }
    }

    internal sealed class NoopKeyedUpdaterH : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Factory for the tap recognizer that drawEditAvatar attaches to the AbsoluteLayout.
    /// </summary>
    internal sealed class TapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> {
      public override TapGestureRecognizer Invoke(Unit unitVar) {
        return new TapGestureRecognizer();
      }
    }

    internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) {
        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
        return null;
      }
    }

    internal sealed class NoopKeyedUpdaterI : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Creates the AbsoluteLayout that holds the edit avatar's stacked children.
    /// </summary>
    internal sealed class AbsoluteLayoutFactory : FSharpFunc<Unit, AbsoluteLayout> {
      public override AbsoluteLayout Invoke(Unit unitVar) {
        return new AbsoluteLayout();
      }
    }

    /// <summary>
    /// Updates the layout's own attributes and its children list as a layout of View.
    /// </summary>
    internal sealed class AbsoluteLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit> {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target) {
        ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Unlike the no-op keyed updaters, this one forwards each child's key and elements, so the
    /// AbsoluteLayout flags and bounds get applied.
    /// </summary>
    internal sealed class AbsoluteLayoutAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
        return null;
      }
    }

    public static partial class Helpers {
      /// <summary>
      /// Keeps only the PhotoSizeEntry cases of the array and unwraps them; other PhotoSize cases
      /// are dropped. The result is a lazy sequence, so the filter runs each time it is enumerated.
      /// </summary>
      public static IEnumerable<PhotoSizeEntry> getPhotoSizeItem(PhotoSize[] photo) =>
        SeqModule.Choose<PhotoSize, PhotoSizeEntry>(new PhotoSizeFilter(), photo);

      /// <summary>
      /// Takes the thumbnail chosen by getThumbFromPhotoItem, hashes its file location, and reports
      /// whether image storage already holds an image under that hash.
      /// </summary>
      public static bool isLoaded(PhotoEntry img) {
        var item = getThumbFromPhotoItem(img);
        FileLocation location = item.Location;
        var sender = Messenger.Shared.Storage.Hash.location(location);
        return Messenger.Shared.Storage.Storage.Images.Has(sender);
      }
      
      /// <summary>
      /// Uses the same hash as isLoaded, so the path points at the stored thumbnail. The
      /// FileImageSource is built whether or not isLoaded would return true.
      /// </summary>
      public static global::Xamarin.Forms.ImageSource getThumbSource(PhotoEntry media) {
        var item = getThumbFromPhotoItem(media);
        FileLocation location = item.Location;
        string hash = Messenger.Shared.Storage.Hash.location(location);
        string iPATH = Messenger.Shared.Storage.Storage.Images.GetPath(hash);
        return new global::Xamarin.Forms.FileImageSource() {
          File = iPATH
        };
      }

      /// <summary>
      /// Follows the same steps as getThumbSource but starts from the entry getBigFromPhotoItem
      /// selects, giving the path of the larger stored image.
      /// </summary>
      public static global::Xamarin.Forms.ImageSource getBigSource(PhotoEntry media) {
        var item = getBigFromPhotoItem(media);
        FileLocation location = item.Location;
        string hash = Messenger.Shared.Storage.Hash.location(location);
        string iPATH = Messenger.Shared.Storage.Storage.Images.GetPath(hash);
        return new global::Xamarin.Forms.FileImageSource() {
          File = iPATH
        };
      }

      /// <summary>
      /// The chooser behind getPhotoSizeItem: it returns Some of the unwrapped entry for a
      /// PhotoSizeEntry case.
      /// </summary>
      internal sealed class PhotoSizeFilter : FSharpFunc<PhotoSize, FSharpOption<PhotoSizeEntry>> {
        public override FSharpOption<PhotoSizeEntry> Invoke(PhotoSize x) {
          if (x.IsPhotoSizeEntry) {
            var item = ((PhotoSize.PhotoSizeEntry)x).Item;
            return FSharpOption<PhotoSizeEntry>.Some(item);
          }
          // F# represents None as null, so returning null here tells Choose to skip this element.
          return null;
        }
      }
    }
  }
}
