/*
 * Builds the asynchronous report and delete steps for the chat page, along with small handlers
 * that clear the text editor, turn off message selection, and wrap selected messages into forward
 * or share messages. Each class is a function object deriving FSharpFunc, so the steps chain as F#
 * async computations. ReportMessageAsync resolves the chat's peer, and BindInputPeer hands it to
 * ReportPeerAsync, which sends a report through the current client; BindReportResult then passes
 * the outcome to ReportResultHandler, which shows an alert. A request yielding AffectedMessages is
 * bound to AffectedMessagesHandler, which stops the audio player on success. Separate pieces turn
 * a unit computation into a message that disables selection, and each Bind runs only once its
 * wrapping async is started.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using System.Diagnostics;
using static MtProto.Client.Client;
using MtProto.Client;
using MtProto.Api.Scheme.Auth;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Upload;
using Messenger.Shared.Storage;
using MtProto.Api.Scheme.Messages;
using static Messenger.Shared.SystemTypes;
using MemoryStream = System.IO.MemoryStream;
using static MtProto.Client.Client.Request;
using MtProto.Api.Scheme.Updates;
using Microsoft.FSharp.Control;
using Messenger.Models.ChatPage;
using Localization;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        /// <summary>
        /// Function from a text editor view to unit that empties the editor; it keeps no state, so
        /// one instance can be reused for any number of views.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ClearTextInputHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.TextEditor.TextEditorView, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ClearTextInputHandler()
            {
            }

            /// <summary>
            /// Writes Text through the Xamarin.Forms InputView base, so the view's ordinary text
            /// binding and change events see the cleared value as an empty string rather than null.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.Xamarin.TextEditor.TextEditorView input)
            {
                ((global::Xamarin.Forms.InputView)input).Text = string.Empty;
                // The default of Unit is the only value a unit-returning F# function can produce,
                // so the caller gets nothing beyond the side effect.
                return default(global::Microsoft.FSharp.Core.Unit);
            }
        }
        /// <summary>
        /// Stateless function that turns a list of dialog messages into the Forward case of the
        /// chat page Message union, so it can be passed wherever a list-to-Message mapper is
        /// expected.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ForwardMessageFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Messenger.ChatPage.Model.Message>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ForwardMessageFactory()
            {
            }

            /// <summary>
            /// The list is handed over as is: an empty list yields a Forward message with no
            /// entries, and no filtering or copying happens here.
            /// </summary>
            public override global::Messenger.ChatPage.Model.Message Invoke(global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage> arg0)
            {
                // Builds the union case directly; whatever consumes Message decides what
                // forwarding does with the list.
                return global::Messenger.ChatPage.Model.Message.NewForward(arg0);
            }
        }
        /// <summary>
        /// Unit-to-unit callback that turns off message selection by publishing a command instead
        /// of changing the model directly.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DisableSelectionHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DisableSelectionHandler()
            {
            }

            /// <summary>
            /// Publishing through the shared static commandStream sends the
            /// SetSelectionEnabled(false, null) message to whatever subscribes to that stream, so
            /// the model update happens there, not inside this call.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                // Both arguments are fixed: false disables selection and null fills the second
                // field, the same pair that SelectionDisabledMessageAsync produces further down.
                global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewSetSelectionEnabled(false, null));
                // Unit is represented by null in F#, so returning null here is the ordinary unit
                // result.
                return null;
            }
        }
        /// <summary>
        /// Stateless counterpart of ForwardMessageFactory that wraps the list in the Share case of
        /// Message instead.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ShareMessageFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Messenger.ChatPage.Model.Message>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ShareMessageFactory()
            {
            }

            /// <summary>
            /// As with forwarding, the list passes through unchanged, including when it is empty.
            /// </summary>
            public override global::Messenger.ChatPage.Model.Message Invoke(global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage> arg0)
            {
                return global::Messenger.ChatPage.Model.Message.NewShare(arg0);
            }
        }
        /// <summary>
        /// Wraps a ReportReason-to-unit function and forwards every call to it unchanged, giving
        /// ReportClosureFactory a concrete closure type to return.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReportReasonClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.ReportReason, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// The wrapped handler; it is set once in the constructor and read on every Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.ReportReason, global::Microsoft.FSharp.Core.Unit> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportReasonClosure(global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.ReportReason, global::Microsoft.FSharp.Core.Unit> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Invoke(r) returns exactly Inner.Invoke(r), so any exception or side effect of the
            /// inner handler surfaces here as is.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::MtProto.Api.Scheme.Common.ReportReason arg30)
            {
                return Inner.Invoke(arg30);
            }
        }
        /// <summary>
        /// Curried two-step handler: given a long it returns a function awaiting a ReportReason, so
        /// calling it with 42 and then a reason ends up running Inner(42)(reason).
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReportClosureFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int64, global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.ReportReason, global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// The underlying curried function; it is applied to the long first, and the result is
            /// kept for the second step.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int64, global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.ReportReason, global::Microsoft.FSharp.Core.Unit>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportClosureFactory(global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int64, global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.ReportReason, global::Microsoft.FSharp.Core.Unit>> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Applies Inner to the long right away, then wraps the returned reason handler; Inner
            /// is therefore called once for each long supplied, not once for each reason.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.ReportReason, global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Int64 arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.ReportReason, global::Microsoft.FSharp.Core.Unit> reasonHandler;
                reasonHandler = this.Inner.Invoke(arg20);
                return new global::Messenger.ChatPage.ChatPage.ReportReasonClosure(reasonHandler);
            }
        }
        /// <summary>
        /// Async body that completes immediately with unit by calling the activation's success
        /// continuation; UnitAsyncFactory2 wraps it as the tail of the success branch in
        /// ReportResultHandler.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnUnitAsync2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnUnitAsync2()
            {
            }

            /// <summary>
            /// OnSuccess hands control to whatever follows in the chain, so without this call the
            /// surrounding async would never complete.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return ctxt.OnSuccess(default(global::Microsoft.FSharp.Core.Unit));
            }
        }
        /// <summary>
        /// Continuation run after the success alert; it ignores its unit input and returns a fresh
        /// async that just succeeds with unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitAsyncFactory2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnitAsyncFactory2()
            {
            }

            /// <summary>
            /// A new ReturnUnitAsync2 is created on each call, though it holds no state.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg52)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::Messenger.ChatPage.ChatPage.ReturnUnitAsync2());
            }
        }
        /// <summary>
        /// Async body that runs one unit computation and then feeds its unit result to a binder
        /// returning the next unit async; used for the success alert in ReportResultHandler.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindUnitAsync4 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The computation that runs first; here it is the alert async.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            /// <summary>
            /// Receives the unit result of computation and supplies the async that continues the
            /// chain.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindUnitAsync4(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// AsyncPrimitives.Bind starts computation, passes its result to binder, then runs the
            /// async the binder returned under the same activation, so success, error and
            /// cancellation move along the chain.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Same shape as ReturnUnitAsync2, but this one ends the error branch of
        /// ReportResultHandler.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnUnitContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnUnitContinuation()
            {
            }

            /// <summary>
            /// Completes the chain with unit once the error alert has finished.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return ctxt.OnSuccess(default(global::Microsoft.FSharp.Core.Unit));
            }
        }
        /// <summary>
        /// Continuation for the error alert; it ignores its input and returns an async that
        /// immediately succeeds with unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitContinuationFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnitContinuationFactory()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg53)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::Messenger.ChatPage.ChatPage.ReturnUnitContinuation());
            }
        }
        /// <summary>
        /// Bind body that pairs the error alert with UnitContinuationFactory, mirroring
        /// BindUnitAsync4 on the success side.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindUnitContinuation2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The computation that runs first, here the error alert.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            /// <summary>
            /// Continuation applied to the alert's unit result.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindUnitContinuation2(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs computation, then the async built by binder, reporting the final unit to ctxt.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Receives the outcome of the report request and turns it into an alert async; either way
        /// the chain ends with unit, so callers never see the error as an exception.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReportResultHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportResultHandler()
            {
            }

            /// <summary>
            /// Tag 0 is the Ok case of FSharpResult and any other tag is Error, so only the first
            /// branch reads the success value, which it ignores.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError> _arg51)
            {
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> alert;
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> continuation;
                // The returned Bool is not inspected; any Ok reply, true or false, counts as
                // success and shows the localized success text.
                if (_arg51.Tag == 0)
                {
                    // Both branches use the same localized button resource, and only the message
                    // text differs.
                    alert = global::UI.Alert.show("", global::Localization.Resources.ChatPage_ReportSuccessMessage, global::Localization.Resources.ChatPage_ReportOk);
                    continuation = new global::Messenger.ChatPage.ChatPage.UnitAsyncFactory2();
                    // The alert is bound, not awaited here, so it shows only when the returned
                    // async is started.
                    return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::Messenger.ChatPage.ChatPage.BindUnitAsync4(alert, continuation));
                }

                // On Error the message is the RequestError's ToString output, so the user sees
                // whatever text that type formats.
                alert = global::UI.Alert.show("", _arg51.ErrorValue.ToString(), global::Localization.Resources.ChatPage_ReportOk);
                continuation = new global::Messenger.ChatPage.ChatPage.UnitContinuationFactory();
                // Same binding pattern as the success branch, with the error alert run first.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::Messenger.ChatPage.ChatPage.BindUnitContinuation2(alert, continuation));
            }
        }
        /// <summary>
        /// Bind body that waits for the report request's result and then passes it to
        /// ReportResultHandler.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindReportResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The async returned by executeAsync for the report request.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>> computation;
            /// <summary>
            /// The result handler, ReportResultHandler when built by ReportPeerAsync.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindReportResult(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Bind links the request to the alert so that a failure inside the request async, as
            /// opposed to an Error result, moves to ctxt's error path instead of the handler.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Second step of reporting: given the resolved peer, it sends a report for one message
        /// with the stored reason and then hands the result on for the alert.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReportPeerAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.InputPeer, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// The reason sent with the report request, captured when ReportMessageAsync is built.
            /// </summary>
            public global::MtProto.Api.Scheme.Common.ReportReason reason;
            /// <summary>
            /// The message being reported; only its Id is read.
            /// </summary>
            public global::Messenger.Models.ChatPage.ChatMessageCommon msg;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportPeerAsync(global::MtProto.Api.Scheme.Common.ReportReason reason, global::Messenger.Models.ChatPage.ChatMessageCommon msg)
            {
                this.reason = reason;
                this.msg = msg;
            }

            /// <summary>
            /// Runs after the peer has been resolved, so the request uses the peer the async lookup
            /// produced.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::MtProto.Api.Scheme.Common.InputPeer _arg50)
            {
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>> result;
                // The report takes an array of message ids; this always holds exactly one entry,
                // so a message with Id 42 is reported as new int[] { 42 }.
                global::MtProto.Client.Client.Request<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError> request = global::MtProto.Client.Api.Messages.report(_arg50, new int[1]
                {
                    (int)this.msg.Id
                }, this.reason);
                // The current client is read when this step runs, after peer resolution, not when
                // the closure was built.
                global::Messenger.Shared.Client.MessengerClient client = global::Messenger.Shared.Client.current;
                // executeAsync yields a Result instead of throwing for RequestError values, which
                // is why the next step branches on the tag.
                result = global::MtProto.Client.Client.Request.executeAsync<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>(client, request);
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> handler = new global::Messenger.ChatPage.ChatPage.ReportResultHandler();
                // Wraps the request and handler in a bind, so the request starts only when the
                // returned async runs.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::Messenger.ChatPage.ChatPage.BindReportResult(result, handler));
            }
        }
        /// <summary>
        /// Bind body that waits for the peer lookup and passes the InputPeer to the report step.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindInputPeer : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Async lookup of the chat's InputPeer.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::MtProto.Api.Scheme.Common.InputPeer> computation;
            /// <summary>
            /// Report step that consumes the resolved peer, ReportPeerAsync in this chain.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.InputPeer, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindInputPeer(global::Microsoft.FSharp.Control.FSharpAsync<global::MtProto.Api.Scheme.Common.InputPeer> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.InputPeer, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// The result type is unit because the whole report chain ends in an alert and returns
            /// nothing.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::MtProto.Api.Scheme.Common.InputPeer>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Entry point of the report chain: when invoked it builds an async that resolves the chat
        /// peer, reports msg for reason, and shows an alert with the outcome.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReportMessageAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Chat page model; only peerInfo.Id is read, to find the peer to report in.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Messenger.Models.ChatPage.Model model;
            /// <summary>
            /// Reason passed on unchanged to ReportPeerAsync.
            /// </summary>
            public global::MtProto.Api.Scheme.Common.ReportReason reason;
            /// <summary>
            /// Message passed on unchanged to ReportPeerAsync.
            /// </summary>
            public global::Messenger.Models.ChatPage.ChatMessageCommon msg;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportMessageAsync(global::Messenger.Models.ChatPage.Model model, global::MtProto.Api.Scheme.Common.ReportReason reason, global::Messenger.Models.ChatPage.ChatMessageCommon msg)
            {
                this.model = model;
                this.reason = reason;
                this.msg = msg;
            }

            /// <summary>
            /// The peer lookup call is made when Invoke runs, and its result is consumed only when
            /// the returned async is started.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                global::Microsoft.FSharp.Control.FSharpAsync<global::MtProto.Api.Scheme.Common.InputPeer> inputPeer;
                // The peer is looked up from the model's peer id, not from the message, so the
                // report targets the chat this page shows.
                inputPeer = global::Messenger.Shared.Storage.Peer.toInputPeerAsync(this.model.peerInfo.Id);
                global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.InputPeer, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> reportStep = new global::Messenger.ChatPage.ChatPage.ReportPeerAsync(this.reason, this.msg);
                // Joins lookup and report into one async; if the lookup fails, the report request
                // is never sent.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::Messenger.ChatPage.ChatPage.BindInputPeer(inputPeer, reportStep));
            }
        }
        /// <summary>
        /// Handles an AffectedMessages request result: on success it stops and hides the audio
        /// player, and in both cases it completes with no further work.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AffectedMessagesHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Messages.AffectedMessages, global::MtProto.Client.Client.RequestError>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AffectedMessagesHandler()
            {
            }

            /// <summary>
            /// Tag 0 is Ok; the AffectedMessages value itself is not read.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Messages.AffectedMessages, global::MtProto.Client.Client.RequestError> _arg55)
            {
                if (_arg55.Tag == 0)
                {
                    // Posting StopAndHidePlayer happens while the handler runs, before the
                    // returned async is started.
                    global::Messenger.AudioPanel.post.Invoke(global::Messenger.AudioPanel.Message.StopAndHidePlayer);
                    // Zero from the default async builder is an async that succeeds with unit at
                    // once.
                    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // On Error nothing is shown or posted, so a failed request passes without any
                // visible effect from this handler.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Bind body that waits for an AffectedMessages result and then runs
        /// AffectedMessagesHandler or another binder of the same type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindAffectedMessages : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The request async whose Result is inspected.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Messages.AffectedMessages, global::MtProto.Client.Client.RequestError>> computation;
            /// <summary>
            /// Handler applied to that Result.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Messages.AffectedMessages, global::MtProto.Client.Client.RequestError>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindAffectedMessages(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Messages.AffectedMessages, global::MtProto.Client.Client.RequestError>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Messages.AffectedMessages, global::MtProto.Client.Client.RequestError>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Type arguments are the final unit and the intermediate Result, matching the
            /// handler's input.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Messages.AffectedMessages, global::MtProto.Client.Client.RequestError>>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Async body that completes with a fixed Message value held from construction.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnMessageAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Messenger.ChatPage.Model.Message>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Message returned on every run; the same instance is delivered each time.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Messenger.ChatPage.Model.Message value;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnMessageAsync(global::Messenger.ChatPage.Model.Message value)
            {
                this.value = value;
            }

            /// <summary>
            /// Succeeds immediately with the stored message and never fails.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Messenger.ChatPage.Model.Message> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Continuation that ignores its unit input and returns an async yielding
        /// SetSelectionEnabled(false, null), so a chain can end by turning off selection as its
        /// result message.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SelectionDisabledMessageAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.ChatPage.Model.Message>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SelectionDisabledMessageAsync()
            {
            }

            /// <summary>
            /// The message is created on each call, then wrapped by ReturnMessageAsync.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.ChatPage.Model.Message> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                global::Messenger.ChatPage.Model.Message value;
                value = global::Messenger.ChatPage.Model.Message.NewSetSelectionEnabled(false, null);
                // Same fixed arguments as DisableSelectionHandler, but returned as a value to the
                // caller instead of published to commandStream.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Messenger.ChatPage.Model.Message>(new global::Messenger.ChatPage.ChatPage.ReturnMessageAsync(value));
            }
        }
        /// <summary>
        /// Continuation that ignores its unit input and returns an async chosen at construction,
        /// turning a prebuilt message computation into the unit-to-async shape a bind expects.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ComputationPassthrough : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.ChatPage.Model.Message>>
        {
            /// <summary>
            /// The async returned on every call; it is the same object each time, so nothing about
            /// it is rebuilt per call.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.ChatPage.Model.Message> computation2;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ComputationPassthrough(global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.ChatPage.Model.Message> computation2)
            {
                this.computation2 = computation2;
            }

            /// <summary>
            /// Input is unit, so there is nothing to check before returning.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.ChatPage.Model.Message> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                return this.computation2;
            }
        }
        [global::System.Serializable]
        internal sealed partial class DeleteMessagesAsyncState : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Messenger.ChatPage.Model.Message>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Unit computation held as the first part.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;
            /// <summary>
            /// Unit-to-message continuation with the same shape as SelectionDisabledMessageAsync
            /// and ComputationPassthrough, so either can fill this field.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.ChatPage.Model.Message>> part2;
            /// <summary>
            /// Stores both parts as given; no null check is made on either.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DeleteMessagesAsyncState(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.ChatPage.Model.Message>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
        }
    }
}
