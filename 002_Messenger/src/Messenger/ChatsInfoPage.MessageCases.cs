/*
 * Defines equality for the chats-info page's message type and most of its cases. Each case is a
 * subclass of Message that passes a fixed integer tag to the base constructor. Equals first
 * rejects a null argument and any pair whose tags differ, then uses the tag to choose which
 * payload fields to compare, casting both sides to the same case type. Sequence payloads go
 * through F# generic equality, struct and model payloads through their own Equals, and strings
 * through ordinal comparison. Each case is created through an internal constructor, and its
 * payload references are readonly apart from the mutable load field on AddChats.
 */
using MtProto.Api.Scheme.Common;

using System;
using System.Collections.Generic;

using static Messenger.Shared.SystemTypes;
using static Messenger.Shared.Storage.DraftMessage;
using Messenger.Shared.Storage.Types;

namespace Messenger
{
    public static partial class ChatsInfoPage
    {
        public partial class Message : System.IEquatable<ChatsInfoPage.Message>
        {
            /// <summary>
            /// Two messages are equal when their tags match and, for cases that carry data, their
            /// payloads match. For example, two DeleteDraft messages for peer 42 are equal, while
            /// DeleteDraft(42) and DeleteChat(42) are not, because their tags are 8 and 14.
            /// </summary>
            public bool Equals(ChatsInfoPage.Message? obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Tags are compared before any cast, so the casts in the switch only ever
                        // see two objects with the same tag. Every subclass must pass a tag that
                        // no other subclass uses, or one of the casts below throws
                        // InvalidCastException.
                        int a = this._tag;
                        int b = obj._tag;
                        if (a == b)
                        {
                            // Tags without a case here, such as 3 and 5, leave the switch and
                            // reach the final return true, so for them a matching tag alone
                            // decides equality.
                            switch (this.Tag)
                            {
                                case 0:
                                    {
                                        var c = (ChatsInfoPage.Message.ChangeUserStatus)(object)this;
                                        var d = (ChatsInfoPage.Message.ChangeUserStatus)(object)obj;
                                        // GenericEqualityERIntrinsic is F# generic equality with
                                        // equivalence-relation semantics, under which NaN equals
                                        // NaN. The same helper is used for every sequence payload
                                        // below.
                                        return (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<Tuple<int, UserStatus>>>(c.item, d.item));
                                    }
                                case 1:
                                    {
                                        var e = (ChatsInfoPage.Message.SelectChat)(object)this;
                                        var f = (ChatsInfoPage.Message.SelectChat)(object)obj;
                                        // The chat page model is compared with its own Equals, so
                                        // the result depends on how that model defines equality.
                                        return (e.item.Equals(f.item));
                                    }
                                case 2:
                                    {
                                        var g = (ChatsInfoPage.Message.ChangeCommunication)(object)this;
                                        var h = (ChatsInfoPage.Message.ChangeCommunication)(object)obj;
                                        return (g.item.Equals(h.item));
                                    }
                                case 4:
                                    {
                                        var i = (ChatsInfoPage.Message.OpenLeaveGroupDialog)(object)this;
                                        var k = (ChatsInfoPage.Message.OpenLeaveGroupDialog)(object)obj;
                                        // Object.Equals boxes both Int64 values and compares them
                                        // by value, so two requests for the same peer id are
                                        // equal.
                                        return (System.Object.Equals(i._peer, k._peer));
                                    }
                                case 6:
                                    {
                                        var m = (ChatsInfoPage.Message.ChangeUserTyping)(object)this;
                                        var n = (ChatsInfoPage.Message.ChangeUserTyping)(object)obj;
                                        // Fields are checked in the order peer, item2, item3,
                                        // item4, and the first mismatch returns false. For
                                        // example, peer 5 against peer 5 with item2 1 against 2
                                        // stops before the action or the string is looked at.
                                        if (System.Object.Equals(m._peer, n._peer))
                                        {
                                            if (System.Object.Equals(m.item2, n.item2))
                                            {
                                                if (m.item3.Equals(n.item3))
                                                {
                                                    // Ordinal comparison is case-sensitive and ignores
                                                    // culture, so "Ann" and "ann" differ. The static
                                                    // String.Equals also returns true when both strings
                                                    // are null, where an instance call would throw.
                                                    return (System.String.Equals(m.item4, n.item4, StringComparison.Ordinal));
                                                }
                                                else
                                                    return (false);
                                            }
                                            else
                                                return (false);
                                        }
                                        else
                                            return (false);
                                    }
                                case 7:
                                    {
                                        var o = (ChatsInfoPage.Message.SetDraft)(object)this;
                                        var p = (ChatsInfoPage.Message.SetDraft)(object)obj;
                                        // Equality of the stored draft depends on how
                                        // StoredDraftMessage defines Equals.
                                        return (o.item.Equals(p.item));
                                    }
                                case 8:
                                    {
                                        var r = (ChatsInfoPage.Message.DeleteDraft)(object)this;
                                        var s = (ChatsInfoPage.Message.DeleteDraft)(object)obj;
                                        return (System.Object.Equals(r._peer, s._peer));
                                    }
                                case 9:
                                    {
                                        var t = (ChatsInfoPage.Message.AddChats)(object)this;
                                        var u = (ChatsInfoPage.Message.AddChats)(object)obj;
                                        // Only the row sequence is compared and the load field is
                                        // ignored, so two AddChats with the same rows from
                                        // different loads are equal.
                                        return (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<ChatsInfoPage.ChatInfoModel>>(t.item, u.item));
                                    }
                                case 10:
                                    {
                                        var v = (ChatsInfoPage.Message.PeersInfoChanged)(object)this;
                                        var w = (ChatsInfoPage.Message.PeersInfoChanged)(object)obj;
                                        return (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<PeerInfo>>(v.item, w.item));
                                    }
                                case 11:
                                    {
                                        var x = (ChatsInfoPage.Message.MessagesAdded)(object)this;
                                        var y = (ChatsInfoPage.Message.MessagesAdded)(object)obj;
                                        return (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<Messenger.Shared.SystemTypes.DialogMessage>>(x.item
                                            , y.item));
                                    }
                                case 12:
                                    {
                                        var @as = (ChatsInfoPage.Message.UpdateChats)(object)this;
                                        var av = (ChatsInfoPage.Message.UpdateChats)(object)obj;
                                        // Messages are compared first and senders only when the
                                        // messages match, so both sequences must be equal for the
                                        // whole update to be equal.
                                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<Messenger.Shared.SystemTypes.DialogMessage>>(@as._messages, av._messages))
                                        {
                                            return (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<PeerData>>(@as._senders, av._senders));
                                        }
                                        else
                                            return (false);
                                    }
                                case 13:
                                    {
                                        var by = (ChatsInfoPage.Message.PeersDataChanged)(object)this;
                                        var ch = (ChatsInfoPage.Message.PeersDataChanged)(object)obj;
                                        return (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<PeerData>>(by.item, ch.item));
                                    }
                                case 14:
                                    {
                                        var ct = (ChatsInfoPage.Message.DeleteChat)(object)this;
                                        var dm = (ChatsInfoPage.Message.DeleteChat)(object)obj;
                                        return (System.Object.Equals(ct._peer, dm._peer));
                                    }
                                case 15:
                                    {
                                        var @do = (ChatsInfoPage.Message.SetLatestSearch)(object)this;
                                        var dp = (ChatsInfoPage.Message.SetLatestSearch)(object)obj;
                                        // This case compares its ChatInfoModel sequence the same
                                        // way AddChats compares its rows.
                                        return (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<ChatsInfoPage.ChatInfoModel>>(@do.item, dp.item));
                                    }
                                case 16:
                                    {
                                        var du = (ChatsInfoPage.Message.UpdateSearchStatus)(object)this;
                                        var dv = (ChatsInfoPage.Message.UpdateSearchStatus)(object)obj;
                                        // The payload's own Equals decides, as in the other
                                        // single-value cases.
                                        return (du.item.Equals(dv.item));
                                    }
                                case 17:
                                    {
                                        var el = (ChatsInfoPage.Message.ContextMenuItemSelected)(object)this;
                                        var fn = (ChatsInfoPage.Message.ContextMenuItemSelected)(object)obj;
                                        // Both parts of the selection must match, and item1 is
                                        // checked first.
                                        if (el.item1.Equals(fn.item1))
                                        {
                                            return (el.item2.Equals(fn.item2));
                                        }
                                        else
                                            return (false);
                                    }
                            }
                            // Reached only by tags that have no case in the switch, which carry no
                            // compared payload.
                            return (true);
                        }
                        else
                            return (false);
                    }
                    else
                        return (false);
                }
                else return (obj == null);
            }

            /// <summary>
            /// The as cast turns any object that is not a Message, and null itself, into null,
            /// which the typed Equals reports as unequal. Sealed, so no case subclass can replace
            /// this routing.
            /// </summary>
            public sealed override bool Equals(object? obj) => this.Equals(obj as ChatsInfoPage.Message);

            /// <summary>
            /// Tag 0. Carries a sequence of (int, UserStatus) pairs, compared as one value in
            /// Equals.
            /// </summary>
            public class ChangeUserStatus : Messenger.ChatsInfoPage.Message
            {
                internal readonly IEnumerable<Tuple<int, UserStatus>> item;

                /// <summary>
                /// Internal, so only code in this assembly creates this case. base(0) stores the
                /// tag that Equals switches on.
                /// </summary>
                internal ChangeUserStatus(IEnumerable<Tuple<int, UserStatus>> item) : base(0) =>
                  this.item = item;

                public IEnumerable<Tuple<int, UserStatus>> Item => item;

            }

            /// <summary>
            /// Tag 1. Carries the chat page model to select.
            /// </summary>
            public class SelectChat : Messenger.ChatsInfoPage.Message
            {
                internal readonly Messenger.Models.ChatPage.Model item;

                internal SelectChat(Messenger.Models.ChatPage.Model item) : base(1) =>
                  this.item = item;

                public Messenger.Models.ChatPage.Model Item => item;

            }

            /// <summary>
            /// Tag 2. Carries a CommunicationType, compared with its Equals.
            /// </summary>
            public class ChangeCommunication : Messenger.ChatsInfoPage.Message
            {
                internal readonly Messenger.Models.ChatsInfoPage.CommunicationType item;

                internal ChangeCommunication(Messenger.Models.ChatsInfoPage.CommunicationType item) : base(2) =>
                  this.item = item;

                public Messenger.Models.ChatsInfoPage.CommunicationType Item => item;

            }

            /// <summary>
            /// Tag 4. Carries only a peer id.
            /// </summary>
            public class OpenLeaveGroupDialog : Messenger.ChatsInfoPage.Message
            {
                internal readonly Int64 _peer;

                internal OpenLeaveGroupDialog(Int64 _peer) : base(4) =>
                  this._peer = _peer ;

                public Int64 Peer => _peer;

            }

            /// <summary>
            /// Tag 6. The only case with four payload fields, all of which take part in equality.
            /// </summary>
            public class ChangeUserTyping : Messenger.ChatsInfoPage.Message
            {
                internal readonly Int64 _peer;
                internal readonly Int32 item2;
                internal readonly SendMessageAction item3;
                internal readonly String item4;

                /// <summary>
                /// Stores the four values as given; base(6) sets the tag.
                /// </summary>
                internal ChangeUserTyping(Int64 _peer, Int32 item2, SendMessageAction item3, String item4) : base(6)
                {
                  this._peer = _peer ;
                  this.item2 = item2 ;
                  this.item3 = item3 ;
                  this.item4 = item4 ;
                }

                public Int64 Peer => _peer;

                public Int32 Item2 => item2;

                public SendMessageAction Item3 => item3;

                public String Item4 => item4;

            }

            /// <summary>
            /// Tag 7. Carries one stored draft.
            /// </summary>
            public class SetDraft : Messenger.ChatsInfoPage.Message
            {
                internal readonly Messenger.Shared.Storage.DraftMessage.StoredDraftMessage item;

                internal SetDraft(Messenger.Shared.Storage.DraftMessage.StoredDraftMessage item) : base(7) =>
                  this.item = item;

                public Messenger.Shared.Storage.DraftMessage.StoredDraftMessage Item => item;

            }

            /// <summary>
            /// Tag 8. Carries only the peer id whose draft it names.
            /// </summary>
            public class DeleteDraft : Messenger.ChatsInfoPage.Message
            {
                internal readonly Int64 _peer;

                internal DeleteDraft(Int64 _peer) : base(8) =>
                  this._peer = _peer ;

                public Int64 Peer => _peer;

            }

            /// <summary>
            /// Tag 9. Carries a ChatInfoModel sequence plus the load number described below.
            /// </summary>
            public class AddChats : Messenger.ChatsInfoPage.Message
            {
                internal readonly IEnumerable<ChatsInfoPage.ChatInfoModel> item;

                /// <summary>
                /// The load field is not set here and keeps its default of 0 until assigned
                /// separately.
                /// </summary>
                internal AddChats(IEnumerable<ChatsInfoPage.ChatInfoModel> item) : base(9) =>
                  this.item = item;

                public IEnumerable<ChatsInfoPage.ChatInfoModel> Item => item;

                /// <summary>The number of the load the rows come from (CreateMessageChannels).</summary>
                internal int load;
            }

            /// <summary>
            /// Tag 10. Carries a PeerInfo sequence.
            /// </summary>
            public class PeersInfoChanged : Messenger.ChatsInfoPage.Message
            {
                internal readonly IEnumerable<PeerInfo> item;

                internal PeersInfoChanged(IEnumerable<PeerInfo> item) : base(10) =>
                  this.item = item;

                public IEnumerable<PeerInfo> Item => item;

            }

            /// <summary>
            /// Tag 11. Carries a sequence of dialog messages.
            /// </summary>
            public class MessagesAdded : Messenger.ChatsInfoPage.Message
            {
                internal readonly IEnumerable<Messenger.Shared.SystemTypes.DialogMessage> item;

                internal MessagesAdded(IEnumerable<Messenger.Shared.SystemTypes.DialogMessage> item) : base(11) =>
                  this.item = item;

                public IEnumerable<Messenger.Shared.SystemTypes.DialogMessage> Item => item;

            }

            /// <summary>
            /// Tag 12. Carries two sequences, messages and senders, both of which must match for
            /// equality.
            /// </summary>
            public class UpdateChats : Messenger.ChatsInfoPage.Message
            {
                internal readonly IEnumerable<Messenger.Shared.SystemTypes.DialogMessage> _messages;
                internal readonly IEnumerable<PeerData> _senders;

                /// <summary>
                /// Stores both sequences as given; base(12) sets the tag.
                /// </summary>
                internal UpdateChats(IEnumerable<Messenger.Shared.SystemTypes.DialogMessage> _messages, IEnumerable<PeerData> _senders) : base(12)
                {
                  this._messages = _messages ;
                  this._senders = _senders ;
                }

                /// <summary>
                /// Exposed under the lower-case names messages and senders rather than Item.
                /// </summary>
                public IEnumerable<Messenger.Shared.SystemTypes.DialogMessage> messages => _messages;

                public IEnumerable<PeerData> senders => _senders;

            }

            /// <summary>
            /// Tag 13. Carries a PeerData sequence.
            /// </summary>
            public class PeersDataChanged : Messenger.ChatsInfoPage.Message
            {
                internal readonly IEnumerable<PeerData> item;

                internal PeersDataChanged(IEnumerable<PeerData> item) : base(13) =>
                  this.item = item;

                public IEnumerable<PeerData> Item => item;

            }

            public partial class DeleteChat : Messenger.ChatsInfoPage.Message
            {
                /// <summary>
                /// Tag 14's peer id. Equals reads this field directly.
                /// </summary>
                internal readonly Int64 _peer;

                /// <summary>
                /// Internal like the other cases; base(14) sets the tag that Equals uses to pick
                /// the peer comparison.
                /// </summary>
                internal DeleteChat(Int64 _peer) : base(14) =>
                  this._peer = _peer ;
            }
        }
    }
}
