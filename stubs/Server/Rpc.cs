// Messenger server replacement: answers the client's requests from the server's state.
using System;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;

namespace Messenger.Server
{
    /// <summary>What a handler knows about the request: its connection, session and msg id.</summary>
    public sealed class RpcContext
    {
        public readonly Connection Connection;
        public readonly Session Session;
        public readonly long MsgId;
        public RpcContext(Connection connection, Session session, long msgId) { Connection = connection; Session = session; MsgId = msgId; }
        public AuthKeyEntry AuthKey => Session.AuthKey;
        /// <summary>Sends updates (an Updates object) to another session once this request is answered.</summary>
        public void Push(Session to, object updates) => Connection.Pushes.Add((to, updates));
    }

    public sealed partial class Rpc
    {
        readonly MessengerServer server;
        Store store => server.Store;
        public Rpc(MessengerServer server) { this.server = server; }

        /// <summary>The answer to one request: a schema object, a vector (array) or an RpcError.</summary>
        public object Answer(RpcContext c, object request)
        {
            switch (request)
            {
                case Ping r: return new Pong(c.MsgId, r.PingId);
                case PingDelayDisconnect r: return new Pong(c.MsgId, r.PingId);
                case Help_GetConfig _: return store.GetConfig();
                // The wrappers of a connection's first request carry the real query as bytes.
                case InvokeWithLayer r: return Inner(c, r.Query);
                case InitConnection r: return Inner(c, r.Query);
                case GetFutureSalts r:
                    var now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    return new FutureSalts(c.MsgId, now, new[] { new FutureSalt(now, now + 3600, c.AuthKey.Salt) });
                default: return AnswerMore(c, request) ?? new RpcError(400, "INPUT_METHOD_INVALID_" + request.GetType().Name.ToUpperInvariant());
            }
        }

        object Inner(RpcContext c, byte[] query) =>
            Connection.Decode(new ArraySegment<byte>(query)) is object q ? Answer(c, q) : new RpcError(400, "INPUT_REQUEST_INVALID");
    }
}
