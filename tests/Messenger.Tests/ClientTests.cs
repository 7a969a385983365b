// The client wrapper (004's Messenger.Shared.Client, made as 003's Dependencies.init makes it) against the server
// replacement (stubs/Server, in-process on a free 127.0.0.1 port): it connects, and after the server restarts on the
// same port knowing no keys, it makes a new auth key and a request succeeds again.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Params;
using MtProto.Client;
using Xunit;
using Shared = Messenger.Shared;

namespace Messenger.Tests
{
    /// <summary>
    /// Runs a signed-out messenger client against an in-process server, then replaces that server
    /// with a fresh one on the same port and waits until the client has negotiated a different auth
    /// key and can make requests again. Both servers are built from the same RSA key, which is
    /// registered with the client's key exchange before anything connects, so only the lost auth
    /// key forces the new handshake. The finally block stops the global current client and disposes
    /// whichever server is live at that point.
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public async Task ClientMakesNewAuthKeyAfterServerRestart()
        {
            var key = ServerRsaKey.Generate();
            // Adds the generated key to the client's shared list of accepted server keys so the
            // handshake can use it.
            Client.AuthKeyExchange.ExtraKeys.Add(new Client.ServerKey(key.Fingerprint, new Lazy<BigInteger>(() => key.Modulus)));
            var server = new MessengerServer(key) { Log = _ => { } };
            // Port 0 lets the server pick a free port; the returned number is reused when the
            // server restarts.
            int port = server.Start(0);
            var config = new Shared.Config(Path.Combine(Path.GetTempPath(), "messenger-test-" + Guid.NewGuid().ToString("N") + ".json"))
                { CurrentEndpoint = new IPEndPoint(IPAddress.Loopback, port) };
            Shared.Client.setCurrentClient(new Shared.Client.MessengerClient(config,
                FSharpFunc<byte[], InitConnection>.FromConverter(q => new InitConnection(1, "test", "test", "1.0", "en", "", "en", q)), null, false, "MainConnection", null));
            var client = Shared.Client.current;
            // A key counts as known when the server's store holds an auth key byte-equal to the
            // client's current one.
            bool Known(MessengerServer s) => client.AuthKey != null && s.Store.AuthKeys.Values.Any(k => k.Key.SequenceEqual(client.AuthKey));
            try
            {
                Assert.True(await FSharpAsync.StartAsTask(Shared.Client.startCurrent(FuncConvert.FromFunc<Unit, Unit>(_ => null)), null, null));
                Assert.True(Known(server));
                var first = client.AuthKey;

                server.Dispose();
                server = new MessengerServer(key) { Log = _ => { } };
                server.Start(port);
                // Polls every 100 ms for up to 90 seconds until the new server knows the client's
                // key and the client reports connected; the asserts below then tell a timeout
                // apart from success.
                for (var until = DateTime.UtcNow.AddSeconds(90); !(Known(server) && client.ConnectionState.IsConnected) && DateTime.UtcNow < until;) await Task.Delay(100);
                Assert.True(Known(server));
                Assert.NotEqual(first, client.AuthKey);

                var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Help.getConfig), null, null);
                Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
                Assert.Equal(port, res.ResultValue.DcOptions[0].Port);
            }
            finally
            {
                Shared.Client.stopCurrent();
                server.Dispose();
            }
        }
    }
}
