/*
 * Builds, as F# function objects, the asynchronous step that moves the app to a requested AppMode
 * and returns the resulting State. ModeChangeHandler decides what happens. If a mode lock is held
 * or the mode is unchanged, it skips all work. Otherwise it logs, publishes ModeChanged and runs
 * work chosen by the mode's union tag, then chains a step that builds the new State. The small
 * wrapper classes pass arguments through curried functions one at a time. The async classes chain
 * steps with AsyncPrimitives.Bind so each later step runs only after the earlier one completes,
 * and MailboxStateRunner passes each new State back to RunAgentLoop.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class AppModule
    {
        internal sealed partial class ResultHolder : FSharpFunc<AsyncActivation<FSharpResult<Platform.BackgroundSyncSuccess, System.Exception>>, AsyncReturn>
        {
            /// <summary>
            /// Async body that completes at once with a stored background sync result, either
            /// success or exception, doing no work of its own when invoked.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ResultHolder(FSharpResult<Platform.BackgroundSyncSuccess, System.Exception> value)
            {
                this.value = value;
            }
            /// <summary>
            /// Hands the stored result straight to the success continuation, so an Error value
            /// arrives as data rather than as a raised exception, and callers must inspect it.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Platform.BackgroundSyncSuccess, System.Exception>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Innermost layer of the curried AppMode -&gt; AppMode -&gt; bool -&gt; unit wrapper
        /// chain: forwards the bool unchanged to the partially applied function it holds.
        /// </summary>
        [System.Serializable]
        internal sealed class BoolToUnitWrapper : FSharpFunc<bool, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<bool, Unit> innerFunction;

            [System.Diagnostics.DebuggerNonUserCode]
            internal BoolToUnitWrapper(FSharpFunc<bool, Unit> innerFunction)
            {
                this.innerFunction = innerFunction;
            }
            public override Unit Invoke(bool arg40)
            {
                return this.innerFunction.Invoke(arg40);
            }
        }

        /// <summary>
        /// Middle layer: applying an AppMode to the held function yields the bool -&gt; unit part,
        /// which is wrapped again so the next call still goes through a wrapper object.
        /// </summary>
        [System.Serializable]
        internal sealed class AppModeBoolFactory : FSharpFunc<AppMode, FSharpFunc<bool, Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<AppMode, FSharpFunc<bool, Unit>> innerFunction;

            [System.Diagnostics.DebuggerNonUserCode]
            internal AppModeBoolFactory(FSharpFunc<AppMode, FSharpFunc<bool, Unit>> innerFunction)
            {
                this.innerFunction = innerFunction;
            }
            public override FSharpFunc<bool, Unit> Invoke(AppMode arg30)
            {
                FSharpFunc<bool, Unit> x = this.innerFunction.Invoke(arg30);
                return new BoolToUnitWrapper(x);
            }
        }

        /// <summary>
        /// Outermost layer. For a handler f, Invoke(a).Invoke(b).Invoke(flag) evaluates f(a), then
        /// applies b and then flag to the results, reaching f exactly as a direct curried call
        /// would, with one wrapper created per partial application.
        /// </summary>
        [System.Serializable]
        internal sealed class AppModeCurriedHandler : FSharpFunc<AppMode, FSharpFunc<AppMode, FSharpFunc<bool, Unit>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<AppMode, FSharpFunc<AppMode, FSharpFunc<bool, Unit>>> innerFunction;

            [System.Diagnostics.DebuggerNonUserCode]
            internal AppModeCurriedHandler(FSharpFunc<AppMode, FSharpFunc<AppMode, FSharpFunc<bool, Unit>>> innerFunction)
            {
                this.innerFunction = innerFunction;
            }
            public override FSharpFunc<AppMode, FSharpFunc<bool, Unit>> Invoke(AppMode arg20)
            {
                FSharpFunc<AppMode, FSharpFunc<bool, Unit>> x = this.innerFunction.Invoke(arg20);
                return new AppModeBoolFactory(x);
            }
        }

        /// <summary>
        /// Async body that completes immediately with the stored State; ModeChangeHandler uses it
        /// for the path where nothing changes.
        /// </summary>
        [System.Serializable]
        internal sealed class StateAsyncReturn : FSharpFunc<AsyncActivation<State>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public State value;

            [System.Diagnostics.DebuggerNonUserCode]
            internal StateAsyncReturn(State value)
            {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<State> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Callback passed to Client.startCurrent in ModeChangeHandler's default branch; each call
        /// publishes a signal on the drops stream.
        /// </summary>
        [System.Serializable]
        internal sealed class DropStreamPublisher : FSharpFunc<Unit, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal DropStreamPublisher()
            {
            }
            public override Unit Invoke(Unit unitVar)
            {
                // F# represents unit as null, so the published value carries no data, only the
                // fact that the callback ran.
                Streams.Drop.dropsStream.Pub(null);
                return null;
            }
        }

        /// <summary>
        /// Completes immediately with unit; this is the body UnitAsyncFactory wraps.
        /// </summary>
        [System.Serializable]
        internal sealed class UnitAsyncCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal UnitAsyncCompletion()
            {
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Binder that ignores its input and returns an already-complete unit async, so binding
        /// sendDrafts() to it gives a computation that simply finishes once the drafts step is
        /// done.
        /// </summary>
        [System.Serializable]
        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal UnitAsyncFactory()
            {
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg4)
            {
                return AsyncPrimitives.MakeAsync(new UnitAsyncCompletion());
            }
        }

        /// <summary>
        /// Runs computation, passes its unit result to binder and continues with the async the
        /// binder returns; in ModeChangeHandler this pairs sendDrafts() with UnitAsyncFactory.
        /// </summary>
        [System.Serializable]
        internal sealed class UnitAsyncBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal UnitAsyncBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Deferred body for the tag 1 branch. In order, it publishes a navigation message closing
        /// the stickers panel page, pauses media, stops the current client and stops self online
        /// status updates.
        /// </summary>
        [System.Serializable]
        internal sealed class ShutdownSessionStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ShutdownSessionStep()
            {
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                Messenger.Shared.Client.Media.pause();
                Messenger.Shared.Client.stopCurrent();
                SelfOnlineStatusManger.stopSelfStatusUpdate();
                // Zero gives an async that completes with unit as soon as it runs, so this step
                // adds no waiting after the four calls.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns a prebuilt async; because that
        /// async was made with Delay, ShutdownSessionStep's side effects wait until this
        /// continuation is reached.
        /// </summary>
        [System.Serializable]
        internal sealed class ContinueWithComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ContinueWithComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return this.computation2;
            }
        }

        /// <summary>
        /// Runs computation1 to completion, then the async from part2; used to place the optional
        /// draft sending before the shutdown step.
        /// </summary>
        [System.Serializable]
        internal sealed class UnitAsyncSequenceBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [System.Diagnostics.DebuggerNonUserCode]
            internal UnitAsyncSequenceBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation1, this.part2);
            }
        }

        /// <summary>
        /// Completes immediately with the stored State, like StateAsyncReturn; used for the State
        /// built after the mode work.
        /// </summary>
        [System.Serializable]
        internal sealed class StateAsyncCompletion : FSharpFunc<AsyncActivation<State>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public State value;

            [System.Diagnostics.DebuggerNonUserCode]
            internal StateAsyncCompletion(State value)
            {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<State> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Builds the post-transition State from the requested mode and the old state's
        /// lockedModeOption, so the lock carries over unchanged; the State is created only when the
        /// delayed step runs, after the mode work.
        /// </summary>
        [System.Serializable]
        internal sealed class CreateStateAsync : FSharpFunc<Unit, FSharpAsync<State>>
        {
            public State state;
            public AppMode mode;

            [System.Diagnostics.DebuggerNonUserCode]
            internal CreateStateAsync(State state, AppMode mode)
            {
                this.state = state;
                this.mode = mode;
            }
            public override FSharpAsync<State> Invoke(Unit unitVar)
            {
                State value = new State(this.mode, this.state.lockedModeOption);
                return AsyncPrimitives.MakeAsync(new StateAsyncCompletion(value));
            }
        }

        /// <summary>
        /// Returns the delayed CreateStateAsync computation whatever its input; it links the unit
        /// result of the mode work to the State-producing step.
        /// </summary>
        [System.Serializable]
        internal sealed class StateAsyncContinuation : FSharpFunc<Unit, FSharpAsync<State>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<State> computation2;

            [System.Diagnostics.DebuggerNonUserCode]
            internal StateAsyncContinuation(FSharpAsync<State> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<State> Invoke(Unit unitVar0)
            {
                return this.computation2;
            }
        }

        /// <summary>
        /// Sequencing that changes the result type: runs the unit-typed mode work, then the State
        /// computation from part2, so the caller's async yields the new State only after that work
        /// has completed.
        /// </summary>
        [System.Serializable]
        internal sealed class StateAsyncSequenceBind : FSharpFunc<AsyncActivation<State>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<State>> part2;

            [System.Diagnostics.DebuggerNonUserCode]
            internal StateAsyncSequenceBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<State>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<State> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation1, this.part2);
            }
        }

        /// <summary>
        /// One requested mode change, with the background sync handle, prior state and target mode
        /// captured at construction. The log, the event and the tag 2 and default work run
        /// synchronously inside Invoke, while the tag 1 work runs when the returned async runs.
        /// </summary>
        [System.Serializable]
        internal sealed class ModeChangeHandler : FSharpFunc<Unit, FSharpAsync<State>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Platform.IBackgroundSync backgroundSync;
            public State state;
            public AppMode mode;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ModeChangeHandler(Platform.IBackgroundSync backgroundSync, State state, AppMode mode)
            {
                this.backgroundSync = backgroundSync;
                this.state = state;
                this.mode = mode;
            }
            public override FSharpAsync<State> Invoke(Unit unitVar)
            {
                // A held lock (lockedModeOption non-null, since an F# None option is null) or a
                // request for the current mode skips logging, events and all mode work.
                if (this.state.lockedModeOption != null || this.state.currentMode2.Equals(this.mode, LanguagePrimitives.GenericEqualityComparer))
                {
                    // Even on this path the State takes the requested mode. For example, with
                    // lockedModeOption = Some m and a request for another mode, the result reports
                    // the requested mode and still carries Some m.
                    State unchangedState = new State(this.mode, this.state.lockedModeOption);
                    return AsyncPrimitives.MakeAsync(new StateAsyncReturn(unchangedState));
                }
                // Trace entry formatted with %A, which prints the mode's structured F#
                // representation.
                Log.kprintf<FSharpFunc<AppMode, Unit>>(AppModule.Tag, new PrintfFormat<FSharpFunc<AppMode, Unit>, Unit, string, Unit, AppMode>("App goes to %A"), Log.LogType.Trace).Invoke(this.mode);
                // The ModeChanged event is published before any of the mode-specific work below
                // starts.
                AppEvents.stream.Pub(AppMessage.NewModeChanged(this.mode));
                // The client reference is read once here; the tag 1 branch checks IsAuthorized on
                // this instance.
                Messenger.Shared.Client.MessengerClient client = Messenger.Shared.Client.current;
                FSharpAsync<Unit> modeComputation;
                // Branches on AppMode's union case tag: tags 1 and 2 are handled explicitly and
                // any other tag falls to default.
                switch (this.mode.Tag)
                {
                    case 1:
                        {
                            // Background sync is switched on immediately, before drafts are sent
                            // or the session is shut down.
                            this.backgroundSync.SetActive(true);
                            FSharpAsync<Unit> computation;
                            // Drafts are sent only for an authorized client; otherwise the first
                            // step is an empty async.
                            if (client.IsAuthorized)
                            {
                                // sendDrafts() is called here to obtain its async; the bind runs
                                // that async only when modeComputation itself runs.
                                computation = AsyncPrimitives.MakeAsync(new UnitAsyncBind(sendDrafts(), new UnitAsyncFactory()));
                            }
                            else
                            {
                                computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                            }
                            // Delay keeps ShutdownSessionStep from running while the computation
                            // is being built, so the client is stopped only after the drafts step
                            // has finished.
                            FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ShutdownSessionStep());
                            FSharpFunc<Unit, FSharpAsync<Unit>> computation3 = new ContinueWithComputation(computation2);
                            modeComputation = AsyncPrimitives.MakeAsync(new UnitAsyncSequenceBind(computation, computation3));
                        }
                        break;
                    case 2:
                        // Tag 2 does no work beyond the log entry and ModeChanged event already
                        // issued.
                        modeComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                        break;
                    default:
                        {
                            // sub is invoked with unit before background sync is switched off and
                            // the client is restarted.
                            sub.Invoke(null);
                            // Background sync is switched off here, the opposite of the tag 1
                            // branch.
                            this.backgroundSync.SetActive(false);
                            FSharpAsync<Unit> computation3 = FSharpAsync.Ignore(Messenger.Shared.Client.startCurrent(new DropStreamPublisher()));
                            // Started without awaiting, so media resume, PayloadQueue.init and
                            // status updates below do not wait for the client start, and Ignore
                            // discards its result.
                            FSharpAsync.Start(computation3, null);
                            Messenger.Shared.Client.Media.resume();
                            Server.PayloadQueue.init();
                            SelfOnlineStatusManger.startSelfStatusUpdate();
                            // The default work has already run synchronously above, so the step
                            // chained before the new State is empty.
                            modeComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                        }
                        break;
                }
                // On every path past the early return, the returned async first finishes
                // modeComputation and then yields State(mode, lockedModeOption).
                FSharpAsync<State> computation4 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CreateStateAsync(this.state, this.mode));
                FSharpFunc<Unit, FSharpAsync<State>> part = new StateAsyncContinuation(computation4);
                return AsyncPrimitives.MakeAsync(new StateAsyncSequenceBind(modeComputation, part));
            }
        }

        /// <summary>
        /// Innermost layer of the curried Message -&gt; State -&gt; unit wrapper: forwards the
        /// State to the partially applied function.
        /// </summary>
        [System.Serializable]
        internal sealed class StateActionWrapper : FSharpFunc<State, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<State, Unit> innerFunction;

            [System.Diagnostics.DebuggerNonUserCode]
            internal StateActionWrapper(FSharpFunc<State, Unit> innerFunction)
            {
                this.innerFunction = innerFunction;
            }
            public override Unit Invoke(State arg30)
            {
                return this.innerFunction.Invoke(arg30);
            }
        }

        /// <summary>
        /// For a handler f, Invoke(msg) applies f to msg and wraps the result, so
        /// Invoke(msg).Invoke(state) behaves like f msg state.
        /// </summary>
        [System.Serializable]
        internal sealed class MessageStateHandler : FSharpFunc<AppMessages.Message, FSharpFunc<State, Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<AppMessages.Message, FSharpFunc<State, Unit>> innerFunction;

            [System.Diagnostics.DebuggerNonUserCode]
            internal MessageStateHandler(FSharpFunc<AppMessages.Message, FSharpFunc<State, Unit>> innerFunction)
            {
                this.innerFunction = innerFunction;
            }
            public override FSharpFunc<State, Unit> Invoke(AppMessages.Message arg20)
            {
                FSharpFunc<State, Unit> x = this.innerFunction.Invoke(arg20);
                return new StateActionWrapper(x);
            }
        }

        /// <summary>
        /// Binder that passes a new State to RunAgentLoop together with the inbox and background
        /// sync handle captured at construction.
        /// </summary>
        [System.Serializable]
        internal sealed class MailboxStateRunner<a> : FSharpFunc<State, FSharpAsync<a>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpMailboxProcessor<AppMessages.Message> inbox;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Platform.IBackgroundSync backgroundSync;

            [System.Diagnostics.DebuggerNonUserCode]
            internal MailboxStateRunner(FSharpMailboxProcessor<AppMessages.Message> inbox, Platform.IBackgroundSync backgroundSync)
            {
                this.inbox = inbox;
                this.backgroundSync = backgroundSync;
            }
            public override FSharpAsync<a> Invoke(State _arg6)
            {
                return RunAgentLoop<a>(this.inbox, this.backgroundSync, _arg6);
            }
        }

        /// <summary>
        /// Runs a State computation and feeds its result to binder, whose async supplies the final
        /// result; by type, ModeChangeHandler's output fits the computation slot and
        /// MailboxStateRunner fits the binder slot.
        /// </summary>
        [System.Serializable]
        internal sealed class StateBindContinuation<a> : FSharpFunc<AsyncActivation<a>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<State> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<State, FSharpAsync<a>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal StateBindContinuation(FSharpAsync<State> computation, FSharpFunc<State, FSharpAsync<a>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<a> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        [System.Serializable]
        internal sealed partial class ModeTrackingRunner<a> : FSharpFunc<State, FSharpAsync<a>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpMailboxProcessor<AppMessages.Message> inbox;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Platform.IBackgroundSync backgroundSync;
            /// <summary>
            /// Holds two AppMode values next to the same inbox and background sync handle that
            /// MailboxStateRunner captures.
            /// </summary>
            public AppMode mode;
            public AppMode currentMode;
        }
    }
}
