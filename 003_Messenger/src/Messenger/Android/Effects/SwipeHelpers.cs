/*
 * Turns raw Android touch events on a Xamarin.Forms effect's view into swipe commands. On attach,
 * SwipeAttachHandler reads the allowed directions from a SwipeEffectRouter, builds an event over
 * the view's Touch event from subscribe, unsubscribe and handler-factory functions, and subscribes
 * a TouchSwipeHandler to it. That handler shares two mutable start-point cells with
 * RecordStartPoint: events fill them once, and an Up event measures the gesture against them, may
 * invoke SwipedCommand, then empties them. The subscription's disposer is stored in the effect's
 * detached field, and SwipeDetachHandler later calls that stored function to remove the touch
 * handler.
 */
using Android.Views;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Diagnostics;
using Xamarin.Forms;

using View = Android.Views.View;

namespace Messenger.Android.Effects {
  internal static class SwipeHelpers {
    /// <summary>
    /// Fills each coordinate only while it is still None (null), so the first event after a reset
    /// fixes the gesture origin and later Move events do not shift it. RawX and RawY are
    /// screen-relative rather than view-relative.
    /// </summary>
    internal static void RecordStartPoint(FSharpRef<FSharpOption<float>> startX, FSharpRef<FSharpOption<float>> startY, MotionEvent e) {
      if (startX.contents == null) {
        startX.contents = FSharpOption<float>.Some(e.RawX);
      }
      if (startY.contents == null) {
        startY.contents = FSharpOption<float>.Some(e.RawY);
      }
    }

    /// <summary>
    /// Walks the F# list node by node; the empty list's TailOrNull is null, so the loop stops there
    /// and returns false. Matching uses F# generic equality. ContainsUp, ContainsLeft and
    /// ContainsRight run exactly the same check, so the name does not limit which value is searched
    /// for.
    /// </summary>
    internal static bool ContainsDown<a>(a e, FSharpList<a> xs1) {
      while (xs1.TailOrNull != null) {
        FSharpList<a> b = xs1;
        FSharpList<a> arg00_ = b.TailOrNull;
        a h = b.HeadOrDefault;
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<a>(e, h)) {
          return true;
        }
        // The searched value is carried unchanged; only the list advances.
        a arg00_1 = e;
        xs1 = arg00_;
        e = arg00_1;
      }
      return false;
    }

