/*
 * Turns server update objects into deferred F# async workflows. New-message difference updates go
 * to processActionMsg, and deleted message ids are removed from message storage. Typing actions go
 * to UserActionStatusManager under a numeric peer key, and admin-flag changes rewrite a stored
 * participant record. Each handler wraps its body in Delay, so nothing runs, not even the trace
 * logging, until the returned async is started.
 */
using Messenger.Shared.Storage;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Messenger
{

    public static partial class Update
    {
        public static FSharpAsync<Unit> updateDifference(Dictionary<long, long> map, MtProto.Api.Scheme.Common.UpdateNewMessage x)
        {
            // The message and a delayed workflow that only prints a trace line are passed to
            // processActionMsg as its two arguments.
            return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
                processActionMsg(x.Message, DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(__ =>
                {
                    tprintfn("updateDifference UpdateNewMessage");
                    return DefaultAsyncBuilder.Zero();
                })))));
        }

        public static FSharpAsync<Unit> deletedMessages(MtProto.Api.Scheme.Common.UpdateDeleteMessages x)
        {
            return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<int[], Unit>, Unit, string, Unit, int[]>("Delete messages on update: %A"), Log.LogType.Trace).Invoke(x.Messages);
                // The update carries int ids, but storage takes longs, so each id is widened; int
                // to long cannot overflow.
                var ids = Array.ConvertAll(x.Messages, Convert.ToInt64);
                return Messenger.Shared.Storage.Message.deleteByIdsAsync(ids);
            }));
        }

        public static FSharpAsync<Unit> userTyping(MtProto.Api.Scheme.Common.UpdateUserTyping x)
        {
            return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<MtProto.Api.Scheme.Common.SendMessageAction, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<MtProto.Api.Scheme.Common.SendMessageAction, int>>("Received action update %A for user %i"), Log.LogType.Trace).Invoke(x.Action).Invoke(x.UserId);
                // The shift binds tighter than the OR, so bit 32 marks the key as a user peer:
                // UserId 5 gives 5 | 4294967296 = 4294967301.
                UserActionStatusManager.updateAction((long)x.UserId | 1L << 32, x.UserId, x.Action);
                return DefaultAsyncBuilder.Zero();
            }));
        }

        public static FSharpAsync<Unit> chatUserTyping(MtProto.Api.Scheme.Common.UpdateChatUserTyping x)
        {
            return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<MtProto.Api.Scheme.Common.SendMessageAction, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<MtProto.Api.Scheme.Common.SendMessageAction, int>>("Received chat action update %A for user %i"), Log.LogType.Trace).Invoke(x.Action).Invoke(x.UserId);
                // Bit 33 marks a chat peer instead, so ChatId 7 gives 7 | 8589934592 = 8589934599,
                // a different key from user 7.
                UserActionStatusManager.updateAction((long)x.ChatId | 1L << 33, x.UserId, x.Action);
                return DefaultAsyncBuilder.Zero();
            }));
        }

        public static FSharpAsync<Unit> chatParticipantAdmin(MtProto.Api.Scheme.Common.UpdateChatParticipantAdmin x, long peer)
        {
            return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit, object>("Update admin to %A"), Log.LogType.Trace).Invoke(x.IsAdmin);
                return DefaultAsyncBuilder.Bind(CommunicationParticipants.getByIdAndPeerAsync(x.UserId, peer), FSharpFunc<FSharpOption<CommunicationParticipant>, FSharpAsync<Unit>>.FromConverter(found =>
                {
                    // The record is rebuilt with only the admin flag changed, converted from the
                    // scheme Bool. Every other field is copied from the stored participant.
                    var participant = OptionModule.Map(FSharpFunc<CommunicationParticipant, CommunicationParticipant>.FromConverter(p => new CommunicationParticipant(p.Id, MtProto.Api.Scheme.Common.Bool.toBoolean(x.IsAdmin), p.IsCreator, p.Date, p.InviterId)), found);
                    // F# represents None as null, so a participant not found for this peer leads
                    // to nothing being written.
                    if (participant != null)
                    {
                        return CommunicationParticipants.addAsync(peer, participant.Value);
                    }
                    return DefaultAsyncBuilder.Zero();
                }));
            }));
        }
    }
}
