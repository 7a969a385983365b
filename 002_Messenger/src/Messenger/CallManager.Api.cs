/*
 * Routes every call operation through one mailbox agent that owns the call sessions: queries post
 * a message carrying a reply channel and await the answer, and commands post and return at once.
 * Server call updates arrive through handleUpdates; the mailbox is asked to map each server call
 * id to a session's internal id, and the update is then posted as a session message. Incoming and
 * outgoing calls follow the same order: check with the mailbox that a call may start, create the
 * platform controller through CallsApi.manager, await InitCall so the session exists, then post
 * SetCallArgs with the server's call identifiers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Platform.Calls;
using static MtProto.Client.Client;
using CallScheme = MtProto.Api.Scheme.Call;
using Common = MtProto.Api.Scheme.Common;

namespace Messenger
{
    // What the rest of the app calls (ChatPage, CallsPage, the head's start and notifications), written
    // from those callers: the session mailbox, its queries, starting a call and the server's call updates.
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            /// <summary>
            /// Lazy starts the mailbox once, on the first read of agent, with the client current at
            /// that moment and an empty session table.
            /// </summary>
            static readonly Lazy<FSharpMailboxProcessor<Message>> agentCell = new Lazy<FSharpMailboxProcessor<Message>>(() =>
                FSharpMailboxProcessor<Message>.Start(FuncConvert.FromFunc((FSharpMailboxProcessor<Message> inbox) =>
                    loop<Unit>(global::Messenger.Shared.Client.current, inbox, new State(new Dictionary<string, Session>(), null))), null));

            /// <summary>The one mailbox that owns every call session.</summary>
            public static FSharpMailboxProcessor<Message> agent => agentCell.Value;

            /// <summary>
            /// Wraps the reply channel into a message and waits for the mailbox's reply with no
            /// timeout, which is what the null option means.
            /// </summary>
            static FSharpAsync<T> ask<T>(Func<FSharpAsyncReplyChannel<T>, Message> make) =>
                agent.PostAndAsyncReply(FuncConvert.FromFunc<FSharpAsyncReplyChannel<T>, Message>(ch => make(ch)), null);

            public static FSharpAsync<FSharpOption<Session>> getSessionAsync(string internalId) =>
                ask<FSharpOption<Session>>(ch => Message.NewTryGetSession(internalId, ch));

            /// <summary>
            /// A property, so each read builds a fresh query.
            /// </summary>
            public static FSharpAsync<bool> hasActiveCall => ask<bool>(Message.NewHasActiveCall);

            public static FSharpAsync<FSharpOption<string>> tryFindInternalIdAsync(string callId) =>
                ask<FSharpOption<string>>(ch => Message.NewTryFindInternalId(callId, ch));

            /// <summary>Ends the call with this internal id.</summary>
            public static Unit endCall(string internalId)
            {
                // Posting returns at once; the session ends when the mailbox handles the Dispose
                // message.
                agent.Post(Message.NewDispose(internalId));
                return null;
            }

            /// <summary>Mutes or unmutes the microphone of the call.</summary>
            public static void setMicrophone(string internalId, bool on) => agent.Post(Message.NewSetMicrophone(internalId, on));

            /// <summary>Turns the loudspeaker on or off.</summary>
            public static void setSpeaker(string internalId, bool on) => agent.Post(Message.NewSetSpeaker(internalId, on));

            /// <summary>Switches the video call to the front or the back camera.</summary>
            public static void switchCamera(string internalId, bool front) =>
                agent.Post(Message.NewSwitchCamera(internalId, front ? Platform.Calls.WebRtc.CameraPosition.Front : Platform.Calls.WebRtc.CameraPosition.Back));

            /// <summary>Runs f with the internal id of the call with this server call id, if there is one.</summary>
            public static Unit withCallId(string callId, FSharpFunc<string, Unit> f)
            {
                // Returns at once; f runs in a continuation after the lookup, and only when an
                // internal id was found.
                _ = run(tryFindInternalIdAsync(callId)).ContinueWith(t => { if (t.Result != null) f.Invoke(t.Result.Value); });
                return null;
            }

            /// <summary>
            /// A numeric server id is used as is ("12345" gives 12345); any other string falls back
            /// to its hash code.
            /// </summary>
            static long numericId(string callId) => long.TryParse(callId, out var id) ? id : callId.GetHashCode();

            internal static async Task<Tuple<string, long>> userAsyncOf(int userId)
            {
                FSharpOption<Common.UserEntry> user = null;
                // A failed read is logged and then treated like a missing user.
                try { user = await run(global::Messenger.Shared.Storage.User.getAsync(userId)); }
                catch (Exception e) { Log.warn(Tag).Invoke("user " + userId + " not read: " + e.Message); }
                // Missing user: empty name and access hash 0.
                if (user == null) return Tuple.Create("", 0L);
                var u = user.Value;
                // Missing name parts count as empty and Trim drops the gap, so a user with only a
                // first name gets that name without a trailing space.
                string name = ((u.FirstName?.Value ?? "") + " " + (u.LastName?.Value ?? "")).Trim();
                return Tuple.Create(name, u.AccessHash?.Value ?? 0L);
            }

            /// <summary>The call updates the server pushes (the app's update handler hands every Updates here).</summary>
            public static void handleUpdates(Common.Updates updates)
            {
                // UpdateShort carries one update and UpdatesEntry and UpdatesCombined carry a
                // list; any other shape yields no call updates.
                IEnumerable<Common.Update> list =
                    updates is Common.Updates.UpdateShort s ? new[] { s.Item.Update }
                    : updates is Common.Updates.UpdatesEntry e ? e.Item.Updates
                    : updates is Common.Updates.UpdatesCombined c ? c.Item.Updates
                    : Array.Empty<Common.Update>();
                // Each update's task starts without being awaited, so a slow lookup for one update
                // does not hold up the next; errors are logged inside handleUpdate.
                foreach (var u in list) _ = handleUpdate(u);
            }

            static async Task handleUpdate(Common.Update update)
            {
                try
                {
                    // Update kinds not matched below are ignored.
                    switch (update)
                    {
                        case Common.Update.UpdateCallIncoming incoming:
                            await onIncoming(incoming.Item);
                            break;
                        case Common.Update.UpdateCallConnected connected:
                        {
                            // The server call id must map to a known session, or the connected
                            // update is dropped; the participant id is passed on as Some.
                            var id = await run(tryFindInternalIdAsync(connected.Item.CallId));
                            if (id != null) agent.Post(Message.NewAddConnection(id.Value, true, FSharpOption<int>.Some(connected.Item.ParticipantId)));
                            break;
                        }
                        case Common.Update.UpdateCallSignaling signaling:
                        {
                            var m = signaling.Item.Message;
                            var id = await run(tryFindInternalIdAsync(m.CallId));
                            if (id == null) { Log.warn(Tag).Invoke("signalling for unknown call " + m.CallId); break; }
                            // SDP and ICE candidates are posted with the sender's id, while a
                            // video state change needs only the internal id; other data kinds are
                            // ignored.
                            switch (m.Data)
                            {
                                case CallScheme.SignalingData.SignalingSdp sdp:
                                    agent.Post(Message.NewSdpReceived(id.Value, m.FromId, sdp.Item.Sdp, sdp.Item.Type));
                                    break;
                                case CallScheme.SignalingData.SignalingCandidate cand:
                                    agent.Post(Message.NewAddCandidate(id.Value, m.FromId, new WebRtc.IceCandidate(cand.Item.SdpMid, cand.Item.SdpMLineIndex, cand.Item.Candidate)));
                                    break;
                                case CallScheme.SignalingData.SignalingVideoState video:
                                    agent.Post(Message.NewSetRemoteVideo(id.Value, video.Item.Video));
                                    break;
                            }
                            break;
                        }
                        case Common.Update.UpdateCallDiscarded discarded:
                        {
                            var id = await run(tryFindInternalIdAsync(discarded.Item.CallId));
                            // A discarded call ends its session the same way endCall does.
                            if (id != null) agent.Post(Message.NewDispose(id.Value));
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure in one update is only logged, and the others keep running.
                    Log.warn(Tag).Invoke("call update failed: " + e);
                }
            }

            /// <summary>Someone calls: a session that rings (the controller's answer joins it), unless a call is on.</summary>
            static async Task onIncoming(Common.UpdateCallIncoming incoming)
            {
                var client = global::Messenger.Shared.Client.current;
                // CanStartCall is sent with the incoming call id; a CallAlreadyExists answer
                // returns without contacting the server, and Busy declines the call as busy.
                var can = await run(ask<CanStartCallResult>(ch => Message.NewCanStartCall(FSharpOption<string>.Some(incoming.CallId), ch)));
                if (can.IsCallAlreadyExists) return;
                if (can.IsBusy)
                {
                    await exec(client, MtProto.Client.Api.Phone.discardCall(incoming.CallId, CallScheme.DisconnectReason.Busy));
                    return;
                }
                var user = await userAsyncOf(incoming.FromId);
                // The server call id becomes the CallInfo number through numericId, and the
                // caller's name comes from storage, empty when the user is unknown.
                var info = new CallsApi.CallInfo(numericId(incoming.CallId), incoming.FromId, user.Item1, CallsApi.CallType.Incoming, incoming.Video);
                var api = await run(CallsApi.manager.CreateCallAsync(info, false));
                if (api.IsError)
                {
                    Log.warn(Tag).Invoke("incoming call " + incoming.CallId + ": no call api: " + api.ErrorValue.Message);
                    await exec(client, MtProto.Client.Api.Phone.discardCall(incoming.CallId, CallScheme.DisconnectReason.Busy));
                    return;
                }
                string internalId = api.ResultValue.InternalId;
                // InitCall is awaited before SetCallArgs is posted, so the mailbox already has the
                // session when the args arrive; the flag is false here and true on the outgoing
                // path.
                await run(ask<Unit>(ch => Message.NewInitCall(info, api.ResultValue, false, incoming.Video, ch)));
                // The third argument is the caller's user id here, while the outgoing path passes
                // its own SelfId instead.
                agent.Post(Message.NewSetCallArgs(internalId, new CallArgs(incoming.CallId, new Common.InputPhoneCall(incoming.CallId, incoming.FromId), incoming.FromId)));
                await exec(client, MtProto.Client.Api.Phone.receivedCall(incoming.CallId));
                // An exception anywhere above ends up in handleUpdate's log, and no screen opens.
                navigate(internalId, info, "Incoming");
            }
        }

        public static class CallInitializer
        {
            /// <summary>How long an outgoing call rings before it ends as missed.</summary>
            public const int RingTimeoutMs = 60000;

            /// <summary>Calls a user: the server makes the call, the platform its controller, the mailbox its
            /// session (waiting for the other side). Ok (internal id, call info) for the call screen.</summary>
            public static FSharpAsync<FSharpResult<Tuple<string, CallsApi.CallInfo>, CallsApi.CreateCallError>> createOutgoing(int userId, bool isVideo) =>
                FSharpAsync.AwaitTask(outgoing(userId, isVideo));

            /// <summary>The user accepted the incoming call (the call screen): it joins, as the controller's Answer does.</summary>
            public static FSharpAsync<Unit> acceptIncoming(string internalId)
            {
                // Returns a completed async at once; the join happens when the mailbox handles
                // AddConnection, which here has no participant id.
                CallSession.agent.Post(CallSession.Message.NewAddConnection(internalId, true, null));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            static FSharpResult<Tuple<string, CallsApi.CallInfo>, CallsApi.CreateCallError> error(CallsApi.CreateCallError e) =>
                FSharpResult<Tuple<string, CallsApi.CallInfo>, CallsApi.CreateCallError>.NewError(e);

            static async Task<FSharpResult<Tuple<string, CallsApi.CallInfo>, CallsApi.CreateCallError>> outgoing(int userId, bool isVideo)
            {
                try
                {
                    // A null call id asks whether a new call may start at all; any answer other
                    // than True is reported as AlreadyHaveCall.
                    var can = await FSharpAsync.StartAsTask(CallSession.agent.PostAndAsyncReply(
                        FuncConvert.FromFunc<FSharpAsyncReplyChannel<CallSession.CanStartCallResult>, CallSession.Message>(ch => CallSession.Message.NewCanStartCall(null, ch)), null), null, null);
                    if (!can.IsTrue) return error(CallsApi.CreateCallError.AlreadyHaveCall);
                    var client = global::Messenger.Shared.Client.current;
                    if (client == null) return error(CallsApi.CreateCallError.NoConnectionError);
                    // The peer uses the user's access hash from storage; for an unknown user the
                    // hash is 0 and the name empty.
                    var user = await CallSession.userAsyncOf(userId);
                    var peer = Common.InputPeer.NewInputPeerUser(new Common.InputPeerUser(userId, user.Item2));
                    var created = await FSharpAsync.StartAsTask(Request.executeAsync(client, MtProto.Client.Api.Call.initiate(peer, user.Item1)), null, null);
                    // An RpcError from the server becomes ServerError with its text; any other
                    // request error is treated as no connection.
                    if (created.IsError)
                        return error(created.ErrorValue.Tag == RequestError.Tags.RpcError
                            ? CallsApi.CreateCallError.NewServerError(new Exception(created.ErrorValue.ToString()))
                            : CallsApi.CreateCallError.NoConnectionError);
                    string callId = created.ResultValue.CallId;
                    var info = new CallsApi.CallInfo(long.TryParse(callId, out var n) ? n : callId.GetHashCode(), userId, user.Item1, CallsApi.CallType.Outgoing, isVideo);
                    var api = await FSharpAsync.StartAsTask(CallsApi.manager.CreateCallAsync(info, false), null, null);
                    if (api.IsError)
                    {
                        // The server call already exists at this point, so it is discarded with
                        // Hangup before the controller error is returned.
                        await FSharpAsync.StartAsTask(Request.executeAsync(client, MtProto.Client.Api.Phone.discardCall(callId, CallScheme.DisconnectReason.Hangup)), null, null);
                        return error(CallsApi.CreateCallError.NewCallApiError(api.ErrorValue));
                    }
                    string internalId = api.ResultValue.InternalId;
                    // Same order as the incoming path: InitCall is awaited, with true on this
                    // path, before SetCallArgs is posted.
                    await FSharpAsync.StartAsTask(CallSession.agent.PostAndAsyncReply(
                        FuncConvert.FromFunc<FSharpAsyncReplyChannel<Unit>, CallSession.Message>(ch => CallSession.Message.NewInitCall(info, api.ResultValue, true, isVideo, ch)), null), null, null);
                    CallSession.agent.Post(CallSession.Message.NewSetCallArgs(internalId,
                        new CallArgs(callId, new Common.InputPhoneCall(callId, userId), global::Messenger.Shared.Config.Current.SelfId)));
                    // After 60 s, TryEndWithTimeout is posted with the server call id whatever
                    // state the call has reached by then, so how it is handled is left to the
                    // mailbox.
                    _ = Task.Delay(RingTimeoutMs).ContinueWith(_ => CallSession.agent.Post(CallSession.Message.NewTryEndWithTimeout(callId)));
                    return FSharpResult<Tuple<string, CallsApi.CallInfo>, CallsApi.CreateCallError>.NewOk(Tuple.Create(internalId, info));
                }
                catch (Exception e)
                {
                    // Exceptions from any step, including mailbox queries and requests, are
                    // returned as CallInfoError instead of being thrown.
                    Log.warn(Tag).Invoke("outgoing call failed: " + e);
                    return error(CallsApi.CreateCallError.NewCallInfoError(e));
                }
            }
        }
    }
}
