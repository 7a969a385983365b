/*
 * Connects a tap-style effect to the touch events of a native Android container. TapEffectAttacher
 * casts the effect and builds a TouchStyleHandler for the effect's element. It then subscribes
 * that handler to the container's Touch event through the attacher, detacher and factory classes,
 * and stores the disposer in the platform effect's detached field. On each touch, the handler
 * applies or resets the effect's style, and on release it fires the element's click and tap
 * recognizers. TapEffectMatcher is the type test matching the attacher's cast, and
 * DetachedCallbackRunner runs a stored unit callback such as that disposer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.Views;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;

namespace Messenger.Android.Effects
{
    internal static class TapEffectBindings
    {
        /// <summary>
        /// Sends one gesture recognizer's event to the element it holds. Only click and tap
        /// recognizers fire, and any other kind is skipped silently.
        /// </summary>
        [Serializable]
        internal sealed class GestureDispatcher : FSharpFunc<IGestureRecognizer, Unit>
        {
            /// <summary>
            /// The Forms element passed as the sender to every recognizer that fires.
            /// </summary>
            public global::Xamarin.Forms.View view;

            internal GestureDispatcher(global::Xamarin.Forms.View view)
            {
                this.view = view;
            }

            public override Unit Invoke(IGestureRecognizer g)
            {
                if (g is ClickGestureRecognizer)
                {
                    ClickGestureRecognizer c = g as ClickGestureRecognizer;
                    // The click is always reported as coming from the primary button.
                    c.SendClicked(view, ButtonsMask.Primary);
                }
                else if (g is TapGestureRecognizer)
                {
                    TapGestureRecognizer c = g as TapGestureRecognizer;
                    c.SendTapped(view);
                }
                // Compiled F# represents unit as null, so every Invoke returning Unit here returns
                // null.
                return null;
            }
        }

        /// <summary>
        /// The callback for each Touch event on the container. It holds both the effect and the
        /// element, so style changes and gesture dispatch target the same view.
        /// </summary>
        [Serializable]
        internal sealed class TouchStyleHandler : FSharpFunc<global::Android.Views.View.TouchEventArgs, Unit>
        {
            public CustomizableTapEffect effect;
            public global::Xamarin.Forms.View view;

            internal TouchStyleHandler(CustomizableTapEffect effect, global::Xamarin.Forms.View view)
            {
                this.effect = effect;
                this.view = view;
            }

            public override Unit Invoke(global::Android.Views.View.TouchEventArgs x)
            {
                // ActionMasked strips the pointer index, so a second finger reports PointerDown or
                // PointerUp and falls to the default case. Cancel only resets the style, and every
                // other action does nothing.
                switch (x.Event.ActionMasked)
                {
                    case MotionEventActions.Down:
                        effect.ApplyStyle.Invoke(view);
                        return null;
                    case MotionEventActions.Up:
                        // Release resets the style before any recognizer fires, so a handler that
                        // reacts to the tap sees the view in its normal style.
                        effect.ResetStyle.Invoke(view);
                        IList<IGestureRecognizer> gestures = view.GestureRecognizers;
                        // Dispatches to each recognizer in list order. An empty list fires
                        // nothing, and only Up dispatches, so a cancelled touch restores the style
                        // without a tap.
                        SeqModule.Iterate(new GestureDispatcher(view), gestures);
                        return null;
                    case MotionEventActions.Cancel:
                        effect.ResetStyle.Invoke(view);
                        return null;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// The add-handler function given to CreateEvent. It subscribes the delegate made by
        /// TouchHandlerFactory to the container's Touch event.
        /// </summary>
        [Serializable]
        internal sealed class TouchHandlerAttacher : FSharpFunc<EventHandler<global::Android.Views.View.TouchEventArgs>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewGroup eventTarget;

            internal TouchHandlerAttacher(ViewGroup eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(EventHandler<global::Android.Views.View.TouchEventArgs> eventDelegate)
            {
                eventTarget.Touch += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// The matching remove-handler function. It unsubscribes the same delegate instance it is
        /// given, so disposing the subscription detaches the handler that was added.
        /// </summary>
        [Serializable]
        internal sealed class TouchHandlerDetacher : FSharpFunc<EventHandler<global::Android.Views.View.TouchEventArgs>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewGroup eventTarget;

            internal TouchHandlerDetacher(ViewGroup eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(EventHandler<global::Android.Views.View.TouchEventArgs> eventDelegate)
            {
                eventTarget.Touch -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapts a curried F# callback, sender first and then the event arguments, into a
        /// two-argument method that a .NET delegate can bind to.
        /// </summary>
        [Serializable]
        internal sealed class TouchCallbackAdapter
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<global::Android.Views.View.TouchEventArgs, Unit>> callback;

            public TouchCallbackAdapter(FSharpFunc<object, FSharpFunc<global::Android.Views.View.TouchEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, global::Android.Views.View.TouchEventArgs delegateArg1)
            {
                // InvokeFast applies both arguments in one call rather than through two partial
                // applications.
                FSharpFunc<object, global::Android.Views.View.TouchEventArgs>.InvokeFast(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Turns the curried callback into the EventHandler delegate that CreateEvent hands to the
        /// attacher and the detacher.
        /// </summary>
        [Serializable]
        internal sealed class TouchHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<global::Android.Views.View.TouchEventArgs, Unit>>, EventHandler<global::Android.Views.View.TouchEventArgs>>
        {
            internal TouchHandlerFactory()
            {
            }

            public override EventHandler<global::Android.Views.View.TouchEventArgs> Invoke(FSharpFunc<object, FSharpFunc<global::Android.Views.View.TouchEventArgs, Unit>> callback)
            {
                return new EventHandler<global::Android.Views.View.TouchEventArgs>(new TouchCallbackAdapter(callback).Invoke);
            }
        }

        /// <summary>
        /// Wraps the observable subscription as a unit-to-unit function so it can be stored in the
        /// detached option. Invoking it disposes the subscription, which removes the Touch handler
        /// through TouchHandlerDetacher.
        /// </summary>
        [Serializable]
        internal sealed class SubscriptionDisposer : FSharpFunc<Unit, Unit>
        {
            public IDisposable sub;

            internal SubscriptionDisposer(IDisposable sub)
            {
                this.sub = sub;
            }

            public override Unit Invoke(Unit _)
            {
                sub.Dispose();
                return null;
            }
        }

        [Serializable]
        internal sealed class TapEffectAttacher : FSharpFunc<Effect, Unit>
        {
            public CustomizableTapEffectDroid @this;

            public override Unit Invoke(Effect e)
            {
                // This cast throws if e is not a CustomizableTapEffect, and TapEffectMatcher
                // performs the same type test.
                CustomizableTapEffect effect = (CustomizableTapEffect)(object)e;
                global::Xamarin.Forms.View view = (global::Xamarin.Forms.View)@this.Element;
                FSharpFunc<global::Android.Views.View.TouchEventArgs, Unit> callback = new TouchStyleHandler(effect, view);
                // Touches are read from the native container, while styles and gestures act on the
                // Forms element.
                ViewGroup container = @this.Container;
                // Subscribing adds the handler to container.Touch, and disposing the returned
                // object removes it again.
                IDisposable disposable = CommonExtensions.SubscribeToObservable(
                    (IObservable<global::Android.Views.View.TouchEventArgs>)RuntimeHelpers.CreateEvent<EventHandler<global::Android.Views.View.TouchEventArgs>, global::Android.Views.View.TouchEventArgs>(
                        new TouchHandlerAttacher(container),
                        new TouchHandlerDetacher(container),
                        new TouchHandlerFactory()),
                    callback);
                // The disposer is kept as Some so that running it later, for example through
                // DetachedCallbackRunner, ends the subscription.
                @this.detached = FSharpOption<FSharpFunc<Unit, Unit>>.Some(new SubscriptionDisposer(disposable));
                return null;
            }
        }

        /// <summary>
        /// Returns true only for CustomizableTapEffect instances, including any subclasses.
        /// </summary>
        [Serializable]
        internal sealed class TapEffectMatcher : FSharpFunc<Effect, bool>
        {
            internal TapEffectMatcher()
            {
            }

            public override bool Invoke(Effect x)
            {
                return x is CustomizableTapEffect;
            }
        }

        /// <summary>
        /// Runs a stored unit-to-unit callback such as SubscriptionDisposer, passing null as the
        /// unit argument.
        /// </summary>
        [Serializable]
        internal sealed class DetachedCallbackRunner : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
        {
            internal DetachedCallbackRunner()
            {
            }

            public override Unit Invoke(FSharpFunc<Unit, Unit> x)
            {
                return x.Invoke(null);
            }
        }
    }
}
