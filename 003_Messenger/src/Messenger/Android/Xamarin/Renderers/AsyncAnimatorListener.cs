/*
 * Turns Android animator callbacks into an F# async. Async exposes a computation built with
 * FSharpAsync.FromContinuations. Both the end and the cancel callbacks invoke onSuccess with unit,
 * so awaiting code resumes whether the animation finishes or is cancelled. Start and repeat events
 * are ignored.
 */
#nullable disable
namespace Messenger.Android.Xamarin.Renderers
{
  using System;
  using global::Android.Animation;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Control;
  using Animator = global::Android.Animation.Animator;

  [Serializable]
  public class AsyncAnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
  {
    internal FSharpFunc<Unit, Unit> onSuccess;

    internal FSharpAsync<Unit> completion;

    public AsyncAnimatorListener()
    {
      this.onSuccess = new PageTransitions.NoOpAction();
      // FromContinuations runs its handler, which is given this listener, only when the async is
      // started. Until then onSuccess stays the no-op default.
      this.completion = FSharpAsync.FromContinuations<Unit>(new PageTransitions.OnSuccessSetter { listener = this });
    }

    public FSharpAsync<Unit> Async
    {
      get
      {
        return this.completion;
      }
    }

    void Animator.IAnimatorListener.OnAnimationCancel(Animator animation)
    {
      this.onSuccess.Invoke((Unit) null);
    }

    void Animator.IAnimatorListener.OnAnimationEnd(Animator animation)
    {
      this.onSuccess.Invoke((Unit) null);
    }

    void Animator.IAnimatorListener.OnAnimationStart(Animator animation)
    {
    }

    void Animator.IAnimatorListener.OnAnimationRepeat(Animator animation)
    {
    }
  }
}
