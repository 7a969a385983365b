/*
 * Sets up the three panels that every page shows over its content. Each panel has a mutable
 * reference holding its subscriptions list and one holding its LoopProgram, built from a name, an
 * initial model, an update and a view. Each also has a dispatcher. MainPageExtensions ties each
 * AppPage panel to its current-view, restart and state functions, in the order audio player, back
 * to call, connecting.
 */
using System;
using FabulousLoop;
using Messenger;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace App.Layout
{
    /// <summary>
    /// The panels every page shows over its content (PageExtensions.extensions, in this order):
    /// the audio player, back to the call, connecting. Each runs its own loop; its subscriptions
    /// are kept here between restarts.
    /// </summary>
    internal static partial class PageRegistry
    {
        /// <summary>
        /// Starts as an empty list. FSharpRef lets the list be replaced in place while the field
        /// itself stays readonly.
        /// </summary>
        internal static readonly FSharpRef<FSharpList<IDisposable>> AudioPanelSubscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);
        /// <summary>
        /// The loop sits in a ref too, so a restart can swap in a new LoopProgram. The initial
        /// model comes from AudioPanelState.PanelState, read once when this field is first set.
        /// </summary>
        internal static readonly FSharpRef<LoopProgram<AudioPanel.Model, AudioPanel.Message>> AudioPanelLoop =
            new FSharpRef<LoopProgram<AudioPanel.Model, AudioPanel.Message>>(new LoopProgram<AudioPanel.Model, AudioPanel.Message>("AudioPanel", AudioPanelState.PanelState, new PageExtensions.AudioPanelUpdate(), new PageExtensions.AudioPanelView()));
        internal static readonly FSharpFunc<AudioPanel.Message, Unit> AudioPanelDispatch = new PageExtensions.AudioPanelDispatcher();

        /// <summary>
        /// Starts empty and is replaceable through the ref, like the audio panel's list.
        /// </summary>
        internal static readonly FSharpRef<FSharpList<IDisposable>> BackToCallPanelSubscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);
        /// <summary>
        /// BackToCallPanel.initial is the starting model, under the loop name "BackToCallPanel".
        /// </summary>
        internal static readonly FSharpRef<LoopProgram<BackToCallPanel.Model, BackToCallPanel.Message>> BackToCallPanelLoop =
            new FSharpRef<LoopProgram<BackToCallPanel.Model, BackToCallPanel.Message>>(new LoopProgram<BackToCallPanel.Model, BackToCallPanel.Message>("BackToCallPanel", BackToCallPanel.initial, new PageExtensions.BackToCallPanelUpdate(), new PageExtensions.BackToCallPanelView()));
        internal static readonly FSharpFunc<BackToCallPanel.Message, Unit> BackToCallPanelDispatch = new PageExtensions.BackToCallPanelDispatcher();

        /// <summary>
        /// The subscription list kept for the connecting panel, even though its name does not say
        /// so.
        /// </summary>
        internal static readonly FSharpRef<FSharpList<IDisposable>> PageSubscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);
        /// <summary>
        /// Starts from ConnectingPanelState.initialModel.
        /// </summary>
        internal static readonly FSharpRef<LoopProgram<ConnectingPanel.Model, ConnectingPanel.Message>> ConnectingPanelLoop =
            new FSharpRef<LoopProgram<ConnectingPanel.Model, ConnectingPanel.Message>>(new LoopProgram<ConnectingPanel.Model, ConnectingPanel.Message>("ConnectingPanel", ConnectingPanelState.initialModel, new PageExtensions.ConnectingPanelUpdate(), new PageExtensions.ConnectingPanelView()));
        internal static readonly FSharpFunc<ConnectingPanel.Message, Unit> ConnectingPanelDispatch = new PageExtensions.ConnectingPanelDispatcher();

        /// <summary>
        /// The array order is the order listed in the summary. Moving an entry changes that order.
        /// </summary>
        internal static readonly MainPageExtension[] MainPageExtensions =
        {
            new MainPageExtension(AppPage.AudioPanel, new PageExtensions.AudioPanelCurrentView(), new PageExtensions.AudioPanelRestart(), new PageExtensions.AudioPanelNotStopped()),
            new MainPageExtension(AppPage.BackToCallPanel, new PageExtensions.BackToCallPanelCurrentView(), new PageExtensions.BackToCallPanelRestart(), new PageExtensions.BackToCallPanelNotStopped()),
            new MainPageExtension(AppPage.ConnectingPanel, new PageExtensions.ConnectingPanelCurrentView(), new PageExtensions.ConnectingPanelRestart(), new PageExtensions.ConnectingPanelStateFlag()),
        };
    }
}
