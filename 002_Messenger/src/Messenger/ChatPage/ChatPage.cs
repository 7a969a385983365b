using System;
using System.Timers;
using Fabulous;
using Messenger.Models.ChatPage;
using Messenger.Platform;
using Messenger.Platform.Dependency;
using Messenger.Shared.Storage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using ChatPageModel = Messenger.Models.ChatPage.Model;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        /// <summary>
        /// Triggers the platform's common haptic feedback as a side effect of the update, then
        /// returns the model with only the voice recorder's startButtonPressed flag set to true.
        /// Judging by the argument position used in ResetVoiceRecording, that flag is the ninth
        /// VoiceRecordingModel argument. It issues no follow-up commands and no navigation.
        /// </summary>
        internal static Tuple<ChatPageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage>
            ResetWithHaptic(ChatPageModel model, Unit _arg1)
        {
            // The feedback runs synchronously while the update function is executing, before the
            // new model is handed back to the runtime.
            var dep = DependencyService.Resolve<IDependency<IUserInteractions>>();
            dep.Dependency.PerformHapticFeedback(HapticFeedbackType.HapticFeedbackCommon);
            VoiceRecordingModel voice = model.voiceRecording;
            // The model is immutable, so changing one nested flag means rebuilding both records
            // with every other field copied unchanged. Arguments are positional, so a reordered or
            // added field in either constructor must be mirrored here and in ResetVoiceRecording.
            return new Tuple<ChatPageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage>(new ChatPageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, model.draftMessage, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info,
                model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, new VoiceRecordingModel(voice.textEditor,
                    voice.recorder,
                    voice.startButton,
                    voice.timeCounter,
                    voice.ringAnim,
                    voice.opusObserver,
                    voice.duration,
                    voice.recordingState,
                    true,
                    voice.recorded,
                    voice.buttonHolder,
                    voice.timeCounterTimer,
                    voice.durationDisposableTimer,
                    voice.resetRequested),
                    model.sendButtonEnabled), FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Unpacks the new recorder state, the send flag and the optional navigation message. It
        /// logs them and reconciles the duration timer subscription with the new state. It then
        /// delegates to ApplyVoiceMessageState with a state and two flags chosen per case.
        /// </summary>
        internal static Tuple<ChatPageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage>
            SetVoiceMessageState(Model.Message msg, ChatPageModel model, Unit _arg1)
        {
            // The cast throws InvalidCastException for any other message case, so callers must
            // route only SetVoiceMessageState messages here.
            var args = (Model.Message.SetVoiceMessageState)msg;
            AudioRecorder.State newState = args.Item1;
            bool needSendVoice = args.Item2;
            FSharpOption<NavigationMessage> navigationMessage = args.Item3;
            // kprintf yields a curried logger for the %A and %b placeholders. It is invoked
            // through StateLogger just below, so one trace line is written per call.
            FSharpFunc<AudioRecorder.State, FSharpFunc<bool, Unit>> logState = Log.kprintf<FSharpFunc<AudioRecorder.State, FSharpFunc<bool, Unit>>>(Tag,
                new PrintfFormat<FSharpFunc<AudioRecorder.State, FSharpFunc<bool, Unit>>, Unit, string, Unit, Tuple<AudioRecorder.State, bool>>("Setting voice message state to %A (needSendVoice = %b)"),
                Log.LogType.Trace);
            // InvokeFast applies both curried arguments at once instead of building an
            // intermediate closure.
            FSharpFunc<AudioRecorder.State, bool>.InvokeFast<Unit>(new StateLogger(logState), newState, needSendVoice);

            FSharpOption<IDisposable> disposableTimer;
            // Starting a recording restarts the elapsed-event subscription. The old subscription
            // is disposed first, so at most one TimerElapsedObserver listens to the shared Timer
            // at a time.
            if (newState.IsRecording)
            {
                model.voiceRecording.timeCounterTimer.Start();
                FSharpOption<IDisposable> previousTimer = model.voiceRecording.durationDisposableTimer;
                // An F# option's None is represented as null, so this null check is the "has a
                // subscription" test.
                if (previousTimer != null)
                    previousTimer.Value.Dispose();

                Timer timer = model.voiceRecording.timeCounterTimer;
                // CreateEvent turns the Timer's Elapsed add/remove handler pair into an
                // IObservable. Disposing the resulting subscription removes the handler again.
                IObservable<ElapsedEventArgs> elapsed = RuntimeHelpers.CreateEvent<ElapsedEventHandler, ElapsedEventArgs>(
                    new ElapsedHandlerSubscriber(timer),
                    new ElapsedHandlerUnsubscriber(timer),
                    new ElapsedHandlerFactory());
                // The observer captures this model and newState as they are now. Later model
                // copies do not reach it.
                disposableTimer = FSharpOption<IDisposable>.Some(CommonExtensions.SubscribeToObservable(elapsed, new TimerElapsedObserver(model, newState)));
            }
            else if (newState.IsNone || newState.IsRecorded || newState.IsError)
            {
                FSharpOption<IDisposable> previousTimer = model.voiceRecording.durationDisposableTimer;
                if (previousTimer != null)
                    previousTimer.Value.Dispose();

                disposableTimer = FSharpOption<IDisposable>.None;
            }
            else
            {
                // For any other state the existing subscription, or its absence, is carried over
                // unchanged.
                disposableTimer = model.voiceRecording.durationDisposableTimer;
            }

            // Idle: both flags false.
            if (newState.IsNone)
            {
                return ApplyVoiceMessageState(model, needSendVoice, navigationMessage, disposableTimer, newState, false,
                    false);
            }

            // Recording keeps the current startButtonPressed value as the last flag.
            if (newState.IsRecording)
            {
                return ApplyVoiceMessageState(model, needSendVoice, navigationMessage, disposableTimer, newState, false,
                    model.voiceRecording.startButtonPressed);
            }

            if (newState.IsRecorded)
            {
                return ApplyVoiceMessageState(model, needSendVoice, navigationMessage, disposableTimer, newState, true,
                    false);
            }

            // An error is not stored. The recorder state is replaced by None, with the sixth flag
            // true, as for Recorded.
            if (newState.IsError)
            {
                return ApplyVoiceMessageState(model, needSendVoice, navigationMessage, disposableTimer, AudioRecorder.State.None, true,
                    false);
            }
            // Fallback for states not matched above: recorder state becomes None, the sixth flag
            // true, and startButtonPressed kept.
            return ApplyVoiceMessageState(model, needSendVoice, navigationMessage, disposableTimer, AudioRecorder.State.None, true,
                model.voiceRecording.startButtonPressed);
        }

        /// <summary>
        /// Chooses how to stop based on the recorder state currently held in the model, not on a
        /// state passed in. The result always comes from ResetVoiceRecorder or
        /// StopVoiceRecorderDelayed.
        /// </summary>
        internal static Tuple<ChatPageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage>
            StopVoiceRecording(ChatPageModel model, bool needSendVoice, FSharpOption<NavigationMessage> navigationMessage, bool fromBack, bool cancelled, Unit _arg1)
        {
            switch (model.voiceRecording.recordingState)
            {
                // Nothing is recording, so the recorder is reset with no follow-up message.
                case AudioRecorder.State none when none.IsNone:
                    return ResetVoiceRecorder(model, navigationMessage, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty);
                // An active recording is stopped through StopVoiceRecorderDelayed, which receives
                // the cancelled flag and the recording payload. The send and navigation arguments
                // are passed along to it.
                case AudioRecorder.State.Recording recording:
                    Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Stopping voice recording..."), Log.LogType.Trace);
                    return StopVoiceRecorderDelayed(model, needSendVoice, navigationMessage, cancelled, recording.Item);
                case AudioRecorder.State.Recorded recorded:
                    AudioRecorder.Recorded voice = recorded.Item;
                    Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Voice is recorded!"), Log.LogType.Trace);
                    // Leaving by back navigation resets the recorder but keeps the recorded file
                    // on disk.
                    if (fromBack)
                        return ResetVoiceRecorder(model, navigationMessage, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty);
                    {
                        Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Deleting recorder voice!"), Log.LogType.Trace);
                        Log.kprintf<FSharpFunc<string, Unit>>(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Deleting voice at path %s"), Log.LogType.Trace).Invoke(voice.Path);
                        // Otherwise the recorded file is removed from voice storage by its path
                        // before the reset.
                        Messenger.Shared.Storage.Storage.Voices.DeleteByPath(voice.Path);
                        // The follow-up SetVoiceMessageState(None, false, ...) makes the update
                        // loop dispose the duration subscription and clear the state. The voice is
                        // not sent.
                        return ResetVoiceRecorder(model, navigationMessage, Cmd.ofMsg<Model.Message>(Model.Message.NewSetVoiceMessageState(AudioRecorder.State.None, false, navigationMessage)));
                    }
                // Any other state is reported by dispatching an Error state wrapping an Unknown
                // exception. SetVoiceMessageState then records it as None.
                default:
                    return ResetVoiceRecorder(model, navigationMessage, Cmd.ofMsg<Model.Message>(Model.Message.NewSetVoiceMessageState(
                        AudioRecorder.State.NewError(AudioRecorder.Error.NewUnknown(new Exception("Stopping recording"))), false, navigationMessage)));
            }
        }

        /// <summary>
        /// Marks the voice recorder's last flag, resetRequested, as true and leaves everything else
        /// unchanged. It issues no commands and no navigation.
        /// </summary>
        internal static Tuple<ChatPageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage>
            ResetVoiceRecording(ChatPageModel model, Unit _arg1)
        {
            VoiceRecordingModel voice = model.voiceRecording;
            return new Tuple<ChatPageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage>(new ChatPageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, model.draftMessage, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info,
                model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, new VoiceRecordingModel(voice.textEditor,
                    voice.recorder,
                    voice.startButton,
                    voice.timeCounter,
                    voice.ringAnim,
                    voice.opusObserver,
                    voice.duration,
                    voice.recordingState,
                    voice.startButtonPressed,
                    voice.recorded,
                    voice.buttonHolder,
                    voice.timeCounterTimer,
                    voice.durationDisposableTimer,
                    true),
                    model.sendButtonEnabled), FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Leaves the model untouched. It schedules one asynchronous message built from the current
        /// model and asks navigation to close the stickers panel page.
        /// </summary>
        internal static Tuple<ChatPageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage>
            CloseStickersPanel(ChatPageModel model, Unit _arg1)
        {
            // Delay defers constructing the async workflow until the command runs.
            // ModelAsyncMessage therefore works with the model captured at this call.
            return new Tuple<ChatPageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage>(
                model,
                Cmd.ofAsyncMsg<Model.Message>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Model.Message>(new ModelAsyncMessage(model))),
                NavigationMessage.CloseStickersPanelPage);
        }
    }
}
