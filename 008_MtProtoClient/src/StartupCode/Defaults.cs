/*
 * Holds process-wide startup values for the client: an optional default host, a public exponent, a
 * fixed table of server keys and a lookup map from long keys to server keys, all set once by the
 * static constructor.
 */
using System;
using System.Numerics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ServerKey = MtProto.Client.Client.ServerKey;
using ServerKeys = MtProto.Defaults.ServerKeys;
namespace MtProto.Client
{
    namespace StartupCode
    {
        static class Defaults
        {
            internal static readonly FSharpOption<string> DefaultHost;
            internal static readonly BigInteger PublicExponent;
            internal static readonly ServerKey[] KnownServerKeys;
            internal static readonly FSharpMap<long, ServerKey> ServerKeysByFingerprint;
            internal static int Counter;
            /// <summary>
            /// Runs once, before the first use of any member, so readers never see these fields
            /// unset; Counter is not assigned here and starts at zero.
            /// </summary>
            static Defaults()
            {
                Defaults.DefaultHost = FSharpOption<string>.Some("messenger-server.example");
                Defaults.PublicExponent = new BigInteger(65537);
                // Fourteen entries, each pairing an instance of a ServerKeys nested type with the
                // shared ServerKeys.deg value and a signed 64-bit number.
                Defaults.KnownServerKeys = new ServerKey[14]
                {
                  new ServerKey(new ServerKeys.y(), ServerKeys.deg, -7458799682092066726L),
                  new ServerKey(new ServerKeys.z(), ServerKeys.deg, -6505459517791157493L),
                  new ServerKey(new ServerKeys.aa(), ServerKeys.deg, -5859577972006586033L),
                  new ServerKey(new ServerKeys.ac(), ServerKeys.deg, 847625836280919973L),
                  new ServerKey(new ServerKeys.ad(), ServerKeys.deg, 4797831918200532501L),
                  new ServerKey(new ServerKeys.ae(), ServerKeys.deg, -642835645902056311L),
                  new ServerKey(new ServerKeys.af(), ServerKeys.deg, 5762873854680149678L),
                  new ServerKey(new ServerKeys.ag(), ServerKeys.deg, -3647897591637483351L),
                  new ServerKey(new ServerKeys.ah(), ServerKeys.deg, 1562291298945373506L),
                  new ServerKey(new ServerKeys.ai(), ServerKeys.deg, -4344800451088585951L),
                  new ServerKey(new ServerKeys.aj(), ServerKeys.deg, 6491968696586960280L),
                  new ServerKey(new ServerKeys.ak(), ServerKeys.deg, -8533181317705100041L),
                  new ServerKey(new ServerKeys.al(), ServerKeys.deg, -6205835210776354611L),
                  new ServerKey(new ServerKeys.am(), ServerKeys.deg, 2408273976350192835L)
                };
                // Map.ofSeq keeps the last pair when two share a long key, so a repeated key
                // resolves to the later ServerKey.
                Defaults.ServerKeysByFingerprint = MapModule.OfSeq<long, ServerKey>(SeqModule.Map<ServerKey, Tuple<long, ServerKey>>(new ServerKeys.an(), ServerKeys.deh));
            }
        }
    }
}
