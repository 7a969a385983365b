/*
 * Handles each incoming message. It first checks the message ID and keeps the clock offset
 * TimeDelta in step with the server. It then publishes the raw message, and any acknowledgements,
 * on streams before routing the payload. When reqMsgId names a pending AwaitingRequests entry that
 * has a result callback and the payload is not an RpcResult, the entry is removed, its onResult or
 * onAck callback gets the outcome, and the method returns. Otherwise RpcResult goes to
 * HandleResultRpc, NewSession resets salt state and re-sends older pending requests, and Updates
 * go to UpdatesStream.
 */
using System;
using MtProto.Api.Scheme;
using Messenger.Core;
using System.Numerics;
using MtProto.Api.Scheme.Common;
using MtProto.Api;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace MtProto.Client
{
    public static partial class Client
    {
        public abstract partial class MtProtoClient : IDisposable
        {
            /// <summary>
            /// Exceptions raised inside the main try block are logged under the client's name and
            /// not rethrown, so the caller that delivers messages keeps running.
            /// </summary>
            internal void MessageReceived(long msgId, FSharpOption<long> reqMsgId, int constructor, ArraySegment<byte> payload)
            {
                // Builds a curried F# printf function tagged "MtProto/Client" at the given level.
                // T must match the format's placeholders: "%s" alone needs FSharpFunc<string,
                // Unit>. InvokeFast then applies several arguments to such a chain in one call.
                T LogFormat<T>(Log.LogType logType, string format) =>
                    Log.kprintf<T>("MtProto/Client", new PrintfFormat<T, Unit, string, Unit>(format), logType);

                // A call made before initState reaches 1 fails at once through FailInit, so
                // nothing below runs on a partly built object.
                if (initState < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                // Validate bits
                if (msgId % 4 == 0)
                { // A message ID divisible by 4 is a client message ID
                    // A bad ID is only logged; the message is still routed below.
                    LogFormat<FSharpFunc<string, Unit>>(Log.LogType.Warn, "(%s) Server MessageId is not valid").Invoke(name);
                }
                else
                {
                    // The upper 32 bits of the message ID are treated as the server's Unix time in
                    // seconds, as the comparison and the log text below show; the variable holds
                    // that time, not a session salt.
                    var salt = msgId >> 32;
                    var serverTime = Date.getUnixTimestamp();
                    // Positive when the server is ahead of the value Date.getUnixTimestamp
                    // returns.
                    var currentDelta = (int)salt - serverTime;

                    // Resyncs when the offset is 15 seconds or more, or has moved 15 or more from
                    // the stored TimeDelta. Example: server 1000, local 980, TimeDelta 0 gives
                    // currentDelta 20, so TimeDelta becomes 20. With local 990, currentDelta and
                    // the drift are both 10, and nothing changes.
                    if (Math.Abs(currentDelta) >= 15 || Math.Abs(TimeDelta - currentDelta) >= 15)
                    {
                        LogFormat<FSharpFunc<long, Unit>>(Log.LogType.Verbose, "Synchronizing time with server (server msgId %i)...").Invoke(msgId);
                        FSharpFunc<long, int>.InvokeFast(
                            LogFormat<FSharpFunc<long, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>>>(Log.LogType.Verbose,
                                "Server time is %i and client time is %i (delta = %i, currentDelta: %i, diff: %i)"),
                            salt, serverTime, currentDelta, TimeDelta, Math.Abs(TimeDelta - currentDelta));

                        TimeDelta = currentDelta;
                    }
                }

                try
                {
                    {
                        // Every message that reaches this point is published raw, before any
                        // decoding, so subscribers see it even if a later decode throws.
                        MessageStream.Pub(Tuple.Create(msgId, constructor, payload));
                    }

                    // This should go to Session layer
                    if (MsgsAck.constructorsAll.Contains(constructor))
                    {
                        var ack = MsgsAck.decode(payload);
                        msgsAckStream.Pub(ack);
                    }

                    FSharpFunc<int, long>.InvokeFast(
                        LogFormat<FSharpFunc<int, FSharpFunc<long, FSharpFunc<FSharpOption<long>, Unit>>>>(Log.LogType.Verbose,
                            "Received message with constructor %2x (msgId = %i, reqMsgId = %A)"),
                        constructor, msgId, reqMsgId);

                    try
                    {
                        // The logsEnabled test skips decoding when logging is off. The empty catch
                        // keeps a payload that fails to decode from stopping the dispatch below.
                        if (RpcError.constructorsAll.Contains(constructor) && Log.Internal.logsEnabled)
                        {
                            var error = RpcError.decode(payload);
                            FSharpFunc<RpcError, long>.InvokeFast(
                                LogFormat<FSharpFunc<RpcError, FSharpFunc<long, FSharpFunc<FSharpOption<long>, Unit>>>>(Log.LogType.Error,
                                    "RpcError received %A (msgId = %i, reqMsgId = %A)"),
                                error, msgId, reqMsgId);
                        }
                    }
                    catch (Exception) { }

                    // Map turns Some id into Some (found, entry) and leaves None as None, which is
                    // null in C#. The null checks below therefore cover both a missing reqMsgId
                    // and an ID with no pending entry.
                    var awaitingRequest = OptionModule.Map(
                        FSharpFunc<long, Tuple<bool, AwaitingRequest>>.FromConverter(id =>
                        {
                            AwaitingRequest found;
                            var isFound = AwaitingRequests.TryGetValue(id, out found);
                            return Tuple.Create(isFound, found);
                        }),
                        reqMsgId);

                    // I can remove it from BadMsg if req is matched
                    if (reqMsgId != null && awaitingRequest != null && awaitingRequest.Value.Item1 && awaitingRequest.Value.Item2.onResult != null)
                    {
                        var onResult = awaitingRequest.Value.Item2.onResult;

                        // RpcResult payloads skip this branch and fall through to HandleResultRpc
                        // even when the request matches. Every other payload is settled here, and
                        // the method then returns.
                        if (!RpcResult.constructorsAll.Contains(constructor))
                        {
                            var requestId = reqMsgId.Value;

                            // Normal response from the server, i.e. a constructor ID that is not a synchronization event
                            {
                                var onAck = awaitingRequest.Value.Item2.onAck;
                                var okConstructors = awaitingRequest.Value.Item2.constructors;
                                var onResultFunc = onResult.Value;

                                try
                                {
                                    AwaitingRequest request = null;
                                    // The entry is removed before the payload is inspected, so
                                    // whichever branch runs, the request is no longer pending.
                                    var ret = AwaitingRequests.TryRemove(requestId, out request);
                                    // A request with no constructor set gets an empty set. It then
                                    // reaches the final skip branch, unless the payload is a
                                    // BadMsgNotification or an RpcError.
                                    var constructors = OptionModule.DefaultValue(SetModule.Empty<int>(), okConstructors);

                                    if (constructors.Contains(constructor))
                                    {
                                        onResultFunc.Invoke(FSharpResult<ArraySegment<byte>, Client.RequestError>.NewOk(payload));
                                    }
                                    else if (BadMsgNotification.constructors.All.Contains(constructor))
                                    {
                                        var decoded = BadMsgNotification.decode(payload);
                                        LogFormat<FSharpFunc<BadMsgNotification, Unit>>(Log.LogType.Warn, "BadMsg: %A").Invoke(decoded);

                                        // Codes 16, 17 and 32 are answered through onAck, which
                                        // re-sends the request, as the NewSession handling below
                                        // also relies on. Any other code becomes a BadMsg error.
                                        if (decoded is BadMsgNotification.BadMsgNotificationEntry &&
                                            (((BadMsgNotification.BadMsgNotificationEntry)decoded).Item.ErrorCode == 16 || ((BadMsgNotification.BadMsgNotificationEntry)decoded).Item.ErrorCode == 17 ||
                                            ((BadMsgNotification.BadMsgNotificationEntry)decoded).Item.ErrorCode == 32))
                                        {
                                            if (((BadMsgNotification.BadMsgNotificationEntry)decoded).Item.ErrorCode == 32)
                                            {
                                                // Code 32 first moves both sequence counters 1000
                                                // ahead, so a SeqNo of 5 becomes 1005 before the
                                                // re-send.
                                                SeqNo += 1000;
                                                MsgSeqNo += 1000;
                                            }

                                            onAck.Invoke(null);
                                        }
                                        else if (decoded is BadMsgNotification.BadServerSalt badSalt)
                                        {
                                            // The server names the salt to use: adopt it and resend (onAck).
                                            Salt = badSalt.Item.NewServerSalt;
                                            onAck.Invoke(null);
                                        }
                                        else
                                        {
                                            // Actually, error
                                            onResultFunc.Invoke(FSharpResult<ArraySegment<byte>, Client.RequestError>.NewError(Client.RequestError.NewBadMsg(decoded)));
                                        }
                                    }
                                    else if (RpcError.constructorsAll.Contains(constructor))
                                    {
                                        // The server's error is handed to the caller as a
                                        // RequestError.RpcError result rather than logged only.
                                        var rpcError = RpcError.decode(payload);
                                        onResultFunc.Invoke(FSharpResult<ArraySegment<byte>, Client.RequestError>.NewError(Client.RequestError.NewRpcError(rpcError)));
                                    }
                                    else if (!constructors.IsEmpty)
                                    {
                                        // Lists the expected constructors in lowercase hex for the
                                        // log. A set of 26 and 43 gives "1a or 2b".
                                        var constructorsStr = String.Join(" or ",
                                            constructors.Select(c => c.ToString("x"))
                                        );
                                        FSharpFunc<string, int>.InvokeFast(
                                            LogFormat<FSharpFunc<string, FSharpFunc<int, Unit>>>(Log.LogType.Error,
                                                "Error: Waiting for constructors %s but got %x"),
                                            constructorsStr, constructor);

                                        // A constructor the request did not expect is reported to
                                        // the caller as RequestError.Unknown.
                                        onResultFunc.Invoke(FSharpResult<ArraySegment<byte>, Client.RequestError>.NewError(Client.RequestError.Unknown));
                                    }
                                    else
                                    {
                                        FSharpFunc<int, long>.InvokeFast(
                                            LogFormat<FSharpFunc<int, FSharpFunc<long, Unit>>>(Log.LogType.Trace,
                                                "Message with constructor %i and reqMsgId %i skipped! Looks like constructors is not set!"),
                                            constructor, requestId);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions from decoding or from the caller's callbacks are
                                    // logged here, and the method still returns below.
                                    LogFormat<FSharpFunc<Exception, Unit>>(Log.LogType.Error, "Request processing error: %A").Invoke(ex);
                                }
                            }
                            return;
                        }
                    }

                    // Handle internal constructor
                    if (RpcResult.constructorsAll.Contains(constructor))
                        HandleResultRpc(this, payload, null);
                    else if (BadMsgNotification.constructors.BadMsgNotificationEntry == constructor)
                    {
                        // Only the exact BadMsgNotificationEntry constructor reaches here, because
                        // no pending request matched. It is logged and dropped.
                        var decoded = BadMsgNotification.decode(payload);
                        LogFormat<FSharpFunc<BadMsgNotification, Unit>>(Log.LogType.Warn, "BadMsg: %A").Invoke(decoded);
                        // ignore so far, we will handle it later (in awaiting request "should" part)
                    }
                    else if (NewSession.constructors.All.Contains(constructor))
                    {
                        var newSession = NewSession.decode(payload);
                        var ack = newSession.Item;
                        FSharpFunc<string, long>.InvokeFast(
                            LogFormat<FSharpFunc<string, FSharpFunc<long, FSharpFunc<long, Unit>>>>(Log.LogType.Trace,
                                "(%s) NewSessionCreated (msgId %i) with id %i"),
                            name, msgId, ack.UniqueId);

                        // The new session's salt is adopted. The stored expiry and future salts
                        // are cleared, and FirstMsgId is kept for the re-send check below.
                        Salt = ack.ServerSalt;
                        SaltExpiresAt = null;
                        FirstSessionMessageId = ack.FirstMsgId;
                        FutureSalts = null;

                        LogFormat<FSharpFunc<NewSessionCreated, Unit>>(Log.LogType.Verbose, "%A").Invoke(ack);

                        // Confirm messages
                        var requestsIndex = AwaitingRequests.Keys.ToArray();
                        // Loops over a copy of the keys, so removing entries inside the loop does
                        // not disturb the iteration.
                        for (var i = 0; i < requestsIndex.Length; i = i + 1)
                        {
                            var request = requestsIndex[i];
                            // Pending requests with IDs below FirstMsgId are re-sent. With
                            // FirstMsgId 500 and pending IDs 400 and 600, only 400 is re-sent and
                            // 600 keeps waiting.
                            if (request < ack.FirstMsgId)
                            {
                                AwaitingRequest _ack = null;
                                // If the entry is already gone, for example removed by the
                                // response path above, TryRemove returns false and it is not
                                // re-sent here.
                                if (AwaitingRequests.TryRemove(request, out _ack))
                                {
                                    FSharpFunc<string, long>.InvokeFast(
                                        LogFormat<FSharpFunc<string, FSharpFunc<long, Unit>>>(Log.LogType.Trace,
                                            "(%s) Resending message with id %i due to NewSessionCreated..."),
                                        name, request);
                                    _ack.onAck.Invoke(null); // re-send message
                                }
                            }
                        }
                    }
                    else if (MtProto.Api.Scheme.Common.Updates.constructorsAll.Contains(constructor))
                    {
                        // Pushed by the server, answering no request: the app's update handling subscribes here.
                        UpdatesStream.Pub(MtProto.Api.Scheme.Common.Updates.decode(payload));
                    }
                    else
                    {
                        // There is no logic about internal constructors just in case it will break implicitly...
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from routing or decoding ends up here with the full exception
                    // text and the client's name, and it is not rethrown.
                    FSharpFunc<string, string>.InvokeFast(
                        LogFormat<FSharpFunc<string, FSharpFunc<string, Unit>>>(Log.LogType.Error,
                            "(%s) MessageReceived callback error: %s"),
                        name, ex.ToString());
                }
            }
        }
    }
}