    internal static bool ContainsUp<a>(a e, FSharpList<a> xs1) {
      while (xs1.TailOrNull != null) {
        FSharpList<a> b = xs1;
        FSharpList<a> arg00_ = b.TailOrNull;
        a h = b.HeadOrDefault;
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<a>(e, h)) {
          return true;
        }
        a arg00_1 = e;
        xs1 = arg00_;
        e = arg00_1;
      }
      return false;
    }

    internal static bool ContainsLeft<a>(a e, FSharpList<a> xs1) {
      while (xs1.TailOrNull != null) {
        FSharpList<a> b = xs1;
        FSharpList<a> arg00_ = b.TailOrNull;
        a h = b.HeadOrDefault;
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<a>(e, h)) {
          return true;
        }
        a arg00_1 = e;
        xs1 = arg00_;
        e = arg00_1;
      }
      return false;
    }

    internal static bool ContainsRight<a>(a e, FSharpList<a> xs1) {
      while (xs1.TailOrNull != null) {
        FSharpList<a> b = xs1;
        FSharpList<a> arg00_ = b.TailOrNull;
        a h = b.HeadOrDefault;
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<a>(e, h)) {
          return true;
        }
        a arg00_1 = e;
        xs1 = arg00_;
        e = arg00_1;
      }
      return false;
    }

    /// <summary>
    /// Decides on each touch event whether a finished gesture was a swipe and, if so, sends its
    /// direction through the router's SwipedCommand.
    /// </summary>
    [Serializable]
    internal sealed class TouchSwipeHandler : FSharpFunc<View.TouchEventArgs, Unit> {
      public SwipeEffectRouter swipeEffectRouter;

      /// <summary>
      /// Set once at attach from the router's direction list; each pair only gates its axis, and
      /// the sign of the movement then picks the side.
      /// </summary>
      public bool canSwipeLeft;

      public bool canSwipeRight;

      public bool canSwipeUp;

      public bool canSwipeDown;

      /// <summary>
      /// Cells holding the gesture origin, None meaning no origin yet; RecordStartPoint fills them
      /// and an Up empties them.
      /// </summary>
      public FSharpRef<FSharpOption<float>> startX;

      public FSharpRef<FSharpOption<float>> startY;

      [DebuggerNonUserCode]
      internal TouchSwipeHandler(SwipeEffectRouter swipeEffectRouter, bool canSwipeLeft, bool canSwipeRight, bool canSwipeUp, bool canSwipeDown, FSharpRef<FSharpOption<float>> startX, FSharpRef<FSharpOption<float>> startY) {
        this.swipeEffectRouter = swipeEffectRouter;
        this.canSwipeLeft = canSwipeLeft;
        this.canSwipeRight = canSwipeRight;
        this.canSwipeUp = canSwipeUp;
        this.canSwipeDown = canSwipeDown;
        this.startX = startX;
        this.startY = startY;
      }

      public override Unit Invoke(View.TouchEventArgs x) {
        // Leaving Handled false passes the event on to the view's own touch handling instead of
        // consuming it.
        x.Handled = false;
        switch (x.Event.ActionMasked) {
          case MotionEventActions.Up: {
            // Only an Up with both origin coordinates recorded is measured; otherwise it is
            // treated as a start point below.
            if (startX.contents != null && startY.contents != null) {
              float num = x.Event.RawY - startY.contents.Value;
              float num2 = x.Event.RawX - startX.contents.Value;
              // EventTime and DownTime are in milliseconds, so num3 is the duration in seconds and
              // num4 and num5 are speeds in pixels per second. A zero duration makes the float
              // division give infinity for any nonzero distance, which passes the speed test.
              float num3 = (float)(x.Event.EventTime - x.Event.DownTime) / 1000f;
              float num4 = System.Math.Abs(num2) / num3;
              float num5 = System.Math.Abs(num) / num3;
              // The horizontal axis wins only when left or right is allowed and the X distance
              // strictly exceeds the Y distance; ties and disallowed horizontal swipes go to the
              // vertical branch.
              bool horizontal = (canSwipeLeft || canSwipeRight) && System.Math.Abs(num2) > System.Math.Abs(num);
              if (horizontal) {
                // A swipe needs more than 100 pixels of travel or more than 50 pixels per second.
                // Example: dx = -150, dy = 30 over 0.2 s gives 150 > 30 and 150 > 100, so Left is
                // sent.
                if (System.Math.Abs(num2) > 100f || num4 > 50f) {
                  if (num2 > 0f) {
                    swipeEffectRouter.SwipedCommand.Invoke(SwipeDirection.Right);
                  }
                  else {
                    swipeEffectRouter.SwipedCommand.Invoke(SwipeDirection.Left);
                  }
                }
              }
              else {
                // Raw Y grows downward on screen, so a positive difference means the finger moved
                // down. Example: dy = 40, dx = 10 over 0.5 s: 40 is under 100 but 80 px/s exceeds
                // 50, so Down is sent if up or down is allowed.
                bool vertical = (canSwipeUp || canSwipeDown) && (System.Math.Abs(num) > 100f || num5 > 50f);
                if (vertical) {
                  if (num > 0f) {
                    swipeEffectRouter.SwipedCommand.Invoke(SwipeDirection.Down);
                  }
                  else {
                    swipeEffectRouter.SwipedCommand.Invoke(SwipeDirection.Up);
                  }
                }
              }
              // Clearing both cells ends the gesture, so the next event records a fresh origin.
              startX.contents = null;
              startY.contents = null;
              return null;
            }
            // An Up with no recorded origin stores its own position as the origin, which the next
            // Up then measures from.
            SwipeHelpers.RecordStartPoint(startX, startY, x.Event);
            return null;
          }
          // Move and every other action only record the origin, and RecordStartPoint leaves it
          // alone once set.
          case MotionEventActions.Move: {
            SwipeHelpers.RecordStartPoint(startX, startY, x.Event);
            return null;
          }
          default: {
            SwipeHelpers.RecordStartPoint(startX, startY, x.Event);
            return null;
          }
        }
      }
    }

    /// <summary>
    /// Adds a handler to the view's Touch event; TouchUnsubscriber is its counterpart for removing
    /// the same delegate.
    /// </summary>
    [Serializable]
    internal sealed class TouchSubscriber : FSharpFunc<EventHandler<View.TouchEventArgs>, Unit> {
      public View view;

      [DebuggerNonUserCode]
      internal TouchSubscriber(View view) {
        this.view = view;
      }

      public override Unit Invoke(EventHandler<View.TouchEventArgs> eventDelegate) {
        view.Touch += eventDelegate;
        return null;
      }
    }

    [Serializable]
    internal sealed class TouchUnsubscriber : FSharpFunc<EventHandler<View.TouchEventArgs>, Unit> {
      public View view;

      [DebuggerNonUserCode]
      internal TouchUnsubscriber(View view) {
        this.view = view;
      }

      public override Unit Invoke(EventHandler<View.TouchEventArgs> eventDelegate) {
        view.Touch -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried F# callback taking sender then args into the two-argument EventHandler
    /// shape that Touch needs; InvokeFast applies both arguments in one call.
    /// </summary>
    [Serializable]
    internal sealed class TouchEventForwarder {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<View.TouchEventArgs, Unit>> callback;

      public TouchEventForwarder(FSharpFunc<object, FSharpFunc<View.TouchEventArgs, Unit>> callback) {
        this.callback = callback;
      }

      internal void Invoke(object delegateArg0, View.TouchEventArgs delegateArg1) {
        FSharpFunc<object, View.TouchEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
      }
    }

    /// <summary>
    /// Wraps each callback in a new forwarder, so every subscription gets its own delegate
    /// instance.
    /// </summary>
    [Serializable]
    internal sealed class TouchHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<View.TouchEventArgs, Unit>>, EventHandler<View.TouchEventArgs>> {
      [DebuggerNonUserCode]
      internal TouchHandlerFactory() {
      }

      public override EventHandler<View.TouchEventArgs> Invoke(FSharpFunc<object, FSharpFunc<View.TouchEventArgs, Unit>> callback) {
        SwipeHelpers.TouchEventForwarder obj = new SwipeHelpers.TouchEventForwarder(callback);
        return new EventHandler<View.TouchEventArgs>(obj.Invoke);
      }
    }

    /// <summary>
    /// Disposing the subscription removes the touch handler from the view. Any exception from
    /// disposing is caught, unwrapped if it wraps a non-Exception throw, and discarded, so this
    /// call returns normally.
    /// </summary>
    [Serializable]
    internal sealed class SubscriptionDisposer : FSharpFunc<Unit, Unit> {
      public System.IDisposable sub;

      [DebuggerNonUserCode]
      internal SubscriptionDisposer(System.IDisposable sub) {
        this.sub = sub;
      }

      public override Unit Invoke(Unit _arg1) {
        Unit result;
        try {
          sub.Dispose();
          result = null;
        }
        catch (Exception ex) {
          object arg_22_0;
          if (ex is System.Runtime.CompilerServices.RuntimeWrappedException) {
            arg_22_0 = ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException;
          }
          else {
            arg_22_0 = ex;
          }
          Exception eep = (Exception)arg_22_0;
          result = null;
        }
        return result;
      }
    }

    /// <summary>
    /// Runs when the effect is attached; the unbox cast throws if the effect is not a
    /// SwipeEffectRouter.
    /// </summary>
    [Serializable]
    internal sealed class SwipeAttachHandler : FSharpFunc<Effect, Unit> {
      public SwipeEffect @this;

      public override Unit Invoke(Effect e) {
        SwipeEffectRouter swipeEffectRouter = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<SwipeEffectRouter>(e);
        View view;
        ViewGroup container = @this.Container;
        View control;
        // The container is preferred when present; otherwise the native control receives the touch
        // handler.
        if (!ReferenceEquals(container, null)) {
          control = @this.Container;
        }
        else {
          control = @this.Control;
        }
        view = control;
        // Each flag is true when the router's direction list contains that direction; they are
        // passed in left, right, up, down order.
        bool flag = SwipeHelpers.ContainsRight<SwipeDirection>(SwipeDirection.Left, swipeEffectRouter.SwipeDirections);
        bool flag2 = SwipeHelpers.ContainsLeft<SwipeDirection>(SwipeDirection.Right, swipeEffectRouter.SwipeDirections);
        bool arg = SwipeHelpers.ContainsUp<SwipeDirection>(SwipeDirection.Up, swipeEffectRouter.SwipeDirections);
        bool arg2 = SwipeHelpers.ContainsDown<SwipeDirection>(SwipeDirection.Down, swipeEffectRouter.SwipeDirections);
        // New cells per attach, so each attached view tracks its own gesture origin.
        FSharpRef<FSharpOption<float>> startX = new FSharpRef<FSharpOption<float>>(null);
        FSharpRef<FSharpOption<float>> startY = new FSharpRef<FSharpOption<float>>(null);
        IEvent<EventHandler<View.TouchEventArgs>, View.TouchEventArgs> value = RuntimeHelpers.CreateEvent<EventHandler<View.TouchEventArgs>, View.TouchEventArgs>(new SwipeHelpers.TouchSubscriber(view), new SwipeHelpers.TouchUnsubscriber(view), new SwipeHelpers.TouchHandlerFactory());
        IDisposable sub = CommonExtensions.SubscribeToObservable<View.TouchEventArgs>(value, new SwipeHelpers.TouchSwipeHandler(swipeEffectRouter, flag, flag2, arg, arg2, startX, startY));
        // Storing the disposer in detached is what lets SwipeDetachHandler remove the touch
        // subscription later.
        this.@this.detached = FSharpOption<FSharpFunc<Unit, Unit>>.Some(new SwipeHelpers.SubscriptionDisposer(sub));
        return null;
      }
    }

    /// <summary>
    /// Type test that selects the effects this handler can cast to SwipeEffectRouter.
    /// </summary>
    [Serializable]
    internal sealed class SwipeEffectMatcher : FSharpFunc<Effect, bool> {
      [DebuggerNonUserCode]
      internal SwipeEffectMatcher() {
      }

      public override bool Invoke(Effect x) {
        return x is SwipeEffectRouter;
      }
    }

    /// <summary>
    /// Calls the stored detach function with unit, passed as null; for the function stored at
    /// attach this disposes the touch subscription.
    /// </summary>
    [Serializable]
    internal sealed class SwipeDetachHandler : FSharpFunc<FSharpFunc<Unit, Unit>, Unit> {
      [DebuggerNonUserCode]
      internal SwipeDetachHandler() {
      }

      public override Unit Invoke(FSharpFunc<Unit, Unit> x) {
        return x.Invoke(null);
      }
    }

  }
}
