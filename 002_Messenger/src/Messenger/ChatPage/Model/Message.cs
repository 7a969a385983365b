/*
 * Defines the chat page's message type as a tagged union: every value carries an integer case
 * number, and each Is* property compares Tag with one fixed number. Cases without data, such as
 * Return or SendLocation, are created once in static readonly fields and handed out by static
 * properties, so each read returns the same object. Cases with data are built by the New*
 * factories, each of which constructs a new instance of a case type holding the arguments. Code
 * that consumes a Message tests the Is* properties before it reads any case data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Messenger.Models.ChatPage;
using static Messenger.Shared.SystemTypes;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace Messenger.ChatPage.Model
{
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public partial class Message
  {
    /// <summary>
    /// Case number of this value, set once by the constructor. Numbers run from 0 upward in
    /// declaration order, so data cases fill the gaps between the cached ones, for example 1 to 4
    /// between Return at 0 and SendLocation at 5.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// One shared instance per fieldless case. The number passed to the constructor must equal the
    /// case number in the matching property's mapping attribute and in its Is* check, or that Is*
    /// property would report false for its own singleton.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_Return = new Message(0);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_SendLocation = new Message(5);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_SendContact = new Message(6);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_AttachLogs = new Message(7);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_AttachDatabase = new Message(8);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_OpenLocationPanel = new Message(9);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_OpenSendContact = new Message(10);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ForwardSelected = new Message(24);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ShareSelected = new Message(26);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_SendMessage = new Message(39);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_OpenFilePicker = new Message(41);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_OpenGallery = new Message(42);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_AddMedia = new Message(44);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_TakeCameraImage = new Message(45);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_TakeCameraVideo = new Message(46);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ResetPanel = new Message(53);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_CloseReply = new Message(54);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_SetFocus = new Message(55);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ResetMentionsPanel = new Message(56);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ClearInput = new Message(57);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_MakeGroupCall = new Message(66);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_GoToProfilePage = new Message(69);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_AttachFile = new Message(72);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ShowAttachActions = new Message(75);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ShowPhotoGalleryActions = new Message(76);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_CloseStickersBottomPanel = new Message(79);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_OpenBottomPanel = new Message(80);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ToggleStickersBottomPanel = new Message(81);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_ClearScrollStateToRestore = new Message(96);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_PrepareRecording = new Message(98);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_StartRecording = new Message(99);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_PlayRecording = new Message(100);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_InfiniteRecording = new Message(103);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_SendVoice = new Message(105);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Message _unique_SendHelloMessage = new Message(106);
    /// <summary>
    /// Internal, so only code in this assembly can create values. The data-carrying case types pass
    /// their own case number here, which keeps the tag in step with the runtime type.
    /// </summary>
    internal Message(int _tag)
    {
      this._tag = _tag;
    }
    /// <summary>
    /// Returns the cached instance instead of allocating, so Message.Return is the same reference
    /// on every read and reference comparison with it works.
    /// </summary>
    public static Message Return { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_Return; }
    /// <summary>
    /// Example: for Message.Return the tag is 0, so this is true; for Message.SendLocation the tag
    /// is 5, so it is false.
    /// </summary>
    public bool IsReturn => Tag == 0;
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Message NewReportMessage(ChatMessageCommon item1, ReportReason item2) => new ReportMessage(item1, item2);
    public bool IsReportMessage => Tag == 1;
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Message NewChangeUserStatus(Tuple<int, UserStatus>[] item) => new ChangeUserStatus(item);
    public bool IsChangeUserStatus => Tag == 2;
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Message NewTapStickerSet(InputStickerSet item) => new TapStickerSet(item);
    public bool IsTapStickerSet => Tag == 3;
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Message NewOpenStickerSet(MtProto.Api.Scheme.Messages.StickerSetEntry item) => new OpenStickerSet(item);
    public bool IsOpenStickerSet => Tag == 4;
    /// <summary>
    /// Fieldless case with tag 5. Like every cached case, its getter only reads a static field and
    /// never allocates.
    /// </summary>
    public static Message SendLocation { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get => _unique_SendLocation; }
    public bool IsSendLocation => Tag == 5;
    public static Message SendContact { [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get => _unique_SendContact; }
    public bool IsSendContact => Tag == 6;
    public static Message AttachLogs { [CompilationMapping(SourceConstructFlags.UnionCase, 7)] get => _unique_AttachLogs; }
    public bool IsAttachLogs => Tag == 7;
    public static Message AttachDatabase { [CompilationMapping(SourceConstructFlags.UnionCase, 8)] get => _unique_AttachDatabase; }
    public bool IsAttachDatabase => Tag == 8;
    public static Message OpenLocationPanel { [CompilationMapping(SourceConstructFlags.UnionCase, 9)] get => _unique_OpenLocationPanel; }
    public bool IsOpenLocationPanel => Tag == 9;
    public static Message OpenSendContact { [CompilationMapping(SourceConstructFlags.UnionCase, 10)] get => _unique_OpenSendContact; }
    public bool IsOpenSendContact => Tag == 10;
    [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
    public static Message NewSetSelectionEnabled(bool _enabled, FSharpOption<ChatMessageCommon> item2) => new SetSelectionEnabled(_enabled, item2);
    public bool IsSetSelectionEnabled => Tag == 11;
    /// <summary>
    /// Carries a selected flag together with the chat message it applies to, tagged 12.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
    public static Message NewSelectMessage(bool _selected, ChatMessageCommon item2) => new SelectMessage(_selected, item2);
    public bool IsSelectMessage => Tag == 12;
    [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
    public static Message NewChangeUserTyping(long item1, int item2, SendMessageAction item3, string item4) => new ChangeUserTyping(item1, item2, item3, item4);
    public bool IsChangeUserTyping => Tag == 13;
    [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
    public static Message NewCopyText(string item) => new CopyText(item);
    public bool IsCopyText => Tag == 14;
    [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
    public static Message NewDraftInput(string item) => new DraftInput(item);
    public bool IsDraftInput => Tag == 15;
    /// <summary>
    /// Holds an optional draft entry, so a DraftMessage case can carry None as well as a draft.
    /// DraftInput, tagged 15, carries a plain string instead.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
    public static Message NewDraftMessage(FSharpOption<DraftMessageEntry> item) => new DraftMessage(item);
    public bool IsDraftMessage => Tag == 16;
    [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
    public static Message NewDelete(long _id, bool _revoke) => new Delete(_id, _revoke);
    public bool IsDelete => Tag == 17;
    [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
    public static Message NewDeleteMultiple(long[] _ids, bool _revoke) => new DeleteMultiple(_ids, _revoke);
    public bool IsDeleteMultiple => Tag == 18;
    [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
    public static Message NewDeleteBatch(IEnumerable<long> _ids) => new DeleteBatch(_ids);
    public bool IsDeleteBatch => Tag == 19;
    [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
    public static Message NewDeleteBatchFrom(long _peer, IEnumerable<long> _ids) => new DeleteBatchFrom(_peer, _ids);
    public bool IsDeleteBatchFrom => Tag == 20;
    [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
    public static Message NewCancelMediaUpload(long _id) => new CancelMediaUpload(_id);
    public bool IsCancelMediaUpload => Tag == 21;
    [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
    public static Message NewEdit(ReplyContext item) => new Edit(item);
    public bool IsEdit => Tag == 22;
    [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
    public static Message NewForward(FSharpList<DialogMessage> item) => new Forward(item);
    public bool IsForward => Tag == 23;
    /// <summary>
    /// ForwardSelected has tag 24 and carries no list, and it sits between the data cases Forward
    /// (23) and Share (25). That is why the cached tags are not consecutive.
    /// </summary>
    public static Message ForwardSelected { [CompilationMapping(SourceConstructFlags.UnionCase, 24)] get => _unique_ForwardSelected; }
    public bool IsForwardSelected => Tag == 24;
    /// <summary>
    /// Share mirrors Forward: a new instance holding the given list of dialog messages, with case
    /// number 25.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
    public static Message NewShare(FSharpList<DialogMessage> item) => new Share(item);
  }
}
