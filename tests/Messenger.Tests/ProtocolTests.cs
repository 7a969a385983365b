// Protocol tests: a client from 008 makes an auth key with the server replacement (stubs/Server, in-process on
// a free 127.0.0.1 port), gets help.getConfig back over the encrypted session and an rpc_error as RequestError.RpcError;
// the decoder's error paths; messages between two accounts: a pushed update, dialog order and unread count,
// and the difference after a reconnect.
using System;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Server;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xunit;
using DecodeException = MtProto.Api.Decoder.DecodeException;
using Dialogs = MtProto.Api.Scheme.Messages.Dialogs;
using Difference = MtProto.Api.Scheme.Updates.Difference;

namespace Messenger.Tests
{
    /// <summary>
    /// Exercises the MTProto client against an in-process messenger server: a key exchange followed
    /// by help.getConfig and an unauthorized updates.getState, message flows between accounts whose
    /// auth keys are marked signed in by writing the user id into the server's store, and two
    /// decoder failure cases that need no server. The message tests share one lazily made RSA key,
    /// so it is added to the client's accepted keys once. Each test starts its own server on a free
    /// port and bounds its network waits with a 30-second cancellation token.
    /// </summary>
    public class ProtocolTests
    {
        sealed class TestClient : Client.MtProtoClient
        {
            /// <summary>
            /// A concrete subclass so the tests can build the base client from a name and an
            /// endpoint.
            /// </summary>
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
            // The handshake produced a usable key only if the server stored one byte-equal to the
            // key the client now holds.
            Assert.Contains(server.Store.AuthKeys.Values, k => k.Key.SequenceEqual(client.AuthKey));

            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Help.getConfig), null, cts.Token);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            // The first data-center option points back at the loopback address and the port the
            // server actually bound.
            Assert.Equal("127.0.0.1", res.ResultValue.DcOptions[0].IpAddress);
            Assert.Equal(port, res.ResultValue.DcOptions[0].Port);

