/*
 * Builds the asynchronous steps the chat page uses to mark a conversation read and to start a
 * voice recording once microphone permission is settled. Each class is an F# function object that
 * holds the values it needs in fields. A step either returns the next async computation or, when
 * given an AsyncActivation, joins a computation to its continuation through AsyncPrimitives.Bind.
 * Read marking logs, writes the inbox-read state for the peer and then updates the unread count,
 * or resolves the peer to an InputPeer before continuing. Recording first looks at the permission
 * status: when granted it resets the recording panel on the UI thread and yields StartRecording,
 * otherwise it asks for the RecordVoice permission and yields no message.
 */
using Localization;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xamarin.Forms;


namespace Messenger.ChatPage
{
    using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
    using global::Xamarin.Essentials;

    public static partial class ChatPage
    {
        internal sealed partial class MarkInboxReadStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Logs, then returns an async that writes the inbox-read message id for the current
            /// peer and afterwards updates the unread count. The log line is written as soon as
            /// Invoke is called; the storage write and the count update run only when the returned
            /// async runs.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // kprintf yields a curried logger taking two longs, filled in order by the two %A
                // placeholders, at Trace level under the page tag.
                FSharpFunc<long, FSharpFunc<long, Unit>> log = Log.kprintf<FSharpFunc<long, FSharpFunc<long, Unit>>>(ChatPage.Tag, (PrintfFormat<FSharpFunc<long, FSharpFunc<long, Unit>>, Unit, string, Unit>)new PrintfFormat<FSharpFunc<long, FSharpFunc<long, Unit>>, Unit, string, Unit, Tuple<long, long>>("Setting inbox read to %A for peer %A"), Log.LogType.Trace);
                // InvokeFast supplies both arguments in one call, message id first and peer id
                // second. For example, message 42 and peer 7 log "Setting inbox read to 42 for
                // peer 7".
                FSharpFunc<long, long>.InvokeFast<Unit>((FSharpFunc<long, FSharpFunc<long, Unit>>)new ChatPage.CurriedLongAction(log), messageId, model.peerInfo.Id);
                FSharpAsync<Unit> setInboxRead = Messenger.Shared.Storage.PeerInfo.setInboxReadAsync(messageId, model.peerInfo.Id);
                // This continuation receives the unit result of the storage write, so the unread
                // count changes only after setInboxRead has completed.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new ChatPage.UpdateUnreadCount(model, newUnreadCount);
                // BindUnreadUpdate joins the write to the count update, so the two steps always
                // run in that order within one async.
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>)new ChatPage.BindUnreadUpdate(setInboxRead, binder));
            }
        }

        /// <summary>
        /// Generic sequencing step for two unit-typed asyncs: when activated it runs computation
        /// and passes its unit result to binder.
        /// </summary>
        [Serializable]
        internal sealed class AsyncBindStart : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal AsyncBindStart(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind runs computation under the caller's activation context, so cancellation and
                // exception handling carry through to binder.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class SetReadHistoryPeerStep : FSharpFunc<MtProto.Api.Scheme.Common.InputPeer, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Chat page model captured so this step can reach the peer after the InputPeer is
            /// resolved.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;

            /// <summary>
            /// Message id to mark as read, passed on unchanged from MarkReadHistoryAsync.
            /// </summary>
            public long messageId;

            /// <summary>
            /// Unread count to apply once the history has been marked.
            /// </summary>
            public int newUnreadCount;

            [DebuggerNonUserCode]
            internal SetReadHistoryPeerStep(Messenger.Models.ChatPage.Model model, long messageId, int newUnreadCount)
            {
                this.model = model;
                this.messageId = messageId;
                this.newUnreadCount = newUnreadCount;
            }
        }

        /// <summary>
        /// Joins the async that resolves an InputPeer to the step that uses it; the binder only
        /// runs if the lookup succeeds.
        /// </summary>
        [Serializable]
        internal sealed class AsyncBindPeer : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<MtProto.Api.Scheme.Common.InputPeer> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<MtProto.Api.Scheme.Common.InputPeer, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal AsyncBindPeer(FSharpAsync<MtProto.Api.Scheme.Common.InputPeer> computation, FSharpFunc<MtProto.Api.Scheme.Common.InputPeer, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // The resolved InputPeer is handed straight to binder, with the outer activation's
                // continuations, which also receive any failure of the lookup.
                return AsyncPrimitives.Bind<Unit, MtProto.Api.Scheme.Common.InputPeer>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Marks the chat's history read up to a message. The peer id held in the model is first
        /// turned into an InputPeer, and then SetReadHistoryPeerStep continues with the stored
        /// message id and unread count.
        /// </summary>
        [Serializable]
        internal sealed class MarkReadHistoryAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;

            public long messageId;

            public int newUnreadCount;

            [DebuggerNonUserCode]
            internal MarkReadHistoryAsync(Messenger.Models.ChatPage.Model model, long messageId, int newUnreadCount)
            {
                this.model = model;
                this.messageId = messageId;
                this.newUnreadCount = newUnreadCount;
            }

            /// <summary>
            /// The unit argument is ignored; all inputs come from the fields set by the
            /// constructor.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Writes a Trace entry with the message id; this happens when Invoke is called,
                // before the returned async runs.
                Log.kprintf<FSharpFunc<long, Unit>>(ChatPage.Tag, (PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit>)new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("SetReadHistory to %A messageId"), Log.LogType.Trace).Invoke(messageId);
                // toInputPeerAsync only builds the lookup here; its result reaches the next step
                // through AsyncBindPeer.
                FSharpAsync<MtProto.Api.Scheme.Common.InputPeer> inputPeer = Messenger.Shared.Storage.Peer.toInputPeerAsync(model.peerInfo.Id);
                // The message id and unread count are copied into the next step, because the
                // InputPeer is the only value that Bind passes to it.
                FSharpFunc<MtProto.Api.Scheme.Common.InputPeer, FSharpAsync<Unit>> binder = new ChatPage.SetReadHistoryPeerStep(model, messageId, newUnreadCount);
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>)new ChatPage.AsyncBindPeer(inputPeer, binder));
            }
        }

        /// <summary>
        /// Passes an int straight to the wrapped action and returns its Unit result. It is used as
        /// the second stage of CurriedIntActionAdapter.
        /// </summary>
        [Serializable]
        internal sealed class IntActionAdapter : FSharpFunc<int, Unit>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, Unit> InnerAction;

            [DebuggerNonUserCode]
            internal IntActionAdapter(FSharpFunc<int, Unit> innerAction)
            {
                this.InnerAction = innerAction;
            }

            public override Unit Invoke(int value)
            {
                return InnerAction.Invoke(value);
            }
        }

        /// <summary>
        /// Wraps a curried two-int action. Applying the first int returns an IntActionAdapter that
        /// waits for the second, so f.Invoke(a).Invoke(b) ends up calling the inner function with a
        /// and then b.
        /// </summary>
        [Serializable]
        internal sealed class CurriedIntActionAdapter : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal CurriedIntActionAdapter(FSharpFunc<int, FSharpFunc<int, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, Unit> Invoke(int value)
            {
                // The first argument is applied now; the partial result holds it until the second
                // int arrives.
                FSharpFunc<int, Unit> action = InnerFunc.Invoke(value);
                return new ChatPage.IntActionAdapter(action);
            }
        }

        /// <summary>
        /// Captures the recording animation view and duration label so the panel can be reset
        /// through a plain Action on the main thread.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(layoutKind: LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed class StopRecordingAnimationAction
        {
            public Messenger.Xamarin.LottieView.LottieAnimationView lottie;

            public Label duration;

            public StopRecordingAnimationAction(Messenger.Xamarin.LottieView.LottieAnimationView lottie, Label duration)
            {
                this.lottie = lottie;
                this.duration = duration;
            }

            /// <summary>
            /// Must run on the UI thread because it changes bindable properties of live views;
            /// RecordPermissionStatusHandler schedules it with BeginInvokeOnMainThread.
            /// </summary>
            internal void Invoke()
            {
                ((BindableObject)lottie).SetValue(Messenger.Xamarin.LottieView.LottieViewModule.StopAnimationProperty, (object)false);
                // Resets the duration display to the localized starting-time text, so the panel
                // does not keep an earlier recording's elapsed time.
                duration.Text = Resources.RecordingAudioPanel_StartingTime;
            }
        }

        /// <summary>
        /// Completes an async at once with a fixed optional message, with no waiting and no further
        /// steps.
        /// </summary>
        [Serializable]
        internal sealed class ReturnMessageResult : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message> value;

            [DebuggerNonUserCode]
            internal ReturnMessageResult(Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> ctxt)
            {
                // OnSuccess passes the stored value to the activation's success continuation and
                // ends this async.
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Produces the body of the async that yields StartRecording; it is wrapped in Delay so it
        /// runs only when the async is started.
        /// </summary>
        [Serializable]
        internal sealed class StartRecordingMessageAsync : FSharpFunc<Unit, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            [DebuggerNonUserCode]
            internal StartRecordingMessageAsync() { }

            public override FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(Unit unitVar)
            {
                Messenger.ChatPage.Model.Message message = Messenger.ChatPage.Model.Message.StartRecording;
                // Wrapped in Some because callers of this chain read None as "no message to
                // dispatch".
                Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message> result = Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>.Some(message);
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>((FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>)new ChatPage.ReturnMessageResult(result));
            }
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns the async it was built with; it
        /// puts the start-recording async after the unit step in BindRecordingResult.
        /// </summary>
        [Serializable]
        internal sealed class DelayedMessageComputation : FSharpFunc<Unit, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> computation2;

            [DebuggerNonUserCode]
            internal DelayedMessageComputation(FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(Unit unitVar)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs a unit async, then the async that part2 returns, and completes with that async's
        /// optional message.
        /// </summary>
        [Serializable]
        internal sealed class BindRecordingResult : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> part2;

            [DebuggerNonUserCode]
            internal BindRecordingResult(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> ctxt)
            {
                // The type arguments are the final result type and then the type of the first
                // computation's result.
                return AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Completes immediately with a stored optional message; here it carries None when no
        /// recording is to start.
        /// </summary>
        [Serializable]
        internal sealed class ReturnOptionalMessage : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message> value;

            [DebuggerNonUserCode]
            internal ReturnOptionalMessage(Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Continuation after a permission request. It reads neither the Ok nor the Error case, so
        /// the caller gets None on both and no recording starts from this call.
        /// </summary>
        [Serializable]
        internal sealed class NoMessageOnPermissionResult : FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError>, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            [DebuggerNonUserCode]
            internal NoMessageOnPermissionResult() { }

            public override FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError> permissionResult)
            {
                // A null FSharpOption is how None is represented, so the chain completes without a
                // message.
                Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message> noMessage = null;
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>((FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>)new ChatPage.ReturnOptionalMessage(noMessage));
            }
        }

        /// <summary>
        /// Runs the permission request and passes its Result to the binder, which decides the final
        /// optional message.
        /// </summary>
        [Serializable]
        internal sealed class BindPermissionRequest2 : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError>> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError>, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> binder;

            [DebuggerNonUserCode]
            internal BindPermissionRequest2(FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError>> computation, FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError>, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> ctxt)
            {
                return AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Picks the next step from the current microphone permission status. Granted leads to
        /// StartRecording; any other status leads to a permission request and then None.
        /// </summary>
        [Serializable]
        internal sealed class RecordPermissionStatusHandler : FSharpFunc<PermissionStatus, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;

            [DebuggerNonUserCode]
            internal RecordPermissionStatusHandler(Messenger.Models.ChatPage.Model model)
            {
                this.model = model;
            }

            public override FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(PermissionStatus status)
            {
                // Only Granted counts; every other status, including an unknown one, takes the
                // request path below.
                if (status == PermissionStatus.Granted)
                {
                    // TryValue gives None when the view is not available, which is why both values
                    // are checked before use.
                    Microsoft.FSharp.Core.FSharpOption<Messenger.Xamarin.LottieView.LottieAnimationView> lottieView = model.voiceRecording.lottieView.TryValue;
                    Microsoft.FSharp.Core.FSharpOption<Label> durationLabel = model.voiceRecording.durationLabel.TryValue;
                    // The panel is reset only when both the animation view and the label exist; if
                    // either is missing the reset is skipped and recording still starts.
                    if (lottieView != null && durationLabel != null)
                    {
                        // BeginInvokeOnMainThread queues the reset without waiting, and it is
                        // queued when Invoke runs, before the returned async runs.
                        global::Xamarin.Forms.Device.BeginInvokeOnMainThread(new Action(new ChatPage.StopRecordingAnimationAction(lottieView.Value, durationLabel.Value).Invoke));
                    }
                    // An async that completes with unit at once; it is the first half of the bind,
                    // ahead of the start-recording step.
                    FSharpAsync<Unit> resetPanel = DefaultAsyncBuilder.Zero();
                    // Delay keeps the StartRecording result from being built until the async
                    // actually runs.
                    FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>> startRecording = DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>((FSharpFunc<Unit, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>>)new ChatPage.StartRecordingMessageAsync());
                    FSharpFunc<Unit, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> next = new ChatPage.DelayedMessageComputation(startRecording);
                    // On the granted path the result is always Some(StartRecording).
                    return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>((FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>)new ChatPage.BindRecordingResult(resetPanel, next));
                }
                // Asks the platform layer for the RecordVoice permission; the outcome is not used
                // below.
                FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError>> request = Messenger.Platform.Permissions.requestPermission.Invoke(Messenger.Platform.Permissions.Permission.RecordVoice);
                FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Unit, Messenger.Platform.Permissions.RequestError>, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> onResult = new ChatPage.NoMessageOnPermissionResult();
                // Completes with None after the request finishes, whatever its outcome.
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>((FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>)new ChatPage.BindPermissionRequest2(request, onResult));
            }
        }

        [Serializable]
        internal sealed partial class PermissionStatusBind : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            /// <summary>
            /// Handler that receives the permission status from computation and returns the async
            /// that yields the optional message.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<PermissionStatus, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> StatusHandler;

            /// <summary>
            /// Async that produces the current permission status given to StatusHandler.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<PermissionStatus> computation;

            /// <summary>
            /// Takes the handler first and the status computation second, the opposite order from
            /// the other bind classes here.
            /// </summary>
            [DebuggerNonUserCode]
            internal PermissionStatusBind(FSharpFunc<PermissionStatus, FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>>> statusHandler, FSharpAsync<PermissionStatus> computation)
            {
                this.StatusHandler = statusHandler;
                this.computation = computation;
            }
        }
    }
}
