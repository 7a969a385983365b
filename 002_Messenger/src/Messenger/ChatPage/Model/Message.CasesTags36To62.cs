/*
 * Defines the payload-carrying cases of Message as nested subclasses. Each case has an internal
 * constructor that hands a fixed integer to the base Message constructor and stores its arguments
 * in readonly fields. Code outside the assembly cannot create these cases and can only read them
 * through the public get-only properties, so a case's contents cannot be reassigned once it is
 * built. Every case is marked Serializable and keeps its payload by reference as given: sequences,
 * message objects and the async computation are neither copied nor checked, so null and empty
 * values pass straight through.
 */
namespace Messenger.ChatPage.Model
{
    using System;
    using System.Collections.Generic;
    using Messenger.Models.ChatPage;
    using Messenger.Models.ChatPage.State;
    using Messenger.Models.Media;
    using static Messenger.Shared.SystemTypes;
    using MtProto.Api.Scheme.Common;

    public partial class Message
    {
        /// <summary>
        /// Carries a single long. Because the field is readonly and set only in the constructor,
        /// the value cannot change after the message exists.
        /// </summary>
        [Serializable]
        public class SetReadHistory : Message
        {
            internal readonly long item;

            /// <summary>
            /// Passes the constant 36 to the base Message constructor. Every case in this file
            /// passes a different constant, rising in declaration order from 36 here to 62 for
            /// ReloadMedia.
            /// </summary>
            internal SetReadHistory(long item) : base(36)
            {
                this.item = item;
            }

            public long Item => item;
        }

        [Serializable]
        public class MediaLoaded : Message
        {
            /// <summary>
            /// Stores the sequence reference without enumerating it. If the caller passes a lazily
            /// evaluated sequence, every reader that iterates Item runs it again, and later changes
            /// to a mutable source collection show through.
            /// </summary>
            internal readonly IEnumerable<Tuple<string, MediaFileUpdateField>> item;

            internal MediaLoaded(IEnumerable<Tuple<string, MediaFileUpdateField>> item) : base(37)
            {
                this.item = item;
            }

            public IEnumerable<Tuple<string, MediaFileUpdateField>> Item => item;
        }

        [Serializable]
        public class AddParticipants : Message
        {
            /// <summary>
            /// Nothing here inspects the participants, so an empty or null sequence is accepted and
            /// left for the receiver to handle.
            /// </summary>
            internal readonly IEnumerable<CommunicationParticipant> item;

            internal AddParticipants(IEnumerable<CommunicationParticipant> item) : base(38)
            {
                this.item = item;
            }

            public IEnumerable<CommunicationParticipant> Item => item;
        }

        [Serializable]
        public class SendEditMessage : Message
        {
            internal readonly DialogMessage item;

            /// <summary>
            /// Uses 40. The constants in this file skip values, for example 39 and 41, so code that
            /// maps these numbers to cases cannot treat them as a dense range.
            /// </summary>
            internal SendEditMessage(DialogMessage item) : base(40)
            {
                this.item = item;
            }

            public DialogMessage Item => item;
        }

        [Serializable]
        public class Join : Message
        {
            internal readonly long item;

            internal Join(long item) : base(43)
            {
                this.item = item;
            }

            public long Item => item;
        }

        [Serializable]
        public class ContextMenuItemSelected : Message
        {
            /// <summary>
            /// Pairs the chat message with the context menu item. The constructor stores them in
            /// argument order, which Item1 and Item2 expose unchanged.
            /// </summary>
            internal readonly Models.ChatPage.ChatMessage item1;

            internal readonly Messenger.Xamarin.Effects.ContextMenuItem item2;

            internal ContextMenuItemSelected(Models.ChatPage.ChatMessage item1, Messenger.Xamarin.Effects.ContextMenuItem item2) : base(47)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            public Models.ChatPage.ChatMessage Item1 => item1;

            public Messenger.Xamarin.Effects.ContextMenuItem Item2 => item2;
        }

        [Serializable]
        public class CallApi : Message
        {
            /// <summary>
            /// Holds an F# async computation that yields unit. Storing it does not start it, so
            /// nothing runs until a receiver starts the computation, and starting it twice runs it
            /// twice.
            /// </summary>
            internal readonly Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> item;

            internal CallApi(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> item) : base(48)
            {
                this.item = item;
            }

            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Item => item;
        }

