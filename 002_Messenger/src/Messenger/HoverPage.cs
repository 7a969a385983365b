/*
 * Represents overlay requests as a closed set of subclasses in the shape of an F# discriminated
 * union, so F# code can pattern-match on them. Each case is built through a static New factory and
 * carries an integer Tag from Tags. Constructors are internal and only store their arguments in
 * readonly fields; no case does any work itself. Consumers tell the cases apart by Tag or by type,
 * then read the fields and run the callbacks they carry.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    /// <summary>
    /// The overlays a page can show (NavigationMessage.ShowHoverPage), laid out as an F# union.
    /// The JoinChannel case stands in HoverPage.JoinChannel.cs.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class HoverPage
    {
        /// <summary>
        /// One distinct value per case, 0 to 5; each constructor passes its own constant to the
        /// base, so a new case needs a new unique value here.
        /// </summary>
        public static class Tags { public const int Media = 0, SelectUsers = 1, SendContact = 2, AddContact = 3, JoinChannel = 4, Forward = 5; }

        /// <summary>
        /// Being internal, the constructor stops code outside this assembly from adding cases that
        /// the Tag switches would not know.
        /// </summary>
        internal HoverPage(int tag) { Tag = tag; }

        public int Tag { get; }

        /// <summary>
        /// messageMedia is an F# option: null stands for None.
        /// </summary>
        public static HoverPage NewMedia(long peerId, FSharpOption<MessageMedia> messageMedia, long messageId) => new Media(peerId, messageMedia, messageId);

        /// <summary>
        /// item2 returns an FSharpAsync for the chosen entries; building this case does not start
        /// it.
        /// </summary>
        public static HoverPage NewSelectUsers(Dictionary<int, UserEntry> item1, FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>> item2) => new SelectUsers(item1, item2);

        public static HoverPage NewSendContact(long item1, FSharpOption<DraftMessageEntry> item2, FSharpFunc<Unit, Unit> item3) => new SendContact(item1, item2, item3);

        public static HoverPage NewAddContact(int userId, bool fromContactsPage, bool edit) => new AddContact(userId, fromContactsPage, edit);

        /// <summary>
        /// doneFn is optional, with null meaning no callback; messages is stored as the list given.
        /// </summary>
        public static HoverPage NewForward(FSharpList<Shared.SystemTypes.DialogMessage> messages, FSharpOption<FSharpFunc<Unit, Unit>> doneFn) => new Forward(messages, doneFn);

        /// <summary>
        /// The forward page (ForwardPage) over a chat: the messages to forward, what runs when done.
        /// </summary>
        public sealed class Forward : HoverPage
        {
            public readonly FSharpList<Shared.SystemTypes.DialogMessage> messages;
            public readonly FSharpOption<FSharpFunc<Unit, Unit>> doneFn;

            internal Forward(FSharpList<Shared.SystemTypes.DialogMessage> messages, FSharpOption<FSharpFunc<Unit, Unit>> doneFn) : base(Tags.Forward)
            {
                this.messages = messages;
                this.doneFn = doneFn;
            }
        }

        /// <summary>
        /// Carries the peer and message ids together with the optional media; the fields take an
        /// underscore prefix, unlike the Forward and SelectUsers cases.
        /// </summary>
        public sealed class Media : HoverPage
        {
            public readonly long _peerId;
            public readonly FSharpOption<MessageMedia> _messageMedia;
            public readonly long _messageId;

            internal Media(long peerId, FSharpOption<MessageMedia> messageMedia, long messageId) : base(Tags.Media)
            {
                _peerId = peerId;
                _messageMedia = messageMedia;
                _messageId = messageId;
            }
        }

        public sealed class SelectUsers : HoverPage
        {
            public readonly Dictionary<int, UserEntry> item1;
            public readonly FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>> item2;

            internal SelectUsers(Dictionary<int, UserEntry> item1, FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>> item2) : base(Tags.SelectUsers)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
        }

        /// <summary>
        /// item2 may be null, meaning no draft; item3 is an F# function from unit to unit.
        /// </summary>
        public sealed class SendContact : HoverPage
        {
            public readonly long item1;
            public readonly FSharpOption<DraftMessageEntry> item2;
            public readonly FSharpFunc<Unit, Unit> item3;

            internal SendContact(long item1, FSharpOption<DraftMessageEntry> item2, FSharpFunc<Unit, Unit> item3) : base(Tags.SendContact)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
        }

        /// <summary>
        /// The two flags are stored exactly as passed; this case does not check them against each
        /// other.
        /// </summary>
        public sealed class AddContact : HoverPage
        {
            public readonly int _userId;
            public readonly bool _fromContactsPage;
            public readonly bool _edit;

            internal AddContact(int userId, bool fromContactsPage, bool edit) : base(Tags.AddContact)
            {
                _userId = userId;
                _fromContactsPage = fromContactsPage;
                _edit = edit;
            }
        }
    }
}
