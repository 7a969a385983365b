// Client core: the auth-key exchange (req_pq_multi, req_DH_params with RSA over a
// ServerKeys entry, set_client_DH_params), run on a fresh socket before the receive loop starts.
using System;
using System.IO;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using MtProto.Api.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;

namespace MtProto.Client
{
    public static partial class Client
    {
        /// <summary>
        /// Runs the key exchange as three request/answer round trips over one socket, each a plain
        /// message answered by one packet; ExtraKeys is filled once, when the class is first used.
        /// </summary>
        public static class AuthKeyExchange
        {
            /// <summary>Keys tried besides Defaults.ServerKeys (a test or a setting adds the local server's key here).
            /// MESSENGER_SERVER_KEY in the environment names the server replacement's public key file (the line
            /// "<fingerprint> <modulus hex>", exponent 65537, that stubs/Server writes), or holds that line itself.</summary>
            public static readonly ConcurrentBag<ServerKey> ExtraKeys = FromEnvironment();

            /// <summary>
            /// An unset or empty variable gives an empty bag. A value naming an existing file is
            /// replaced by that file's text. The text is split on whitespace, and only exactly two
            /// tokens add a key, so "123 00FF" gives fingerprint 123 and modulus 255. A bad number
            /// or odd-length hex throws.
            /// </summary>
            static ConcurrentBag<ServerKey> FromEnvironment()
            {
                var keys = new ConcurrentBag<ServerKey>();
                var v = Environment.GetEnvironmentVariable("MESSENGER_SERVER_KEY");
                if (string.IsNullOrEmpty(v)) return keys;
                var p = (File.Exists(v) ? File.ReadAllText(v) : v).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 2)
                {
                    // The hex is read as an unsigned big-endian number here, so the Lazy only
                    // wraps a value that has already been computed.
                    var n = new BigInteger(Convert.FromHexString(p[1]), true, true);
                    keys.Add(new ServerKey(long.Parse(p[0]), new Lazy<BigInteger>(() => n)));
                }
                return keys;
            }

            /// <summary>
            /// Fingerprints are tried in the server's order, and the first one with any match wins.
            /// For each one, ExtraKeys is checked before the defaults, so an extra key overrides a
            /// default with the same fingerprint. An empty array throws.
            /// </summary>
            static ServerKey FindKey(long[] fingerprints)
            {
                foreach (var f in fingerprints)
                {
                    var k = ExtraKeys.FirstOrDefault(x => x.Fingerprint == f);
                    if (k != null) return k;
                    if (MtProto.Defaults.ServerKeys.keys.ContainsKey(f)) return MtProto.Defaults.ServerKeys.keys[f];
                }
                throw new InvalidOperationException("no known server key among the offered fingerprints");
            }

            /// <summary>
            /// The answer is read with the plain-message layout: 8-byte auth key id, 8-byte message
            /// id, then a 4-byte body length. The body therefore starts at offset 20. A packet of
            /// exactly 4 bytes is taken as an error code.
            /// </summary>
            static async Task<T> Call<T>(Socket s, ITlObject req, Func<ArraySegment<byte>, T> decode, CancellationToken ct)
            {
                var e = new MtProto.Api.Encoder.Encoder(); req.encode(e);
                // Unix seconds fill the high 32 bits, and TickCount with its two low bits cleared
                // fills the low bits, so the id is divisible by 4. For example, seconds 1000 and
                // tick 7 give (1000 << 32) | 4.
                long msgId = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() << 32) | (uint)(Environment.TickCount & ~3);
                Transport.Abridged.sendPacket(s, Crypto.plainMessage(msgId, e.ToArray()));
                var p = await Transport.Abridged.receivePacket(s, ct);
                if (p.Length == 4) throw new InvalidOperationException("transport error " + BinaryPrimitives.ReadInt32LittleEndian(p));
                int len = BinaryPrimitives.ReadInt32LittleEndian(p.AsSpan(16));
                return decode(new ArraySegment<byte>(p, 20, len));
            }

            static byte[] Sha1(params byte[][] parts) => SHA1.HashData(parts.SelectMany(x => x).ToArray());
            /// <summary>
            /// Writes the value as unsigned big-endian and left-pads it with zeros, so 255 at size
            /// 4 gives 00 00 00 FF. A longer result is returned as it is, not cut down.
            /// </summary>
            public static byte[] BigBytes(BigInteger v, int size)
            {
                var b = v.ToByteArray(true, true);
                if (b.Length >= size) return b;
                var r = new byte[size]; b.CopyTo(r, size - b.Length); return r;
            }

            /// <summary>Splits pq into its two prime factors (Pollard's rho), smaller first.</summary>
            public static Tuple<BigInteger, BigInteger> Factor(BigInteger pq)
            {
                var rnd = new Random(1);
                // Each pass runs rho with x² + c starting from 2, and y moves two steps for each
                // step of x. If the gcd reaches pq, the pass failed and the next c is tried. For
                // pq = 15 and c = 1, x = 5 and y = 11, so gcd(6, 15) = 3, which gives (3, 5).
                for (int c = 1; ; c++)
                {
                    BigInteger x = 2, y = 2, d = 1;
                    while (d == 1)
                    {
                        x = (x * x + c) % pq; y = (y * y + c) % pq; y = (y * y + c) % pq;
                        d = BigInteger.GreatestCommonDivisor(BigInteger.Abs(x - y), pq);
                    }
                    if (d != pq) { var o = pq / d; return d < o ? Tuple.Create(d, o) : Tuple.Create(o, d); }
                }
            }

