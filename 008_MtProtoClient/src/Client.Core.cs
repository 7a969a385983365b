// Client core: the types the request layer and the receive path stand on
// (RequestError, Request<T,E>, RequestType<T>, SerializedType, ConnectionState, mailbox types,
// AwaitingRequest, ServerKey, Transport, Crypto, Parse.processBody, the MtProtoClient body).
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Utils;
using RpcErrorT = MtProto.Api.Scheme.Common.RpcError;

namespace MtProto.Client
{
    public static partial class Client
    {
        /// <summary>Why a request failed.</summary>
        public abstract class RequestError
        {
            public abstract int Tag { get; }
            /// <summary>
            /// Each case reports one of these constants through Tag, and every Is* property
            /// compares Tag against it. A new error case needs its own constant here plus a Tag
            /// override.
            /// </summary>
            public static class Tags { public const int Unknown = 0, Cancelled = 1, SocketError = 2, Unauthorized = 3, UserDeniedAccess = 4, AppInBackground = 5, RpcError = 6, BadMsg = 7; }
            /// <summary>
            /// The payload-free cases share this class. One instance per case is created once in
            /// the static properties below, so those cases differ only by tag and display name.
            /// </summary>
            sealed class Simple : RequestError
            {
                readonly int tag; readonly string name;
                public Simple(int tag, string name) { this.tag = tag; this.name = name; }
                public override int Tag => tag;
                public override string ToString() => name;
            }
            /// <summary>
            /// Wraps the server's rpc_error object so callers can read its contents through Item.
            /// Its Tag is fixed to Tags.RpcError.
            /// </summary>
            public sealed class RpcError : RequestError
            {
                public RpcErrorT Item { get; }
                public RpcError(RpcErrorT item) { Item = item; }
                public override int Tag => Tags.RpcError;
                public override string ToString() => "RpcError " + Item;
            }
            /// <summary>
            /// Wraps a bad_msg_notification from the server. Its Tag is fixed to Tags.BadMsg.
            /// </summary>
            public sealed class BadMsg : RequestError
            {
                public BadMsgNotification Item { get; }
                public BadMsg(BadMsgNotification item) { Item = item; }
                public override int Tag => Tags.BadMsg;
                public override string ToString() => "BadMsg " + Item;
            }
            /// <summary>
            /// These are singletons: Unknown, Cancelled and the other simple cases are always the
            /// same object, so reference comparison also works for them.
            /// </summary>
            public static RequestError Unknown { get; } = new Simple(Tags.Unknown, "Unknown");
            public static RequestError Cancelled { get; } = new Simple(Tags.Cancelled, "Cancelled");
            public static RequestError SocketError { get; } = new Simple(Tags.SocketError, "SocketError");
            public static RequestError Unauthorized { get; } = new Simple(Tags.Unauthorized, "Unauthorized");
            public static RequestError UserDeniedAccess { get; } = new Simple(Tags.UserDeniedAccess, "UserDeniedAccess");
            public static RequestError AppInBackground { get; } = new Simple(Tags.AppInBackground, "AppInBackground");
            /// <summary>
            /// Only the two cases that carry a payload get a fresh instance on each call.
            /// </summary>
            public static RequestError NewRpcError(RpcErrorT item) => new RpcError(item);
            public static RequestError NewBadMsg(BadMsgNotification item) => new BadMsg(item);
            public bool IsUnknown => Tag == Tags.Unknown;
            public bool IsCancelled => Tag == Tags.Cancelled;
            public bool IsSocketError => Tag == Tags.SocketError;
            public bool IsUnauthorized => Tag == Tags.Unauthorized;
            public bool IsUserDeniedAccess => Tag == Tags.UserDeniedAccess;
            public bool IsAppInBackground => Tag == Tags.AppInBackground;
            public bool IsRpcError => Tag == Tags.RpcError;
            public bool IsBadMsg => Tag == Tags.BadMsg;
        }

        /// <summary>A request body ready to send: a schema object (Lib) or bytes already written (RentedBuffer).
        /// The one way to make one is SerializedType.NewLib(schemaObject).</summary>
        public abstract class SerializedType
        {
            /// <summary>
            /// Holds a schema object that is not yet encoded. Segment encodes it on demand.
            /// </summary>
            public sealed class Lib : SerializedType
            {
                public ITlObject item { get; }
                public Lib(ITlObject item) { this.item = item; }
                public ITlObject Item => item;
            }
            /// <summary>
            /// Holds bytes that are already serialized. Segment returns them as they are.
            /// </summary>
            public sealed class RentedBuffer : SerializedType
            {
                public MtProto.Api.Utils.RentedBuffer item { get; }
                public RentedBuffer(MtProto.Api.Utils.RentedBuffer item) { this.item = item; }
                public MtProto.Api.Utils.RentedBuffer Item => item;
            }
            public static SerializedType NewLib(ITlObject item) => new Lib(item);
            public static SerializedType NewRentedBuffer(MtProto.Api.Utils.RentedBuffer item) => new RentedBuffer(item);
            public bool IsLib => this is Lib;
            public bool IsRentedBuffer => this is RentedBuffer;
            /// <summary>The wire bytes of the body.</summary>
            public ArraySegment<byte> Segment
            {
                // A RentedBuffer hands back its segment directly. A Lib runs a new encoder on
                // every read, so each access re-encodes and allocates. ExecuteTask reads Segment
                // once and copies the result.
                get
                {
                    if (this is RentedBuffer r) return r.item.Segment;
                    var e = new MtProto.Api.Encoder.Encoder();
                    ((Lib)this).item.encode(e);
                    return e.Segment;
                }
            }
        }

