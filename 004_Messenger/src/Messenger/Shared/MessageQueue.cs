/*
 * Defines the eight kinds of queued send request and converts each one to and from a stored pair:
 * a case tag and the encoded bytes. Each case has a fixed Tag from 0 to 7. toType writes the tag
 * separately from the bytes that write produces, and fromType passes the tag to read to choose the
 * decoder. write and read must handle each case's fields in exactly the same order, because the
 * bytes carry no field markers. ForwardMessagesWithText nests other items, and each nested item
 * writes its own tag ahead of its payload.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using Dec = MtProto.Api.Decoder.Decoder;
using Enc = MtProto.Api.Encoder.Encoder;

namespace Messenger.Shared.MessageQueue
{
    /// <summary>A request waiting in the send queue; kept in UnsentMedia as (Tag, bytes) until sent.</summary>
    public abstract class QueueItemType
    {
        /// <summary>
        /// This is the stored case number, and write, read and the Is properties all key on it.
        /// Changing a value makes stored items decode as a different case.
        /// </summary>
        public abstract int Tag { get; }

        /// <summary>
        /// Encoded as its request alone.
        /// </summary>
        public sealed class SendMessage : QueueItemType { public Messages_SendMessage Item { get; } public SendMessage(Messages_SendMessage item) { Item = item; } public override int Tag => 0; }
        public sealed class SendMedia : QueueItemType { public Messages_SendMedia Item { get; } public SendMedia(Messages_SendMedia item) { Item = item; } public override int Tag => 1; }
        public sealed class SendMultiMedia : QueueItemType { public Messages_SendMultiMedia Item { get; } public SendMultiMedia(Messages_SendMultiMedia item) { Item = item; } public override int Tag => 2; }
        /// <summary>
        /// Besides the request, this case holds an array of dates, which are encoded as a vector of
        /// int32 values after the request.
        /// </summary>
        public sealed class ForwardMessages : QueueItemType
        {
            public Messages_ForwardMessages Item1 { get; }
            public int[] dates { get; }
            public ForwardMessages(Messages_ForwardMessages item1, int[] dates) { Item1 = item1; this.dates = dates; }
            public override int Tag => 3;
        }
        /// <summary>
        /// Holds nested items of any case, including another ForwardMessagesWithText.
        /// </summary>
        public sealed class ForwardMessagesWithText : QueueItemType { public QueueItemType[] Item { get; } public ForwardMessagesWithText(QueueItemType[] item) { Item = item; } public override int Tag => 4; }
        /// <summary>
        /// Encoded as the media request followed by the document.
        /// </summary>
        public sealed class SendSticker : QueueItemType
        {
            public Messages_SendMedia Item1 { get; }
            public DocumentEntry Item2 { get; }
            public SendSticker(Messages_SendMedia item1, DocumentEntry item2) { Item1 = item1; Item2 = item2; }
            public override int Tag => 5;
        }
        /// <summary>
        /// Item2 is an optional dialog message, encoded behind a presence flag.
        /// </summary>
        public sealed class EditMessage : QueueItemType
        {
            public Messages_EditMessage Item1 { get; }
            public FSharpOption<SystemTypes.DialogMessage> Item2 { get; }
            public EditMessage(Messages_EditMessage item1, FSharpOption<SystemTypes.DialogMessage> item2) { Item1 = item1; Item2 = item2; }
            public override int Tag => 6;
        }
        /// <summary>
        /// The request plus one int32 date.
        /// </summary>
        public sealed class SendMessageDate : QueueItemType
        {
            public Messages_SendMessage Item1 { get; }
            public int date { get; }
            public SendMessageDate(Messages_SendMessage item1, int date) { Item1 = item1; this.date = date; }
            public override int Tag => 7;
        }

        public static QueueItemType NewSendMessage(Messages_SendMessage item) => new SendMessage(item);
        public static QueueItemType NewSendMedia(Messages_SendMedia item) => new SendMedia(item);
        public static QueueItemType NewSendMultiMedia(Messages_SendMultiMedia item) => new SendMultiMedia(item);
        public static QueueItemType NewForwardMessages(Messages_ForwardMessages item1, int[] dates) => new ForwardMessages(item1, dates);
        public static QueueItemType NewForwardMessagesWithText(QueueItemType[] item) => new ForwardMessagesWithText(item);
        public static QueueItemType NewSendSticker(Messages_SendMedia item1, DocumentEntry item2) => new SendSticker(item1, item2);
        public static QueueItemType NewEditMessage(Messages_EditMessage item1, FSharpOption<SystemTypes.DialogMessage> item2) => new EditMessage(item1, item2);
        public static QueueItemType NewSendMessageDate(Messages_SendMessage item1, int date) => new SendMessageDate(item1, date);

        /// <summary>
        /// Each of these compares Tag, so it agrees with the type test only while the Tag values
        /// stay distinct.
        /// </summary>
        public bool IsSendMessage => Tag == 0;
        public bool IsSendMedia => Tag == 1;
        public bool IsSendMultiMedia => Tag == 2;
        public bool IsForwardMessages => Tag == 3;
        public bool IsForwardMessagesWithText => Tag == 4;
        public bool IsSendSticker => Tag == 5;
        public bool IsEditMessage => Tag == 6;
        public bool IsSendMessageDate => Tag == 7;
    }

    public static class QueueItemTypeModule
    {
        /// <summary>
        /// Appends only the payload; the top-level tag is kept outside the bytes by toType.
        /// </summary>
        static void write(Enc e, QueueItemType item)
        {
            switch (item)
            {
                case QueueItemType.SendMessage x: x.Item.encode(e); break;
                case QueueItemType.SendMedia x: x.Item.encode(e); break;
                case QueueItemType.SendMultiMedia x: x.Item.encode(e); break;
                // The layout is the request, the vector size, then each date as an int32. read
                // case 3 consumes the fields in this order.
                case QueueItemType.ForwardMessages x:
                    x.Item1.encode(e);
                    e.WriteVectorSize(x.dates.Length);
                    foreach (var d in x.dates) e.WriteInt32(d);
                    break;
                // The layout is the item count, then for each item its Tag followed by its
                // payload, written recursively. The inner tag is what lets read pick the right
                // case for each item.
                case QueueItemType.ForwardMessagesWithText x:
                    e.WriteVectorSize(x.Item.Length);
                    foreach (var i in x.Item) { e.WriteInt32(i.Tag); write(e, i); }
                    break;
                case QueueItemType.SendSticker x: x.Item1.encode(e); x.Item2.encode(e); break;
                // The layout is the request, then a flag that is 1 or 0, then, only when the flag
                // is 1, the Id, RandomId and Peer as int64, the status as int32, and the message.
                case QueueItemType.EditMessage x:
                    x.Item1.encode(e);
                    e.WriteInt32(x.Item2 == null ? 0 : 1);
                    if (x.Item2 != null)
                    {
                        var m = x.Item2.Value;
                        e.WriteInt64(m.Id);
                        // A missing random id is written as 0. read turns 0 back into None, so a
                        // random id of Some 0 also comes back as None.
                        e.WriteInt64(m.RandomId == null ? 0L : m.RandomId.Value);
                        e.WriteInt64(m.Peer);
                        // The status enum is written as its int value and cast back on read.
                        e.WriteInt32((int)m.SentStatus);
                        m.Message.encode(e);
                    }
                    break;
                case QueueItemType.SendMessageDate x: x.Item1.encode(e); e.WriteInt32(x.date); break;
            }
        }

        /// <summary>
        /// The tag chooses the case, and the decoder must advance through the bytes exactly as
        /// write laid them down.
        /// </summary>
        static QueueItemType read(int tag, Dec d)
        {
            switch (tag)
            {
                case 0: return QueueItemType.NewSendMessage(Messages_SendMessage.decodeFrom(d));
                case 1: return QueueItemType.NewSendMedia(Messages_SendMedia.decodeFrom(d));
                case 2: return QueueItemType.NewSendMultiMedia(Messages_SendMultiMedia.decodeFrom(d));
                case 3:
                    {
                        var request = Messages_ForwardMessages.decodeFrom(d);
                        // The array is sized from the stored vector count.
                        var dates = new int[d.ReadVectorSize()];
                        for (var i = 0; i < dates.Length; i++) dates[i] = d.ReadInt32();
                        return QueueItemType.NewForwardMessages(request, dates);
                    }
                case 4:
                    {
                        var items = new QueueItemType[d.ReadVectorSize()];
                        // Each nested item's tag is read first and then its payload, through the
                        // same switch.
                        for (var i = 0; i < items.Length; i++) items[i] = read(d.ReadInt32(), d);
                        return QueueItemType.NewForwardMessagesWithText(items);
                    }
                case 5: return QueueItemType.NewSendSticker(Messages_SendMedia.decodeFrom(d), DocumentEntry.decodeFrom(d));
                case 6:
                    {
                        var request = Messages_EditMessage.decodeFrom(d);
                        FSharpOption<SystemTypes.DialogMessage> caller = null;
                        // A flag of 1 means the message is present; any other value leaves caller
                        // as None.
                        if (d.ReadInt32() == 1)
                        {
                            var id = d.ReadInt64();
                            var randomId = d.ReadInt64();
                            var peer = d.ReadInt64();
                            var status = (SystemTypes.SentStatus)d.ReadInt32();
                            // A stored random id of 0 becomes None, mirroring the 0 that write
                            // uses for a missing id.
                            caller = FSharpOption<SystemTypes.DialogMessage>.Some(new SystemTypes.DialogMessage(id, randomId == 0L ? null : FSharpOption<long>.Some(randomId), peer, status, Message.decodeFrom(d)));
                        }
                        return QueueItemType.NewEditMessage(request, caller);
                    }
                case 7: return QueueItemType.NewSendMessageDate(Messages_SendMessage.decodeFrom(d), d.ReadInt32());
                // Any tag outside 0 to 7, such as 8, throws an ArgumentException instead of
                // returning an item.
                default: throw new ArgumentException($"Unknown queue item type {tag}");
            }
        }

        /// <summary>The stored form: the case tag and the encoded payload.</summary>
        public static Tuple<long, IEnumerable<byte>> toType(QueueItemType item)
        {
            // Each item gets a fresh encoder, so its bytes hold this one item only.
            var e = new Enc();
            write(e, item);
            // The tag is widened to long for storage, and the bytes are returned as a sequence.
            return Tuple.Create((long)item.Tag, (IEnumerable<byte>)e.ToArray());
        }

        /// <summary>
        /// The stored long tag is narrowed back to int, and the whole array is decoded as a single
        /// item.
        /// </summary>
        public static QueueItemType fromType(long type, byte[] data)
        {
            // The decoder is disposed once read returns.
            using (var d = new Dec(new ArraySegment<byte>(data))) return read((int)type, d);
        }
    }
}
