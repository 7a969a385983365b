// MtProto.Api runtime: wire reader/writer, vectors and the one reflection-driven codec that every
// generated schema type (Generated.cs, made by gen/gen.py from gen/schema.txt) encodes and decodes with.
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace MtProto.Api.Decoder
{
    /// <summary>Thrown on a buffer that does not hold what the decoded type expects.</summary>
    public class DecodeException : Exception
    {
        public DecodeException(string message) : base(message) { }
    }

    /// <summary>Reads little-endian wire values from a segment, front to back.</summary>
    public class Decoder : IDisposable
    {
        readonly ArraySegment<byte> buf;
        /// <summary>
        /// An offset from the start of the segment, not from the start of the underlying array;
        /// Take adds buf.Offset to it.
        /// </summary>
        public int Position;
        public Decoder(ArraySegment<byte> buffer) { buf = buffer; }
        public int Remaining => buf.Count - Position;
        /// <summary>
        /// Checks the bounds before building the span, so a short or negative request throws
        /// without moving Position. The span points into the caller's array and is copied only by
        /// the readers that call ToArray.
        /// </summary>
        ReadOnlySpan<byte> Take(int n)
        {
            if (n < 0 || Remaining < n) throw new DecodeException($"short buffer: need {n} bytes at {Position}, have {Remaining}");
            var s = new ReadOnlySpan<byte>(buf.Array, buf.Offset + Position, n);
            Position += n;
            return s;
        }
        public int ReadInt32() => BinaryPrimitives.ReadInt32LittleEndian(Take(4));
        public long ReadInt64() => BinaryPrimitives.ReadInt64LittleEndian(Take(8));
        public double ReadDouble() => BitConverter.Int64BitsToDouble(ReadInt64());
        public byte[] ReadRaw(int n) => Take(n).ToArray();
        /// <summary>Length-prefixed bytes: 1 length byte (below 254) or 254 + 3 bytes, padded to 4.</summary>
        public byte[] ReadBytes()
        {
            // A first byte below 254 is the length itself. The value 254 marks a 3-byte
            // little-endian length, and then the header is 4 bytes long.
            int len = Take(1)[0], head = 1;
            if (len == 254) { var l = Take(3); len = l[0] | l[1] << 8 | l[2] << 16; head = 4; }
            var r = Take(len).ToArray();
            // Skips padding so header plus data ends on a multiple of 4. For example, header 1 and
            // length 5 give 6 bytes and (4 - 2) % 4 = 2 bytes skipped, while length 3 gives (4 -
            // 0) % 4 = 0. The padding bytes are not checked.
            Take((4 - (head + len) % 4) % 4);
            return r;
        }
        public string ReadString() => Encoding.UTF8.GetString(ReadBytes());
        /// <summary>
        /// The bytes are read as an unsigned big-endian number, the same order WriteBigInteger
        /// produces.
        /// </summary>
        public BigInteger ReadBigInteger() => new BigInteger(ReadBytes(), true, true);
        /// <summary>Reads a vector header (vector constructor, then the element count).</summary>
        public int ReadVectorSize()
        {
            // A vector starts with its own constructor number; any other value is rejected before
            // the count is read.
            int c = ReadInt32();
            if (c != Core.TypeConstructors.vector) throw new DecodeException($"bad constructor 0x{c:x8}: vector expected");
            int n = ReadInt32();
            if (n < 0) throw new DecodeException($"bad vector size {n}");
            return n;
        }
        /// <summary>
        /// The decoder owns no resources, so disposing does nothing.
        /// </summary>
        public void Dispose() { }
    }
}

namespace MtProto.Api.Encoder
{
    /// <summary>Writes little-endian wire values into a growing buffer.</summary>
    public class Encoder
    {
        byte[] buf = new byte[256];
        public int Length;
        Span<byte> Grow(int n)
        {
            // Grows to double the size, or to exactly what is needed if that is more. With a
            // 256-byte buffer, Length 250 and n 20, the new size is max(512, 270) = 512.
            if (Length + n > buf.Length) Array.Resize(ref buf, Math.Max(buf.Length * 2, Length + n));
            var s = new Span<byte>(buf, Length, n);
            Length += n;
            return s;
        }
        public void WriteInt32(int v) => BinaryPrimitives.WriteInt32LittleEndian(Grow(4), v);
        public void WriteInt64(long v) => BinaryPrimitives.WriteInt64LittleEndian(Grow(8), v);
        public void WriteDouble(double v) => WriteInt64(BitConverter.DoubleToInt64Bits(v));
        public void WriteRaw(ReadOnlySpan<byte> v) => v.CopyTo(Grow(v.Length));
        public void WriteBytes(ReadOnlySpan<byte> v)
        {
            int head;
            // Short payloads get a 1-byte length, longer ones the 254 marker and a 3-byte
            // little-endian length, mirroring ReadBytes.
            if (v.Length < 254) { Grow(1)[0] = (byte)v.Length; head = 1; }
            else { var h = Grow(4); h[0] = 254; h[1] = (byte)v.Length; h[2] = (byte)(v.Length >> 8); h[3] = (byte)(v.Length >> 16); head = 4; }
            WriteRaw(v);
            // Zero-fills the padding up to the next multiple of 4, with the same formula ReadBytes
            // uses to skip it.
            Grow((4 - (head + v.Length) % 4) % 4).Clear();
        }
        /// <summary>
        /// A null string is written as an empty one.
        /// </summary>
        public void WriteString(string v) => WriteBytes(Encoding.UTF8.GetBytes(v ?? ""));
        public void WriteBigInteger(BigInteger v) => WriteBytes(v.ToByteArray(true, true));
        public void WriteVectorSize(int n) { WriteInt32(Core.TypeConstructors.vector); WriteInt32(n); }
        /// <summary>
        /// ToArray returns a copy, but Segment shares the live buffer, which a later Grow may
        /// replace.
        /// </summary>
        public byte[] ToArray() => new ReadOnlySpan<byte>(buf, 0, Length).ToArray();
        public ArraySegment<byte> Segment => new ArraySegment<byte>(buf, 0, Length);
    }
}

namespace MtProto.Api.Utils
{
    /// <summary>A byte segment, optionally rented from a pool; disposing gives the array back.</summary>
    public class RentedBuffer : IDisposable
    {
        readonly ArrayPool<byte> pool;
        public ArraySegment<byte> Segment { get; private set; }
        public RentedBuffer(ArraySegment<byte> segment, ArrayPool<byte> pool) { Segment = segment; this.pool = pool; }
        /// <summary>
        /// The pool may hand out a longer array; the segment is cut to the requested length.
        /// </summary>
        public static RentedBuffer Rent(int length)
        {
            var p = ArrayPool<byte>.Shared;
            return new RentedBuffer(new ArraySegment<byte>(p.Rent(length), 0, length), p);
        }
        public void Dispose()
        {
            // Only a buffer with a pool is returned. Resetting Segment afterwards makes a second
            // Dispose find a null array and skip the return.
            if (pool != null && Segment.Array != null) pool.Return(Segment.Array);
            Segment = default;
        }
    }

    public static class Segment
    {
        public static ArraySegment<byte> ofArray(byte[] a) => new ArraySegment<byte>(a);
        public static byte[] toArray(ArraySegment<byte> s) => s.ToArray();
    }
}