            // Not signed in yet: the server's rpc_error reaches the caller as RequestError.RpcError.
            var state = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, Api.Updates.getState), null, cts.Token);
            // Pattern-matches the error case; an Ok result or any other kind of error fails the
            // assert.
            Assert.True(state.IsError && state.ErrorValue is Client.RequestError.RpcError e && e.Item.ErrorCode == 401);
        }

        /// <summary>One server key for the message tests, known to the client once (ExtraKeys is shared by all tests).</summary>
        static readonly Lazy<ServerRsaKey> sharedKey = new Lazy<ServerRsaKey>(() =>
        {
            // Runs once, on the first StartServer call, so the key enters the shared list a single
            // time.
            var key = ServerRsaKey.Generate();
            Client.AuthKeyExchange.ExtraKeys.Add(new Client.ServerKey(key.Fingerprint, new Lazy<BigInteger>(() => key.Modulus)));
            return key;
        });

        static MessengerServer StartServer()
        {
            var server = new MessengerServer(sharedKey.Value) { Log = _ => { } };
            // Port 0 picks a free port; callers read it back through server.Port.
            server.Start(0);
            return server;
        }

        /// <summary>A connected client whose auth key the server counts as signed in to u (sign-in itself is not under test here).</summary>
        static async Task<TestClient> SignedIn(MessengerServer server, UserRecord u, CancellationToken ct)
        {
            var client = new TestClient(new IPEndPoint(IPAddress.Loopback, server.Port));
            await client.ConnectAsync(ct);
            // Skips sign-in by assigning the user id to the server-side record of this client's
            // auth key; First throws if the server never stored that key.
            server.Store.AuthKeys.Values.First(k => k.Key.SequenceEqual(client.AuthKey)).UserId = u.Id;
            return client;
        }

        static async Task<T> Run<T>(TestClient client, Client.Request<T, Client.RequestError> request, CancellationToken ct)
        {
            // Fails the test with the error text on any Error result, so callers receive the
            // unwrapped value directly.
            var res = await FSharpAsync.StartAsTask(Client.Request.executeAsync(client, request), null, ct);
            Assert.True(res.IsOk, res.IsError ? res.ErrorValue.ToString() : "");
            return res.ResultValue;
        }

        static InputPeer PeerOf(UserRecord u) => InputPeer.NewInputPeerUser(new InputPeerUser(u.Id, u.AccessHash));

        /// <summary>
        /// Builds a sendMessage request to the user's peer, with a new Random.Shared.NextInt64()
        /// value on each call and every optional part left false or null.
        /// </summary>
        static Client.Request<Updates, Client.RequestError> Send(UserRecord to, string text) =>
            Api.Messages.sendMessage(false, false, false, false, PeerOf(to), null, text, Random.Shared.NextInt64(), null, null, null);

        [Fact]
        public async Task IncomingMessageIsPushedAndTopsDialogsWithOneUnread()
        {
            using var server = StartServer();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var ann = server.Store.AddUser("15550001", "Ann", ""); var bob = server.Store.AddUser("15550002", "Bob", ""); var cat = server.Store.AddUser("15550003", "Cat", "");
            var ca = await SignedIn(server, ann, cts.Token); var cb = await SignedIn(server, bob, cts.Token); var cc = await SignedIn(server, cat, cts.Token);
            // Ann reads her history with Bob before the tested message arrives, so only the later
            // message should count as unread.
            await Run(cb, Send(ann, "earlier"), cts.Token);
            await Run(ca, Api.Messages.readHistory(PeerOf(bob), 0), cts.Token);
            // Cat's message gives Ann a second dialog, which should sort below Bob's newer one.
            await Run(cc, Send(ann, "from Cat"), cts.Token);

            // RunContinuationsAsynchronously keeps the awaiting test from resuming inline on the
            // thread that delivers stream messages.
            var pushed = new TaskCompletionSource<UpdateShortMessage>(TaskCreationOptions.RunContinuationsAsynchronously);
            ca.MessageStream.Sub(FuncConvert.FromAction<Tuple<long, int, ArraySegment<byte>>>(m =>
            {
                // Only an updateShortMessage carrying the expected text completes the task; other
                // pushes, including updates for the earlier messages, are ignored, and
                // TrySetResult tolerates a second match.
                if (Updates.constructorsAll.Contains(m.Item2) && Updates.decode(m.Item3) is Updates.UpdateShortMessage u && u.Item.Message == "hi from Bob") pushed.TrySetResult(u.Item);
            }));
            await Run(cb, Send(ann, "hi from Bob"), cts.Token);
            // WaitAsync bounds the wait with the test's token, so a push that never comes fails
            // after 30 seconds instead of hanging.
            Assert.Equal(bob.Id, (await pushed.Task.WaitAsync(cts.Token)).UserId);

            var dialogs = Assert.IsType<Dialogs.DialogsEntry>(await Run(ca, Api.Messages.getDialogs(false, null, 0, 0, InputPeer.InputPeerEmpty, 20, 0), cts.Token)).Item.Dialogs;
            // Ann has two dialogs, Bob and Cat; Bob's is first because his message is the newest,
            // and it has one unread message because "earlier" was already read.
            Assert.Equal(2, dialogs.Length);
            var top = Assert.IsType<Dialog.DialogEntry>(dialogs[0]).Item;
            Assert.Equal(bob.Id, Assert.IsType<Peer.PeerUser>(top.Peer).Item.UserId);
            Assert.Equal(1, top.UnreadCount);
        }

        [Fact]
        public async Task DifferenceAfterReconnectBringsMissedMessage()
        {
            using var server = StartServer();
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var ann = server.Store.AddUser("15550001", "Ann", ""); var bob = server.Store.AddUser("15550002", "Bob", "");
            var ca = await SignedIn(server, ann, cts.Token); var cb = await SignedIn(server, bob, cts.Token);
            // The state taken before disconnecting is the point from which the difference is
            // requested.
            var state = await Run(ca, Api.Updates.getState, cts.Token);
            await FSharpAsync.StartAsTask(ca.DisconnectAsync(null), null, cts.Token);

            // Sent while Ann is offline, so it can only reach her through getDifference.
            await Run(cb, Send(ann, "while away"), cts.Token);
            await ca.ConnectAsync(cts.Token);
            // Passes the saved pts, date and qts; Bob's missed message has to appear among the new
            // messages.
            var diff = await Run(ca, Api.Updates.getDifference(state.Pts, null, state.Date, state.Qts), cts.Token);
            var entry = Assert.IsType<Difference.DifferenceEntry>(diff).Item;
            Assert.Contains(entry.NewMessages, m => m is Message.MessageEntry e && e.Item.Message == "while away" && e.Item.FromId.Value == bob.Id);
        }

        [Fact]
        public void DecoderRefusesBadConstructor()
        {
            // Pong bytes are not a Config, so decoding them as one has to throw DecodeException.
            var bytes = new Pong(1, 2).toBytes();
            Assert.Throws<DecodeException>(() => Config.decode(new ArraySegment<byte>(bytes)));
        }

        [Fact]
        public void DecoderRefusesShortBuffer()
        {
            var bytes = new Pong(1, 2).toBytes();
            // Dropping the last three bytes leaves a truncated Pong, which has to throw
            // DecodeException.
            Assert.Throws<DecodeException>(() => Pong.decode(new ArraySegment<byte>(bytes, 0, bytes.Length - 3)));
        }
    }
}
