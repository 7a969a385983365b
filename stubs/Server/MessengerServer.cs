// Messenger server replacement: listens on 127.0.0.1, one Connection per client socket (abridged transport).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MtProto.Api.Core;

namespace Messenger.Server
{
    public sealed class MessengerServer : IDisposable
    {
        public readonly Store Store;
        public readonly ServerRsaKey Key;
        public readonly Rpc Rpc;
        /// <summary>Where the server's log lines go (the sign-in code among them).</summary>
        public Action<string> Log = Console.WriteLine;
        public int Port => Store.Port;

        /// <summary>Request types by constructor id (all of MtProto.Api.Scheme.Params).</summary>
        internal static readonly Dictionary<int, Type> requests = typeof(TlObject<>).Assembly.GetTypes()
            .Where(t => t.Namespace == "MtProto.Api.Scheme.Params" && !t.IsAbstract && t.GetCustomAttribute<TlCtorAttribute>() != null)
            .ToDictionary(t => t.GetCustomAttribute<TlCtorAttribute>().Id);

        readonly CancellationTokenSource cts = new CancellationTokenSource();
        TcpListener listener;
        long lastMsgId;

        public MessengerServer(ServerRsaKey key, Store store = null)
        {
            Key = key;
            Store = store ?? new Store();
            Rpc = new Rpc(this);
        }

        /// <summary>Starts listening on 127.0.0.1:port (0: a free port); returns the port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Store.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            _ = AcceptAsync();
            Log($"listening on 127.0.0.1:{Port}, key fingerprint {Key.Fingerprint}");
            return Port;
        }

        async Task AcceptAsync()
        {
            try
            {
                while (!cts.IsCancellationRequested)
                {
                    var s = await listener.AcceptSocketAsync(cts.Token);
                    _ = new Connection(this, s).RunAsync(cts.Token);
                }
            }
            catch (Exception e) when (e is OperationCanceledException || e is SocketException || e is ObjectDisposedException) { }
        }

        /// <summary>A new server message id: unix time in the high half, 1 modulo 4, increasing.</summary>
        internal long NextMsgId()
        {
            long now = (long)(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 * 4294967296.0) & ~3L | 1;
            lock (cts) { lastMsgId = now > lastMsgId ? now : lastMsgId + 4; return lastMsgId; }
        }

        public void Dispose()
        {
            cts.Cancel();
            listener?.Stop();
        }
    }
}
