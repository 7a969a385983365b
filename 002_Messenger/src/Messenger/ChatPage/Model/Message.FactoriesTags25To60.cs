/*
 * Defines part of the chat page's Message union, covering tags 25 through 60: for each case it
 * provides a way to build it and a property that reports whether a value is that case. Cases that
 * carry data get a New… static method, which passes its arguments in order to the constructor of
 * the matching nested type. Cases with no data are static properties that return the instance
 * stored in a _unique_ field. Every Is… property compares the instance's Tag with one fixed
 * number, so callers can branch on Tag without type tests. Each number from 25 to 60 is tested by
 * exactly one property here.
 */
using System;
using System.Collections.Generic;
using Messenger.Models.ChatPage;
using Messenger.Models.ChatPage.State;
using Messenger.Models.Media;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger.ChatPage.Model
{
    public partial class Message
    {
        /// <summary>
        /// Only Tag 25 passes this test; a value with Tag 26 (ShareSelected) reports false here
        /// despite the similar name.
        /// </summary>
        public bool IsShare
        {
            get
            {
                return this.Tag == 25;
            }
        }

        /// <summary>
        /// Reads the static _unique_ShareSelected field rather than allocating, so every read
        /// returns the object that field holds; the other data-free cases below work the same way.
        /// </summary>
        public static Message ShareSelected
        {
            get
            {
                return Message._unique_ShareSelected;
            }
        }

        public bool IsShareSelected
        {
            get
            {
                return this.Tag == 26;
            }
        }

        /// <summary>
        /// Pairs an InputMedia with a DocumentEntry in the given order; this method does no null
        /// check on either argument.
        /// </summary>
        public static Message NewSendSticker(InputMedia item1, DocumentEntry item2)
        {
            return new Message.SendSticker(item1, item2);
        }

        public bool IsSendSticker
        {
            get
            {
                return this.Tag == 27;
            }
        }

        /// <summary>
        /// Carries both the PeerInfo and the PeerData for the chat being opened, passed in that
        /// order.
        /// </summary>
        public static Message NewInitContext(PeerInfo item1, PeerData item2)
        {
            return new Message.InitContext(item1, item2);
        }

        public bool IsInitContext
        {
            get
            {
                return this.Tag == 28;
            }
        }

        /// <summary>
        /// The _onDone callback is only stored with the batch; nothing here calls it. The message
        /// sequence is not enumerated either, so a lazy sequence stays unevaluated until the
        /// handler of this message walks it.
        /// </summary>
        public static Message NewAddBatch(IEnumerable<ChatMessage> _messages, bool _fromStream, FSharpFunc<PeerInfo, Unit> _onDone)
        {
            return new Message.AddBatch(_messages, _fromStream, _onDone);
        }

        public bool IsAddBatch
        {
            get
            {
                return this.Tag == 29;
            }
        }

        /// <summary>
        /// Unlike AddBatch, this case takes DialogMessage items and has neither a stream flag nor a
        /// completion callback.
        /// </summary>
        public static Message NewAddUnprocessedBatch(IEnumerable<DialogMessage> item)
        {
            return new Message.AddUnprocessedBatch(item);
        }

        public bool IsAddUnprocessedBatch
        {
            get
            {
                return this.Tag == 30;
            }
        }

        /// <summary>
        /// The storage type is written with its full name because, inside this class, the bare name
        /// Message resolves to this chat page type rather than Messenger.Shared.Storage.Message.
        /// Each tuple pairs a long key with the field that changed.
        /// </summary>
        public static Message NewMessagesFieldChanged(IEnumerable<Tuple<long, Messenger.Shared.Storage.Message.MessageField>> item)
        {
            return new Message.MessagesFieldChanged(item);
        }

        public bool IsMessagesFieldChanged
        {
            get
            {
                return this.Tag == 31;
            }
        }

        public static Message NewShowFailedMessageDialog(ChatMessageCommon item)
        {
            return new Message.ShowFailedMessageDialog(item);
        }

        public bool IsShowFailedMessageDialog
        {
            get
            {
                return this.Tag == 32;
            }
        }

        public static Message NewShowLocation(GeoPointEntry item)
        {
            return new Message.ShowLocation(item);
        }

        public bool IsShowLocation
        {
            get
            {
                return this.Tag == 33;
            }
        }

        /// <summary>
        /// _checkExists is stored as a plain flag beside the data; nothing in this method acts on
        /// it.
        /// </summary>
        public static Message NewAddPeersData(bool _checkExists, IEnumerable<PeerData> _data)
        {
            return new Message.AddPeersData(_checkExists, _data);
        }

        public bool IsAddPeersData
        {
            get
            {
                return this.Tag == 34;
            }
        }

        /// <summary>
        /// Takes a sequence of long identifiers; an empty sequence still produces a valid
        /// DeleteSender value.
        /// </summary>
        public static Message NewDeleteSender(IEnumerable<long> item)
        {
            return new Message.DeleteSender(item);
        }

        public bool IsDeleteSender
        {
            get
            {
                return this.Tag == 35;
            }
        }

        public static Message NewSetReadHistory(long item)
        {
            return new Message.SetReadHistory(item);
        }

        public bool IsSetReadHistory
        {
            get
            {
                return this.Tag == 36;
            }
        }

        /// <summary>
        /// Each tuple pairs a string key with a MediaFileUpdateField, so one message can report
        /// several loaded files at once.
        /// </summary>
        public static Message NewMediaLoaded(IEnumerable<Tuple<string, MediaFileUpdateField>> item)
        {
            return new Message.MediaLoaded(item);
        }

        public bool IsMediaLoaded
        {
            get
            {
                return this.Tag == 37;
            }
        }

        public static Message NewAddParticipants(IEnumerable<CommunicationParticipant> item)
        {
            return new Message.AddParticipants(item);
        }

        public bool IsAddParticipants
        {
            get
            {
                return this.Tag == 38;
            }
        }

        /// <summary>
        /// This case carries no DialogMessage, so it is a shared instance. SendEditMessage, just
        /// below, does carry one and therefore needs a factory.
        /// </summary>
        public static Message SendMessage
        {
            get
            {
                return Message._unique_SendMessage;
            }
        }

        public bool IsSendMessage
        {
            get
            {
                return this.Tag == 39;
            }
        }

        public static Message NewSendEditMessage(DialogMessage item)
        {
            return new Message.SendEditMessage(item);
        }

        public bool IsSendEditMessage
        {
            get
            {
                return this.Tag == 40;
            }
        }

        public static Message OpenFilePicker
        {
            get
            {
                return Message._unique_OpenFilePicker;
            }
        }

        public bool IsOpenFilePicker
        {
            get
            {
                return this.Tag == 41;
            }
        }

        public static Message OpenGallery
        {
            get
            {
                return Message._unique_OpenGallery;
            }
        }

        public bool IsOpenGallery
        {
            get
            {
                return this.Tag == 42;
            }
        }

        /// <summary>
        /// Join carries a single long and reports Tag 43.
        /// </summary>
        public static Message NewJoin(long item)
        {
            return new Message.Join(item);
        }

        public bool IsJoin
        {
            get
            {
                return this.Tag == 43;
            }
        }

        public static Message AddMedia
        {
            get
            {
                return Message._unique_AddMedia;
            }
        }

        public bool IsAddMedia
        {
            get
            {
                return this.Tag == 44;
            }
        }

        /// <summary>
        /// TakeCameraImage and TakeCameraVideo are separate shared instances with Tags 45 and 46,
        /// so a handler must test both to cover all camera capture.
        /// </summary>
        public static Message TakeCameraImage
        {
            get
            {
                return Message._unique_TakeCameraImage;
            }
        }

        public bool IsTakeCameraImage
        {
            get
            {
                return this.Tag == 45;
            }
        }

        public static Message TakeCameraVideo
        {
            get
            {
                return Message._unique_TakeCameraVideo;
            }
        }

        public bool IsTakeCameraVideo
        {
            get
            {
                return this.Tag == 46;
            }
        }

        /// <summary>
        /// Binds the ChatMessage the menu was opened on to the chosen ContextMenuItem; the argument
        /// order decides which is which.
        /// </summary>
        public static Message NewContextMenuItemSelected(ChatMessage item1, ContextMenuItem item2)
        {
            return new Message.ContextMenuItemSelected(item1, item2);
        }

        public bool IsContextMenuItemSelected
        {
            get
            {
                return this.Tag == 47;
            }
        }

        /// <summary>
        /// Building this message does not start the FSharpAsync; the computation is only stored as
        /// a value until something runs it.
        /// </summary>
        public static Message NewCallApi(FSharpAsync<Unit> item)
        {
            return new Message.CallApi(item);
        }

        public bool IsCallApi
        {
            get
            {
                return this.Tag == 48;
            }
        }

        /// <summary>
        /// Scrolls by list position: for example, NewScrollToMessageByIndex(3, position) stores
        /// index 3 and the ScrollToPosition, with no message identifier involved.
        /// </summary>
        public static Message NewScrollToMessageByIndex(int item1, ScrollToPosition item2)
        {
            return new Message.ScrollToMessageByIndex(item1, item2);
        }

        public bool IsScrollToMessageByIndex
        {
            get
            {
                return this.Tag == 49;
            }
        }

        /// <summary>
        /// Adds a long identifier ahead of the int and the ScrollToPosition, so this case locates
        /// the target by message rather than by position alone.
        /// </summary>
        public static Message NewScrollToMessage(long item1, int item2, ScrollToPosition item3)
        {
            return new Message.ScrollToMessage(item1, item2, item3);
        }

        public bool IsScrollToMessage
        {
            get
            {
                return this.Tag == 50;
            }
        }

        /// <summary>
        /// Extends ScrollToMessage with a leading sequence of ChatMessage items; the other three
        /// arguments keep the same order as in ScrollToMessage.
        /// </summary>
        public static Message NewScrollToMessageAfterLoad(IEnumerable<ChatMessage> item1, long item2, int item3, ScrollToPosition item4)
        {
            return new Message.ScrollToMessageAfterLoad(item1, item2, item3, item4);
        }

        public bool IsScrollToMessageAfterLoad
        {
            get
            {
                return this.Tag == 51;
            }
        }

        /// <summary>
        /// OnTop holds just a bool, and its Tag is 52.
        /// </summary>
        public static Message NewOnTop(bool item)
        {
            return new Message.OnTop(item);
        }

        public bool IsOnTop
        {
            get
            {
                return this.Tag == 52;
            }
        }

        /// <summary>
        /// ResetPanel, CloseReply, SetFocus, ResetMentionsPanel and ClearInput are all data-free,
        /// with consecutive Tags 53 to 57, so each one is a shared instance.
        /// </summary>
        public static Message ResetPanel
        {
            get
            {
                return Message._unique_ResetPanel;
            }
        }

        public bool IsResetPanel
        {
            get
            {
                return this.Tag == 53;
            }
        }

        public static Message CloseReply
        {
            get
            {
                return Message._unique_CloseReply;
            }
        }

        public bool IsCloseReply
        {
            get
            {
                return this.Tag == 54;
            }
        }

        public static Message SetFocus
        {
            get
            {
                return Message._unique_SetFocus;
            }
        }

        public bool IsSetFocus
        {
            get
            {
                return this.Tag == 55;
            }
        }

        public static Message ResetMentionsPanel
        {
            get
            {
                return Message._unique_ResetMentionsPanel;
            }
        }

        public bool IsResetMentionsPanel
        {
            get
            {
                return this.Tag == 56;
            }
        }

        public static Message ClearInput
        {
            get
            {
                return Message._unique_ClearInput;
            }
        }

        public bool IsClearInput
        {
            get
            {
                return this.Tag == 57;
            }
        }

        /// <summary>
        /// Holds the InputPanelState that comes with the message; this method makes no check on it.
        /// </summary>
        public static Message NewChangeInputPanelState(InputPanelState item)
        {
            return new Message.ChangeInputPanelState(item);
        }

        public bool IsChangeInputPanelState
        {
            get
            {
                return this.Tag == 58;
            }
        }

        /// <summary>
        /// Wraps a ReplyContext and, like the other single-value cases, passes it through
        /// unchanged.
        /// </summary>
        public static Message NewSetReplyContext(ReplyContext item)
        {
            return new Message.SetReplyContext(item);
        }

        public bool IsSetReplyContext
        {
            get
            {
                return this.Tag == 59;
            }
        }

        /// <summary>
        /// _msgId is a long, presumably the id of the tapped audio message, and it is the only data
        /// this case carries.
        /// </summary>
        public static Message NewAudioMessageTapped(long _msgId)
        {
            return new Message.AudioMessageTapped(_msgId);
        }

        /// <summary>
        /// Tag 60 is the top of the range covered here; a Tag below 25 or above 60 makes every Is…
        /// property in this part return false.
        /// </summary>
        public bool IsAudioMessageTapped
        {
            get
            {
                return this.Tag == 60;
            }
        }
    }
}
