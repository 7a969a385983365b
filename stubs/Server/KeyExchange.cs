// Messenger server replacement: the auth-key exchange (req_pq_multi, req_DH_params, set_client_DH_params),
// answered with the server's own RSA key; one per connection.
using System;
using System.Buffers.Binary;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using Messenger.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using Dec = MtProto.Api.Decoder.Decoder;

namespace Messenger.Server
{
    public sealed class KeyExchange
    {
        /// <summary>The 2048-bit safe prime of RFC 3526 (group 14), generator 2.</summary>
        internal static readonly BigInteger dhPrime = BigInteger.Parse("0FFFFFFFFFFFFFFFFC90FDAA22168C234C4C6628B80DC1CD129024E088A67CC74020BBEA63B139B22514A08798E3404DDEF9519B3CD3A431B302B0A6DF25F14374FE1356D6D51C245E485B576625E7EC6F44C42E9A637ED6B0BFF5CB6F406B7EDEE386BFB5A899FA5AE9F24117C4B1FE649286651ECE45B3DC2007CB8A163BF0598DA48361C55D39A69163FA8FD24CF5F83655D23DCA3AD961C62F356208552BB9ED529077096966D670C354E4ABC9804F1746C08CA18217C32905E462E36CE3BE39E772C180E86039B2783A2EC07A28FB5C55DF06F4C52C9DE2BCBF6955817183995497CEA956AE515D2261898FA051015728E5A8AACAA68FFFFFFFFFFFFFFFF", System.Globalization.NumberStyles.HexNumber);
        const int g = 2;

        readonly ServerRsaKey rsa;
        readonly Store store;
        byte[] nonce, serverNonce, newNonce, pq;
        BigInteger p, q, a;

        public KeyExchange(ServerRsaKey rsa, Store store) { this.rsa = rsa; this.store = store; }

        /// <summary>Answers one unencrypted request body (null: refuse, the connection closes).</summary>
        public MtProto.Api.Core.ITlObject Answer(object request)
        {
            switch (request)
            {
                case ReqPqMulti r: return ResPq(r.Nonce);
                case ReqPq r: return ResPq(r.Nonce);
                case ReqDHParams r when Same(r.Nonce, r.ServerNonce) && r.PublicKeyFingerprint == rsa.Fingerprint && r.P == p && r.Q == q: return DhParams(r);
                case SetClientDHParams r when Same(r.Nonce, r.ServerNonce) && newNonce != null: return ClientDh(r);
                default: return null;
            }
        }

        bool Same(byte[] n, byte[] sn) => nonce != null && n.SequenceEqual(nonce) && sn.SequenceEqual(serverNonce);

        ResPQ ResPq(byte[] clientNonce)
        {
            nonce = clientNonce;
            serverNonce = RandomNumberGenerator.GetBytes(16);
            p = RandomPrime(); do q = RandomPrime(); while (q == p);
            if (p > q) (p, q) = (q, p);
            pq = (p * q).ToByteArray(true, true);
            return new ResPQ(nonce, serverNonce, pq, new[] { rsa.Fingerprint });
        }

        static BigInteger RandomPrime()
        {
            while (true)
            {
                long c = (1L << 30) | (BinaryPrimitives.ReadUInt32LittleEndian(RandomNumberGenerator.GetBytes(4)) & ((1L << 30) - 1)) | 1;
                bool prime = true;
                for (long k = 3; k * k <= c && prime; k += 2) prime = c % k != 0;
                if (prime) return c;
            }
        }

        /// <summary>Reads "SHA1(data) + data + padding" and decodes T from it (null when the hash is wrong).</summary>
        static T WithHash<T>(byte[] plain, Func<Dec, T> decode) where T : class
        {
            using var d = new Dec(new ArraySegment<byte>(plain, 20, plain.Length - 20));
            var v = decode(d);
            return Crypto.Sha1(plain[20..(20 + d.Position)]).SequenceEqual(plain[0..20]) ? v : null;
        }

        (byte[], byte[]) TmpKey()
        {
            var x = Crypto.Sha1(newNonce, serverNonce); var y = Crypto.Sha1(serverNonce, newNonce); var z = Crypto.Sha1(newNonce, newNonce);
            return (Crypto.Concat(x, y[0..12]), Crypto.Concat(y[12..20], z, newNonce[0..4]));
        }

        ServerDHParams DhParams(ReqDHParams r)
        {
            var plain = rsa.Decrypt(r.EncryptedData, 255);
            var inner = plain == null ? null : WithHash(plain, PQInnerData.decodeFrom);
            if (inner == null || !inner.Pq.SequenceEqual(pq) || inner.P != p || inner.Q != q || !Same(inner.Nonce, inner.ServerNonce))
                return null;
            newNonce = inner.NewNonce;
            a = new BigInteger(RandomNumberGenerator.GetBytes(256), true, true);
            var answer = new ServerDHInnerData(nonce, serverNonce, g, dhPrime, BigInteger.ModPow(g, a, dhPrime), Date.getUnixTimestamp()).toBytes();
            var (key, iv) = TmpKey();
            var enc = Crypto.AesIge(Pad16(Crypto.Concat(Crypto.Sha1(answer), answer)), key, iv, true);
            return ServerDHParams.NewServerDHParamsOk(new ServerDHParamsOk(nonce, serverNonce, enc));
        }

        static byte[] Pad16(byte[] data)
        {
            var r = new byte[(data.Length + 15) / 16 * 16];
            data.CopyTo(r, 0); RandomNumberGenerator.Fill(r.AsSpan(data.Length)); return r;
        }

        SetClientDHParamsAnswer ClientDh(SetClientDHParams r)
        {
            var (key, iv) = TmpKey();
            var inner = WithHash(Crypto.AesIge(r.EncryptedData, key, iv, false), ClientDHInnerData.decodeFrom);
            // The only answer ever sent is dh_gen_ok. A wrong hash, a wrong nonce or an
            // out-of-range g_b gives null, and the connection closes. MTProto defines dh_gen_retry
            // and dh_gen_fail answers for these cases.
            if (inner == null || !Same(inner.Nonce, inner.ServerNonce) || inner.GB <= 1 || inner.GB >= dhPrime - 1) return null;
            var authKey = KeyBytes(BigInteger.ModPow(inner.GB, a, dhPrime));
            var entry = new AuthKeyEntry
            {
                Key = authKey, Id = Crypto.AuthKeyId(authKey),
                Salt = BinaryPrimitives.ReadInt64LittleEndian(newNonce) ^ BinaryPrimitives.ReadInt64LittleEndian(serverNonce),
            };
            var hash = Crypto.Sha1(newNonce, new byte[] { 1 }, Crypto.Sha1(authKey)[0..8])[4..20];
            newNonce = null;
            store.AuthKeys[entry.Id] = entry;
            return SetClientDHParamsAnswer.NewDhGenOk(new DhGenOk(nonce, serverNonce, hash));
        }

        static byte[] KeyBytes(BigInteger v)
        {
            var b = v.ToByteArray(true, true);
            var r = new byte[256]; b.CopyTo(r, 256 - b.Length); return r;
        }
    }
}
