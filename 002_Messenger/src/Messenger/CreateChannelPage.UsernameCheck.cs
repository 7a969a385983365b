/*
 * Builds the username-availability check for the channel-creation page and the Xamarin.Forms
 * controls that page renders. UsernameCheckWorkflow delays a computation built from the page model
 * that yields a username string. BindComputationWorkflow then feeds that string to
 * UsernameCheckBinder to get a Message. UsernameCheckAsync binds a pending check request to
 * UsernameResultHandler, which turns the request result into a pair of an availability flag and
 * text for the user. The factory, updater and keyed no-op classes create controls, apply
 * view-element changes to them through ViewBuilders, and ignore keyed updates.
 * ChannelElementSequence holds the model and enumerator state of a lazily generated sequence of
 * view elements.
 */
namespace Messenger {
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Fabulous;
  using Fabulous.XamarinForms;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Core.CompilerServices;
  using MtProto.Api.Core;
  using global::Xamarin.Forms;

  public static partial class CreateChannelPage {
      /// <summary>
      /// Async step that runs `computation` and hands its string result to `binder`. Its own result
      /// is the Message produced by the async that the binder returns. AsyncPrimitives.Bind sends
      /// success, failure and cancellation of either stage through ctxt, so an exception in the
      /// username step never reaches the binder.
      /// </summary>
      [Serializable]
      internal sealed class BindComputationWorkflow : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<string> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpAsync<Message>> binder;
        [DebuggerNonUserCode]
        internal BindComputationWorkflow(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Message>> binder) {
          this.computation = computation;
          this.binder = binder;
        }
        /// <summary>
        /// Invoked by the async machinery with the continuation context once the enclosing async is
        /// started. Constructing this object runs nothing.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) {
          return AsyncPrimitives.Bind<Message, string>(ctxt, this.computation, this.binder);
        }
      }
      /// <summary>
      /// Closure over the page model. Invoking it with unit only builds the username-check
      /// workflow; nothing runs until the returned async is started.
      /// </summary>
      [Serializable]
      internal sealed class UsernameCheckWorkflow : FSharpFunc<Unit, FSharpAsync<Message>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Messenger.CreateChannelPage.Model model;
        [DebuggerNonUserCode]
        internal UsernameCheckWorkflow(Messenger.CreateChannelPage.Model model) {
          this.model = model;
        }
        /// <summary>
        /// Delay defers creating and running UsernameCheckStart's computation until the async
        /// starts. Each Invoke builds a fresh workflow over the same captured model, so a model
        /// changed later is not seen by an already built workflow.
        /// </summary>
        public override FSharpAsync<Message> Invoke(Unit unitVar) {
          FSharpAsync<string> usernameComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<string>(new UsernameCheckStart(this.model));
          FSharpFunc<string, FSharpAsync<Message>> binder = new UsernameCheckBinder();
          // The username computation must complete before the binder runs, because the binder
          // needs its string to produce the Message.
          return AsyncPrimitives.MakeAsync<Message>(new BindComputationWorkflow(usernameComputation, binder));
        }
      }
      /// <summary>
      /// Completes immediately with the prebuilt pair through OnSuccess. It never fails, because
      /// the error was already turned into a value by UsernameResultHandler.
      /// </summary>
      [Serializable]
      internal sealed class ErrorOutcome : FSharpFunc<AsyncActivation<Tuple<bool, string>>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<bool, string> value;
        [DebuggerNonUserCode]
        internal ErrorOutcome(Tuple<bool, string> value) {
          this.value = value;
        }
        public override AsyncReturn Invoke(AsyncActivation<Tuple<bool, string>> ctxt) {
          return ctxt.OnSuccess(this.value);
        }
      }
      /// <summary>
      /// Same body as ErrorOutcome. Only the branch that creates it differs: it carries the
      /// available result.
      /// </summary>
      [Serializable]
      internal sealed class AvailableOutcome : FSharpFunc<AsyncActivation<Tuple<bool, string>>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<bool, string> value;
        [DebuggerNonUserCode]
        internal AvailableOutcome(Tuple<bool, string> value) {
          this.value = value;
        }
        public override AsyncReturn Invoke(AsyncActivation<Tuple<bool, string>> ctxt) {
          return ctxt.OnSuccess(this.value);
        }
      }
      /// <summary>
      /// Same body again, used for the taken result. Keeping three types changes nothing
      /// observable, since each only returns its stored pair.
      /// </summary>
      [Serializable]
      internal sealed class TakenOutcome : FSharpFunc<AsyncActivation<Tuple<bool, string>>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<bool, string> value;
        [DebuggerNonUserCode]
        internal TakenOutcome(Tuple<bool, string> value) {
          this.value = value;
        }
        public override AsyncReturn Invoke(AsyncActivation<Tuple<bool, string>> ctxt) {
          return ctxt.OnSuccess(this.value);
        }
      }
      /// <summary>
      /// Turns the server reply into (isAvailable, text). A request error and a taken username both
      /// yield false, so callers must use the text to tell them apart.
      /// </summary>
      [Serializable]
      internal sealed class UsernameResultHandler : FSharpFunc<FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>, FSharpAsync<Tuple<bool, string>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string username;
        [DebuggerNonUserCode]
        internal UsernameResultHandler(string username) {
          this.username = username;
        }
        /// <summary>
        /// Runs once per request result. Every path returns an async that completes at once, with
        /// no further awaiting.
        /// </summary>
        public override FSharpAsync<Tuple<bool, string>> Invoke(FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError> checkResult) {
          MtProto.Client.Client.RequestError error;
          string text;
          Tuple<bool, string> outcome;
          // Tag 1 is the Error case of FSharpResult (Ok is 0).
          if (checkResult.Tag == 1) {
            error = checkResult.ErrorValue;
            // The error value is formatted with %A, F#'s structural printer, and logged under the
            // page's Tag at Error level. Logging happens when the handler runs, before the
            // returned async is started.
            Log.kprintf<FSharpFunc<MtProto.Client.Client.RequestError, Unit>>(CreateChannelPage.Tag, new PrintfFormat<FSharpFunc<MtProto.Client.Client.RequestError, Unit>, Unit, string, Unit, MtProto.Client.Client.RequestError>("username can't checked\r\nErrorMessage:%A"), Log.LogType.Error).Invoke(error);
            // The user sees only the generic localized error text; the request details go to the
            // log alone.
            text = global::Localization.Resources.CreateChannelPage_Error;
            outcome = new Tuple<bool, string>(false, text);
            return AsyncPrimitives.MakeAsync<Tuple<bool, string>>(new ErrorOutcome(outcome));
          }
          MtProto.Api.Scheme.Common.Bool result = checkResult.ResultValue;
          // Bool.toBoolean converts the API's boolean; true is treated as available. For username
          // "news", the format placeholders in CreateChannelPage_IsAvailable are filled with
          // "news", and the result is (true, that text).
          if (MtProto.Api.Scheme.Common.Bool.toBoolean(result)) {
            text = string.Format(global::Localization.Resources.CreateChannelPage_IsAvailable, this.username);
            outcome = new Tuple<bool, string>(true, text);
            return AsyncPrimitives.MakeAsync<Tuple<bool, string>>(new AvailableOutcome(outcome));
          }
          // A false reply gives (false, AlreadyTaken text). The username is not inserted into this
          // message.
          text = global::Localization.Resources.CreateChannelPage_AlreadyTaken;
          outcome = new Tuple<bool, string>(false, text);
          return AsyncPrimitives.MakeAsync<Tuple<bool, string>>(new TakenOutcome(outcome));
        }
      }
      /// <summary>
      /// Binds the check request to its result handler. The request runs only when the enclosing
      /// async is started, and it runs again each time that async is started.
      /// </summary>
      [Serializable]
      internal sealed class BindUsernameCheck : FSharpFunc<AsyncActivation<Tuple<bool, string>>, AsyncReturn> {
        /// <summary>
        /// The request async stored here is reused on every invoke rather than rebuilt.
        /// </summary>
        public FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>> CheckRequest;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>, FSharpAsync<Tuple<bool, string>>> binder;
        [DebuggerNonUserCode]
        internal BindUsernameCheck(FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>> checkRequest, FSharpFunc<FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>, FSharpAsync<Tuple<bool, string>>> binder) {
          this.CheckRequest = checkRequest;
          this.binder = binder;
        }
        public override AsyncReturn Invoke(AsyncActivation<Tuple<bool, string>> ctxt) {
          return AsyncPrimitives.Bind<Tuple<bool, string>, FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>>(ctxt, this.CheckRequest, this.binder);
        }
      }
      /// <summary>
      /// Captures the username and its check request so that the text built by
      /// UsernameResultHandler names the same username that was sent.
      /// </summary>
      [Serializable]
      internal sealed class UsernameCheckAsync : FSharpFunc<Unit, FSharpAsync<Tuple<bool, string>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string username;
        public FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>> CheckRequest;
        [DebuggerNonUserCode]
        internal UsernameCheckAsync(string username, FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>> checkRequest) {
          this.username = username;
          this.CheckRequest = checkRequest;
        }
        /// <summary>
        /// Creates a new handler each time but reuses the same request async. Building this result
        /// performs no network call.
        /// </summary>
        public override FSharpAsync<Tuple<bool, string>> Invoke(Unit unitVar) {
          FSharpFunc<FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>, FSharpAsync<Tuple<bool, string>>> binder = new UsernameResultHandler(this.username);
          return AsyncPrimitives.MakeAsync<Tuple<bool, string>>(new BindUsernameCheck(this.CheckRequest, binder));
        }
      }
      /// <summary>
      /// Sends ChangeStep(ChangeChannelType) through dispatch every time it is invoked; the unit
      /// argument is ignored.
      /// </summary>
      [Serializable]
      internal sealed class ChangeStepAction : FSharpFunc<Unit, Unit> {
        public FSharpFunc<Message, Unit> dispatch;
        [DebuggerNonUserCode]
        internal ChangeStepAction(FSharpFunc<Message, Unit> dispatch) {
          this.dispatch = dispatch;
        }
        public override Unit Invoke(Unit unitVar) {
          // The dispatch result is returned as Unit, so any side effect of the update loop happens
          // during this call.
          return this.dispatch.Invoke(Message.NewChangeStep(Steps.ChangeChannelType));
        }
      }
      /// <summary>
      /// Creates a new tap recognizer on each call, so recognizers are never shared between
      /// elements.
      /// </summary>
      [Serializable]
      internal sealed class TapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> {
        [DebuggerNonUserCode]
        internal TapRecognizerFactory() {
        }
        public override TapGestureRecognizer Invoke(Unit unitVar) {
          return new TapGestureRecognizer();
        }
      }
      [Serializable]
      internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
        [DebuggerNonUserCode]
        internal TapRecognizerUpdater() {
        }
        /// <summary>
        /// prev is ValueNone on the first render, so the updater applies every attribute of curr;
        /// later it applies only what changed. Returning null stands for Unit.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) {
          ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// Keyed update that ignores its key, elements and target, so keyed changes have no effect on
      /// tap recognizers.
      /// </summary>
      [Serializable]
      internal sealed class TapKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal TapKeyedNoOp() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      /// <summary>
      /// Creates a new Label per call; attributes are applied afterwards by LabelUpdater.
      /// </summary>
      [Serializable]
      internal sealed class LabelFactory : FSharpFunc<Unit, Label> {
        [DebuggerNonUserCode]
        internal LabelFactory() {
        }
        public override Label Invoke(Unit unitVar) {
          return new Label();
        }
      }
      /// <summary>
      /// Brings the Label in line with curr, using prev, when present, to skip unchanged
      /// attributes.
      /// </summary>
      [Serializable]
      internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
        [DebuggerNonUserCode]
        internal LabelUpdater() {
        }
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
          ViewBuilders.UpdateLabel(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// Ignores all arguments; keyed updates leave the label untouched.
      /// </summary>
      [Serializable]
      internal sealed class LabelKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal LabelKeyedNoOp() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      /// <summary>
      /// Behaves like LabelFactory, creating a plain Label, but is a separate instance used by
      /// another element.
      /// </summary>
      [Serializable]
      internal sealed class SubtitleLabelFactory : FSharpFunc<Unit, Label> {
        [DebuggerNonUserCode]
        internal SubtitleLabelFactory() {
        }
        public override Label Invoke(Unit unitVar) {
          return new Label();
        }
      }
      /// <summary>
      /// Same update as LabelUpdater, delegating to ViewBuilders.UpdateLabel.
      /// </summary>
      [Serializable]
      internal sealed class TitleLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
        [DebuggerNonUserCode]
        internal TitleLabelUpdater() {
        }
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
          ViewBuilders.UpdateLabel(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// No-op for keyed updates of this label.
      /// </summary>
      [Serializable]
      internal sealed class TitleLabelKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal TitleLabelKeyedNoOp() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      /// <summary>
      /// Behaves exactly like ChangeStepAction, dispatching ChangeStep(ChangeChannelType), but is
      /// wired to another element.
      /// </summary>
      [Serializable]
      internal sealed class ChangeStepCommand : FSharpFunc<Unit, Unit> {
        public FSharpFunc<Message, Unit> dispatch;
        [DebuggerNonUserCode]
        internal ChangeStepCommand(FSharpFunc<Message, Unit> dispatch) {
          this.dispatch = dispatch;
        }
        public override Unit Invoke(Unit unitVar) {
          return this.dispatch.Invoke(Message.NewChangeStep(Steps.ChangeChannelType));
        }
      }
      /// <summary>
      /// Tap recognizer factory for the second step-change element; each call returns a new
      /// recognizer.
      /// </summary>
      [Serializable]
      internal sealed class StepTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> {
        [DebuggerNonUserCode]
        internal StepTapRecognizerFactory() {
        }
        public override TapGestureRecognizer Invoke(Unit unitVar) {
          return new TapGestureRecognizer();
        }
      }
      /// <summary>
      /// Applies tap recognizer attributes from curr, using prev to limit the work.
      /// </summary>
      [Serializable]
      internal sealed class StepTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
        [DebuggerNonUserCode]
        internal StepTapRecognizerUpdater() {
        }
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) {
          ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// Keyed updates of this recognizer do nothing.
      /// </summary>
      [Serializable]
      internal sealed class StepTapKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal StepTapKeyedNoOp() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      /// <summary>
      /// Creates an empty StackLayout; children and layout attributes are applied by
      /// StackLayoutUpdater.
      /// </summary>
      [Serializable]
      internal sealed class StackLayoutFactory : FSharpFunc<Unit, StackLayout> {
        [DebuggerNonUserCode]
        internal StackLayoutFactory() {
        }
        public override StackLayout Invoke(Unit unitVar) {
          return new StackLayout();
        }
      }
      [Serializable]
      internal sealed class StackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit> {
        [DebuggerNonUserCode]
        internal StackLayoutUpdater() {
        }
        /// <summary>
        /// UpdateStackLayout reconciles the layout's attributes and children between prev and curr.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target) {
          ViewBuilders.UpdateStackLayout(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// Keyed updates of the stack layout are ignored.
      /// </summary>
      [Serializable]
      internal sealed class StackKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal StackKeyedNoOp() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      /// <summary>
      /// Creates a new Label for hint text.
      /// </summary>
      [Serializable]
      internal sealed class HintLabelFactory : FSharpFunc<Unit, Label> {
        [DebuggerNonUserCode]
        internal HintLabelFactory() {
        }
        public override Label Invoke(Unit unitVar) {
          return new Label();
        }
      }
      [Serializable]
      internal sealed class HintLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
        [DebuggerNonUserCode]
        internal HintLabelUpdater() {
        }
        /// <summary>
        /// Applies the hint label's attributes through the same ViewBuilders.UpdateLabel as the
        /// other labels.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
          ViewBuilders.UpdateLabel(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// No-op for keyed updates of the hint label.
      /// </summary>
      [Serializable]
      internal sealed class HintLabelKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal HintLabelKeyedNoOp() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
      internal sealed partial class ChannelElementSequence : GeneratedSequenceBase<ViewElement> {
        /// <summary>
        /// Model the generated elements are read from. It is captured once, so the sequence
        /// reflects the model as it was when the sequence was built.
        /// </summary>
        public Messenger.CreateChannelPage.Model model;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ViewElement> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ViewElement> enum0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ViewElement> enum1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ViewElement> enum2;
        /// <summary>
        /// Resume point of the sequence state machine, which selects where the next call continues.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int ProgramCounter;
        /// <summary>
        /// Element most recently produced, which is what the enumerator reports as current.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewElement current;
        /// <summary>
        /// Takes every piece of state explicitly, so a copy can be created at any resume point with
        /// its own enumerators and counter.
        /// </summary>
        public ChannelElementSequence(Messenger.CreateChannelPage.Model model, IEnumerator<ViewElement> @enum, IEnumerator<ViewElement> enum0, IEnumerator<ViewElement> enum1, IEnumerator<ViewElement> enum2, int programCounter, ViewElement current) {
          this.model = model;
          this.@enum = @enum;
          this.enum0 = enum0;
          this.enum1 = enum1;
          this.enum2 = enum2;
          this.ProgramCounter = programCounter;
          this.current = current;
        }
      }
  }
}
