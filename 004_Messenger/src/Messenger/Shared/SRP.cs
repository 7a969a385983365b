/*
 * Builds the client's SRP password check for an MTProto account request. padBytes and
 * bigNumForHash left-pad big-endian numbers to 256 bytes so every hashed number has the same
 * width. computeHash chains salted SHA-256 rounds around a 100000-iteration PBKDF2 step, and
 * computeDigest raises G to that hash modulo P. computeCheck checks that the request's optional
 * fields are present, picks out the single supported algorithm, and derives the public value A and
 * the proof sent back with SrpId.
 */
using Messenger.Core;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Account;
using MtProto.Api.Scheme.Common;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace Messenger.Shared
{
    public static partial class SRP
    {
        /// <summary>
        /// Fixes a byte array at exactly 256 bytes. Longer input keeps its first 256 bytes. Shorter
        /// input is left-padded with zeros, so a 3-byte input becomes 253 zero bytes followed by
        /// those 3 bytes.
        /// </summary>
        public static byte[] padBytes(byte[] k)
        {
            if (k.Length >= 256)
            {
                return k.Take(256).ToArray<byte>();
            }
            else
            {
                IEnumerable<byte> enumerable = Enumerable.Repeat(0, 256 - k.Length).Select(x => (byte)x);
                IEnumerable<byte> enum2 = k;
                return (from t in enumerable.Concat(enum2)
                        select t).ToArray<byte>();
            }
        }
        public static byte[] bigNumForHash(BigInteger g)
        {
            // Unsigned big-endian form has no sign byte, so a value that fills 256 bytes is not
            // pushed to 257.
            return padBytes(g.ToByteArray(isUnsigned: true, isBigEndian: true));
        }
        /// <summary>
        /// The password is wrapped in Salt1 and hashed, then wrapped in Salt2 and hashed. PBKDF2
        /// runs on that result with Salt1 to give 64 bytes, and the output is wrapped in Salt2 once
        /// more and hashed.
        /// </summary>
        public static byte[] computeHash(PasswordKdfAlgoSHA256SHA256PBKDF2HMACSHA512iter100000SHA256ModPow algo, string password)
        {
            IEnumerable<byte> data = Enumerable.Empty<byte>();
            data = Enumerable.Concat(data, algo.Salt1);
            data = Enumerable.Concat<byte>(data, Encoding.UTF8.GetBytes(password));
            data = Enumerable.Concat(data, algo.Salt1);

            byte[] hash1 = Hash.sha256(data.ToArray<byte>());

            IEnumerable<byte> data2 = Enumerable.Empty<byte>();
            data2 = Enumerable.Concat(data2, algo.Salt2);
            data2 = Enumerable.Concat<byte>(data2, hash1);
            data2 = Enumerable.Concat(data2, algo.Salt2);

            byte[] hash2 = Hash.sha256(data2.ToArray<byte>());
            Rfc2898DeriveBytes pbkdf2 = new System.Security.Cryptography.Rfc2898DeriveBytes(hash2, algo.Salt1, 100000, HashAlgorithmName.SHA512);

            byte[] hash3 = pbkdf2.GetBytes(64);


            IEnumerable<byte> data3 = Enumerable.Empty<byte>();
            data3 = Enumerable.Concat(data3, algo.Salt2);
            data3 = Enumerable.Concat(data3, hash3);
            data3 = Enumerable.Concat(data3, algo.Salt2);

            return Hash.sha256(data3.ToArray<byte>());
        }

        /// <summary>
        /// The result is the 256-byte padded form of G raised to the password hash, modulo P.
        /// </summary>
        public static byte[] computeDigest(PasswordKdfAlgoSHA256SHA256PBKDF2HMACSHA512iter100000SHA256ModPow algo, string password)
        {
            byte[] hash = computeHash(algo, password);

            BigInteger x = new BigInteger(hash, isUnsigned: true, isBigEndian: true);
            BigInteger p = new BigInteger(algo.P, isUnsigned: true, isBigEndian: true);
            // P is read as unsigned big-endian bytes, while G is passed straight to the BigInteger
            // constructor.
            BigInteger g = new BigInteger(algo.G);

            BigInteger y = BigInteger.ModPow(g, x, p);

            return padBytes(y.ToByteArray(isUnsigned: true, isBigEndian: true));
        }
        /// <summary>
        /// Returns Error if any needed field is missing or the algorithm is not the supported one;
        /// otherwise returns Ok with an entry holding SrpId, the padded A and the proof.
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpResult<InputCheckPasswordSRP, string> computeCheck(MtProto.Api.Scheme.Account.Password request, string password)
        {
            PasswordKdfAlgo algo;
            // CurrentAlgo is None
            if (GenericEqualityIntrinsic<FSharpOption<PasswordKdfAlgo>>(request.CurrentAlgo, null))
            {
                return Microsoft.FSharp.Core.FSharpResult<InputCheckPasswordSRP, string>.NewError("CurrentAlgo,SrpB or SrpID is None");
            }
            // request.SrpB is None
            else if (GenericEqualityIntrinsic<FSharpOption<byte[]>>(request.SrpB, null))
            {
                return Microsoft.FSharp.Core.FSharpResult<InputCheckPasswordSRP, string>.NewError("CurrentAlgo,SrpB or SrpID is None");
            }
            // request.SrpId is None
            else if (GenericEqualityIntrinsic<FSharpOption<long>>(request.SrpId, null))
            {
                return Microsoft.FSharp.Core.FSharpResult<InputCheckPasswordSRP, string>.NewError("CurrentAlgo,SrpB or SrpID is None");
            }
            // request.CurrentAlgo is not None
            else if ((algo = request.CurrentAlgo.Value) is PasswordKdfAlgo.PasswordKdfAlgoSHA256SHA256PBKDF2HMACSHA512iter100000SHA256ModPow unknown)
            {
                PasswordKdfAlgoSHA256SHA256PBKDF2HMACSHA512iter100000SHA256ModPow kdf = unknown.Item;

                BigInteger g = new BigInteger(kdf.G);
                byte[] gBytes = padBytes(g.ToByteArray(isUnsigned: true, isBigEndian: true));

                BigInteger p = new BigInteger(kdf.P, isUnsigned: true, isBigEndian: true);
                // k is the hash of P followed by the padded G. P is hashed as it was received,
                // without padding.
                byte[] hash = Hash.sha256M(Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(kdf.P,
                                           Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(gBytes,
                                           Microsoft.FSharp.Collections.FSharpList<byte[]>.Empty)));
                BigInteger k = new BigInteger(hash, isUnsigned: true, isBigEndian: true);
                byte[] passwordKeyBytes = getX(kdf.Salt1, kdf.Salt2, password);
                BigInteger x = new BigInteger(passwordKeyBytes, isUnsigned: true, isBigEndian: true);

                // 256 random bytes form the private exponent a. It is created anew on every call,
                // so two calls give different A values.
                byte[] aBytes = new byte[256];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(aBytes);
                }
                BigInteger secretA = new BigInteger(aBytes, isUnsigned: true, isBigEndian: true);
                BigInteger A = BigInteger.ModPow(g, secretA, p);
                byte[] gaBytes = padBytes(A.ToByteArray(isUnsigned: true, isBigEndian: true));

                BigInteger gb = new BigInteger(request.SrpB.Value, isUnsigned: true, isBigEndian: true);
                byte[] gbBytes = padBytes(gb.ToByteArray(isUnsigned: true, isBigEndian: true));
                // u is the hash of the padded A followed by the padded B, where B is the server's
                // SrpB.
                byte[] u = Hash.sha256M(Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(gaBytes,
                                        Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(gbBytes,
                                        Microsoft.FSharp.Collections.FSharpList<byte[]>.Empty)));
                BigInteger u2 = new BigInteger(u, isUnsigned: true, isBigEndian: true);

                // Subtracts k·g^x mod p from B. The remainder lies in [0, p), so at most one added
                // p makes the result non-negative. For example, with B = 5, remainder 9 and p =
                // 23, the value -4 becomes 19.
                BigInteger tq = gb - (k * BigInteger.ModPow(g, x, p)) % p;
                if (BigInteger.Compare(tq, BigInteger.Zero) < 0)
                {
                    tq = tq + p;
                }
                // The shared secret is raised to the power a + u·x modulo p. It is padded before
                // hashing so that its width does not depend on leading zeros.
                tq = BigInteger.ModPow(tq, secretA + u2 * x, p);
                byte[] tqBytes = padBytes(tq.ToByteArray(isUnsigned: true, isBigEndian: true));

                byte[] ttt = Hash.sha256(tqBytes);
                byte[] hash0 = Hash.sha256(kdf.P);
                byte[] hash1 = Hash.sha256(gBytes);
                // Reuses hash0 in place, so afterwards it holds H(P) XOR H(G) rather than H(P).
                for (int i = 0; i < hash0.Length; i++)
                {
                    hash0[i] = (byte)((int)hash1[i] ^ (int)hash0[i]);
                }
                // The proof hashes, in this order: H(P) XOR H(G), H(Salt1), H(Salt2), A, B and the
                // hashed secret. Changing the order or the padding changes the proof.
                byte[] final = Hash.sha256M(Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(hash0,
                                            Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(Hash.sha256(kdf.Salt1),
                                            Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(Hash.sha256(kdf.Salt2),
                                            Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(gaBytes,
                                            Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(gbBytes,
                                            Microsoft.FSharp.Collections.FSharpList<byte[]>.Cons(ttt,
                                            Microsoft.FSharp.Collections.FSharpList<byte[]>.Empty)))))));
                var mb = InputCheckPasswordSRP.NewInputCheckPasswordSRPEntry(
                            new MtProto.Api.Scheme.Common.InputCheckPasswordSRPEntry(
                                    request.SrpId.Value,
                                    gaBytes,
                                    final));

                return Microsoft.FSharp.Core.FSharpResult<InputCheckPasswordSRP, string>.NewOk(mb);
            }
            else
            {
                // Reached when CurrentAlgo is set but is another case of PasswordKdfAlgo.
                return Microsoft.FSharp.Core.FSharpResult<InputCheckPasswordSRP, string>.NewError("Wrong algo - unknown");
            }
        }
    }
}
