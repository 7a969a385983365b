  /*
   * Holds the full state of one chat page as a single object. The constructor stores each argument
   * in an internal field, and a matching read-only property returns it; nothing in this class
   * writes a field after construction. Several fields are mutable containers rather than plain
   * values: FSharpRef cells, Dictionary, ConcurrentDictionary, List and an array. Their contents
   * can change in place, and every Model built from the same instances sees that change. Fabulous
   * ViewRef fields give access to rendered Xamarin.Forms controls, and ToString prints the whole
   * model with F# structured formatting.
   */
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using Fabulous;
  using Messenger.Models.Media;
  using Messenger.Platform;
  using Messenger.Shared.Storage.Types;
  using static Messenger.Shared.SystemTypes;
  using Messenger.Xamarin.FastList;
  using Messenger.Xamarin.LottieView;
  using Messenger.Xamarin.TextEditor;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using MtProto.Api.Scheme.Common;
  using UI;
  using Xamarin.Forms;

  namespace Messenger.Models.ChatPage {
      [Serializable]
      public sealed partial class Model : IEquatable<ChatPage.Model>, System.Collections.IStructuralEquatable {
/// <summary>
/// Set from the constructor argument id and exposed as the Id property, so search for all three
/// names when tracing it.
/// </summary>
internal long               chatId;
internal PeerInfo           peerInfo;
internal PeerData           peerData;
/// <summary>
/// None means no scroll position is stored to restore; Some carries the FastListScrollState to
/// apply.
/// </summary>
internal FSharpOption<FastListScrollState> scrollStateToRestore;
internal bool               selectionEnabled;
/// <summary>
/// List is mutable, so adding or removing items here affects every holder of the same list
/// instance.
/// </summary>
internal List<ChatMessageCommon> selectedMessages;
internal Participants<CommunicationParticipant> participants;
internal FSharpOption<DraftMessageEntry> draftMessage;
internal IEnumerable<Tuple<MediaPath, FSharpOption<FileLink>>> selectedImagesToSend;
internal ChatMessageList    messages;
/// <summary>
/// A mutable cell: its Value can change without building a new Model, unlike the plain bool fields.
/// Every Model sharing this cell sees the change.
/// </summary>
internal FSharpRef<bool>    latestMessagesFetched;
/// <summary>
/// Keyed by a (long, int) pair; each entry pairs a ChatMessage with the ViewElement built for it.
/// Plain Dictionary is not thread-safe, unlike the ConcurrentDictionary fields around it, so access
/// it from one thread at a time.
/// </summary>
internal Dictionary<Tuple<long, int>, Tuple<ChatMessage, ViewElement>> messagesCache;
/// <summary>
/// ConcurrentDictionary allows reads and writes from several threads at once without extra locking.
/// </summary>
internal ConcurrentDictionary<long, ChatMessage> dialogsReplyReferences;
internal State.InputPanelState inputPanelState;
/// <summary>
/// A ref cell like latestMessagesFetched: the position can change in place through Value.
/// </summary>
internal FSharpRef<int>     scrollPosition;
/// <summary>
/// Set from the constructor parameter state and exposed as the State property.
/// </summary>
internal State.ChatModelState chatModelState;
/// <summary>
/// A Fabulous handle to the rendered editor control; it holds nothing until the control exists, so
/// read it through TryValue when rendering may not have happened yet.
/// </summary>
internal ViewRef<TextEditorView> inputRef;
/// <summary>
/// fetchNextId and fetchPrevId are separate ref cells, each updated in place independently of the
/// other.
/// </summary>
internal FSharpRef<long>    fetchNextId;
internal FSharpRef<long>    fetchPrevId;
/// <summary>
/// None when no reply is set; Some carries the ReplyContext.
/// </summary>
internal FSharpOption<ReplyContext> replyTo;
internal ViewRef<FastListView> chatsViewRef;
internal ConcurrentDictionary<long, PeerData> peersData;
internal int                version;
/// <summary>
/// FSharpList is immutable, so changing it means building a new list and a new Model that holds it.
/// </summary>
internal FSharpList<long>   unread;
internal bool               onTop;
internal Dictionary<string, MediaFile> media;
/// <summary>
/// Each value is its own ref cell, so the tuple for an id can be swapped through the cell without
/// touching the dictionary itself.
/// </summary>
internal Dictionary<long, FSharpRef<Tuple<Messenger.Shared.SystemTypes.DialogMessage, ChatMessage>>> messageRefCache;
internal int                mediaVersion;
internal bool               expandMentions;
internal SaveFileToDownloads progressSaveFile;
internal ViewRef<StackLayout> messagePanelRef;
internal ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> replyPanelRef;
internal PeerNotifySettings notifySettings;
internal ChatPage.Info      info;
/// <summary>
/// The field cannot be repointed after construction, but array elements can still be overwritten in
/// place.
/// </summary>
internal PeerData[]         mentionSuggestions;
internal UserActivityType   userActivity;
internal ILogManager        logManager;
/// <summary>
/// DateTime is a struct, so it is stored as a copy of the value passed in.
/// </summary>
internal DateTime           lastStartCallDate;
internal ViewRef<Grid>      helloFormRef;
internal ViewRef<LottieAnimationView> helloMascotRef;
internal bool               mascotEnabled;
internal bool               stickerPanelEnabled;
internal ViewRef<Grid>      filesPanelRef;
internal ViewRef<ContentView> filesPanelArrowRef;
internal bool               isMediaPanelVisible;
internal bool               isStickersIconVisibile;
internal bool               isHiddenSymbolAdded;
/// <summary>
/// Another mutable cell shared by reference, like latestMessagesFetched.
/// </summary>
internal FSharpRef<bool>    isAfterReply;
/// <summary>
/// Tuple is immutable; changing either the flag or the long needs a new tuple and a new Model.
/// </summary>
internal Tuple<bool, long>  isPlayingAudioMessage;
internal Models.ChatPage.VoiceRecordingModel voiceRecording;
internal bool               sendButtonEnabled;

        /// <summary>
        /// All fields are set through this one positional constructor, so callers must pass
        /// arguments in exactly this order; adding a field means extending this signature and every
        /// call to it.
        /// </summary>
        public Model(
          long id, PeerInfo peer, PeerData peerData, FSharpOption<FastListScrollState> scrollStateToRestore, bool selectionEnabled,
          List<ChatMessageCommon> selectedMessages, Participants<CommunicationParticipant> participants, FSharpOption<DraftMessageEntry> draftMessage, IEnumerable<Tuple<MediaPath, FSharpOption<FileLink>>> selectedImagesToSend, ChatMessageList messages, FSharpRef<bool> latestMessagesFetched, Dictionary<Tuple<long, int>, Tuple<ChatMessage, ViewElement>> messagesCache, ConcurrentDictionary<long, ChatMessage> dialogsReplyReferences, State.InputPanelState inputPanelState, FSharpRef<int> scrollPosition, State.ChatModelState state, ViewRef<TextEditorView> inputRef, FSharpRef<long> fetchNextId, FSharpRef<long> fetchPrevId, FSharpOption<ReplyContext> replyTo, ViewRef<FastListView> chatsViewRef, ConcurrentDictionary<long, PeerData> peersData, int version, FSharpList<long> unread, bool onTop, Dictionary<string, MediaFile> media, Dictionary<long, FSharpRef<Tuple<Messenger.Shared.SystemTypes.DialogMessage, ChatMessage>>> messageRefCache, int mediaVersion, bool expandMentions, SaveFileToDownloads progressSaveFile, ViewRef<StackLayout> messagePanelRef, ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> replyPanelRef, PeerNotifySettings notifySettings, ChatPage.Info info, PeerData[] mentionSuggestions, UserActivityType userActivity, ILogManager logManager, DateTime lastStartCallDate, ViewRef<Grid> helloFormRef, ViewRef<LottieAnimationView> helloMascotRef, bool mascotEnabled, bool stickerPanelEnabled, ViewRef<Grid> filesPanelRef, ViewRef<ContentView> filesPanelArrowRef, bool isMediaPanelVisible, bool isStickersIconVisibile, bool isHiddenSymbolAdded, FSharpRef<bool> isAfterReply, Tuple<bool, long> isPlayingAudioMessage, Models.ChatPage.VoiceRecordingModel voiceRecording, bool sendButtonEnabled) {
// Plain assignments with no null checks and no copies: collections and ref cells passed in are
// stored as the same instances the caller holds.
chatId = id; peerInfo = peer; this.peerData = peerData; this.scrollStateToRestore = scrollStateToRestore; this.selectionEnabled = selectionEnabled; this.selectedMessages = selectedMessages; this.participants = participants; this.draftMessage = draftMessage; this.selectedImagesToSend = selectedImagesToSend; this.messages = messages; this.latestMessagesFetched = latestMessagesFetched; this.messagesCache = messagesCache; this.dialogsReplyReferences = dialogsReplyReferences; this.inputPanelState = inputPanelState; this.scrollPosition = scrollPosition; chatModelState = state; this.inputRef = inputRef; this.fetchNextId = fetchNextId; this.fetchPrevId = fetchPrevId; this.replyTo = replyTo; this.chatsViewRef = chatsViewRef; this.peersData = peersData; this.version = version; this.unread = unread; this.onTop = onTop; this.media = media; this.messageRefCache = messageRefCache; this.mediaVersion = mediaVersion; this.expandMentions = expandMentions; this.progressSaveFile = progressSaveFile; this.messagePanelRef = messagePanelRef; this.replyPanelRef = replyPanelRef; this.notifySettings = notifySettings; this.info = info; this.mentionSuggestions = mentionSuggestions; this.userActivity = userActivity; this.logManager = logManager; this.lastStartCallDate = lastStartCallDate; this.helloFormRef = helloFormRef; this.helloMascotRef = helloMascotRef; this.mascotEnabled = mascotEnabled; this.stickerPanelEnabled = stickerPanelEnabled; this.filesPanelRef = filesPanelRef; this.filesPanelArrowRef = filesPanelArrowRef; this.isMediaPanelVisible = isMediaPanelVisible; this.isStickersIconVisibile = isStickersIconVisibile; this.isHiddenSymbolAdded = isHiddenSymbolAdded; this.isAfterReply = isAfterReply; this.isPlayingAudioMessage = isPlayingAudioMessage; this.voiceRecording = voiceRecording; this.sendButtonEnabled = sendButtonEnabled;
}

/// <summary>
/// Property names follow the field names except for Id, Peer and State.
/// </summary>
public long               Id                     => chatId;
public PeerInfo           Peer                   => peerInfo;
public PeerData           PeerData               => peerData;
public FSharpOption<FastListScrollState> ScrollStateToRestore   => scrollStateToRestore;
public bool               SelectionEnabled       => selectionEnabled;
public List<ChatMessageCommon> SelectedMessages       => selectedMessages;
public Participants<CommunicationParticipant> Participants           => participants;
public FSharpOption<DraftMessageEntry> DraftMessage           => draftMessage;
public IEnumerable<Tuple<MediaPath, FSharpOption<FileLink>>> SelectedImagesToSend   => selectedImagesToSend;
public ChatMessageList    Messages               => messages;
/// <summary>
/// Returns the shared cell itself, not its current value, so callers can read or write through it.
/// </summary>
public FSharpRef<bool>    LatestMessagesFetched  => latestMessagesFetched;
/// <summary>
/// Returns the live dictionary, not a snapshot.
/// </summary>
public Dictionary<Tuple<long, int>, Tuple<ChatMessage, ViewElement>> MessagesCache          => messagesCache;
public ConcurrentDictionary<long, ChatMessage> DialogsReplyReferences    => dialogsReplyReferences;
public State.InputPanelState InputPanelState        => inputPanelState;
public FSharpRef<int>     ScrollPosition         => scrollPosition;
/// <summary>
/// Returns chatModelState.
/// </summary>
public State.ChatModelState State                  => chatModelState;
public ViewRef<TextEditorView> InputRef               => inputRef;
public FSharpRef<long>    FetchNextId            => fetchNextId;
public FSharpRef<long>    FetchPrevId            => fetchPrevId;
public FSharpOption<ReplyContext> ReplyTo                => replyTo;
public ViewRef<FastListView> ChatsViewRef           => chatsViewRef;
public ConcurrentDictionary<long, PeerData> PeersData              => peersData;
public int                Version                => version;
public FSharpList<long>   Unread                 => unread;
public bool               OnTop                  => onTop;
public Dictionary<string, MediaFile> Media                  => media;
/// <summary>
/// Exposes the live dictionary of ref cells, so callers can change entries in place.
/// </summary>
public Dictionary<long, FSharpRef<Tuple<Messenger.Shared.SystemTypes.DialogMessage, ChatMessage>>> MessageRefCache        => messageRefCache;
public int                MediaVersion           => mediaVersion;
public bool               ExpandMentions         => expandMentions;
public SaveFileToDownloads ProgressSaveFile       => progressSaveFile;
public ViewRef<StackLayout> MessagePanelRef        => messagePanelRef;
public ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> ReplyPanelRef          => replyPanelRef;
public PeerNotifySettings NotifySettings           => notifySettings;
public ChatPage.Info      Info                   => info;
public PeerData[]         MentionSuggestions     => mentionSuggestions;
public UserActivityType   UserActivity           => userActivity;
public ILogManager        LogManager             => logManager;
public DateTime           LastStartCallDate      => lastStartCallDate;
public ViewRef<Grid>      HelloFormRef           => helloFormRef;
public ViewRef<LottieAnimationView> HelloMascotRef         => helloMascotRef;
public bool               MascotEnabled          => mascotEnabled;
public bool               StickerPanelEnabled    => stickerPanelEnabled;
public ViewRef<Grid>      FilesPanelRef          => filesPanelRef;
public ViewRef<ContentView> FilesPanelArrowRef     => filesPanelArrowRef;
public bool               IsMediaPanelVisible    => isMediaPanelVisible;
/// <summary>
/// Keeps the field's spelling IsStickersIconVisibile; references must use it exactly.
/// </summary>
public bool               IsStickersIconVisibile => isStickersIconVisibile;
public bool               IsHiddenSymbolAdded    => isHiddenSymbolAdded;
public FSharpRef<bool>    IsAfterReply           => isAfterReply;
public Tuple<bool, long>  IsPlayingAudioMessage  => isPlayingAudioMessage;
public Models.ChatPage.VoiceRecordingModel VoiceRecording        => voiceRecording;
public bool               SendButtonEnabled      => sendButtonEnabled;

      /// <summary>
      /// Returns a text dump of the model for diagnostics; with this many collections and view
      /// handles the output can be long.
      /// </summary>
      public override string ToString() {
        // Builds an F# "%+A" format, which PrintFormatToString turns into a function from Model to
        // string; invoking it on this formats the whole object structurally.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Model, string>>(new PrintfFormat<FSharpFunc<Model, string>, Unit, string, string, Model>("%+A")).Invoke(this);
      }
    }
}
