/*
 * Defines a group of nested Message subclasses, each an immutable record of the arguments one case
 * needs. Every case passes its own fixed number to the Message base constructor. Here those
 * numbers run from 63 to 87 with gaps, and no two are alike. The constructors are internal, so
 * only code in this assembly creates these cases, and outside code reads them through get-only
 * properties. Each payload is assigned to a readonly field once, in the constructor, and never
 * reassigned; the Serializable attribute lets runtime serializers capture those fields.
 */
using System;
using System.Collections.Generic;

using MtProto.Api.Scheme.Common;

using UI;

using Messenger.Models.ChatPage;
using Messenger.Models.Media;
using Messenger.Shared.Storage.Types;

using Tuple2 = System.Tuple<MtProto.Api.Scheme.Common.MessageMedia, Messenger.Models.Media.MediaFile>;
using MediaFileSource = System.Tuple<UI.MediaPath, Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.FileLink>>;
using static Messenger.Shared.SystemTypes;

namespace Messenger.ChatPage.Model
{
    public partial class Message
    {
        /// <summary>
        /// Carries the peer and message ids, the media dictionary, the raw media and an optional
        /// pairing of that media with a MediaFile; it reports number 63 to the base.
        /// </summary>
        [Serializable]
        public class VideoTapped : Message
        {
            internal readonly long _peer;
            internal readonly long _msgId;
            /// <summary>
            /// The dictionary is stored by reference, so any later change the sender makes to it
            /// also shows through allMedia.
            /// </summary>
            internal readonly Dictionary<string, MediaFile> _allMedia;
            internal readonly MessageMedia _media;
            /// <summary>
            /// An F# option. When no MessageMedia and MediaFile pairing is supplied it holds None,
            /// which F# represents as null, so test it with the option helpers before reading
            /// Value.
            /// </summary>
            internal readonly Microsoft.FSharp.Core.FSharpOption<Tuple2> _messageMedia;

            /// <summary>
            /// Arguments are assigned in declaration order with no null or range checks. An empty
            /// dictionary or a None option is accepted unchanged.
            /// </summary>
            internal VideoTapped(long peer, long msgId, Dictionary<string, MediaFile> allMedia, MessageMedia media, Microsoft.FSharp.Core.FSharpOption<Tuple2> messageMedia) : base(63)
            {
                _peer = peer;
                _msgId = msgId;
                _allMedia = allMedia;
                _media = media;
                _messageMedia = messageMedia;
            }

            public long peer { get { return _peer; } }
            public long msgId { get { return _msgId; } }
            public Dictionary<string, MediaFile> allMedia { get { return _allMedia; } }
            public MessageMedia media { get { return _media; } }
            public Microsoft.FSharp.Core.FSharpOption<Tuple2> messageMedia { get { return _messageMedia; } }
        }

        [Serializable]
        public class OpenMedia : Message
        {
            internal readonly long _peerId;
            internal readonly long _messageId;
            internal readonly MessageMedia _messageMedia;

            /// <summary>
            /// Unlike VideoTapped, this case holds only the two ids and the media itself, with no
            /// dictionary or file pairing; base number 64.
            /// </summary>
            internal OpenMedia(long peerId, long messageId, MessageMedia messageMedia) : base(64)
            {
                _peerId = peerId;
                _messageId = messageId;
                _messageMedia = messageMedia;
            }

            public long peerId { get { return _peerId; } }
            public long messageId { get { return _messageId; } }
            public MessageMedia messageMedia { get { return _messageMedia; } }
        }

        [Serializable]
        public class MakeCall : Message
        {
            internal readonly bool _disableAreYouSure;

            /// <summary>
            /// The single boolean is the whole payload of case 65.
            /// </summary>
            internal MakeCall(bool disableAreYouSure) : base(65)
            {
                _disableAreYouSure = disableAreYouSure;
            }

            public bool disableAreYouSure { get { return _disableAreYouSure; } }
        }

        [Serializable]
        public class OpenWebPage : Message
        {
            internal readonly long _groupId;
            internal readonly string _fullName;

            /// <summary>
            /// Case 67. The name string is stored unchecked, so a null or empty value reaches the
            /// handler unchanged.
            /// </summary>
            internal OpenWebPage(long groupId, string fullName) : base(67)
            {
                _groupId = groupId;
                _fullName = fullName;
            }

            public long groupId { get { return _groupId; } }
            public string fullName { get { return _fullName; } }
        }

        [Serializable]
        public class Navigate : Message
        {
            /// <summary>
            /// From here on, fields use lowercase itemN names exposed through PascalCase ItemN
            /// properties instead of the underscore prefix used above. Both styles simply back a
            /// get-only property.
            /// </summary>
            internal readonly AppPage item1;
            internal readonly bool _reset;

            /// <summary>
            /// Case 68 pairs the target page with the reset flag, and both are fixed once the case
            /// is constructed.
            /// </summary>
            internal Navigate(AppPage item1, bool reset) : base(68)
            {
                this.item1 = item1;
                _reset = reset;
            }

