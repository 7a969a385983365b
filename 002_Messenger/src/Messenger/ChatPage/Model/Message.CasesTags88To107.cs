/*
 * Defines a group of message cases nested in the partial Message class, each a sealed-in-practice
 * subclass whose internal constructor stores its arguments in readonly fields and passes a fixed
 * integer tag (from 88 to 107 here) to the Message base constructor. Each case exposes its fields
 * only through get-only properties, so a value cannot change after construction. Optional payloads
 * use FSharpOption, and callbacks use FSharpFunc. ReportMessageAccessor gives read access to the
 * first field of a ReportMessage through a wrapped reference.
 */
using System;
using Xamarin.Forms;
using Fabulous;
using System.Timers;
using Xamarin.Essentials;
using MtProto.Api.Scheme.Common;
using Localization;
using System.Threading;

namespace Messenger.ChatPage.Model
{
    public partial class Message
    {
        public partial class SetHiddenSymbolAdded : Message
        {
            /// <summary>
            /// Read-only view of the item field of this partial case; no setter exists, so the
            /// value is fixed once the object is built.
            /// </summary>
            public bool Item { get => item; }
        }

        /// <summary>
        /// Case tagged 88; it carries a single flag and nothing else.
        /// </summary>
        [Serializable]
        public class EntryHasTextChanged : Message
        {
            internal readonly bool item;

            /// <summary>
            /// The constructor is internal, so only code in the same assembly can create this case;
            /// the tag 88 identifies it to the base class.
            /// </summary>
            internal EntryHasTextChanged(bool item) : base(88)
            {
                this.item = item;
            }

            public bool Item { get => item; }
        }

        [Serializable]
        public class Init : Message
        {
            /// <summary>
            /// The four Init fields are assigned once in the constructor below and never
            /// reassigned.
            /// </summary>
            internal readonly Messenger.Models.ChatPage.Info item1;
            internal readonly string item2;
            /// <summary>
            /// An absent timer is FSharpOption None, which F# represents as null at runtime, so
            /// test IsSome or IsNone before reading Value.
            /// </summary>
            internal readonly Microsoft.FSharp.Core.FSharpOption<System.Timers.Timer> item3;
            internal readonly string item4;

            /// <summary>
            /// Tag 89; the arguments are stored in the order given and exposed as Item1 to Item4.
            /// </summary>
            internal Init(Messenger.Models.ChatPage.Info item1, string item2, Microsoft.FSharp.Core.FSharpOption<System.Timers.Timer> item3, string item4) : base(89)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
            }
            public Messenger.Models.ChatPage.Info Item1 { get => item1; }
            public string Item2 { get => item2; }
            public Microsoft.FSharp.Core.FSharpOption<System.Timers.Timer> Item3 { get => item3; }
            public string Item4 { get => item4; }
        }

        [Serializable]
        public class PrepareUrl : Message
        {
            /// <summary>
            /// Case tagged 90, holding an optional HyperLink; a None value is null here as well.
            /// </summary>
            internal readonly Microsoft.FSharp.Core.FSharpOption<HyperLink> item;

            internal PrepareUrl(Microsoft.FSharp.Core.FSharpOption<HyperLink> item) : base(90)
            {
                this.item = item;
            }
            public Microsoft.FSharp.Core.FSharpOption<HyperLink> Item { get => item; }
        }

        [Serializable]
        public class InviteChannel : Message
        {
            internal readonly System.Tuple<MtProto.Api.Scheme.Common.ChatInviteEntry, string> item;

            internal InviteChannel(System.Tuple<MtProto.Api.Scheme.Common.ChatInviteEntry, string> item) : base(91)
            {
                this.item = item;
            }
            /// <summary>
            /// The property type uses the short names brought in by the using directives; it is the
            /// same tuple type as the field.
            /// </summary>
            public Tuple<ChatInviteEntry, string> Item { get => item; }
        }

        [Serializable]
        public class OpenPeerChat : Message
        {
            /// <summary>
            /// Case tagged 92, carrying a whole chat page model as its payload.
            /// </summary>
            internal readonly Messenger.Models.ChatPage.Model item;

            internal OpenPeerChat(Messenger.Models.ChatPage.Model item) : base(92)
            {
                this.item = item;
            }
            public Messenger.Models.ChatPage.Model Item { get => item; }
        }

        [Serializable]
        public class NavigateToMessage : Message
        {
            internal readonly Messenger.Shared.Storage.Types.PeerInfo item1;
            /// <summary>
            /// Case tagged 93; pairs a peer with a long value, both exposed read-only.
            /// </summary>
            internal readonly long item2;

            internal NavigateToMessage(Messenger.Shared.Storage.Types.PeerInfo item1, long item2) : base(93)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            public Messenger.Shared.Storage.Types.PeerInfo Item1 { get => item1; }
            public long Item2 { get => item2; }
        }

        [Serializable]
        public class MarkAsRead : Message
        {
            /// <summary>
            /// Case tagged 94, holding a single long.
            /// </summary>
            internal readonly long item;

            internal MarkAsRead(long item) : base(94)
            {
                this.item = item;
            }
            public long Item { get => item; }
        }

        [Serializable]
        public class Fetch : Message
        {
            /// <summary>
            /// Unlike the other cases, Fetch uses underscore fields with lower-case properties
            /// offsetId and onDone; only the direction keeps the Item2 naming.
            /// </summary>
            internal readonly long _offsetId;
            internal readonly Messenger.Shared.SystemTypes.Direction item2;
            /// <summary>
            /// Callback taking a PeerInfo and returning Unit; callers run it with Invoke.
            /// </summary>
            internal readonly Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit> _onDone;

