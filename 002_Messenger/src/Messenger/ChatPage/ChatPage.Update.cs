using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatPage;
using Messenger.Shared.Storage.Types;
using Messenger.Xamarin.TextEditor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static Messenger.Shared.SystemTypes;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    using PageModel = Messenger.Models.ChatPage.Model;
    using Msg = Messenger.ChatPage.Model.Message;
    using View = Fabulous.XamarinForms.View;
    using PageCmd = FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, Unit>>;

    /// <summary>
    /// The chat page's main update and view (the loop's program): history, send, reply, draft,
    /// select, delete, forward. The handlers of the other files do the work; media cases are a later issue.
    /// </summary>
    public static partial class ChatPage
    {
        /// <summary>Messages to the open chat page from outside its view (panels, the page cache).</summary>
        public static readonly EventStream<Msg> commandStream = new EventStream<Msg>();

        static Tuple<PageModel, PageCmd, NavigationMessage> Ret(PageModel m, PageCmd cmd) =>
            Tuple.Create(m, cmd, NavigationMessage.NoOp);

        /// <summary>A copy with a new version (the list changed in place) and the given reply, selection and selected messages.</summary>
        static PageModel With(PageModel m, FSharpOption<ReplyContext> replyTo, bool selectionEnabled, List<ChatMessageCommon> selected) =>
            new PageModel(m.chatId, m.peerInfo, m.peerData, m.scrollStateToRestore, selectionEnabled, selected, m.participants, m.draftMessage, m.selectedImagesToSend, m.messages, m.latestMessagesFetched, m.messagesCache, m.dialogsReplyReferences, m.inputPanelState, m.scrollPosition, m.chatModelState, m.inputRef, m.fetchNextId, m.fetchPrevId, replyTo, m.chatsViewRef, m.peersData, m.version + 1, m.unread, m.onTop, m.media, m.messageRefCache, m.mediaVersion, m.expandMentions, m.progressSaveFile, m.messagePanelRef, m.replyPanelRef, m.notifySettings, m.info, m.mentionSuggestions, m.userActivity, m.logManager, m.lastStartCallDate, m.helloFormRef, m.helloMascotRef, m.mascotEnabled, m.stickerPanelEnabled, m.filesPanelRef, m.filesPanelArrowRef, m.isMediaPanelVisible, m.isStickersIconVisibile, m.isHiddenSymbolAdded, m.isAfterReply, m.isPlayingAudioMessage, m.voiceRecording, m.sendButtonEnabled);

        static PageModel Bump(PageModel m) => With(m, m.replyTo, m.selectionEnabled, m.selectedMessages);

        /// <summary>A stored message as a chat row (sender from the peers known to the page).</summary>
        internal static ChatMessage ToChatMessage(PageModel model, DialogMessage raw) => model.GetChatMessage(raw, null).Value;

        static PageCmd AsyncCmd(FSharpFunc<Unit, FSharpAsync<FSharpOption<Msg>>> work) =>
            Cmd.ofAsyncMsgOption(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(work));

        static PageCmd AsyncCmd(FSharpFunc<Unit, FSharpAsync<Msg>> work) =>
            Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(work));

        internal const string Tag = "ChatPage";

        /// <summary>Half the screen width (panels slide in from there).</summary>
        internal static double halfOfScreenSize => Messenger.Platform.DeviceModule.screenSize.Value.Width / 2;

        /// <summary>Where the first page of history starts: the message to focus (0: the newest).</summary>
        internal sealed class InitLoadingInfo
        {
            public readonly long FocusedMessageId;
            public InitLoadingInfo(long focusedMessageId) { FocusedMessageId = focusedMessageId; }
        }

        internal sealed class FocusedMessageIdLoader : FSharpFunc<Unit, FSharpOption<long>>
        {
            readonly PeerInfo peer;
            internal FocusedMessageIdLoader(PeerInfo peer, PageModel model) { this.peer = peer; }
            public override FSharpOption<long> Invoke(Unit _) => peer.LastFocusedMessageId;
        }

        internal static InitLoadingInfo LoadingInfoFromReadInbox(Lazy<FSharpOption<long>> focused, int readInbox) => new InitLoadingInfo(readInbox);

        internal static InitLoadingInfo DefaultLoadingInfo(PeerInfo peer, Lazy<FSharpOption<long>> focused, Unit _) =>
            new InitLoadingInfo(focused.Value != null ? focused.Value.Value : 0L);

        /// <summary>Called when a fetched page has been added; the page keeps the peer it was opened with.</summary>
        internal sealed class PeerInfoUpdatedHandler : FSharpFunc<PeerInfo, Unit>
        {
            internal PeerInfoUpdatedHandler(PageModel model) { }
            public override Unit Invoke(PeerInfo _) => null;
        }

        /// <summary>
        /// The chat's start: follow the stored messages of this chat (new, deleted, sent/read marks) and commandStream,
        /// load the newest page from the server, restore the draft and mark the chat read.
        /// </summary>
        internal sealed class InitCommandSequence : IEnumerable<PageCmd>
        {
            readonly PeerInfo peer; readonly FSharpFunc<PeerInfo, Unit> onDone;
            internal InitCommandSequence(PeerInfo peer, InitLoadingInfo loadingInfo, FSharpFunc<PeerInfo, Unit> onDone, int state, object current) { this.peer = peer; this.onDone = onDone; }
            public IEnumerator<PageCmd> GetEnumerator()
            {
                long peerId = peer.Id;
                yield return FSharpList<FSharpFunc<FSharpFunc<Msg, Unit>, Unit>>.Cons(FSharpFunc<FSharpFunc<Msg, Unit>, Unit>.FromConverter(dispatch =>
                {
                    Messenger.Shared.Storage.Message.stream.Sub(FSharpFunc<Messenger.Shared.Storage.Message.Operation, Unit>.FromConverter(op =>
                    {
                        switch (op)
                        {
                            case Messenger.Shared.Storage.Message.Operation.Stored st:
                                var mine = st.Item.Where(m => m.Peer == peerId).ToList();
                                if (mine.Count > 0) dispatch.Invoke(Msg.NewAddUnprocessedBatch(mine));
                                break;
                            case Messenger.Shared.Storage.Message.Operation.Deleted d:
                                dispatch.Invoke(Msg.NewDeleteSender(d.Item2.ToList()));
                                break;
                            case Messenger.Shared.Storage.Message.Operation.FieldsChanged f:
                                dispatch.Invoke(Msg.NewMessagesFieldChanged(f.Item.ToList()));
                                break;
                        }
                        return null;
                    }));
                    commandStream.Sub(FSharpFunc<Msg, Unit>.FromConverter(m => dispatch.Invoke(m)));
                    // What the chat's users do (typing…), shown under the title.
                    CommonExtensions.SubscribeToObservable(UserActionStatusManager.stream, FSharpFunc<Tuple<long, int, SendMessageAction, string>, Unit>.FromConverter(a => dispatch.Invoke(Msg.NewChangeUserTyping(a.Item1, a.Item2, a.Item3, a.Item4))));
                    // Peers stored meanwhile (such as a first message's writer, fetched in the background): the chat's own is its title.
                    Messenger.Shared.Storage.PeerData.stream.Sub(FSharpFunc<IEnumerable<PeerData>, Unit>.FromConverter(p => dispatch.Invoke(Msg.NewAddPeersData(true, p.ToList()))));
                    FilePicker.fileStream.Sub(FSharpFunc<IEnumerable<UI.FilePickerArgs>, Unit>.FromConverter(f => dispatch.Invoke(Msg.NewSendDocuments(f.ToList()))));
                    MessageView.mediaLoadedStream.Sub(FSharpFunc<IEnumerable<Tuple<string, Messenger.Models.Media.MediaFileUpdateField>>, Unit>.FromConverter(u => dispatch.Invoke(Msg.NewMediaLoaded(u.ToList()))));
                    return null;
                }), PageCmd.Empty);
                yield return Cmd.ofMsg(Msg.NewFetch(0L, Direction.Backward, onDone));
                yield return Cmd.ofAsyncMsg(global::Async.map(FSharpFunc<FSharpOption<Messenger.Shared.Storage.DraftMessage.StoredDraftMessage>, Msg>.FromConverter(d =>
                    Msg.NewDraftMessage(d == null ? null : FSharpOption<DraftMessageEntry>.Some(d.Value.Draft))), Messenger.Shared.Storage.DraftMessage.getAsync(peerId)));
                yield return MarkRead(peerId);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        static FSharpAsync<T> Then<S, T>(FSharpAsync<S> first, Func<S, FSharpAsync<T>> next) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(first, FSharpFunc<S, FSharpAsync<T>>.FromConverter(x => next(x)));

        /// <summary>
        /// Tells the server the chat is read up to maxId (0: its newest message; the sender then sees its read mark). The server
        /// tells only the app's other sessions, so the stored read mark and unread count (the chats list's row) go down here, and
        /// the read's pts step is taken here (no later difference brings it again, over a newer unread mark).
        /// </summary>
        static PageCmd MarkRead(long peerId, long maxId = 0) =>
            Cmd.ofAsyncMsgOption(Then(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), ip =>
                Then(MtProto.Client.Client.Request.executeAsync((MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current, MtProto.Client.Api.Messages.readHistory(ip, maxId > 0 ? (int)maxId : int.MaxValue)),
                    r =>
                    {
                        if (r.IsOk) Messenger.Update.checkPts(r.ResultValue.Pts, r.ResultValue.PtsCount, "readHistory");
                        return Then(maxId > 0 ? Messenger.Shared.Storage.PeerInfo.setInboxReadAsync(maxId, peerId) : ExtraTopLevelOperators.DefaultAsyncBuilder.Zero(),
                            __ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<Msg>>(null));
                    })));

        /// <summary>A page of history from the server (offset 0: the newest), added to the chat.</summary>
        static PageCmd FetchPage(long peerId, long offsetId, Direction direction, FSharpFunc<PeerInfo, Unit> onDone) =>
            Cmd.ofAsyncMsg(global::Async.map(FSharpFunc<FSharpList<DialogMessage>, Msg>.FromConverter(list => Msg.NewAddUnprocessedBatch(list)),
                Messenger.Storage.MessageStorage.loadFromServer(peerId, 30, offsetId, direction, (MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current)));

        /// <summary>A changed send state (sent, read, failed) written into the row.</summary>
        static void ApplyFields(PageModel model, IEnumerable<Tuple<long, Messenger.Shared.Storage.Message.MessageField>> fields)
        {
            var changed = new List<ChatMessage>();
            foreach (var f in fields)
                if (f.Item2 is Messenger.Shared.Storage.Message.MessageField.SentStatus s && model.messages.GetChatMessage(f.Item1) is { } row)
                {
                    // The read mark stays with the page (a later page of history comes as sent).
                    if (s.Item == SentStatus.Read && (model.peerInfo.ReadOutbox == null || model.peerInfo.ReadOutbox.Value < f.Item1))
                        model.peerInfo = model.peerInfo with { ReadOutbox = FSharpOption<int>.Some((int)f.Item1) };
                    changed.Add(ToChatMessage(model, row.Value.Raw with { SentStatus = s.Item }));
                }
            model.messages.processMessages(changed);
        }

        /// <summary>Scrolls the list (when it is shown) to the message, if the message is loaded.</summary>
        internal static void scrollToMessage(PageModel model, ScrollToPosition pos, long msgId, int additionalIndexOffset, bool animate)
        {
            var index = model.messages.IndexById(msgId);
            var list = model.chatsViewRef.TryValue;
            if (index != null && list != null && list.Value.Interface != null)
                list.Value.Interface.ScrollTo(index.Value + additionalIndexOffset, 0d, pos, animate, 0d);
        }

        /// <summary>Matches a chosen menu text against v.</summary>
        internal sealed class StringEqualityMatcher : FSharpFunc<string, FSharpOption<Unit>>
        {
            readonly string v;
            internal StringEqualityMatcher(string v) { this.v = v; }
            public override FSharpOption<Unit> Invoke(string x) => string.Equals(x, v) ? FSharpOption<Unit>.Some(null) : null;
        }

        /// <summary>The bottom panel's toggle: the panel message, then the mascot's fade if there is one.</summary>
        internal sealed class BottomPanelCommandSequence : IEnumerable<PageCmd>
        {
            readonly Msg message; readonly FSharpOption<Msg> mascot;
            internal BottomPanelCommandSequence(PageModel model, Msg message, FSharpOption<Msg> mascot, int state, object current) { this.message = message; this.mascot = mascot; }
            public IEnumerator<PageCmd> GetEnumerator()
            {
                yield return Cmd.ofMsg(message);
                if (mascot != null) yield return Cmd.ofMsg(mascot.Value);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        internal sealed class PeerIdNotEqual : FSharpFunc<long, bool>
        {
            readonly long peerId;
            internal PeerIdNotEqual(long peerId) { this.peerId = peerId; }
            public override bool Invoke(long id) => id != peerId;
        }

        internal sealed class AddChatMessageToList : FSharpFunc<ChatMessageCommon, Unit>
        {
            readonly List<ChatMessageCommon> list;
            internal AddChatMessageToList(List<ChatMessageCommon> list) { this.list = list; }
            public override Unit Invoke(ChatMessageCommon m) { if (!list.Any(x => x.Id == m.Id)) list.Add(m); return null; }
        }

        internal sealed class LogSelectionChange : OptimizedClosures.FSharpFunc<bool, FSharpOption<ChatMessageCommon>, Unit>
        {
            readonly FSharpFunc<bool, FSharpFunc<FSharpOption<ChatMessageCommon>, Unit>> log;
            internal LogSelectionChange(FSharpFunc<bool, FSharpFunc<FSharpOption<ChatMessageCommon>, Unit>> log) { this.log = log; }
            public override Unit Invoke(bool enabled, FSharpOption<ChatMessageCommon> msg) => log.Invoke(enabled).Invoke(msg);
        }

        /// <summary>A sent media keeps the draft's text but no longer replies.</summary>
        internal sealed class KeepDraftEntry : FSharpFunc<DraftMessageEntry, DraftMessageEntry>
        {
            public override DraftMessageEntry Invoke(DraftMessageEntry d) => d with { ReplyToMsgId = null };
        }

        internal sealed class DraftMessageCopier : FSharpFunc<DraftMessageEntry, DraftMessageEntry>
        {
            public override DraftMessageEntry Invoke(DraftMessageEntry d) => d with { ReplyToMsgId = null };
        }

        internal sealed class EditorFocusFunc : FSharpFunc<TextEditorView, Unit>
        {
            public override Unit Invoke(TextEditorView editor) { editor.Focus(); return null; }
        }

        /// <summary>The stored draft of the chat, if any.</summary>
        internal static FSharpAsync<FSharpOption<DraftMessageEntry>> getFormattedDraft(PeerInfo peer) =>
            global::Async.map(FSharpFunc<FSharpOption<Messenger.Shared.Storage.DraftMessage.StoredDraftMessage>, FSharpOption<DraftMessageEntry>>.FromConverter(d =>
                d == null ? null : FSharpOption<DraftMessageEntry>.Some(d.Value.Draft)), Messenger.Shared.Storage.DraftMessage.getAsync(peer.Id));

        /// <summary>The reply context of a chat row (the row itself; its sender is already in the row).</summary>
        internal static FSharpAsync<ReplyContext> getReplyToData(ChatMessage msg, System.Collections.Concurrent.ConcurrentDictionary<long, PeerData> peersData) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Return(new ReplyContext(msg));

        /// <summary>The id of the message being replied to, if any.</summary>
        internal static FSharpOption<int> replyToMessageId(PageModel model, Unit _) =>
            model.replyTo == null ? null : FSharpOption<int>.Some((int)model.replyTo.Value.msg.Id);

        /// <summary>Reply: the editor gets the focus.</summary>
        internal sealed class ReplyEditorUpdater : FSharpFunc<TextEditorView, Unit>
        {
            internal ReplyEditorUpdater(PageModel model) { }
            public override Unit Invoke(TextEditorView editor) { editor.Focus(); return null; }
        }

        /// <summary>A restored draft's text goes into the editor.</summary>
        internal sealed class DraftEditorRestorer : FSharpFunc<TextEditorView, Unit>
        {
            readonly FSharpOption<DraftMessageEntry> draft;
            internal DraftEditorRestorer(FSharpOption<DraftMessageEntry> draft) { this.draft = draft; }
            public override Unit Invoke(TextEditorView editor) { editor.Text = draft == null ? string.Empty : draft.Value.Message; return null; }
        }

        /// <summary>A restored draft that replied to a message restores the reply (once the message is in the chat).</summary>
        internal sealed class RestoredDraftComputation : FSharpFunc<Unit, FSharpAsync<FSharpOption<Msg>>>
        {
            readonly PageModel model; readonly FSharpOption<DraftMessageEntry> draft;
            internal RestoredDraftComputation(PageModel model, FSharpOption<DraftMessageEntry> draft) { this.model = model; this.draft = draft; }
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit _)
            {
                var reply = draft != null && draft.Value.ReplyToMsgId != null && model.replyTo == null ? model.messages.GetChatMessage(draft.Value.ReplyToMsgId.Value) : null;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(reply == null ? null : FSharpOption<Msg>.Some(Msg.NewSetReplyContext(new ReplyContext(reply.Value))));
            }
        }

        internal sealed class RestoredChatComputation : FSharpFunc<Unit, FSharpAsync<FSharpOption<Msg>>>
        {
            internal RestoredChatComputation(PageModel model) { }
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<Msg>>(null);
        }

        /// <summary>The chat's user's status (online, last seen) changed.</summary>
        internal static PageModel UpdateUserStatus(PageModel model, FSharpOption<Tuple<int, UserStatus>> status, Unit _)
        {
            model.userActivity = new UserActivityType(UserStatusType.NewSingle(status.Value.Item2), model.userActivity.actionType);
            return Bump(model);
        }

        /// <summary>The chat's user is typing (or stopped).</summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> SendAction(PageModel model, SendMessageAction action, Unit _)
        {
            model.userActivity = new UserActivityType(model.userActivity.statusType, UserActionType.NewSingle(action));
            return Ret(Bump(model), PageCmd.Empty);
        }

        /// <summary>
        /// Sends a text through the message queue: the queue stores it at once as pending (the chat shows it),
        /// sends it with its random id (again while the server can't be reached) and moves it to the server's id.
        /// </summary>
        internal static PageCmd SendText(long peerId, string text, FSharpOption<int> replyTo)
        {
            long randomId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
            return Cmd.ofAsyncMsgOption(Then(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), ip =>
                Then(Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMessage(
                        new MtProto.Api.Scheme.Params.Messages_SendMessage(false, false, false, true, ip, replyTo, text, randomId, null, null, null)), Messenger.Shared.Client.current),
                    _ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<Msg>>(null))));
        }

        /// <summary>A photo from the gallery (the picker publishes it) sent as an uploaded photo through the queue.</summary>
        static FSharpAsync<FSharpOption<Msg>> SendPickedPhoto(long peerId) => FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
        {
            var picked = new System.Threading.Tasks.TaskCompletionSource<UI.MediaPath>();
            using (Messenger.MediaPicker.imageStream.Sub(FSharpFunc<UI.MediaPath, Unit>.FromConverter(p => { picked.TrySetResult(p); return null; })))
            {
                await FSharpAsync.StartAsTask(Messenger.MediaPicker.fromGallery, null, null);
                if (await System.Threading.Tasks.Task.WhenAny(picked.Task, System.Threading.Tasks.Task.Delay(30000)) != picked.Task) return (FSharpOption<Msg>)null;
            }
            var path = picked.Task.Result;
            // A video from the gallery goes as a video document: its length as the picker gives it, its width and height unknown (0).
            if (Messenger.Shared.ApiExtensions.MimeTypes.getMimeType(System.IO.Path.GetExtension(path.FileName)).StartsWith("video/"))
            {
                var video = DocumentAttribute.NewDocumentAttributeVideo(new DocumentAttributeVideo(false, true, path.fileType is UI.FileType.Video v ? (int)v.duration : 0, 0, 0));
                var request = await FSharpAsync.StartAsTask(Helpers.singleMedia(path.FileName, path.Path, new[] { video }, peerId, null, "", null), null, null);
                await FSharpAsync.StartAsTask(Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(request), Messenger.Shared.Client.current), null, null);
                return (FSharpOption<Msg>)null;
            }
            long randomId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
            string md5;
            using (var f = System.IO.File.OpenRead(path.Path)) md5 = Convert.ToHexString(Messenger.Core.Hash.md5(f)).ToLowerInvariant();
            var link = await FSharpAsync.StartAsTask(Helpers.getFileLinkForMd5(randomId, path.FileName, path.Path, FileLinkType.Photo, md5), null, null);
            var ip = await FSharpAsync.StartAsTask(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), null, null);
            var media = InputMedia.NewInputMediaUploadedPhoto(new InputMediaUploadedPhoto(InputFile.NewInputFileEntry(new InputFileEntry(link.Id, 0, path.FileName, md5)), null, null));
            await FSharpAsync.StartAsTask(Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(
                new MtProto.Api.Scheme.Params.Messages_SendMedia(false, false, true, ip, null, media, "", randomId, null, null, null)), Messenger.Shared.Client.current), null, null);
            return (FSharpOption<Msg>)null;
        }));

        public static Tuple<PageModel, PageCmd, NavigationMessage> update(Msg msg, PageModel model)
        {
            var none = PageCmd.Empty;
            switch (msg)
            {
                case Msg.InitContext x:
                    return InitChat(model, x.Item2, x.Item1, null);
                case Msg.AddBatch x:
                    model.messages.processMessages(x.messages);
                    if (x.onDone != null) x.onDone.Invoke(model.peerInfo);
                    return Ret(Bump(model), none);
                case Msg.AddUnprocessedBatch x:
                {
                    var mine = x.Item.Where(m => m.Peer == model.chatId).ToList();
                    model.messages.processMessages(mine.Select(m => ToChatMessage(model, m)).ToList());
                    long newestIncoming = mine.Where(m => m.Message is MtProto.Api.Scheme.Common.Message.MessageEntry e && !e.Item.Out).Select(m => m.Id).DefaultIfEmpty().Max();
                    // Rows name their sender (service lines also who acted): they are made again once the page has that peer's data.
                    var services = mine.Where(m => !Messenger.Storage.ChatStorage.getSendersIdsToLoad(model, new[] { m }).IsEmpty).ToList();
                    return Ret(Bump(model), ListModule.Append(newestIncoming > 0 ? MarkRead(model.chatId, newestIncoming) : none,
                        services.Count == 0 ? none : Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LoadChatMessagesAsync(model, services)))));
                }
                case Msg.Fetch x:
                    return Ret(model, FetchPage(model.chatId, x.offsetId, x.Item2, x.onDone));
                case Msg.MessagesFieldChanged x:
                    ApplyFields(model, x.Item);
                    return Ret(Bump(model), none);
                case Msg.AddPeersData x:
                {
                    var upsert = new PeerUpsert(model, x.checkExists);
                    foreach (var pd in x.data) upsert.Invoke(pd);
                    var own = x.data.FirstOrDefault(new SamePeerPredicate(model).Invoke);
                    if (own != null) model.peerData = own;
                    return Ret(own != null ? Bump(model) : model, none);
                }
                case Msg.DeleteSender x:
                    model.messages.RemoveRange(x.Item);
                    return Ret(Bump(model), none);
                case Msg.DraftInput x:
                    // Text typed (not a restored draft) tells the other side, as recording a voice message does.
                    if (!string.IsNullOrEmpty(x.Item) && x.Item != model.draftMessage?.Value.Message)
                        UserActionStatusManager.processUserAction(SendMessageAction.SendMessageTypingAction, model.chatId);
                    // An emptied input drops the draft (also after a send, when the input is cleared).
                    return Ret(string.IsNullOrEmpty(x.Item) ? (model.draftMessage == null ? model : ClearDraft(model, null)) : SaveDraftText(model, x.Item, null), none);
                case Msg.ChangeUserTyping x:
                    return UpdateTypingUser(model, x.Item2, x.Item1, x.Item4, x.Item3, null);
                case Msg.DraftMessage x:
                    return RestoreDraft(model, x.Item, null);
                case Msg.SetReplyContext x:
                    return SetReplyDraft(model, x.Item, null);
                case Msg.SetSelectionEnabled x:
                    return SetSelectionEnabled(model, x.Item2, x.enabled, null);
                case Msg.SelectMessage x:
                {
                    var selected = new List<ChatMessageCommon>(model.selectedMessages.Where(m => m.Id != x.Item2.Id));
                    if (x.selected) selected.Add(x.Item2);
                    return Ret(With(model, model.replyTo, selected.Count > 0, selected), none);
                }
                case Msg.Delete x:
                    return Ret(model, AsyncCmd(new DeleteMessagesFromModel(model, x.revoke, new[] { x.id })));
                case Msg.DeleteMultiple x:
                    return Ret(With(model, model.replyTo, false, new List<ChatMessageCommon>()), AsyncCmd(new DeleteMessagesFromModel(model, x.revoke, x.ids)));
                case Msg.DeleteBatch x:
                    model.messages.RemoveRange(x.ids);
                    return Ret(Bump(model), none);
                case Msg.SetReadHistory _:
                    return Ret(Bump(model), none);
                case Msg.Forward x:
                    // The forward page picks the chats (the messages go with it), so selecting ends here.
                    return Tuple.Create(With(model, model.replyTo, false, new List<ChatMessageCommon>()), none, NavigationMessage.NewShowHoverPage(HoverPage.NewForward(x.Item, FSharpOption<FSharpFunc<Unit, Unit>>.Some(new DisableSelectionHandler()))));
                case Msg.SendSticker x:
                {
                    // A sticker from the panel goes through the queue like a text (the queue stores it as pending).
                    long randomId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
                    long peerId = model.chatId;
                    return Ret(model, Cmd.ofAsyncMsgOption(Then(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), ip =>
                        Then(Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendSticker(
                                new MtProto.Api.Scheme.Params.Messages_SendMedia(false, false, false, ip, replyToMessageId(model, null), x.Item1, "", randomId, null, null, null), x.Item2), Messenger.Shared.Client.current),
                            _ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<Msg>>(null)))));
                }
                case Msg.MediaLoaded x:
                {
                    // The files that came: the rows of their media are made again with them.
                    foreach (var u in x.item)
                        model.media[u.Item1] = (model.media.TryGetValue(u.Item1, out var f) ? f : new Messenger.Models.Media.MediaFile(null, null, null, null)).updateField(u.Item2);
                    var keys = new HashSet<string>(x.item.Select(u => u.Item1));
                    model.messages.processMessages(model.messages.cachedValues.OfType<ChatMessage.Common>().Where(c => c.item.Media != null
                        && keys.Contains(FSharpFunc<long, MtProto.Api.Scheme.Common.MessageMedia>.InvokeFast(Messenger.Storage.MediaStorage.getMessageMediaHash, c.item.Id, c.item.Media.Value.Item1)?.Value)).Select(c => ToChatMessage(model, c.item.Raw)).ToList());
                    return Ret(Bump(model), none);
                }
                case Msg.PrepareUrl x when x.Item != null && System.Uri.TryCreate(x.Item.Value.Url, System.UriKind.Absolute, out var uri):
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewWebPage(uri)));
                case Msg.SendDocuments x:
                    // Picked files go as documents through the queue (it uploads them).
                    return Ret(model, ListModule.Concat(x.Item.Select(f => Cmd.ofAsyncMsgOption(Then(Helpers.singleMedia(f.Name, f.fileLocation, new DocumentAttribute[0], model.chatId, null, "", null), req =>
                        Then(Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(req), Messenger.Shared.Client.current), _ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<Msg>>(null))))).ToList()));
                case Msg.ShowLocation x:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewLocation(x.Item.Lat, x.Item.Long)));
                case Msg.SaveFileToDownloads x when FileSaveToDownloads.Current != null && x.Item.Media != null:
                {
                    // A downloaded file is copied to Downloads under its name; "Saving..." shows the progress meanwhile.
                    var m = x.Item.Media.Value.Item1;
                    var key = FSharpFunc<long, MessageMedia>.InvokeFast(Messenger.Storage.MediaStorage.getMessageMediaHash, x.Item.Id, m)?.Value;
                    var path = key != null && model.media.TryGetValue(key, out var file) ? MessageView.LocalPath(file) : null;
                    var doc = Messenger.Shared.SystemTypes.document(m);
                    if (path == null || doc == null) return Ret(model, none);
                    var name = doc.Value.Attributes.OfType<DocumentAttribute.DocumentAttributeFilename>().Select(a => a.Item.FileName).FirstOrDefault() ?? System.IO.Path.GetFileName(path);
                    var bar = model.progressSaveFile.progressBar;
                    model.progressSaveFile = new SaveFileToDownloads(true, bar);
                    var progress = FSharpFunc<double, Unit>.FromConverter(p => { Device.BeginInvokeOnMainThread(() => { if (bar.TryValue != null) bar.Value.Progress = p; }); return null; });
                    return Ret(Bump(model), Cmd.ofAsyncMsg(global::Async.map(FSharpFunc<FSharpResult<string, string>, Msg>.FromConverter(Msg.NewSaveFileToDownloadsResult),
                        FSharpFunc<FSharpFunc<double, Unit>, string>.InvokeFast(FileSaveToDownloads.Current.Value.SaveToDownloads, progress, path, name))));
                }
                case Msg.SaveFileToDownloadsResult x:
                    model.progressSaveFile = new SaveFileToDownloads(false, model.progressSaveFile.progressBar);
                    UI.Toast.showToast(x.Item.IsOk ? x.Item.ResultValue : x.Item.ErrorValue, UI.Toast.TypeToast.Long);
                    return Ret(Bump(model), none);
                case Msg.OpenMedia x:
                    return Tuple.Create(model, none, NavigationMessage.NewShowHoverPage(HoverPage.NewMedia(x.peerId, FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(x.messageMedia), x.messageId)));
                // Voice: the microphone pressed (the permission, then the recorder starts), released (stop and send),
                // locked, cancelled; the recorder's states come back as SetVoiceMessageState. StopVoiceRecording's fields:
                // (fromBack, navigation, needSendVoice, cancelled): the released microphone sends, leaving the page keeps the file.
                case Msg.StopVoiceRecording x:
                    return StopVoiceRecording(model, x.Item3, x.Item2, x.Item1, x.Item4, null);
                case Msg.SetVoiceMessageState _:
                    return SetVoiceMessageState(msg, model, null);
                case Msg.DeleteVoice x:
                    return StopVoiceRecording(model, false, x.Item1, false, true, null);
                // A tapped voice row plays (its pause glyph) until tapped again or played to its end (forced off); its row and the one playing before are made again.
                case Msg.AudioMessageTapped x:
                    return update(Msg.NewForceAudioMessageTapped(!(model.isPlayingAudioMessage.Item1 && model.isPlayingAudioMessage.Item2 == x.msgId), x.msgId), model);
                case Msg.ForceAudioMessageTapped x:
                {
                    long before = model.isPlayingAudioMessage.Item2;
                    model.isPlayingAudioMessage = Tuple.Create(x.IsForced, x.msgId);
                    model.messages.processMessages(model.messages.cachedValues.OfType<ChatMessage.Common>().Where(c => c.item.Id == x.msgId || c.item.Id == before).Select(c => ToChatMessage(model, c.item.Raw)).ToList());
                    return Ret(Bump(model), none);
                }
                case Msg.GoToPeerProfilePage x:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewChatProfile(x.Item)));
                case Msg.Navigate x:
                    return Tuple.Create(model, none, NavigationMessage.NewPush(x.Item1));
                default:
                    if (msg.IsSendMessage)
                    {
                        string text = model.draftMessage == null ? string.Empty : model.draftMessage.Value.Message.Trim();
                        if (text.Length == 0) return Ret(model, none);
                        var replyTo = model.replyTo == null ? null : FSharpOption<int>.Some((int)model.replyTo.Value.msg.Id);
                        OptionModule.Iterate(new DraftEditorRestorer(null), model.inputRef.TryValue);
                        return Ret(With(ClearDraft(model, null), null, model.selectionEnabled, model.selectedMessages), SendText(model.chatId, text, replyTo));
                    }
                    if (msg.IsForwardSelected && model.selectedMessages.Count > 0)
                        return update(Msg.NewForward(ListModule.OfSeq(model.selectedMessages.Select(m => m.Raw))), model);
                    // The attach sheet: photo or video, a file, the location.
                    if (msg.IsShowAttachActions)
                        return Ret(model, Cmd.ofAsyncMsgOption(new ActionSheetComputation(new[] { global::Localization.Resources.ChatPage_PhotoOrVideo, global::Localization.Resources.ChatPage_Documents, global::Localization.Resources.ChatPage_Location, global::Localization.Resources.AttachContact }).Invoke(null)));
                    if (msg.IsSendLocation)
                        return Ret(model, Cmd.ofAsyncMsgOption(SendLocationPage.sendCurrentAsync(model.chatId)));
                    if (msg.IsAddMedia)
                        return Ret(model, Cmd.ofAsyncMsgOption(SendPickedPhoto(model.chatId)));
                    // A group's call: the camera and the microphone, then the group call page (Navigate).
                    if (msg.IsMakeGroupCall)
                        return Ret(model, Cmd.ofAsyncMsgOption(new RequestVideoCallPermission(model).Invoke(null)));
                    if (msg.IsGoToProfilePage)
                        return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewChatProfile(model.peerData)));
                    if (msg.IsCloseReply)
                        return Ret(With(model, null, model.selectionEnabled, model.selectedMessages), none);
                    // Contact (attach sheet): the contacts hover sends the chosen one (a sent contact drops the reply).
                    if (msg.IsOpenSendContact)
                        return Tuple.Create(model, none, NavigationMessage.NewShowHoverPage(HoverPage.NewSendContact(model.chatId, model.draftMessage, FuncConvert.FromAction<Unit>(_ => commandStream.Pub(Msg.CloseReply)))));
                    // The sticker icon: the bottom panel opens (NoStickers first) or closes.
                    if (msg.IsToggleStickersBottomPanel)
                        return ToggleBottomPanel(model, null);
                    if (msg.IsOpenBottomPanel)
                        return OpenStickersPanel(model, null);
                    if (msg.IsCloseStickersBottomPanel)
                        return CloseStickersPanel2(model, null);
                    if (msg.IsPrepareRecording)
                        return Ret(model, Cmd.ofAsyncMsgOption(Then(Messenger.Platform.Permissions.requestPermission.Invoke(Messenger.Platform.Permissions.Permission.RecordVoice),
                            r => AsyncValue(r.IsOk ? FSharpOption<Msg>.Some(Msg.StartRecording) : null))));
                    if (msg.IsStartRecording)
                        return Ret(model, AsyncCmd(new ModelAsyncMessage(model)));
                    if (msg.IsInfiniteRecording)
                        return ResetWithHaptic(model, null);
                    if (msg.IsSendVoice && model.voiceRecording.recordingState is Messenger.Platform.AudioRecorder.State.Recorded recorded)
                        return ResetVoiceRecorder(model, null, AsyncCmd(new AudioRecordingContext(model, recorded.Item)));
                    // Media, stickers, calls and the panels are a later issue.
                    return Ret(model, none);
            }
        }

        /// <summary>
        /// The chat in the page's own layout (PageViewGenerator: the grid of title, history and panel, then the mention
        /// overlay and the saving frame): the history (newest at the bottom, older pages on scroll), the reply line and the
        /// input with Send, or the selection's actions.
        /// </summary>
        public static ViewElement view(PageModel model, FSharpFunc<Msg, Unit> dispatch)
        {
            var rows = new List<ViewElement>();
            foreach (var m in Enumerable.Reverse(model.messages.cachedValues))
                rows.Add(messageRow(model, m, dispatch));
            Action older = () => { if (model.messages.FirstMessageId != null) dispatch.Invoke(Msg.NewFetch(model.messages.FirstMessageId.Value, Direction.Backward, new PeerInfoUpdatedHandler(model))); };
            if (model.messages.FirstMessageId != null)
                rows.Insert(0, View.Button(text: "…", command: older));
            // Scrolled to the top: the next older page (the list and dispatch stay the same for the page's life).
            var messagesView = View.ScrollView(content: View.StackLayout(children: rows, padding: new Thickness(8)), verticalOptions: LayoutOptions.FillAndExpand,
                created: FuncConvert.FromAction<object>(sv => ((ScrollView)sv).Scrolled += (_, e) => { if (e.ScrollY <= 0) older(); }));
            var titleText = View.Label(text: model.peerData.Title.Fullname, fontAttributes: FontAttributes.Bold, margin: new Thickness(12, 8, 12, 0));
            // A group's header offers the group call; the chat's user typing (any action, as the chats list says) shows under
            // the title; tapping the title opens the peer's profile.
            var heading = Messenger.Shared.SystemTypes.Peer.TryGetChatId(model.chatId) == null ? titleText : View.StackLayout(orientation: StackOrientation.Horizontal, spacing: 0, children: new[] { titleText,
                Views.icon(true, new Thickness(4, 0), Icons.newCallCircuit.Item1, Icons.newCallCircuit.Item2, FuncConvert.FromAction(() => dispatch.Invoke(Msg.MakeGroupCall)), null) });
            bool typing = model.userActivity.actionType is UserActionType.Single action && !action.Item.IsSendMessageCancelAction;
            var title = View.StackLayout(children: typing ? new[] { heading, View.Label(text: "typing…", margin: new Thickness(12, 0)) } : new[] { heading }, spacing: 0, gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(Msg.GoToProfilePage)) });
            var attribs = new AttributesBuilder(1);
            attribs.Add(ViewAttributes.ChildrenAttribKey, SeqModule.ToArray(new PageViewGenerator(model, dispatch, messagesView, titleText, null, title, null, 0, null)));
            return ViewElement.Create<AbsoluteLayout>(new AbsoluteLayoutFactory(), new AbsoluteLayoutUpdater(), new AbsoluteLayoutAttachedUpdater(), attribs);
        }

        /// <summary>The bottom of the page: the reply line and the input with Send, or the selection's actions.</summary>
        internal static ViewElement inputPanel(PageModel model, FSharpFunc<Msg, Unit> dispatch)
        {
            var bottom = new List<ViewElement>();
            bottom.Add(VoicePanel.recordingPanel(model, dispatch));
            if (model.replyTo != null)
                bottom.Add(View.Label(text: "↪ " + model.replyTo.Value.msg.Raw.Text, gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(Msg.CloseReply)) }));
            if (model.selectionEnabled)
            {
                var ids = model.selectedMessages.Select(m => m.Id).ToArray();
                bottom.Add(View.StackLayout(orientation: StackOrientation.Horizontal, children: new[] {
                    View.Button(text: global::Localization.Resources.ForwardPage_Forward, command: () => dispatch.Invoke(Msg.ForwardSelected)),
                    View.Button(text: global::Localization.Resources.ChatPage_DeleteForMe, command: () => dispatch.Invoke(Msg.NewDeleteMultiple(ids, false))),
                    View.Button(text: global::Localization.Resources.ChatPage_DeleteForEveryone, command: () => dispatch.Invoke(Msg.NewDeleteMultiple(ids, true))),
                    View.Button(text: global::Localization.Resources.Common_Cancel, command: () => dispatch.Invoke(Msg.NewSetSelectionEnabled(false, null))) }));
            }
            else
            {
                var editorAttribs = new AttributesBuilder(5);
                editorAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
                editorAttribs.Add(ViewAttributes.PlaceholderAttribKey, global::Localization.Resources.ChatPage_Message);
                editorAttribs.Add(ViewAttributes.TextAttribKey, model.draftMessage == null ? string.Empty : model.draftMessage.Value.Message);
                editorAttribs.Add(ViewAttributes.TextChangedAttribKey, new EventHandler<TextChangedEventArgs>((_, e) => dispatch.Invoke(Msg.NewDraftInput(e.NewTextValue ?? string.Empty))));
                editorAttribs.Add(ViewElement.RefAttribKey, model.inputRef.Unbox);
                var editor = ViewElement.Create<TextEditorView>(FuncConvert.FromFunc(() => new TextEditorView()),
                    FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, TextEditorView>((p, c, t) => ViewBuilders.UpdateEditor(p, c, t)),
                    FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>.FromConverter(k => FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, object>((p, c, t) => ViewBuilders.UpdateEditorAttachedProperties(k, p, c, t))),
                    editorAttribs);
                bottom.Add(View.StackLayout(orientation: StackOrientation.Horizontal, children: new[] {
                    Commands.stickers(new Thickness(4, 0), dispatch, null, model.inputRef),
                    Views.icon(true, new Thickness(4, 0), Icons.fileCircuit.Item1, Icons.fileCircuit.Item2, FuncConvert.FromAction(() => dispatch.Invoke(Msg.ShowAttachActions)), null),
                    editor,
                    View.Button(text: global::Localization.Resources.ChatPage_Send, command: () => dispatch.Invoke(Msg.SendMessage)),
                    Commands.microphone(dispatch, model) }));
                // The sticker panel the navigation opened for this chat (the page's own shell doesn't show it).
                var shown = model.stickerPanelEnabled ? Messenger.AppPageCache.getAnyType(AppPage.NewChat(model)) : null;
                if (shown != null && shown.Value.stickerPanelPage.IsOpen && shown.Value.stickerPanelPage.model != null)
                    bottom.Add(shown.Value.stickerPanelPage.model.Value.view.Invoke(null));
            }
            return View.StackLayout(children: bottom, padding: new Thickness(0, 8, 0, 0)).WithAttribute(ViewElement.RefAttribKey, model.messagePanelRef.Unbox);
        }

        /// <summary>One row: a select box, the message it replies to, then the bubble (its text and time with the send mark: … pending, ✓ sent, ✓✓ read).</summary>
        static ViewElement messageRow(PageModel model, ChatMessage m, FSharpFunc<Msg, Unit> dispatch)
        {
            if (!(m is ChatMessage.Common common))
                return View.Label(text: ((ChatMessage.Service)m).item2, horizontalTextAlignment: TextAlignment.Center);
            var c = common.item;
            MessageView.fetchMedia(c);
            bool selected = model.selectedMessages.Any(x => x.Id == c.Id);
            var replyTo = c.Raw.Message is MtProto.Api.Scheme.Common.Message.MessageEntry e && e.Item.ReplyToMsgId != null
                ? model.messages.GetChatMessage(e.Item.ReplyToMsgId.Value) : null;
            Action reply = () => dispatch.Invoke(Msg.NewSetReplyContext(new ReplyContext(m)));
            Action select = () => dispatch.Invoke(model.selectionEnabled ? Msg.NewSelectMessage(!selected, c) : Msg.NewSetSelectionEnabled(true, FSharpOption<ChatMessageCommon>.Some(c)));
            var lines = new List<ViewElement>();
            if (replyTo != null) lines.Add(View.Label(text: "↪ " + replyTo.Value.Raw.Text));
            // The bubble's own parts (sender in groups, forwarded from, text, media), then its time with the send mark.
            var info = Messenger.SharedControls.DefaultMessageView.messageInfo<Unit>(c.IsOutgoing, c.SentStatus, c.ViewsCount, c.Date, c.AuthorSignature, false);
            lines.AddRange(new MessageView.MessageElementsSequence(dispatch, new FSharpRef<ChatMessageCommon>(c), c, info, !c.IsOutgoing, false,
                !string.IsNullOrWhiteSpace(c.Text), false, new Thickness(12, 4), null, 0, null));
            // Videos, voice messages and files show the time in their own view; text, photos, stickers, GIFs, places and contacts get it at the end.
            var media = c.Media?.Value.Item1;
            if (media == null || Messenger.Shared.SystemTypes.document(media) == null || Messenger.Shared.SystemTypes.sticker(media) != null
                || Messenger.Shared.SystemTypes.TryGetDocument(media) == null && Messenger.Shared.SystemTypes.gif(media) != null)
                lines.Add(info);
            // Tapping the text replies to it; the box in front selects it (and starts selecting).
            return View.StackLayout(orientation: StackOrientation.Horizontal, padding: new Thickness(8, 4),
                horizontalOptions: c.IsOutgoing ? LayoutOptions.End : LayoutOptions.Start,
                backgroundColor: selected ? Color.LightBlue : Color.Transparent,
                children: new[] {
                    View.Label(text: selected ? "☑" : "☐", gestureRecognizers: new[] { View.TapGestureRecognizer(select) }),
                    View.StackLayout(children: lines, spacing: 0, gestureRecognizers: new[] { View.TapGestureRecognizer(reply) }) });
        }
    }
}