        /// <summary>How a reply is read: by constructor set and decoder (Response), or a local value (Produce).</summary>
        public abstract class RequestType<T>
        {
            /// <summary>
            /// Item1 is the set of reply constructor ids this request accepts, and ExecuteTask
            /// stores it in the AwaitingRequest entry. Item2 turns the reply bytes into T once the
            /// reply arrives.
            /// </summary>
            public sealed class Response : RequestType<T>
            {
                public FSharpSet<int> Item1 { get; }
                public FSharpFunc<ArraySegment<byte>, T> Item2 { get; }
                public Response(FSharpSet<int> item1, FSharpFunc<ArraySegment<byte>, T> item2) { Item1 = item1; Item2 = item2; }
            }
            /// <summary>
            /// The result is already known locally. ExecuteTask returns it at once without touching
            /// the socket.
            /// </summary>
            public sealed class Produce : RequestType<T>
            {
                public T Item { get; }
                public Produce(T item) { Item = item; }
            }
            public static RequestType<T> NewResponse(FSharpSet<int> constructors, FSharpFunc<ArraySegment<byte>, T> decode) => new Response(constructors, decode);
            /// <summary>
            /// Converts a C# delegate into an F# function value so that C# callers can build a
            /// Response without F# types.
            /// </summary>
            public static RequestType<T> NewResponse(FSharpSet<int> constructors, Func<ArraySegment<byte>, T> decode) => new Response(constructors, FuncConvert.FromFunc(decode));
            public static RequestType<T> NewProduce(T value) => new Produce(value);
            public bool IsResponse => this is Response;
            public bool IsProduce => this is Produce;
        }

        /// <summary>
        /// Two content flags. The content-related flag matches the parameter NextSeqNo takes, which
        /// chooses an odd or even sequence number.
        /// </summary>
        public sealed class RequestContentType
        {
            public bool ContentEncrypted { get; }
            public bool ContentRelated { get; }
            public RequestContentType(bool contentEncrypted, bool contentRelated) { ContentEncrypted = contentEncrypted; ContentRelated = contentRelated; }
        }

        /// <summary>One API call: its body, timeout, reply reader and error mapper.</summary>
        public sealed class Request<T, E>
        {
            /// <summary>
            /// This builds the body when it is needed. ExecuteTask calls it exactly once per
            /// execution, passing null as the Unit value.
            /// </summary>
            public FSharpFunc<Unit, SerializedType> func { get; }
            /// <summary>
            /// A timeout in milliseconds, handed to Task.Delay in ExecuteTask, which races it
            /// against the reply.
            /// </summary>
            public int timeout { get; }
            public RequestType<T> responseReader { get; }
            /// <summary>
            /// Every failure path in ExecuteTask passes through this function, including the
            /// socket, timeout, cancellation and server errors. It turns a RequestError into the
            /// caller's error type E.
            /// </summary>
            public FSharpFunc<RequestError, E> errorReader { get; }
            public bool allowUnencrypted { get; }
            public bool gzipPackedSupport { get; }
            public bool compactSupport { get; }

            public Request(FSharpFunc<Unit, SerializedType> func, int timeout, RequestType<T> responseReader, FSharpFunc<RequestError, E> errorReader, bool allowUnencrypted, bool gzipPackedSupport, bool compactSupport)
            {
                this.func = func; this.timeout = timeout; this.responseReader = responseReader; this.errorReader = errorReader;
                this.allowUnencrypted = allowUnencrypted; this.gzipPackedSupport = gzipPackedSupport; this.compactSupport = compactSupport;
            }

            /// <summary>
            /// Converts both C# delegates with FuncConvert and forwards to the primary constructor.
            /// </summary>
            public Request(Func<Unit, SerializedType> func, int timeout, RequestType<T> responseReader, Func<RequestError, E> errorReader, bool allowUnencrypted, bool gzipPackedSupport, bool compactSupport)
                : this(FuncConvert.FromFunc(func), timeout, responseReader, FuncConvert.FromFunc(errorReader), allowUnencrypted, gzipPackedSupport, compactSupport) { }
        }

        /// <summary>The Request module: run a request on a client, map its result.</summary>
        public static class Request
        {
            /// <summary>
            /// Runs with CancellationToken.None, so the request ends only on its reply, an error or
            /// its own timeout.
            /// </summary>
            public static FSharpAsync<FSharpResult<T, E>> executeAsync<T, E>(MtProtoClient client, Request<T, E> request) =>
                FSharpAsync.AwaitTask(client.ExecuteTask(request, CancellationToken.None));

            /// <summary>
            /// For a Response, the mapping is composed after the decoder and runs only when a reply
            /// is decoded; the constructor set is kept. For a Produce, the mapping runs now on the
            /// stored value. All other fields are copied as they are. For example, mapping a string
            /// request with a length function yields an int request that sends the same body.
            /// </summary>
            public static Request<U, E> map<T, U, E>(FSharpFunc<T, U> mapping, Request<T, E> request)
            {
                RequestType<U> reader = request.responseReader is RequestType<T>.Response r
                    ? RequestType<U>.NewResponse(r.Item1, FuncConvert.FromFunc<ArraySegment<byte>, U>(b => mapping.Invoke(r.Item2.Invoke(b))))
                    : RequestType<U>.NewProduce(mapping.Invoke(((RequestType<T>.Produce)request.responseReader).Item));
                return new Request<U, E>(request.func, request.timeout, reader, request.errorReader, request.allowUnencrypted, request.gzipPackedSupport, request.compactSupport);
            }
        }

