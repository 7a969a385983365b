/*
 * Holds static setup and small helpers for the extended media player renderer. The module's static
 * constructor writes RendererStatics.Counter, which forces RendererStatics' own static constructor
 * to run first. That constructor clears the renderer's shared player and then publishes
 * staticInitLevel. RendererStatics also carries an F# function that forwards taps to the
 * renderer's Element. SwipeDirectionChecks provides membership tests over F# lists, plus F#
 * predicates that ask a RecyclerView whether it can still scroll in a given direction.
 */
using System;
using System.Threading;
using AndroidX.RecyclerView.Widget;
using Messenger.Core;
using static Messenger.Xamarin.ExtendedMediaPlayer;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Xamarin.Renderers
{
  public static class ExtendedMediaPlayerRendererModule
  {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [Microsoft.FSharp.Core.LiteralAttribute()]
    public const string Tag = "Messenger/Android/ExtendedMediaPlayerRenderer";

    static ExtendedMediaPlayerRendererModule()
    {
      // Touching a static field of RendererStatics triggers its static constructor, so the player
      // reset has happened by the time this assignment completes.
      RendererStatics.Counter = 0;
      _ = RendererStatics.Counter;
    }
  }
}

namespace Messenger.Android.Xamarin.Renderers
{
  internal static class RendererStatics
  {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int Counter;

    static RendererStatics()
    {
      // The player is cleared before the level is written, and Volatile.Write keeps that order
      // visible to threads that read staticInitLevel.
      ExtendedMediaPlayerRenderer.player = null;
      Volatile.Write(ref ExtendedMediaPlayerRenderer.staticInitLevel, 2);
    }

    [Serializable]
    internal sealed class GestureRecognizerHandler : FSharpFunc<IGestureRecognizer, Unit>
    {
      public ExtendedMediaPlayerRenderer Renderer;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal GestureRecognizerHandler(ExtendedMediaPlayerRenderer renderer)
      {
        Renderer = renderer;
      }

      public override Unit Invoke(IGestureRecognizer g)
      {
        if (g is TapGestureRecognizer tap)
        {
          // Only TapGestureRecognizer instances fire, and the null returned below is F# unit.
          tap.SendTapped(Renderer.Element);
        }
        return null;
      }
    }
  }

  internal static class SwipeDirectionChecks
  {
    internal static bool Contains<T>(T e, FSharpList<T> xs1)
    {
      // The empty F# list node has a null TailOrNull, so the loop visits every real element and
      // stops at the end. For [a; b] it checks a, then b, then returns false. ContainsElement,
      // ContainsEquivalent and ContainsMatch below walk the list the same way.
      while (xs1.TailOrNull != null)
      {
        // Uses F# structural equality, so two equal strings or tuples match even when they are
        // different objects.
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(e, xs1.HeadOrDefault))
        {
          return true;
        }
        xs1 = xs1.TailOrNull;
      }
      return false;
    }

    internal static bool ContainsElement<T>(T e, FSharpList<T> xs1)
    {
      while (xs1.TailOrNull != null)
      {
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(e, xs1.HeadOrDefault))
        {
          return true;
        }
        xs1 = xs1.TailOrNull;
      }
      return false;
    }

    internal static bool ContainsEquivalent<T>(T e, FSharpList<T> xs1)
    {
      while (xs1.TailOrNull != null)
      {
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(e, xs1.HeadOrDefault))
        {
          return true;
        }
        xs1 = xs1.TailOrNull;
      }
      return false;
    }

    internal static bool ContainsMatch<T>(T e, FSharpList<T> xs1)
    {
      while (xs1.TailOrNull != null)
      {
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(e, xs1.HeadOrDefault))
        {
          return true;
        }
        xs1 = xs1.TailOrNull;
      }
      return false;
    }

    [Serializable]
    internal sealed class LeftRecyclerCheck : FSharpFunc<RecyclerView, bool>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LeftRecyclerCheck()
      {
      }
      /// <summary>
      /// A negative direction asks whether the list can still scroll toward its left edge.
      /// RightRecyclerCheck uses the positive direction, and UpRecyclerCheck and DownRecyclerCheck
      /// do the same vertically.
      /// </summary>
      public override bool Invoke(RecyclerView x) { return x.CanScrollHorizontally(-1); }
    }

    [Serializable]
    internal sealed class RightRecyclerCheck : FSharpFunc<RecyclerView, bool>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal RightRecyclerCheck()
      {
      }
      public override bool Invoke(RecyclerView x) { return x.CanScrollHorizontally(1); }
    }

    [Serializable]
    internal sealed class UpRecyclerCheck : FSharpFunc<RecyclerView, bool>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal UpRecyclerCheck()
      {
      }
      public override bool Invoke(RecyclerView x) { return x.CanScrollVertically(-1); }
    }

    [Serializable]
    internal sealed class DownRecyclerCheck : FSharpFunc<RecyclerView, bool>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DownRecyclerCheck()
      {
      }
      public override bool Invoke(RecyclerView x) { return x.CanScrollVertically(1); }
    }
  }
}
