/*
 * Decodes MTProto binary data from ArraySegment buffers in little-endian order, and each reader
 * returns the decoded value together with the remaining segment so that calls can be chained.
 * parseDecryptedPayload splits a decrypted payload into salt, session id, message id, sequence
 * number and body, and returns None when the declared body length does not fit. proc checks a
 * message's leading constructor word and then hands the message to processBody.
 * procContainerMessage reads one container entry from a shared mutable offset, runs proc on it and
 * then advances the offset, so entries must be processed one after another.
 */
using System;
using System.Buffers.Binary;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Log;

namespace MtProto.Client
{
    public static partial class Parse
    {
        /// <summary>
        /// Literal makes this a compile-time constant, and every kprintf call here uses it as the
        /// log tag.
        /// </summary>
        [Literal]
        public const string Tag = "MtProto/Session/Parse";
        /// <summary>
        /// Throws if fewer than four bytes remain; the returned segment views the same array
        /// starting after the value.
        /// </summary>
        public static Tuple<int, ArraySegment<byte>> getInt32 (ArraySegment<byte> arr)
        {
            return new Tuple<int, ArraySegment<byte>>(BinaryPrimitives.ReadInt32LittleEndian(arr.AsSpan(0, 4)), arr.Slice(4));
        }

        public static Tuple<long, ArraySegment<byte>> getInt64 (ArraySegment<byte> arr)
        {
            return new Tuple<long, ArraySegment<byte>>(BinaryPrimitives.ReadInt64LittleEndian(arr.AsSpan(0, 8)), arr.Slice(8));
        }

        /// <summary>
        /// Both parts view the same underlying array, and a count past the segment's end throws.
        /// </summary>
        public static Tuple<ArraySegment<byte>, ArraySegment<byte>> getRawBytes (int count, ArraySegment<byte> seg)
        {
            return new Tuple<ArraySegment<byte>, ArraySegment<byte>>(seg.Slice(0, count), seg.Slice(count));
        }
        /// <summary>
        /// Reads a length-prefixed byte string padded to 4 bytes.
        /// </summary>
        /// <returns>Bytes of the string and the rest of the array after it</returns>
        public static Tuple<ArraySegment<byte>, ArraySegment<byte>> getBytes (ArraySegment<byte> arr)
        {

            // A first byte below 254 is itself the length, with a one-byte header. Otherwise the
            // next three bytes hold the length, read by shifting the first byte out of a
            // little-endian int32, and the header is four bytes. Item3 keeps the header size for
            // the padding calculation.
            var data = arr[0] < 254 ? new Tuple<int, ArraySegment<byte>, int>(arr[0], arr.Slice(1), 1) : new Tuple<int, ArraySegment<byte>, int>(BinaryPrimitives.ReadInt32LittleEndian(arr.AsSpan(0, 4)) >> 8, arr.Slice(4), 4);

            var bytes = data.Item2;
            var L = data.Item1;
            var tail = data.Item3;

            // Padding covers the header too, so header plus data ends on a four-byte boundary. For
            // example, L = 5 with a one-byte header gives remainder 2, padding 2 and plen 7, so 8
            // bytes are consumed in all.
            var remainder = (L + tail) % 4;
            var padding = 0;

            switch (remainder)
            {
                case 0:
                    padding = 0;
                    break;
                default:
                    padding = 4 - remainder;
                    break;
            }

            var plen = L + padding;

            var result = bytes.Slice(0, plen);
            var offset = bytes.Slice(plen);

            // The padding is dropped from the returned bytes but skipped over in the remainder.
            return new Tuple<ArraySegment<byte>, ArraySegment<byte>>(result.Slice(0, L), offset);
        }


        /// <summary>
        /// Telegram client might send invalid messages, so need to be careful
        /// </summary>
        /// <returns>Message</returns>
        public static FSharpOption<Tuple<long, long, long, int, ArraySegment<byte>>> parseDecryptedPayload (ArraySegment<byte> o, string clientName)
        {
            // The fixed header is salt, session id and message id (8 bytes each), then seqno and
            // body length (4 bytes each). These reads throw rather than return None if the payload
            // is shorter than 32 bytes.
            var salt = BinaryPrimitives.ReadInt64LittleEndian(o.AsSpan(0, 8));
            var xs = o.Slice(8);

            var sid = BinaryPrimitives.ReadInt64LittleEndian(xs.AsSpan(0, 8));

            xs = xs.Slice(8);

            var mid = BinaryPrimitives.ReadInt64LittleEndian(xs.AsSpan(0, 8));

            xs = xs.Slice(8);


            var seqno = BinaryPrimitives.ReadInt32LittleEndian(xs.AsSpan(0, 4));

            xs = xs.Slice(4);

            var l = BinaryPrimitives.ReadInt32LittleEndian(xs.AsSpan(0, 4));

            xs = xs.Slice(4);

            // Slice throws when l is negative or exceeds the bytes left, and the catch turns that
            // into a trace log and None.
            try
            {
                var result = xs.Slice(0, l);
                var offset = xs.Slice(l);
                return FSharpOption<Tuple<long, long, long, int, ArraySegment<byte>>>.Some(new Tuple<long, long, long, int, ArraySegment<byte>>(salt, sid, mid, seqno, result));
            }
            catch (Exception x)
            {
                var len = SeqModule.Length<byte>(xs);
                // Each Invoke fills the next format placeholder in order.
                kprintf(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<Exception, FSharpFunc<int, FSharpFunc<int, FSharpFunc<long, FSharpFunc<long, Unit>>>>>>, Unit, string, Unit>("(%s) Bad payload (parseDecryptedPayload) error: %A length: %i oldL: %i sessionId: %i messageId: %i"), LogType.Trace)
                    .Invoke(clientName).Invoke(x).Invoke(len).Invoke(l).Invoke(sid).Invoke(mid);
                // A null FSharpOption is how F# represents None.
                return null;
            }
        }