        /// <summary>
        /// Six singleton cases tagged 0 through 5. The Is* properties test the tag.
        /// </summary>
        public abstract class ConnectionState
        {
            sealed class Simple : ConnectionState
            {
                readonly int tag; readonly string name;
                public Simple(int tag, string name) { this.tag = tag; this.name = name; }
                public override int Tag => tag;
                public override string ToString() => name;
            }
            public abstract int Tag { get; }
            public static ConnectionState New { get; } = new Simple(0, "New");
            public static ConnectionState Connecting { get; } = new Simple(1, "Connecting");
            public static ConnectionState Connected { get; } = new Simple(2, "Connected");
            public static ConnectionState Disconnected { get; } = new Simple(3, "Disconnected");
            public static ConnectionState Closed { get; } = new Simple(4, "Closed");
            public static ConnectionState Failed { get; } = new Simple(5, "Failed");
            public bool IsNew => Tag == 0;
            public bool IsConnecting => Tag == 1;
            public bool IsConnected => Tag == 2;
            public bool IsDisconnected => Tag == 3;
            public bool IsClosed => Tag == 4;
            public bool IsFailed => Tag == 5;
            /// <summary>The connection failed or dropped (Failed or Disconnected); a reconnect follows.</summary>
            public bool IsFaulted => Tag == 5 || Tag == 3;
            /// <summary>
            /// This stream is static and shared by every client. The client's ConnectionState
            /// setter publishes each change here as well as to that client's own StateStream.
            /// </summary>
            internal static readonly EventStream<ConnectionState> changes = new EventStream<ConnectionState>();
            /// <summary>The connection states of all clients as they change.</summary>
            public IObservable<ConnectionState> Observe() => changes.Stream;
            /// <summary>
            /// The comparer is ignored, and the call defers to Equals(object).
            /// </summary>
            public bool Equals(object other, System.Collections.IEqualityComparer comparer) => Equals(other);
        }

        /// <summary>A sent request waiting for its reply (keyed by msg id in MtProtoClient.AwaitingRequests).</summary>
        public sealed class AwaitingRequest
        {
            /// <summary>
            /// Completes the waiting call with the raw reply bytes or an error. It is an option, so
            /// an entry can exist without it.
            /// </summary>
            public FSharpOption<FSharpFunc<FSharpResult<ArraySegment<byte>, RequestError>, Unit>> onResult;
            /// <summary>
            /// In ExecuteTask this is the send closure itself. Invoking it sends the same body
            /// again under a fresh message id and registers a new entry.
            /// </summary>
            public FSharpFunc<Unit, Unit> onAck;
            /// <summary>
            /// The reply constructor ids expected for this message, taken from the request's
            /// Response reader.
            /// </summary>
            public FSharpOption<FSharpSet<int>> constructors;
            public AwaitingRequest(FSharpOption<FSharpFunc<FSharpResult<ArraySegment<byte>, RequestError>, Unit>> onResult, FSharpFunc<Unit, Unit> onAck, FSharpOption<FSharpSet<int>> constructors)
            {
                this.onResult = onResult; this.onAck = onAck; this.constructors = constructors;
            }
        }

        public sealed class MtProtoClientMailboxState
        {
            public int msgSeqNo;
            public int seqNo;
            public MtProtoClientMailboxState(int msgSeqNo, int seqNo) { this.msgSeqNo = msgSeqNo; this.seqNo = seqNo; }
        }

        /// <summary>A message to the send mailbox: send a request, or stop.</summary>
        public abstract class MtProtoClientMailboxMessage
        {
            /// <summary>
            /// Carries one request to the send queue.
            /// </summary>
            public sealed class Send : MtProtoClientMailboxMessage
            {
                internal IRequest item;
                internal Send(IRequest item) { this.item = item; }
            }
            public sealed class Stop : MtProtoClientMailboxMessage { }
        }

        /// <summary>The send queue of a client.</summary>
        public sealed partial class MtProtoClientMailbox : IDisposable
        {
            /// <summary>
            /// The constructor stores only the client. The mailbox field is assigned separately
            /// after construction.
            /// </summary>
            public MtProtoClient client;
            public FSharpMailboxProcessor<MtProtoClientMailboxMessage> mailbox;
            public MtProtoClientMailbox(MtProtoClient client) { this.client = client; }
            public void Dispose() { }
        }

        /// <summary>
        /// An RSA public key the server is identified by. The modulus is lazy, so the large number
        /// is built only on first use. The two-argument constructor uses the usual exponent 65537.
        /// </summary>
        public sealed class ServerKey
        {
            public long Fingerprint { get; }
            public Lazy<BigInteger> Modulus { get; }
            public BigInteger Exponent { get; }
            public ServerKey(long fingerprint, Lazy<BigInteger> modulus) : this(fingerprint, modulus, new BigInteger(65537)) { }
            public ServerKey(long fingerprint, Lazy<BigInteger> modulus, BigInteger exponent) { Fingerprint = fingerprint; Modulus = modulus; Exponent = exponent; }
        }

        /// <summary>The client body: connection, auth key, session and the send/receive state.</summary>
        public abstract partial class MtProtoClient
        {
            internal static int initState = 1;
            internal string name;
            internal FSharpOption<Socket> socket;
            internal FSharpOption<CancellationTokenSource> checkAliveToken;
            /// <summary>
            /// A one-slot semaphore, so at most one holder at a time.
            /// </summary>
            internal readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
            /// <summary>
            /// Guards lastMsgId, the SeqNo increment and each socket write. Because of this lock,
            /// framed packets from concurrent sends never interleave on the wire.
            /// </summary>
            readonly object sendGate = new object();

            protected MtProtoClient(string name, IPEndPoint endPoint)
            {
                this.name = name;
                EndPoint = endPoint;
                SendQueueMailbox = new MtProtoClientMailbox(this);
            }