            /// <summary>AES key and iv for the DH answer, from new_nonce and server_nonce.</summary>
            public static Tuple<byte[], byte[]> TmpKey(byte[] newNonce, byte[] serverNonce)
            {
                var a = Sha1(newNonce, serverNonce); var b = Sha1(serverNonce, newNonce); var c = Sha1(newNonce, newNonce);
                // The key is all 20 bytes of the first hash plus 12 bytes of the second, making
                // 32. The iv is the last 8 bytes of the second hash, plus the third hash, plus the
                // first 4 bytes of new_nonce, also making 32.
                return Tuple.Create(a.Concat(b.Take(12)).ToArray(), b.Skip(12).Take(8).Concat(c).Concat(newNonce.Take(4)).ToArray());
            }

            public static byte[] Pad16(byte[] data)
            {
                // The length is rounded up to a multiple of 16 and the tail is filled with random
                // bytes, so 37 bytes become 48. An input that is already a multiple of 16 gets no
                // padding.
                var r = new byte[(data.Length + 15) / 16 * 16];
                data.CopyTo(r, 0); RandomNumberGenerator.Fill(r.AsSpan(data.Length)); return r;
            }

            /// <summary>Makes a new auth key; returns (auth key, first salt, server time delta).</summary>
            public static async Task<Tuple<byte[], long, int>> CreateAsync(Socket s, CancellationToken ct)
            {
                var nonce = RandomNumberGenerator.GetBytes(16);
                var resPq = await Call(s, new ReqPqMulti(nonce), ResPQ.decode, ct);
                // The server must echo the client nonce unchanged.
                if (!resPq.Nonce.SequenceEqual(nonce)) throw new InvalidOperationException("nonce mismatch");
                var key = FindKey(resPq.ServerPublicKeyFingerprints);
                var pq = new BigInteger(resPq.Pq, true, true);
                var pqs = Factor(pq);
                var newNonce = RandomNumberGenerator.GetBytes(32);
                // The factors are passed smaller first, as Factor returns them.
                var inner = new PQInnerData(resPq.Pq, pqs.Item1, pqs.Item2, nonce, resPq.ServerNonce, newNonce).toBytes();
                // The buffer holds the 20-byte SHA-1, then the data, then random fill. At 255
                // bytes its value stays below 2^2040. If the data is longer than 235 bytes, the
                // copy throws.
                var withHash = new byte[255];
                Sha1(inner).CopyTo(withHash, 0); inner.CopyTo(withHash, 20);
                RandomNumberGenerator.Fill(withHash.AsSpan(20 + inner.Length));
                var rsa = BigInteger.ModPow(new BigInteger(withHash, true, true), key.Exponent, key.Modulus.Value);
                // The RSA result is left-padded to exactly 256 bytes.
                var dh = await Call(s, new ReqDHParams(nonce, resPq.ServerNonce, pqs.Item1, pqs.Item2, key.Fingerprint, BigBytes(rsa, 256)), ServerDHParams.decode, ct);
                if (!(dh is ServerDHParams.ServerDHParamsOk ok)) throw new InvalidOperationException("server refused DH params");
                var tmp = TmpKey(newNonce, resPq.ServerNonce);
                var answer = Crypto.aesIge(ok.Item.EncryptedAnswer, tmp.Item1, tmp.Item2, false);
                // The first 20 bytes of the decrypted answer are skipped, because the hash sits in
                // front of the inner data.
                var innerDh = ServerDHInnerData.decode(new ArraySegment<byte>(answer, 20, answer.Length - 20));
                var b = new BigInteger(RandomNumberGenerator.GetBytes(256), true, true);
                var gB = BigInteger.ModPow(innerDh.G, b, innerDh.DhPrime);
                var client = new ClientDHInnerData(nonce, resPq.ServerNonce, 0, gB).toBytes();
                // The SHA-1 is put before the data, then padded and encrypted with the same
                // temporary key and iv used to read the answer.
                var enc = Crypto.aesIge(Pad16(Sha1(client).Concat(client).ToArray()), tmp.Item1, tmp.Item2, true);
                var gen = await Call(s, new SetClientDHParams(nonce, resPq.ServerNonce, enc), SetClientDHParamsAnswer.decode, ct);
                if (!gen.IsDhGenOk) throw new InvalidOperationException("DH generation failed");
                // The shared key is g_a^b mod dh_prime, padded to 256 bytes.
                var authKey = BigBytes(BigInteger.ModPow(innerDh.GA, b, innerDh.DhPrime), 256);
                // The salt is the first 8 bytes of new_nonce XORed with the first 8 bytes of
                // server_nonce, both read little-endian.
                long salt = BinaryPrimitives.ReadInt64LittleEndian(newNonce) ^ BinaryPrimitives.ReadInt64LittleEndian(resPq.ServerNonce);
                // The delta is positive when the server clock is ahead of the local one.
                int delta = innerDh.ServerTime - (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return Tuple.Create(authKey, salt, delta);
            }
        }
    }
}
