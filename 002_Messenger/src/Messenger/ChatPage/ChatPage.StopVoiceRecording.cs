/*
 * Stops voice recording on the chat page, built from F# async closures. StopPlaybackComputation
 * stops the model's time counter and disposes the optional duration subscription right away. It
 * then sequences a delayed StopRecordingComputation, which gives haptic feedback, reports a cancel
 * action for the chat, stops the recorder and binds the result to RecordingResultHandler. That
 * handler turns an error into an Error voice state, and a cancelled recording into a deleted voice
 * with state None; otherwise it generates a waveform and hands it to VoiceRecordedResultHandler.
 * VoiceCommandSequence yields the follow-up command lists (SendVoice, DeleteVoice), and the
 * remaining classes are small closures for Lottie and label views.
 */
namespace Messenger.ChatPage
{
    using System;
    using System.Collections.Generic;
    using Fabulous;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using MtProto.Api.Scheme.Common;
    using Messenger.Platform;
    using Messenger.Platform.Dependency;
    using Messenger.Xamarin.LottieView;
    using global::Xamarin.Forms;
    using AudioRecorder = global::Messenger.Platform.AudioRecorder;
    using Message = global::Messenger.ChatPage.Model.Message;
    using CmdList = global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.ChatPage.Model.Message, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>>;

    public static partial class ChatPage
    {
        internal sealed partial class RecordingResultHandler : FSharpFunc<FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error>, FSharpAsync<Message>>
        {
            /// <summary>
            /// The result is checked in a fixed order: error first, then the cancelled flag, then
            /// waveform generation. The cancelled check can only run on a successful result,
            /// because only a Recorded value carries a path to delete.
            /// </summary>
            public override FSharpAsync<Message> Invoke(FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error> result)
            {
                if (result.IsError)
                {
                    // On error no Recorded value exists, so nothing is deleted; the error becomes
                    // an Error voice state with the flag false and the same navigationMessage.
                    var e = result.ErrorValue;
                    var msg = Message.NewSetVoiceMessageState(AudioRecorder.State.NewError(e), false, navigationMessage);

                    return AsyncPrimitives.MakeAsync<Message>(new ReturnMessageFirst(msg));
                }

                var recorded = result.ResultValue;
                // cancelled is the value captured when StopRecordingComputation built this
                // handler, not a value read at this moment.
                if (cancelled)
                {
                    Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Deleting voice because recording is cancelled!"), Log.LogType.Trace);
                    // A format with %s makes kprintf return a function that takes a string, so
                    // Invoke supplies the path that is logged.
                    Log.kprintf<FSharpFunc<string, Unit>>(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Deleting voice at path %s"), Log.LogType.Trace).Invoke(recorded.path);
                    // The file at path is deleted before the state is reset to None.
                    Messenger.Shared.Storage.Storage.Voices.DeleteByPath(recorded.path);

                    var m = Message.NewSetVoiceMessageState(AudioRecorder.State.None, false, navigationMessage);
                    return AsyncPrimitives.MakeAsync<Message>(new ReturnMessageSecond(m));
                }

                Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Generating waveform for recorded voice..."), Log.LogType.Trace);
                // generateWaveform only builds an async here; the waveform is produced when the
                // returned async is run.
                FSharpAsync<FSharpResult<byte[], AudioRecorder.Error>> waveformResult = AudioRecorder.generateWaveform.Invoke(recorded.path);
                // needSendVoice, navigationMessage and the Recorded value are passed on, so the
                // waveform handler has all it needs to build its Message.
                FSharpFunc<FSharpResult<byte[], AudioRecorder.Error>, FSharpAsync<Message>> onWaveform = new VoiceRecordedResultHandler(needSendVoice, navigationMessage, recorded);

                // The returned async pairs the waveform async with onWaveform, so the final
                // Message comes from the waveform handler.
                return AsyncPrimitives.MakeAsync<Message>(new BindRecordingResult2(waveformResult, onWaveform));
            }
        }

        /// <summary>
        /// Async body that runs computation and passes its Result to binder through
        /// AsyncPrimitives.Bind; the binder's async supplies the Message for ctxt.
        /// </summary>
        internal sealed class BindRecordingComputation : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error>> computation;
            public FSharpFunc<FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error>, FSharpAsync<Message>> binder;