            public string DisplayName => name;
            public IPEndPoint EndPoint { get; set; }
            public FSharpOption<Socket> Socket { get => socket; set => socket = value; }
            ConnectionState connectionState = ConnectionState.New;
            /// <summary>
            /// Every assignment publishes the new state to the static ConnectionState.changes and
            /// to this client's StateStream, even when the value has not changed.
            /// </summary>
            public ConnectionState ConnectionState { get => connectionState; set { connectionState = value; ConnectionState.changes.Pub(value); StateStream.Pub(value); } }
            /// <summary>This client's connection states as they change (e.g. Disconnected when the server drops the socket).</summary>
            public EventStream<ConnectionState> StateStream { get; } = new EventStream<ConnectionState>();
            public byte[] AuthKey { get; set; }
            /// <summary>
            /// Takes bytes 12 to 19 of the 20-byte SHA-1 of the auth key. These are the same 8
            /// bytes that encryptMessageX puts at the front of each encrypted packet. Without a key
            /// the result is a fresh 8-byte array.
            /// </summary>
            public byte[] AuthId => AuthKey == null ? new byte[8] : SHA1.HashData(AuthKey).AsSpan(12, 8).ToArray();
            /// <summary>
            /// Reads AuthId as a little-endian 64-bit number.
            /// </summary>
            public long AuthKeyId => BinaryPrimitives.ReadInt64LittleEndian(AuthId);
            bool isAuthorized;
            /// <summary>
            /// Each set, including setting the same value again, publishes once to
            /// authKeyEventStream, with null standing for Unit.
            /// </summary>
            public bool IsAuthorized { get => isAuthorized; set { isAuthorized = value; authKeyEventStream.Pub(null); } }
            readonly EventStream<Unit> authKeyEventStream = new EventStream<Unit>();
            internal IObservable<Unit> authKeyEventStreamObservable => authKeyEventStream.Stream;
            public FSharpOption<string> RollbackHostname { get; set; }
            /// <summary>
            /// A random 64-bit id drawn once per client instance and written into every encrypted
            /// message.
            /// </summary>
            public long SessionId { get; set; } = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
            /// <summary>
            /// Counts the content-related messages sent. NextSeqNo derives the wire sequence number
            /// from it.
            /// </summary>
            public int SeqNo { get; set; }
            public int MsgSeqNo { get; set; }
            public long Salt { get; set; }
            public FSharpOption<int> SaltExpiresAt { get; set; }
            public FSharpOption<FutureSalts> FutureSalts { get; set; }
            public long FirstSessionMessageId { get; set; }
            /// <summary>
            /// A server-minus-local clock offset in seconds. The key exchange in ConnectOnceAsync
            /// sets it, and NextMessageId adds it to the local time.
            /// </summary>
            public int TimeDelta { get; set; }
            public bool FirstEncryptedRequestSent { get; set; }
            public int CurrentDcId { get; set; }
            public FSharpOption<int> PreviousDcId { get; set; }
            public bool MediaOnly { get; set; }
            public FSharpOption<Config> Config { get; set; }
            public FSharpOption<Guid> ClientId { get; set; }
            /// <summary>
            /// Keyed by message id. ExecuteTask adds an entry on every send or resend, and removes
            /// the latest one on timeout.
            /// </summary>
            public ConcurrentDictionary<long, AwaitingRequest> AwaitingRequests { get; } = new ConcurrentDictionary<long, AwaitingRequest>();
            public EventStream<Tuple<long, int, ArraySegment<byte>>> MessageStream { get; } = new EventStream<Tuple<long, int, ArraySegment<byte>>>();
            /// <summary>Updates the server pushes unasked (every Updates case that answers no request).</summary>
            public EventStream<MtProto.Api.Scheme.Common.Updates> UpdatesStream { get; } = new EventStream<MtProto.Api.Scheme.Common.Updates>();
            public EventStream<MsgsAck> msgsAckStream { get; } = new EventStream<MsgsAck>();
            public EventStream<Transport.TransportError> TransportErrorStream { get; } = new EventStream<Transport.TransportError>();
            public MtProtoClientMailbox SendQueueMailbox { get; }

            /// <summary>
            /// The last id that was issued. It is read and written only under sendGate.
            /// </summary>
            long lastMsgId;
            /// <summary>A new client message id: server-time seconds in the high half, divisible by 4.</summary>
            public long NextMessageId()
            {
                // Milliseconds divided by 1000 give fractional seconds; adding TimeDelta moves
                // them to server time. Multiplying by 2^32 puts whole seconds in the high 32 bits
                // and the fraction in the low 32. Clearing the two low bits makes the id divisible
                // by 4. For example, 1700000000.5 seconds gives 1700000000 × 2^32 + 2^31.
                long now = (long)((DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 + TimeDelta) * 4294967296.0) & ~3L;
                // Ids increase strictly even when the clock stands still or steps back, because
                // the new id is then the last one plus 4. This keeps each id unique and still
                // divisible by 4.
                lock (sendGate) { lastMsgId = now > lastMsgId ? now : lastMsgId + 4; return lastMsgId; }
            }

            int NextSeqNo(bool contentRelated)
            {
                // The wire value is twice the counter, plus 1 for content-related messages, and
                // only those messages advance the counter. With SeqNo at 3, a content-related
                // message gets 7 and SeqNo becomes 4; any other message gets 6 and SeqNo stays 3.
                lock (sendGate) { int s = SeqNo * 2 + (contentRelated ? 1 : 0); if (contentRelated) SeqNo++; return s; }
            }

            /// <summary>Connects the socket (abridged transport marker first) and makes an auth key if there is none.</summary>
            public Task ConnectAsync(CancellationToken ct)
            {
                // Concurrent calls (two reconnect paths at once) share the attempt in flight instead of racing on one client.
                lock (connectGate)
                {
                    // A new attempt starts only once the previous one has finished, whether it
                    // succeeded or failed. Callers that join an attempt already in flight share
                    // that task, and their own cancellation token is not used for it.
                    if (connecting == null || connecting.IsCompleted) connecting = ConnectOnceAsync(ct);
                    return connecting;
                }
            }
            readonly object connectGate = new object();
            Task connecting;

