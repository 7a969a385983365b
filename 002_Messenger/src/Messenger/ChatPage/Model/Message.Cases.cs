/*
 * Declares case classes of the Message union, plus the factories and Is tests for the
 * voice-recorder cases. Each case class derives from Message and passes a fixed number to the base
 * constructor, which Tag then reports. It keeps its payload in internal readonly fields, set once
 * by an internal constructor and exposed through read-only properties. Is properties identify a
 * case by comparing Tag with that number. New factories allocate a case object each call, while
 * payload-free cases are handed out from shared _unique_ fields. Code outside the assembly cannot
 * call the internal constructors, so it must use the factories and properties to get cases.
 */
using System;
using System.Collections.Generic;
using Messenger.Models.ChatPage;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;

namespace Messenger.ChatPage.Model
{
    /// <summary>
    /// The union's tag and the cases whose factories stand in Message.cs and Message.FactoriesTags25To60.cs but whose
    /// case classes were missing; the voice recorder's factories (tags 97 to 107).
    /// </summary>
    public partial class Message
    {
        /// <summary>
        /// Returns the number each case passed to the base constructor, such as 1 for a
        /// ReportMessage or 17 for a Delete; every Is check compares against it, so a case's
        /// constructor number and its Is test must name the same value.
        /// </summary>
        public int Tag => _tag;

        /// <summary>
        /// Tag 1; pairs the reported chat message with the ReportReason chosen for it.
        /// </summary>
        [Serializable]
        public class ReportMessage : Message
        {
            internal readonly ChatMessageCommon item1; internal readonly ReportReason item2;
            internal ReportMessage(ChatMessageCommon item1, ReportReason item2) : base(1) { this.item1 = item1; this.item2 = item2; }
            public ChatMessageCommon Item1 => item1; public ReportReason Item2 => item2;
        }

        [Serializable]
        public class ChangeUserStatus : Message
        {
            /// <summary>
            /// Tag 2; the array of number and status pairs is kept and returned as the same array
            /// object, so a change made through Item shows for every reader of this message.
            /// </summary>
            internal readonly Tuple<int, UserStatus>[] item;
            internal ChangeUserStatus(Tuple<int, UserStatus>[] item) : base(2) { this.item = item; }
            public Tuple<int, UserStatus>[] Item => item;
        }

        [Serializable]
        public class TapStickerSet : Message
        {
            /// <summary>
            /// Tag 3; carries the input form of the tapped set, while OpenStickerSet (tag 4)
            /// carries a full messages-scheme StickerSetEntry.
            /// </summary>
            internal readonly InputStickerSet item;
            internal TapStickerSet(InputStickerSet item) : base(3) { this.item = item; }
            public InputStickerSet Item => item;
        }

        [Serializable]
        public class OpenStickerSet : Message
        {
            internal readonly MtProto.Api.Scheme.Messages.StickerSetEntry item;
            internal OpenStickerSet(MtProto.Api.Scheme.Messages.StickerSetEntry item) : base(4) { this.item = item; }
            public MtProto.Api.Scheme.Messages.StickerSetEntry Item => item;
        }

        [Serializable]
        public class SetSelectionEnabled : Message
        {
            /// <summary>
            /// Tag 11; item2 is an F# option, where a null reference means None, so this case can
            /// arrive with or without a chat message attached.
            /// </summary>
            internal readonly bool _enabled; internal readonly FSharpOption<ChatMessageCommon> item2;
            internal SetSelectionEnabled(bool _enabled, FSharpOption<ChatMessageCommon> item2) : base(11) { this._enabled = _enabled; this.item2 = item2; }
            public bool enabled => _enabled; public FSharpOption<ChatMessageCommon> Item2 => item2;
        }

