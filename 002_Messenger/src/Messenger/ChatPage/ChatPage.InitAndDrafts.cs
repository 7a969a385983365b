/*
 * Handles chat-page update messages that start a chat and that change typing indicators, user
 * statuses and the stored draft. Each handler takes the current page model and returns either a
 * new model or a tuple of model, a batch of commands and a navigation message, with NoOp
 * navigation in every case here. The model is immutable and is copied through its long positional
 * constructor, changing only the fields the handler owns. Typing and status sets are the
 * exception: their dictionaries and hash sets are changed in place, and the same model reference
 * is returned. Draft changes are written to storage through fire-and-forget async calls that are
 * never awaited.
 */
using System;
using System.Collections.Generic;
using Messenger.Models;
using Messenger.Models.ChatPage;
using Messenger.Shared.Storage;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Messenger.Xamarin.FastList;
using Messenger.Xamarin.TextEditor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using InputPanelState = Messenger.Models.ChatPage.State.InputPanelState;
using PageCmd = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>;
using PeerData = Messenger.Shared.Storage.Types.PeerData;
using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
using FileLink = Messenger.Shared.Storage.Types.FileLink;

namespace Messenger.ChatPage
{
    using PageModel = Messenger.Models.ChatPage.Model;
    using PageMessage = Messenger.ChatPage.Model.Message;
    using DraftMessage = Messenger.Shared.Storage.DraftMessage;
    public static partial class ChatPage
    {
        /// <summary>
        /// Sets up the page when a chat opens. It copies the model with the given peer info and
        /// peer data, chooses where to start loading messages, and returns the batched start-up
        /// commands.
        /// </summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> InitChat(PageModel model, PeerData peerData, PeerInfo peer, Unit unitVar)
        {
            // Builds a curried trace logger that takes three arguments: the last message id, the
            // read-inbox id and the scroll state to restore. The next line calls it with all three
            // at once.
            FSharpFunc<FSharpOption<long>, FSharpFunc<FSharpOption<int>, FSharpFunc<FSharpOption<FastListScrollState>, Unit>>> runtimeInspectionLastMessageLocalInbox = Log.kprintf(Tag, new PrintfFormat<FSharpFunc<FSharpOption<long>, FSharpFunc<FSharpOption<int>, FSharpFunc<FSharpOption<FastListScrollState>, Unit>>>, Unit, string, Unit, Tuple<FSharpOption<long>, FSharpOption<int>, FSharpOption<FastListScrollState>>>("Init context invoked.\n        LastMessageId = %A\n        ReadInbox = %A\n        ScrollStateToRestore = %A"), Log.LogType.Trace);
            FSharpFunc<FSharpOption<long>, FSharpOption<int>>.InvokeFast(runtimeInspectionLastMessageLocalInbox, peer.LastMessageId, peer.ReadInbox, model.scrollStateToRestore);
            // A positional copy of the model where only the second and third arguments, peer info
            // and peer data, are replaced. Every copy in this file relies on this argument order,
            // so adding or reordering a model field means updating each constructor call.
            var model_ = new PageModel(model.chatId, peer, peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, model.draftMessage, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled);
            // The focused message id is wrapped in a lazy value, so its loader runs only if a
            // loading-info builder or the log below asks for it.
            Lazy<FSharpOption<long>> focusedMessageId = LazyExtensions.Create<FSharpOption<long>>(new FocusedMessageIdLoader(peer, model_));

            // Loading starts from the read inbox only when all three conditions hold: the peer
            // asks to focus at start, a read-inbox id exists, and there are unread messages. For
            // example, with UnreadCount = 0 the default loading info is used even when ReadInbox
            // has a value.
            InitLoadingInfo loadingInfo = peer.LastFocusedMessageAtStart && !(peer.ReadInbox is null) && peer.UnreadCount > 0
                ? LoadingInfoFromReadInbox(focusedMessageId, peer.ReadInbox.Value)
                : DefaultLoadingInfo(peer, focusedMessageId, null);

            // A second trace logger, this one for the chosen focused id and the number of cached
            // messages.
            FSharpFunc<long, FSharpFunc<int, Unit>> runtimeInspectionFetchingMessages = Log.kprintf(Tag, new PrintfFormat<FSharpFunc<long, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<long, int>>("Fetching messages focusedMsgId = %i messageCount = %i"), Log.LogType.Trace);
            // The length is counted by walking the whole cachedValues sequence.
            FSharpFunc<long, int>.InvokeFast(runtimeInspectionFetchingMessages, loadingInfo.FocusedMessageId, SeqModule.Length(model_.messages.cachedValues));
            // The handler gets the new model, not the incoming one, so peer-info updates see the
            // copy with the replaced peer.
            FSharpFunc<PeerInfo, Unit> onPeerInfoUpdated = new PeerInfoUpdatedHandler(model_);
            // The command sequence is turned into a list and batched into one command. The two
            // integer/null arguments are the sequence's starting state.
            return new Tuple<PageModel, PageCmd, NavigationMessage>(model_, Fabulous.Cmd.batch<FSharpList<PageCmd>, PageMessage>(SeqModule.ToList<PageCmd>(new InitCommandSequence(peer, loadingInfo, onPeerInfoUpdated, 0, null))), NavigationMessage.NoOp);
        }

