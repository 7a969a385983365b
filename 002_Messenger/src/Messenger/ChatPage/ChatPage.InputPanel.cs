/*
 * Update handlers for the chat page's input panel, plus two small helpers. Most methods take the
 * current page model and return a triple of a new model, a list of Fabulous commands (functions
 * that receive a dispatch callback) and a navigation message for the host. Each new model is built
 * by passing every field of the old one to the constructor and replacing only the slots the action
 * concerns: the draft, the reply target, the selection flag, the sticker panel flag or the input
 * panel flags. Side effects come from an F# async started at once, from returned commands the
 * runtime dispatches, or, on iOS, from direct calls on the editor view. selectedMessages is a
 * mutable list shared by old and new models, so selection changes are made on it in place.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Messenger.Models.ChatPage;
using Messenger.Models.ChatPage.State;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using XamarinMessage = Messenger.ChatPage.Model.Message;

namespace Messenger.ChatPage
{
    using PageModel = Messenger.Models.ChatPage.Model;
    public static partial class ChatPage
    {
        /// <summary>
        /// Starts sending the media in the background and returns right away, so the returned model
        /// does not wait for the send to finish. The draft is passed through KeepDraftEntry and the
        /// reply target is cleared.
        /// </summary>
        internal static Tuple<PageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage> SendMedia(PageModel model, InputMedia media, DocumentEntry doc, Unit copyOfStruct)
        {
            // Delay wraps the work so that building the computation runs nothing; the send only
            // begins when Start is called on the next line.
            FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay((FSharpFunc<Unit, FSharpAsync<Unit>>)new DelayedMediaSend(model, media, doc));
            // A null option here means no cancellation token is given, so the default one is used;
            // the computation is not awaited.
            FSharpAsync.Start(computation, null);
            // OptionModule.Map runs only when a draft exists; a None draft stays None.
            FSharpOption<DraftMessageEntry> draft = OptionModule.Map((FSharpFunc<DraftMessageEntry, DraftMessageEntry>)new KeepDraftEntry(), model.draftMessage);
            // The twentieth constructor argument is the reply target; passing null sets it to
            // None, so a pending reply is dropped once media is sent. No commands and a NoOp
            // navigation are returned.
            return Tuple.Create(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, draft, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, null, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled), FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Turns message selection on or off and records the given message as selected when turning
        /// it on.
        /// </summary>
        internal static Tuple<PageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage> SetSelectionEnabled(PageModel model, FSharpOption<ChatMessageCommon> msg, bool enabled, Unit copyOfStruct)
        {
            if (!enabled)
            {
                // Turning selection off empties the shared list in place, so every model holding
                // this list sees it empty.
                model.selectedMessages.Clear();
                // TrimExcess releases the list's spare capacity after the Clear.
                model.selectedMessages.TrimExcess();
            }
            else
            {
                List<ChatMessageCommon> selected = model.selectedMessages;
                // Iterate calls the adder only when msg is Some; enabling with None keeps the
                // current selection as it is.
                OptionModule.Iterate((FSharpFunc<ChatMessageCommon, Unit>)new AddChatMessageToList(selected), msg);
            }
            // kprintf turns the format into a curried logger at Trace level: %b prints the flag
            // and %A prints the option in structural form, for example "Enabled selection: true;
            // Some (...)".
            FSharpFunc<bool, FSharpFunc<FSharpOption<ChatMessageCommon>, Unit>> logSend = Log.kprintf(Tag, (PrintfFormat<FSharpFunc<bool, FSharpFunc<FSharpOption<ChatMessageCommon>, Unit>>, Unit, string, Unit>)new PrintfFormat<FSharpFunc<bool, FSharpFunc<FSharpOption<ChatMessageCommon>, Unit>>, Unit, string, Unit, Tuple<bool, FSharpOption<ChatMessageCommon>>>("Enabled selection: %b; %A"), Log.LogType.Trace);
            // InvokeFast applies both curried arguments in one call instead of two nested Invoke
            // calls.
            FSharpFunc<bool, FSharpOption<ChatMessageCommon>>.InvokeFast<Unit>((FSharpFunc<bool, FSharpFunc<FSharpOption<ChatMessageCommon>, Unit>>)new LogSelectionChange(logSend), enabled, msg);
            // Only the selectionEnabled slot takes the new value; selectedMessages is the same
            // list instance that was changed above.
            return Tuple.Create(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, enabled, model.selectedMessages, model.participants, model.draftMessage, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled), FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Builds a delayed async for the given message and string; nothing runs until a caller
        /// starts or awaits the returned computation.
        /// </summary>
        internal static FSharpAsync<FSharpOption<T>> RunMessageAsync<T>(ChatMessageCommon msg, string x)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay((FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>)new DelayedMessageLookup<T>(msg, x));
        }

        /// <summary>
        /// Returns a function from string to unit option built from v. This is the function shape
        /// that F# uses for a partial active pattern.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal static FSharpFunc<string, FSharpOption<Unit>> CreateTextHandler(string v)
        {
            return new StringEqualityMatcher(v);
        }

        /// <summary>
        /// Opens or closes the bottom panel depending on the current sticker panel state, and flips
        /// the sticker panel flag in the model.
        /// </summary>
        internal static Tuple<PageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage> ToggleBottomPanel(PageModel model, Unit copyOfStruct)
        {
            XamarinMessage message;
            // When the stickers panel is open the message closes it; otherwise the message opens
            // the bottom panel.
            if (model.stickersPanelOpened)
            {
                XamarinMessage message1 = XamarinMessage.CloseStickersBottomPanel;
                message = message1;
            }
            else
            {
                XamarinMessage message1 = XamarinMessage.OpenBottomPanel;
                message = message1;
            }
            FSharpOption<XamarinMessage> message3;
            // Only for a new chat is a mascot fade message added, carrying the panel state from
            // before the toggle. For example, with the panel open it carries true together with
            // CloseStickersBottomPanel.
            if (model.NewChat)
            {
                FSharpOption<XamarinMessage> fSharpOption = FSharpOption<XamarinMessage>.Some(XamarinMessage.NewFadeMascot(model.stickersPanelOpened));
                message3 = fSharpOption;
            }
            else
            {
                // A null option is None, so chats that are not new get no fade message.
                message3 = null;
            }
            // The sequence object receives both messages and yields command lists, which are
            // gathered into a list of lists for batching.
            FSharpList<FSharpList<FSharpFunc<FSharpFunc<XamarinMessage, Unit>, Unit>>> commands = SeqModule.ToList((IEnumerable<FSharpList<FSharpFunc<FSharpFunc<XamarinMessage, Unit>, Unit>>>)new BottomPanelCommandSequence(model, message, message3, 0, null));
            // Cmd.batch flattens the command lists into one. The stickerPanelEnabled slot receives
            // the negation of stickersPanelOpened: if it was open, the slot becomes false.
            return Tuple.Create(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, model.draftMessage, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, !model.stickersPanelOpened, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled), Cmd.batch<FSharpList<FSharpList<FSharpFunc<FSharpFunc<XamarinMessage, Unit>, Unit>>>, XamarinMessage>(commands), NavigationMessage.NoOp);
        }

        /// <summary>
        /// Marks the stickers panel as enabled and asks navigation to open the stickers bottom
        /// panel page in its NoStickers state. No commands are returned.
        /// </summary>
        internal static Tuple<PageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage> OpenStickersPanel(PageModel model, Unit copyOfStruct)
        {
            Log.trace(Tag).Invoke("Opening stickers bottom panel...");
            return Tuple.Create(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, model.draftMessage, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, true, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled), FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty, NavigationMessage.NewOpenStickersBottomPanel(StickersPanelPage.NoStickers));
        }

        /// <summary>
        /// Marks the stickers panel as disabled and asks navigation to close the stickers panel
        /// page. Apart from the log line, it changes nothing else.
        /// </summary>
        internal static Tuple<PageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage> CloseStickersPanel2(PageModel model, Unit copyOfStruct)
        {
            Log.trace(Tag).Invoke("Closing stickers bottom panel...");
            return Tuple.Create(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, model.draftMessage, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, false, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled), FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty, NavigationMessage.CloseStickersPanelPage);
        }

        /// <summary>
        /// Focuses the text editor in a way that depends on the platform. The draft is passed
        /// through DraftMessageCopier and the reply target is cleared.
        /// </summary>
        internal static Tuple<PageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage> FocusEditor(PageModel model, Unit copyOfStruct)
        {
            FSharpOption<DraftMessageEntry> draft = OptionModule.Map((FSharpFunc<DraftMessageEntry, DraftMessageEntry>)new DraftMessageCopier(), model.draftMessage);
            FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>> item;
            // On Android, focus is requested by dispatching SetFocus as a command, so it happens
            // after this update returns.
            if (Runtime.isAndroid)
                item = Cmd.ofMsg<Model.Message>(Model.Message.SetFocus);
            else
                item = FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>.Empty;
            // On iOS the editor view is focused directly during the update. The two platform
            // checks are independent, so on any other platform nothing is focused.
            if (Runtime.isiOS)
            {
                // TryValue is None while the editor reference is unset; Iterate then does nothing,
                // so no focus call is made before the view exists.
                OptionModule.Iterate((FSharpFunc<Messenger.Xamarin.TextEditor.TextEditorView, Unit>)new EditorFocusFunc(), model.inputRef.TryValue);
            }
            // The null in the reply target slot clears any reply. The Android command, or an empty
            // list, is returned with a NoOp navigation.
            return Tuple.Create(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, draft, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, null, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled), item, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Returns the input panel to its starting state after a send or cancel, with no draft, no
        /// reply target and the sticker panel closed.
        /// </summary>
        internal static Tuple<PageModel, FSharpList<FSharpFunc<FSharpFunc<Model.Message, Unit>, Unit>>, NavigationMessage> ResetInputPanel(PageModel model, Unit copyOfStruct)
        {
            // The draft and reply target become None and inputPanelState returns to Normal. The
            // stickers panel flag is set to false, while isStickersIconVisibile and
            // sendButtonEnabled are both set to true. A ClearInput command empties the editor, and
            // navigation closes the stickers panel page in the same step.
            return Tuple.Create(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, null, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, InputPanelState.Normal, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, null, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, false, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, true, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, true), Cmd.ofMsg<Model.Message>(Model.Message.ClearInput), NavigationMessage.CloseStickersPanelPage);
        }
    }
}