        [Serializable]
        public class SelectMessage : Message
        {
            /// <summary>
            /// Tag 12; the selected flag travels together with the message it applies to.
            /// </summary>
            internal readonly bool _selected; internal readonly ChatMessageCommon item2;
            internal SelectMessage(bool _selected, ChatMessageCommon item2) : base(12) { this._selected = _selected; this.item2 = item2; }
            public bool selected => _selected; public ChatMessageCommon Item2 => item2;
        }

        [Serializable]
        public class ChangeUserTyping : Message
        {
            /// <summary>
            /// Tag 13; the four values are stored unchanged and read back positionally through
            /// Item1 to Item4.
            /// </summary>
            internal readonly long item1; internal readonly int item2; internal readonly SendMessageAction item3; internal readonly string item4;
            internal ChangeUserTyping(long item1, int item2, SendMessageAction item3, string item4) : base(13) { this.item1 = item1; this.item2 = item2; this.item3 = item3; this.item4 = item4; }
            public long Item1 => item1; public int Item2 => item2; public SendMessageAction Item3 => item3; public string Item4 => item4;
        }

        [Serializable]
        public class CopyText : Message
        {
            /// <summary>
            /// Tag 14; holds the text as given, with no trimming or check for null or empty.
            /// </summary>
            internal readonly string item;
            internal CopyText(string item) : base(14) { this.item = item; }
            public string Item => item;
        }

        [Serializable]
        public class DraftInput : Message
        {
            internal readonly string item;
            internal DraftInput(string item) : base(15) { this.item = item; }
            public string Item => item;
        }

        [Serializable]
        public class DraftMessage : Message
        {
            /// <summary>
            /// Tag 16; a null reference here is the F# None, so a DraftMessage may carry no draft
            /// entry at all.
            /// </summary>
            internal readonly FSharpOption<DraftMessageEntry> item;
            internal DraftMessage(FSharpOption<DraftMessageEntry> item) : base(16) { this.item = item; }
            public FSharpOption<DraftMessageEntry> Item => item;
        }

        [Serializable]
        public class Delete : Message
        {
            /// <summary>
            /// Tag 17; the single-id form, whereas DeleteMultiple (tag 18) applies one revoke flag
            /// to a whole array of ids.
            /// </summary>
            internal readonly long _id; internal readonly bool _revoke;
            internal Delete(long _id, bool _revoke) : base(17) { this._id = _id; this._revoke = _revoke; }
            public long id => _id; public bool revoke => _revoke;
        }

        [Serializable]
        public class DeleteMultiple : Message
        {
            /// <summary>
            /// The ids array is returned as stored, so a handler that changes an element changes it
            /// for anyone else holding this message.
            /// </summary>
            internal readonly long[] _ids; internal readonly bool _revoke;
            internal DeleteMultiple(long[] _ids, bool _revoke) : base(18) { this._ids = _ids; this._revoke = _revoke; }
            public long[] ids => _ids; public bool revoke => _revoke;
        }

        [Serializable]
        public class DeleteBatch : Message
        {
            /// <summary>
            /// Tag 19; the sequence is stored as given, not copied into a list, so a lazy sequence
            /// runs again each time ids is enumerated.
            /// </summary>
            internal readonly IEnumerable<long> _ids;
            internal DeleteBatch(IEnumerable<long> _ids) : base(19) { this._ids = _ids; }
            public IEnumerable<long> ids => _ids;
        }

        [Serializable]
        public class DeleteBatchFrom : Message
        {
            /// <summary>
            /// Tag 20; like DeleteBatch but with a peer number alongside the ids, which are also
            /// kept as an unmaterialized sequence.
            /// </summary>
            internal readonly long _peer; internal readonly IEnumerable<long> _ids;
            internal DeleteBatchFrom(long _peer, IEnumerable<long> _ids) : base(20) { this._peer = _peer; this._ids = _ids; }
            public long peer => _peer; public IEnumerable<long> ids => _ids;
        }

