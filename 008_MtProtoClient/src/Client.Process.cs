/*
 * Receives one transport frame and passes it through a chain of F# async closures. ProcessReceived
 * treats a 4-byte frame as a transport error code and any other frame as a message. ProcessPayload
 * then branches on the leading auth key id: unencrypted messages go straight to Parse.proc, and
 * encrypted ones pass through DecryptWithHash, HandleDecrypted and VerifyMessageKey. Each stage
 * captures the State and passes it on. The shared msgIdSaved reference records the message id as
 * soon as it is read. The async builder's Using scopes the SHA256 instance and the buffers until
 * all later stages finish.
 */
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Security.Cryptography;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Utils;

namespace MtProto.Client
{
    public static partial class Client
    {
        public static partial class Process
        {
            internal sealed partial class VerifyMessageKey : FSharpFunc<RentedBuffer, FSharpAsync<Unit>>
            {
                public override FSharpAsync<Unit> Invoke(RentedBuffer computedKey)
                {
                    ArraySegment<byte> expected = computedKey.Segment;
                    // FixedTimeEquals takes the same time wherever the bytes differ, and it
                    // returns false if the two lengths differ. Here both sides are 16 bytes.
                    bool keyMatches = CryptographicOperations.FixedTimeEquals(msgKey.AsSpan(), expected.AsSpan());
                    if (!keyMatches)
                    {
                        Log.kprintf<FSharpFunc<string, Unit>>(
                            Tag,
                            new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Wrong message key"),
                            Log.LogType.Trace).Invoke(state.logTag);
                        // A failed key check drops the message and reconnects, so the payload is
                        // never parsed.
                        return state.reconnect.Invoke(null);
                    }

                    // This check runs after the key check. A message from another session goes to
                    // the foreign-session handler rather than the normal event handler.
                    if (currentSessionId != sessionId)
                    {
                        var log = Log.kprintf<FSharpFunc<long, FSharpFunc<long, FSharpFunc<long, FSharpFunc<long, Unit>>>>>(
                            Tag,
                            new PrintfFormat<FSharpFunc<long, FSharpFunc<long, FSharpFunc<long, FSharpFunc<long, Unit>>>>, Unit, string, Unit, Tuple<long, long, long, long>>(
                                "Session id does not match (\n                    msgId = %i,\n                    firstSessionMessageId = %i,\n                    currentSessionId = %i\n                    messageSessionId = %i)\n                  "),
                            Log.LogType.Warn);
                        FSharpFunc<long, long>.InvokeFast<long, long, Unit>(log, msgId, state.firstMessageId, currentSessionId, sessionId);
                        return Parse.proc(patternInput_0, sessionId, msgId, payload, null,
                            foreignSessionHandler<long, FSharpOption<long>, ArraySegment<byte>>(state), state.reconnect);
                    }

                    // This is the normal path: the key matched and the session id is the current
                    // one.
                    return Parse.proc(patternInput_0, sessionId, msgId, payload, null, state.handleEvent, state.reconnect);
                }
            }

            /// <summary>
            /// Runs on the decrypted plaintext. It parses the plaintext, records its message id,
            /// and recomputes the 16-byte message key so that VerifyMessageKey can compare it with
            /// the key sent on the wire.
            /// </summary>
            [Serializable]
            internal sealed class HandleDecrypted : FSharpFunc<RentedBuffer, FSharpAsync<Unit>>
            {
                public State state;
                public FSharpRef<long> msgIdSaved;
                public long authKeyId;
                public ArraySegment<byte> encrypted;
                public byte[] key;
                public long currentSessionId;
                public SHA256 sha256;

                internal HandleDecrypted(State state, FSharpRef<long> msgIdSaved, long authKeyId, ArraySegment<byte> encrypted, byte[] key, long currentSessionId, SHA256 sha256)
                {
                    this.state = state;
                    this.msgIdSaved = msgIdSaved;
                    this.authKeyId = authKeyId;
                    this.encrypted = encrypted;
                    this.key = key;
                    this.currentSessionId = currentSessionId;
                    this.sha256 = sha256;
                }

