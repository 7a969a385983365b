/*
 * Builds the sequences of Glide transformations applied to an extended image, as F# sequence state
 * machines. From a fresh start, TransformationArrayBuilder yields a CenterCrop first and then the
 * elements that the image handler's toGlideTransformation produces for the given list.
 * TransformationListMapper turns each Transformation into Glide objects: rounded corners become
 * four per-corner transformations, a circle becomes CircleCrop, and a blur becomes
 * BlurTransformation. Both keep their position in State between GenerateNext calls. A return of 1
 * means an item is in LastGenerated, and 0 means the sequence has ended.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Load.Resource.Bitmap;
using Bumptech.Glide.Load.Resource.Drawable;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Bumptech.Glide.Request.Transition;
using Messenger.Xamarin;
using Messenger.Xamarin.ExtendedImage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using Xamarin.Glide.Transformations;

namespace Messenger.Android.Xamarin.Renderers
{
  internal static partial class GlideTransformationHelpers
  {
    [Serializable]
    internal sealed partial class TransformationArrayBuilder : GeneratedSequenceBase<ITransformation>
    {
      public Messenger.Android.Xamarin.Renderers.ExtendedImageHandler @this;
      public FSharpList<Transformation> transformations;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ITransformation current;

      public TransformationArrayBuilder(Messenger.Android.Xamarin.Renderers.ExtendedImageHandler @this, FSharpList<Transformation> transformations, int state, ITransformation current)
      {
        this.@this = @this;
        this.transformations = transformations;
        this.State = state;
        this.current = current;
      }

      /// <summary>
      /// State 0 yields CenterCrop. State 1 hands the converted array to the caller through next
      /// and returns 2 so its elements follow. States 2 and 3 end the sequence.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ITransformation> next)
      {
        switch (State)
        {
          case 1:
            State = 2;
            // ArrayModule.OfSeq copies the converted transformations into an array before they are
            // handed on.
            next = ArrayModule.OfSeq<ITransformation>(@this.toGlideTransformation(transformations));
            return 2;
          case 2:
            State = 3;
            break;
          case 3:
            break;
          default:
            State = 1;
            current = new CenterCrop();
            return 1;
        }
        current = null;
        return 0;
      }

      public override void Close()
      {
        State = 3;
      }

      public override bool CheckClose
      {
        // No enumerator or other resource is held, so there is nothing to close.
        get { return false; }
      }

      public override ITransformation LastGenerated
      {
        get { return current; }
      }

      public override IEnumerator<ITransformation> GetFreshEnumerator()
      {
        // A fresh enumerator starts again at state 0 with no current item, so each enumeration
        // yields CenterCrop anew.
        return new TransformationArrayBuilder(@this, transformations, 0, null);
      }
    }

    [Serializable]
    internal sealed class TransformationListMapper : GeneratedSequenceBase<ITransformation>
    {
      public IEnumerable<Transformation> transformations;
      public Transformation transformation;
      public CornerRadius radius;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<Transformation> enumerator;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ITransformation current;

      public TransformationListMapper(IEnumerable<Transformation> transformations, Transformation transformation, CornerRadius radius, IEnumerator<Transformation> enumerator, int state, ITransformation current)
      {
        this.transformations = transformations;
        this.transformation = transformation;
        this.radius = radius;
        this.enumerator = enumerator;
        this.State = state;
        this.current = current;
      }

      /// <summary>
      /// State 0 opens the source enumerator. States 2 and 7 resume after a blur or circle, and
      /// states 3 to 5 emit the remaining three corners. State 6 resumes after the fourth corner,
      /// and state 8 means finished.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ITransformation> next)
      {
        bool resume = true;
        switch (State)
        {
          case 1:
            resume = false;
            break;
          case 2:
          case 7:
            transformation = null;
            break;
          case 3:
            State = 4;
            // Each corner radius is scaled by 2.5 and truncated to int, with a margin of 0; a
            // TopRight radius of 3.3 gives 8.25, so 8.
            current = new RoundedCornersTransformation((int)(radius.TopRight * 2.5), 0, RoundedCornersTransformation.CornerType.TopRight);
            return 1;
          case 4:
            State = 5;
            current = new RoundedCornersTransformation((int)(radius.BottomLeft * 2.5), 0, RoundedCornersTransformation.CornerType.BottomLeft);
            return 1;
          case 5:
            State = 6;
            current = new RoundedCornersTransformation((int)(radius.BottomRight * 2.5), 0, RoundedCornersTransformation.CornerType.BottomRight);
            return 1;
          case 6:
            radius = default(CornerRadius);
            transformation = null;
            break;
          case 8:
            current = null;
            return 0;
          default:
            enumerator = transformations.GetEnumerator();
            State = 1;
            break;
        }

        if (resume)
        {
          while (enumerator.MoveNext())
          {
            transformation = enumerator.Current;
            // A RoundedCorners value yields four items in the order TopLeft, TopRight, BottomLeft,
            // BottomRight. With a radius of 10 on every corner, that is four transformations of
            // 25.
            if (transformation is Transformation.RoundedCorners roundedCorners)
            {
              radius = roundedCorners.radius;
              State = 3;
              current = new RoundedCornersTransformation((int)(radius.TopLeft * 2.5), 0, RoundedCornersTransformation.CornerType.TopLeft);
              return 1;
            }
            if (transformation.IsCircle)
            {
              State = 7;
              current = new CircleCrop();
              return 1;
            }
            // Every case that is neither RoundedCorners nor Circle is cast to Blur, and its radius
            // is truncated to int.
            Transformation.Blur blur = (Transformation.Blur)transformation;
            State = 2;
            current = new BlurTransformation((int)blur.radius);
            return 1;
          }
        }

        // The source enumerator is disposed once the list is exhausted, and State 8 makes later
        // calls return 0 at once.
        State = 8;
        if (enumerator != null)
        {
          enumerator.Dispose();
        }
        enumerator = null;
        current = null;
        return 0;
      }

      public override void Close()
      {
        Exception error = null;
        // Loops until State reaches 8, disposing the source enumerator if enumeration had started,
        // and rethrows the last exception caught on the way.
        while (State != 8)
        {
          try
          {
            if (State != 0)
            {
              State = 8;
              if (enumerator != null)
              {
                enumerator.Dispose();
              }
            }
            State = 8;
            current = null;
          }
          catch (Exception e)
          {
            error = e;
          }
        }
        if (error != null)
        {
          throw error;
        }
      }

      public override bool CheckClose
      {
        // True only mid-enumeration, when the source enumerator may still be open and Close must
        // dispose it.
        get { return State != 0 && State != 8; }
      }

      public override ITransformation LastGenerated
      {
        get { return current; }
      }

      public override IEnumerator<ITransformation> GetFreshEnumerator()
      {
        return new TransformationListMapper(transformations, null, default(CornerRadius), null, 0, null);
      }
    }
  }
}
