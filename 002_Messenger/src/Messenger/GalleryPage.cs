/*
 * Closures behind a Fabulous gallery view that shows media as a three-column grid of image cells.
 * Factory classes create Xamarin.Forms controls, and updater classes copy attributes from the new
 * ViewElement onto a control, using the previous element to skip unchanged values. ItemCellBuilder
 * works out whether an item is selected and passes the (path, isSelected) pair to dependsOn. The
 * cell builder then runs and fixes each cell's width and height. ImageCellSequence yields a cell's
 * children in a fixed order: the rounded image, the selection element and, for videos only, a
 * duration element.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Xamarin.ExtendedImage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using ExtendedImageKeys = Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys;
using ImageSourceValue = Fabulous.XamarinForms.InputTypes.Image.Value;

namespace Messenger
{
  public static partial class GalleryPage
  {
    internal sealed partial class TransformationsSetter : FSharpFunc<FSharpList<Transformation>, Unit>
    {
      /// <summary>
      /// Adds the list to the captured attribBuilder under the Transformations key; it is run
      /// through OptionModule.Iterate, so it only fires for a Some value.
      /// </summary>
      public override Unit Invoke(FSharpList<Transformation> value)
      {
        attribBuilder.Add(ExtendedImageKeys.Transformations, value);
        // F# unit crosses into C# as null, so every Unit-returning Invoke here returns null.
        return null;
      }
    }

    internal sealed class ExtendedImageFactory : FSharpFunc<Unit, ExtendedImageView>
    {
      public override ExtendedImageView Invoke(Unit unitVar)
      {
        return new ExtendedImageView();
      }
    }

    internal sealed class ExtendedImageUpdater
      : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
    {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target)
      {
        // Sets the standard Image properties first, then the four extended keys, each with the
        // value restored when its attribute disappears.
        ViewBuilders.UpdateImage(prev, source, target);
        UpdateProperty(prev, source, target, ExtendedImageKeys.Transformations,
          ExtendedImageModule.Transformations, FSharpList<Transformation>.Empty);
        UpdateProperty<Func<int, FSharpAsync<FSharpOption<string>>>>(prev, source, target,
          ExtendedImageKeys.FetchFullImage, ExtendedImageModule.FetchFullImage, null);
        UpdateProperty(prev, source, target, ExtendedImageKeys.LocalFilePath,
          ExtendedImageModule.LocalFilePath, string.Empty);
        UpdateProperty<string>(prev, source, target, ExtendedImageKeys.Signature,
          ExtendedImageModule.Signature, null);
        return null;
      }

      /// <summary>
      /// Writes one bindable property only when needed. Equal previous and current values are
      /// skipped. A current value is set. Previous Some with current None resets to defaultValue.
      /// Both None does nothing.
      /// </summary>
      static void UpdateProperty<T>(
        FSharpValueOption<ViewElement> prev,
        ViewElement source,
        BindableObject target,
        AttributeKey<T> key,
        BindableProperty property,
        T defaultValue)
      {
        // On first creation there is no previous element, so any attribute present on source is
        // applied.
        var previous = prev.IsSome ? prev.Item.TryGetAttributeKeyed(key) : FSharpValueOption<T>.ValueNone;
        var current = source.TryGetAttributeKeyed(key);

        // F# generic equality compares structurally, so two transformation lists with equal items
        // count as unchanged even if they are different instances.
        if (previous.IsSome && current.IsSome &&
            LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(previous.Item, current.Item))
        {
          return;
        }

        if (current.IsSome)
        {
          target.SetValue(property, current.Item);
        }
        else if (previous.IsSome)
        {
          target.SetValue(property, defaultValue);
        }
      }
    }

    /// <summary>
    /// Hand-written sequence state machine: pc 0 = start, 1 = image yielded, 2 = selection yielded,
    /// 3 = duration yielded, 4 = finished.
    /// </summary>
    internal sealed class ImageCellSequence : GeneratedSequenceBase<ViewElement>
    {
      public FSharpFunc<Message, Unit> dispatch;
      public UI.MediaPath path;
      public bool isSelected;
      public int pc;
      public ViewElement current;

      public ImageCellSequence(FSharpFunc<Message, Unit> dispatch, UI.MediaPath path, bool isSelected, int pc,
        ViewElement current)
      {
        this.dispatch = dispatch;
        this.path = path;
        this.isSelected = isSelected;
        this.pc = pc;
        this.current = current;
      }

      ViewElement CreateImage()
      {
        var transformations = FSharpList<Transformation>.Cons(
          Transformation.NewRoundedCorners(new CornerRadius(8.0)),
          FSharpList<Transformation>.Empty);

        // Capacity 5 matches the five attributes added below.
        var attributes = new AttributesBuilder(5);
        attributes.Add(ViewAttributes.MarginAttribKey, new Thickness(5.0));
        attributes.Add(ViewAttributes.ImageAspectAttribKey, Aspect.AspectFill);
        attributes.Add(ViewAttributes.ImageSourceAttribKey, ImageSourceValue.NewImagePath(path.localImage));
        // The option is always Some here, so the rounded-corner list (radius 8) is always added.
        OptionModule.Iterate<FSharpList<Transformation>>(new TransformationsSetter(attributes),
          FSharpOption<FSharpList<Transformation>>.Some(transformations));
        // The file's md5 is stored as the image Signature.
        attributes.Add(ExtendedImageKeys.Signature, path.md5);

        return ViewElement.Create<ExtendedImageView>(new ExtendedImageFactory(), new ExtendedImageUpdater(),
          noAttachedPropertiesUpdater<object>(), attributes);
      }

      /// <summary>
      /// Returns 1 with the element in current while items remain, and 0 once done.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ViewElement> next)
      {
        switch (pc)
        {
          case 0:
            pc = 1;
            current = CreateImage();
            return 1;
          case 1:
            pc = 2;
            current = selection(isSelected, path, dispatch);
            return 1;
          case 2:
            // For a non-video, or on the call after the duration was yielded (pc 3), control falls
            // out of the switch and the sequence ends.
            if (path.fileType is UI.FileType.Video video)
            {
              pc = 3;
              current = duration(video.duration);
              return 1;
            }
            break;
        }

        pc = 4;
        current = null;
        return 0;
      }

      public override void Close()
      {
        pc = 4;
      }

      /// <summary>
      /// No resources are held, so there is nothing to check when closing.
      /// </summary>
      public override bool CheckClose => false;

      public override ViewElement LastGenerated => current;

      public override IEnumerator<ViewElement> GetFreshEnumerator()
      {
        // Restarts at pc 0 with the same captured data, so the sequence can be enumerated more
        // than once.
        return new ImageCellSequence(dispatch, path, isSelected, 0, null);
      }
    }

    /// <summary>
    /// When invoked, it sends an OpenMedia message carrying the captured path and grid index.
    /// </summary>
    internal sealed class OpenMediaHandler : FSharpFunc<Unit, Unit>
    {
      public FSharpFunc<Message, Unit> dispatch;
      public int index;
      public UI.MediaPath path;

      internal OpenMediaHandler(FSharpFunc<Message, Unit> dispatch, int index, UI.MediaPath path)
      {
        this.dispatch = dispatch;
        this.index = index;
        this.path = path;
      }

      public override Unit Invoke(Unit unitVar)
      {
        return dispatch.Invoke(Message.NewOpenMedia(path, index));
      }
    }

    internal sealed class TapGestureRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
    {
      public override TapGestureRecognizer Invoke(Unit unitVar)
      {
        return new TapGestureRecognizer();
      }
    }

    internal sealed class TapGestureRecognizerUpdater
      : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
    {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
      {
        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Attached-property updater that deliberately changes nothing.
    /// </summary>
    internal sealed class NoOpAttributeUpdater
      : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    internal sealed class GridFactory : FSharpFunc<Unit, Grid>
    {
      public override Grid Invoke(Unit unitVar)
      {
        return new Grid();
      }
    }

    internal sealed class GridUpdater
      : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
    {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
      {
        ViewBuilders.UpdateGrid(prev, curr, target);
        return null;
      }
    }

    internal sealed class GridAttachedPropertiesUpdater
      : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        // Forwards the attached-property key so Grid-specific child attributes are applied to the
        // target.
        ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Generic form of the no-op attached-property updater, typed to a specific target.
    /// </summary>
    internal sealed class GenericNoOpUpdater<T>
      : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
    {
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
      {
        return null;
      }
    }

    internal sealed class GridItemsLayoutFactory : FSharpFunc<Unit, GridItemsLayout>
    {
      public override GridItemsLayout Invoke(Unit unitVar)
      {
        // Three columns, scrolling vertically.
        return new GridItemsLayout(3, ItemsLayoutOrientation.Vertical);
      }
    }

    internal sealed class CellSizeCalculator : FSharpFunc<Unit, double>
    {
      public override double Invoke(Unit unitVar)
      {
        // Converts the display width from pixels to device-independent units, then splits what is
        // left after 2×20 and 3×16 among three columns. For example, 1080 px at density 3 gives
        // 360; 360 − 40 − 48 = 272; 272 / 3 ≈ 90.67.
        var display = DeviceDisplay.MainDisplayInfo;
        var width = display.Width / display.Density;
        return (width - 2.0 * 20.0 - 3.0 * 16.0) / 3.0;
      }
    }

    internal sealed class SizedImageCellBuilder
      : OptimizedClosures.FSharpFunc<SimplerHelpers.DoNotUseModelInsideDependsOn, Tuple<UI.MediaPath, bool>, ViewElement>
    {
      public FSharpFunc<Message, Unit> dispatch;
      public int index;

      internal SizedImageCellBuilder(FSharpFunc<Message, Unit> dispatch, int index)
      {
        this.dispatch = dispatch;
        this.index = index;
      }

      /// <summary>
      /// The first argument is the marker type dependsOn passes in; it is ignored and only the
      /// tuple is used.
      /// </summary>
      public override ViewElement Invoke(SimplerHelpers.DoNotUseModelInsideDependsOn _arg1,
        Tuple<UI.MediaPath, bool> tupledArg)
      {
        var path = tupledArg.Item1;
        var isSelected = tupledArg.Item2;
        // The 16 / 2 = 8 margin uses the same 16 that CellSizeCalculator subtracts. Width and
        // height both get cellSize.Value, so cells are square.
        return drawImage(dispatch, index, path, isSelected, new Thickness(16.0 / 2.0))
          .WithAttribute(ViewAttributes.WidthRequestAttribKey, cellSize.Value)
          .WithAttribute(ViewAttributes.HeightRequestAttribKey, cellSize.Value);
      }
    }

    internal sealed class ItemCellBuilder : OptimizedClosures.FSharpFunc<int, UI.MediaPath, ViewElement>
    {
      public FSharpFunc<Message, Unit> dispatch;
      public Model model;

      internal ItemCellBuilder(FSharpFunc<Message, Unit> dispatch, Model model)
      {
        this.dispatch = dispatch;
        this.model = model;
      }

      public override ViewElement Invoke(int index, UI.MediaPath item)
      {
        // Selection is computed outside dependsOn and placed in its key, so toggling selection
        // produces a new key for that item.
        bool isSelected = model.selectedItems.Contains(item);
        return SimplerHelpers.dependsOn(new Tuple<UI.MediaPath, bool>(item, isSelected),
          new SizedImageCellBuilder(dispatch, index));
      }
    }

    internal sealed class ModelEventHandler
    {
      public Model model;

      public ModelEventHandler(Model model)
      {
        this.model = model;
      }

      /// <summary>
      /// Ignores sender and args and passes the model captured at construction to
      /// handleCollectionViewEvent.
      /// </summary>
      internal void Invoke(object _sender, EventArgs _args)
      {
        handleCollectionViewEvent(model, null);
      }
    }

    internal sealed class CollectionViewFactory : FSharpFunc<Unit, CollectionView>
    {
      public override CollectionView Invoke(Unit unitVar)
      {
        // Returns the CustomCollectionView subclass, typed as a plain CollectionView for the view
        // builder.
        return new CustomCollectionView();
      }
    }

    internal sealed class GroupableItemsViewUpdater
      : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, CollectionView, Unit>
    {
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, CollectionView target)
      {
        // Delegates to the grouped-items updater, which handles CollectionView's item and layout
        // attributes.
        ViewBuilders.UpdateGroupableItemsView(prev, curr, target);
        return null;
      }
    }
  }
}
