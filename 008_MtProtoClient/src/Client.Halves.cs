// Written for issue 4: the missing halves of partial closures (fields and Invoke that no file held).
using System;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Utils;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            internal sealed partial class bjr
            {
                public override MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt32> Invoke(ArraySegment<byte> msg) => MtProto.Api.Core.Tl.decodeVector<MtProto.Api.Types.TlInt32>(msg);
            }
        }

        public static partial class Help
        {
            internal sealed partial class GetProxyDataRawMessage
            {
                public Help_GetProxyData req;
                public override SerializedType Invoke(Unit _) => SerializedType.NewLib(req);
            }
        }
    }

    public static partial class Client
    {
        public static partial class Process
        {
            [Literal]
            public const string Tag = "MtProto/Session/Process";

            /// <summary>What the receive path needs from its client.</summary>
            public sealed class State
            {
                public string logTag;
                public FSharpFunc<Unit, FSharpAsync<Unit>> reconnect;
                public FSharpFunc<Transport.TransportError, Unit> handleTransportError;
                public FSharpFunc<long, FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>> handleEvent;
                public byte[] authKey;
                public long sessionId;
                public FSharpFunc<Tuple<byte[], byte[], ArraySegment<byte>>, RentedBuffer> decrypt;
                public long firstMessageId;
                public CancellationToken token;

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
                        Log.kprintf<FSharpFunc<string, FSharpFunc<int, Unit>>>(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<int, Unit>>, Unit, string, Unit>("(%s) Dropped message %x of another session"), Log.LogType.Trace).Invoke(state.logTag).Invoke(constructor);
                        return null;
                    }))));

            internal static FSharpAsync<Unit> handleProcessingError(State state, ArraySegment<byte> payload, FSharpRef<long> msgIdSaved, Exception exception)
            {
                Log.kprintf<FSharpFunc<string, FSharpFunc<long, FSharpFunc<string, Unit>>>>(Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<long, FSharpFunc<string, Unit>>>, Unit, string, Unit>("(%s) Processing error (msgId %i): %s"), Log.LogType.Error)
                    .Invoke(state.logTag).Invoke(msgIdSaved.contents).Invoke(exception.ToString());
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            internal sealed class HandleTransportError : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                readonly State state; readonly Transport.TransportError error;
                internal HandleTransportError(State state, Transport.TransportError error) { this.state = state; this.error = error; }
                public override FSharpAsync<Unit> Invoke(Unit _) { state.handleTransportError.Invoke(error); return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero(); }
            }

            internal sealed partial class VerifyMessageKey
            {
                public State state;
                public long patternInput_0;
                public long currentSessionId;
                public long sessionId;
                public long msgId;
                public ArraySegment<byte> payload;
                public ArraySegment<byte> msgKey;

                internal VerifyMessageKey(State state, long authKeyId, long currentSessionId, long sessionId, long msgId, ArraySegment<byte> payload, ArraySegment<byte> msgKey)
                {
                    this.state = state; patternInput_0 = authKeyId; this.currentSessionId = currentSessionId;
                    this.sessionId = sessionId; this.msgId = msgId; this.payload = payload; this.msgKey = msgKey;
                }
            }

            internal sealed partial class PrintInt
            {
                public override Unit Invoke(int x) => print.Invoke(x);
            }
        }

        internal sealed partial class NextMailboxStateBinder
        {
            public override AsyncReturn Invoke(AsyncActivation<MtProtoClientMailboxState> ctxt) =>
                AsyncPrimitives.Bind<MtProtoClientMailboxState, Unit>(ctxt, computation1, part2);
        }

        internal sealed partial class DcOptionToEndPoint
        {
            public override FSharpOption<Tuple<IPEndPoint, int>> Invoke(DcOption o) =>
                IPAddress.TryParse(o.IpAddress, out var ip) ? FSharpOption<Tuple<IPEndPoint, int>>.Some(Tuple.Create(new IPEndPoint(ip, o.Port), o.Id)) : null;
        }

        internal sealed partial class RetryClosure<b>
        {
            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit _) => Client.dbl<b>(this.@this, req, packet, error);
        }

        internal sealed partial class cdb<b>
        {
            public override FSharpAsync<b> Invoke(MtProtoClientMailboxState state) => Client.dbn<b>(this.@this, inbox, state);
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
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }
}
