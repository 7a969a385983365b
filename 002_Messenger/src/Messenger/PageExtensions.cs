/*
 * Runs three overlay panels (audio, back-to-call, connecting) as separate message loops whose
 * shared state lives in PageRegistry, and decides per page whether the safe area applies. For each
 * panel, the properties read three shared slots: the active subscription list, the loop program
 * with its current state and stopped flag, and the dispatch function. Small function objects wrap
 * each panel's update and view, send messages into the loop, render the current state, restart the
 * loop and report whether the panel is showing. A restart disposes the old subscriptions, clears
 * the stopped flag, runs the panel's init, stores the new subscriptions and then runs the init
 * commands.
 */
using App.Layout;
using Fabulous;
using Localization;
using Messenger.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;

namespace Messenger
{
    [CompilationMapping(SourceConstructFlags.Module)]
    [RequireQualifiedAccess]
    public static class PageExtensions
    {
        /// <summary>
        /// Read from PageRegistry on every access, so callers see whatever array the registry holds
        /// at that moment.
        /// </summary>
        public static MainPageExtension[] extensions => PageRegistry.MainPageExtensions;

        /// <summary>
        /// A mutable ref rather than a plain list, so AudioPanelRestart can swap in new
        /// subscriptions and later readers of the same ref see them.
        /// </summary>
        internal static FSharpRef<FSharpList<IDisposable>> AudioPanelSubscriptions => PageRegistry.AudioPanelSubscriptions;

        /// <summary>
        /// The loop program whose dispatch, state and stopped members the closures below read and
        /// write; they dereference it on each call rather than capturing it.
        /// </summary>
        internal static FSharpRef<FabulousLoop.LoopProgram<AudioPanel.Model, AudioPanel.Message>> AudioPanelProgram => PageRegistry.AudioPanelLoop;

        /// <summary>
        /// This is the dispatch passed to view and to init commands by the current-view and restart
        /// closures, so messages from those paths reach the shared loop.
        /// </summary>
        internal static FSharpFunc<AudioPanel.Message, Unit> AudioPanelDispatch => PageRegistry.AudioPanelDispatch;

        internal static FSharpRef<FSharpList<IDisposable>> BackToCallPanelSubscriptions => PageRegistry.BackToCallPanelSubscriptions;

        internal static FSharpRef<FabulousLoop.LoopProgram<BackToCallPanel.Model, BackToCallPanel.Message>> BackToCallPanelProgram => PageRegistry.BackToCallPanelLoop;

        internal static FSharpFunc<BackToCallPanel.Message, Unit> BackToCallPanelDispatch => PageRegistry.BackToCallPanelDispatch;

        /// <summary>
        /// Unlike the other two panels, this reads PageRegistry.PageSubscriptions, so
        /// ConnectingPanelRestart disposes and replaces whatever that shared ref holds.
        /// </summary>
        internal static FSharpRef<FSharpList<IDisposable>> ConnectingPanelSubscriptions => PageRegistry.PageSubscriptions;

        internal static FSharpRef<FabulousLoop.LoopProgram<ConnectingPanel.Model, ConnectingPanel.Message>> ConnectingPanelProgram => PageRegistry.ConnectingPanelLoop;

        internal static FSharpFunc<ConnectingPanel.Message, Unit> ConnectingPanelDispatch => PageRegistry.ConnectingPanelDispatch;

        /// <summary>
        /// Two-argument closure form, so the loop can call update with message and model in one
        /// Invoke instead of applying them one at a time; the result is the new model, a list of
        /// commands that each take a dispatch, and a NavigationMessage.
        /// </summary>
        internal sealed class AudioPanelUpdate : OptimizedClosures.FSharpFunc<AudioPanel.Message, AudioPanel.Model, Tuple<AudioPanel.Model, FSharpList<FSharpFunc<FSharpFunc<AudioPanel.Message, Unit>, Unit>>, NavigationMessage>>
        {
            internal AudioPanelUpdate()
            {
            }