        /// <summary>
        /// Applies a typing action from a user. In group mode the per-user typing table is updated
        /// in place; in single mode it is forwarded to SendAction only when the user is the chat's
        /// own peer.
        /// </summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> UpdateTypingUser(PageModel model, int userId, long peer, string name, SendMessageAction action, Unit unitVar)
        {
            // The activity kind decides the path. A Multiple that fails the peer or participant
            // check drops into the block below, where it is not Single, so it returns the model
            // unchanged.
            UserActionType matchValue = model.userActivity.actionType;
            if (matchValue is UserActionType.Multiple multiple)
            {
                // An event counts only when it is for this chat and the user is a known
                // participant. Events for other chats or strangers are ignored.
                bool matchValue_1 = (peer == model.chatId) && model.participants.dict.ContainsKey(userId);
                if (matchValue_1)
                {
                    Dictionary<int, Tuple<string, SendMessageAction, int>> item = multiple.item;
                    // A cancel action removes the user's entry. Removing a user who is not present
                    // just returns false, and that result is discarded.
                    if (action.Equals(SendMessageAction.SendMessageCancelAction))
                    {
                        bool unitVar_2 = item.Remove(userId);
                    } else {
                        // Any other action adds or replaces the entry with the name, the action
                        // and an expiry stamp six seconds from now. Repeated actions from the same
                        // user therefore keep pushing the expiry forward.
                        item[userId] = new Tuple<string, SendMessageAction, int>(name, action, Date.fromDate(DateTime.UtcNow.AddSeconds(6.0)));
                    }

                    // The model is returned as is because the change was made inside the shared
                    // dictionary.
                    return new Tuple<PageModel, PageCmd, NavigationMessage>(model, PageCmd.Empty, NavigationMessage.NoOp);
                }
            }

            {
                if (matchValue is UserActionType.Single)
                {
                    // When the chat is not a user, asUser yields no value and 0 is used for the
                    // comparison.
                    FSharpOption<int> id = Messenger.Shared.SystemTypes.Peer.asUser(model.chatId);
                    bool matchValue_2 = (id != null ? id.Value : 0) == userId;
                    if (matchValue_2)
                    {
                        return ChatPage.SendAction(model, action, null);
                    } else {
                        return new Tuple<PageModel, PageCmd, NavigationMessage>(model, PageCmd.Empty, NavigationMessage.NoOp);
                    }
                } else {
                    return new Tuple<PageModel, PageCmd, NavigationMessage>(model, PageCmd.Empty, NavigationMessage.NoOp);
                }
            }
        }

