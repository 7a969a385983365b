using System;
using System.Security.Cryptography;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Shared.Client;
using static Messenger.Shared.Client.Media;

namespace Messenger.Shared.StartupCode{
    internal static partial class SyncHub
    {
        /// <summary>
        /// Curried callback taking a flag, three byte arrays, two ints and a final byte array; None
        /// means the managed cipher is used.
        /// </summary>
        internal static FSharpOption<FSharpFunc<bool,FSharpFunc<byte[],FSharpFunc<byte[],FSharpFunc<byte[],FSharpFunc<int,FSharpFunc<int,FSharpFunc<byte[],Unit>>>>>>>> ProcessAes;

        /// <summary>
        /// One SHA256 per thread, because a single SHA256 instance must not be shared across
        /// concurrent hashing calls.
        /// </summary>
        internal static readonly ThreadLocal<SHA256> Sha256Pool;

        /// <summary>
        /// SyncMailbox and ReplyMailbox carry the same message type, each paired with its own
        /// connection field below.
        /// </summary>
        internal static readonly FSharpMailboxProcessor<ClientSyncMessage> SyncMailbox;

        internal static ProtoConnection ActiveClient;

        internal static readonly FSharpMailboxProcessor<ClientSyncMessage> ReplyMailbox;

        internal static ProtoConnection ReplyClient;

        internal static readonly FSharpMailboxProcessor<Message> MediaMailbox;

        internal static readonly FSharpFunc<Exception,Unit> ErrorHandler;

        internal static readonly IDisposable Subscription;

        /// <summary>
        /// Plain int with no locking here; concurrent updates need Interlocked.
        /// </summary>
        internal static int RetryCount;
    }
}
