// Messenger server replacement: the account password (2FA), checked by SRP the way 004's SRP.computeCheck proves it:
// x = PBKDF2-based hash of the password and two salts, verifier v = g^x, B = k v + g^b, M1 = H(H(p) xor H(g), H(salt1),
// H(salt2), A, B, H(S)) with S = (A v^u)^b.
using System;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

namespace Messenger.Server
{
    public sealed class PasswordRecord
    {
        public byte[] Salt1, Salt2;
        public BigInteger Verifier;
        public string Hint;
        /// <summary>The open challenge (account.getPassword): its id, the secret b and B.</summary>
        public long SrpId;
        public BigInteger SecretB, B;
    }

    public static class Srp
    {
        public static readonly BigInteger P = KeyExchange.dhPrime;
        public const int G = 2;
        public static byte[] PBytes => Pad(P);

        public static byte[] Pad(BigInteger v)
        {
            var b = v.ToByteArray(true, true);
            var r = new byte[256]; b.CopyTo(r, 256 - b.Length); return r;
        }

        static byte[] Sha256(params byte[][] parts) => SHA256.HashData(Crypto.Concat(parts));
        static BigInteger Num(byte[] b) => new BigInteger(b, true, true);

        public static byte[] PasswordHash(byte[] salt1, byte[] salt2, string password)
        {
            var h1 = Sha256(salt1, Encoding.UTF8.GetBytes(password), salt1);
            var h2 = Sha256(salt2, h1, salt2);
            var h3 = Rfc2898DeriveBytes.Pbkdf2(h2, salt1, 100000, HashAlgorithmName.SHA512, 64);
            return Sha256(salt2, h3, salt2);
        }

        public static PasswordRecord Create(string password, string hint)
        {
            var r = new PasswordRecord { Salt1 = RandomNumberGenerator.GetBytes(32), Salt2 = RandomNumberGenerator.GetBytes(16), Hint = hint ?? "" };
            r.Verifier = BigInteger.ModPow(G, Num(PasswordHash(r.Salt1, r.Salt2, password)), P);
            return r;
        }

        static BigInteger K => Num(Sha256(PBytes, Pad(G)));

        /// <summary>A new challenge: SrpId and B for account.getPassword.</summary>
        public static void NewChallenge(PasswordRecord r)
        {
            r.SrpId = BitConverter.ToInt64(RandomNumberGenerator.GetBytes(8));
            r.SecretB = Num(RandomNumberGenerator.GetBytes(256));
            r.B = (K * r.Verifier + BigInteger.ModPow(G, r.SecretB, P)) % P;
        }

        public static bool Check(PasswordRecord r, byte[] a, byte[] m1)
        {
            var A = Num(a);
            if (A <= 0 || A >= P) return false;
            var u = Num(Sha256(Pad(A), Pad(r.B)));
            var s = BigInteger.ModPow(A * BigInteger.ModPow(r.Verifier, u, P) % P, r.SecretB, P);
            var hp = Sha256(PBytes); var hg = Sha256(Pad(G));
            var x = hp.Select((v, i) => (byte)(v ^ hg[i])).ToArray();
            var expected = Sha256(x, Sha256(r.Salt1), Sha256(r.Salt2), Pad(A), Pad(r.B), Sha256(Pad(s)));
            return CryptographicOperations.FixedTimeEquals(expected, m1 ?? Array.Empty<byte>());
        }
    }
}
