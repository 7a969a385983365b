/*
 * Adapts two Android video events into F# events. For Prepared on the player's VideoView and
 * VideoSizeChanged on the MediaPlayer it supplies a subscriber, an unsubscriber and a factory that
 * turns a curried F# callback into a .NET delegate, the three pieces RuntimeHelpers.CreateEvent
 * combines into an event. VideoSizeEventBinder, run as a handler, refreshes the video size once
 * and then subscribes VideoSizeUpdater to the player's size changes so later changes refresh it
 * too.
 */
using System;

using Android.Media;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Messenger.Android.Xamarin.Renderers
{
    internal static class VideoPlayerEventBridge
    {
        /// <summary>
        /// Adds a delegate to Prepared; the cast reaches the event declared on the base Android
        /// VideoView.
        /// </summary>
        internal sealed class PreparedSubscriber : FSharpFunc<EventHandler, Unit>
        {
            public Octane.Xamarin.Forms.VideoPlayer.Android.Widget.VideoView eventTarget;

            internal PreparedSubscriber(Octane.Xamarin.Forms.VideoPlayer.Android.Widget.VideoView eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                ((global::Android.Widget.VideoView)eventTarget).Prepared += eventDelegate;
                // F# represents unit as null, so null signals completion.
                return null;
            }
        }

        /// <summary>
        /// Removes a delegate from Prepared; it must be the same delegate instance that was added.
        /// </summary>
        internal sealed class PreparedUnsubscriber : FSharpFunc<EventHandler, Unit>
        {
            public Octane.Xamarin.Forms.VideoPlayer.Android.Widget.VideoView eventTarget;

            internal PreparedUnsubscriber(Octane.Xamarin.Forms.VideoPlayer.Android.Widget.VideoView eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                ((global::Android.Widget.VideoView)eventTarget).Prepared -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Bridges a curried F# function to the two-argument EventHandler shape by applying the
        /// sender first and the args second.
        /// </summary>
        internal sealed class EventHandlerAdapter
        {
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public EventHandlerAdapter(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, EventArgs args) =>
                callback.Invoke(sender).Invoke(args);
        }

        internal sealed class EventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            internal EventHandlerFactory()
            {
            }

            /// <summary>
            /// Each call builds a fresh adapter, so two calls with the same callback give delegates
            /// that compare unequal; removal needs the delegate actually added.
            /// </summary>
            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) =>
                new EventHandler(new EventHandlerAdapter(callback).Invoke);
        }

        /// <summary>
        /// Adds a handler to the MediaPlayer's VideoSizeChanged event.
        /// </summary>
        internal sealed class VideoSizeSubscriber : FSharpFunc<EventHandler<MediaPlayer.VideoSizeChangedEventArgs>, Unit>
        {
            public MediaPlayer eventTarget;

            internal VideoSizeSubscriber(MediaPlayer eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(EventHandler<MediaPlayer.VideoSizeChangedEventArgs> eventDelegate)
            {
                eventTarget.VideoSizeChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from VideoSizeChanged; it must be the delegate that was added.
        /// </summary>
        internal sealed class VideoSizeUnsubscriber : FSharpFunc<EventHandler<MediaPlayer.VideoSizeChangedEventArgs>, Unit>
        {
            public MediaPlayer eventTarget;

            internal VideoSizeUnsubscriber(MediaPlayer eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(EventHandler<MediaPlayer.VideoSizeChangedEventArgs> eventDelegate)
            {
                eventTarget.VideoSizeChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Same currying bridge as EventHandlerAdapter, typed for VideoSizeChangedEventArgs.
        /// </summary>
        internal sealed class VideoSizeHandlerAdapter
        {
            public FSharpFunc<object, FSharpFunc<MediaPlayer.VideoSizeChangedEventArgs, Unit>> callback;

            public VideoSizeHandlerAdapter(FSharpFunc<object, FSharpFunc<MediaPlayer.VideoSizeChangedEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, MediaPlayer.VideoSizeChangedEventArgs args) =>
                callback.Invoke(sender).Invoke(args);
        }

        /// <summary>
        /// Creates a new delegate per call over a new adapter, so instances are not shared between
        /// subscriptions.
        /// </summary>
        internal sealed class VideoSizeHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MediaPlayer.VideoSizeChangedEventArgs, Unit>>, EventHandler<MediaPlayer.VideoSizeChangedEventArgs>>
        {
            internal VideoSizeHandlerFactory()
            {
            }

            public override EventHandler<MediaPlayer.VideoSizeChangedEventArgs> Invoke(FSharpFunc<object, FSharpFunc<MediaPlayer.VideoSizeChangedEventArgs, Unit>> callback) =>
                new EventHandler<MediaPlayer.VideoSizeChangedEventArgs>(new VideoSizeHandlerAdapter(callback).Invoke);
        }

        /// <summary>
        /// Handler run on each size change; the event args are ignored and the renderer recomputes
        /// the size.
        /// </summary>
        internal sealed class VideoSizeUpdater : FSharpFunc<MediaPlayer.VideoSizeChangedEventArgs, Unit>
        {
            public CustomVideoPlayerRenderer Renderer;

            internal VideoSizeUpdater(CustomVideoPlayerRenderer renderer)
            {
                Renderer = renderer;
            }

            public override Unit Invoke(MediaPlayer.VideoSizeChangedEventArgs args)
            {
                Renderer.UpdateVideoSize();
                return null;
            }
        }

        /// <summary>
        /// Handler for a plain EventArgs event that both updates the size and arms the size-change
        /// subscription.
        /// </summary>
        internal sealed class VideoSizeEventBinder : FSharpFunc<EventArgs, Unit>
        {
            public CustomVideoPlayerRenderer Renderer;

            internal VideoSizeEventBinder(CustomVideoPlayerRenderer renderer)
            {
                Renderer = renderer;
            }

            public override Unit Invoke(EventArgs args)
            {
                // Size is refreshed at once, not only on later size-change events.
                Renderer.UpdateVideoSize();

                // The player is read from the control when this runs, so the subscription targets
                // the player present at that moment.
                MediaPlayer player = Renderer.Control.Player;
                // AddToObservable returns no handle, so this subscription cannot be removed from
                // here; each run adds one more subscription to the current player.
                CommonExtensions.AddToObservable<MediaPlayer.VideoSizeChangedEventArgs>(
                    RuntimeHelpers.CreateEvent<EventHandler<MediaPlayer.VideoSizeChangedEventArgs>, MediaPlayer.VideoSizeChangedEventArgs>(
                        new VideoSizeSubscriber(player),
                        new VideoSizeUnsubscriber(player),
                        new VideoSizeHandlerFactory()),
                    new VideoSizeUpdater(Renderer));

                return null;
            }
        }
    }
}
