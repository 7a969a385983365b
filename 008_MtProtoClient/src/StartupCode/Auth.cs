/*
 * Holds two shared static values: two to the 248th power, and an integer that starts at zero.
 */
using System.Buffers.Binary;
using System.Diagnostics;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace MtProto.Client.StartupCode
{
    internal static class Auth
    {
#pragma warning disable MA0018, IDE1006
        /// <summary>
        /// Computed once, when the class is first initialized.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BigInteger TwoPow248 = BigInteger.Pow(new(2), 248);
        /// <summary>
        /// Not readonly, so all callers share this one value and may change it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        static internal int t_rsa_paddings_cnt = default;
#pragma warning restore MA0018, IDE1006
    }
}