            async Task ConnectOnceAsync(CancellationToken ct)
            {
                // The state is published before any I/O happens. Exceptions from the steps below
                // surface through the returned task.
                ConnectionState = ConnectionState.Connecting;
                var s = createSocket();
                await s.ConnectAsync(EndPoint, ct);
                // The abridged marker byte goes out once, before any framed packet.
                // Transport.frame and receivePacket rely on it having been sent.
                await s.SendAsync(new byte[] { 0xef }, SocketFlags.None, ct);
                // Requests go on the socket only once the key exchange on it is done.
                if (AuthKey == null)
                {
                    // The exchange runs on the bare socket before it is published. Its result
                    // gives the auth key, the first salt and the clock offset that NextMessageId
                    // uses.
                    var made = await AuthKeyExchange.CreateAsync(s, ct);
                    AuthKey = made.Item1; Salt = made.Item2; TimeDelta = made.Item3;
                }
                // Requests can see the socket only from this point on. Until then ExecuteTask
                // finds no socket and answers SocketError.
                socket = FSharpOption<Socket>.Some(s);
                ConnectionState = ConnectionState.Connected;
                // The loop lives as long as the socket (a connect attempt's token may end right after the connect).
                FSharpAsync.Start(FSharpAsync.Ignore(BeginReceivingAsync<Unit>(CancellationToken.None)), null);
            }

            /// <summary>Drops the connection and returns to New, so the next ConnectAsync starts afresh (the auth key stays).</summary>
            public void Reset() { DisconnectNoLock(); ConnectionState = ConnectionState.New; }

            /// <summary>
            /// Delay defers DisconnectNoLock until the returned async is started; merely building
            /// the async does nothing.
            /// </summary>
            public FSharpAsync<Unit> DisconnectAsync(FSharpOption<Exception> error) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => { DisconnectNoLock(); return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero(); }));

            /// <summary>Sends a request and waits for its reply (or its error, or the timeout).</summary>
            internal async Task<FSharpResult<T, E>> ExecuteTask<T, E>(Request<T, E> request, CancellationToken ct)
            {
                // A Produce request completes at once, before the socket check, so it succeeds
                // even while disconnected.
                if (request.responseReader is RequestType<T>.Produce p) return FSharpResult<T, E>.NewOk(p.Item);
                var reader = (RequestType<T>.Response)request.responseReader;
                var s = socket?.Value;
                // Without a socket nothing is sent, and the caller receives SocketError mapped
                // through errorReader.
                if (s == null) return FSharpResult<T, E>.NewError(request.errorReader.Invoke(RequestError.SocketError));
                // Continuations run asynchronously. Completing this source from the receive path
                // therefore does not run the caller's code inline on the receive loop.
                var done = new TaskCompletionSource<FSharpResult<ArraySegment<byte>, RequestError>>(TaskCreationOptions.RunContinuationsAsynchronously);
                // The body is built and copied once. Resends through the send closure reuse these
                // exact bytes.
                byte[] body = request.func.Invoke(null).Segment.ToArray();
                long msgId = 0;
                // The variable is declared before it is assigned so that the closure can pass
                // itself as onAck in its own AwaitingRequest entry.
                FSharpFunc<Unit, Unit> send = null;
                send = FuncConvert.FromFunc<Unit, Unit>(_ =>
                {
                    // A resend goes on the socket of the moment (none after a drop: the request fails).
                    var cur = socket?.Value;
                    // A resend finds no socket after a drop, so it completes the waiting task with
                    // SocketError instead of throwing.
                    if (cur == null) { done.TrySetResult(FSharpResult<ArraySegment<byte>, RequestError>.NewError(RequestError.SocketError)); return null; }
                    // Each send gets a fresh id, and the captured msgId follows the most recent
                    // one so the timeout path removes the right entry. An earlier entry that is
                    // still present completes the same task. TrySetResult lets only the first
                    // result count.
                    msgId = NextMessageId();
                    AwaitingRequests[msgId] = new AwaitingRequest(
                        FSharpOption<FSharpFunc<FSharpResult<ArraySegment<byte>, RequestError>, Unit>>.Some(FuncConvert.FromFunc<FSharpResult<ArraySegment<byte>, RequestError>, Unit>(r => { done.TrySetResult(r); return null; })),
                        send, FSharpOption<FSharpSet<int>>.Some(reader.Item1));
                    // The packet is sent plain, without encryption, whenever there is no auth key.
                    // Otherwise it is encrypted with the current salt and session, and it consumes
                    // a content-related sequence number.
                    byte[] packet = AuthKey == null || request.allowUnencrypted && !IsAuthorized && AuthKey == null
                        ? Crypto.plainMessage(msgId, body)
                        : Crypto.encryptMessage(AuthKey, Salt, SessionId, msgId, NextSeqNo(true), body);
                    // Framing plus a synchronous Send, done under sendGate so that concurrent
                    // senders write whole packets one after another.
                    lock (sendGate) Transport.Abridged.sendPacket(cur, packet);
                    return null;
                });
                // The first send runs inline. Any exception from it, such as a failed socket
                // write, ends the call as SocketError without waiting.
                try { send.Invoke(null); }
                catch (Exception) { return FSharpResult<T, E>.NewError(request.errorReader.Invoke(RequestError.SocketError)); }
                // Cancelling ct ends the Delay early. In that case WhenAny returns the delay task,
                // not the reply.
                var finished = await Task.WhenAny(done.Task, Task.Delay(request.timeout, ct));
                if (finished != done.Task)
                {
                    // Removes only the most recent id, so a late reply to that id finds no waiting
                    // entry.
                    AwaitingRequests.TryRemove(msgId, out _);
                    // A cancelled token maps to Cancelled. A plain timeout maps to Unknown.
                    return FSharpResult<T, E>.NewError(request.errorReader.Invoke(ct.IsCancellationRequested ? RequestError.Cancelled : RequestError.Unknown));
                }
                // The task has already completed here, so Result does not block.
                var res = done.Task.Result;
                if (res.IsError) return FSharpResult<T, E>.NewError(request.errorReader.Invoke(res.ErrorValue));
                // The decoder runs on the caller's side. Any exception it throws escapes
                // ExecuteTask instead of becoming an E.
                return FSharpResult<T, E>.NewOk(reader.Item2.Invoke(res.ResultValue));
            }