            internal BindRecordingComputation(
                FSharpAsync<FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error>> computation,
                FSharpFunc<FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body of a Delay, so none of its side effects happen until the surrounding async actually
        /// runs.
        /// </summary>
        internal sealed class StopRecordingComputation : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public global::Messenger.Models.ChatPage.Model model;
            public bool needSendVoice;
            public FSharpOption<NavigationMessage> navigationMessage;
            public bool cancelled;
            public AudioRecorder.Recording record;

            internal StopRecordingComputation(
                global::Messenger.Models.ChatPage.Model model,
                bool needSendVoice,
                FSharpOption<NavigationMessage> navigationMessage,
                bool cancelled,
                AudioRecorder.Recording record)
            {
                this.model = model;
                this.needSendVoice = needSendVoice;
                this.navigationMessage = navigationMessage;
                this.cancelled = cancelled;
                this.record = record;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                // The IUserInteractions dependency is resolved through the Xamarin
                // DependencyService at run time, and the feedback fires before the recorder is
                // stopped.
                var d = DependencyService.Resolve<IDependency<IUserInteractions>>().Dependency;
                d.PerformHapticFeedback(HapticFeedbackType.HapticFeedbackCommon);
                // SendMessageCancelAction is reported for model.chatId on every stop, whether or
                // not the recording was cancelled.
                UserActionStatusManager.processUserAction(SendMessageAction.SendMessageCancelAction, model.chatId);
                // stopRecording returns an async over a Result; the recorder is stopped when the
                // bound async runs.
                FSharpAsync<FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error>> result = AudioRecorder.stopRecording.Invoke(record);
                // The handler later reads cancelled to decide between deleting the voice and
                // generating its waveform.
                FSharpFunc<FSharpResult<AudioRecorder.Recorded, AudioRecorder.Error>, FSharpAsync<Message>> onResult = new RecordingResultHandler(needSendVoice, navigationMessage, cancelled);

                return AsyncPrimitives.MakeAsync<Message>(new BindRecordingComputation(result, onResult));
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns the stored async, so an existing async can serve
        /// as the continuation of a Bind.
        /// </summary>
        internal sealed class ReturnComputation3 : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public FSharpAsync<Message> computation2;

            internal ReturnComputation3(FSharpAsync<Message> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 and then calls part2 with its unit result; the async part2 returns
        /// supplies the Message.
        /// </summary>
        internal sealed class SequenceComputations : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Message>> part2;

            internal SequenceComputations(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Message>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Entry point of the stop: timers are stopped synchronously in Invoke, while the recorder
        /// work is deferred into the returned async.
        /// </summary>
        internal sealed class StopPlaybackComputation : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public global::Messenger.Models.ChatPage.Model model;
            public bool needSendVoice;
            public FSharpOption<NavigationMessage> navigationMessage;
            public bool cancelled;
            public AudioRecorder.Recording record;

            internal StopPlaybackComputation(
                global::Messenger.Models.ChatPage.Model model,
                bool needSendVoice,
                FSharpOption<NavigationMessage> navigationMessage,
                bool cancelled,
                AudioRecorder.Recording record)
            {
                this.model = model;
                this.needSendVoice = needSendVoice;
                this.navigationMessage = navigationMessage;
                this.cancelled = cancelled;
                this.record = record;
            }

            /// <summary>
            /// These synchronous steps run before the recording is stopped: timeCounterTimer is stopped and the
            /// optional durationDisposableTimer subscription is disposed.
            /// </summary>
            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                model.voiceRecording.timeCounterTimer.Stop();

                // In compiled F# an FSharpOption of None is null, so this check skips the dispose
                // when no subscription exists.
                FSharpOption<IDisposable> subscription = model.voiceRecording.durationDisposableTimer;
                if (subscription != null)
                {
                    subscription.Value.Dispose();
                }

                // Zero is an async that completes at once with unit; it only serves as the first
                // step of the sequence.
                FSharpAsync<Unit> stopped = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                // Delay keeps StopRecordingComputation.Invoke from running here, so haptic
                // feedback and the cancel report happen only when the async is executed.
                FSharpAsync<Message> stopRecording = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Message>(
                    new StopRecordingComputation(model, needSendVoice, navigationMessage, cancelled, record));
                FSharpFunc<Unit, FSharpAsync<Message>> continuation = new ReturnComputation3(stopRecording);

                // Result: the recorder is not yet stopped when this method returns, only the
                // timers.
                return AsyncPrimitives.MakeAsync<Message>(new SequenceComputations(stopped, continuation));
            }
        }

        /// <summary>
        /// Hand-written state machine for an F# sequence of command lists. StepIndex 0 is the
        /// start, 1 and 2 mean the first list was yielded, 3 follows DeleteVoice and 4 means
        /// finished.
        /// </summary>
        internal sealed class VoiceCommandSequence : GeneratedSequenceBase<CmdList>
        {
            public global::Messenger.Models.ChatPage.Model model;
            public bool needSendVoice;
            public int StepIndex;
            public CmdList current;

            public VoiceCommandSequence(global::Messenger.Models.ChatPage.Model model, bool needSendVoice, int StepIndex, CmdList current)
            {
                this.model = model;
                this.needSendVoice = needSendVoice;
                this.StepIndex = StepIndex;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 when current holds a new item and 0 when the sequence has ended, at which
            /// point current is null.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<CmdList> next)
            {
                switch (StepIndex)
                {
                    // Step 0 always yields exactly one list. For example, needSendVoice false and
                    // resetRequested false give one empty list and then the end.
                    case 0:
                        if (needSendVoice)
                        {
                            Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Return SendVoice message!"), Log.LogType.Trace);
                            StepIndex = 2;
                            current = Cmd.ofMsg<Message>(Message.SendVoice);
                        }
                        else
                        {
                            // An empty list is still yielded here, so the first element exists
                            // even when no SendVoice is sent.
                            StepIndex = 1;
                            current = CmdList.Empty;
                        }

                        return 1;
                    case 1:
                    case 2:
                        // resetRequested is read when enumeration reaches this step, not when the sequence
                        // is built, so the model's current flag decides whether DeleteVoice
                        // follows.
                        if (model.voiceRecording.resetRequested)
                        {
                            Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Return DeleteVoice message!"), Log.LogType.Trace);
                            StepIndex = 3;
                            current = Cmd.ofMsg<Message>(Message.NewDeleteVoice(null, null));
                            return 1;
                        }

                        StepIndex = 4;
                        current = null;
                        return 0;
                    // Step 3 (after DeleteVoice) and step 4 end here, so at most two lists are
                    // produced. For example, needSendVoice true with resetRequested true gives [SendVoice]
                    // and then [DeleteVoice].
                    default:
                        StepIndex = 4;
                        current = null;
                        return 0;
                }
            }

            public override void Close()
            {
                // Jumping to step 4 means any later GenerateNext falls into the default branch and
                // ends.
                StepIndex = 4;
            }

            public override bool CheckClose
            {
                // False here because the sequence holds nothing that needs releasing.
                get { return false; }
            }

            public override CmdList LastGenerated
            {
                // Each step sets current before returning 1, so this is the item just yielded.
                get { return current; }
            }

            /// <summary>
            /// Enumeration is lazy: nothing happens until a consumer enumerates.
            /// </summary>
            public override IEnumerator<CmdList> GetFreshEnumerator()
            {
                // Each enumeration starts over at step 0 with the same model and flag, so both
                // needSendVoice and resetRequested are evaluated again every time.
                return new VoiceCommandSequence(model, needSendVoice, 0, null);
            }
        }

        /// <summary>
        /// Closure applied to a LottieAnimationView to start or stop its animation.
        /// </summary>
        internal sealed class LottieAnimationSetter : FSharpFunc<LottieAnimationView, Unit>
        {
            public bool show;

            internal LottieAnimationSetter(bool show)
            {
                this.show = show;
            }

            /// <summary>
            /// StopAnimationProperty gets the negation of show: show true sets it to false so the
            /// animation runs, and show false stops it.
            /// </summary>
            public override Unit Invoke(LottieAnimationView lottie)
            {
                ((BindableObject)lottie).SetValue(LottieViewModule.StopAnimationProperty, !show);
                // Null is the value of F# Unit when compiled.
                return null;
            }
        }

        /// <summary>
        /// Turns a dictionary entry into a tuple of key and value; the inner value tuple is passed
        /// by reference, not copied.
        /// </summary>
        internal sealed class KeyValuePairToTupleMapper : FSharpFunc<KeyValuePair<int, Tuple<string, SendMessageAction, int>>, Tuple<int, Tuple<string, SendMessageAction, int>>>
        {
            internal KeyValuePairToTupleMapper()
            {
            }

            public override Tuple<int, Tuple<string, SendMessageAction, int>> Invoke(KeyValuePair<int, Tuple<string, SendMessageAction, int>> keyValuePair)
            {
                return new Tuple<int, Tuple<string, SendMessageAction, int>>(keyValuePair.Key, keyValuePair.Value);
            }
        }

        /// <summary>
        /// Creates a new, unconfigured Label on each call.
        /// </summary>
        internal sealed class PlainLabelFactory : FSharpFunc<Unit, Label>
        {
            internal PlainLabelFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Delegates to the Fabulous label updater, which applies curr to target and compares it
        /// with prev.
        /// </summary>
        internal sealed class LabelViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelViewUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed update that ignores all its arguments and does nothing.
        /// </summary>
        internal sealed class NoOpKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal NoOpKeyedUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Same behaviour as PlainLabelFactory: a new Label on each call.
        /// </summary>
        internal sealed class DefaultLabelFactory : FSharpFunc<Unit, Label>
        {
            internal DefaultLabelFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Same behaviour as LabelViewUpdater, passing prev, curr and target to UpdateLabel.
        /// </summary>
        internal sealed class DefaultLabelViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal DefaultLabelViewUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Same behaviour as NoOpKeyedUpdater: every argument is ignored.
        /// </summary>
        internal sealed class NoOpKeyedTargetUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal NoOpKeyedTargetUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
    }
}
