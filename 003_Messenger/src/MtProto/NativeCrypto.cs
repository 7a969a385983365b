using System;

namespace MtProto
{
    /// <summary>
    /// The head's crypto routine (a native library on the device), here over the protocol client's
    /// managed AES-256-IGE.
    /// </summary>
    public static class NativeCrypto
    {
        /// <summary>
        /// Processes input[offset .. offset+length) into output at the same offset; encrypt is 1 to
        /// encrypt, 0 to decrypt. input and output may be the same array.
        /// </summary>
        public static void ige256(byte[] input, byte[] output, uint offset, uint length, byte[] key, byte[] iv, byte encrypt)
        {
            var result = MtProto.Client.MessageCrypto.aesIge(new ReadOnlySpan<byte>(input, (int)offset, (int)length), key, iv, encrypt != 0);
            Buffer.BlockCopy(result, 0, output, (int)offset, result.Length);
        }
    }
}
