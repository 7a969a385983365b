/*
 * Builds the app's protocol connections and runs their lives: session state (auth key, salts, time
 * delta, per-name session id) is loaded from the config when a connection is made and written back
 * by Save. startConnection creates a cancellation lifetime and a state handler, starts
 * ConnectAsync in the background and then polls waitConnected until the state is Connected, the
 * timeout passes or the lifetime is cancelled. While connected, RunLoop repeats an ack step, a
 * client step, a ping and a delay; two unanswered pings in a row call the drop callback and report
 * Failed. The main, reply and media connections are held in SyncHub, and the media and reply ones
 * are made from the main one with withName. The salt helpers pick the future salt valid at server
 * time and fetch more when few remain after it.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Shared.StartupCode;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using AesProcessor = Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Core.Unit>>>>>>>;
using ConnectionState = MtProto.Client.Client.ConnectionState;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using RequestApi = MtProto.Client.Client.Request;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.Shared
{
    /// <summary>
    /// The app's connections to the server: the main one (current), a media-only one for uploads
    /// and downloads, and a short-lived one for replying from a notification. Each keeps its auth
    /// key and session in the config, reconnects after a drop, and pings while connected.
    /// </summary>
    public static partial class Client
    {
        /// <summary>
        /// The log tag passed to every log call of this class.
        /// </summary>
        public const string Tag = "Messenger/Client";

        /// <summary>Layer sent with invokeWithLayer when a connection starts.</summary>
        public const int Layer = 105;

        /// <summary>
        /// userId is read from Config.Current on each access, not cached.
        /// </summary>
        public static class Constants
        {
            /// <summary>The signed-in user.</summary>
            public static int userId => Config.Current.SelfId;
        }

        /// <summary>The app's protocol connection: the session state lives in the config.</summary>
        public class ProtoConnection : MtProtoClient
        {
            /// <summary>
            /// The store the constructor reads and Save writes. Connections made by withName share
            /// it: key, salts and time delta are stored once, while the session id is stored per
            /// connection name.
            /// </summary>
            public IConfig Configuration { get; }

            /// <summary>Set by startConnection: what a change of connection state runs.</summary>
            internal FSharpFunc<ConnectionState, Unit> StateHandler;

            /// <summary>
            /// Null before the first start and cancelled by stopConnection. startConnection builds
            /// a new handler and connect attempt only when it is null or cancelled, so a second
            /// start on a live connection only waits.
            /// </summary>
            internal CancellationTokenSource Lifetime;

            /// <summary>
            /// A no-op until startConnection installs the caller's callback; pingAsync invokes it
            /// after two unanswered pings.
            /// </summary>
            internal FSharpFunc<Unit, Unit> OnDrop = FuncConvert.FromFunc<Unit, Unit>(_ => null);

            /// <summary>
            /// The saved session is copied in here, so a connection made after a restart reuses the
            /// stored key instead of exchanging a new one; the session id is looked up by this
            /// connection's name.
            /// </summary>
            public ProtoConnection(IConfig config, string name, IPEndPoint endPoint, bool mediaOnly) : base(name, endPoint)
            {
                Configuration = config;
                MediaOnly = mediaOnly;
                AuthKey = config.AuthKey;
                Salt = config.EncryptionSalt;
                SaltExpiresAt = config.SaltExpiresAt;
                FutureSalts = config.FutureSalts;
                TimeDelta = config.TimeDelta;
                SessionId = config.GetSessionId(name);
                TransportErrorStream.Sub(FuncConvert.FromFunc<MtProto.Client.Client.Transport.TransportError, Unit>(e =>
                {
                    // StateHandler is only set by startConnection, and forgetKey invokes it, so
                    // this error is ignored on a connection that was never started. Other
                    // transport errors are ignored here.
                    if (e == MtProto.Client.Client.Transport.TransportError.AuthKeyNotFound && StateHandler != null) forgetKey();
                    return null;
                }));
            }

            /// <summary>The server no longer knows the key (-404): drop it and reconnect, which makes a new one.</summary>
            void forgetKey()
            {
                Log.kprintf<FSharpFunc<string, Unit>>(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Auth key not found on the server, making a new one"), Log.LogType.Warn).Invoke(DisplayName);
                AuthKey = null;
                // The null key is written to the config as well, so a later load from config does
                // not bring the rejected key back.
                Save();
                // Runs in the background, so the transport error callback returns at once; Failed
                // is set and reported only after the disconnect has finished.
                FSharpAsync.Start(DefaultAsyncBuilder.Bind(DisconnectAsync(null), FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                {
                    ConnectionState = ConnectionState.Failed;
                    StateHandler.Invoke(ConnectionState.Failed);
                    return DefaultAsyncBuilder.Zero();
                })), null);
            }

            /// <summary>Keeps what the session learned (key, salt, clock) for the next start.</summary>
            internal void Save()
            {
                Configuration.AuthKey = AuthKey;
                Configuration.EncryptionSalt = Salt;
                Configuration.SaltExpiresAt = SaltExpiresAt;
                Configuration.FutureSalts = FutureSalts;
                Configuration.TimeDelta = TimeDelta;
                Configuration.SetSessionId(DisplayName, SessionId);
            }
        }

        public class MessengerClient : ProtoConnection
        {
            /// <summary>
            /// Wraps an inner query's bytes in initConnection; kept so withName can give its copies
            /// the same wrapper.
            /// </summary>
            readonly FSharpFunc<byte[], InitConnection> initConnection;
            public readonly AesProcessor Aes;

            /// <summary>
            /// Endpoint order: the one passed in, else the config's current endpoint, else the
            /// default. withName always passes Some(EndPoint), so a copy talks to the same server
            /// as this connection.
            /// </summary>
            public MessengerClient(IConfig config, FSharpFunc<byte[], InitConnection> initConnection, AesProcessor aes, bool mediaOnly, string name, FSharpOption<IPEndPoint> endPoint)
                : base(config, name, endPoint != null ? endPoint.Value : config.CurrentEndpoint ?? Messenger.Shared.Config.defaultEndpoint(), mediaOnly)
            {
                this.initConnection = initConnection;
                Aes = aes;
            }

            /// <summary>invokeWithLayer(initConnection(help.getConfig)): the first request of every connection.</summary>
            internal FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Config, RequestError>> initAsync()
            {
                // help.getConfig is serialized and wrapped by initConnection; the request below
                // wraps that in invokeWithLayer with Layer, so the server answers with a Config.
                var query = initConnection.Invoke(new Help_GetConfig().toBytes());
                // Times out after 30000 ms, decodes the answer as a Config and passes errors
                // through unchanged.
                var request = new MtProto.Client.Client.Request<MtProto.Api.Scheme.Common.Config, RequestError>(
                    _ => MtProto.Client.Client.SerializedType.NewLib(new InvokeWithLayer(Layer, query.toBytes())), 30000,
                    MtProto.Client.Client.RequestType<MtProto.Api.Scheme.Common.Config>.NewResponse(MtProto.Api.Scheme.Common.Config.constructorsAll, b => MtProto.Api.Scheme.Common.Config.decode(b)),
                    e => e, true, false, false);
                return RequestApi.executeAsync(this, request);
            }

            /// <summary>
            /// Same config, initConnection and cipher, with the endpoint pinned; a new name means a
            /// session id of its own from the config.
            /// </summary>
            public MessengerClient withName(string name, bool mediaOnly) =>
                new MessengerClient(Configuration, initConnection, Aes, mediaOnly, name, FSharpOption<IPEndPoint>.Some(EndPoint));
        }

        /// <summary>What SyncHub.SyncMailbox is asked to do with the main connection.</summary>
        public abstract class ClientSyncMessage
        {
            public sealed class Start : ClientSyncMessage
            {
                /// <summary>
                /// The drop callback for the main connection; Reply receives the bool that
                /// startCurrent returns.
                /// </summary>
                public readonly FSharpFunc<Unit, Unit> Drop;
                public readonly FSharpAsyncReplyChannel<bool> Reply;
                public Start(FSharpFunc<Unit, Unit> drop, FSharpAsyncReplyChannel<bool> reply) { Drop = drop; Reply = reply; }
            }

            public sealed class Stop : ClientSyncMessage { }
        }

        /// <summary>The AES-IGE cipher the platform supplies (None: the managed one).</summary>
        public static FSharpOption<AesProcessor> processAes
        {
            // Stored in SyncHub, so every connection made later reads the same value.
            get => SyncHub.ProcessAes;
            set => SyncHub.ProcessAes = value;
        }

        /// <summary>
        /// Null while no client has been set.
        /// </summary>
        public static MessengerClient current => (MessengerClient)SyncHub.ActiveClient;

        public static void setCurrentClient(MessengerClient client) => SyncHub.ActiveClient = client;

        /// <summary>Connects the main connection (once; true when it is connected).</summary>
        public static FSharpAsync<bool> startCurrent(FSharpFunc<Unit, Unit> drop) =>
            SyncHub.SyncMailbox.PostAndAsyncReply(FuncConvert.FromFunc<FSharpAsyncReplyChannel<bool>, ClientSyncMessage>(r => new ClientSyncMessage.Start(drop, r)), null);

        /// <summary>
        /// Posts without waiting for the stop to happen.
        /// </summary>
        public static void stopCurrent() => SyncHub.SyncMailbox.Post(new ClientSyncMessage.Stop());

        public static MessengerClient replyClient => (MessengerClient)SyncHub.ReplyClient;

        /// <summary>A connection of its own for answering from a notification while the app is closed.</summary>
        public static MessengerClient getReplyClient() => current.withName("ReplyConnection", false);

        public static void setReplyClient(MessengerClient client) => SyncHub.ReplyClient = client;

        public static void stopReplyClient()
        {
            // Does nothing when no reply connection has been set.
            if (SyncHub.ReplyClient != null) stopConnection(SyncHub.ReplyClient);
        }

        /// <summary>Connects the reply connection unless the main one is up; true once a connection is up.</summary>
        public static FSharpAsync<bool> startReplyIfRequired(int timeout, FSharpFunc<Unit, Unit> drop)
        {
            // When the main connection is up, true is returned at once and the reply connection
            // stays stopped.
            if (current != null && current.ConnectionState.Equals(ConnectionState.Connected)) return DefaultAsyncBuilder.Return(true);
            // Uses SyncHub.ReplyClient, so setReplyClient must have been called first.
            return startConnection(SyncHub.ReplyClient, timeout, drop);
        }

        public static MessengerClient getMediaClient()
        {
            // Made from current on first use and cached in SyncHub; later calls return that same
            // connection, so current must be set on the first call.
            if (SyncHub.MediaClient == null) SyncHub.MediaClient = current.withName("MediaConnection", true);
            return SyncHub.MediaClient;
        }

        /// <summary>The media connection: started when first used, paused with the app.</summary>
        public static class Media
        {
            public abstract class Message
            {
                public sealed class Pause : Message { }
                public sealed class Resume : Message { }
            }

            /// <summary>
            /// Both only post to SyncHub.MediaMailbox; that mailbox does the pausing and resuming.
            /// </summary>
            public static void pause() => SyncHub.MediaMailbox.Post(new Message.Pause());

            public static void resume() => SyncHub.MediaMailbox.Post(new Message.Resume());

            /// <summary>
            /// Delay makes getClient run each time the async starts, not when it is built. After up
            /// to 30 s of waiting, action runs with the client whether or not the wait returned
            /// true. The no-op drop only takes effect if this call starts a new lifetime.
            /// </summary>
            public static FSharpAsync<T> useAsync<T>(FSharpFunc<Unit, MessengerClient> getClient, FSharpFunc<MessengerClient, FSharpAsync<T>> action) =>
                DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<T>>(_ =>
                {
                    var client = getClient.Invoke(null);
                    return DefaultAsyncBuilder.Bind(startConnection(client, 30000, FuncConvert.FromFunc<Unit, Unit>(__ => null)),
                        FuncConvert.FromFunc<bool, FSharpAsync<T>>(__ => action.Invoke(client)));
                }));
        }

        /// <summary>
        /// Starts the connection's life: connect now, then reconnect after every fault until
        /// stopped; completes with true once connected, false after the timeout.
        /// </summary>
        internal static FSharpAsync<bool> startConnection(ProtoConnection client, int timeout, FSharpFunc<Unit, Unit> drop)
        {
            if (client.Lifetime == null || client.Lifetime.IsCancellationRequested)
            {
                client.Lifetime = new CancellationTokenSource();
                client.OnDrop = drop;
                // The retry delay in ms starts at 1000; this ref is shared by the handler and
                // ConnectAsync, so a success resets it and a failure doubles it.
                var reconnectIn = new FSharpRef<int>(1000);
                // Each new lifetime gets a drop counter at zero, a no-op ack step and three empty
                // cancellation slots, so nothing carries over from an earlier, stopped life.
                client.StateHandler = new ConnectionStateHandler(client.MediaOnly, client.Lifetime.Token, client, new FSharpRef<int>(0), DefaultAsyncBuilder.Zero(),
                    new FSharpRef<FSharpOption<CancellationTokenSource>>(null), new FSharpRef<FSharpOption<CancellationTokenSource>>(null),
                    new FSharpRef<FSharpOption<CancellationTokenSource>>(null), reconnectIn);
                // The attempt runs in the background; this method only observes it through the
                // connection state.
                FSharpAsync.Start(ConnectAsync(client.Lifetime.Token, client, reconnectIn, null), null);
            }
            // Polls even when this call did not start the lifetime, so every caller gets its own
            // timeout.
            return FSharpAsync.AwaitTask(waitConnected(client, timeout));
        }

        static async Task<bool> waitConnected(ProtoConnection client, int timeout)
        {
            // Polls every 50 ms; with a 30000 ms timeout that is about 600 checks before it
            // returns false. A cancelled lifetime ends the wait with false at once.
            var until = DateTime.UtcNow.AddMilliseconds(timeout);
            while (!client.ConnectionState.Equals(ConnectionState.Connected))
            {
                if (DateTime.UtcNow > until || client.Lifetime.IsCancellationRequested) return false;
                await Task.Delay(50);
            }
            return true;
        }

        internal static void stopConnection(ProtoConnection client)
        {
            // A connection that was never started has nothing to stop.
            if (client.Lifetime == null) return;
            // The lifetime is cancelled before the disconnect, so ConnectAsync's filter sees the
            // cancelled token and swallows errors from the closing socket, and waitConnected
            // returns false.
            new StopTokenSource().Invoke(client.Lifetime);
            // Starts the disconnect on this thread without waiting for it to finish; Closed is set
            // and the session saved right after.
            FSharpAsync.StartImmediate(client.DisconnectAsync(null), null);
            client.ConnectionState = ConnectionState.Closed;
            client.Save();
        }

        /// <summary>
        /// One connect attempt: socket, key exchange (when there is no key yet), then
        /// invokeWithLayer(initConnection). Success resets the retry delay; failure doubles it (up
        /// to 30 s) and reports the fault, which schedules the next attempt.
        /// </summary>
        internal static FSharpAsync<Unit> ConnectAsync(CancellationToken ct, ProtoConnection client, FSharpRef<int> reconnectIn, Unit unitVar) =>
            FSharpAsync.AwaitTask(Task.Run(async () =>
            {
                // Stays null if the connect fails before a socket exists, so that failure still
                // reports; after connecting it identifies this attempt's socket.
                System.Net.Sockets.Socket socket = null;
                try
                {
                    await client.ConnectAsync(ct);
                    socket = client.Socket?.Value;
                    if (client is MessengerClient c)
                    {
                        // The init request is cancelled with the lifetime token.
                        var config = await FSharpAsync.StartAsTask(c.initAsync(), null, FSharpOption<CancellationToken>.Some(ct));
                        // An answer of rpc_error still means the session works; no answer at all does not.
                        if (config.IsError && !(config.ErrorValue is RequestError.RpcError)) throw new Exception($"initConnection failed: {config.ErrorValue}");
                        // Only a non-media connection stores the server's Config; an RpcError
                        // answer passes without storing anything.
                        if (config.IsOk && !client.MediaOnly) client.Configuration.Configuration = FSharpOption<MtProto.Api.Scheme.Common.Config>.Some(config.ResultValue);
                    }
                    // Saves whatever this connect established (a new key after an exchange, salt,
                    // clock) before reporting success.
                    client.Save();
                    reconnectIn.Value = 1000;
                    // Connected reaches the handler only after init has succeeded or returned an
                    // RpcError.
                    client.StateHandler.Invoke(ConnectionState.Connected);
                }
                // An attempt whose socket is gone (forgetKey dropped it, or a later attempt replaced it) is over: that one reports.
                catch (Exception e) when (!ct.IsCancellationRequested && (socket == null || socket == client.Socket?.Value))
                {
                    Log.kprintf<FSharpFunc<string, FSharpFunc<Exception, Unit>>>(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<Exception, Unit>>, Unit, string, Unit, Tuple<string, Exception>>("(%s) Connect failed: %A"), Log.LogType.Warn).Invoke(client.DisplayName).Invoke(e);
                    // Delays after consecutive failures: 1000 → 2000 → 4000 → 8000 → 16000 → 30000
                    // (32000 capped), then 30000 on each further failure.
                    reconnectIn.Value = Math.Min(reconnectIn.Value * 2, 30000);
                    client.ConnectionState = ConnectionState.Failed;
                    client.StateHandler.Invoke(ConnectionState.Failed);
                }
                catch (Exception) { }
            }));

        /// <summary>
        /// While connected: every ten seconds send the acks, keep the salt fresh and (unless
        /// media-only) ping; two pings in a row without answer count as a drop.
        /// </summary>
        internal static FSharpAsync<Unit> RunLoop(bool mediaOnly, ProtoConnection client, FSharpRef<int> dropsCount, FSharpAsync<Unit> sendAcks, FSharpRef<FSharpOption<CancellationTokenSource>> pingCancellationToken, FSharpRef<FSharpOption<CancellationTokenSource>> mainLoopCancellationToken, Unit unitVar)
        {
            // Each run gets its own source; the previous run's source in the shared slot is
            // cancelled and disposed first, so starting a new loop ends the old one.
            var cts = new CancellationTokenSource();
            OptionModule.Iterate(new CancelAndDisposeMainLoop(), mainLoopCancellationToken.Value);
            mainLoopCancellationToken.Value = FSharpOption<CancellationTokenSource>.Some(cts);
            // Sequences two asyncs, building the second only when the first has finished.
            FSharpAsync<Unit> then(FSharpAsync<Unit> first, Func<FSharpAsync<Unit>> next) =>
                DefaultAsyncBuilder.Bind(first, FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => next()));
            // One round, in order: send acks, the client step, a ping (skipped on a media
            // connection), then the delay. The Delay wrappers rebuild each part every round.
            var step = DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                then(DefaultAsyncBuilder.Delay(new SendAcksHolder(sendAcks)), () =>
                then(DefaultAsyncBuilder.Delay(new ClientStepAsyncFactory(client)), () =>
                then(mediaOnly ? DefaultAsyncBuilder.Zero() : pingAsync(client, dropsCount), () =>
                DefaultAsyncBuilder.Delay(new DelayTenSecondsAsync()))))));
            // While evaluates IsNotCancelled(cts) before each round, so a round already running
            // finishes before the loop stops.
            return DefaultAsyncBuilder.While(new IsNotCancelled(cts), step);
        }

        /// <summary>
        /// A random ping id, and a disconnect delay of 75 s asking the server to close the
        /// connection if no further ping arrives in that time.
        /// </summary>
        static FSharpAsync<Unit> pingAsync(ProtoConnection client, FSharpRef<int> dropsCount) =>
            DefaultAsyncBuilder.Bind(RequestApi.executeAsync(client, MtProto.Client.Api.Common.pingDelayDisconnect(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0), 75)),
                FuncConvert.FromFunc<FSharpResult<Pong, RequestError>, FSharpAsync<Unit>>(r =>
                {
                    // Any answer resets the count, so only consecutive failures count.
                    if (r.IsOk) { dropsCount.Value = 0; return DefaultAsyncBuilder.Zero(); }
                    dropsCount.Value++;
                    // Example: fail (1), answer (0), fail (1) never drops; fail (1), fail (2)
                    // drops.
                    if (dropsCount.Value < 2) return DefaultAsyncBuilder.Zero();
                    // Reset before reporting, so the next connection starts counting from zero.
                    dropsCount.Value = 0;
                    client.OnDrop.Invoke(null);
                    return DefaultAsyncBuilder.Bind(client.DisconnectAsync(null), FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                    {
                        client.ConnectionState = ConnectionState.Failed;
                        client.StateHandler.Invoke(ConnectionState.Failed);
                        return DefaultAsyncBuilder.Zero();
                    }));
                }));

        /// <summary>The step of the main loop: keep the salt fresh.</summary>
        internal static FSharpAsync<Unit> refreshSaltAsync(ProtoConnection client, Unit unitVar) => new SaltRefreshAsync(client).Invoke(null);

        /// <summary>
        /// The future salt valid now (server time), and whether more should be fetched (fewer
        /// than two left after it). None when none is valid now.
        /// </summary>
        internal static FSharpOption<Tuple<FutureSalt, bool>> findValidSalt(ProtoConnection client, FutureSalts salts)
        {
            // Server time in unix seconds: local time plus TimeDelta; local 1000 with delta 5
            // gives 1005.
            int now = (int)(DateTime.UtcNow - Messenger.Core.Date.unixDate).TotalSeconds + client.TimeDelta;
            // ValidSince is inclusive and ValidUntil exclusive; among several salts valid now, the
            // one that started earliest is taken.
            var valid = salts.Salts.Where(s => s.ValidSince <= now && now < s.ValidUntil).OrderBy(s => s.ValidSince).ToList();
            if (valid.Count == 0) return null;
            var salt = valid[0];
            // Counts the salts ending after the chosen one. Chosen ends at 2000, others end at
            // 3000 and 4000: later is 2, no fetch; with only the 3000 one, later is 1 and more are
            // fetched.
            var later = salts.Salts.Count(s => s.ValidUntil > salt.ValidUntil);
            return FSharpOption<Tuple<FutureSalt, bool>>.Some(Tuple.Create(salt, later < 2));
        }

        /// <summary>Fetches the next salts from the server into the client (a failure is logged and left for the next round).</summary>
        internal static FSharpAsync<Unit> fetchFutureSaltsAsync(ProtoConnection client, Unit unitVar) =>
            DefaultAsyncBuilder.Bind(RequestApi.executeAsync(client, MtProto.Client.Api.Common.getFutureSalts(32)),
                FuncConvert.FromFunc<FSharpResult<FutureSalts, RequestError>, FSharpAsync<Unit>>(r =>
                {
                    // Clearing SaltExpiresAt makes the next round choose a salt from the new list;
                    // the current salt is left unchanged here.
                    if (r.IsOk) { client.FutureSalts = FSharpOption<FutureSalts>.Some(r.ResultValue); client.SaltExpiresAt = null; client.Save(); }
                    else Log.kprintf<FSharpFunc<string, FSharpFunc<RequestError, Unit>>>(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<RequestError, Unit>>, Unit, string, Unit, Tuple<string, RequestError>>("(%s) Future salts failed: %A"), Log.LogType.Warn).Invoke(client.DisplayName).Invoke(r.ErrorValue);
                    return DefaultAsyncBuilder.Zero();
                }));

        /// <summary>Known salts but no expiry yet: take the salt valid now (fetching more when needed).</summary>
        internal static FSharpAsync<Unit> takeValidSaltAsync(ProtoConnection client, FutureSalts salts)
        {
            var found = findValidSalt(client, salts);
            // No salt valid now: the salt stays unchanged this round and only a fetch runs.
            if (found == null) return fetchFutureSaltsAsync(client, null);
            client.Salt = found.Value.Item1.Salt;
            client.SaltExpiresAt = FSharpOption<int>.Some(found.Value.Item1.ValidUntil);
            client.Save();
            // The chosen salt is saved before any fetch, so a failing fetch does not lose it.
            return found.Value.Item2 ? fetchFutureSaltsAsync(client, null) : DefaultAsyncBuilder.Zero();
        }

        internal sealed class ExpiryLogCallback : FSharpFunc<string, FSharpFunc<int, Unit>>
        {
            readonly FSharpFunc<string, FSharpFunc<int, Unit>> log;
            internal ExpiryLogCallback(FSharpFunc<string, FSharpFunc<int, Unit>> log) { this.log = log; }
            /// <summary>
            /// Forwards the connection name to the wrapped log function.
            /// </summary>
            public override FSharpFunc<int, Unit> Invoke(string name) => log.Invoke(name);
        }

        internal sealed class NewSaltLogCallback : FSharpFunc<string, FSharpFunc<FutureSalt, FSharpFunc<bool, Unit>>>
        {
            readonly FSharpFunc<string, FSharpFunc<FutureSalt, FSharpFunc<bool, Unit>>> log;
            internal NewSaltLogCallback(FSharpFunc<string, FSharpFunc<FutureSalt, FSharpFunc<bool, Unit>>> log) { this.log = log; }
            public override FSharpFunc<FutureSalt, FSharpFunc<bool, Unit>> Invoke(string name) => log.Invoke(name);
        }

        internal sealed class LogConnectionStateHandler : FSharpFunc<string, FSharpFunc<ConnectionState, Unit>>
        {
            readonly FSharpFunc<string, FSharpFunc<ConnectionState, Unit>> log;
            internal LogConnectionStateHandler(FSharpFunc<string, FSharpFunc<ConnectionState, Unit>> log) { this.log = log; }
            public override FSharpFunc<ConnectionState, Unit> Invoke(string name) => log.Invoke(name);
        }

        internal sealed class DisposeReceivingSource : FSharpFunc<CancellationTokenSource, Unit>
        {
            /// <summary>
            /// Cancel comes before Dispose, so listeners on the token are signalled before the
            /// source is released.
            /// </summary>
            public override Unit Invoke(CancellationTokenSource x) { x.Cancel(); x.Dispose(); return null; }
        }

        internal sealed class DisposeReceivingSourceOnExit : FSharpFunc<CancellationTokenSource, Unit>
        {
            public override Unit Invoke(CancellationTokenSource x) { x.Cancel(); x.Dispose(); return null; }
        }

        /// <summary>Runs the fetch, then the continuation.</summary>
        internal sealed class SaltFetchAsyncBody : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> computation;
            readonly FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            internal SaltFetchAsyncBody(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs the computation, then passes its result to the binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class SaltFetchContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit unitVar) => DefaultAsyncBuilder.Zero();
        }

        internal sealed class RetryAsyncBody : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> computation;
            readonly FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            internal RetryAsyncBody(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>After fetching, pick the salt from what came back (once: no salt found again means wait for the next round).</summary>
        internal sealed class RetryWithClientBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly ProtoConnection client;
            internal RetryWithClientBinder(ProtoConnection client) { this.client = client; }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var salts = client.FutureSalts;
                // Nothing fetched: the salt stays as it is.
                if (salts == null) return DefaultAsyncBuilder.Zero();
                var found = findValidSalt(client, salts.Value);
                // Still no salt valid now: the salt stays as it is until a later round.
                if (found != null)
                {
                    client.Salt = found.Value.Item1.Salt;
                    client.SaltExpiresAt = FSharpOption<int>.Some(found.Value.Item1.ValidUntil);
                    client.Save();
                }
                return DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class NullSaltAsyncBody : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> computation;
            readonly FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            internal NullSaltAsyncBody(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed class NullSaltBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit unitVar) => DefaultAsyncBuilder.Zero();
        }

        internal sealed partial class SendAcksHolder
        {
            /// <summary>
            /// Returns the same ack async each time; RunLoop's Delay runs it anew each round.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) => sendAcks;
        }

        internal sealed partial class StringToExceptionLogger
        {
            /// <summary>
            /// Builds the logger for this text and wraps it so exceptions are passed on to it.
            /// </summary>
            public override FSharpFunc<Exception, Unit> Invoke(string text) => new ExceptionHandlerForwarder(InnerFactory.Invoke(text));
        }
    }
}