        [Serializable]
        public class CancelMediaUpload : Message
        {
            /// <summary>
            /// Tag 21; identifies the upload only by its numeric id.
            /// </summary>
            internal readonly long _id;
            internal CancelMediaUpload(long _id) : base(21) { this._id = _id; }
            public long id => _id;
        }

        [Serializable]
        public class Edit : Message
        {
            internal readonly ReplyContext item;
            internal Edit(ReplyContext item) : base(22) { this.item = item; }
            public ReplyContext Item => item;
        }

        [Serializable]
        public class Forward : Message
        {
            /// <summary>
            /// Tag 23; Share (tag 25) carries the same FSharpList of dialog messages, so handlers
            /// can tell the two apart only by case type or Tag.
            /// </summary>
            internal readonly FSharpList<DialogMessage> item;
            internal Forward(FSharpList<DialogMessage> item) : base(23) { this.item = item; }
            public FSharpList<DialogMessage> Item => item;
        }

        [Serializable]
        public class Share : Message
        {
            internal readonly FSharpList<DialogMessage> item;
            internal Share(FSharpList<DialogMessage> item) : base(25) { this.item = item; }
            public FSharpList<DialogMessage> Item => item;
        }

        [Serializable]
        public class SendSticker : Message
        {
            /// <summary>
            /// Tag 27; keeps both the InputMedia form and the DocumentEntry of the sticker.
            /// </summary>
            internal readonly InputMedia item1; internal readonly DocumentEntry item2;
            internal SendSticker(InputMedia item1, DocumentEntry item2) : base(27) { this.item1 = item1; this.item2 = item2; }
            public InputMedia Item1 => item1; public DocumentEntry Item2 => item2;
        }

        [Serializable]
        public class InitContext : Message
        {
            /// <summary>
            /// Tag 28; pairs the peer's info with its data.
            /// </summary>
            internal readonly PeerInfo item1; internal readonly PeerData item2;
            internal InitContext(PeerInfo item1, PeerData item2) : base(28) { this.item1 = item1; this.item2 = item2; }
            public PeerInfo Item1 => item1; public PeerData Item2 => item2;
        }

        [Serializable]
        public class AddBatch : Message
        {
            /// <summary>
            /// Tag 29; onDone is an F# function taking a PeerInfo and returning Unit, stored with
            /// the batch and the fromStream flag.
            /// </summary>
            internal readonly IEnumerable<ChatMessage> _messages; internal readonly bool _fromStream; internal readonly FSharpFunc<PeerInfo, Unit> _onDone;
            internal AddBatch(IEnumerable<ChatMessage> _messages, bool _fromStream, FSharpFunc<PeerInfo, Unit> _onDone) : base(29) { this._messages = _messages; this._fromStream = _fromStream; this._onDone = _onDone; }
            public IEnumerable<ChatMessage> messages => _messages; public bool fromStream => _fromStream; public FSharpFunc<PeerInfo, Unit> onDone => _onDone;
        }

        [Serializable]
        public class AddUnprocessedBatch : Message
        {
            internal readonly IEnumerable<DialogMessage> item;
            internal AddUnprocessedBatch(IEnumerable<DialogMessage> item) : base(30) { this.item = item; }
            public IEnumerable<DialogMessage> Item => item;
        }

        [Serializable]
        public class MessagesFieldChanged : Message
        {
            /// <summary>
            /// Tag 31; each pair links a numeric id to a storage MessageField value.
            /// </summary>
            internal readonly IEnumerable<Tuple<long, Messenger.Shared.Storage.Message.MessageField>> item;
            internal MessagesFieldChanged(IEnumerable<Tuple<long, Messenger.Shared.Storage.Message.MessageField>> item) : base(31) { this.item = item; }
            public IEnumerable<Tuple<long, Messenger.Shared.Storage.Message.MessageField>> Item => item;
        }

        [Serializable]
        public class ShowFailedMessageDialog : Message
        {
            internal readonly ChatMessageCommon item;
            internal ShowFailedMessageDialog(ChatMessageCommon item) : base(32) { this.item = item; }
            public ChatMessageCommon Item => item;
        }

