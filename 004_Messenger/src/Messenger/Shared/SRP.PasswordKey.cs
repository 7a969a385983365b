using MtProto.Api.Scheme.Common;

namespace Messenger.Shared
{
    public static partial class SRP
    {
        /// <summary>The password key x: the same hash computeHash gives for these salts (G and P play no part in it).</summary>
        internal static byte[] getX(byte[] salt1, byte[] salt2, string password) =>
            computeHash(new PasswordKdfAlgoSHA256SHA256PBKDF2HMACSHA512iter100000SHA256ModPow(Salt1: salt1, Salt2: salt2, G: 0, P: new byte[0]), password);
    }
}
