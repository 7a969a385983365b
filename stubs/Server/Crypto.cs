// Messenger server replacement: message crypto (the client's MtProto.Crypto scheme: SHA-256 msg key, AES-256-IGE).
// The client's copy is internal to 008; until it is public in MtProto.Api (needs-proto.txt) the server keeps this one.
using System;
using System.Buffers.Binary;
using System.Linq;
using System.Security.Cryptography;

namespace Messenger.Server
{
    public static class Crypto
    {
        public static byte[] Concat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();
        public static byte[] Sha1(params byte[][] parts) => SHA1.HashData(Concat(parts));

        /// <summary>auth_key_id: the low 8 bytes of SHA1(auth key), read little-endian.</summary>
        public static long AuthKeyId(byte[] authKey) => BinaryPrimitives.ReadInt64LittleEndian(SHA1.HashData(authKey).AsSpan(12));

        /// <summary>Unencrypted message: auth_key_id 0, msg id, length, body.</summary>
        public static byte[] PlainMessage(long msgId, byte[] body)
        {
            var r = new byte[20 + body.Length];
            BinaryPrimitives.WriteInt64LittleEndian(r.AsSpan(8), msgId);
            BinaryPrimitives.WriteInt32LittleEndian(r.AsSpan(16), body.Length);
            body.CopyTo(r, 20);
            return r;
        }

        /// <summary>aes key and iv from the auth key and msg key; x = 0 client to server, 8 server to client.</summary>
        public static (byte[] key, byte[] iv) Kdf(byte[] authKey, byte[] msgKey, int x)
        {
            var a = SHA256.HashData(Concat(msgKey, authKey[x..(x + 36)]));
            var b = SHA256.HashData(Concat(authKey[(40 + x)..(76 + x)], msgKey));
            return (Concat(a[0..8], b[8..24], a[24..32]), Concat(b[0..8], a[8..24], b[24..32]));
        }

        public static byte[] MsgKey(byte[] authKey, byte[] plain, int x) => SHA256.HashData(Concat(authKey[(88 + x)..(120 + x)], plain))[8..24];

        /// <summary>auth_key_id, msg_key, then AES-IGE of (salt, session, msg id, seq no, length, body, 12..27 bytes padding).</summary>
        public static byte[] EncryptMessage(byte[] authKey, long salt, long sessionId, long msgId, int seqNo, byte[] body, int x)
        {
            int len = 32 + body.Length;
            var plain = new byte[len + 12 + (16 - (len + 12) % 16) % 16];
            BinaryPrimitives.WriteInt64LittleEndian(plain.AsSpan(0), salt);
            BinaryPrimitives.WriteInt64LittleEndian(plain.AsSpan(8), sessionId);
            BinaryPrimitives.WriteInt64LittleEndian(plain.AsSpan(16), msgId);
            BinaryPrimitives.WriteInt32LittleEndian(plain.AsSpan(24), seqNo);
            BinaryPrimitives.WriteInt32LittleEndian(plain.AsSpan(28), body.Length);
            body.CopyTo(plain, 32);
            RandomNumberGenerator.Fill(plain.AsSpan(len));
            var mk = MsgKey(authKey, plain, x);
            var (key, iv) = Kdf(authKey, mk, x);
            return Concat(SHA1.HashData(authKey)[12..20], mk, AesIge(plain, key, iv, true));
        }

        /// <summary>AES-256 in IGE mode (iv = 32 bytes).</summary>
        public static byte[] AesIge(ReadOnlySpan<byte> data, byte[] key, byte[] iv, bool encrypt)
        {
            using var aes = Aes.Create();
            aes.Key = key;
            var r = new byte[data.Length];
            byte[] x = iv[0..16], y = iv[16..32], blk = new byte[16], outb = new byte[16];
            for (int i = 0; i + 16 <= data.Length; i += 16)
            {
                var inb = data.Slice(i, 16).ToArray();
                var prevIn = encrypt ? x : y; var prevOut = encrypt ? y : x;
                for (int k = 0; k < 16; k++) blk[k] = (byte)(inb[k] ^ prevIn[k]);
                if (encrypt) aes.EncryptEcb(blk, outb, PaddingMode.None); else aes.DecryptEcb(blk, outb, PaddingMode.None);
                for (int k = 0; k < 16; k++) outb[k] ^= prevOut[k];
                outb.CopyTo(r, i);
                if (encrypt) { x = outb.ToArray(); y = inb; } else { y = outb.ToArray(); x = inb; }
            }
            return r;
        }
    }
}
