/*
 * Creates and identifies the chat page's Message cases tagged 61 through 96. Each New* method
 * passes its arguments to a nested Message subclass for that case. Cases without data are instead
 * exposed as static properties that return an instance kept in a static field, so reading one
 * allocates nothing. Each Is* property compares the instance's Tag with a fixed number, and
 * because every number here is distinct, at most one of these checks is true for a given message.
 */
using System;
using System.Timers;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using Messenger.Models.ChatPage;
using static Messenger.Shared.SystemTypes;

namespace Messenger.ChatPage.Model
{
    public partial class Message
    {
        /// <summary>
        /// The arguments go to the case constructor in the same order, and this factory checks none
        /// of them, so a null reference argument reaches the case unchanged.
        /// </summary>
        public static Message NewForceAudioMessageTapped(bool isForced, long _msgId) => new Message.ForceAudioMessageTapped(isForced, _msgId);
        /// <summary>
        /// Each Is check has to use the same number that its case sets as Tag; the numbers here run
        /// without gaps from 61 to 96.
        /// </summary>
        public bool IsForceAudioMessageTapped => this.Tag == 61;
        public static Message NewReloadMedia(long _peer, long _msgId, MessageMedia item3) => new Message.ReloadMedia(_peer, _msgId, item3);
        public bool IsReloadMedia => this.Tag == 62;
        /// <summary>
        /// The last parameter is an F# option, and FSharp.Core represents None as null, so callers
        /// pass FSharpOption None when no media and file pair is known rather than leaving it out.
        /// </summary>
        public static Message NewVideoTapped(long _peer, long _msgId, System.Collections.Generic.Dictionary<string, MediaFile> _allMedia, MessageMedia _media, FSharpOption<Tuple<MessageMedia, MediaFile>> _messageMedia) => new Message.VideoTapped(_peer, _msgId, _allMedia, _media, _messageMedia);
        public bool IsVideoTapped => this.Tag == 63;
        public static Message NewOpenMedia(long _peerId, long _messageId, MessageMedia _messageMedia) => new Message.OpenMedia(_peerId, _messageId, _messageMedia);
        public bool IsOpenMedia => this.Tag == 64;
        public static Message NewMakeCall(bool _disableAreYouSure) => new Message.MakeCall(_disableAreYouSure);
        public bool IsMakeCall => this.Tag == 65;
        /// <summary>
        /// Returns the instance held in the static field instead of building a new one, so repeated
        /// reads give the same object, and that object should report Tag 66.
        /// </summary>
        public static Message MakeGroupCall { get { return Message._unique_MakeGroupCall; } }
        public bool IsMakeGroupCall => this.Tag == 66;
        public static Message NewOpenWebPage(long _groupId, string _fullName) => new Message.OpenWebPage(_groupId, _fullName);
        public bool IsOpenWebPage => this.Tag == 67;
        public static Message NewNavigate(AppPage item1, bool _reset) => new Message.Navigate(item1, _reset);
        public bool IsNavigate => this.Tag == 68;
        public static Message GoToProfilePage { get { return Message._unique_GoToProfilePage; } }
        public bool IsGoToProfilePage => this.Tag == 69;
        public static Message NewGoToPeerProfilePage(Shared.Storage.Types.PeerData item) => new Message.GoToPeerProfilePage(item);
        public bool IsGoToPeerProfilePage => this.Tag == 70;
        /// <summary>
        /// Each selected item pairs a media path with an optional file link, and the sequence is
        /// handed over as given without being enumerated here.
        /// </summary>
        public static Message NewSetSelectedImagesToSend(System.Collections.Generic.IEnumerable<Tuple<UI.MediaPath, FSharpOption<Shared.Storage.Types.FileLink>>> item) => new Message.SetSelectedImagesToSend(item);
        public bool IsSetSelectedImagesToSend => this.Tag == 71;
        public static Message AttachFile { get { return Message._unique_AttachFile; } }
        public bool IsAttachFile => this.Tag == 72;
        public static Message NewSendDocuments(System.Collections.Generic.IEnumerable<UI.FilePickerArgs> item) => new Message.SendDocuments(item);
        public bool IsSendDocuments => this.Tag == 73;
        public static Message NewCurrentPeerChanged(Shared.Storage.Types.PeerInfo item) => new Message.CurrentPeerChanged(item);
        public bool IsCurrentPeerChanged => this.Tag == 74;
        public static Message ShowAttachActions { get { return Message._unique_ShowAttachActions; } }
        public bool IsShowAttachActions => this.Tag == 75;
        public static Message ShowPhotoGalleryActions { get { return Message._unique_ShowPhotoGalleryActions; } }
        public bool IsShowPhotoGalleryActions => this.Tag == 76;
        public static Message NewSaveFileToDownloads(ChatMessageCommon item) => new Message.SaveFileToDownloads(item);
        public bool IsSaveFileToDownloads => this.Tag == 77;
        /// <summary>
        /// The case carries either an Ok string or an Error string; which one it is comes from the
        /// FSharpResult case, not from the value's position.
        /// </summary>
        public static Message NewSaveFileToDownloadsResult(FSharpResult<string, string> item) => new Message.SaveFileToDownloadsResult(item);
        public bool IsSaveFileToDownloadsResult => this.Tag == 78;
        public static Message CloseStickersBottomPanel { get { return Message._unique_CloseStickersBottomPanel; } }
        public bool IsCloseStickersBottomPanel => this.Tag == 79;
        public static Message OpenBottomPanel { get { return Message._unique_OpenBottomPanel; } }
        public bool IsOpenBottomPanel => this.Tag == 80;
        public static Message ToggleStickersBottomPanel { get { return Message._unique_ToggleStickersBottomPanel; } }
        public bool IsToggleStickersBottomPanel => this.Tag == 81;
        /// <summary>
        /// Takes a sequence of participants and a string as separate values, so the constructor
        /// receives two fields rather than one tuple.
        /// </summary>
        public static Message NewUpdateMentionsPanel(System.Collections.Generic.IEnumerable<CommunicationParticipant> item1, string item2) => new Message.UpdateMentionsPanel(item1, item2);
        public bool IsUpdateMentionsPanel => this.Tag == 82;
        /// <summary>
        /// Takes an array rather than a sequence, unlike the mentions update above, so the case
        /// receives a collection that is already built.
        /// </summary>
        public static Message NewSetMentionsSuggestions(Shared.Storage.Types.PeerData[] _suggestions) => new Message.SetMentionsSuggestions(_suggestions);
        public bool IsSetMentionsSuggestions => this.Tag == 83;
        public static Message NewUpdateNotifySettings(PeerNotifySettings item) => new Message.UpdateNotifySettings(item);
        public bool IsUpdateNotifySettings => this.Tag == 84;
        public static Message NewSetMediaPanelVisibility(bool item) => new Message.SetMediaPanelVisibility(item);
        public bool IsSetMediaPanelVisibility => this.Tag == 85;
        public static Message NewSetStickersIconVisibility(bool item) => new Message.SetStickersIconVisibility(item);
        public bool IsSetStickersIconVisibility => this.Tag == 86;
        public static Message NewSetHiddenSymbolAdded(bool item) => new Message.SetHiddenSymbolAdded(item);
        public bool IsSetHiddenSymbolAdded => this.Tag == 87;
        public static Message NewEntryHasTextChanged(bool item) => new Message.EntryHasTextChanged(item);
        public bool IsEntryHasTextChanged => this.Tag == 88;
        /// <summary>
        /// The System.Timers.Timer argument is optional, and callers pass FSharpOption None when
        /// there is no timer to attach.
        /// </summary>
        public static Message NewInit(Messenger.Models.ChatPage.Info item1, string item2, FSharpOption<Timer> item3, string item4) => new Message.Init(item1, item2, item3, item4);
        public bool IsInit => this.Tag == 89;
        public static Message NewPrepareUrl(FSharpOption<HyperLink> item) => new Message.PrepareUrl(item);
        public bool IsPrepareUrl => this.Tag == 90;
        /// <summary>
        /// Takes its invite entry and string packed as one Tuple, so the case stores a single field
        /// instead of two.
        /// </summary>
        public static Message NewInviteChannel(Tuple<ChatInviteEntry, string> item) => new Message.InviteChannel(item);
        public bool IsInviteChannel => this.Tag == 91;
        public static Message NewOpenPeerChat(Messenger.Models.ChatPage.Model item) => new Message.OpenPeerChat(item);
        public bool IsOpenPeerChat => this.Tag == 92;
        public static Message NewNavigateToMessage(Shared.Storage.Types.PeerInfo item1, long item2) => new Message.NavigateToMessage(item1, item2);
        public bool IsNavigateToMessage => this.Tag == 93;
        public static Message NewMarkAsRead(long item) => new Message.MarkAsRead(item);
        public bool IsMarkAsRead => this.Tag == 94;
        /// <summary>
        /// The completion function is only stored in the case and is not invoked here; it takes the
        /// peer info and returns Unit, so it runs purely for its side effects once the message is
        /// handled.
        /// </summary>
        public static Message NewFetch(long _offsetId, Shared.SystemTypes.Direction item2, FSharpFunc<Shared.Storage.Types.PeerInfo, Unit> _onDone) => new Message.Fetch(_offsetId, item2, _onDone);
        public bool IsFetch => this.Tag == 95;
        /// <summary>
        /// Last singleton case in this range, paired with Tag 96; like the other data-free cases,
        /// it returns the stored instance.
        /// </summary>
        public static Message ClearScrollStateToRestore { get { return Message._unique_ClearScrollStateToRestore; } }
        public bool IsClearScrollStateToRestore => this.Tag == 96;
    }

}