            public override Tuple<AudioPanel.Model, FSharpList<FSharpFunc<FSharpFunc<AudioPanel.Message, Unit>, Unit>>, NavigationMessage> Invoke(AudioPanel.Message msg, AudioPanel.Model model)
            {
                return AudioPanel.update<AudioPanel.Message>(msg, model);
            }
        }

        internal sealed class AudioPanelView : OptimizedClosures.FSharpFunc<AudioPanel.Model, FSharpFunc<AudioPanel.Message, Unit>, ViewElement>
        {
            internal AudioPanelView()
            {
            }

            public override ViewElement Invoke(AudioPanel.Model model, FSharpFunc<AudioPanel.Message, Unit> dispatch)
            {
                return AudioPanel.view(model, dispatch);
            }
        }

        /// <summary>
        /// Sends a message into whatever program the AudioPanelProgram ref holds when Invoke runs;
        /// returning null is how F# unit is represented in .NET.
        /// </summary>
        internal sealed class AudioPanelDispatcher : FSharpFunc<AudioPanel.Message, Unit>
        {
            internal AudioPanelDispatcher()
            {
            }

            public override Unit Invoke(AudioPanel.Message msg)
            {
                AudioPanelProgram.Value.dispatch(msg);
                return null;
            }
        }

        /// <summary>
        /// Renders from the state ref at call time, so each call reflects the latest model, using
        /// the registry dispatch rather than one supplied by the caller.
        /// </summary>
        internal sealed class AudioPanelCurrentView : FSharpFunc<Unit, ViewElement>
        {
            internal AudioPanelCurrentView()
            {
            }

            public override ViewElement Invoke(Unit unit)
            {
                return AudioPanel.view(AudioPanelProgram.Value.state.Value, AudioPanelDispatch);
            }
        }

        internal sealed class AudioPanelRestart : FSharpFunc<Unit, Unit>
        {
            internal AudioPanelRestart()
            {
            }

            /// <summary>
            /// Order matters: old subscriptions are disposed before init creates new ones, so two
            /// sets are never live together, and stopped is cleared before the commands run so
            /// messages they dispatch reach a running loop.
            /// </summary>
            public override Unit Invoke(Unit unit)
            {
                foreach (IDisposable subscription in AudioPanelSubscriptions.Value)
                {
                    subscription.Dispose();
                }
                AudioPanelProgram.Value.stopped = false;
                // Here init yields only commands (Item1) and subscriptions (Item2); the model
                // already in the program's state ref is left unchanged.
                var initResult = AudioPanel.init(AudioPanelDispatch);
                AudioPanelSubscriptions.Value = initResult.Item2;
                // Commands run one by one, synchronously, in list order, each given the shared
                // dispatch; an empty list just leaves the new subscriptions in place.
                foreach (FSharpFunc<FSharpFunc<AudioPanel.Message, Unit>, Unit> command in initResult.Item1)
                {
                    command.Invoke(AudioPanelDispatch);
                }
                return null;
            }
        }

        internal sealed class AudioPanelNotStopped : FSharpFunc<Unit, bool>
        {
            internal AudioPanelNotStopped()
            {
            }

            /// <summary>
            /// Answers from the model's isHidden value, not from the program's stopped flag: a
            /// hidden panel returns false and a shown one true, whether or not the loop is running.
            /// </summary>
            public override bool Invoke(Unit unit)
            {
                AudioPanel.Model model = AudioPanelProgram.Value.state.Value;
                return !model.isHidden.Value;
            }
        }

