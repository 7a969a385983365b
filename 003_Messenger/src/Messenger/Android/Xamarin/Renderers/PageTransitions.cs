/*
 * Supplies the F# function objects that a navigation container renderer hands to shared navigation
 * code: page-transition animators, callbacks that add, remove or raise child pages, a back-press
 * hook and a lazy renderer factory. Each transition is an F# async workflow built by hand. A Delay
 * wraps a step that starts an Android ObjectAnimator, wraps its listener's completion in
 * StartChild, and passes the resulting handle to the next closure through AsyncPrimitives.Bind
 * inside MakeAsync. Both animations of a transition are started before either is awaited, so the
 * two pages move at the same time. The workflow finishes only after both listeners report
 * completion.
 */
using Android.Animation;
using AndroidX.AppCompat.App;
using Messenger.Android.Xamarin.Renderers;
using Messenger.Xamarin.NavigationContainer;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Xamarin.Renderers
{
    /// <summary>
    /// Holds only nested sealed closure types. Each copies its constructor arguments into public
    /// fields, except OnSuccessSetter, whose listener field is assigned from outside.
    /// </summary>
    internal static class PageTransitions
    {
        internal sealed class NoOpAction : FSharpFunc<Unit, Unit>
        {
            internal NoOpAction()
            {
            }

            /// <summary>
            /// Returns null because compiled F# represents the unit value as null. The argument is
            /// ignored and nothing else happens.
            /// </summary>
            public override Unit Invoke(Unit _)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the callback shape used by Async.FromContinuations: a tuple of success, exception
        /// and cancellation continuations.
        /// </summary>
        internal sealed class OnSuccessSetter : FSharpFunc<Tuple<FSharpFunc<Unit, Unit>, FSharpFunc<Exception, Unit>, FSharpFunc<OperationCanceledException, Unit>>, Unit>
        {
            public AsyncAnimatorListener listener;

            /// <summary>
            /// Keeps only the success continuation. The exception and cancellation continuations
            /// are not stored anywhere, so the listener can only resume the waiting async through
            /// onSuccess.
            /// </summary>
            public override Unit Invoke(Tuple<FSharpFunc<Unit, Unit>, FSharpFunc<Exception, Unit>, FSharpFunc<OperationCanceledException, Unit>> continuations)
            {
                // listener must be assigned before Invoke runs; if it is null, this line throws
                // NullReferenceException.
                listener.onSuccess = continuations.Item1;
                return null;
            }
        }

        internal sealed class BackPressedCheck : FSharpFunc<AppCompatActivity, bool>
        {
            internal BackPressedCheck()
            {
            }

            /// <summary>
            /// With true, MoveTaskToBack moves the whole task to the back even when the activity is
            /// not the task root. It returns whether the move happened, and that bool goes back to
            /// the caller unchanged.
            /// </summary>
            public override bool Invoke(AppCompatActivity activity)
            {
                return activity.MoveTaskToBack(true);
            }
        }

        internal sealed class NoAnimationFactory : OptimizedClosures.FSharpFunc<Page, Page, FSharpAsync<Unit>>
        {
            internal NoAnimationFactory()
            {
            }

            /// <summary>
            /// Ignores both pages and returns an already completed async. Callers that await the
            /// transition continue at once, and no view is moved.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Page fromPage, Page toPage)
            {
                return Async.retn<Unit>(null);
            }
        }

        /// <summary>
        /// Last link of the chain built by SlideOutStep. It runs only after both the outgoing and
        /// the incoming animations have completed.
        /// </summary>
        internal sealed class BringPageToFront : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public NavigationContainerRenderer renderer;
            public Page toPage;
            public global::Android.Views.View fromPageView;

            internal BringPageToFront(NavigationContainerRenderer renderer, Page toPage, global::Android.Views.View fromPageView)
            {
                this.renderer = renderer;
                this.toPage = toPage;
                this.fromPageView = fromPageView;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // Raises the incoming page's view above its siblings only after the slide, so the
                // stacking order does not change while the views are moving.
                IVisualElementRenderer toPageRenderer = renderer.getRenderer(toPage);
                renderer.BringChildToFront(toPageRenderer.View);
                // Puts the outgoing view back at offset 0 after it slid out by distance, so it is
                // not left shifted behind the incoming page.
                fromPageView.TranslationX = 0f;
                // Zero is an async that completes with unit, which ends the transition workflow.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Activation body for MakeAsync. Bind runs computation under ctxt and, on success, calls
        /// binder with its result, then continues with the async that binder returns. The same
        /// shape is repeated by the other Bind step classes with different computations.
        /// </summary>
        internal sealed class BindPageStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindPageStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class BringPageToFrontAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public NavigationContainerRenderer renderer;
            public Page toPage;
            public global::Android.Views.View fromPageView;
            public FSharpAsync<Unit> toPageAnimation;

            internal BringPageToFrontAsync(NavigationContainerRenderer renderer, Page toPage, global::Android.Views.View fromPageView, FSharpAsync<Unit> toPageAnimation)
            {
                this.renderer = renderer;
                this.toPage = toPage;
                this.fromPageView = fromPageView;
                this.toPageAnimation = toPageAnimation;
            }

            /// <summary>
            /// Waits for the incoming page's animation handle, then hands control to
            /// BringPageToFront. The animation already runs; awaiting the handle only waits for the
            /// child started earlier.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                FSharpFunc<Unit, FSharpAsync<Unit>> nextStep = new BringPageToFront(renderer, toPage, fromPageView);
                return AsyncPrimitives.MakeAsync<Unit>(new BindPageStep(toPageAnimation, nextStep));
            }
        }

        /// <summary>
        /// Same Bind body as BindPageStep. In this chain it waits for the outgoing page's animation
        /// before the incoming one is awaited.
        /// </summary>
        internal sealed class BindWaitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindWaitStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class AnimateAndBindStep : FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>>
        {
            public NavigationContainerRenderer renderer;
            public Page toPage;
            public global::Android.Views.View fromPageView;
            public FSharpAsync<Unit> fromPageAnimation;

            internal AnimateAndBindStep(NavigationContainerRenderer renderer, Page toPage, global::Android.Views.View fromPageView, FSharpAsync<Unit> fromPageAnimation)
            {
                this.renderer = renderer;
                this.toPage = toPage;
                this.fromPageView = fromPageView;
                this.fromPageAnimation = fromPageAnimation;
            }

            /// <summary>
            /// Receives the incoming animation's child handle and builds the rest of the chain:
            /// await the outgoing animation, then await the incoming one, then reorder the views.
            /// The order of the awaits does not change timing, because both animations are already
            /// running.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpAsync<Unit> toPageAnimation)
            {
                FSharpFunc<Unit, FSharpAsync<Unit>> nextStep = new BringPageToFrontAsync(renderer, toPage, fromPageView, toPageAnimation);
                return AsyncPrimitives.MakeAsync<Unit>(new BindWaitStep(fromPageAnimation, nextStep));
            }
        }

        /// <summary>
        /// Bind body whose computation is a StartChild. Binding it starts the child and passes the
        /// binder a handle, an async that waits for that child.
        /// </summary>
        internal sealed class StartChildBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpAsync<Unit>> computation;
            public FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder;

            internal StartChildBind(FSharpAsync<FSharpAsync<Unit>> computation, FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpAsync<Unit>>(ctxt, computation, binder);
            }
        }

        internal sealed class TranslateViewsStep : FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>>
        {
            public NavigationContainerRenderer renderer;
            public Page toPage;
            public global::Android.Views.View fromPageView;
            public global::Android.Views.View toPageView;

            internal TranslateViewsStep(NavigationContainerRenderer renderer, Page toPage, global::Android.Views.View fromPageView, global::Android.Views.View toPageView)
            {
                this.renderer = renderer;
                this.toPage = toPage;
                this.fromPageView = fromPageView;
                this.toPageView = toPageView;
            }

            /// <summary>
            /// Second step of SlideOutStep's chain. It starts the incoming animation while the
            /// outgoing one is still running.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpAsync<Unit> fromPageAnimation)
            {
                FSharpAsync<FSharpAsync<Unit>> unitCont;
                var onClose = new AsyncAnimatorListener();
                // With a single value, ObjectAnimator animates from the view's current
                // translationX to 0, here over 200 ms. This path never presets the incoming view's
                // offset, so it starts from whatever value it already held.
                Animator animation = ObjectAnimator.OfFloat(toPageView, "translationX", 0f).SetDuration(200L);
                animation.AddListener(onClose);
                // Started before anything is awaited, so it overlaps the outgoing animation.
                animation.Start();
                // The null timeout is the F# None option, so the child waits on the listener's
                // completion without a time limit.
                unitCont = FSharpAsync.StartChild<Unit>(onClose.completion, null);

                // Carries the outgoing animation's handle forward, so it can be awaited after this
                // step.
                FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> nextStep = new AnimateAndBindStep(renderer, toPage, fromPageView, fromPageAnimation);
                return AsyncPrimitives.MakeAsync<Unit>(new StartChildBind(unitCont, nextStep));
            }
        }

        /// <summary>
        /// Bind body for the outgoing animation's StartChild in SlideOutStep. It passes the child
        /// handle to TranslateViewsStep.
        /// </summary>
        internal sealed class StartChildBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpAsync<Unit>> computation;
            public FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder;

            internal StartChildBindStep(FSharpAsync<FSharpAsync<Unit>> computation, FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpAsync<Unit>>(ctxt, computation, binder);
            }
        }

        internal sealed class SlideOutStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public NavigationContainerRenderer renderer;
            public float distance;
            public Page fromPage;
            public Page toPage;

            internal SlideOutStep(NavigationContainerRenderer renderer, float distance, Page fromPage, Page toPage)
            {
                this.renderer = renderer;
                this.distance = distance;
                this.fromPage = fromPage;
                this.toPage = toPage;
            }

            /// <summary>
            /// Body of the workflow that SlideLeftAnimator returns. Delay runs it once for each
            /// start of that async.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The views are looked up here, when the delayed workflow runs, and not when the
                // animator function was invoked.
                global::Android.Views.View fromPageView = renderer.getRenderer(fromPage).View;
                global::Android.Views.View toPageView = renderer.getRenderer(toPage).View;

                // Clears any leftover offset so the outgoing slide always starts at 0. For
                // example, with distance 1080 the view moves from 0 to 1080 pixels over 150 ms.
                fromPageView.TranslationX = 0f;

                FSharpAsync<FSharpAsync<Unit>> unitCont;
                var onClose = new AsyncAnimatorListener();
                // Runs for 150 ms, shorter than the 200 ms incoming animation started in the next
                // step, so the transition lasts about 200 ms in total.
                Animator animation = ObjectAnimator.OfFloat(fromPageView, "translationX", distance).SetDuration(150L);
                animation.AddListener(onClose);
                animation.Start();
                // A new listener is made on each run, so its completion belongs to this animation
                // only.
                unitCont = FSharpAsync.StartChild<Unit>(onClose.completion, null);

                // The incoming animation is started inside TranslateViewsStep without waiting for
                // this one to end.
                FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> nextStep = new TranslateViewsStep(renderer, toPage, fromPageView, toPageView);
                return AsyncPrimitives.MakeAsync<Unit>(new StartChildBindStep(unitCont, nextStep));
            }
        }

        internal sealed class SlideLeftAnimator : OptimizedClosures.FSharpFunc<Page, Page, FSharpAsync<Unit>>
        {
            public NavigationContainerRenderer renderer;
            public float distance;

            internal SlideLeftAnimator(NavigationContainerRenderer renderer, float distance)
            {
                this.renderer = renderer;
                this.distance = distance;
            }

            /// <summary>
            /// Delay wraps SlideOutStep, so no view is touched until the returned async is started.
            /// Each start builds fresh animators and listeners.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Page fromPage, Page toPage)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SlideOutStep(renderer, distance, fromPage, toPage));
            }
        }

        internal sealed class CompleteWithUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteWithUnit()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Completes the activation with unit (null) at once, without waiting.
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Last link of SlideInStep's chain. It yields an async that only completes with unit.
        /// </summary>
        internal sealed class ReturnUnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ReturnUnitAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteWithUnit());
            }
        }

        /// <summary>
        /// Bind body that awaits the incoming animation's handle, then continues with
        /// ReturnUnitAsyncFactory.
        /// </summary>
        internal sealed class BindAfterStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAfterStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class ContinueWithUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> toPageAnimation;

            internal ContinueWithUnit(FSharpAsync<Unit> toPageAnimation)
            {
                this.toPageAnimation = toPageAnimation;
            }

            /// <summary>
            /// Runs once the outgoing animation has finished. It waits for the incoming animation,
            /// then completes with unit. Unlike the SlideOutStep chain, it neither reorders the
            /// views nor resets the outgoing view's offset.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                FSharpFunc<Unit, FSharpAsync<Unit>> nextStep = new ReturnUnitAsyncFactory();
                return AsyncPrimitives.MakeAsync<Unit>(new BindAfterStep(toPageAnimation, nextStep));
            }
        }

        /// <summary>
        /// Bind body that awaits the outgoing animation's handle before ContinueWithUnit runs.
        /// </summary>
        internal sealed class BindFirstStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindFirstStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class ChainAsync : FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> fromPageAnimation;

            internal ChainAsync(FSharpAsync<Unit> fromPageAnimation)
            {
                this.fromPageAnimation = fromPageAnimation;
            }

            /// <summary>
            /// Receives the incoming animation's handle. It builds: await the outgoing animation,
            /// then await the incoming animation, then finish.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpAsync<Unit> toPageAnimation)
            {
                FSharpFunc<Unit, FSharpAsync<Unit>> nextStep = new ContinueWithUnit(toPageAnimation);
                return AsyncPrimitives.MakeAsync<Unit>(new BindFirstStep(fromPageAnimation, nextStep));
            }
        }

        /// <summary>
        /// Bind body for the incoming animation's StartChild in AnimateToPageStep. It passes that
        /// handle to ChainAsync.
        /// </summary>
        internal sealed class BindChildStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpAsync<Unit>> computation;
            public FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder;

            internal BindChildStep(FSharpAsync<FSharpAsync<Unit>> computation, FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpAsync<Unit>>(ctxt, computation, binder);
            }
        }

        internal sealed class AnimateToPageStep : FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>>
        {
            public global::Android.Views.View toPage;

            internal AnimateToPageStep(global::Android.Views.View toPage)
            {
                this.toPage = toPage;
            }

            /// <summary>
            /// Second step of SlideInStep's chain. The field named toPage holds the incoming page's
            /// Android view, not a Page.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpAsync<Unit> fromPageAnimation)
            {
                FSharpAsync<FSharpAsync<Unit>> unitCont;
                var onCloseDec = new AsyncAnimatorListener();
                // Moves the incoming view from the offset SlideInStep gave it (distance) back to 0
                // over 150 ms, while the outgoing view is still moving.
                Animator animationDec = ObjectAnimator.OfFloat(toPage, "translationX", 0f).SetDuration(150L);
                animationDec.AddListener(onCloseDec);
                animationDec.Start();
                // The null timeout is F# None, so there is no time limit on the wait.
                unitCont = FSharpAsync.StartChild<Unit>(onCloseDec.completion, null);

                FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> nextStep = new ChainAsync(fromPageAnimation);
                return AsyncPrimitives.MakeAsync<Unit>(new BindChildStep(unitCont, nextStep));
            }
        }

        /// <summary>
        /// Bind body for the outgoing animation's StartChild in SlideInStep. It passes that handle
        /// to AnimateToPageStep.
        /// </summary>
        internal sealed class BindChildAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpAsync<Unit>> computation;
            public FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder;

            internal BindChildAsyncStep(FSharpAsync<FSharpAsync<Unit>> computation, FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpAsync<Unit>>(ctxt, computation, binder);
            }
        }

        internal sealed class SlideInStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public NavigationContainerRenderer renderer;
            public float distance;
            public Page fromPage;
            public Page toPage;

            internal SlideInStep(NavigationContainerRenderer renderer, float distance, Page fromPage, Page toPage)
            {
                this.renderer = renderer;
                this.distance = distance;
                this.fromPage = fromPage;
                this.toPage = toPage;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Both views are looked up when the delayed workflow runs. Each start of the
                // returned async looks them up again.
                global::Android.Views.View fromPageView = renderer.getRenderer(fromPage).View;
                global::Android.Views.View toPageView = renderer.getRenderer(toPage).View;

                // Places both views before any animation: the outgoing view at 0 and the incoming
                // view shifted by the full distance, so it visibly slides in from there.
                fromPageView.TranslationX = 0f;
                toPageView.TranslationX = distance;

                FSharpAsync<FSharpAsync<Unit>> unitCont;
                // The outgoing view moves only a quarter of distance, in the opposite direction.
                // For example, distance 1080 gives -270, and -1080 gives 270. The view is left at
                // that offset when the transition ends.
                var x = distance / 4f * -1f;
                var onClose = new AsyncAnimatorListener();
                // Runs for 200 ms, while the incoming animation started in AnimateToPageStep runs
                // for 150 ms. Both overlap, so the transition lasts about 200 ms.
                Animator animation = ObjectAnimator.OfFloat(fromPageView, "translationX", x).SetDuration(200L);
                animation.AddListener(onClose);
                animation.Start();
                unitCont = FSharpAsync.StartChild<Unit>(onClose.completion, null);

                // The next step receives the outgoing animation's handle and starts the incoming
                // animation at once.
                FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> nextStep = new AnimateToPageStep(toPageView);
                return AsyncPrimitives.MakeAsync<Unit>(new BindChildAsyncStep(unitCont, nextStep));
            }
        }

        internal sealed class SlideRightAnimator : OptimizedClosures.FSharpFunc<Page, Page, FSharpAsync<Unit>>
        {
            public NavigationContainerRenderer renderer;
            public float distance;

            internal SlideRightAnimator(NavigationContainerRenderer renderer, float distance)
            {
                this.renderer = renderer;
                this.distance = distance;
            }

            /// <summary>
            /// Delay wraps SlideInStep, so the views are moved only when the returned async is
            /// started.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Page fromPage, Page toPage)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SlideInStep(renderer, distance, fromPage, toPage));
            }
        }

        internal sealed class AnimatorProvider : FSharpFunc<Tuple<Page, FSharpOption<PageAnimation>>, FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>>>
        {
            public NavigationContainerRenderer renderer;

            internal AnimatorProvider(NavigationContainerRenderer renderer)
            {
                this.renderer = renderer;
            }

            /// <summary>
            /// Unpacks the page and its optional PageAnimation from the tuple and delegates the
            /// choice of animator to renderer.GetAnimator. The result is a curried from-page,
            /// to-page function returning the transition async.
            /// </summary>
            public override FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>> Invoke(Tuple<Page, FSharpOption<PageAnimation>> arg2)
            {
                Page page = arg2.Item1;
                FSharpOption<PageAnimation> pageAnimation = arg2.Item2;
                return renderer.GetAnimator(page, pageAnimation);
            }
        }

        internal sealed class PutChildHandler : FSharpFunc<Page, Unit>
        {
            public NavigationContainerRenderer renderer;

            internal PutChildHandler(NavigationContainerRenderer renderer)
            {
                this.renderer = renderer;
            }

            /// <summary>
            /// Adapts renderer.PutChild to an F# function and returns unit.
            /// </summary>
            public override Unit Invoke(Page page)
            {
                renderer.PutChild(page);
                return null;
            }
        }

        internal sealed class RemoveChildHandler : FSharpFunc<Page, Unit>
        {
            public NavigationContainerRenderer renderer;

            internal RemoveChildHandler(NavigationContainerRenderer renderer)
            {
                this.renderer = renderer;
            }

            /// <summary>
            /// Adapts renderer.RemoveChild to an F# function and returns unit.
            /// </summary>
            public override Unit Invoke(Page page)
            {
                renderer.RemoveChild(page);
                return null;
            }
        }

        internal sealed class BringToFrontHandler : FSharpFunc<Page, Unit>
        {
            public NavigationContainerRenderer renderer;

            internal BringToFrontHandler(NavigationContainerRenderer renderer)
            {
                this.renderer = renderer;
            }

            /// <summary>
            /// Raises the page's Android view above its siblings at once, with no animation. It is
            /// the same reordering that BringPageToFront does after a slide.
            /// </summary>
            public override Unit Invoke(Page page)
            {
                IVisualElementRenderer pageRenderer = renderer.getRenderer(page);
                renderer.BringChildToFront(pageRenderer.View);
                return null;
            }
        }

        internal sealed class BackPressedHandler : FSharpFunc<Unit, bool>
        {
            public NavigationContainerRenderer renderer;

            internal BackPressedHandler(NavigationContainerRenderer renderer)
            {
                this.renderer = renderer;
            }

            /// <summary>
            /// Forwards to renderer.OnBackPressed and returns its bool unchanged.
            /// </summary>
            public override bool Invoke(Unit _)
            {
                return renderer.OnBackPressed();
            }
        }

        internal sealed class RendererFallback : FSharpFunc<Unit, IVisualElementRenderer>
        {
            public NavigationContainerRenderer renderer;
            public Page page;

            internal RendererFallback(NavigationContainerRenderer renderer, Page page)
            {
                this.renderer = renderer;
                this.page = page;
            }

            /// <summary>
            /// Each call creates a new renderer for the page, using renderer.ctx as the Android
            /// context. Nothing is cached here.
            /// </summary>
            public override IVisualElementRenderer Invoke(Unit _)
            {
                IVisualElementRenderer created = global::Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(page, renderer.ctx);
                // Attaches the new renderer to the page before it is returned, so the page and the
                // caller refer to the same renderer instance.
                global::Xamarin.Forms.Platform.Android.Platform.SetRenderer(page, created);
                return created;
            }
        }
    }
}