        [Serializable]
        public class ShowLocation : Message
        {
            internal readonly GeoPointEntry item;
            internal ShowLocation(GeoPointEntry item) : base(33) { this.item = item; }
            public GeoPointEntry Item => item;
        }

        [Serializable]
        public class AddPeersData : Message
        {
            /// <summary>
            /// Tag 34; the checkExists flag travels with the peer data sequence, which is stored
            /// without being enumerated.
            /// </summary>
            internal readonly bool _checkExists; internal readonly IEnumerable<PeerData> _data;
            internal AddPeersData(bool _checkExists, IEnumerable<PeerData> _data) : base(34) { this._checkExists = _checkExists; this._data = _data; }
            public bool checkExists => _checkExists; public IEnumerable<PeerData> data => _data;
        }

        [Serializable]
        public class DeleteSender : Message
        {
            /// <summary>
            /// Tag 35; a sequence of numeric ids, stored as given.
            /// </summary>
            internal readonly IEnumerable<long> item;
            internal DeleteSender(IEnumerable<long> item) : base(35) { this.item = item; }
            public IEnumerable<long> Item => item;
        }

        /// <summary>
        /// Recorder and mascot cases use tags 97 to 107: cases with a payload get a New factory
        /// typed as the base Message, and every case gets an Is test comparing Tag with its number.
        /// </summary>
        public static Message NewUpdateStatusesAndActionsForGroupChat(IEnumerable<int> item1, IEnumerable<Tuple<int, Tuple<string, SendMessageAction, int>>> item2) => new UpdateStatusesAndActionsForGroupChat(item1, item2);
        public bool IsUpdateStatusesAndActionsForGroupChat => Tag == 97;
        /// <summary>
        /// Payload-free cases return the object already held in their _unique_ field rather than
        /// allocating, so each read yields that same shared instance.
        /// </summary>
        public static Message PrepareRecording => _unique_PrepareRecording;
        public bool IsPrepareRecording => Tag == 98;
        public static Message StartRecording => _unique_StartRecording;
        public bool IsStartRecording => Tag == 99;
        public static Message PlayRecording => _unique_PlayRecording;
        public bool IsPlayRecording => Tag == 100;
        /// <summary>
        /// Tag 101; item2 is an optional NavigationMessage, null for None, alongside three flags.
        /// </summary>
        public static Message NewStopVoiceRecording(bool item1, FSharpOption<NavigationMessage> item2, bool item3, bool item4) => new StopVoiceRecording(item1, item2, item3, item4);
        public bool IsStopVoiceRecording => Tag == 101;
        /// <summary>
        /// Tag 102; combines the platform audio recorder's State with a flag and an optional
        /// NavigationMessage.
        /// </summary>
        public static Message NewSetVoiceMessageState(Messenger.Platform.AudioRecorder.State item1, bool item2, FSharpOption<NavigationMessage> item3) => new SetVoiceMessageState(item1, item2, item3);
        public bool IsSetVoiceMessageState => Tag == 102;
        public static Message InfiniteRecording => _unique_InfiniteRecording;
        public bool IsInfiniteRecording => Tag == 103;
        /// <summary>
        /// Tag 104; item2 is an optional Message, so this case can hold another case of the same
        /// union.
        /// </summary>
        public static Message NewDeleteVoice(FSharpOption<NavigationMessage> item1, FSharpOption<Message> item2) => new DeleteVoice(item1, item2);
        public bool IsDeleteVoice => Tag == 104;
        public static Message SendVoice => _unique_SendVoice;
        public bool IsSendVoice => Tag == 105;
        public static Message SendHelloMessage => _unique_SendHelloMessage;
        public bool IsSendHelloMessage => Tag == 106;
        public static Message NewFadeMascot(bool item) => new FadeMascot(item);
        public bool IsFadeMascot => Tag == 107;
    }
}