        /// <summary>
        /// Same shape as AudioPanelUpdate: forwards message and model to BackToCallPanel.update and
        /// returns its model, commands and navigation triple as is.
        /// </summary>
        internal sealed class BackToCallPanelUpdate : OptimizedClosures.FSharpFunc<BackToCallPanel.Message, BackToCallPanel.Model, Tuple<BackToCallPanel.Model, FSharpList<FSharpFunc<FSharpFunc<BackToCallPanel.Message, Unit>, Unit>>, NavigationMessage>>
        {
            internal BackToCallPanelUpdate()
            {
            }

            public override Tuple<BackToCallPanel.Model, FSharpList<FSharpFunc<FSharpFunc<BackToCallPanel.Message, Unit>, Unit>>, NavigationMessage> Invoke(BackToCallPanel.Message msg, BackToCallPanel.Model model)
            {
                return BackToCallPanel.update<BackToCallPanel.Message>(msg, model);
            }
        }

        internal sealed class BackToCallPanelView : OptimizedClosures.FSharpFunc<BackToCallPanel.Model, FSharpFunc<BackToCallPanel.Message, Unit>, ViewElement>
        {
            internal BackToCallPanelView()
            {
            }

            public override ViewElement Invoke(BackToCallPanel.Model model, FSharpFunc<BackToCallPanel.Message, Unit> dispatch)
            {
                return BackToCallPanel.view(model, dispatch);
            }
        }

        /// <summary>
        /// Forwards to the dispatch of the program currently in BackToCallPanelProgram, looked up
        /// on each message.
        /// </summary>
        internal sealed class BackToCallPanelDispatcher : FSharpFunc<BackToCallPanel.Message, Unit>
        {
            internal BackToCallPanelDispatcher()
            {
            }

            public override Unit Invoke(BackToCallPanel.Message msg)
            {
                BackToCallPanelProgram.Value.dispatch(msg);
                return null;
            }
        }

        internal sealed class BackToCallPanelCurrentView : FSharpFunc<Unit, ViewElement>
        {
            internal BackToCallPanelCurrentView()
            {
            }

            public override ViewElement Invoke(Unit unit)
            {
                return BackToCallPanel.view(BackToCallPanelProgram.Value.state.Value, BackToCallPanelDispatch);
            }
        }

        internal sealed class BackToCallPanelRestart : FSharpFunc<Unit, Unit>
        {
            internal BackToCallPanelRestart()
            {
            }

            /// <summary>
            /// Same sequence as the audio restart: dispose the current subscriptions, mark the loop
            /// running, init with the shared dispatch, store the new subscriptions, then run each
            /// init command.
            /// </summary>
            public override Unit Invoke(Unit unit)
            {
                foreach (IDisposable subscription in BackToCallPanelSubscriptions.Value)
                {
                    subscription.Dispose();
                }
                BackToCallPanelProgram.Value.stopped = false;
                var initResult = BackToCallPanel.init<BackToCallPanel.Message>(BackToCallPanelDispatch);
                BackToCallPanelSubscriptions.Value = initResult.Item2;
                foreach (FSharpFunc<FSharpFunc<BackToCallPanel.Message, Unit>, Unit> command in initResult.Item1)
                {
                    command.Invoke(BackToCallPanelDispatch);
                }
                return null;
            }
        }

        internal sealed class BackToCallPanelNotStopped : FSharpFunc<Unit, bool>
        {
            internal BackToCallPanelNotStopped()
            {
            }

            /// <summary>
            /// True only while the model's isHidden value is false; the stopped flag is not
            /// consulted.
            /// </summary>
            public override bool Invoke(Unit unit)
            {
                BackToCallPanel.Model model = BackToCallPanelProgram.Value.state.Value;
                return !model.isHidden.Value;
            }
        }

        /// <summary>
        /// Wraps ConnectingPanel.update in the two-argument closure form the loop calls with
        /// message and model together.
        /// </summary>
        internal sealed class ConnectingPanelUpdate : OptimizedClosures.FSharpFunc<ConnectingPanel.Message, ConnectingPanel.Model, Tuple<ConnectingPanel.Model, FSharpList<FSharpFunc<FSharpFunc<ConnectingPanel.Message, Unit>, Unit>>, NavigationMessage>>
        {
            internal ConnectingPanelUpdate()
            {
            }

