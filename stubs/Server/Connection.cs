// Messenger server replacement: one client socket: abridged framing, the unencrypted key exchange, then the
// encrypted session (msg_key check, salt, session id, msg ids, seqno, acks, containers, rpc_result/rpc_error).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Messenger.Core;
using MtProto.Api.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using Dec = MtProto.Api.Decoder.Decoder;
using Enc = MtProto.Api.Encoder.Encoder;

namespace Messenger.Server
{
    public sealed class Connection
    {
        static readonly int containerId = Tl.IdOfType(typeof(MsgContainer));
        static readonly int ackId = Tl.IdOfType(typeof(MsgsAck));
        static readonly HashSet<Type> plainRequests = new HashSet<Type> { typeof(ReqPqMulti), typeof(ReqPq), typeof(ReqDHParams), typeof(SetClientDHParams) };

        readonly MessengerServer server;
        readonly Socket socket;
        readonly KeyExchange kx;
        readonly object sendGate = new object();
        /// <summary>Updates for other sessions, collected while a packet is handled and sent after it (no nested session locks).</summary>
        internal readonly List<(Session, object)> Pushes = new List<(Session, object)>();

        public Connection(MessengerServer server, Socket socket)
        {
            this.server = server; this.socket = socket;
            kx = new KeyExchange(server.Key, server.Store);
        }

        public async Task RunAsync(CancellationToken ct)
        {
            try
            {
                // Only the abridged transport is accepted here: a first byte other than 0xef
                // closes the connection. MTProto servers also accept the intermediate, padded
                // intermediate and full transports.
                if ((await ReadExactly(1, ct))[0] != 0xef) return;
                while (!ct.IsCancellationRequested)
                {
                    var b = await ReadExactly(1, ct);
                    int words = b[0];
                    if (words >= 0x7f) { var l = await ReadExactly(3, ct); words = l[0] | l[1] << 8 | l[2] << 16; }
                    var packet = await ReadExactly(words * 4, ct);
                    if (packet.Length < 8) return;
                    long authKeyId = BinaryPrimitives.ReadInt64LittleEndian(packet);
                    if (authKeyId == 0 ? !HandlePlain(packet) : !HandleEncrypted(authKeyId, packet)) return;
                }
            }
            catch (Exception e) when (e is SocketException || e is OperationCanceledException || e is IOException || e is ObjectDisposedException) { }
            catch (Exception e) { server.Log("connection error: " + e); }
            finally
            {
                socket.Dispose();
                foreach (var s in server.Store.Sessions.Values) if (s.Connection == this) s.Connection = null;
            }
        }

        async Task<byte[]> ReadExactly(int n, CancellationToken ct)
        {
            var buf = new byte[n];
            for (int got = 0; got < n;)
            {
                int k = await socket.ReceiveAsync(new ArraySegment<byte>(buf, got, n - got), SocketFlags.None, ct);
                if (k == 0) throw new IOException("closed");
                got += k;
            }
            return buf;
        }

        void SendPacket(byte[] data)
        {
            int words = data.Length / 4;
            byte[] head = words < 127 ? new[] { (byte)words } : new byte[] { 0x7f, (byte)words, (byte)(words >> 8), (byte)(words >> 16) };
            lock (sendGate) socket.Send(Crypto.Concat(head, data));
        }

        /// <summary>A key-exchange step; false closes the connection.</summary>
        bool HandlePlain(byte[] packet)
        {
            if (packet.Length < 24) return false;
            int len = BinaryPrimitives.ReadInt32LittleEndian(packet.AsSpan(16));
            if (len < 4 || len > packet.Length - 20) return false;
            object request = Decode(new ArraySegment<byte>(packet, 20, len));
            var answer = request != null && plainRequests.Contains(request.GetType()) ? kx.Answer(request) : null;
            if (answer == null) { server.Log("key exchange refused at " + request?.GetType().Name); return false; }
            var e = new Enc();
            answer.encode(e);
            SendPacket(Crypto.PlainMessage(server.NextMsgId(), e.ToArray()));
            return true;
        }

        internal static object Decode(ArraySegment<byte> body)
        {
            if (!MessengerServer.requests.TryGetValue(BinaryPrimitives.ReadInt32LittleEndian(body), out var t)) return null;
            using var d = new Dec(body);
            return Tl.ReadBoxed(t, d);
        }