                public override FSharpAsync<Unit> Invoke(RentedBuffer decrypted)
                {
                    var parsed = Parse.parseDecryptedPayload(decrypted.Segment, state.logTag);
                    // If the plaintext cannot be parsed, it is logged at trace level and skipped;
                    // no reconnect follows.
                    if (parsed == null)
                    {
                        Log.kprintf<Unit>(
                            Tag,
                            new PrintfFormat<Unit, Unit, string, Unit, Unit>("Could not parse payload"),
                            Log.LogType.Trace);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }

                    long sessionId = parsed.Value.Item2;
                    ArraySegment<byte> body = parsed.Value.Item5;
                    long msgId = parsed.Value.Item3;
                    // The id is stored before the key check, so a later exception is reported with
                    // this message's id.
                    msgIdSaved.contents = msgId;
                    // ToArray copies the body, so payload does not depend on the decrypted buffer,
                    // which Using disposes when this stage ends.
                    var payload = new ArraySegment<byte>(body.ToArray());
                    // encrypted starts after the auth key id, so its first 16 bytes are the
                    // message key sent with the frame.
                    ArraySegment<byte> msgKey = encrypted.Slice(0, 16);

                    ArraySegment<byte> data = decrypted.Segment;
                    int length = 32 + data.Count;
                    byte[] hashInput = ArrayPool<byte>.Shared.Rent(length);
                    // The hash input is auth key bytes 96..127 followed by the whole plaintext,
                    // which matches the MTProto 2.0 msg_key rule for incoming messages (x = 8).
                    // For example, 64 plaintext bytes give length 96: bytes 0..31 come from the
                    // key and bytes 32..95 from the plaintext.
                    Buffer.BlockCopy(key, 96, hashInput, 0, 32);
                    Buffer.BlockCopy(data.Array, data.Offset, hashInput, 32, data.Count);
                    // ArrayPool can return a larger array, so only the first 32 bytes are written
                    // and read.
                    byte[] hash = ArrayPool<byte>.Shared.Rent(32);
                    sha256.TryComputeHash(new ReadOnlySpan<byte>(hashInput, 0, length), hash.AsSpan(0, 32), out _);
                    // hashInput is no longer needed once the digest exists, so it goes back to the
                    // pool here. Only hash is carried forward.
                    ArrayPool<byte>.Shared.Return(hashInput, false);

                    // The computed message key is digest bytes 8..23, that is, 16 bytes taken from
                    // the middle of the SHA-256 output.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<RentedBuffer, Unit>(
                        new RentedBuffer(new ArraySegment<byte>(hash, 8, 16), null),
                        new VerifyMessageKey(state, authKeyId, currentSessionId, sessionId, msgId, payload, msgKey));
                }
            }

            /// <summary>
            /// Logs the auth key id, then decrypts the frame with the session's auth key. It reuses
            /// one SHA256 instance for decryption and for the later key check.
            /// </summary>
            [Serializable]
            internal sealed class DecryptWithHash : FSharpFunc<SHA256, FSharpAsync<Unit>>
            {
                public State state;
                public FSharpRef<long> msgIdSaved;
                public long authKeyId;
                public ArraySegment<byte> encrypted;
                public byte[] key;
                public long currentSessionId;

                internal DecryptWithHash(State state, FSharpRef<long> msgIdSaved, long authKeyId, ArraySegment<byte> encrypted, byte[] key, long currentSessionId)
                {
                    this.state = state;
                    this.msgIdSaved = msgIdSaved;
                    this.authKeyId = authKeyId;
                    this.encrypted = encrypted;
                    this.key = key;
                    this.currentSessionId = currentSessionId;
                }

                public override FSharpAsync<Unit> Invoke(SHA256 sha256)
                {
                    Log.kprintf<FSharpFunc<long, Unit>>(
                        Tag,
                        new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("AuthId: %i"),
                        Log.LogType.Trace).Invoke(authKeyId);
                    // Because of Using, the decrypted buffer lasts until HandleDecrypted and the
                    // VerifyMessageKey chain it starts have completed.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<RentedBuffer, Unit>(
                        Crypto.decryptPayload(state.token, key, encrypted, 8, sha256),
                        new HandleDecrypted(state, msgIdSaved, authKeyId, encrypted, key, currentSessionId, sha256));
                }
            }

            /// <summary>
            /// Runs inside the TryWith set up by ProcessReceived, so any exception from parsing,
            /// decryption or handling reaches handleProcessingError.
            /// </summary>
            [Serializable]
            internal sealed class ProcessPayload : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                public State state;
                public ArraySegment<byte> payload;
                public FSharpRef<long> msgIdSaved;