            public override Tuple<ConnectingPanel.Model, FSharpList<FSharpFunc<FSharpFunc<ConnectingPanel.Message, Unit>, Unit>>, NavigationMessage> Invoke(ConnectingPanel.Message msg, ConnectingPanel.Model model)
            {
                return ConnectingPanel.update(msg, model);
            }
        }

        internal sealed class ConnectingPanelView : OptimizedClosures.FSharpFunc<ConnectingPanel.Model, FSharpFunc<ConnectingPanel.Message, Unit>, ViewElement>
        {
            internal ConnectingPanelView()
            {
            }

            public override ViewElement Invoke(ConnectingPanel.Model model, FSharpFunc<ConnectingPanel.Message, Unit> dispatch)
            {
                return ConnectingPanel.view(model, dispatch);
            }
        }

        internal sealed class ConnectingPanelDispatcher : FSharpFunc<ConnectingPanel.Message, Unit>
        {
            internal ConnectingPanelDispatcher()
            {
            }

            public override Unit Invoke(ConnectingPanel.Message msg)
            {
                ConnectingPanelProgram.Value.dispatch(msg);
                return null;
            }
        }

        internal sealed class ConnectingPanelCurrentView : FSharpFunc<Unit, ViewElement>
        {
            internal ConnectingPanelCurrentView()
            {
            }

            public override ViewElement Invoke(Unit unit)
            {
                return ConnectingPanel.view(ConnectingPanelProgram.Value.state.Value, ConnectingPanelDispatch);
            }
        }

        internal sealed class ConnectingPanelRestart : FSharpFunc<Unit, Unit>
        {
            internal ConnectingPanelRestart()
            {
            }

            /// <summary>
            /// Disposes everything in PageRegistry.PageSubscriptions before reinitialising, then
            /// stores the connecting panel's new subscriptions in that same ref.
            /// </summary>
            public override Unit Invoke(Unit unit)
            {
                foreach (IDisposable subscription in ConnectingPanelSubscriptions.Value)
                {
                    subscription.Dispose();
                }
                ConnectingPanelProgram.Value.stopped = false;
                var initResult = ConnectingPanel.init<ConnectingPanel.Message>(ConnectingPanelDispatch);
                ConnectingPanelSubscriptions.Value = initResult.Item2;
                foreach (FSharpFunc<FSharpFunc<ConnectingPanel.Message, Unit>, Unit> command in initResult.Item1)
                {
                    command.Invoke(ConnectingPanelDispatch);
                }
                return null;
            }
        }

        internal sealed class ConnectingPanelStateFlag : FSharpFunc<Unit, bool>
        {
            internal ConnectingPanelStateFlag()
            {
            }

            /// <summary>
            /// Unlike the other two panels' checks, this returns the model's isVisible field
            /// directly, with no negation.
            /// </summary>
            public override bool Invoke(Unit unit)
            {
                return ConnectingPanelProgram.Value.state.Value.isVisible;
            }
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    [RequireQualifiedAccess]
    public static class SafeAreaUsage
    {
        /// <summary>
        /// Picks the safe-area setting from the page's union tag: for example, on a non-Android
        /// runtime AudioPanel gives false, while a page outside these three cases gives true.
        /// </summary>
        public static bool getUseSafeArea(AppPage page)
        {
            switch (page.Tag)
            {

            case AppPage.Tags.AudioPanel:
                return Runtime.isAndroid;

            case AppPage.Tags.BackToCallPanel:
                return Runtime.isAndroid;

            // The connecting panel never uses the safe area, on any platform.
            case AppPage.Tags.ConnectingPanel:
                return false;

            // Every page other than the three panels uses the safe area on all platforms.
            default:
                return true;

            }
        }
    }


}
