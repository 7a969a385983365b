using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Messenger.Shared.MessageEntity
{
    public static partial class TLD
    {
        internal sealed partial class TldSetFactory
        {
            /// <summary>The top-level domains a bare link (no scheme) may end with.</summary>
            public override HashSet<string> Invoke(Unit unitVar) =>
                new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                {
                    "com", "org", "net", "edu", "gov", "int", "mil", "info", "biz", "io", "app", "dev", "me", "tv", "co",
                    "ru", "ua", "by", "kz", "uk", "us", "de", "fr", "it", "es", "nl", "pl", "cz", "eu", "jp", "cn", "in", "br", "ca", "au",
                };
        }
    }
}
