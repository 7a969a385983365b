// Messenger server replacement: the server's own RSA key pair (made at first start, kept in files).
// Public key file (what MESSENGER_SERVER_KEY names for the client): one line "<fingerprint> <modulus hex>", exponent 65537.
// The private key sits next to it as "<public file>.private.pem".
using System;
using System.Buffers.Binary;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;

namespace Messenger.Server
{
    public sealed class ServerRsaKey
    {
        public BigInteger Modulus { get; }
        public BigInteger Exponent { get; }
        readonly BigInteger d;
        /// <summary>Low 8 bytes of SHA1(modulus bytes, exponent bytes), little-endian.</summary>
        public long Fingerprint { get; }

        ServerRsaKey(RSAParameters p)
        {
            Modulus = new BigInteger(p.Modulus, true, true);
            Exponent = new BigInteger(p.Exponent, true, true);
            d = new BigInteger(p.D, true, true);
            Fingerprint = BinaryPrimitives.ReadInt64LittleEndian(Crypto.Sha1(p.Modulus, p.Exponent).AsSpan(12));
        }

        public static ServerRsaKey Generate()
        {
            using var rsa = RSA.Create(2048);
            return new ServerRsaKey(rsa.ExportParameters(true));
        }

        /// <summary>Loads the pair named by publicPath, or makes one and writes both files.</summary>
        public static ServerRsaKey LoadOrCreate(string publicPath)
        {
            using var rsa = RSA.Create();
            var privatePath = publicPath + ".private.pem";
            if (File.Exists(privatePath)) rsa.ImportFromPem(File.ReadAllText(privatePath));
            else
            {
                rsa.KeySize = 2048;
                var dir = Path.GetDirectoryName(Path.GetFullPath(publicPath));
                Directory.CreateDirectory(dir);
                File.WriteAllText(privatePath, rsa.ExportRSAPrivateKeyPem());
            }
            var key = new ServerRsaKey(rsa.ExportParameters(true));
            File.WriteAllText(publicPath, key.Fingerprint + " " + Convert.ToHexString(key.Modulus.ToByteArray(true, true)).ToLowerInvariant() + "\n");
            return key;
        }

        /// <summary>Raw RSA: data^d mod n, as size big-endian bytes (null when it does not fit).</summary>
        public byte[] Decrypt(byte[] data, int size)
        {
            var m = BigInteger.ModPow(new BigInteger(data, true, true), d, Modulus).ToByteArray(true, true);
            if (m.Length > size) return null;
            var r = new byte[size];
            m.CopyTo(r, size - m.Length);
            return r;
        }
    }
}