        /// <summary>
        /// Applies a batch of user status updates. Single mode updates the model with the chat
        /// user's entry, if one is present; group mode keeps the set of active participant ids in
        /// step. The command is always empty.
        /// </summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> UpdateUserStatuses(PageModel model, Tuple<int, UserStatus>[] usersWithStatuses, Unit unitVar)
        {
            UserStatusType matchValue = model.userActivity.statusType;
            PageModel model_;
            if (matchValue is UserStatusType.Single)
            {
                FSharpOption<int> userId = Messenger.Shared.SystemTypes.Peer.asUser(model.chatId);
                // A chat that is not a user maps to 0, which the search below compares against
                // each entry's id.
                int chatUserId = userId != null ? userId.Value : 0;
                // TryFind returns the first matching entry only, so if the batch holds several
                // statuses for the chat user, the later ones are ignored.
                FSharpOption<Tuple<int, UserStatus>> matchValue_1 = SeqModule.TryFind<Tuple<int, UserStatus>>(FSharpFunc<Tuple<int, UserStatus>, bool>.FromConverter(delegate(Tuple<int, UserStatus> userSt)
                {
                    return userSt.Item1 == chatUserId;
                }), usersWithStatuses);
                if (matchValue_1 != null)
                {
                    // The whole option is passed on, and it is known to hold a value here.
                    model_ = ChatPage.UpdateUserStatus(model, matchValue_1, null);
                } else {
                    model_ = model;
                }
            } else if (matchValue is UserStatusType.Multiple multiple)
            {
                HashSet<int> userIdsActive = multiple.item;
                // The active set is changed in place for every entry in the batch, in array order.
                // When one id appears twice, the last entry decides whether it ends up in the set.
                Array.ForEach<Tuple<int, UserStatus>>(usersWithStatuses, delegate(Tuple<int, UserStatus> matchValue_4)
                {
                    UserStatus status = matchValue_4.Item2;
                    int id = matchValue_4.Item1;
                    Participants<CommunicationParticipant> participants = model.participants;
                    // Ids that are not participants of this chat are skipped and never added to
                    // the set.
                    bool matchValue_5 = participants.dict.ContainsKey(id);
                    if (matchValue_5)
                    {
                        // A status whose union tag is 2 removes the id from the active set; every
                        // other tag adds it. Add and Remove are no-ops when the id is already in,
                        // or already out of, the set.
                        if (status.Tag == 2)
                        {
                            bool unitVar3 = userIdsActive.Remove(id);
                        } else {
                            bool unitVar_8 = userIdsActive.Add(id);
                        }
                    }
                });
                model_ = model;
            } else {
                model_ = model;
            }

            return new Tuple<PageModel, PageCmd, NavigationMessage>(model_, PageCmd.Empty, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Turns the draft into a reply to the chosen message. It saves the draft, updates the
        /// editor, and sets the panel back to Normal with the reply context recorded.
        /// </summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> SetReplyDraft(PageModel model, ReplyContext ctx, Unit unitVar)
        {
            // The message id is a long and is cast to int because the draft's reply field is an
            // int option.
            int replyToMsgId = (int)ctx.msg.Id;
            DraftMessageEntry draft;
            // An existing draft keeps its text, entities, date and web-page flag, and only the
            // reply id changes. While the panel is in Edit state, the existing draft is not reused
            // and a fresh, empty reply draft is built instead.
            if (model.draftMessage != null && !model.inputPanelState.Equals(InputPanelState.Edit))
            {
                DraftMessageEntry current = model.draftMessage.Value;
                draft = new DraftMessageEntry(current.NoWebpage, FSharpOption<int>.Some(replyToMsgId), current.Message, current.Entities, current.Date);
            } else {
                // A new draft has NoWebpage set to true, empty text, no entities and the current
                // Unix timestamp.
                draft = new DraftMessageEntry(true, FSharpOption<int>.Some(replyToMsgId), string.Empty, null, Date.getUnixTimestamp());
            }
            // Storage is started and not awaited, so the model update below does not wait for the
            // write or see its failure.
            FSharpAsync.Start(DraftMessage.store(model.peerInfo.Id, draft, false), null);
            // The editor is updated only if its reference currently holds a view; otherwise this
            // step does nothing.
            OptionModule.Iterate<TextEditorView>(new ReplyEditorUpdater(model), model.inputRef.TryValue);
            // The copy changes three fields: the draft, the input panel state (now Normal) and the
            // reply context.
            return new Tuple<PageModel, PageCmd, NavigationMessage>(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, FSharpOption<DraftMessageEntry>.Some(draft), model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, InputPanelState.Normal, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, FSharpOption<ReplyContext>.Some(ctx), model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled), PageCmd.Empty, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Starts deleting the stored draft without waiting, and returns a copy with draftMessage
        /// set to None. The reply context and panel state stay as they were.
        /// </summary>
        internal static PageModel ClearDraft(PageModel model, Unit unitVar)
        {
            FSharpAsync.Start(DraftMessage.delete(model.peerInfo.Id, false), null);
            return new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, null, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled);
        }

        /// <summary>
        /// Saves new editor text into the draft. The result always holds a draft, even when the
        /// text is empty.
        /// </summary>
        internal static PageModel SaveDraftText(PageModel model, string msg, Unit unitVar)
        {
            // When a draft exists, only its text is replaced and its reply id, entities, date and
            // flag are kept. For example, a draft replying to message 42 stays a reply to 42 with
            // its original date. Without a draft, a new one is made with no reply id and the
            // current timestamp.
            var draft = OptionModule.DefaultWith<DraftMessageEntry>(FSharpFunc<Unit, DraftMessageEntry>.FromConverter(delegate(Unit unitVar_) { return new DraftMessageEntry(true, null, msg, null, Date.getUnixTimestamp()); }), OptionModule.Map<DraftMessageEntry, DraftMessageEntry>(FSharpFunc<DraftMessageEntry, DraftMessageEntry>.FromConverter(delegate(DraftMessageEntry df)
            {
                return new DraftMessageEntry(df.NoWebpage, df.ReplyToMsgId, msg, df.Entities, df.Date);
            }), model.draftMessage));
            // Like the reply case, the write is started without waiting and the new model is
            // returned at once.
            FSharpAsync.Start(DraftMessage.store(model.peerInfo.Id, draft, false), null);
            return new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, FSharpOption<DraftMessageEntry>.Some(draft), model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled);
        }

        /// <summary>
        /// Restores a draft, which may be None, into the editor and the model, then starts two
        /// async follow-up computations.
        /// </summary>
        internal static Tuple<PageModel, PageCmd, NavigationMessage> RestoreDraft(PageModel model, FSharpOption<DraftMessageEntry> draft, Unit unitVar)
        {
            // The draft is pushed into the editor only when an editor view is currently attached.
            OptionModule.Iterate<TextEditorView>(new DraftEditorRestorer(draft), model.inputRef.TryValue);
            // The model's draft is replaced outright, so passing None clears it. The two
            // follow-ups, one built from the model and the draft and one from the model alone, are
            // wrapped with ofAsyncMsgOption, so each may finish without sending a page message.
            return new Tuple<PageModel, PageCmd, NavigationMessage>(new PageModel(model.chatId, model.peerInfo, model.peerData, model.scrollStateToRestore, model.selectionEnabled, model.selectedMessages, model.participants, draft, model.selectedImagesToSend, model.messages, model.latestMessagesFetched, model.messagesCache, model.dialogsReplyReferences, model.inputPanelState, model.scrollPosition, model.chatModelState, model.inputRef, model.fetchNextId, model.fetchPrevId, model.replyTo, model.chatsViewRef, model.peersData, model.version, model.unread, model.onTop, model.media, model.messageRefCache, model.mediaVersion, model.expandMentions, model.progressSaveFile, model.messagePanelRef, model.replyPanelRef, model.notifySettings, model.info, model.mentionSuggestions, model.userActivity, model.logManager, model.lastStartCallDate, model.helloFormRef, model.helloMascotRef, model.mascotEnabled, model.stickerPanelEnabled, model.filesPanelRef, model.filesPanelArrowRef, model.isMediaPanelVisible, model.isStickersIconVisibile, model.isHiddenSymbolAdded, model.isAfterReply, model.isPlayingAudioMessage, model.voiceRecording, model.sendButtonEnabled), Fabulous.Cmd.batch<FSharpList<PageCmd>, PageMessage>(FSharpList<PageCmd>.Cons(Fabulous.Cmd.ofAsyncMsgOption<PageMessage>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<PageMessage>>(new RestoredDraftComputation(model, draft))), FSharpList<PageCmd>.Cons(Fabulous.Cmd.ofAsyncMsgOption<PageMessage>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<PageMessage>>(new RestoredChatComputation(model))), FSharpList<PageCmd>.Empty))), NavigationMessage.NoOp);
        }
    }
}
