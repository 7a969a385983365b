using System;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The app's mode agent (foreground, background, suspended): one mailbox takes the mode
    /// messages (AppMessages.Message) in order; a mode change runs its side effects, a lock keeps
    /// the mode until unlocked. It starts as Suspended (nothing runs yet), so the platform's first
    /// Foreground starts the client. initProgram wires the app program to the app event stream.
    /// </summary>
    public static partial class AppModule
    {
        internal const string Tag = "Messenger/AppModule";

        /// <summary>
        /// The agent's state: the mode last asked for, and the locked mode (None: not locked).
        /// </summary>
        [Serializable]
        internal sealed class State
        {
            internal readonly AppMode currentMode2;
            internal readonly FSharpOption<AppMode> lockedModeOption;

            internal State(AppMode currentMode, FSharpOption<AppMode> lockedModeOption)
            {
                currentMode2 = currentMode;
                this.lockedModeOption = lockedModeOption;
            }
        }

        internal sealed partial class ResultHolder
        {
            internal readonly FSharpResult<Platform.BackgroundSyncSuccess, Exception> value;
        }

        internal sealed partial class ModeTrackingRunner<a>
        {
            public override FSharpAsync<a> Invoke(State state)
            {
                return RunAgentLoop<a>(inbox, backgroundSync, state);
            }
        }

        static readonly Lazy<FSharpMailboxProcessor<AppMessages.Message>> agent = new Lazy<FSharpMailboxProcessor<AppMessages.Message>>(() =>
        {
            Platform.IBackgroundSync backgroundSync = Platform.Dependency.Container.deps.TryGetValue(typeof(Platform.IBackgroundSync), out object entry)
                ? ((FSharpFunc<Unit, Platform.Dependency.IDependency<Platform.IBackgroundSync>>)entry).Invoke(null).Dependency
                : null;
            backgroundSync?.SetTask(backgroundSyncTask);
            return FSharpMailboxProcessor<AppMessages.Message>.Start(
                FuncConvert.FromFunc((FSharpMailboxProcessor<AppMessages.Message> inbox) =>
                    RunAgentLoop<Unit>(inbox, backgroundSync, new State(AppMode.Suspended, null))),
                null);
        });

        /// <summary>
        /// Takes the next mode message and hands the state it produces to the next round.
        /// </summary>
        internal static FSharpAsync<a> RunAgentLoop<a>(FSharpMailboxProcessor<AppMessages.Message> inbox, Platform.IBackgroundSync backgroundSync, State state)
        {
            FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            return builder.Bind(inbox.Receive(null), FuncConvert.FromFunc((AppMessages.Message msg) =>
            {
                FSharpAsync<State> next;
                if (msg is AppMessages.Message.ModeChanged modeChanged)
                {
                    if (state.lockedModeOption == null)
                        mode = modeChanged.Item;
                    next = backgroundSync == null
                        ? builder.Return(new State(modeChanged.Item, state.lockedModeOption))
                        : new ModeChangeHandler(backgroundSync, state, modeChanged.Item).Invoke(null);
                }
                else if (msg is AppMessages.Message.LockMode lockMode)
                    next = builder.Return(new State(state.currentMode2, FSharpOption<AppMode>.Some(lockMode.Item)));
                else
                    next = builder.Return(new State(state.currentMode2, null));
                return AsyncPrimitives.MakeAsync(new StateBindContinuation<a>(next, new MailboxStateRunner<a>(inbox, backgroundSync)));
            }));
        }

        /// <summary>
        /// The mode last asked for while not locked (the state's mode, known before its side effects finish).
        /// </summary>
        internal static AppMode mode = AppMode.Suspended;

        public static void initModule()
        {
            _ = agent.Value;
        }

        public static FSharpFunc<AppMessages.Message, Unit> post { get; } = FuncConvert.FromAction((AppMessages.Message msg) => agent.Value.Post(msg));

        static IDisposable modeSubscription;

        /// <summary>
        /// Starts the agent and feeds it the mode stream (once; later calls do nothing).
        /// </summary>
        public static FSharpFunc<Unit, Unit> sub { get; } = FuncConvert.FromAction((Unit _) =>
        {
            lock (agent)
            {
                if (modeSubscription == null)
                {
                    modeSubscription = AppMessages.modeStream.Sub(post);
                    startUpdates();
                }
            }
        });

        /// <summary>
        /// Feeds what the server pushes into the update handlers (AppModule.Updates.cs).
        /// </summary>
        static partial void startUpdates();

        static partial void sendDraftsWith(ref FSharpAsync<Unit> send);

        /// <summary>
        /// Sends the drafts not sent yet (AppModule.Drafts.cs; without it there is nothing to send).
        /// </summary>
        internal static FSharpAsync<Unit> sendDrafts()
        {
            FSharpAsync<Unit> send = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            sendDraftsWith(ref send);
            return send;
        }

        /// <summary>
        /// The app program on the main thread, with the app event stream (navigation and page
        /// loops) as its subscription.
        /// </summary>
        public static Program<arg, model, AppMessage> initProgram<arg, model>(Program<arg, model, AppMessage> program, Unit unitVar)
        {
            FSharpFunc<model, FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>>> subscribe = FuncConvert.FromFunc((model _) =>
                FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>>.Cons(
                    FuncConvert.FromAction((FSharpFunc<AppMessage, Unit> dispatch) => { AppEvents.stream.Sub(dispatch); }),
                    FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>>.Empty));
            return ProgramModule.withSubscription(subscribe, XamarinFormsProgram.setXamarinFormsHandlers(program));
        }
    }
}
