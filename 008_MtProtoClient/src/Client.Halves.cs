// The missing halves of partial closures (fields and Invoke that no file held).
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Utils;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            internal sealed partial class GetMessagesViewsFromBytes
            {
                /// <summary>
                /// Decodes the whole reply segment as a TL vector of 32-bit integers through
                /// Tl.decodeVector, so the reply bytes must start with a vector and not with a
                /// wrapper object.
                /// </summary>
                public override MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt32> Invoke(ArraySegment<byte> msg) => MtProto.Api.Core.Tl.decodeVector<MtProto.Api.Types.TlInt32>(msg);
            }
        }

        public static partial class Help
        {
            internal sealed partial class GetProxyDataRawMessage
            {
                /// <summary>
                /// This has to be set before Invoke runs, because Invoke wraps whatever the field
                /// holds at that moment.
                /// </summary>
                public Help_GetProxyData req;
                /// <summary>
                /// The unit argument is ignored, and each call wraps the same stored request with
                /// SerializedType.NewLib.
                /// </summary>
                public override SerializedType Invoke(Unit _) => SerializedType.NewLib(req);
            }
        }
    }

    public static partial class Client
    {
        /// <summary>The serializer closure: the request's schema object as a SerializedType.</summary>
        internal class SerializeParams : FSharpFunc<Unit, SerializedType>
        {
            /// <summary>
            /// Set once by the constructor and read on every Invoke, so invoking the serializer
            /// again yields the same schema object wrapped anew.
            /// </summary>
            readonly MtProto.Api.Core.ITlObject req;
            internal SerializeParams(MtProto.Api.Core.ITlObject req) { this.req = req; }
            public override SerializedType Invoke(Unit _) => SerializedType.NewLib(req);
        }

        /// <summary>The reply decoder closure for a schema type or a vector.</summary>
        internal class DecodeReply<T> : FSharpFunc<ArraySegment<byte>, T>
        {
            public override T Invoke(ArraySegment<byte> msg)
            {
                // The decoder reads over the caller's segment and is disposed by the using
                // declaration when Invoke returns, whether decoding succeeded or threw.
                using var d = new MtProto.Api.Decoder.Decoder(msg);
                // ReadValue picks what to decode from the runtime type typeof(T) and returns an
                // object, so the cast throws InvalidCastException if the decoded value is not a T.
                return (T)MtProto.Api.Core.Tl.ReadValue(typeof(T), d);
            }
        }

        /// <summary>The error mapper closure that passes the error through.</summary>
        internal class PassError : FSharpFunc<RequestError, RequestError>
        {
            /// <summary>
            /// Identity mapping: the request error comes back unchanged, for callers that require
            /// an error mapper but need no translation.
            /// </summary>
            public override RequestError Invoke(RequestError x) => x;
        }

        public static partial class Process
        {
            /// <summary>
            /// The Literal attribute makes Tag a compile-time constant; every Log.kprintf call in
            /// this class passes it as the log category.
            /// </summary>
            [Literal]
            public const string Tag = "MtProto/Session/Process";

            /// <summary>What the receive path needs from its client.</summary>
            public sealed class State
            {
                /// <summary>
                /// Prefix written in parentheses at the start of each log line, so lines from
                /// different clients can be told apart.
                /// </summary>
                public string logTag;
                /// <summary>
                /// Called with unit, it gives an async that reconnects the client.
                /// </summary>
                public FSharpFunc<Unit, FSharpAsync<Unit>> reconnect;
                /// <summary>
                /// Receives a transport-level error; HandleTransportError calls it synchronously.
                /// </summary>
                public FSharpFunc<Transport.TransportError, Unit> handleTransportError;
                /// <summary>
                /// A curried handler taking a message id, an optional request id, a constructor
                /// number and the body bytes, in that order, matching the four arguments of
                /// foreignSessionHandler.
                /// </summary>
                public FSharpFunc<long, FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>> handleEvent;
                /// <summary>
                /// Key bytes held for the receive path alongside decrypt.
                /// </summary>
                public byte[] authKey;
                /// <summary>
                /// Session id of this client.
                /// </summary>
                public long sessionId;
                /// <summary>
                /// Takes a tuple of two byte arrays and the encrypted segment, and returns the
                /// plaintext in a RentedBuffer.
                /// </summary>
                public FSharpFunc<Tuple<byte[], byte[], ArraySegment<byte>>, RentedBuffer> decrypt;
                /// <summary>
                /// Message id stored with the state when it is built.
                /// </summary>
                public long firstMessageId;
                /// <summary>
                /// Not assigned by the constructor, so it stays default(CancellationToken), which
                /// can never be cancelled, until set afterwards.
                /// </summary>
                public CancellationToken token;

                /// <summary>
                /// Copies each argument into the field of the same name; token is the one field
                /// left out.
                /// </summary>
                public State(string logTag, FSharpFunc<Unit, FSharpAsync<Unit>> reconnect, FSharpFunc<Transport.TransportError, Unit> handleTransportError,
                    FSharpFunc<long, FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>> handleEvent,
                    byte[] authKey, long sessionId, FSharpFunc<Tuple<byte[], byte[], ArraySegment<byte>>, RentedBuffer> decrypt, long firstMessageId)
                {
                    this.logTag = logTag; this.reconnect = reconnect; this.handleTransportError = handleTransportError; this.handleEvent = handleEvent;
                    this.authKey = authKey; this.sessionId = sessionId; this.decrypt = decrypt; this.firstMessageId = firstMessageId;
                }
            }

            /// <summary>Processes one received transport packet.</summary>
            public static FSharpAsync<Unit> payload(State state, ArraySegment<byte> payload) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ProcessReceived(state, payload));

            /// <summary>Messages of another session are logged and dropped.</summary>
            internal static FSharpFunc<a, FSharpFunc<b, FSharpFunc<int, FSharpFunc<c, Unit>>>> foreignSessionHandler<a, b, c>(State state) =>
                FuncConvert.FromFunc<a, FSharpFunc<b, FSharpFunc<int, FSharpFunc<c, Unit>>>>(msgId => FuncConvert.FromFunc<b, FSharpFunc<int, FSharpFunc<c, Unit>>>(reqId =>
                    FuncConvert.FromFunc<int, FSharpFunc<c, Unit>>(constructor => FuncConvert.FromFunc<c, Unit>(body =>
                    {
                        // The innermost lambda runs only once all four curried arguments are
                        // given; it logs the tag and the constructor in hex and leaves msgId,
                        // reqId and body untouched.
                        Log.kprintf<FSharpFunc<string, FSharpFunc<int, Unit>>>(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<int, Unit>>, Unit, string, Unit>("(%s) Dropped message %x of another session"), Log.LogType.Trace).Invoke(state.logTag).Invoke(constructor);
                        // Null is the .NET form of F# unit, the return value the Unit-typed lambda
                        // must give.
                        return null;
                    }))));

            /// <summary>
            /// Logs the failure and completes with unit instead of rethrowing, so the caller's
            /// processing goes on after an error in one packet.
            /// </summary>
            internal static FSharpAsync<Unit> handleProcessingError(State state, ArraySegment<byte> payload, FSharpRef<long> msgIdSaved, Exception exception)
            {
                // msgIdSaved is a ref cell read at log time, so the log shows the last message id
                // stored in it before the exception; ToString includes the stack trace.
                Log.kprintf<FSharpFunc<string, FSharpFunc<long, FSharpFunc<string, Unit>>>>(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<long, FSharpFunc<string, Unit>>>, Unit, string, Unit>("(%s) Processing error (msgId %i): %s"), Log.LogType.Error)
                    .Invoke(state.logTag).Invoke(msgIdSaved.contents).Invoke(exception.ToString());
                // Zero is an async that completes at once with unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            /// <summary>
            /// Reports one transport error to the state's handler as an async step.
            /// </summary>
            internal sealed class HandleTransportError : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                readonly State state; readonly Transport.TransportError error;
                internal HandleTransportError(State state, Transport.TransportError error) { this.state = state; this.error = error; }
                /// <summary>
                /// The handler runs synchronously when Invoke is called, before the returned empty
                /// async is started.
                /// </summary>
                public override FSharpAsync<Unit> Invoke(Unit _) { state.handleTransportError.Invoke(error); return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero(); }
            }

            internal sealed partial class VerifyMessageKey
            {
                /// <summary>
                /// Receive state whose fields the key check reads.
                /// </summary>
                public State state;
                /// <summary>
                /// Holds the authKeyId passed to the constructor under this name.
                /// </summary>
                public long patternInput_0;
                /// <summary>
                /// Session id passed as currentSessionId, kept next to sessionId so both can be
                /// compared.
                /// </summary>
                public long currentSessionId;
                public long sessionId;
                public long msgId;
                /// <summary>
                /// The received packet.
                /// </summary>
                public ArraySegment<byte> payload;
                /// <summary>
                /// The message key taken from the packet.
                /// </summary>
                public ArraySegment<byte> msgKey;

                /// <summary>
                /// Copies the arguments into fields; authKeyId lands in patternInput_0.
                /// </summary>
                internal VerifyMessageKey(State state, long authKeyId, long currentSessionId, long sessionId, long msgId, ArraySegment<byte> payload, ArraySegment<byte> msgKey)
                {
                    this.state = state; patternInput_0 = authKeyId; this.currentSessionId = currentSessionId;
                    this.sessionId = sessionId; this.msgId = msgId; this.payload = payload; this.msgKey = msgKey;
                }
            }

            internal sealed partial class PrintInt
            {
                /// <summary>
                /// Forwards the integer to the print function held by this instance and returns its
                /// unit result.
                /// </summary>
                public override Unit Invoke(int x) => print.Invoke(x);
            }
        }


        // The send mailbox (the older queued path; Request.executeAsync uses MtProtoClient.ExecuteTask).
        internal sealed partial class SendAttempt<b>
        {
            /// <summary>
            /// The mailbox that owns this send; this0 below returns the same reference.
            /// </summary>
            public MtProtoClientMailbox @this;
            public IRequest req;
            public SerializedType packet;
            /// <summary>
            /// A null option means no earlier error. trySendPacket builds a SendAttempt only when
            /// this is None or a SocketError.
            /// </summary>
            public FSharpOption<RequestError> error;
            MtProtoClientMailbox this0 => @this;
            /// <summary>
            /// Only copies its arguments; no send happens while the object is being built.
            /// </summary>
            internal SendAttempt(MtProtoClientMailbox @this, IRequest req, SerializedType packet, FSharpOption<RequestError> error)
            { this.@this = @this; this.req = req; this.packet = packet; this.error = error; }
        }

        internal sealed partial class AfterSendContinuation<b>
        {
            /// <summary>
            /// Only copies the request and mailbox into fields.
            /// </summary>
            internal AfterSendContinuation(IRequest req, MtProtoClientMailbox @this) { this.req = req; this.@this = @this; }
        }

        internal sealed partial class SendPacket<b>
        {
            /// <summary>
            /// Only copies the request, packet, mailbox and socket into fields.
            /// </summary>
            internal SendPacket(IRequest req, SerializedType packet, MtProtoClientMailbox @this, Socket socket) { this.req = req; this.packet = packet; this.@this = @this; this.socket = socket; }
        }

        internal sealed partial class SendErrorHandler<b>
        {
            /// <summary>
            /// Only copies the mailbox and socket into fields.
            /// </summary>
            internal SendErrorHandler(MtProtoClientMailbox @this, Socket socket) { this.@this = @this; this.socket = socket; }
        }

        internal sealed partial class SendTryWith<b>
        {
            /// <summary>
            /// Keeps the send computation whose result is ArraySegment or RequestError, together
            /// with the mailbox and socket.
            /// </summary>
            internal SendTryWith(MtProtoClientMailbox @this, Socket socket, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> computation) { this.@this = @this; this.socket = socket; this.computation = computation; }
        }

        internal sealed partial class GuardedSend<b>
        {
            /// <summary>
            /// Only copies the request, packet, mailbox and socket into fields.
            /// </summary>
            internal GuardedSend(IRequest req, SerializedType packet, MtProtoClientMailbox @this, Socket socket) { this.req = req; this.packet = packet; this.@this = @this; this.socket = socket; }
        }

        internal sealed partial class RetryOnError<b>
        {
            /// <summary>
            /// Keeps what trySendPacket needs for another attempt with the same packet.
            /// </summary>
            internal RetryOnError(MtProtoClientMailbox @this, IRequest req, SerializedType packet) { this.@this = @this; this.req = req; this.packet = packet; }
        }

        internal sealed partial class BindUnitThenResult<b>
        {
            /// <summary>
            /// The unit-producing step.
            /// </summary>
            public FSharpAsync<Unit> computation1;
            /// <summary>
            /// The continuation that receives unit and returns the send result.
            /// </summary>
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> part2;
            internal BindUnitThenResult(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> part2) { this.computation1 = computation1; this.part2 = part2; }
        }

        /// <summary>After waiting for the connection: a failed wait is logged, then the send goes on.</summary>
        internal sealed class ContinueAfterConnectWait : FSharpFunc<FSharpResult<Unit, Exception>, FSharpAsync<Unit>>
        {
            readonly MtProtoClientMailbox mailbox;
            internal ContinueAfterConnectWait(MtProtoClientMailbox mailbox) { this.mailbox = mailbox; }
            /// <summary>
            /// The wait result r is not inspected: success or failure alike completes with unit, so
            /// the step bound after it always runs.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<Unit, Exception> r) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// One async step that runs computation and hands its result to binder, within the caller's
        /// activation.
        /// </summary>
        internal sealed class BindConnectWait : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<FSharpResult<Unit, Exception>> computation; readonly FSharpFunc<FSharpResult<Unit, Exception>, FSharpAsync<Unit>> binder;
            internal BindConnectWait(FSharpAsync<FSharpResult<Unit, Exception>> computation, FSharpFunc<FSharpResult<Unit, Exception>, FSharpAsync<Unit>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// AsyncPrimitives.Bind continues in the same activation ctxt, so cancellation and the
            /// exception continuation carry over to the binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>Sends once more after the client got connected.</summary>
        internal sealed class SendAfterConnect<b> : FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>
        {
            readonly MtProtoClientMailbox mailbox; readonly IRequest req; readonly SerializedType packet;
            internal SendAfterConnect(MtProtoClientMailbox mailbox, IRequest req, SerializedType packet) { this.mailbox = mailbox; this.req = req; this.packet = packet; }
            /// <summary>
            /// Passes null as the error, so the error check in trySendPacket cannot stop this
            /// attempt and the packet is sent again.
            /// </summary>
            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit _) => trySendPacket<b>(mailbox, req, packet, null);
        }

        /// <summary>Sends a packet of the queue, or fails it when the error allows no retry.</summary>
        internal static FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> trySendPacket<b>(MtProtoClientMailbox mailbox, IRequest req, SerializedType packet, FSharpOption<RequestError> error) =>
            error != null && !error.Value.IsSocketError
                ? ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<ArraySegment<b>, RequestError>.NewError(error.Value))
                : ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new SendAttempt<b>(mailbox, req, packet, error));

        /// <summary>Whether the client can send now.</summary>
        internal static bool canSend(MtProtoClientMailbox mailbox, Unit _) => mailbox.client.ConnectionState.IsConnected && mailbox.client.Socket != null;

        /// <summary>A failed send: the client is marked disconnected and the request fails with SocketError.</summary>
        internal static FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> sendFailed<b>(MtProtoClientMailbox mailbox, Socket socket, Exception error)
        {
            // Marking the client Disconnected first makes canSend false and stops keepAliveLoop
            // pinging until the state is connected again.
            mailbox.client.ConnectionState = ConnectionState.Disconnected;
            // SocketError is the one error that trySendPacket still lets through to another
            // attempt; the exception and socket are not put into the result.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<ArraySegment<b>, RequestError>.NewError(RequestError.SocketError));
        }

        /// <summary>The mailbox loop: each queued request gets its packet (numbered by the state) and is sent.</summary>
        internal static FSharpAsync<b> mailboxLoop<b>(MtProtoClientMailbox mailbox, FSharpMailboxProcessor<MtProtoClientMailboxMessage> inbox, MtProtoClientMailboxState state)
        {
            // The default async builder is shared by both Bind steps below.
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Receive with null means no timeout, so the loop waits until a message arrives.
            return builder.Bind(inbox.Receive(null), FuncConvert.FromFunc<MtProtoClientMailboxMessage, FSharpAsync<b>>(msg =>
            {
                // Any message other than Send ends the loop by returning default(b) instead of
                // recursing, so later inbox messages are not read by this loop.
                if (!(msg is MtProtoClientMailboxMessage.Send send)) return builder.Return(default(b));
                // The packet is numbered with the current counters; Item4 of the result is the
                // serialized packet that gets sent.
                var packet = send.item.GetPacket(state.msgSeqNo, state.seqNo);
                // Both counters go up by one per request, whether the send later works or fails;
                // for example state (5, 7) becomes (6, 8).
                var next = new MtProtoClientMailboxState(state.msgSeqNo + 1, state.seqNo + 1);
                // Sends with no prior error, with byte as the reply element type.
                return builder.Bind(trySendPacket<byte>(mailbox, send.item, packet.Item4, null), FuncConvert.FromFunc<FSharpResult<ArraySegment<byte>, RequestError>, FSharpAsync<b>>(r =>
                {
                    // OnDone receives the result, Ok or Error, before the next message is taken,
                    // so requests finish one at a time in queue order.
                    send.item.OnDone(r);
                    // Recursing inside the bind continuation restarts the receive with the
                    // advanced counters.
                    return mailboxLoop<b>(mailbox, inbox, next);
                }));
            }));
        }

        /// <summary>Keeps the connection alive: pings every 30 seconds while connected.</summary>
        internal static FSharpAsync<Unit> keepAliveLoop(MtProtoClient client, bool first) =>
            FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
            {
                // The loop runs while a token source is present and not cancelled; both are
                // checked again after every wait.
                while (client.checkAliveToken != null && !client.checkAliveToken.Value.IsCancellationRequested)
                {
                    // Cancelling the token during this wait makes Task.Delay throw
                    // TaskCanceledException, which faults the task and reaches the caller through
                    // AwaitTask.
                    await System.Threading.Tasks.Task.Delay(30000, client.checkAliveToken.Value.Token);
                    // A ping is sent only while connected; its id is a random 64-bit value from 8
                    // random bytes, and it runs with CancellationToken.None, so cancelling the
                    // keep-alive token does not abort a ping in flight.
                    if (client.ConnectionState.IsConnected)
                        await client.ExecuteTask(Api.Common.ping(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0)), CancellationToken.None);
                }
                // Null stands for F# unit as the task result.
                return (Unit)null;
            }));

        /// <summary>
        /// Runs ErrorCall on the client when the receive path reports an error.
        /// </summary>
        internal sealed class AbortOnReceiveError : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly MtProtoClient x;
            internal AbortOnReceiveError(MtProtoClient x) { this.x = x; }
            public override FSharpAsync<Unit> Invoke(Unit _) => ErrorCall(x);
        }

        /// <summary>
        /// Hands each received payload to ProcessPayload together with the stored error
        /// continuation.
        /// </summary>
        internal sealed class ReceivedPayloadHandler : FSharpFunc<ArraySegment<byte>, FSharpAsync<Unit>>
        {
            readonly MtProtoClient x; readonly FSharpFunc<Unit, FSharpAsync<Unit>> error;
            internal ReceivedPayloadHandler(MtProtoClient x, FSharpFunc<Unit, FSharpAsync<Unit>> error) { this.x = x; this.error = error; }
            public override FSharpAsync<Unit> Invoke(ArraySegment<byte> payload) => ProcessPayload(x, error, payload);
        }

        internal sealed class SocketUnavailableResult<T> : FSharpFunc<Unit, FSharpAsync<FSharpResult<T, Exception>>>
        {
            /// <summary>
            /// Each call builds a new result of SocketUnavailable.
            /// </summary>
            public override FSharpAsync<FSharpResult<T, Exception>> Invoke(Unit _) => SocketUnavailable<T>();
        }

        internal sealed class DisposeSocket : FSharpFunc<Socket, Unit>
        {
            /// <summary>
            /// Returns tryDispose's unit result, so it can be passed where a Socket-to-unit
            /// function is needed.
            /// </summary>
            public override Unit Invoke(Socket s) => tryDispose(s);
        }

        internal sealed class DisposeCancellationSource : FSharpFunc<CancellationTokenSource, Unit>
        {
            /// <summary>
            /// Same as DisposeSocket, for a CancellationTokenSource.
            /// </summary>
            public override Unit Invoke(CancellationTokenSource c) => tryDispose(c);
        }

        internal sealed class ByteToHex : FSharpFunc<byte, string>
        {
            /// <summary>
            /// The "x2" format always gives two lowercase hex digits; for example 10 becomes "0a"
            /// and 255 becomes "ff".
            /// </summary>
            public override string Invoke(byte b) => b.ToString("x2");
        }

        public abstract partial class MtProtoClient
        {
            /// <summary>Waits until the connection reaches the state (or the token is cancelled).</summary>
            public FSharpAsync<FSharpResult<Unit, Exception>> AwaitForState(ConnectionState state, FSharpOption<CancellationToken> ct) =>
                FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
                {
                    // A null option means no token was given, and CancellationToken.None then
                    // never ends the wait.
                    var token = ct?.Value ?? CancellationToken.None;
                    // Only the union case Tag is compared, so field values inside a state case
                    // play no part in the match.
                    while (ConnectionState.Tag != state.Tag)
                    {
                        // Cancellation comes back as an Error value holding
                        // OperationCanceledException rather than as a thrown exception.
                        if (token.IsCancellationRequested) return FSharpResult<Unit, Exception>.NewError(new OperationCanceledException());
                        // Polls every 50 ms; the delay is not given the token, so a cancellation
                        // is noticed at the next check, up to about 50 ms later.
                        await System.Threading.Tasks.Task.Delay(50);
                    }
                    // Null is the F# unit value inside Ok.
                    return FSharpResult<Unit, Exception>.NewOk(null);
                }));
        }


        // Connect state machine pieces that no file held.
        internal sealed partial class cim { public MtProtoClient x; }

        internal sealed partial class CheckSocketAlive
        {
            public MtProtoClient x; public Socket s;
            /// <summary>
            /// Only copies the client and socket into fields.
            /// </summary>
            internal CheckSocketAlive(MtProtoClient x, Socket s) { this.x = x; this.s = s; }
        }

        internal sealed partial class RollbackContinuation { public FSharpAsync<FSharpResult<Unit, Exception>> computation2; }

        /// <summary>Completes at once with a value (the shared shape of several one-step asyncs).</summary>
        internal sealed class ReturnValue<T> : FSharpFunc<AsyncActivation<T>, AsyncReturn>
        {
            readonly T value;
            internal ReturnValue(T value) { this.value = value; }
            /// <summary>
            /// OnSuccess delivers the stored value to the activation at once; nothing runs
            /// asynchronously.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<T> ctxt) => ctxt.OnSuccess(value);
        }

        internal sealed class ReturnConnected : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
        {
            readonly FSharpResult<Unit, Exception> v; internal ReturnConnected(FSharpResult<Unit, Exception> v) { this.v = v; }
            /// <summary>
            /// A stored Error result also goes through OnSuccess: connect failures travel as
            /// values, not as exceptions.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt) => ctxt.OnSuccess(v);
        }

        internal sealed class ReturnConnectFailed : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
        {
            readonly FSharpResult<Unit, Exception> v; internal ReturnConnectFailed(FSharpResult<Unit, Exception> v) { this.v = v; }
            /// <summary>
            /// Same shape as ReturnConnected; the stored result can be Ok or Error.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt) => ctxt.OnSuccess(v);
        }

        internal sealed class SocketConnectedLogFormat : FSharpFunc<string, FSharpFunc<bool, Unit>>
        {
            readonly FSharpFunc<string, FSharpFunc<bool, Unit>> f; internal SocketConnectedLogFormat(FSharpFunc<string, FSharpFunc<bool, Unit>> f) { this.f = f; }
            /// <summary>
            /// Applies the string to the wrapped formatter, giving back the function that still
            /// waits for the bool.
            /// </summary>
            public override FSharpFunc<bool, Unit> Invoke(string s) => f.Invoke(s);
        }

        internal sealed class ConnectNoLock : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            readonly MtProtoClient x; internal ConnectNoLock(MtProtoClient x) { this.x = x; }
            /// <summary>
            /// Connects to the client's current EndPoint again through ConnectNoLockAsync.
            /// </summary>
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit _) => x.ConnectNoLockAsync();
        }

        internal sealed class ContinueWithConnect : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            readonly FSharpAsync<FSharpResult<Unit, Exception>> c; internal ContinueWithConnect(FSharpAsync<FSharpResult<Unit, Exception>> c) { this.c = c; }
            /// <summary>
            /// Returns the same async object each time; an F# async starts its work only when run,
            /// so each run connects anew.
            /// </summary>
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit _) => c;
        }

        internal sealed class BindThenConnect : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> a; readonly FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> b;
            internal BindThenConnect(FSharpAsync<Unit> a, FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> b) { this.a = a; this.b = b; }
            /// <summary>
            /// Runs a and then the connect-producing b, with b's result becoming the result of the
            /// whole step.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt) => AsyncPrimitives.Bind(ctxt, a, b);
        }

        internal sealed class cfy : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// A continuation that does nothing and completes with unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal sealed class cfz : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> a; readonly FSharpFunc<Unit, FSharpAsync<Unit>> b;
            internal cfz(FSharpAsync<Unit> a, FSharpFunc<Unit, FSharpAsync<Unit>> b) { this.a = a; this.b = b; }
            /// <summary>
            /// Binds a to b within the given activation, so b runs after a has completed.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, a, b);
        }

        internal sealed class cfw
        {
            readonly System.Threading.Tasks.TaskCompletionSource<Unit> tcs;
            internal cfw(System.Threading.Tasks.TaskCompletionSource<Unit> tcs) { this.tcs = tcs; }
            /// <summary>
            /// TrySetCanceled does not throw if the task has already completed; a later call has no
            /// effect.
            /// </summary>
            internal void Invoke() => tcs.TrySetCanceled();
        }

        internal sealed class cfv : FSharpFunc<Unit, Unit>
        {
            readonly System.Threading.Tasks.TaskCompletionSource<Unit> tcs;
            internal cfv(System.Threading.Tasks.TaskCompletionSource<Unit> tcs) { this.tcs = tcs; }
            /// <summary>
            /// Completes the task with the unit it is given; TrySetResult ignores calls after the
            /// first completion.
            /// </summary>
            public override Unit Invoke(Unit u) { tcs.TrySetResult(u); return null; }
        }

        internal sealed class cfu : FSharpFunc<Unit, bool>
        {
            readonly MtProtoClient x; internal cfu(MtProtoClient x) { this.x = x; }
            /// <summary>
            /// Reads IsAuthorized afresh on each call, so a condition built from it sees the
            /// current value.
            /// </summary>
            public override bool Invoke(Unit _) => x.IsAuthorized;
        }

        internal static class Observable
        {
            /// <summary>The first value the observable gives.</summary>
            public static FSharpAsync<T> @await<T>(IObservable<T> source)
            {
                // Holds the first value the subscription delivers.
                var tcs = new System.Threading.Tasks.TaskCompletionSource<T>();
                // Declared before the subscribe call so the continuation below can dispose it.
                IDisposable sub = null;
                // Every value calls TrySetResult, but only the first completes the task; later
                // values are ignored.
                sub = CommonExtensions.SubscribeToObservable(source, FuncConvert.FromFunc<T, Unit>(v => { tcs.TrySetResult(v); return null; }));
                // After the first value the subscription is disposed and that value returned; if
                // the source never gives a value, the async never completes.
                return FSharpAsync.AwaitTask(tcs.Task.ContinueWith(t => { sub?.Dispose(); return t.Result; }));
            }
        }

        /// <summary>
        /// Wraps the exception in an Error result without throwing it.
        /// </summary>
        internal static FSharpAsync<FSharpResult<Unit, Exception>> errorResult(Exception e) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<Unit, Exception>.NewError(e));
        internal static FSharpAsync<FSharpResult<Unit, Exception>> connectAsyncFailed(MtProtoClient x, Exception e) => errorResult(e);
        internal static FSharpAsync<FSharpResult<Unit, Exception>> connectNoLockFailed(MtProtoClient x, Exception e) => errorResult(e);
        /// <summary>
        /// DisconnectNoLock runs before the error is returned, so the client state is reset before
        /// the caller sees the failure.
        /// </summary>
        internal static FSharpAsync<FSharpResult<Unit, Exception>> connectToEndpointFailed(MtProtoClient x, Exception e) { x.DisconnectNoLock(); return errorResult(e); }

        /// <summary>Connects the socket to the endpoint within the timeout.</summary>
        internal static FSharpAsync<Unit> connectSocketAsync(MtProtoClient x, int timeout, IPEndPoint endpoint, Socket s)
        {
            // The socket is stored before connecting, so x.socket holds s even if the connect
            // throws or times out.
            x.socket = FSharpOption<Socket>.Some(s);
            // Only the timeout bounds this connect, since CancellationToken.None is passed.
            return FSharpAsync.AwaitTask(x.Connect(endpoint, timeout, CancellationToken.None));
        }

        /// <summary>Tries the endpoint once more after a stale socket was dropped.</summary>
        internal static FSharpAsync<bool> retryEndpointAsync(MtProtoClient x, FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result, IPEndPoint endpoint, int dcId) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(x.ConnectToEndpointAsync(endpoint), FuncConvert.FromFunc<FSharpResult<Unit, Exception>, FSharpAsync<bool>>(r =>
            {
                // Records the outcome with its endpoint and DC id in the shared ref, where
                // EndpointSearchResult reads it later.
                result.contents = FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>.Some(Tuple.Create(r, endpoint, dcId));
                // Returns true when this attempt failed.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(r.IsError);
            }));

        public abstract partial class MtProtoClient
        {
            /// <summary>Connects to one endpoint: a new socket, the transport marker, then the receive loop.</summary>
            public FSharpAsync<FSharpResult<Unit, Exception>> ConnectToEndpointAsync(IPEndPoint endpoint) =>
                FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
                {
                    // EndPoint is set before ConnectAsync runs; any exception from the connect is
                    // caught and returned as an Error, so callers such as TryNextEndpoint check
                    // r.IsOk instead of handling throws.
                    try { EndPoint = endpoint; AuthKey = AuthKey; await ConnectAsync(CancellationToken.None); return FSharpResult<Unit, Exception>.NewOk(null); }
                    catch (Exception e) { return FSharpResult<Unit, Exception>.NewError(e); }
                }));

            /// <summary>
            /// Reconnects to the endpoint stored on the client, without choosing another one.
            /// </summary>
            public FSharpAsync<FSharpResult<Unit, Exception>> ConnectNoLockAsync() => ConnectToEndpointAsync(EndPoint);
        }


        // The endpoint search of the connect (Client.EndpointSearch.cs).
        internal sealed class EndpointLoopCondition : FSharpFunc<Unit, bool>
        {
            readonly FSharpRef<bool> loop; readonly IEnumerator<Tuple<IPEndPoint, int>> e;
            internal EndpointLoopCondition(FSharpRef<bool> loop, IEnumerator<Tuple<IPEndPoint, int>> e) { this.loop = loop; this.e = e; }
            /// <summary>
            /// The &amp;&amp; short-circuits: once loop is false, MoveNext is not called, so the
            /// enumerator is not moved past the endpoint that worked.
            /// </summary>
            public override bool Invoke(Unit _) => loop.contents && e.MoveNext();
        }

        internal sealed class TryNextEndpoint : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            readonly MtProtoClient x; readonly FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result; readonly FSharpRef<bool> loop; readonly IEnumerator<Tuple<IPEndPoint, int>> e;
            internal TryNextEndpoint(MtProtoClient x, FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result, FSharpRef<bool> loop, IEnumerator<Tuple<IPEndPoint, int>> e) { this.x = x; this.result = result; this.loop = loop; this.e = e; }
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // Reads Current, which is valid only after EndpointLoopCondition's MoveNext
                // returned true.
                var ep = e.Current;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(x.ConnectToEndpointAsync(ep.Item1), FuncConvert.FromFunc<FSharpResult<Unit, Exception>, FSharpAsync<Unit>>(r =>
                {
                    // Overwritten on every attempt, so after the search the ref holds the first
                    // success or else the last failure.
                    result.contents = FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>.Some(Tuple.Create(r, ep.Item1, ep.Item2));
                    // On success the loop flag is cleared and the client's DC id is set to that
                    // endpoint's id, so the search stops there.
                    if (r.IsOk) { loop.contents = false; x.CurrentDcId = ep.Item2; }
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }));
            }
        }

        /// <summary>The endpoints to try: the configured one of the client.</summary>
        internal sealed class KnownEndpoints : IEnumerable<Tuple<IPEndPoint, int>>
        {
            readonly MtProtoClient x;
            /// <summary>
            /// Only the client is kept; the state and current arguments are not stored.
            /// </summary>
            internal KnownEndpoints(MtProtoClient x, int state, object current) { this.x = x; }
            /// <summary>
            /// Yields exactly one pair, the client's EndPoint and CurrentDcId, so a search over
            /// this sequence makes a single attempt.
            /// </summary>
            public IEnumerator<Tuple<IPEndPoint, int>> GetEnumerator() { yield return Tuple.Create(x.EndPoint, x.CurrentDcId); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>
        /// Picks the DC option array out of a Config.
        /// </summary>
        internal sealed class ConfigDcOptions : FSharpFunc<Config, DcOption[]> { public override DcOption[] Invoke(Config c) => c.DcOptions; }

        internal sealed class MatchesMediaOnly : FSharpFunc<DcOption, bool>
        {
            readonly bool mediaOnly; internal MatchesMediaOnly(bool mediaOnly) { this.mediaOnly = mediaOnly; }
            /// <summary>
            /// Exact equality: with mediaOnly false, only options not marked media-only pass.
            /// </summary>
            public override bool Invoke(DcOption o) => o.MediaOnly == mediaOnly;
        }

        /// <summary>
        /// Projects the DC id out of an endpoint pair.
        /// </summary>
        internal sealed class EndpointDcId : FSharpFunc<Tuple<IPEndPoint, int>, int> { public override int Invoke(Tuple<IPEndPoint, int> t) => t.Item2; }

        internal sealed class IsClientEndpoint : FSharpFunc<Tuple<IPEndPoint, int>, bool>
        {
            readonly MtProtoClient x; internal IsClientEndpoint(MtProtoClient x) { this.x = x; }
            /// <summary>
            /// IPEndPoint.Equals compares address and port, so the same address on another port
            /// does not match.
            /// </summary>
            public override bool Invoke(Tuple<IPEndPoint, int> t) => t.Item1.Equals(x.EndPoint);
        }

        /// <summary>The fallback host is not tried again here; the search result stands.</summary>
        internal sealed class RollbackAttempt : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Keeps none of its arguments; Invoke completes at once with unit.
            /// </summary>
            internal RollbackAttempt(MtProtoClient x, FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result, FSharpRef<bool> loop) { }
            public override FSharpAsync<Unit> Invoke(Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal sealed class IgnoreRollbackErrors : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            readonly FSharpAsync<Unit> attempt; internal IgnoreRollbackErrors(FSharpAsync<Unit> attempt) { this.attempt = attempt; }
            /// <summary>
            /// The handler returns Some(Zero) for every exception, so any failure of attempt
            /// becomes a normal unit completion and the search goes on.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.TryWith(ctxt, attempt, FuncConvert.FromFunc<Exception, FSharpOption<FSharpAsync<Unit>>>(e => FSharpOption<FSharpAsync<Unit>>.Some(ExtraTopLevelOperators.DefaultAsyncBuilder.Zero())));
        }

        internal sealed class EndpointSearchResult : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            readonly FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result;
            internal EndpointSearchResult(MtProtoClient x, FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result) { this.result = result; }
            /// <summary>
            /// A null option means no attempt was recorded, which gives an Error "No endpoint to
            /// connect to"; otherwise it is the recorded attempt's result.
            /// </summary>
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit _) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Return(result.contents != null ? result.contents.Value.Item1 : FSharpResult<Unit, Exception>.NewError(new Exception("No endpoint to connect to")));
        }

        internal sealed partial class NextMailboxStateBinder
        {
            /// <summary>
            /// Runs computation1 and passes its unit result to part2, finishing with a mailbox
            /// state.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<MtProtoClientMailboxState> ctxt) =>
                AsyncPrimitives.Bind<MtProtoClientMailboxState, Unit>(ctxt, computation1, part2);
        }

        internal sealed partial class DcOptionToEndPoint
        {
            /// <summary>
            /// IPAddress.TryParse accepts only literal addresses, so a host name or malformed
            /// string gives None instead of an endpoint; a valid one gives the endpoint paired with
            /// the option's Id.
            /// </summary>
            public override FSharpOption<Tuple<IPEndPoint, int>> Invoke(DcOption o) =>
                IPAddress.TryParse(o.IpAddress, out var ip) ? FSharpOption<Tuple<IPEndPoint, int>>.Some(Tuple.Create(new IPEndPoint(ip, o.Port), o.Id)) : null;
        }

        internal sealed partial class RetryClosure<b>
        {
            /// <summary>
            /// Passes on the stored error, so a non-socket error ends as an Error result without
            /// another send.
            /// </summary>
            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit _) => Client.trySendPacket<b>(this.@this, req, packet, error);
        }

        internal sealed partial class cdb<b>
        {
            /// <summary>
            /// Restarts mailboxLoop on this instance's mailbox and inbox from the given counters.
            /// </summary>
            public override FSharpAsync<b> Invoke(MtProtoClientMailboxState state) => Client.mailboxLoop<b>(this.@this, inbox, state);
        }

        internal sealed partial class ConnectDelay
        {
            /// <summary>Waits a second before the next connect attempt.</summary>
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit _) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(FSharpAsync.Sleep(1000), FuncConvert.FromFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>(u =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<Unit, Exception>.NewOk(null))));
        }

        internal sealed partial class cej
        {
            /// <summary>
            /// Runs computation, then binder with its unit result, in the caller's activation.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }
}
