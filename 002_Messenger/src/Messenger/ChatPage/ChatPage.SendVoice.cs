/*
 * Supplies the function objects that make up the chat page's asynchronous voice-message steps;
 * most of them keep their inputs in fields and use them when invoked. NavigationVoiceStopper
 * decides how recording ends: with no pending navigation it yields a stop message at once,
 * otherwise it shows a popup and hands the answer on. AudioMessageWorkflow formats the draft into
 * entities, AudioMessageBuilder turns those and the recording into a send-media request, and
 * SendMediaQueuer puts that request on the outgoing queue without waiting and ends with no further
 * message. MoveFileWorkflow moves a file by copy and delete, and RecoverableAsyncRunner with
 * FileErrorRecovery runs a unit computation so that any exception ends it quietly.
 * SequentialAsyncBinder with ReturnComputation2 runs a unit step before a message-producing one.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Core;
using Messenger.Models;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using File = System.IO.File;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        /// <summary>
        /// Produces the optional message to dispatch when voice recording has to end, given the
        /// page model and the pending navigation, if any.
        /// </summary>
        [Serializable]
        internal sealed class NavigationVoiceStopper : FSharpFunc<Unit, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            /// <summary>
            /// Page model, passed to the popup and to its result handler.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;
            /// <summary>
            /// None, held as null, means no navigation is waiting, so recording can stop without
            /// asking the user.
            /// </summary>
            public FSharpOption<NavigationMessage> navigationMessage;
            [DebuggerNonUserCode]
            internal NavigationVoiceStopper(Messenger.Models.ChatPage.Model model, FSharpOption<NavigationMessage> navigationMessage)
            {
                this.model = model;
                this.navigationMessage = navigationMessage;
            }
            public override FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(Unit unitVar)
            {
                Messenger.ChatPage.Model.Message stopMessage;
                FSharpOption<Messenger.ChatPage.Model.Message> result;
                // F# represents None as null, so this is the branch with no pending navigation.
                if (navigationMessage == null)
                {
                    // Builds the stop message with its first flag true and the other arguments
                    // null or false, and wraps it in Some so the caller receives a message to
                    // dispatch.
                    stopMessage = Messenger.ChatPage.Model.Message.NewStopVoiceRecording(true, null, false, false);
                    result = FSharpOption<Messenger.ChatPage.Model.Message>.Some(stopMessage);
                    return AsyncPrimitives.MakeAsync<FSharpOption<Messenger.ChatPage.Model.Message>>(new ChatPage.ReturnStopRecordingMessage(result));
                }
                // With a navigation pending, the popup is shown first, and its bool answer goes to
                // VoicePopupResultHandler together with the model and the navigation, which
                // decides what follows.
                FSharpAsync<bool> popup = ChatPage.getVoicePopupWhileNavigatingAway(model);
                FSharpFunc<bool, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> continuation = new ChatPage.VoicePopupResultHandler(model, navigationMessage);
                // Binding through VoicePopupBinder means the handler runs only after the popup
                // async completes, not when this Invoke returns.
                return AsyncPrimitives.MakeAsync<FSharpOption<Messenger.ChatPage.Model.Message>>(new ChatPage.VoicePopupBinder(popup, continuation));
            }
        }
        /// <summary>
        /// Adapts a bool callback into a separate function object; invoking it forwards the value
        /// and returns the callback's result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class BoolCallbackWrapper : FSharpFunc<bool, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<bool, Unit> BoolCallback;
            [DebuggerNonUserCode]
            internal BoolCallbackWrapper(FSharpFunc<bool, Unit> boolCallback)
            {
                this.BoolCallback = boolCallback;
            }
            public override Unit Invoke(bool value)
            {
                return BoolCallback.Invoke(value);
            }
        }
        /// <summary>
        /// Curried two-step callback: the string is applied at the first call to get the bool
        /// callback, and the bool is applied only when the returned BoolCallbackWrapper is invoked.
        /// </summary>
        [Serializable]
        internal sealed class StringToBoolCallbackFactory : FSharpFunc<string, FSharpFunc<bool, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<bool, Unit>> StringToBoolCallback;
            [DebuggerNonUserCode]
            internal StringToBoolCallbackFactory(FSharpFunc<string, FSharpFunc<bool, Unit>> stringToBoolCallback)
            {
                this.StringToBoolCallback = stringToBoolCallback;
            }
            public override FSharpFunc<bool, Unit> Invoke(string text)
            {
                FSharpFunc<bool, Unit> callback = StringToBoolCallback.Invoke(text);
                return new ChatPage.BoolCallbackWrapper(callback);
            }
        }
        /// <summary>
        /// Moves the file at path to path0 by copying it and then deleting the source.
        /// </summary>
        [Serializable]
        internal sealed class MoveFileWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public string path;
            public string path0;
            [DebuggerNonUserCode]
            internal MoveFileWorkflow(string path, string path0)
            {
                this.path = path;
                this.path0 = path0;
            }
            /// <summary>
            /// The copy and the delete run synchronously when Invoke is called, before the returned
            /// async is started; that async itself only completes with unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // File.Copy without an overwrite argument throws if path0 already exists, and any
                // throw here leaves the source in place because the delete is never reached.
                File.Copy(path, path0);
                File.Delete(path);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Handler for TryWith that accepts every exception: returning Some marks it as handled,
        /// and the empty async lets the workflow carry on with unit.
        /// </summary>
        [Serializable]
        internal sealed class FileErrorRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            [DebuggerNonUserCode]
            internal FileErrorRecovery()
            {
            }
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception exception)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
            }
        }
        /// <summary>
        /// Runs a unit computation inside a try-with, so any exception it raises is absorbed by
        /// FileErrorRecovery and the activation still succeeds.
        /// </summary>
        [Serializable]
        internal sealed class RecoverableAsyncRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerNonUserCode]
            internal RecoverableAsyncRunner(FSharpAsync<Unit> computation)
            {
                this.computation = computation;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // A fresh FileErrorRecovery is built for each run; it holds no state, so nothing
                // carries over between runs.
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new ChatPage.FileErrorRecovery());
            }
        }
        /// <summary>
        /// Reads the reply target from a draft; used with Option.bind, so a missing draft and a
        /// draft without a reply both give None.
        /// </summary>
        [Serializable]
        internal sealed class ReplyToMessageIdSelector : FSharpFunc<DraftMessageEntry, FSharpOption<int>>
        {
            [DebuggerNonUserCode]
            internal ReplyToMessageIdSelector()
            {
            }
            public override FSharpOption<int> Invoke(DraftMessageEntry x)
            {
                return x.ReplyToMsgId;
            }
        }
        /// <summary>
        /// Completes the async activation at once with the stored optional message, which may be
        /// None.
        /// </summary>
        [Serializable]
        internal sealed class SuccessResultReturn : FSharpFunc<AsyncActivation<FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<Messenger.ChatPage.Model.Message> value;
            [DebuggerNonUserCode]
            internal SuccessResultReturn(FSharpOption<Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }
        /// <summary>
        /// Final step of sending a voice note: it queues the finished send-media request and ends
        /// the workflow.
        /// </summary>
        [Serializable]
        internal sealed class SendMediaQueuer : FSharpFunc<Messages_SendMedia, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            public string path;
            [DebuggerNonUserCode]
            internal SendMediaQueuer(string path)
            {
                this.path = path;
            }
            public override FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(Messages_SendMedia sendMedia)
            {
                // Trace log of whether the file exists at path, checked at the moment of queuing
                // rather than when the queue later sends it.
                Log.kprintf<FSharpFunc<bool, Unit>>(ChatPage.Tag, new PrintfFormat<FSharpFunc<bool, Unit>, Unit, string, Unit, bool>("Putting voice file into queue (exists = %b)"), Log.LogType.Trace).Invoke(File.Exists(path));
                FSharpAsync<Unit> queueing = Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(sendMedia), Messenger.Shared.Client.current);
                // Started without being awaited and without a cancellation token, so the workflow
                // goes on without waiting for the queue.
                FSharpAsync.Start(queueing, (FSharpOption<CancellationToken>)null);
                // None as the result: once the request is queued there is no further chat-page
                // message to dispatch.
                FSharpOption<Messenger.ChatPage.Model.Message> result = null;
                return AsyncPrimitives.MakeAsync<FSharpOption<Messenger.ChatPage.Model.Message>>(new ChatPage.SuccessResultReturn(result));
            }
        }
        /// <summary>
        /// Runs the send-media computation, passes its request to the binder, and completes with
        /// whatever the binder's async yields.
        /// </summary>
        [Serializable]
        internal sealed class SendMediaBinder : FSharpFunc<AsyncActivation<FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Messages_SendMedia> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Messages_SendMedia, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> binder;
            [DebuggerNonUserCode]
            internal SendMediaBinder(FSharpAsync<Messages_SendMedia> computation, FSharpFunc<Messages_SendMedia, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messenger.ChatPage.Model.Message>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Messenger.ChatPage.Model.Message>, Messages_SendMedia>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Builds the send-media request for a recorded voice clip once the draft's entities are
        /// known, then hands it on for queuing.
        /// </summary>
        [Serializable]
        internal sealed class AudioMessageBuilder : FSharpFunc<FSharpOption<MessageEntity[]>, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;
            /// <summary>
            /// Recording that supplies the duration and the waveform.
            /// </summary>
            public Messenger.Platform.AudioRecorder.Recorded x;
            public string fileName;
            public string path;
            [DebuggerNonUserCode]
            internal AudioMessageBuilder(Messenger.Models.ChatPage.Model model, Messenger.Platform.AudioRecorder.Recorded x, string fileName, string path)
            {
                this.model = model;
                this.x = x;
                this.fileName = fileName;
                this.path = path;
            }
            public override FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(FSharpOption<MessageEntity[]> entities)
            {
                // The reply id comes from the draft; with no draft or no reply target it is None
                // and the media is sent without a reply.
                FSharpOption<int> replyToMsgId = OptionModule.Bind<DraftMessageEntry, int>(new ChatPage.ReplyToMessageIdSelector(), model.draftMessage);
                // Two attributes: the file name, and audio data with its leading flag set to true,
                // the duration truncated to whole seconds by the int cast (3.9 s becomes 3), no
                // title, the model's voice-recording performer and the recorded waveform.
                DocumentAttribute[] attributes = new DocumentAttribute[2] { DocumentAttribute.NewDocumentAttributeFilename(new DocumentAttributeFilename(fileName)), DocumentAttribute.NewDocumentAttributeAudio(new DocumentAttributeAudio(true, (int)x.duration.TotalSeconds, (FSharpOption<string>)null, FSharpOption<string>.Some(model.voiceRecording.performer), FSharpOption<byte[]>.Some(x.waveform))) };
                // singleMedia receives the file name and path, both attributes, the model's chat
                // id, the draft entities and the reply id.
                FSharpAsync<Messages_SendMedia> sendMedia = Helpers.singleMedia(fileName, path, attributes, model.chatId, entities, string.Empty, replyToMsgId);
                FSharpFunc<Messages_SendMedia, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> queuer = new ChatPage.SendMediaQueuer(path);
                // SendMediaBinder makes queuing wait until the request has been built, and the
                // workflow's result is SendMediaQueuer's None.
                return AsyncPrimitives.MakeAsync<FSharpOption<Messenger.ChatPage.Model.Message>>(new ChatPage.SendMediaBinder(sendMedia, queuer));
            }
        }
        /// <summary>
        /// Runs the draft-formatting computation and feeds its optional entity array to the binder.
        /// </summary>
        [Serializable]
        internal sealed class EntityBindingRunner : FSharpFunc<AsyncActivation<FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<MessageEntity[]>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<MessageEntity[]>, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> binder;
            [DebuggerNonUserCode]
            internal EntityBindingRunner(FSharpAsync<FSharpOption<MessageEntity[]>> computation, FSharpFunc<FSharpOption<MessageEntity[]>, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messenger.ChatPage.Model.Message>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Messenger.ChatPage.Model.Message>, FSharpOption<MessageEntity[]>>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Start of the send chain: it formats the current draft, builds the media request and
        /// queues it, ending with None.
        /// </summary>
        [Serializable]
        internal sealed class AudioMessageWorkflow : FSharpFunc<Unit, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;
            public Messenger.Platform.AudioRecorder.Recorded x;
            public string fileName;
            public string path;
            [DebuggerNonUserCode]
            internal AudioMessageWorkflow(Messenger.Models.ChatPage.Model model, Messenger.Platform.AudioRecorder.Recorded x, string fileName, string path)
            {
                this.model = model;
                this.x = x;
                this.fileName = fileName;
                this.path = path;
            }
            public override FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(Unit unitVar)
            {
                // Formatting has to come first because the entities it produces become part of the
                // media request.
                FSharpAsync<FSharpOption<MessageEntity[]>> formatting = Helpers.formatDraft(model.draftMessage, Messenger.Shared.Client.current);
                FSharpFunc<FSharpOption<MessageEntity[]>, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> builder = new ChatPage.AudioMessageBuilder(model, x, fileName, path);
                return AsyncPrimitives.MakeAsync<FSharpOption<Messenger.ChatPage.Model.Message>>(new ChatPage.EntityBindingRunner(formatting, builder));
            }
        }
        /// <summary>
        /// Ignores its unit argument and returns the stored computation unchanged, so that
        /// computation runs only when the caller binds it.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation2 : FSharpFunc<Unit, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>> computation2;
            [DebuggerNonUserCode]
            internal ReturnComputation2(FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs computation1 to completion, then calls part2 with its unit result and continues
        /// with the message-producing async it returns; if computation1 fails, part2 is never
        /// called.
        /// </summary>
        [Serializable]
        internal sealed class SequentialAsyncBinder : FSharpFunc<AsyncActivation<FSharpOption<Messenger.ChatPage.Model.Message>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> part2;
            [DebuggerNonUserCode]
            internal SequentialAsyncBinder(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messenger.ChatPage.Model.Message>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Messenger.ChatPage.Model.Message>, Unit>(ctxt, computation1, part2);
            }
        }
        [Serializable]
        internal sealed partial class AudioRecordingContext : FSharpFunc<Unit, FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>>
        {
            /// <summary>
            /// Chat-page state kept together with the finished recording for this function object,
            /// which is invoked with unit and yields an optional message.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;
            /// <summary>
            /// The finished recording, stored under Recording from the constructor's x parameter.
            /// </summary>
            public Messenger.Platform.AudioRecorder.Recorded Recording;
            [DebuggerNonUserCode]
            internal AudioRecordingContext(Messenger.Models.ChatPage.Model model, Messenger.Platform.AudioRecorder.Recorded x)
            {
                this.model = model;
                this.Recording = x;
            }
        }
    }
}