        [Serializable]
        public class ScrollToMessageByIndex : Message
        {
            /// <summary>
            /// The int is stored as given and is not checked against any message count, so negative
            /// or out-of-range values pass through to whoever handles the scroll.
            /// </summary>
            internal readonly int item1;

            internal readonly global::Xamarin.Forms.ScrollToPosition item2;

            internal ScrollToMessageByIndex(int item1, global::Xamarin.Forms.ScrollToPosition item2) : base(49)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            public int Item1 => item1;

            public global::Xamarin.Forms.ScrollToPosition Item2 => item2;
        }

        [Serializable]
        public class ScrollToMessage : Message
        {
            internal readonly long item1;

            internal readonly int item2;

            internal readonly global::Xamarin.Forms.ScrollToPosition item3;

            /// <summary>
            /// Takes a long, an int and a Xamarin.Forms scroll position, and copies them into
            /// fields in argument order so that Item1 to Item3 match the constructor's parameters.
            /// </summary>
            internal ScrollToMessage(long item1, int item2, global::Xamarin.Forms.ScrollToPosition item3) : base(50)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            public long Item1 => item1;

            public int Item2 => item2;

            public global::Xamarin.Forms.ScrollToPosition Item3 => item3;
        }

        [Serializable]
        public class ScrollToMessageAfterLoad : Message
        {
            internal readonly IEnumerable<Models.ChatPage.ChatMessage> item1;

            internal readonly long item2;

            internal readonly int item3;

            internal readonly global::Xamarin.Forms.ScrollToPosition item4;

            /// <summary>
            /// Carries a sequence of chat messages ahead of the same long, int and scroll position
            /// payload that ScrollToMessage holds, but under 51 rather than 50.
            /// </summary>
            internal ScrollToMessageAfterLoad(IEnumerable<Models.ChatPage.ChatMessage> item1, long item2, int item3, global::Xamarin.Forms.ScrollToPosition item4) : base(51)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
            }

            public IEnumerable<Models.ChatPage.ChatMessage> Item1 => item1;

            public long Item2 => item2;

            public int Item3 => item3;

            public global::Xamarin.Forms.ScrollToPosition Item4 => item4;
        }

        [Serializable]
        public class OnTop : Message
        {
            internal readonly bool item;

            /// <summary>
            /// The flag is the only payload, and both true and false are stored the same way.
            /// </summary>
            internal OnTop(bool item) : base(52)
            {
                this.item = item;
            }

            public bool Item => item;
        }

        [Serializable]
        public class ChangeInputPanelState : Message
        {
            internal readonly InputPanelState item;

            internal ChangeInputPanelState(InputPanelState item) : base(58)
            {
                this.item = item;
            }

            public InputPanelState Item => item;
        }

        [Serializable]
        public class SetReplyContext : Message
        {
            internal readonly ReplyContext item;

            internal SetReplyContext(ReplyContext item) : base(59)
            {
                this.item = item;
            }

            public ReplyContext Item => item;
        }

        [Serializable]
        public class AudioMessageTapped : Message
        {
            /// <summary>
            /// Carries only the id, unlike ForceAudioMessageTapped, which adds a flag alongside the
            /// same id.
            /// </summary>
            internal readonly long _msgId;

            public long msgId => _msgId;

            internal AudioMessageTapped(long _msgId) : base(60)
            {
                this._msgId = _msgId;
            }
        }

        [Serializable]
        public class ForceAudioMessageTapped : Message
        {
            internal readonly bool isForced;

            internal readonly long _msgId;

            public bool IsForced => isForced;

            public long msgId => _msgId;

            /// <summary>
            /// The flag comes first and the id second, the reverse of the order in which the two
            /// values are most easily confused.
            /// </summary>
            internal ForceAudioMessageTapped(bool isForced, long _msgId) : base(61)
            {
                this.isForced = isForced;
                this._msgId = _msgId;
            }
        }

        [Serializable]
        public class ReloadMedia : Message
        {
            /// <summary>
            /// Both peer and msgId are long, so a call that swaps them still compiles; the
            /// constructor takes the peer first and the message id second.
            /// </summary>
            internal readonly long _peer;

            internal readonly long _msgId;

            internal readonly MessageMedia item3;

            public long peer => _peer;

            public long msgId => _msgId;

            public MessageMedia Item3 => item3;

            internal ReloadMedia(long _peer, long _msgId, MessageMedia item3) : base(62)
            {
                this._peer = _peer;
                this._msgId = _msgId;
                this.item3 = item3;
            }
        }
    }
}
