// Protocol tests (issue 4): a client from 008 makes an auth key with the server replacement (stubs/Server, in-process on
// a free 127.0.0.1 port), gets help.getConfig back over the encrypted session and an rpc_error as RequestError.RpcError;
// the decoder's error paths.
using System;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;
using DecodeException = MtProto.Api.Decoder.DecodeException;

namespace Messenger.Tests
{
    public class ProtocolTests
    {
        sealed class TestClient : Client.MtProtoClient
        {
            public TestClient(IPEndPoint endPoint) : base("test", endPoint) { }
        }

        [Fact]
        public async Task ClientMakesAuthKeyWithServerAndGetsConfig()
        {
            var key = ServerRsaKey.Generate();
            using var server = new MessengerServer(key) { Log = _ => { } };
            int port = server.Start(0);
            Client.AuthKeyExchange.ExtraKeys.Add(new Client.ServerKey(key.Fingerprint, new Lazy<BigInteger>(() => key.Modulus)));
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var client = new TestClient(new IPEndPoint(IPAddress.Loopback, port));

            await client.ConnectAsync(cts.Token);
            Assert.Contains(server.Store.AuthKeys.Values, k => k.Key.SequenceEqual(client.AuthKey));

            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Help.getConfig), null, cts.Token);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            Assert.Equal("127.0.0.1", res.ResultValue.DcOptions[0].IpAddress);
            Assert.Equal(port, res.ResultValue.DcOptions[0].Port);

            // Not signed in yet: the server's rpc_error reaches the caller as RequestError.RpcError.
            var state = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Updates.getState), null, cts.Token);
            Assert.True(state.IsError && state.ErrorValue is Client.RequestError.RpcError e && e.Item.ErrorCode == 401);
        }

        [Fact]
        public void DecoderRefusesBadConstructor()
        {
            var bytes = new Pong(1, 2).toBytes();
            Assert.Throws<DecodeException>(() => Config.decode(new ArraySegment<byte>(bytes)));
        }

        [Fact]
        public void DecoderRefusesShortBuffer()
        {
            var bytes = new Pong(1, 2).toBytes();
            Assert.Throws<DecodeException>(() => Pong.decode(new ArraySegment<byte>(bytes, 0, bytes.Length - 3)));
        }
    }
}