            /// <summary>
            /// decryptPayload expects the 16-byte msg key in front of the ciphertext, so the two
            /// are joined into a new array first. Direction 8 selects the server-to-client key
            /// halves in kdf.
            /// </summary>
            internal RentedBuffer Decrypt(byte[] authKey, byte[] msgKey, ArraySegment<byte> encrypted) =>
                Crypto.decryptPayload(CancellationToken.None, authKey, new ArraySegment<byte>(Combine(msgKey, encrypted)), 8, null);

            /// <summary>
            /// Copies a, then the segment's bytes, into one fresh array.
            /// </summary>
            static byte[] Combine(byte[] a, ArraySegment<byte> b) { var r = new byte[a.Length + b.Count]; a.CopyTo(r, 0); b.AsSpan().CopyTo(r.AsSpan(a.Length)); return r; }

            internal static void HandleResultRpc(MtProtoClient client, ArraySegment<byte> payload, FSharpOption<long> reqMsgId) { }
        }

        /// <summary>Abridged TCP framing: 0xef once, then each packet as length/4 (1 byte, or 0x7f + 3 bytes) and the bytes.</summary>
        public static partial class Transport
        {
            public enum TransportError { None = 0, AuthKeyNotFound = -404, TooManyRequests = -429, InvalidDc = -444 }

            /// <summary>
            /// The length is counted in 4-byte words. Below 127 words, one byte carries the count;
            /// otherwise 0x7f is followed by the count in 3 little-endian bytes. For example, 40
            /// bytes become a head of 0x0a, and 1024 bytes (256 words) become 0x7f 0x00 0x01 0x00.
            /// </summary>
            internal static byte[] frame(ArraySegment<byte> data)
            {
                int words = data.Count / 4;
                byte[] head = words < 127 ? new[] { (byte)words } : new byte[] { 0x7f, (byte)words, (byte)(words >> 8), (byte)(words >> 16) };
                var r = new byte[head.Length + data.Count];
                head.CopyTo(r, 0); data.AsSpan().CopyTo(r.AsSpan(head.Length));
                return r;
            }

            /// <summary>
            /// Sends once and ignores the byte count the socket reports.
            /// </summary>
            public static FSharpAsync<Unit> sendAsync(ArraySegment<byte> data, Socket socket) =>
                FSharpAsync.Ignore(FSharpAsync.AwaitTask(socket.SendAsync(data, SocketFlags.None)));

            public static class Abridged
            {
                /// <summary>
                /// A blocking send of one framed packet. ExecuteTask calls it under sendGate.
                /// </summary>
                public static void sendPacket(Socket socket, byte[] packet) => socket.Send(frame(new ArraySegment<byte>(packet)));

                /// <summary>
                /// This reverses frame. A first byte of 0x7f or more means the word count follows
                /// in 3 little-endian bytes. The packet is then read as words times 4 bytes; for
                /// example, a head of 0x0a reads 40 bytes.
                /// </summary>
                public static async Task<byte[]> receivePacket(Socket socket, CancellationToken ct)
                {
                    var b = await readExactly(socket, 1, ct);
                    int words = b[0];
                    if (words >= 0x7f) { var l = await readExactly(socket, 3, ct); words = l[0] | l[1] << 8 | l[2] << 16; }
                    return await readExactly(socket, words * 4, ct);
                }

                /// <summary>
                /// A single ReceiveAsync may return fewer bytes than asked, so the loop continues
                /// until n bytes are in. A zero-byte read means the peer has closed, and it is
                /// raised as ConnectionReset.
                /// </summary>
                static async Task<byte[]> readExactly(Socket socket, int n, CancellationToken ct)
                {
                    var buf = new byte[n];
                    int got = 0;
                    while (got < n)
                    {
                        int k = await socket.ReceiveAsync(new ArraySegment<byte>(buf, got, n - got), SocketFlags.None, ct);
                        if (k == 0) throw new SocketException((int)SocketError.ConnectionReset);
                        got += k;
                    }
                    return buf;
                }

                /// <summary>Reads packets until the socket closes, handing each to the handler.</summary>
                public static FSharpAsync<FSharpResult<T, Exception>> startReceivingAsync<T>(FSharpFunc<ArraySegment<byte>, FSharpAsync<Unit>> handler, CancellationToken ct, Socket socket) =>
                    FSharpAsync.AwaitTask(Task.Run(async () =>
                    {
                        try
                        {
                            while (!ct.IsCancellationRequested)
                            {
                                var p = await receivePacket(socket, ct);
                                await FSharpAsync.StartAsTask(handler.Invoke(new ArraySegment<byte>(p)), null, FSharpOption<CancellationToken>.Some(ct));
                            }
                            return FSharpResult<T, Exception>.NewOk(default(T));
                        }
                        catch (Exception e) { return FSharpResult<T, Exception>.NewError(e); }
                    }));
            }
        }
    }

    public static partial class Parse
    {
        /// <summary>
        /// The constructor ids of the three wrapper types are looked up once, when the type is
        /// initialized.
        /// </summary>
        static readonly int rpcResultId = Tl.IdOfType(typeof(RpcResult));
        static readonly int msgContainerId = Tl.IdOfType(typeof(MsgContainer));
        static readonly int gzipPackedId = Tl.IdOfType(typeof(GzipPacked));

        /// <summary>One message body (constructor first): unwraps rpc_result, msg_container and gzip_packed and
        /// hands every plain message to processed(msgId)(reqMsgId)(constructor)(body with its constructor).</summary>
        public static FSharpAsync<Unit> processBody(long authId, long sessionId, long msgId, ArraySegment<byte> body, FSharpOption<long> reqId, FSharpFunc<long, FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>> processed, FSharpFunc<Unit, FSharpAsync<Unit>> abort)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // The first 4 bytes, read little-endian, choose the case. A body shorter than 4 bytes
            // throws here.
            int constructor = BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(0, 4));
            if (constructor == rpcResultId)
            {
                // An rpc_result is laid out as the constructor, then the 8-byte id of the request
                // it answers, then the result object from offset 12. The recursion carries that id
                // so the inner message can be matched to its request.
                long req = BinaryPrimitives.ReadInt64LittleEndian(body.AsSpan(4, 8));
                return processBody(authId, sessionId, msgId, body.Slice(12), FSharpOption<long>.Some(req), processed, abort);
            }
            if (constructor == msgContainerId)
            {
                // A container holds a message count at offset 4 and the messages from offset 8.
                // Each readMessage returns the rest of the buffer as its third item, which becomes
                // the start of the next read.
                int count = BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(4, 4));
                var offset = new FSharpRef<ArraySegment<byte>>(body.Slice(8));
                // processed runs immediately while each processBody call is being built, so inner
                // messages are handled in container order right here. The combined async only
                // chains the empty results.
                FSharpAsync<Unit> all = builder.Zero();
                for (int i = 0; i < count; i++)
                {
                    var item = readMessage(offset.contents);
                    offset.contents = item.Item3;
                    // Each inner message keeps its own message id but inherits the outer reqId.
                    all = builder.Combine(all, processBody(authId, sessionId, item.Item1, item.Item2, reqId, processed, abort));
                }
                return all;
            }
            if (constructor == gzipPackedId)
            {
                // The packed data is decompressed in full before the recursion. The result may
                // itself be a container or an rpc_result, and it is unwrapped again.
                var packed = GzipPacked.decode(body).PackedData;
                using var z = new System.IO.Compression.GZipStream(new System.IO.MemoryStream(packed), System.IO.Compression.CompressionMode.Decompress);
                var ms = new System.IO.MemoryStream(); z.CopyTo(ms);
                return processBody(authId, sessionId, msgId, new ArraySegment<byte>(ms.ToArray()), reqId, processed, abort);
            }
            // A plain message reaches the curried handler with its body still starting with its
            // constructor.
            processed.Invoke(msgId).Invoke(reqId).Invoke(constructor).Invoke(body);
            return builder.Zero();
        }
    }
}

