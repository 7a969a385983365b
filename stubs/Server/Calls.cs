// Messenger server replacement: one-to-one calls (the client's CallManager). call.initiate makes a call and rings the
// callee (UpdateCallIncoming); phone.receivedCall acknowledges the ringing; call.connected (the callee answered and is
// ready) tells the caller (UpdateCallConnected), who then offers; call.sendSignalingMessage relays offers, answers, ICE
// candidates and video state to the addressee (UpdateCallSignaling); call.disconnect / phone.discardCall end the call
// for the other side (UpdateCallDiscarded) and put it in both histories as a MessageActionPhoneCall service message;
// messages.search with the phone-calls filter lists those messages (the calls page's history; Missed: the missed incoming ones).
using System;
using System.Collections.Generic;
using System.Linq;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using CallNs = MtProto.Api.Scheme.Call;

namespace Messenger.Server
{
    public sealed partial class Rpc
    {
        sealed class CallRecord
        {
            public string Id;
            public int CallerId, CalleeId, Date, AnsweredAt;
            public bool Ended;
            public bool Has(int userId) => userId == CallerId || userId == CalleeId;
            public int Other(int userId) => userId == CallerId ? CalleeId : CallerId;
        }

        readonly Dictionary<string, CallRecord> calls = new Dictionary<string, CallRecord>();
        long lastCallId = 1000;

        object AnswerCalls(RpcContext c, UserRecord me, object request)
        {
            switch (request)
            {
                case Call_Initiate r: return InitiateCall(c, me, r.Peer);
                case Call_Join r:
                    return calls.TryGetValue(r.CallId ?? "", out var j) && j.Has(me.Id) && !j.Ended ? DescriptionOf(j) : Error(400, "CALL_PEER_INVALID");
                case Phone_ReceivedCall r: return calls.ContainsKey(r.PeerId ?? "") ? Bool.BoolTrue : Error(400, "CALL_PEER_INVALID");
                case Call_Connected r:
                    if (!LiveCall(r.CallId, me, out var call)) return Error(400, "CALL_PEER_INVALID");
                    if (call.AnsweredAt == 0) call.AnsweredAt = Now;
                    PushCall(c, call.Other(me.Id), Update.NewUpdateCallConnected(new UpdateCallConnected(call.Id, me.Id)), me.Id);
                    return Bool.BoolTrue;
                case Call_SendSignalingMessage r:
                    var m = r.Message;
                    if (m == null || !LiveCall(m.CallId, me, out var sc) || !sc.Has(m.ToId) || m.ToId == me.Id) return Error(400, "CALL_PEER_INVALID");
                    PushCall(c, m.ToId, Update.NewUpdateCallSignaling(new UpdateCallSignaling(m with { FromId = me.Id })), me.Id);
                    return Bool.BoolTrue;
                case Call_Disconnect r:
                    DiscardCall(c, me, r.CallId, r.Reason);
                    return Bool.BoolTrue;
                case Phone_DiscardCall r:
                    DiscardCall(c, me, r.PeerId, r.Reason);
                    return UpdatesOf(me, Array.Empty<Update>(), new Refs());
                case Messages_Search r when r.Filter is MessagesFilter.InputMessagesFilterPhoneCalls f: return CallHistory(me, r, f.Item.Missed);
                default: return null;
            }
        }

        /// <summary>The user's call messages, newest first, older than OffsetId (when given), at most Limit.</summary>
        object CallHistory(UserRecord me, Messages_Search r, bool missed)
        {
            var page = me.Dialogs.Values.Where(d => d.Peer.Kind == 0).SelectMany(store.MessagesOf)
                .Where(m => m.Action == "MessageActionPhoneCall" && (r.OffsetId <= 0 || m.Id < r.OffsetId)
                    && (!missed || m.FromId != me.Id && Make.Get(m.ActionValues, "Reason") is PhoneCallDiscardReason p && p.IsPhoneCallDiscardReasonMissed))
                .OrderByDescending(m => m.Id).Take(r.Limit > 0 ? r.Limit : 100).ToList();
            var refs = new Refs();
            foreach (var m in page) refs.Add(m);
            return Make.Case<MtProto.Api.Scheme.Messages.Messages>("MessagesEntry",
                new { Messages = page.Select(m => MessageOf(m, me.Id)).ToArray(), Chats = ChatsOf(me, refs.Chats), Users = UsersOf(me, refs.Users) });
        }

        bool LiveCall(string callId, UserRecord me, out CallRecord call) =>
            calls.TryGetValue(callId ?? "", out call) && call.Has(me.Id) && !call.Ended;

        static CallNs.CallDescription DescriptionOf(CallRecord call) => new CallNs.CallDescription(call.Id, call.CallerId, new[] { call.CallerId, call.CalleeId });

        object InitiateCall(RpcContext c, UserRecord me, InputPeer peer)
        {
            var to = Resolve(peer, me);
            if (to == null || to.Value.Kind != 0 || to.Value.Id == me.Id) return Error(400, "USER_ID_INVALID");
            var call = new CallRecord { Id = (++lastCallId).ToString(), CallerId = me.Id, CalleeId = to.Value.Id, Date = Now };
            calls[call.Id] = call;
            server.Log($"call {call.Id}: {me.Id} calls {call.CalleeId}");
            PushCall(c, call.CalleeId, Update.NewUpdateCallIncoming(new UpdateCallIncoming(call.Id, me.Id, false)), me.Id);
            return DescriptionOf(call);
        }

        /// <summary>Sends one call update to every connected session of the user (with the users it names).</summary>
        void PushCall(RpcContext c, int userId, Update update, params int[] users)
        {
            if (!store.Users.TryGetValue(userId, out var u)) return;
            var refs = new Refs();
            refs.Users.UnionWith(users);
            PushTo(c, u, update, refs);
        }

        /// <summary>Ends the call once: the other side is told, and both histories get the call (missed when never
        /// answered, else with its duration).</summary>
        void DiscardCall(RpcContext c, UserRecord me, string callId, CallNs.DisconnectReason reason)
        {
            if (!LiveCall(callId, me, out var call)) return;
            call.Ended = true;
            server.Log($"call {call.Id}: ended by {me.Id} ({reason?.GetType().Name.TrimStart('_')})");
            PushCall(c, call.Other(me.Id), Update.NewUpdateCallDiscarded(new UpdateCallDiscarded(call.Id, reason ?? CallNs.DisconnectReason.Hangup)), me.Id);
            string why = call.AnsweredAt == 0 ? (reason != null && reason.IsBusy ? "PhoneCallDiscardReasonBusy" : "PhoneCallDiscardReasonMissed") : "PhoneCallDiscardReasonHangup";
            var m = new MessageRecord
            {
                FromId = call.CallerId, To = PeerKey.User(call.CalleeId), Action = "MessageActionPhoneCall",
                ActionValues = new { Reason = Make.Case<PhoneCallDiscardReason>(why), Duration = call.AnsweredAt == 0 ? (int?)null : Now - call.AnsweredAt },
            };
            // Every session of both users gets the service message, the one that ended the call too.
            Deliver(new RpcContext(c.Connection, null, c.MsgId), store.Users[call.CallerId], m);
        }
    }
}