            /// <summary>
            /// Tag 95; all three arguments are stored unchanged.
            /// </summary>
            internal Fetch(long _offsetId, Messenger.Shared.SystemTypes.Direction item2, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit> _onDone) : base(95)
            {
                this._offsetId = _offsetId;
                this.item2 = item2;
                this._onDone = _onDone;
            }
            public long offsetId { get => _offsetId; }
            public Messenger.Shared.SystemTypes.Direction Item2 { get => item2; }
            public Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit> onDone { get => _onDone; }
        }

        [Serializable]
        public class UpdateStatusesAndActionsForGroupChat : Message
        {
            internal readonly System.Collections.Generic.IEnumerable<int> item1;
            /// <summary>
            /// Each element pairs an int with a nested triple of string, SendMessageAction and int.
            /// </summary>
            internal readonly System.Collections.Generic.IEnumerable<Tuple<int, Tuple<string, MtProto.Api.Scheme.Common.SendMessageAction, int>>> item2;

            /// <summary>
            /// Tag 97; the constructor keeps the sequence references it receives and neither
            /// enumerates nor copies them, so a lazy sequence is only evaluated when a consumer
            /// reads Item1 or Item2.
            /// </summary>
            internal UpdateStatusesAndActionsForGroupChat(System.Collections.Generic.IEnumerable<int> item1, System.Collections.Generic.IEnumerable<Tuple<int, Tuple<string, MtProto.Api.Scheme.Common.SendMessageAction, int>>> item2) : base(97)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            public System.Collections.Generic.IEnumerable<int> Item1 { get => item1; }
            public System.Collections.Generic.IEnumerable<Tuple<int, Tuple<string, MtProto.Api.Scheme.Common.SendMessageAction, int>>> Item2 { get => item2; }
        }

        [Serializable]
        public class StopVoiceRecording : Message
        {
            internal readonly bool item1;
            internal readonly Microsoft.FSharp.Core.FSharpOption<NavigationMessage> item2;
            internal readonly bool item3;
            internal readonly bool item4;

            /// <summary>
            /// Tag 101; three flags plus an optional NavigationMessage, kept in argument order as
            /// Item1 to Item4.
            /// </summary>
            internal StopVoiceRecording(bool item1, Microsoft.FSharp.Core.FSharpOption<NavigationMessage> item2, bool item3, bool item4) : base(101)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
            }
            public bool Item1 { get => item1; }
            public Microsoft.FSharp.Core.FSharpOption<NavigationMessage> Item2 { get => item2; }
            public bool Item3 { get => item3; }
            public bool Item4 { get => item4; }
        }

        [Serializable]
        public class SetVoiceMessageState : Message
        {
            internal readonly Messenger.Platform.AudioRecorder.State item1;
            internal readonly bool item2;
            internal readonly Microsoft.FSharp.Core.FSharpOption<NavigationMessage> item3;

            /// <summary>
            /// Tag 102; pairs a recorder state with a flag and an optional NavigationMessage.
            /// </summary>
            internal SetVoiceMessageState(Messenger.Platform.AudioRecorder.State item1, bool item2, Microsoft.FSharp.Core.FSharpOption<NavigationMessage> item3) : base(102)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
            public Messenger.Platform.AudioRecorder.State Item1 { get => item1; }
            public bool Item2 { get => item2; }
            public Microsoft.FSharp.Core.FSharpOption<NavigationMessage> Item3 { get => item3; }
        }

        [Serializable]
        public class DeleteVoice : Message
        {
            internal readonly Microsoft.FSharp.Core.FSharpOption<NavigationMessage> item1;
            /// <summary>
            /// An optional Message nested inside a Message, so one case can carry another case as
            /// its payload.
            /// </summary>
            internal readonly Microsoft.FSharp.Core.FSharpOption<Message> item2;

            /// <summary>
            /// Tag 104; both options may be None, which is null at runtime.
            /// </summary>
            internal DeleteVoice(Microsoft.FSharp.Core.FSharpOption<NavigationMessage> item1, Microsoft.FSharp.Core.FSharpOption<Message> item2) : base(104)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            public Microsoft.FSharp.Core.FSharpOption<NavigationMessage> Item1 { get => item1; }
            public Microsoft.FSharp.Core.FSharpOption<Message> Item2 { get => item2; }
        }

        [Serializable]
        public class FadeMascot : Message
        {
            internal readonly bool item;

            /// <summary>
            /// Tag 107, holding a single flag.
            /// </summary>
            internal FadeMascot(bool item) : base(107)
            {
                this.item = item;
            }
            public bool Item { get => item; }
        }

        internal partial class ReportMessageAccessor
        {
            /// <summary>
            /// The wrapped ReportMessage; the field is internal and writable, so Item1 reads from
            /// whichever object is assigned at the time of the call.
            /// </summary>
            internal Message.ReportMessage _obj;

            public ReportMessageAccessor(Message.ReportMessage obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Reads the internal item1 field of the wrapped ReportMessage directly; it throws if
            /// _obj is null.
            /// </summary>
            public Messenger.Models.ChatPage.ChatMessageCommon Item1 { get => _obj.item1; }
        }
    }
}