namespace MtProto.Client
{
    /// <summary>Message encryption (MTProto 2.0 style: SHA-256 msg key, AES-256-IGE).</summary>
    public static class MessageCrypto
    {
        /// <summary>
        /// The message id is written at offset 8, the body length at 16 and the body from 20, so a
        /// 12-byte body gives a 32-byte message. The first 8 bytes are not written.
        /// </summary>
        public static byte[] plainMessage(long msgId, byte[] body)
        {
            var r = new byte[20 + body.Length];
            BinaryPrimitives.WriteInt64LittleEndian(r.AsSpan(8), msgId);
            BinaryPrimitives.WriteInt32LittleEndian(r.AsSpan(16), body.Length);
            body.CopyTo(r, 20);
            return r;
        }

        /// <summary>aes key and iv from the auth key and msg key; x = 0 client to server, 8 server to client.</summary>
        public static Tuple<byte[], byte[]> kdf(byte[] authKey, ReadOnlySpan<byte> msgKey, int x)
        {
            // sha256_a hashes the msg key followed by 36 auth-key bytes starting at x. sha256_b
            // hashes 36 bytes starting at 40 + x, followed by the msg key.
            var a = SHA256.HashData(Concat(msgKey.ToArray(), authKey.AsSpan(x, 36).ToArray()));
            var b = SHA256.HashData(Concat(authKey.AsSpan(40 + x, 36).ToArray(), msgKey.ToArray()));
            // The 32-byte key is a[0..8], b[8..24] and a[24..32]. The 32-byte iv is b[0..8],
            // a[8..24] and b[24..32], which aesIge uses as two 16-byte halves.
            var key = Concat(a[0..8], b[8..24], a[24..32]);
            var iv = Concat(b[0..8], a[8..24], b[24..32]);
            return Tuple.Create(key, iv);
        }

        /// <summary>
        /// The result is the middle 16 bytes (8 to 23) of SHA-256 over auth-key bytes 88 + x to 119
        /// + x followed by the whole plaintext, padding included. With x = 8 this reads up to byte
        /// 127 of the key.
        /// </summary>
        public static byte[] msgKey(byte[] authKey, ReadOnlySpan<byte> plain, int x) =>
            SHA256.HashData(Concat(authKey[(88 + x)..(120 + x)], plain.ToArray()))[8..24];

        /// <summary>
        /// Sums the lengths first, then copies each part in order into one array.
        /// </summary>
        public static byte[] Concat(params byte[][] parts)
        {
            var r = new byte[parts.Sum(p => p.Length)]; int o = 0;
            foreach (var p in parts) { p.CopyTo(r, o); o += p.Length; }
            return r;
        }

        /// <summary>
        /// Fixes direction 0, the client-to-server key halves.
        /// </summary>
        public static byte[] encryptMessage(byte[] authKey, long salt, long sessionId, long msgId, int seqNo, byte[] body) =>
            encryptMessageX(authKey, salt, sessionId, msgId, seqNo, body, 0);

