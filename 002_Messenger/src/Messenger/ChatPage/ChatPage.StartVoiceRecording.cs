/*
 * Builds the asynchronous workflow that starts a voice recording on the chat page and turns the
 * outcome into one SetVoiceMessageState message. ModelAsyncMessage is the entry point. It awaits
 * CallManager.CallSession.hasActiveCall, and StartVoiceRecording then either shows an in-call
 * alert and yields an Unknown error state, or records the user action, picks a fresh file path and
 * awaits AudioRecorder.startRecording. HandleRecordingResult maps that Result to an Error, None or
 * Recording state, using the model captured when the workflow was built. The Bind classes chain an
 * async into its continuation, the Return classes complete with a prebuilt message, and the
 * remaining helpers check microphone permission and adapt state and timer callbacks.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Essentials;

namespace Messenger.ChatPage {
public static partial class ChatPage {

    internal sealed partial class PermissionStatusBind : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, Microsoft.FSharp.Control.AsyncReturn> {
        /// <summary>
        /// Runs computation and passes the PermissionStatus it yields to StatusHandler, whose
        /// Option of Message result completes ctxt; a fault in computation goes to ctxt's error
        /// path instead.
        /// </summary>
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> ctxt) {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>, global::Xamarin.Essentials.PermissionStatus>(ctxt, computation, StatusHandler);
        }

    }


    /// <summary>
    /// Produces an async that queries the microphone permission and hands the status to
    /// RecordPermissionStatusHandler; its result is an Option of Message, so unlike the recording
    /// flow it can end with no message.
    /// </summary>
    [Serializable]
    internal sealed class CheckMicrophonePermissionAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> {

        /// <summary>
        /// Model snapshot passed on to RecordPermissionStatusHandler; this closure never reads it
        /// again.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.Models.ChatPage.Model model;
        [System.Diagnostics.DebuggerNonUserCode]
        internal CheckMicrophonePermissionAsync(Messenger.Models.ChatPage.Model model) {
            this.model = model;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
            
            // CheckStatusAsync only queries the status and does not prompt the user; because it
            // returns a running Task, the query starts when Invoke is called, not when the
            // returned async is later started.
            global::System.Threading.Tasks.Task<global::Xamarin.Essentials.PermissionStatus> a = global::Xamarin.Essentials.Permissions.CheckStatusAsync<global::Xamarin.Essentials.Permissions.Microphone>();
            Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Essentials.PermissionStatus, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> b = new Messenger.ChatPage.ChatPage.RecordPermissionStatusHandler(model);
            // AwaitTask adapts the Task so it can be bound; a faulted task surfaces as an async
            // exception.
            Microsoft.FSharp.Control.FSharpAsync<global::Xamarin.Essentials.PermissionStatus> c = Microsoft.FSharp.Control.FSharpAsync.AwaitTask<global::Xamarin.Essentials.PermissionStatus>(a);
            
            // The status reaches b only after c completes, and the resulting Option of Message
            // reaches the caller only through the returned async.
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>(new Messenger.ChatPage.ChatPage.PermissionStatusBind(b, c));
        }

    }


    /// <summary>
    /// Completes an async with a message fixed at construction; VoiceRecordingErrorState uses it to
    /// deliver the recorder's error state.
    /// </summary>
    [Serializable]
    internal sealed class ReturnErrorVoiceMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn> {

        /// <summary>
        /// Prebuilt Error-state message returned unchanged by every Invoke.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.ChatPage.Model.Message value;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ReturnErrorVoiceMessage(Messenger.ChatPage.Model.Message value) {
            this.value = value;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
            return ctxt.OnSuccess(value);
        }

    }


    /// <summary>
    /// Continuation that runs after the permissions alert completes, turning the recorder error
    /// into the page's message.
    /// </summary>
    [Serializable]
    internal sealed class VoiceRecordingErrorState : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> {
        /// <summary>
        /// Recorder error from the failed start, carried unchanged into the Error state.
        /// </summary>
        public Messenger.Platform.AudioRecorder.Error voiceError;
        [System.Diagnostics.DebuggerNonUserCode]
        internal VoiceRecordingErrorState(Messenger.Platform.AudioRecorder.Error voiceError) {
            this.voiceError = voiceError;
        }
        /// <summary>
        /// The unit argument is the alert's result and is ignored.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(Microsoft.FSharp.Core.Unit _arg105) {
            // Puts the recorder in Error with the original error, so the page can inspect why
            // startRecording failed.
            Messenger.ChatPage.Model.Message a = Messenger.ChatPage.Model.Message.NewSetVoiceMessageState(Messenger.Platform.AudioRecorder.State.NewError(voiceError), false, null);
            
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.ReturnErrorVoiceMessage(a));
        }

    }


    /// <summary>
    /// Sequences the permissions alert before VoiceRecordingErrorState, so the error message is
    /// built only after the alert async completes; if the alert faults, Bind passes the exception
    /// to ctxt and no message is produced.
    /// </summary>
    [Serializable]
    internal sealed class BindAlertThenErrorMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn> {

        /// <summary>
        /// Alert async that must finish first.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;

        /// <summary>
        /// Receives the alert's unit and returns the async that yields the error message.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder;
        [System.Diagnostics.DebuggerNonUserCode]
        internal BindAlertThenErrorMessage(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder) {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }

    }


    /// <summary>
    /// Completes with the None state on the branch where the freshly recorded file is discarded.
    /// </summary>
    [Serializable]
    internal sealed class ReturnClearedVoiceMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn> {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.ChatPage.Model.Message value;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ReturnClearedVoiceMessage(Messenger.ChatPage.Model.Message value) {
            this.value = value;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
            return ctxt.OnSuccess(value);
        }

    }


    /// <summary>
    /// Completes with the Recording state that carries the started recording.
    /// </summary>
    [Serializable]
    internal sealed class ReturnRecordingVoiceMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn> {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.ChatPage.Model.Message value;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ReturnRecordingVoiceMessage(Messenger.ChatPage.Model.Message value) {
            this.value = value;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
            return ctxt.OnSuccess(value);
        }

    }


    /// <summary>
    /// Continuation for startRecording: receives Ok with the recording or Error with the failure
    /// and chooses one of three messages.
    /// </summary>
    [Serializable]
    internal sealed class HandleRecordingResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> {

        /// <summary>
        /// Model captured when the flow was built; only its voiceRecording.recordingState tag is
        /// consulted here.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.Models.ChatPage.Model model;
        [System.Diagnostics.DebuggerNonUserCode]
        internal HandleRecordingResult(Messenger.Models.ChatPage.Model model) {
            this.model = model;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error> _arg104) {
            
            // The audio manager is set active before the result is inspected, so this happens on
            // both success and failure.
            Messenger.Platform.AudioManager.impl.Value.setActive.Invoke(true);
            // Tag 1 is the Error case of the F# Result type; Ok is tag 0 and falls through to the
            // success handling below.
            if (_arg104.Tag == 1) {
                Messenger.Platform.AudioRecorder.Error a = _arg104.ErrorValue;
                
                // The alert async is bound ahead of the error state, so the Error message arrives
                // only after the alert completes.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> b = global::UI.Alert.show("", "Couldn't start voice recording. Please check the permissions!", "Ok");
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> c = new Messenger.ChatPage.ChatPage.VoiceRecordingErrorState(a);
                
                // b runs first and its unit is fed to c.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.BindAlertThenErrorMessage(b, c));
            }
            
            // Ok case: d is the started recording, including the path the file is written to.
            Messenger.Platform.AudioRecorder.Recording d = _arg104.ResultValue;
            // The model was captured when the flow began, so this tag is read from that snapshot
            // and not from any model state that arrives while recording starts. When recordingState has tag
            // 2, the new file is deleted at once and the state goes back to None rather than to
            // Recording.
            if (model.voiceRecording.recordingState.Tag == 2) {
                // Traces the path before deleting it, so a discarded recording can still be
                // followed in the logs.
                Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>(Messenger.ChatPage.ChatPage.Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, string>("Deleting voice at path %s"), Log.LogType.Trace).Invoke(d.path);
                // Deletes by the same path StartVoiceRecording built from the Guid, removing the
                // file that was just started.
                Messenger.Shared.Storage.Storage.Voices.DeleteByPath(d.path);
                // None tells the page that no recording is in progress after the discard.
                Messenger.ChatPage.Model.Message e = Messenger.ChatPage.Model.Message.NewSetVoiceMessageState(Messenger.Platform.AudioRecorder.State.None, false, null);
                
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.ReturnClearedVoiceMessage(e));
            }
            
            // Normal success: the page moves to Recording with d, which keeps d.path available to
            // later steps.
            Messenger.ChatPage.Model.Message f = Messenger.ChatPage.Model.Message.NewSetVoiceMessageState(Messenger.Platform.AudioRecorder.State.NewRecording(d), false, null);
            
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.ReturnRecordingVoiceMessage(f));
        }

    }


    /// <summary>
    /// Runs startRecording and feeds its Result to HandleRecordingResult; an exception raised by
    /// the recording async skips the handler and goes to ctxt's error path.
    /// </summary>
    [Serializable]
    internal sealed class BindRecordingResultMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn> {

        /// <summary>
        /// Recording start async, run first.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>> computation;

        /// <summary>
        /// HandleRecordingResult, which maps the Result to a message.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder;
        [System.Diagnostics.DebuggerNonUserCode]
        internal BindRecordingResultMessage(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder) {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>>(ctxt, computation, binder);
        }

    }


    /// <summary>
    /// Completes with the in-call error message built by CallErrorVoiceState.
    /// </summary>
    [Serializable]
    internal sealed class ReturnCallErrorVoiceMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn> {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.ChatPage.Model.Message value;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ReturnCallErrorVoiceMessage(Messenger.ChatPage.Model.Message value) {
            this.value = value;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
            return ctxt.OnSuccess(value);
        }

    }


    /// <summary>
    /// Continuation after the in-call alert; it holds no fields because its message depends on
    /// nothing captured.
    /// </summary>
    [Serializable]
    internal sealed class CallErrorVoiceState : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> {
        [System.Diagnostics.DebuggerNonUserCode]
        internal CallErrorVoiceState() {
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(Microsoft.FSharp.Core.Unit _arg106) {
            // Wraps the localized in-call text in a new Exception inside Error.Unknown, so the
            // page's Error state carries the same text the alert showed.
            Messenger.ChatPage.Model.Message a = Messenger.ChatPage.Model.Message.NewSetVoiceMessageState(Messenger.Platform.AudioRecorder.State.NewError(Messenger.Platform.AudioRecorder.Error.NewUnknown(new global::System.Exception(global::Localization.Resources.ChatPage_RecordVoiceInCallError))), false, null);
            
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.ReturnCallErrorVoiceMessage(a));
        }

    }


    /// <summary>
    /// Same sequencing as BindAlertThenErrorMessage, used on the active-call path: the alert runs
    /// first, then CallErrorVoiceState.
    /// </summary>
    [Serializable]
    internal sealed class BindAlertThenCallErrorMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn> {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder;
        [System.Diagnostics.DebuggerNonUserCode]
        internal BindAlertThenCallErrorMessage(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder) {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }

    }


    /// <summary>
    /// Continuation over the hasActiveCall result: false starts a recording, true refuses with an
    /// alert and an error state.
    /// </summary>
    [Serializable]
    internal sealed class StartVoiceRecording : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> {

        /// <summary>
        /// Model snapshot forwarded to HandleRecordingResult and used here for chatId.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.Models.ChatPage.Model model;
        [System.Diagnostics.DebuggerNonUserCode]
        internal StartVoiceRecording(Messenger.Models.ChatPage.Model model) {
            this.model = model;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(bool _arg103) {
            if (!_arg103) {
                // Reports a record-audio user action for model.chatId before recording starts; the
                // report is not undone if startRecording later fails.
                UserActionStatusManager.processUserAction(global::MtProto.Api.Scheme.Common.SendMessageAction.SendMessageRecordAudioAction, model.chatId);
                
                global::System.Guid b = global::System.Guid.NewGuid();
                // Format "N" gives 32 hexadecimal digits with no hyphens, so each attempt gets a
                // new file name without separators.
                string a = b.ToString("N");
                
                // Storage maps the name to a full path; HandleRecordingResult deletes by this same
                // path when it discards the recording.
                string c = Messenger.Shared.Storage.Storage.Voices.GetPath(a);
                
                // Applies the curried startRecording to the path and true in one call; this only
                // builds the async, and recording begins when it is bound and run.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>> d = Microsoft.FSharp.Core.FSharpFunc<string, bool>.InvokeFast<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>>>(Messenger.Platform.AudioRecorder.startRecording, c, true);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.AudioRecorder.Recording, Messenger.Platform.AudioRecorder.Error>, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> e = new Messenger.ChatPage.ChatPage.HandleRecordingResult(model);
                
                // d runs first and its Result is passed to e.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.BindRecordingResultMessage(d, e));
            } else {
                // With a call active no recording is attempted; the alert uses localized text for
                // both message and button.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> f = global::UI.Alert.show("", global::Localization.Resources.ChatPage_RecordVoiceInCallError, global::Localization.Resources.ChatPage_ReportOk);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> g = new Messenger.ChatPage.ChatPage.CallErrorVoiceState();
                // f runs first and its unit is passed to g.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.BindAlertThenCallErrorMessage(f, g));
            }
        }

    }


    /// <summary>
    /// Starting this async runs hasActiveCall and passes its bool to the binder.
    /// </summary>
    [Serializable]
    internal sealed class BindCallActiveCheck : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn> {

        /// <summary>
        /// StartVoiceRecording, which decides between recording and the in-call refusal.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder;
        [System.Diagnostics.DebuggerNonUserCode]
        internal BindCallActiveCheck(Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder) {
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.ChatPage.Model.Message, bool>(ctxt, CallManager.CallSession.hasActiveCall, binder);
        }

    }


    /// <summary>
    /// Entry point of the recording flow: wraps the chain of call check, start and result handling
    /// around one model snapshot.
    /// </summary>
    [Serializable]
    internal sealed class ModelAsyncMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.Models.ChatPage.Model model;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ModelAsyncMessage(Messenger.Models.ChatPage.Model model) {
            this.model = model;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
            // The model passes down to HandleRecordingResult, so its recordingState check sees the
            // model as it was when this closure was made.
            Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> a = new Messenger.ChatPage.ChatPage.StartVoiceRecording(model);
            
            // The returned async does nothing until started; each start runs the call check again.
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.BindCallActiveCheck(a));
        }

    }


    /// <summary>
    /// Forwards a bool to boolAction and returns its unit, so StateLogger gets a separate function
    /// object for each state.
    /// </summary>
    [Serializable]
    internal sealed class BoolToUnitAdapter : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> {

        /// <summary>
        /// Bool handler obtained from stateAction for one specific state.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> boolAction;
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoolToUnitAdapter(Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> boolAction) {
            this.boolAction = boolAction;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(bool arg30) {
            return boolAction.Invoke(arg30);
        }

    }


    /// <summary>
    /// Curried over state and then bool: applying a state calls stateAction once and returns an
    /// adapter that forwards each later bool.
    /// </summary>
    [Serializable]
    internal sealed class StateLogger : Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.AudioRecorder.State, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit>> {

        /// <summary>
        /// Two-step function from recorder state to a bool handler.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.AudioRecorder.State, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit>> stateAction;
        [System.Diagnostics.DebuggerNonUserCode]
        internal StateLogger(Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.AudioRecorder.State, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit>> stateAction) {
            this.stateAction = stateAction;
        }
        public override Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> Invoke(Messenger.Platform.AudioRecorder.State arg20) {
            // stateAction runs when the state is applied, not when the bool arrives.
            Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> a = stateAction.Invoke(arg20);
            return new Messenger.ChatPage.ChatPage.BoolToUnitAdapter(a);
        }

    }


    /// <summary>
    /// Adds the given handler to the timer's Elapsed event; ElapsedHandlerUnsubscriber must receive
    /// the same or an equal delegate for the removal to take effect.
    /// </summary>
    [Serializable]
    internal sealed class ElapsedHandlerSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Timers.ElapsedEventHandler, Microsoft.FSharp.Core.Unit> {

        /// <summary>
        /// Timer whose Elapsed event is subscribed to.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Timers.Timer eventTarget;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ElapsedHandlerSubscriber(global::System.Timers.Timer eventTarget) {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Timers.ElapsedEventHandler eventDelegate) {
            eventTarget.Elapsed += eventDelegate;
            
            // null is the runtime representation of F# unit, so this returns no value.
            return null;
        }

    }


    [Serializable]
    internal sealed class ElapsedHandlerUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Timers.ElapsedEventHandler, Microsoft.FSharp.Core.Unit> {

        /// <summary>
        /// Timer whose Elapsed event is unsubscribed from.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Timers.Timer eventTarget;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ElapsedHandlerUnsubscriber(global::System.Timers.Timer eventTarget) {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Timers.ElapsedEventHandler eventDelegate) {
            // Removing a delegate that was never added leaves the event unchanged and raises no
            // error.
            eventTarget.Elapsed -= eventDelegate;
            
            return null;
        }

    }


    [Serializable][global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)][global::System.Runtime.CompilerServices.SpecialName][Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class ElapsedCallbackAdapter {

        /// <summary>
        /// Curried callback that takes the sender object and then the ElapsedEventArgs.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)
        ]
        public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<global::System.Timers.ElapsedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public ElapsedCallbackAdapter(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<global::System.Timers.ElapsedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            this.callback = callback;
        }

    }

}
}
