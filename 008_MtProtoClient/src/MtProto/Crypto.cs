/*
 * Holds static members shared across the partial Crypto class: one cryptographic random generator,
 * cached BigInteger constants zero, one and two, and an integer starting at zero.
 */
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Numerics;

namespace MtProto
{
    internal static partial class Crypto
    {
        /// <summary>
        /// A single static instance, so every member of the partial class draws random bytes from
        /// this one generator.
        /// </summary>
        internal static readonly RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
        internal static readonly BigInteger one = BigInteger.One;
        internal static readonly BigInteger two = new BigInteger(2);
        internal static readonly BigInteger zero = BigInteger.Zero;
        internal static int initState = 0;
    }
}