        /// <summary>auth_key_id, msg_key, then the AES-IGE encrypted (salt, session, msg id, seq no, length, body, padding).</summary>
        public static byte[] encryptMessageX(byte[] authKey, long salt, long sessionId, long msgId, int seqNo, byte[] body, int x)
        {
            // The header is 32 bytes. The padding is at least 12 bytes and brings the total to a
            // multiple of 16. A 20-byte body gives len 52 and pad 12, for a total of 64. A 24-byte
            // body gives len 56; 68 mod 16 is 4, so pad is 24 and the total is 80.
            int len = 32 + body.Length;
            int pad = 12 + (16 - (len + 12) % 16) % 16;
            var plain = new byte[len + pad];
            BinaryPrimitives.WriteInt64LittleEndian(plain.AsSpan(0), salt);
            BinaryPrimitives.WriteInt64LittleEndian(plain.AsSpan(8), sessionId);
            BinaryPrimitives.WriteInt64LittleEndian(plain.AsSpan(16), msgId);
            BinaryPrimitives.WriteInt32LittleEndian(plain.AsSpan(24), seqNo);
            BinaryPrimitives.WriteInt32LittleEndian(plain.AsSpan(28), body.Length);
            body.CopyTo(plain, 32);
            // The padding bytes come from the cryptographic random generator, so equal bodies
            // produce different msg keys.
            RandomNumberGenerator.Fill(plain.AsSpan(len));
            // The msg key is computed over the complete padded plaintext before encryption. The
            // AES key and iv are then derived from it.
            var mk = msgKey(authKey, plain, x);
            var kv = kdf(authKey, mk, x);
            // The packet is laid out as the 8-byte auth key id (the same bytes as AuthId), then
            // the 16-byte msg key, then the ciphertext.
            return Concat(SHA1.HashData(authKey)[12..20], mk, aesIge(plain, kv.Item1, kv.Item2, true));
        }

        /// <summary>AES-256 in IGE mode.</summary>
        public static byte[] aesIge(ReadOnlySpan<byte> data, byte[] key, byte[] iv, bool encrypt)
        {
            // IGE is built from single-block ECB calls. The input length must be a multiple of 16;
            // otherwise Slice throws on the last block.
            using var aes = Aes.Create();
            aes.Key = key;
            var r = new byte[data.Length];
            // When encrypting, x holds the previous ciphertext block (starting from iv[0..16]) and
            // y the previous plaintext block (starting from iv[16..32]). Each block becomes E(p ^
            // prevC) ^ prevP. Decryption swaps the roles, giving p = D(c ^ prevP) ^ prevC.
            var x = iv.AsSpan(0, 16).ToArray(); var y = iv.AsSpan(16, 16).ToArray();
            var blk = new byte[16]; var outb = new byte[16];
            for (int i = 0; i < data.Length; i += 16)
            {
                var inb = data.Slice(i, 16);
                var prevIn = encrypt ? x : y; var prevOut = encrypt ? y : x;
                for (int k = 0; k < 16; k++) blk[k] = (byte)(inb[k] ^ prevIn[k]);
                if (encrypt) aes.EncryptEcb(blk, outb, PaddingMode.None); else aes.DecryptEcb(blk, outb, PaddingMode.None);
                for (int k = 0; k < 16; k++) outb[k] ^= prevOut[k];
                outb.CopyTo(r, i);
                // Copies of this block's output and input become the chaining values for the next
                // block.
                if (encrypt) { x = outb.ToArray(); y = inb.ToArray(); } else { y = outb.ToArray(); x = inb.ToArray(); }
            }
            return r;
        }

        /// <summary>Decrypts msg_key (16 bytes) + ciphertext with the key for direction x; the plaintext in a rented buffer.</summary>
        public static MtProto.Api.Utils.RentedBuffer decryptPayload(CancellationToken token, byte[] authKey, ArraySegment<byte> encrypted, int x, SHA256 sha256)
        {
            // The first 16 bytes are the msg key, which kdf uses for direction x. Everything after
            // them is decrypted in IGE mode.
            var mk = encrypted.AsSpan(0, 16);
            var kv = kdf(authKey, mk, x);
            var plain = aesIge(encrypted.AsSpan(16), kv.Item1, kv.Item2, false);
            // The plaintext is a fresh array wrapped as a RentedBuffer.
            return new MtProto.Api.Utils.RentedBuffer(new ArraySegment<byte>(plain), null);
        }
    }
}

namespace MtProto
{
    /// <summary>The crypto entry points the receive path names; the work is in MessageCrypto.</summary>
    internal static partial class Crypto
    {
        /// <summary>
        /// These entry points forward to MessageCrypto unchanged. encryptMessage fixes direction 0
        /// here, as MessageCrypto.encryptMessage does.
        /// </summary>
        internal static byte[] plainMessage(long msgId, byte[] body) => MtProto.Client.MessageCrypto.plainMessage(msgId, body);
        internal static byte[] encryptMessage(byte[] authKey, long salt, long sessionId, long msgId, int seqNo, byte[] body) =>
            MtProto.Client.MessageCrypto.encryptMessageX(authKey, salt, sessionId, msgId, seqNo, body, 0);
        internal static byte[] aesIge(System.ReadOnlySpan<byte> data, byte[] key, byte[] iv, bool encrypt) => MtProto.Client.MessageCrypto.aesIge(data, key, iv, encrypt);
        internal static MtProto.Api.Utils.RentedBuffer decryptPayload(System.Threading.CancellationToken token, byte[] authKey, System.ArraySegment<byte> encrypted, int x, System.Security.Cryptography.SHA256 sha256) =>
            MtProto.Client.MessageCrypto.decryptPayload(token, authKey, encrypted, x, sha256);
    }
}