                internal ProcessPayload(State state, ArraySegment<byte> payload, FSharpRef<long> msgIdSaved)
                {
                    this.state = state;
                    this.payload = payload;
                    this.msgIdSaved = msgIdSaved;
                }

                public override FSharpAsync<Unit> Invoke(Unit unitVar)
                {
                    // If the payload is shorter than 8 bytes, the span constructor throws, and the
                    // surrounding TryWith catches it.
                    long authKeyId = BinaryPrimitives.ReadInt64LittleEndian(new ReadOnlySpan<byte>(payload.Array, payload.Offset, 8));
                    ArraySegment<byte> rest = payload.Slice(8);
                    // An auth key id of zero marks an unencrypted message. Its layout is the zero
                    // id, an 8-byte message id and 4 skipped bytes, followed by the body.
                    if (authKeyId == 0L)
                    {
                        long msgId = BinaryPrimitives.ReadInt64LittleEndian(new ReadOnlySpan<byte>(rest.Array, rest.Offset, 8));
                        ArraySegment<byte> afterMsgId = rest.Slice(8);
                        msgIdSaved.contents = msgId;
                        ArraySegment<byte> body = afterMsgId.Slice(4);
                        // There is no session for an unencrypted message, so 0 is passed as its
                        // session id.
                        return Parse.proc(authKeyId, 0L, msgId, body, null, state.handleEvent, state.reconnect);
                    }

                    // The SHA256 instance is disposed only after the whole decrypt-and-verify
                    // chain has completed.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<SHA256, Unit>(
                        SHA256.Create(),
                        new DecryptWithHash(state, msgIdSaved, authKeyId, rest, state.authKey, state.sessionId));
                }
            }

            /// <summary>
            /// Entry point for one received frame. It picks the error path or the message path by
            /// frame length.
            /// </summary>
            [Serializable]
            internal sealed class ProcessReceived : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                public State state;
                public ArraySegment<byte> payload;

                internal ProcessReceived(State state, ArraySegment<byte> payload)
                {
                    this.state = state;
                    this.payload = payload;
                }

                public override FSharpAsync<Unit> Invoke(Unit unitVar)
                {
                    var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                    FSharpAsync<Unit> receive;
                    // Only a frame of exactly 4 bytes is read as a transport error code. All other
                    // lengths are parsed as messages.
                    if (payload.Count == 4)
                    {
                        var error = (Transport.TransportError)BinaryPrimitives.ReadInt32LittleEndian(payload);
                        var log = Log.kprintf<FSharpFunc<string, FSharpFunc<Transport.TransportError, Unit>>>(
                            Tag,
                            new PrintfFormat<FSharpFunc<string, FSharpFunc<Transport.TransportError, Unit>>, Unit, string, Unit, Tuple<string, Transport.TransportError>>("(%s) Transport error: %A"),
                            Log.LogType.Trace);
                        FSharpFunc<string, Transport.TransportError>.InvokeFast<Unit>(log, state.logTag, error);

                        // Only the default (zero) error code triggers a reconnect. Combine runs
                        // this step first and then HandleTransportError, so for code 0 the
                        // reconnect starts before the error handler.
                        FSharpAsync<Unit> recovery = error == default(Transport.TransportError)
                            ? state.reconnect.Invoke(null)
                            : builder.Zero();
                        receive = builder.Combine(recovery, builder.Delay<Unit>(new HandleTransportError(state, error)));
                    }
                    else
                    {
                        // A new reference is made for each frame and starts at 0. If the failure
                        // comes before any message id is read, handleProcessingError sees 0.
                        var msgIdSaved = new FSharpRef<long>(0L);
                        receive = builder.TryWith(
                            builder.Delay<Unit>(new ProcessPayload(state, payload, msgIdSaved)),
                            FuncConvert.FromFunc<Exception, FSharpAsync<Unit>>(exception => handleProcessingError(state, payload, msgIdSaved, exception)));
                    }
                    return receive;
                }
            }

            [Serializable]
            internal sealed partial class PrintInt : FSharpFunc<int, Unit>
            {
                /// <summary>
                /// Formatting function captured at construction.
                /// </summary>
                public FSharpFunc<int, Unit> print;

                internal PrintInt(FSharpFunc<int, Unit> print)
                {
                    this.print = print;
                }
            }
        }
    }
}
