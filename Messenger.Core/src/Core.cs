// Messenger.Core: small shared helpers (Core, Date, Hash, Util), written from their callers.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger.Core
{
    public static class Core
    {
        /// <summary>
        /// Fills a new array of count bytes from the platform cryptographic generator; a count of 0
        /// gives an empty array, and a negative count throws OverflowException.
        /// </summary>
        public static byte[] getRandomBytes(int count)
        {
            var b = new byte[count];
            RandomNumberGenerator.Fill(b);
            return b;
        }
    }

    public static class Date
    {
        public static readonly DateTime unixDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public static int getUnixTimestamp() => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        /// <summary>
        /// ToUniversalTime treats Unspecified as local time; the long seconds are then cast to int,
        /// keeping only values that fit in 32 bits.
        /// </summary>
        public static int fromDate(DateTime date) => (int)new DateTimeOffset(date.ToUniversalTime()).ToUnixTimeSeconds();
        /// <summary>
        /// Both overloads return a Utc-kind DateTime; out-of-range seconds throw
        /// ArgumentOutOfRangeException from FromUnixTimeSeconds.
        /// </summary>
        public static DateTime fromUnixDate(int unixDate) => DateTimeOffset.FromUnixTimeSeconds(unixDate).UtcDateTime;
        public static DateTime fromUnixDate(long unixDate) => DateTimeOffset.FromUnixTimeSeconds(unixDate).UtcDateTime;
    }

    public static class Hash
    {
        public static byte[] md5(byte[] data) => MD5.HashData(data);
        public static byte[] md5(Stream data) => MD5.Create().ComputeHash(data);
        public static byte[] md5(string data) => MD5.HashData(Encoding.UTF8.GetBytes(data));
        /// <summary>
        /// Lowercase hex of the MD5 of the string in the given encoding: 16 bytes give 32
        /// characters.
        /// </summary>
        public static string md5ForString(string data, Encoding encoding) => Convert.ToHexString(MD5.HashData(encoding.GetBytes(data))).ToLowerInvariant();
        public static byte[] sha1(byte[] data) => SHA1.HashData(data);
        public static byte[] sha256(byte[] data) => SHA256.HashData(data);
        /// <summary>
        /// Parts are joined in list order before hashing, so [ab, c] and [a, bc] give the same
        /// digest.
        /// </summary>
        public static byte[] sha256M(FSharpList<byte[]> parts) => SHA256.HashData(parts.SelectMany(p => p).ToArray());
    }

    /// <summary>
    /// Nop returns null, which is F#'s unit value.
    /// </summary>
    public static class Util
    {
        /// <summary>A callback that does nothing.</summary>
        public static readonly FSharpFunc<Unit, Unit> Nop = FuncConvert.FromFunc<Unit, Unit>(_ => null);
    }
}

/// <summary>Date as most callers name it, with no `using Messenger.Core` (like Log): the same functions.</summary>
public static class Date
{
    /// <summary>
    /// Forwards to Messenger.Core.Date unchanged; unixDate is a property here rather than a field.
    /// </summary>
    public static DateTime unixDate => Messenger.Core.Date.unixDate;
    public static int getUnixTimestamp() => Messenger.Core.Date.getUnixTimestamp();
    public static int fromDate(DateTime date) => Messenger.Core.Date.fromDate(date);
    public static DateTime fromUnixDate(int unixDate) => Messenger.Core.Date.fromUnixDate(unixDate);
    public static DateTime fromUnixDate(long unixDate) => Messenger.Core.Date.fromUnixDate(unixDate);
}
