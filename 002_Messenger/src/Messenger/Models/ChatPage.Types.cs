/*
 * Defines the data a chat page works with. Tagged unions are written as classes (Info,
 * ChatMessage, the user status and action types, the panel and loading states), and their Tag or
 * subclass tells the case. Plain records hold replies, voice recording and save progress.
 * ChatMessageList keeps rows sorted newest first and rebuilds its id index after each change.
 * Model.GetChatMessage turns a stored DialogMessage into a row, resolving sender, read state,
 * forward origin and media from the page's dictionaries. Several properties repeat fields under
 * other names for callers that read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fabulous;
using Messenger.Xamarin.LottieView;
using Messenger.Xamarin.RecordingVoice;
using Microsoft.FSharp.Core;
using Messenger.Shared.Storage.Types;
using MtProto.Api.Scheme.Common;
using static Messenger.Shared.SystemTypes;
using Xamarin.Forms;

namespace Messenger.Models.ChatPage
{
    /// <summary>What the chat is with: the user, chat or channel entry, or Unknown until it is loaded.</summary>
    [Serializable]
    public partial class Info
    {
        public static class Tags { public const int Unknown = 0; public const int User = 1; public const int Chat = 2; public const int Channel = 3; }
        public int Tag { get; }
        /// <summary>
        /// The constructor is private, so only the nested cases and the Unknown instance exist, and
        /// Tag always names one of the four cases.
        /// </summary>
        Info(int tag) { Tag = tag; }
        /// <summary>
        /// One shared instance, so IsUnknown and a reference comparison both identify it.
        /// </summary>
        public static Info Unknown { get; } = new Info(Tags.Unknown);
        public sealed partial class User : Info { public readonly UserEntry item; public User(UserEntry item) : base(Tags.User) { this.item = item; } public UserEntry Item => item; }
        public sealed partial class Chat : Info { public readonly ChatEntry item; public Chat(ChatEntry item) : base(Tags.Chat) { this.item = item; } public ChatEntry Item => item; }
        public sealed partial class Channel : Info { public readonly MtProto.Api.Scheme.Common.Channel item; public Channel(MtProto.Api.Scheme.Common.Channel item) : base(Tags.Channel) { this.item = item; } public MtProto.Api.Scheme.Common.Channel Item => item; }
        /// <summary>
        /// The factories return the base type, so callers build cases without naming the nested
        /// classes.
        /// </summary>
        public static Info NewUser(UserEntry item) => new User(item);
        public static Info NewChat(ChatEntry item) => new Chat(item);
        public static Info NewChannel(MtProto.Api.Scheme.Common.Channel item) => new Channel(item);
        public bool IsUnknown => Tag == Tags.Unknown;
        public bool IsUser => Tag == Tags.User;
        public bool IsChat => Tag == Tags.Chat;
        public bool IsChannel => Tag == Tags.Channel;
    }

    /// <summary>The message a reply or an edit refers to.</summary>
    [Serializable]
    public sealed partial class ReplyContext
    {
        public readonly ChatMessage msg;
        public ReplyContext(ChatMessage msg) { this.msg = msg; }
        /// <summary>
        /// message returns the same reference as msg.
        /// </summary>
        public ChatMessage message => msg;
    }

    /// <summary>The voice recorder's views, state and timer (the bottom panel's microphone).</summary>
    [Serializable]
    public sealed partial class VoiceRecordingModel
    {
        public readonly ViewRef<LottieAnimationView> textEditor;
        public readonly ViewRef<AbsoluteLayout> recorder;
        public readonly ViewRef<Frame> startButton;
        public readonly ViewRef<Label> timeCounter;
        public readonly ViewRef<Label> ringAnim;
        public readonly ViewRef<Frame> opusObserver;
        public readonly ViewRef<RecordingVoiceView> duration;
        public readonly Messenger.Platform.AudioRecorder.State recordingState;
        public readonly bool startButtonPressed;
        public readonly string recorded;
        public readonly string buttonHolder;
        public readonly System.Timers.Timer timeCounterTimer;
        public readonly FSharpOption<IDisposable> durationDisposableTimer;
        public readonly bool resetRequested;

        /// <summary>
        /// Arguments are stored by position, not by name: lottieView goes to textEditor,
        /// durationLabel to timeCounter, cancel to ringAnim, lockFrame to opusObserver, microphone
        /// to duration, infinite to startButtonPressed, performer to recorded, key to buttonHolder
        /// and subscription to durationDisposableTimer.
        /// </summary>
        public VoiceRecordingModel(ViewRef<LottieAnimationView> lottieView, ViewRef<AbsoluteLayout> layout, ViewRef<Frame> button, ViewRef<Label> durationLabel, ViewRef<Label> cancel, ViewRef<Frame> lockFrame, ViewRef<RecordingVoiceView> microphone, Messenger.Platform.AudioRecorder.State state, bool infinite, string performer, string key, System.Timers.Timer timer, FSharpOption<IDisposable> subscription, bool resetRequested)
        {
            textEditor = lottieView; recorder = layout; startButton = button; timeCounter = durationLabel; ringAnim = cancel; opusObserver = lockFrame; duration = microphone;
            recordingState = state; startButtonPressed = infinite; recorded = performer; buttonHolder = key; timeCounterTimer = timer; durationDisposableTimer = subscription; this.resetRequested = resetRequested;
        }

        // The same fields under the names other callers read.
        public ViewRef<LottieAnimationView> lottieView => textEditor;
        /// <summary>
        /// These read back timeCounter and recorded, so they match the constructor parameters of
        /// the same names.
        /// </summary>
        public ViewRef<Label> durationLabel => timeCounter;
        public string performer => recorded;
    }

    /// <summary>One row of the chat: a message (Common) or a service line (Service: its text).</summary>
    [Serializable]
    public partial class ChatMessage
    {
        public static class Tags { public const int Common = 0; public const int Service = 1; }
        public int Tag { get; }
        /// <summary>
        /// The constructor is private, so Common and Service are the only cases.
        /// </summary>
        ChatMessage(int tag) { Tag = tag; }
        public sealed partial class Common : ChatMessage { public readonly ChatMessageCommon item; public Common(ChatMessageCommon item) : base(Tags.Common) { this.item = item; } public ChatMessageCommon Item => item; }
        public sealed partial class Service : ChatMessage { public readonly DialogMessage item1; public readonly string item2; public Service(DialogMessage item1, string item2) : base(Tags.Service) { this.item1 = item1; this.item2 = item2; } public DialogMessage Item1 => item1; public string Item2 => item2; }
        public static ChatMessage NewCommon(ChatMessageCommon item) => new Common(item);
        public static ChatMessage NewService(DialogMessage item1, string item2) => new Service(item1, item2);
        public bool IsCommon => Tag == Tags.Common;
        public bool IsService => Tag == Tags.Service;
        /// <summary>
        /// Common reads the stored message from its ChatMessageCommon, and Service keeps it as
        /// item1.
        /// </summary>
        public DialogMessage Raw => this is Common c ? c.item.Raw : ((Service)this).item1;
        /// <summary>The stored id (the random id while unsent); Sent once the server has answered.</summary>
        public long Id => Raw.Id;
        /// <summary>
        /// Every status except Pending and Failed counts as sent, Read included. ChatMessageList
        /// uses this to choose its first and last ids.
        /// </summary>
        public bool Sent => Raw.SentStatus != SentStatus.Pending && Raw.SentStatus != SentStatus.Failed;
    }

    /// <summary>A message as the chat shows it: the stored message and what the views need of it.</summary>
    [Serializable]
    public sealed partial class ChatMessageCommon
    {
        public readonly DialogMessage Raw;
        public readonly PeerData Sender;
        public readonly FSharpOption<Tuple<MessageMedia, Messenger.Models.Media.MediaFile>> Media;
        public readonly Dictionary<string, Messenger.Models.Media.MediaFile> Files;
        public readonly FSharpOption<string> ForwardInfo;
        public readonly FSharpOption<bool> Selected;
        public readonly bool IsPlaying;
        public readonly bool IsDownloading;
        public readonly bool IsDownloaded;

        public ChatMessageCommon(DialogMessage raw, PeerData sender, FSharpOption<Tuple<MessageMedia, Messenger.Models.Media.MediaFile>> media, Dictionary<string, Messenger.Models.Media.MediaFile> files, FSharpOption<string> forwardInfo, FSharpOption<bool> selected, bool isPlaying, bool isDownloading, bool isDownloaded)
        {
            Raw = raw; Sender = sender; Media = media; Files = files; ForwardInfo = forwardInfo; Selected = selected; IsPlaying = isPlaying; IsDownloading = isDownloading; IsDownloaded = isDownloaded;
        }

        /// <summary>
        /// Entry is null for anything other than a MessageEntry, such as a service message, so the
        /// properties below fall back to false or None.
        /// </summary>
        MessageEntry Entry => Raw.Message is Message.MessageEntry m ? m.Item : null;
        public long Id => Raw.Id;
        public long PeerId => Raw.Peer;
        public int MessageId => (int)Raw.Id;
        public int Date => Raw.Date;
        public string Text => Raw.Text;
        public SentStatus SentStatus => Raw.SentStatus;
        public bool IsOutgoing => Entry != null && Entry.Out;
        public FSharpOption<int> ViewsCount => Entry?.Views;
        public FSharpOption<string> AuthorSignature => Entry?.PostAuthor;
        public FSharpOption<MessageMedia> MediaLayout => Entry?.Media;
        /// <summary>
        /// Only web page media is returned; any other media kind, or no entry, gives None.
        /// </summary>
        public FSharpOption<MessageMedia> WebPagePreview => Entry?.Media is { Value: MessageMedia.MessageMediaWebPage } ? Entry.Media : null;
        /// <summary>
        /// In rows built by GetChatMessage, ForwardInfo is Some whenever the entry has a forward
        /// header, even when no name was found.
        /// </summary>
        public bool IsForwarded => ForwardInfo != null;
        public bool forwGiven => Entry?.FwdFrom != null;
        /// <summary>
        /// This needs a forward header, a nonzero Raw.Peer, and a channel id that
        /// Peer.TryGetChannelId finds in that peer.
        /// </summary>
        public bool forwChn => forwGiven && Raw.Peer != 0 && Messenger.Shared.SystemTypes.Peer.TryGetChannelId(Raw.Peer) != null;

        // The same fields under the names other callers read.
        public long peer => PeerId;
        public bool IsOut => IsOutgoing;
        public SentStatus status => SentStatus;
        public FSharpOption<Tuple<MessageMedia, Messenger.Models.Media.MediaFile>> media => Media;
        public FSharpOption<Tuple<MessageMedia, Messenger.Models.Media.MediaFile>> AttachedMedia => Media;
    }

    /// <summary>The chat's messages, newest first, with an index by id (FastList shows them in reverse layout).</summary>
    public sealed partial class ChatMessageList
    {
        public readonly FSharpFunc<long, FSharpFunc<MessageMedia, FSharpOption<string>>> getMediaHash;
        /// <summary>
        /// Kept newest first: by Date descending, then by Id descending when dates are equal.
        /// </summary>
        public readonly List<ChatMessage> cachedValues = new List<ChatMessage>();
        /// <summary>
        /// Maps a message id to its position in cachedValues. It is rebuilt in full after every
        /// change, so a position read before processMessages or RemoveRange may point to another
        /// row afterwards.
        /// </summary>
        public readonly Dictionary<long, int> indexesByIds = new Dictionary<long, int>();
        public ChatMessageList(FSharpFunc<long, FSharpFunc<MessageMedia, FSharpOption<string>>> getMediaHash) { this.getMediaHash = getMediaHash; }

        public FSharpOption<int> ReadInbox { get; set; }
        public int Count => cachedValues.Count;
        /// <summary>
        /// An out-of-range index gives None instead of throwing; for example, Item(Count) is None.
        /// </summary>
        public FSharpOption<ChatMessage> Item(int index) => index >= 0 && index < cachedValues.Count ? FSharpOption<ChatMessage>.Some(cachedValues[index]) : null;
        public FSharpOption<int> IndexById(long id) => indexesByIds.TryGetValue(id, out var i) ? FSharpOption<int>.Some(i) : null;
        public FSharpOption<ChatMessage> GetChatMessage(long id) => indexesByIds.TryGetValue(id, out var i) ? FSharpOption<ChatMessage>.Some(cachedValues[i]) : null;
        /// <summary>
        /// Only sent rows count, so pending and failed rows are skipped. With no sent rows,
        /// long.MinValue marks the empty result for the two properties below.
        /// </summary>
        long sentId(Func<IEnumerable<long>, long> pick) { var ids = new List<long>(); foreach (var m in cachedValues) if (m.Sent) ids.Add(m.Id); return ids.Count == 0 ? long.MinValue : pick(ids); }
        /// <summary>
        /// The largest sent id. For example, sent ids 10 and 12 plus a pending row give 12 here and
        /// 10 from FirstMessageId, and no sent rows give None.
        /// </summary>
        public FSharpOption<long> LastMessageId { get { var v = sentId(System.Linq.Enumerable.Max); return v == long.MinValue ? null : FSharpOption<long>.Some(v); } }
        public FSharpOption<long> FirstMessageId { get { var v = sentId(System.Linq.Enumerable.Min); return v == long.MinValue ? null : FSharpOption<long>.Some(v); } }

        /// <summary>Adds or replaces messages; a sent message replaces its pending copy (found by the random id).</summary>
        public void processMessages(IEnumerable<ChatMessage> messages)
        {
            foreach (var m in messages)
            {
                var random = m.Raw.RandomId;
                // When a message arrives under a server id but still carries the random id it was
                // sent with, the pending row stored under that random id is removed first. For
                // example, random id 9001 with id 57 removes row 9001, then stores row 57.
                if (random != null && m.Id != random.Value) cachedValues.RemoveAll(x => x.Id == random.Value);
                // A row with the same id is replaced in place; otherwise the message is appended
                // and placed by the sort below. If a batch repeats an id, the later message wins.
                var i = cachedValues.FindIndex(x => x.Id == m.Id);
                if (i >= 0) cachedValues[i] = m; else cachedValues.Add(m);
            }
            // The list is sorted once per batch, not once per message: b before a puts newer dates
            // first, and a tie on Date puts the higher Id first.
            cachedValues.Sort((a, b) => a.Raw.Date != b.Raw.Date ? b.Raw.Date.CompareTo(a.Raw.Date) : b.Id.CompareTo(a.Id));
            // The index must be rebuilt after the sort, because positions have moved.
            reindex();
        }

        /// <summary>
        /// Ids that are not present are ignored, and positions are reindexed afterwards.
        /// </summary>
        public void RemoveRange(IEnumerable<long> ids) { var set = new HashSet<long>(ids); cachedValues.RemoveAll(x => set.Contains(x.Id)); reindex(); }
        /// <summary>
        /// Positions are assigned again from 0 in the current order.
        /// </summary>
        void reindex() { indexesByIds.Clear(); for (var i = 0; i < cachedValues.Count; i++) indexesByIds[cachedValues[i].Id] = i; }
    }

    /// <summary>A chat's participants by user id.</summary>
    public sealed partial class Participants<T>
    {
        public readonly FSharpFunc<T, int> getId;
        public readonly Dictionary<int, T> dict = new Dictionary<int, T>();
        public Participants(FSharpFunc<T, int> getId) { this.getId = getId; }
        /// <summary>
        /// getId gives the key, and a later item with the same id replaces the earlier one.
        /// </summary>
        public void AddRange(IEnumerable<T> items) { foreach (var x in items) dict[getId.Invoke(x)] = x; }
    }

    /// <summary>Who is online (statusType) and who is typing (actionType): one user, several (a group) or none.</summary>
    public sealed partial class UserActivityType
    {
        public readonly UserStatusType statusType;
        public readonly UserActionType actionType;
        public UserActivityType(UserStatusType statusType, UserActionType actionType) { this.statusType = statusType; this.actionType = actionType; }
    }

    public partial class UserStatusType
    {
        /// <summary>
        /// The constructor is private: the base instance NoStatus means no status, Single carries
        /// one status and Multiple a set of user ids.
        /// </summary>
        UserStatusType() { }
        public sealed class Single : UserStatusType { public readonly UserStatus item; public Single(UserStatus item) { this.item = item; } public UserStatus Item => item; }
        public sealed class Multiple : UserStatusType { public readonly HashSet<int> item; public Multiple(HashSet<int> item) { this.item = item; } public HashSet<int> Item => item; }
        public static UserStatusType NewSingle(UserStatus item) => new Single(item);
        public static UserStatusType NewMultiple(HashSet<int> item) => new Multiple(item);
        public static UserStatusType NoStatus { get; } = new UserStatusType();
    }

    public partial class UserActionType
    {
        /// <summary>
        /// Same shape as UserStatusType: NoAction is the base instance, Single carries one action
        /// and Multiple maps a user id to a string, an action and an int.
        /// </summary>
        UserActionType() { }
        public sealed class Single : UserActionType { public readonly SendMessageAction item; public Single(SendMessageAction item) { this.item = item; } public SendMessageAction Item => item; }
        public sealed class Multiple : UserActionType { public readonly Dictionary<int, Tuple<string, SendMessageAction, int>> item; public Multiple(Dictionary<int, Tuple<string, SendMessageAction, int>> item) { this.item = item; } public Dictionary<int, Tuple<string, SendMessageAction, int>> Item => item; }
        public static UserActionType NewSingle(SendMessageAction item) => new Single(item);
        public static UserActionType NewMultiple(Dictionary<int, Tuple<string, SendMessageAction, int>> item) => new Multiple(item);
        public static UserActionType NoAction { get; } = new UserActionType();
    }

    /// <summary>The "save to downloads" progress: shown or not, and its bar.</summary>
    public sealed partial class SaveFileToDownloads
    {
        public readonly bool isVisible;
        public readonly ViewRef<ProgressBar> progressBar;
        public SaveFileToDownloads(bool isVisible, ViewRef<ProgressBar> progressBar) { this.isVisible = isVisible; this.progressBar = progressBar; }
    }

    public sealed partial class Model
    {
        // Models are compared by reference: they hold views, refs and mutable collections.
        public bool Equals(Model obj) => ReferenceEquals(this, obj);
        public override bool Equals(object obj) => ReferenceEquals(this, obj);
        public bool Equals(object obj, IEqualityComparer comp) => ReferenceEquals(this, obj);
        /// <summary>
        /// Hash codes come from object identity, which keeps them consistent with the reference
        /// Equals above.
        /// </summary>
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();

        /// <summary>A stored message as a chat row: the sender from the peers the page knows; service messages as a line.</summary>
        public FSharpOption<ChatMessage> GetChatMessage(DialogMessage raw, FSharpOption<bool> isReply)
        {
            // e is null for service messages and any other entry that is not a MessageEntry.
            var e = raw.Message as Message.MessageEntry;
            // A set FromId is read as unsigned, so the flag bits are clear before Peer.UserFlag is
            // ORed in. Without FromId, the chat's own peer counts as the sender.
            long senderId = raw.FromId != null ? (long)(uint)raw.FromId.Value | Messenger.Shared.SystemTypes.Peer.UserFlag : raw.Peer;
            // Lookup order: peersData first, then the chat's own peerData when the id matches, and
            // otherwise a bare PeerData.OfId.
            PeerData sender = peersData.TryGetValue(senderId, out var pd) ? pd : senderId == peerData.Id ? peerData : PeerData.OfId(senderId);
            // Service messages return here as a text line, before the read, forward and media
            // steps.
            if (raw.Message is Message.MessageService)
                return FSharpOption<ChatMessage>.Some(ChatMessage.NewService(raw, DialogMessageText.serviceText(raw, sender.Title.Fullname, peerData.Title.Fullname)));
            // Sent messages up to the other side's read mark show as read (history from the server comes as sent).
            if (raw.SentStatus == SentStatus.Sent && e != null && e.Item.Out && peerInfo.ReadOutbox != null && raw.Id <= peerInfo.ReadOutbox.Value)
                raw = raw with { SentStatus = SentStatus.Read };
            // A forwarded message names whom it came from.
            var fwd = e?.Item.FwdFrom?.Value;
            // A user FromId takes precedence over ChannelId, and each is flagged with its peer
            // kind. Without either, fwdId is null.
            long? fwdId = fwd == null ? null : fwd.FromId != null ? (long)(uint)fwd.FromId.Value | Messenger.Shared.SystemTypes.Peer.UserFlag : fwd.ChannelId != null ? (long)(uint)fwd.ChannelId.Value | Messenger.Shared.SystemTypes.Peer.ChannelFlag : (long?)null;
            // The name comes from peersData when the origin is listed there, else from the
            // header's FromName. The option is Some even when both are absent, holding null.
            var forwardInfo = fwd == null ? null : FSharpOption<string>.Some(fwdId != null && peersData.TryGetValue(fwdId.Value, out var fp) ? fp.Title.Fullname : fwd.FromName?.Value);
            // The row's media with its file on the device (keyed as MediaStorage keeps it; empty until downloaded).
            var mm = e?.Item.Media?.Value;
            // The media hash for this message id and media; null when the entry has no media.
            var key = mm == null ? null : FSharpFunc<long, MessageMedia>.InvokeFast(Messenger.Storage.MediaStorage.getMessageMediaHash, raw.Id, mm);
            // Empty media gives no row media. Otherwise the file stored in media under key is
            // used, or a MediaFile of four nulls when there is no key or no entry for it.
            var rowMedia = mm == null || mm.IsMessageMediaEmpty ? null : FSharpOption<Tuple<MessageMedia, Messenger.Models.Media.MediaFile>>.Some(Tuple.Create(mm, key != null && media.TryGetValue(key.Value, out var file) ? file : new Messenger.Models.Media.MediaFile(null, null, null, null)));
            // True only when the file's state option holds Loading; a null anywhere along the
            // chain gives false.
            bool downloading = rowMedia?.Value.Item2.file?.Value.State?.Value is Messenger.Models.Media.MediaFileItemState.Loading;
            // Files receives the same media dictionary reference. IsPlaying needs the player flag
            // set and its id equal to raw.Id, Selected starts as None and IsDownloaded as false.
            return FSharpOption<ChatMessage>.Some(ChatMessage.NewCommon(new ChatMessageCommon(raw, sender, rowMedia, media, forwardInfo, null, isPlayingAudioMessage.Item1 && isPlayingAudioMessage.Item2 == raw.Id, downloading, false)));
        }

        // Fields under the names other callers read.
        internal PeerInfo peer => peerInfo;
        internal bool stickersPanelOpened => stickerPanelEnabled;
        internal FSharpRef<bool> keepKeyboardOpen => isAfterReply;
        /// <summary>A chat with no messages yet (it shows the hello mascot).</summary>
        internal bool NewChat => messages.Count == 0;
        /// <summary>
        /// Empty when there is no draft; otherwise the draft's Message text.
        /// </summary>
        internal string MessageText => draftMessage == null ? string.Empty : draftMessage.Value.Message;
    }
}

namespace Messenger.Models.ChatPage.State
{
    public sealed partial class InputPanelState
    {
        internal readonly int _tag;
        internal static readonly InputPanelState _unique_Normal = new InputPanelState(0);
        internal static readonly InputPanelState _unique_Edit = new InputPanelState(1);
        /// <summary>
        /// Only Normal (0) and Edit (1) are built here, and the private constructor keeps creation
        /// inside this class.
        /// </summary>
        InputPanelState(int tag) { _tag = tag; }
    }

    /// <summary>The chat's loading state.</summary>
    [Serializable]
    public sealed partial class ChatModelState
    {
        public int Tag { get; }
        ChatModelState(int tag) { Tag = tag; }
        /// <summary>
        /// The one state built here, with tag 0, which IsNormal checks.
        /// </summary>
        public static ChatModelState Normal { get; } = new ChatModelState(0);
        public bool IsNormal => Tag == 0;
    }
}
