/*
 * Holds one shared audio panel model, message event, dispatcher, animation and subscription in
 * static fields, all built once by the static constructor before first use.
 */
using System;
using System.Timers;
using Fabulous;
using Messenger;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace App.Layout
{
    internal static class AudioPanelState
    {
        internal static readonly AudioPanel.Model PanelState;

        internal static readonly FSharpEvent<AudioPanel.Message> MessageEvent;

        internal static readonly FSharpFunc<AudioPanel.Message, Unit> Dispatcher;

        internal static readonly IEvent<FSharpHandler<AudioPanel.Message>, AudioPanel.Message> MessageStream;

        internal static readonly Animation PanelAnimation;

        /// <summary>
        /// Starts as null, which F# reads as None, so there is no subscription until one is
        /// assigned.
        /// </summary>
        internal static FSharpOption<IDisposable> Subscription;

        internal static int Generation;

        static AudioPanelState()
        {
            // The ref flag starts as true, and the new Timer is not started.
            PanelState = new AudioPanel.Model(
                null,
                new FSharpRef<bool>(true),
                null,
                new ViewRef<Frame>(),
                new ViewRef<ProgressBar>(),
                new Timer());
            MessageEvent = new FSharpEvent<AudioPanel.Message>();
            Dispatcher = new AudioPanel.MessageHandler();
            MessageStream = AudioPanel.@event.Publish;
            PanelAnimation = new Animation();
            Subscription = null;
        }
    }
}