        /// <summary>One encrypted packet; false closes the connection.</summary>
        bool HandleEncrypted(long authKeyId, byte[] packet)
        {
            if (!server.Store.AuthKeys.TryGetValue(authKeyId, out var key))
            {
                var err = new byte[4];
                BinaryPrimitives.WriteInt32LittleEndian(err, -404);
                SendPacket(err);
                return true;
            }
            if (packet.Length < 24 + 48 || (packet.Length - 24) % 16 != 0) return false;
            var msgKey = packet[8..24];
            var (aesKey, iv) = Crypto.Kdf(key.Key, msgKey, 0);
            var plain = Crypto.AesIge(packet.AsSpan(24), aesKey, iv, false);
            if (!Crypto.MsgKey(key.Key, plain, 0).SequenceEqual(msgKey)) { server.Log("wrong msg_key"); return false; }
            long salt = BinaryPrimitives.ReadInt64LittleEndian(plain.AsSpan(0));
            long sessionId = BinaryPrimitives.ReadInt64LittleEndian(plain.AsSpan(8));
            long msgId = BinaryPrimitives.ReadInt64LittleEndian(plain.AsSpan(16));
            int seqNo = BinaryPrimitives.ReadInt32LittleEndian(plain.AsSpan(24));
            int len = BinaryPrimitives.ReadInt32LittleEndian(plain.AsSpan(28));
            if (len < 4 || len > plain.Length - 32 || len % 4 != 0) return false;

            var replies = new List<(byte[] body, bool content)>();
            if (!server.Store.Sessions.TryGetValue((authKeyId, sessionId), out var session))
            {
                session = new Session { AuthKey = key, Id = sessionId, UniqueId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8)) };
                server.Store.Sessions[(authKeyId, sessionId)] = session;
                replies.Add((new NewSessionCreated(msgId, session.UniqueId, key.Salt).toBytes(), false));
            }
            session.Connection = this;
            var acks = new List<long>();
            lock (session)
            {
                if (salt != key.Salt) replies.Add((Result(msgId, new BadServerSalt(msgId, seqNo, 48, key.Salt)), false));
                else HandleMessage(session, msgId, seqNo, plain[32..(32 + len)], replies, acks);
            }
            if (acks.Count > 0) replies.Add((new MsgsAck(acks.ToArray()).toBytes(), false));
            Send(session, replies);
            foreach (var (target, updates) in Pushes.ToArray())
                try { target.Connection?.Send(target, new List<(byte[], bool)> { (Bytes(updates), true) }); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
            Pushes.Clear();
            return true;
        }

        void HandleMessage(Session session, long msgId, int seqNo, byte[] body, List<(byte[], bool)> replies, List<long> acks)
        {
            int ctor = BinaryPrimitives.ReadInt32LittleEndian(body);
            if (ctor == containerId)
            {
                int count = BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(4)), o = 8;
                for (int i = 0; i < count && o + 16 <= body.Length; i++)
                {
                    long id = BinaryPrimitives.ReadInt64LittleEndian(body.AsSpan(o));
                    int sq = BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(o + 8)), l = BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(o + 12));
                    if (l < 4 || o + 16 + l > body.Length) break;
                    HandleMessage(session, id, sq, body[(o + 16)..(o + 16 + l)], replies, acks);
                    o += 16 + l;
                }
                return;
            }
            bool content = ctor != ackId;
            int error = BadMsgCode(msgId, seqNo, content);
            if (error != 0) { replies.Add((Result(msgId, new BadMsgNotificationEntry(msgId, seqNo, error)), false)); return; }
            if (!session.Seen.Add(msgId)) { if (content) acks.Add(msgId); return; }
            if (!content) return;
            byte[] result;
            try
            {
                var request = Decode(new ArraySegment<byte>(body));
                result = Result(msgId, request == null ? new RpcError(400, "INPUT_CONSTRUCTOR_INVALID") : server.Rpc.Answer(new RpcContext(this, session, msgId), request));
            }
            catch (MtProto.Api.Decoder.DecodeException) { result = Result(msgId, new RpcError(400, "INPUT_REQUEST_INVALID")); }
            catch (Exception e) { server.Log("rpc error: " + e); result = Result(msgId, new RpcError(500, "INTERNAL")); }
            replies.Add((result, true));
        }

        /// <summary>bad_msg_notification codes: 16/17 msg id too low/high, 18 not a client id (divisible by 4), 34/35 seqno parity.</summary>
        static int BadMsgCode(long msgId, int seqNo, bool content)
        {
            // Only codes 16, 17, 18, 34 and 35 are produced here. MTProto servers also report a
            // message that is too old (20) and a seqno that is too low or too high (32, 33). This
            // stub does not compare seqno against earlier messages at all.
            long t = msgId >> 32, now = Date.getUnixTimestamp();
            if (msgId % 4 != 0) return 18;
            if (t < now - 300) return 16;
            if (t > now + 30) return 17;
            if (content && seqNo % 2 == 0) return 34;
            if (!content && seqNo % 2 == 1) return 35;
            return 0;
        }

        static byte[] Bytes(object value)
        {
            var e = new Enc();
            Tl.WriteBoxed(e, value);
            return e.ToArray();
        }

        /// <summary>rpc_result: the request's msg id, then the answer (a schema object or a vector).</summary>
        static byte[] Result(long reqMsgId, object answer)
        {
            var e = new Enc();
            new RpcResult(reqMsgId).encode(e);
            Tl.WriteValue(e, answer.GetType(), answer);
            return e.ToArray();
        }

        /// <summary>Sends the replies to one packet: one message, or a container of them.</summary>
        internal void Send(Session session, List<(byte[] body, bool content)> replies)
        {
            if (replies.Count == 0) return;
            var key = session.AuthKey;
            lock (session)
            {
                byte[] body; int seqNo;
                if (replies.Count == 1) { body = replies[0].body; seqNo = session.NextSeqNo(replies[0].content); }
                else
                {
                    var e = new Enc();
                    new MsgContainer(replies.Count).encode(e);
                    foreach (var (b, c) in replies)
                    {
                        e.WriteInt64(server.NextMsgId()); e.WriteInt32(session.NextSeqNo(c)); e.WriteInt32(b.Length); e.WriteRaw(b);
                    }
                    body = e.ToArray(); seqNo = session.NextSeqNo(false);
                }
                SendPacket(Crypto.EncryptMessage(key.Key, key.Salt, session.Id, server.NextMsgId(), seqNo, body, 8));
            }
        }
    }
}
