/*
 * Holds the client's built-in connection defaults: app credentials per server endpoint, and the
 * server public keys. AppConfiguration is an immutable value with equality over its fields, which
 * lets getConfigurationForEndpoint pick a known entry from a fixed list by endpoint and otherwise
 * build one for the given endpoint. ServerKeys turns hex-encoded moduli into unsigned big-endian
 * BigIntegers, defers each key's conversion behind a Lazy, and exposes the keys as an F# map keyed
 * by fingerprint. The staging and production address constants feed the configuration list and are
 * public for other callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Net;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Client;
using ServerKey = MtProto.Client.Client.ServerKey;

namespace MtProto
{
    public static partial class Defaults
    {
        /// <summary>
        /// Immutable credentials-plus-endpoint record whose equality and hashing compare the values
        /// of all three fields, not the reference, so it can be matched and used as a key.
        /// </summary>
        [Serializable]
        public sealed class AppConfiguration : IEquatable<AppConfiguration>, IStructuralEquatable
        {
            public int ApiId { get; }
            public string ApiHash { get; }
            public IPEndPoint EndPoint { get; }

            /// <summary>
            /// No argument is checked, so ApiHash and EndPoint may be null; equality and hashing
            /// below tolerate nulls.
            /// </summary>
            public AppConfiguration(int apiId, string apiHash, IPEndPoint endPoint) =>
                (ApiId, ApiHash, EndPoint) = (apiId, apiHash, endPoint);

            /// <summary>
            /// Prints a multi-line record, e.g. an id of 1 gives "{ ApiId = 1" followed by indented
            /// ApiHash and EndPoint lines and a closing brace.
            /// </summary>
            public override string ToString() =>
                $"{{ ApiId = {ApiId}\n  ApiHash = \"{ApiHash}\"\n  EndPoint = {EndPoint} }}";

            /// <summary>
            /// Folds EndPoint, then ApiHash, then ApiId into one value, each step adding a
            /// constant, the field's hash and two shifted copies of the running hash; the comparer
            /// is ignored. Starting from 0, the shifts contribute nothing on the first step, so
            /// hash becomes the constant plus the endpoint's hash. A null field contributes 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = -1640531527 + ((EndPoint?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + ((ApiHash?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (ApiId + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            /// <summary>
            /// Routes through the comparer overload so both hash paths give the same value; fields
            /// that are Equal yield equal hashes.
            /// </summary>
            public override int GetHashCode() => GetHashCode(EqualityComparer<object>.Default);

            /// <summary>
            /// Ignores the comparer and falls back to plain field equality; a non-AppConfiguration
            /// argument becomes null and compares false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as AppConfiguration);

            /// <summary>
            /// ApiHash uses ordinal string comparison and EndPoint uses object.Equals, so two null
            /// endpoints count as equal and a null against a non-null does not.
            /// </summary>
            public bool Equals(AppConfiguration other) =>
                other != null
                && ApiId == other.ApiId
                && string.Equals(ApiHash, other.ApiHash)
                && object.Equals(EndPoint, other.EndPoint);

            public override bool Equals(object obj) => Equals(obj as AppConfiguration);
        }
    }

    public static partial class Defaults
    {
        /// <summary>
        /// Address constants are compile-time values, so changing them requires recompiling callers
        /// that embed them.
        /// </summary>
        public static class ServerAddress
        {
            /// <summary>
            /// Contains IP configuration for staging servers
            /// </summary>
            public static class Stage
            {
                /// <summary>
                /// Stage datacenter IP address
                /// </summary>
                public const string Ip = "203.0.113.10";

                /// <summary>
                /// Stage datacenter port
                /// </summary>
                public const int Port = 19009;
            }

            /// <summary>
            /// Contains IP configuration for production servers
            /// </summary>
            public static class Prod
            {
                /// <summary>
                /// Production datacenter IP address
                /// </summary>
                public const string Ip = "203.0.113.20";

                /// <summary>
                /// Production datacenter port
                /// </summary>
                public const int Port = 9009;

                /// <summary>
                /// Production datacenter hostname
                /// Currently there is none
                /// </summary>
                public static FSharpOption<string> Hostname => FSharpOption<string>.None;
            }
        }

        /// <summary>
        /// Iterator, so each enumeration constructs fresh AppConfiguration instances; entries are
        /// searched in this order and the first endpoint match wins.
        /// </summary>
        private static IEnumerable<AppConfiguration> AppConfigurations
        {
            get
            {
                // Staging and production entries share api id 1 and the same hash; only the
                // endpoint tells them apart.
                yield return new AppConfiguration(1, "<api-hash>", new IPEndPoint(IPAddress.Parse(ServerAddress.Stage.Ip), ServerAddress.Stage.Port));
                yield return new AppConfiguration(1, "<api-hash>", new IPEndPoint(IPAddress.Parse(ServerAddress.Prod.Ip), ServerAddress.Prod.Port));
                // The remaining two entries use api id 0 with their own hash and port 443.
                yield return new AppConfiguration(0, "<telegram-api-hash>", new IPEndPoint(IPAddress.Parse("149.154.167.40"), 443));
                yield return new AppConfiguration(0, "<telegram-api-hash>", new IPEndPoint(IPAddress.Parse("149.154.167.51"), 443));
            }
        }

        /// <summary>
        /// Linear search of the list using IPEndPoint equality, meaning address and port must both
        /// match. Any endpoint not in the list, including null, gets a new configuration with api
        /// id 1 and the shared hash, keeping the caller's endpoint.
        /// </summary>
        public static AppConfiguration getConfigurationForEndpoint(IPEndPoint endpoint) =>
            AppConfigurations.FirstOrDefault(x => object.Equals(x.EndPoint, endpoint))
            ?? new AppConfiguration(1, "<api-hash>", endpoint);
    }

    public static partial class Defaults
    {
        /// <summary>
        /// Server RSA public keys: a fingerprint-to-key map, the raw array, and one eagerly parsed
        /// default modulus.
        /// </summary>
        public static class ServerKeys
        {
            private const string DefaultModulusHex = "c150023e2f70db7985ded064759cfecf0af328e69a41daf4d6f01b538135a6f91f8f8b2a0ec9ba9720ce352efcf6c5680ffc424bd634864902de0b4bd6d49f4e580230e3ae97d95c8b19442b3c0a10d8f5633fecedd6926a7f6dab0ddb7d457f9ea81b8465fcd6fffeed114011df91c059caedaf97625f6c96ecc74725556934ef781d866b34f011fce4d835a090196e9a5f0e4449af7eb697ddb9076494ca5f81104a305b6dd27665722c46b60e5df680fb16b210607ef217652e60236c255f6a28315f4083a96791d7214bf64c1df4fd0db1944fb26a2a57031b32eee64ad15a8ba68885cde74a5bfc920f6abf59ba5c75506373e7130f9042da922179251f";

            /// <summary>
            /// Decodes byte i from characters 2i and 2i+1 without a lookup table. Bit 64 is set
            /// only for letters, adding 9 to the low nibble: '7' (0x37) gives 7, 'a' (0x61) and 'A'
            /// (0x41) both give 1+9=10, 'f' gives 15. Characters outside 0-9, a-f and A-F are not
            /// rejected and yield arbitrary values.
            /// </summary>
            private static byte HexByte(string hex, int i)
            {
                int high = hex[i * 2];
                int low = hex[i * 2 + 1];
                int highValue = (high & 15) + ((high & 64) >> 6) * 9;
                int lowValue = (low & 15) + ((low & 64) >> 6) * 9;
                return (byte)(highValue << 4 | lowValue);
            }

            private static BigInteger FromHex(string hex)
            {
                // An odd-length string drops its last character; an empty string gives no bytes
                // and a zero result.
                var bytes = new byte[hex.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = HexByte(hex, i);
                }
                // Unsigned and big-endian, so the first hex pair is the most significant byte and
                // a leading byte of 0x80 or more does not make the value negative.
                return new BigInteger(bytes, true, true);
            }

            /// <summary>
            /// Parsing happens on the first read of Value; Lazy's default mode runs the factory
            /// only once even with concurrent readers.
            /// </summary>
            private static Lazy<BigInteger> LazyModulus(string hex) => new Lazy<BigInteger>(() => FromHex(hex));

            /// <summary>
            /// Must stay declared before the keys property, because static initializers run in
            /// textual order and keys reads this array.
            /// </summary>
            private static readonly ServerKey[] serverKeys =
            {
                new ServerKey(0L, LazyModulus("bca2c43964f3b7d1e7dfff4a769fd174770487399df315de2d2a47208cda5d32c90f0f01849cb58d1fe2a9e1bc25ee72aed55a6ea312900ea5b48a60ca51fffff1688ccb17d411eee043d8397420074a8e8ba92bd3c8976481fdfe238f40e583b0bf8bb7c8031b4c41cbeb0f7bfd991ddcca3235fa3bd078b0eb318c5ae4e6a0e8583ae2a09a2b009ede1407cfa4e05fdb0ef7a215ee752ac913495b43ca4258da4c63c701f62f2bf96062b5cbe8b8b0c0be6b674d7eda921a03ce62a0a49058962018e2a03bdefeeee5421ea44f10815d2308e8712423ee6cff1d83efcf94b2d52b2c54e4276242d663d84332e2cf7194d2b35fc5decc4d0c1c46ba6d0a6717")),
                new ServerKey(2867914145822012673L, LazyModulus("bdf2c77d81f6afd47bd30f29ac76e55adfe70e487e5e48297e5a9055c9c07d2b93b4ed3994d3eca5098bf18d978d54f8b7c713eb10247607e69af9ef44f38e28f8b439f257a11572945cc0406fe3f37bb92b79112db69eedf2dc71584a661638ea5becb9e23585074b80d57d9f5710dd30d2da940e0ada2f1b878397dc1a72b5ce2531b6f7dd158e09c828d03450ca0ff8a174deacebcaa22dde84ef66ad370f259d18af806638012da0ca4a70baa83d9c158f3552bc9158e69bf332a45809e1c36905a5caa12348dd57941a482131be7b2355a5f4635374f3bd3ddf5ff925bf4809ee27c1e67d9120c5fe08a9de458b1b4a3c5d0a428437f2beca81f4e2d5ff")),
                new ServerKey(3610100689758772357L, LazyModulus("ae3c65507628d4df7df1b4b7ea4c9d743f7636efd194cfd6320987fa7149be0fc9f37f1c17b0068409f61b6efdbeea888c23130c3f88102828cbdc962c8bcfb6bb8790106791e5a9242b4b7b3d305986d92bf034fea6a852a66cabd4939bb8d9ffe8e11a9c8110842bcfc356aadb4e0b4f4ec8c42d03a4d90be4e3f76ef2afc9dcec98c1fe004a10b783763538fbe86e2c78be94bb9542311e11d2ed09149f3c5e51481e0d93a0b61da3845451a6d5e6971f4344e69b105c9a5b048dee5964924443297dc88a646b86f8c1e8b7f9567884a0d99678b4a127bc1facb244e24e3113d27b340f1272c3ff5f27cd245088c872a42c4b467376cdb688c8cc3a1d9711")),
                new ServerKey(4430983227311320403L, LazyModulus("b3f762b739be98f343eb1921cf0148cfa27ff7af02b6471213fed9daa0098976e667750324f1abcea4c31e43b7d11f1579133f2b3d9fe27474e462058884e5e1b123be9cbbc6a443b2925c08520e7325e6f1a6d50e117eb61ea49d2534c8bb4d2ae4153fabe832b9edf4c5755fdd8b19940b81d1d96cf433d19e6a22968a85dc80f0312f596bd2530c1cfb28b5fe019ac9bc25cd9c2a5d8a0f3a1c0c79bcca524d315b5e21b5c26b46babe3d75d06d1cd33329ec782a0f22891ed1db42a1d6c0dea431428bc4d7aabdcf3e0eb6fda4e23eb7733e7727e9a1915580796c55188d2596d2665ad1182ba7abf15aaa5a8b779ea996317a20ae044b820bff35b6e8a1")),
                new ServerKey(5765257212203760221L, LazyModulus("aeec36c8ffc109cb099624685b97815415657bd76d8c9c3e398103d7ad16c9bba6f525ed0412d7ae2c2de2b44e77d72cbf4b7438709a4e646a05c43427c7f184debf72947519680e651500890c6832796dd11f772c25ff8f576755afe055b0a3752c696eb7d8da0d8be1faf38c9bdd97ce0a77d3916230c4032167100edd0f9e7a3a9b602d04367b689536af0d64b613ccba7962939d3b57682beb6dae5b608130b2e52aca78ba023cf6ce806b1dc49c72cf928a7199d22e3d7ac84e47bc9427d0236945d10dbd15177bab413fbf0edfda09f014c7a7da088dde9759702ca760af2b8e4e97cc055c617bd74c3d97008635b98dc4d621b4891da9fb0473047927")),
                new ServerKey(7305802891300899241L, LazyModulus("be6a71558ee577ff03023cfa17aab4e6c86383cff8a7ad38edb9fafe6f323f2d5106cbc8cafb83b869cffd1ccf121cd743d509e589e68765c96601e813dc5b9dfc4be415c7a6526132d0035ca33d6d6075d4f535122a1cdfe017041f1088d1419f65c8e5490ee613e16dbf662698c0f54870f0475fa893fc41eb55b08ff1ac211bc045ded31be27d12c96d8d3cfc6a7ae8aa50bf2ee0f30ed507cc2581e3dec56de94f5dc0a7abee0be990b893f2887bd2c6310a1e0a9e3e38bd34fded2541508dc102a9c9b4c95effd9dd2dfe96c29be647d6c69d66ca500843cfaed6e440196f1dbe0e2e22163c61ca48c79116fa77216726749a976a1c4b0944b5121e8c01")),
            };

            /// <summary>
            /// The key mapping
            /// </summary>
            public static FSharpMap<long, ServerKey> keys { get; } =
                new FSharpMap<long, ServerKey>(serverKeys.Select(x => Tuple.Create(x.Fingerprint, x)));

            /// <summary>
            /// Unlike the map entries, this is parsed when the class is first initialized, not on
            /// demand.
            /// </summary>
            internal static BigInteger defaultModulus { get; } = FromHex(DefaultModulusHex);

            /// <summary>
            /// Server key list
            /// </summary>
            internal static ServerKey[] defaultKeys => serverKeys;
        }
    }
}
