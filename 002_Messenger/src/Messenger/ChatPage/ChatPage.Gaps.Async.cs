/*
 * Supplies small async steps and closures for the chat page's update logic. ReturnWith and
 * BindWith wrap a value or a bind as an F# async step, and named subclasses of them and of
 * FSharpFunc fill specific slots in the page's workflows. The voice recording helpers copy the
 * page model with a new VoiceRecordingModel, stop the recorder off the update loop, show elapsed
 * time on each timer tick and turn the read waveform into a SetVoiceMessageState message. Other
 * helpers build a send-media request from a local file, mark history read on the server and then
 * locally, resend a failed message through the message queue, and turn context menu choices into
 * page messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using Fabulous;
using Messenger.Platform;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    using PageModel = Messenger.Models.ChatPage.Model;
    using Msg = Messenger.ChatPage.Model.Message;
    using PageCmd = FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, Unit>>;
    using MediaResult = Tuple<long, long, InputMedia, FSharpOption<DraftMessageEntry>>;

    /// <summary>The compiler's "return this value" step of an async.</summary>
    internal class ReturnWith<T> : FSharpFunc<AsyncActivation<T>, AsyncReturn>
    {
        /// <summary>
        /// The result handed to the activation's success continuation.
        /// </summary>
        public T value;
        internal ReturnWith(T value) { this.value = value; }
        /// <summary>
        /// Completes the async with value through the activation, so whatever follows the step
        /// receives it.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<T> ctxt) => ctxt.OnSuccess(value);
    }

    /// <summary>The compiler's "let! x = computation in binder x" step of an async.</summary>
    internal class BindWith<T, U> : FSharpFunc<AsyncActivation<T>, AsyncReturn>
    {
        public FSharpAsync<U> computation;
        /// <summary>
        /// Receives the computation's result and returns the async that produces the final T.
        /// </summary>
        public FSharpFunc<U, FSharpAsync<T>> binder;
        internal BindWith(FSharpAsync<U> computation, FSharpFunc<U, FSharpAsync<T>> binder) { this.computation = computation; this.binder = binder; }
        /// <summary>
        /// Runs computation first and then the async returned by binder, within the same
        /// activation. If computation fails, binder is not called.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<T> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    public static partial class ChatPage
    {
        /// <summary>
        /// Wraps a plain value as an async that completes with it. Most steps below use it to
        /// return a ready message or None.
        /// </summary>
        static FSharpAsync<T> AsyncValue<T>(T value) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(value);

        // ---- ChatPage.fsx.cs: the menu's text pattern and its fall-through
        internal static FSharpFunc<string, FSharpOption<Unit>> MatchFirst(string v) => CreateTextHandler(v);

        /// <summary>
        /// Only the AttachContact menu text yields OpenSendContact; any other text yields None.
        /// unitVar is not read.
        /// </summary>
        internal static FSharpAsync<FSharpOption<Msg>> HandleNoIntent(string menu, Unit unitVar) =>
            AsyncValue(menu == global::Localization.Resources.AttachContact ? FSharpOption<Msg>.Some(Msg.OpenSendContact) : null);

        // ---- ChatPage.cs / .22 / .17: voice recording
        static PageModel WithVoice(PageModel model, Messenger.Models.ChatPage.VoiceRecordingModel v) =>
            new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, model.draftMessage, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, v, model.sendButtonEnabled);

        /// <summary>
        /// Replaces the state, the pressed flag, the timer option and the reset flag, and copies
        /// every other field from v.
        /// </summary>
        static Messenger.Models.ChatPage.VoiceRecordingModel Voice(Messenger.Models.ChatPage.VoiceRecordingModel v, AudioRecorder.State state, bool pressed, FSharpOption<IDisposable> timer, bool resetRequested) =>
            new Messenger.Models.ChatPage.VoiceRecordingModel(v.textEditor, v.recorder, v.startButton, v.timeCounter, v.ringAnim, v.opusObserver, v.duration, state, pressed, v.recorded, v.buttonHolder, v.timeCounterTimer, timer, resetRequested);

        /// <summary>Stores the new recorder state; a finished recording (finished) stops the counter and
        /// sends the voice (needSendVoice) and/or drops it (a reset was asked for).</summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> ApplyVoiceMessageState(PageModel model, bool needSendVoice, FSharpOption<NavigationMessage> navigationMessage,
            FSharpOption<IDisposable> disposableTimer, AudioRecorder.State state, bool finished, bool pressed)
        {
            // Read before the model is replaced, so the timer stopped below belongs to the current
            // recording.
            var v = model.voiceRecording;
            if (finished) v.timeCounterTimer.Stop();
            // resetRequested is carried over unchanged here; only ResetVoiceRecorder clears it.
            var next = WithVoice(model, Voice(v, state, pressed, disposableTimer, v.resetRequested));
            // Commands run only once the recording is finished. Before that the list is empty, so
            // the state is just stored.
            var cmds = finished ? Cmd.batch<VoiceCommandSequence, Msg>(new VoiceCommandSequence(next, needSendVoice, 0, null)) : PageCmd.Empty;
            // A None navigation message becomes NoOp.
            return Tuple.Create(next, cmds, navigationMessage == null ? NavigationMessage.NoOp : navigationMessage.Value);
        }

        /// <summary>Back to no recording: the counter stops, its subscription goes, nothing is pressed.</summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> ResetVoiceRecorder(PageModel model, FSharpOption<NavigationMessage> navigationMessage, PageCmd cmds)
        {
            // Stops the counter timer, disposes the duration subscription when one is set, stores
            // state None with nothing pressed and no timer, and clears the reset flag. The
            // caller's cmds are passed through untouched.
            var v = model.voiceRecording;
            v.timeCounterTimer.Stop();
            if (v.durationDisposableTimer != null) v.durationDisposableTimer.Value.Dispose();
            return Tuple.Create(WithVoice(model, Voice(v, AudioRecorder.State.None, false, null, false)), cmds,
                navigationMessage == null ? NavigationMessage.NoOp : navigationMessage.Value);
        }

        /// <summary>Stops the recorder off the update loop; the result comes back as SetVoiceMessageState.</summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> StopVoiceRecorderDelayed(PageModel model, bool needSendVoice, FSharpOption<NavigationMessage> navigationMessage, bool cancelled, AudioRecorder.Recording recording) =>
            Tuple.Create(model, Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new StopPlaybackComputation(model, needSendVoice, navigationMessage, cancelled, recording))), NavigationMessage.NoOp);

        /// <summary>
        /// Turns a curried F# callback into a .NET ElapsedEventHandler by binding an adapter's
        /// Invoke method.
        /// </summary>
        internal sealed class ElapsedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ElapsedEventArgs, Unit>>, ElapsedEventHandler>
        {
            public override ElapsedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ElapsedEventArgs, Unit>> callback) => new ElapsedCallbackAdapter(callback).Invoke;
        }

        internal sealed partial class ElapsedCallbackAdapter
        {
            /// <summary>
            /// InvokeFast applies the curried callback to the sender and the arguments in one call.
            /// </summary>
            internal void Invoke(object sender, ElapsedEventArgs e) => FSharpFunc<object, ElapsedEventArgs>.InvokeFast(callback, sender, e);
        }

        /// <summary>Each tick shows the time recorded so far in the counter label.</summary>
        internal sealed class TimerElapsedObserver : FSharpFunc<ElapsedEventArgs, Unit>
        {
            public PageModel model;
            public AudioRecorder.State state;
            /// <summary>
            /// Captured when the observer is built, so the shown time counts from construction, not
            /// from the first tick.
            /// </summary>
            readonly DateTime started = DateTime.Now;
            internal TimerElapsedObserver(PageModel model, AudioRecorder.State state) { this.model = model; this.state = state; }

            /// <summary>
            /// Example: 75 seconds after construction, the label reads "1:15", with minutes from
            /// TotalMinutes and seconds padded to two digits.
            /// </summary>
            public override Unit Invoke(ElapsedEventArgs e)
            {
                // Null when the label reference is not set yet; that tick then changes nothing.
                var label = model.voiceRecording.durationLabel.TryValue;
                var elapsed = DateTime.Now - started;
                // System.Timers raises Elapsed on a thread-pool thread, so the label text is set
                // on the main thread.
                if (label != null)
                    global::Xamarin.Forms.Device.BeginInvokeOnMainThread(() => label.Value.Text = string.Format("{0}:{1:00}", (int)elapsed.TotalMinutes, elapsed.Seconds));
                return null;
            }
        }

        internal sealed partial class RecordingResultHandler
        {
            public bool needSendVoice;
            public FSharpOption<NavigationMessage> navigationMessage;
            public bool cancelled;
            /// <summary>
            /// Holds what the recording's result handling needs: whether to send, where to navigate
            /// afterwards and whether the recording was cancelled.
            /// </summary>
            internal RecordingResultHandler(bool needSendVoice, FSharpOption<NavigationMessage> navigationMessage, bool cancelled)
            {
                this.needSendVoice = needSendVoice;
                this.navigationMessage = navigationMessage;
                this.cancelled = cancelled;
            }
        }

        /// <summary>
        /// Both behave exactly like ReturnWith&lt;Msg&gt;; only the type differs.
        /// </summary>
        internal sealed class ReturnMessageFirst : ReturnWith<Msg> { internal ReturnMessageFirst(Msg m) : base(m) { } }
        internal sealed class ReturnMessageSecond : ReturnWith<Msg> { internal ReturnMessageSecond(Msg m) : base(m) { } }

        /// <summary>
        /// Binds the waveform read, a byte array or a recorder error, to a handler that returns the
        /// message.
        /// </summary>
        internal sealed class BindRecordingResult2 : BindWith<Msg, FSharpResult<byte[], AudioRecorder.Error>>
        {
            internal BindRecordingResult2(FSharpAsync<FSharpResult<byte[], AudioRecorder.Error>> c, FSharpFunc<FSharpResult<byte[], AudioRecorder.Error>, FSharpAsync<Msg>> b) : base(c, b) { }
        }

        /// <summary>With the waveform read, the recording is Recorded (and sent when needSendVoice).</summary>
        internal sealed class VoiceRecordedResultHandler : FSharpFunc<FSharpResult<byte[], AudioRecorder.Error>, FSharpAsync<Msg>>
        {
            public bool needSendVoice;
            public FSharpOption<NavigationMessage> navigationMessage;
            public AudioRecorder.Recorded recorded;
            internal VoiceRecordedResultHandler(bool needSendVoice, FSharpOption<NavigationMessage> navigationMessage, AudioRecorder.Recorded recorded)
            {
                this.needSendVoice = needSendVoice;
                this.navigationMessage = navigationMessage;
                this.recorded = recorded;
            }

            /// <summary>
            /// An error gives SetVoiceMessageState with the Error state and false for sending, so
            /// nothing is sent. Success gives the Recorded state with the same path and duration
            /// plus the read bytes, and passes needSendVoice on.
            /// </summary>
            public override FSharpAsync<Msg> Invoke(FSharpResult<byte[], AudioRecorder.Error> result) =>
                AsyncValue(result.IsError
                    ? Msg.NewSetVoiceMessageState(AudioRecorder.State.NewError(result.ErrorValue), false, navigationMessage)
                    : Msg.NewSetVoiceMessageState(AudioRecorder.State.NewRecorded(new AudioRecorder.Recorded(recorded.path, recorded.duration, result.ResultValue)), needSendVoice, navigationMessage));
        }

        internal sealed class ReturnStopRecordingMessage : ReturnWith<FSharpOption<Msg>> { internal ReturnStopRecordingMessage(FSharpOption<Msg> m) : base(m) { } }

        /// <summary>Leaving the page while recording: asks whether to drop the recording.</summary>
        internal static FSharpAsync<bool> getVoicePopupWhileNavigatingAway(PageModel model) =>
            FSharpAsync.AwaitTask(Application.Current.MainPage.DisplayAlert(global::Localization.Resources.ChatPage_AreYouSureTitle, global::Localization.Resources.ChatPage_AreYouSure,
                global::Localization.Resources.ChatPage_AreYouSureYes, global::Localization.Resources.ChatPage_AreYouSureNo));

        /// <summary>Yes: the recording is cancelled and the navigation goes on; no: the page stays.</summary>
        internal sealed class VoicePopupResultHandler : FSharpFunc<bool, FSharpAsync<FSharpOption<Msg>>>
        {
            public PageModel model;
            public FSharpOption<NavigationMessage> navigationMessage;
            internal VoicePopupResultHandler(PageModel model, FSharpOption<NavigationMessage> navigationMessage) { this.model = model; this.navigationMessage = navigationMessage; }

            /// <summary>
            /// Yes gives StopVoiceRecording carrying the pending navigation message. No gives None,
            /// so no message is dispatched and the page stays.
            /// </summary>
            public override FSharpAsync<FSharpOption<Msg>> Invoke(bool sure) =>
                AsyncValue(sure ? FSharpOption<Msg>.Some(Msg.NewStopVoiceRecording(false, navigationMessage, false, true)) : null);
        }

        /// <summary>
        /// Binds the alert's yes/no answer to a VoicePopupResultHandler.
        /// </summary>
        internal sealed class VoicePopupBinder : BindWith<FSharpOption<Msg>, bool>
        {
            internal VoicePopupBinder(FSharpAsync<bool> c, FSharpFunc<bool, FSharpAsync<FSharpOption<Msg>>> b) : base(c, b) { }
        }

        internal sealed partial class AudioRecordingContext
        {
            /// <summary>
            /// Passes the recording, its file name taken from the path, and the full path to an
            /// AudioMessageWorkflow and runs it.
            /// </summary>
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit unitVar) =>
                new AudioMessageWorkflow(model, Recording, Path.GetFileName(Recording.path), Recording.path).Invoke(null);
        }

        /// <summary>Sending a file of the chat: the draft's entities and the send-media request of a local file
        /// (the message queue uploads it).</summary>
        internal static class Helpers
        {
            /// <summary>
            /// Forwards unchanged to the storage helper.
            /// </summary>
            internal static FSharpAsync<FileLink> getFileLinkForMd5(long randomId, string fileName, string path, FileLinkType type, string md5Hash) =>
                Messenger.Shared.Storage.Helpers.getFileLinkForMd5(randomId, fileName, path, type, md5Hash);

            internal static InputMedia getInputMediaDocumentFromFileLink(string fileName, string md5Hash, FileLink link, DocumentAttribute[] attributes) =>
                Messenger.Shared.Storage.Helpers.getInputMediaDocumentFromFileLink(fileName, md5Hash, link, attributes);

            /// <summary>
            /// With no draft, it completes with None without calling formatDraft; otherwise it
            /// formats the draft and keeps only its Entities.
            /// </summary>
            internal static FSharpAsync<FSharpOption<MessageEntity[]>> formatDraft(FSharpOption<DraftMessageEntry> draft, Messenger.Shared.Client.MessengerClient client) =>
                draft == null ? AsyncValue<FSharpOption<MessageEntity[]>>(null)
                    : global::Async.map(FSharpFunc<DraftMessageEntry, FSharpOption<MessageEntity[]>>.FromConverter(d => d.Entities), DraftApi.formatDraft(draft.Value, client));

            /// <summary>
            /// Builds the request in three steps: a file link for the file's MD5, then the chat's
            /// input peer, then the Messages_SendMedia carrying caption, entities and reply target.
            /// </summary>
            internal static FSharpAsync<Messages_SendMedia> singleMedia(string fileName, string path, DocumentAttribute[] attributes, long chatId, FSharpOption<MessageEntity[]> entities, string caption, FSharpOption<int> replyTo)
            {
                // The random id comes from 8 random bytes and is placed into the returned request.
                long randomId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
                string md5;
                // The hash is the file's MD5 as lowercase hex. It is read synchronously when
                // singleMedia is called, so a missing or unreadable file throws right here rather
                // than when the async runs.
                using (var f = System.IO.File.OpenRead(path)) md5 = Convert.ToHexString(Messenger.Core.Hash.md5(f)).ToLowerInvariant();
                var b = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return b.Bind(Messenger.Shared.Storage.Helpers.getFileLinkForMd5(randomId, fileName, path, FileLinkType.Document, md5), FSharpFunc<FileLink, FSharpAsync<Messages_SendMedia>>.FromConverter(link =>
                    b.Bind(Messenger.Shared.Storage.Peer.toInputPeerAsync(chatId), FSharpFunc<InputPeer, FSharpAsync<Messages_SendMedia>>.FromConverter(peer =>
                        b.Return(new Messages_SendMedia(false, false, true, peer, replyTo, Messenger.Shared.Storage.Helpers.getInputMediaDocumentFromFileLink(fileName, md5, link, attributes),
                            caption, randomId, null, entities, null))))));
            }
        }

        // ---- ChatPage.GroupCall.cs: group call
        internal sealed class ReturnGroupCallMessage : ReturnWith<FSharpOption<Msg>> { internal ReturnGroupCallMessage(FSharpOption<Msg> m) : base(m) { } }
        /// <summary>
        /// Behaves like ReturnWith&lt;FSharpOption&lt;Msg&gt;&gt;, completing with the option it
        /// was given.
        /// </summary>
        internal sealed class ReturnNoGroupCallMessage : ReturnWith<FSharpOption<Msg>> { internal ReturnNoGroupCallMessage(FSharpOption<Msg> m) : base(m) { } }

        internal sealed partial class GroupCallNavigation
        {
            public PageModel model;
            internal GroupCallNavigation(PageModel model) { this.model = model; }
        }

        internal sealed class TryHeadPeerData : FSharpFunc<FSharpList<PeerData>, FSharpOption<PeerData>>
        {
            /// <summary>
            /// An empty list gives None; otherwise it gives the first peer's data.
            /// </summary>
            public override FSharpOption<PeerData> Invoke(FSharpList<PeerData> list) => ListModule.TryHead(list);
        }

        internal sealed partial class EmptyMessageAsyncFactory2
        {
            /// <summary>
            /// Completes at once with None, so nothing is dispatched.
            /// </summary>
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit unitVar) => AsyncValue<FSharpOption<Msg>>(null);
        }

        internal sealed partial class EmptyComputation
        {
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit unitVar) => AsyncValue<FSharpOption<Msg>>(null);
        }

        // ---- ChatPage.Classes.cs: read history
        internal sealed partial class MarkInboxReadStep
        {
            public PageModel model;
            public long messageId;
            public int newUnreadCount;
            internal MarkInboxReadStep(PageModel model, long messageId, int newUnreadCount) { this.model = model; this.messageId = messageId; this.newUnreadCount = newUnreadCount; }
        }

        /// <summary>
        /// Adapts a curried two-argument log function so it can be called with both longs at once.
        /// </summary>
        internal sealed class CurriedLongAction : OptimizedClosures.FSharpFunc<long, long, Unit>
        {
            public FSharpFunc<long, FSharpFunc<long, Unit>> log;
            internal CurriedLongAction(FSharpFunc<long, FSharpFunc<long, Unit>> log) { this.log = log; }
            public override Unit Invoke(long a, long b) => FSharpFunc<long, long>.InvokeFast(log, a, b);
        }

        /// <summary>After the inbox is marked read, the page's unread counter shows the new count.</summary>
        internal sealed class UpdateUnreadCount : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PageModel model;
            public int newUnreadCount;
            internal UpdateUnreadCount(PageModel model, int newUnreadCount) { this.model = model; this.newUnreadCount = newUnreadCount; }
            /// <summary>
            /// Publishes SetReadHistory with the peer's id on the command stream, then completes
            /// with no value.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                commandStream.Pub(Msg.NewSetReadHistory(model.peerInfo.Id));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class BindUnreadUpdate : BindWith<Unit, Unit>
        {
            internal BindUnreadUpdate(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<Unit>> b) : base(c, b) { }
        }

        /// <summary>Tells the server the history is read up to messageId, then marks the stored inbox read.</summary>
        internal sealed partial class SetReadHistoryPeerStep
        {
            /// <summary>
            /// The readHistory response is ignored, and messageId is narrowed to int for the
            /// request. MarkInboxReadStep runs only after the request completes; if the request
            /// throws, the async fails and the local step never runs.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(InputPeer peer) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                    FSharpAsync.Ignore(MtProto.Client.Client.Request.executeAsync((MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current, MtProto.Client.Api.Messages.readHistory(peer, (int)messageId))),
                    FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => new MarkInboxReadStep(model, messageId, newUnreadCount).Invoke(null)));
        }

        // ---- ChatPage.InputPanel.cs / .SendPickedMedia.cs: media send and the failed message's menu
        /// <summary>Formats the draft (its text is the caption) and sends the media in the background.</summary>
        internal sealed class DelayedMediaSend : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PageModel model;
            public InputMedia media;
            public DocumentEntry doc;
            internal DelayedMediaSend(PageModel model, InputMedia media, DocumentEntry doc) { this.model = model; this.media = media; this.doc = doc; }

            /// <summary>
            /// The random id is drawn when Invoke runs, not when the step is built. A null doc
            /// gives size 0 in the tuple (randomId, size, media, draft).
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                long randomId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(new FormatDraftAsync(model.draftMessage).Invoke(null),
                    FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<Unit>>.FromConverter(draft =>
                        new SendMediaWorkflow(model, FSharpOption<MediaResult>.Some(Tuple.Create(randomId, doc == null ? 0L : (long)doc.Size, media, draft))).Invoke(null)));
            }
        }

        /// <summary>The failed message's menu: resend puts it into the message queue again; the rest has no message of its own.</summary>
        internal sealed class DelayedMessageLookup<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            public Messenger.Models.ChatPage.ChatMessageCommon msg;
            public string x;
            internal DelayedMessageLookup(Messenger.Models.ChatPage.ChatMessageCommon msg, string x) { this.msg = msg; this.x = x; }

            /// <summary>
            /// Delete is produced only when T is Msg; the cast through object only converts the
            /// type of the option.
            /// </summary>
            public override FSharpAsync<FSharpOption<T>> Invoke(Unit unitVar)
            {
                if (x == global::Localization.Resources.ChatPage_Delete && typeof(T) == typeof(Msg))
                    return AsyncValue((FSharpOption<T>)(object)FSharpOption<Msg>.Some(Msg.NewDelete(msg.Id, false)));
                // Resend applies only to a raw MessageEntry. Its text, entities and reply target
                // go into a new send request with a fresh random id, which is queued, and the step
                // then yields None, so the page gets no message.
                if (x == global::Localization.Resources.ChatPage_Resend && msg.Raw.Message is Message.MessageEntry entry)
                {
                    var e = entry.Item;
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Messenger.Shared.Storage.Peer.toInputPeerAsync(msg.PeerId),
                        FSharpFunc<InputPeer, FSharpAsync<FSharpOption<T>>>.FromConverter(peer => ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                            Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMessage(
                                new Messages_SendMessage(false, false, false, true, peer, e.ReplyToMsgId, e.Message, BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0), null, e.Entities, null)), Messenger.Shared.Client.current),
                            FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>.FromConverter(_ => AsyncValue<FSharpOption<T>>(null)))));
                }
                // Any other choice, or a resend of a non-MessageEntry message, yields None.
                return AsyncValue<FSharpOption<T>>(null);
            }
        }

        internal sealed class DraftEntitiesSelector : FSharpFunc<DraftMessageEntry, FSharpOption<MessageEntity[]>>
        {
            public override FSharpOption<MessageEntity[]> Invoke(DraftMessageEntry d) => d.Entities;
        }

        internal sealed class ZeroUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Completes at once without a value.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Runs an alert async and then the given unit step.
        /// </summary>
        internal sealed class BindAlertThenNothing : BindWith<Unit, Unit>
        {
            internal BindAlertThenNothing(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<Unit>> b) : base(c, b) { }
        }

        internal sealed class DraftTextSelector : FSharpFunc<DraftMessageEntry, string>
        {
            public override string Invoke(DraftMessageEntry d) => d.Message;
        }

        internal sealed class DraftReplyToIdSelector : FSharpFunc<DraftMessageEntry, FSharpOption<int>>
        {
            public override FSharpOption<int> Invoke(DraftMessageEntry d) => d.ReplyToMsgId;
        }

        internal static class Other
        {
            internal static string maxFileSizeInMbString => "1500";
        }

        // ---- ChatPage.MessageMenu.cs / .EditMessage.cs: the message's context menu
        /// <summary>The menu's other choices: reply, forward.</summary>
        internal static FSharpAsync<FSharpOption<Msg>> otherMenuChoice(Messenger.Models.ChatPage.ChatMessage msg, System.Collections.Concurrent.ConcurrentDictionary<long, PeerData> peersData, string choice, Unit unitVar)
        {
            // Reply works for any message kind; Forward needs a Common message, whose raw dialog
            // message becomes a one-element list.
            var common = msg as Messenger.Models.ChatPage.ChatMessage.Common;
            Msg m = null;
            if (choice == global::Localization.Resources.Notification_Action_Reply) m = Msg.NewSetReplyContext(new Messenger.Models.ChatPage.ReplyContext(msg));
            else if (common != null && choice == global::Localization.Resources.ForwardPage_Forward) m = Msg.NewForward(FSharpList<Messenger.Shared.SystemTypes.DialogMessage>.Cons(common.item.Raw, FSharpList<Messenger.Shared.SystemTypes.DialogMessage>.Empty));
            // Any other choice, or Forward on a non-Common message, gives None.
            return AsyncValue(m == null ? null : FSharpOption<Msg>.Some(m));
        }

        internal sealed partial class DelayedActionClosure
        {
            /// <summary>
            /// Runs the message's action handler with an empty string as the choice.
            /// </summary>
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit unitVar) => new ChatMessageActionHandler(msg, peersData).Invoke(string.Empty);
        }

        /// <summary>A chosen context-menu item: handled like the same choice of the message's menu.</summary>
        internal sealed class ContextMenuItemBody : FSharpFunc<Unit, FSharpAsync<FSharpOption<Msg>>>
        {
            public PageModel model;
            public Messenger.Models.ChatPage.ChatMessage msg;
            public Messenger.Xamarin.Effects.ContextMenuItem item;
            internal ContextMenuItemBody(PageModel model, Messenger.Models.ChatPage.ChatMessage msg, Messenger.Xamarin.Effects.ContextMenuItem item) { this.model = model; this.msg = msg; this.item = item; }
            /// <summary>
            /// The tapped item's title is passed as the choice, so context menu items go through
            /// the same handling as the message menu.
            /// </summary>
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit unitVar) => new ChatMessageActionHandler(msg, model.peersData).Invoke(item.Title);
        }

        internal sealed class ContextMenuItemRunner : BindWith<FSharpOption<Msg>, FSharpOption<Msg>>
        {
            /// <summary>
            /// The binder is AsyncValue, so the runner completes with exactly the option the body
            /// produced.
            /// </summary>
            internal ContextMenuItemRunner(FSharpAsync<FSharpOption<Msg>> body) : base(body, FSharpFunc<FSharpOption<Msg>, FSharpAsync<FSharpOption<Msg>>>.FromConverter(AsyncValue)) { }
        }
    }
}