        internal static Tuple<long, ArraySegment<byte>, ArraySegment<byte>> readMessage (ArraySegment<byte> msg)
        {

            // A container entry is laid out as message id (8 bytes), seqno (4), length (4), then
            // the body; seqno is only logged.
            var mid = BinaryPrimitives.ReadInt64LittleEndian(msg.AsSpan(0, 8));
            var part = msg.Slice(8);

            var seqno = BinaryPrimitives.ReadInt32LittleEndian(part.AsSpan(0, 4));
            part = part.Slice(4);
            var length = BinaryPrimitives.ReadInt32LittleEndian(part.AsSpan(0, 4));
            part = part.Slice(4);
            var m = part.Slice(0, length);
            kprintf(Tag, new PrintfFormat<FSharpFunc<long, FSharpFunc<int, FSharpFunc<int, FSharpFunc<long, Unit>>>>, Unit, string, Unit>("Processed message id = %i seqNo = %i and length = %i (msgId %i)"), LogType.Verbose)
                .Invoke(mid).Invoke(seqno).Invoke(length).Invoke(mid);
            // The third item is everything after this entry's body, ready for the next readMessage
            // call.
            return new Tuple<long, ArraySegment<byte>, ArraySegment<byte>>(mid, m, part.Slice(length));
        }

        /// <summary>
        /// msgId is the container's id and appears only in the log; proc receives the entry's own
        /// id returned by readMessage.
        /// </summary>
        internal static FSharpAsync<Unit> procContainerMessage (long authId, long sessionId, long msgId, FSharpOption<long> reqId, FSharpFunc<long, FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>> processed, FSharpFunc<Unit, FSharpAsync<Unit>> abort, FSharpRef<ArraySegment<byte>> offset, int index)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            kprintf(Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<long, Unit>>, Unit, string, Unit>("Processing message no %i in container... (msgId %i)"), LogType.Verbose)
                .Invoke(index).Invoke(msgId);
            // The entry is read synchronously when the workflow is built, using offset's value at
            // that moment.
            var item = readMessage(offset.contents);
            var rest = item.Item3;
            var body = item.Item2;
            var inner = proc(authId, sessionId, item.Item1, body, reqId, processed, abort);
            // Delay defers the assignment, so offset moves past this entry only after proc's
            // workflow completes and the next call then reads the following entry.
            var advance = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unit =>
            {
                offset.contents = rest;
                return builder.Zero();
            }));
            return builder.Combine(inner, advance);
        }

        public static FSharpAsync<Unit> proc (long authId, long sessionId, long msgId, ArraySegment<byte> msg, FSharpOption<long> reqId, FSharpFunc<long, FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>> processed, FSharpFunc<Unit, FSharpAsync<Unit>> abort)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

            return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unit =>
            {
                // The first four bytes are read as the constructor id, and a value of zero is
                // treated as invalid.
                var length = BinaryPrimitives.ReadInt32LittleEndian(msg.AsSpan(0, 4));
                var o = msg.Slice(4);

                FSharpAsync<Unit> check;
                if (length == 0)
                {
                    kprintf(Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit>("Invalid constructor. Aborting connection... (msgId %i)"), LogType.Error).Invoke(msgId);
                    // abort's workflow is awaited before the body is handled.
                    check = builder.Bind(abort.Invoke(null), FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(aborted => builder.Return<Unit>(null)));
                }
                else
                {
                    check = builder.Zero();
                }

                // Delay keeps processBody from being called until check has finished; it receives
                // the full msg, constructor bytes included.
                var result = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(next => Parse.processBody(authId, sessionId, msgId, msg, reqId, processed, abort)));
                return builder.Combine(check, result);
            }));
        }
    }
}