            public AppPage Item1 { get { return item1; } }
            public bool reset { get { return _reset; } }
        }

        [Serializable]
        public class GoToPeerProfilePage : Message
        {
            internal readonly PeerData item;

            internal GoToPeerProfilePage(PeerData item) : base(70)
            {
                this.item = item;
            }

            public PeerData Item { get { return item; } }
        }

        [Serializable]
        public class SetSelectedImagesToSend : Message
        {
            /// <summary>
            /// Kept as an IEnumerable, so each enumeration of Item walks the source sequence again.
            /// A deferred query therefore runs once per pass and may see different data each time.
            /// </summary>
            internal readonly IEnumerable<MediaFileSource> item;

            internal SetSelectedImagesToSend(IEnumerable<MediaFileSource> item) : base(71)
            {
                this.item = item;
            }

            public IEnumerable<MediaFileSource> Item { get { return item; } }
        }

        [Serializable]
        public class SendDocuments : Message
        {
            internal readonly IEnumerable<FilePickerArgs> item;

            /// <summary>
            /// Case 73. As with the images case, the file-picker arguments are an unevaluated
            /// sequence that may be empty.
            /// </summary>
            internal SendDocuments(IEnumerable<FilePickerArgs> item) : base(73)
            {
                this.item = item;
            }

            public IEnumerable<FilePickerArgs> Item { get { return item; } }
        }

        [Serializable]
        public class CurrentPeerChanged : Message
        {
            internal readonly PeerInfo item;

            /// <summary>
            /// Case 74 wraps a single PeerInfo value.
            /// </summary>
            internal CurrentPeerChanged(PeerInfo item) : base(74)
            {
                this.item = item;
            }

            public PeerInfo Item { get { return item; } }
        }

        [Serializable]
        public class SaveFileToDownloads : Message
        {
            internal readonly ChatMessageCommon item;

            /// <summary>
            /// Case 77 carries one ChatMessageCommon item.
            /// </summary>
            internal SaveFileToDownloads(ChatMessageCommon item) : base(77)
            {
                this.item = item;
            }

            public ChatMessageCommon Item { get { return item; } }
        }

        [Serializable]
        public class SaveFileToDownloadsResult : Message
        {
            /// <summary>
            /// An F# Result in which Ok and Error each carry a string. A handler must match on the
            /// case to tell a success text from an error text.
            /// </summary>
            internal readonly Microsoft.FSharp.Core.FSharpResult<string, string> item;

            internal SaveFileToDownloadsResult(Microsoft.FSharp.Core.FSharpResult<string, string> item) : base(78)
            {
                this.item = item;
            }

            public Microsoft.FSharp.Core.FSharpResult<string, string> Item { get { return item; } }
        }

        [Serializable]
        public class UpdateMentionsPanel : Message
        {
            internal readonly IEnumerable<CommunicationParticipant> item1;
            internal readonly string item2;

            /// <summary>
            /// Case 82 pairs a participant sequence with a string. Like the other IEnumerable
            /// payloads, the sequence is stored unevaluated.
            /// </summary>
            internal UpdateMentionsPanel(IEnumerable<CommunicationParticipant> item1, string item2) : base(82)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            public IEnumerable<CommunicationParticipant> Item1 { get { return item1; } }
            public string Item2 { get { return item2; } }
        }

        [Serializable]
        public class SetMentionsSuggestions : Message
        {
            /// <summary>
            /// The array is stored by reference, so element changes the sender makes after
            /// construction show through suggestions; case 83.
            /// </summary>
            internal readonly PeerData[] _suggestions;

            internal SetMentionsSuggestions(PeerData[] suggestions) : base(83)
            {
                _suggestions = suggestions;
            }

            public PeerData[] suggestions { get { return _suggestions; } }
        }

        [Serializable]
        public class UpdateNotifySettings : Message
        {
            internal readonly PeerNotifySettings item;

            internal UpdateNotifySettings(PeerNotifySettings item) : base(84)
            {
                this.item = item;
            }

            public PeerNotifySettings Item { get { return item; } }
        }

        [Serializable]
        public class SetMediaPanelVisibility : Message
        {
            internal readonly bool item;

            /// <summary>
            /// Cases 85 and 86 have the same shape, a single boolean, and differ only in their
            /// class and base number.
            /// </summary>
            internal SetMediaPanelVisibility(bool item) : base(85)
            {
                this.item = item;
            }

            public bool Item { get { return item; } }
        }

        [Serializable]
        public class SetStickersIconVisibility : Message
        {
            internal readonly bool item;

            internal SetStickersIconVisibility(bool item) : base(86)
            {
                this.item = item;
            }

            public bool Item { get { return item; } }
        }

        [Serializable]
        public partial class SetHiddenSymbolAdded : Message
        {
            /// <summary>
            /// Case 87 keeps its flag in an internal field that only code inside this assembly can
            /// read.
            /// </summary>
            internal readonly bool item;

            internal SetHiddenSymbolAdded(bool item) : base(87)
            {
                this.item = item;
            }
        }
    }
}
