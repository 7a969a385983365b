/*
 * Turns incoming participant and user updates into storage writes, each handler returning an F#
 * async built with DefaultAsyncBuilder. The participant handlers derive a stored chat id by OR-ing
 * the raw chat id with a fixed constant, then either look up or add participant records. The
 * status handler updates a status manager and returns an empty async. The name handler reads the
 * stored user, rebuilds it with the new names, then stores the user and its peer data in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Shared.Storage;
using static Messenger.Shared.SystemTypes;
using ChatParticipant = MtProto.Api.Scheme.Common.ChatParticipant;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Messenger
{
    public static partial class Update
    {
        public static FSharpAsync<Unit> chatParticipantAdmin(UpdateChatParticipantAdmin x)
        {
            // The cast to long happens before the OR, so the constant is applied to a 64-bit
            // value; chatParticipants uses the same constant, so both handlers produce matching
            // ids.
            var chatId = (long)x.ChatId | 0x0000_0002_0000_0000;
            // The participant lookup runs first, and its result is passed to
            // AddAdminParticipantHandler, which also holds the update and the derived id.
            return DefaultAsyncBuilder.Bind(
                CommunicationParticipants.getParticipantAsync(chatId, x.UserId),
                new AddAdminParticipantHandler(x, chatId)
            );
        }

        public static FSharpAsync<Unit> chatParticipants(UpdateChatParticipants x)
        {
            Tuple<long, IEnumerable<CommunicationParticipant>> chatAndParticipants;
            // In the forbidden case, only the caller's own participant is kept, if present, as a
            // one-item sequence; otherwise the sequence is empty.
            if (x.Participants is ChatParticipants.ChatParticipantsForbidden forbidden)
            {
                var forbiddenItem = forbidden.Item;
                var selfParticipant = OptionModule.Map(
                    FSharpFunc<ChatParticipant, IEnumerable<CommunicationParticipant>>
                        .FromConverter(a => SeqModule.Singleton(CommunicationParticipantModule.ofChatParticipant(a))),
                    forbiddenItem.SelfParticipant);
                chatAndParticipants = Tuple.Create((long)forbiddenItem.ChatId | 0x0000_0002_0000_0000,
                    OptionModule.DefaultValue(SeqModule.Empty<CommunicationParticipant>(), selfParticipant));
            }
            else
            {
                // Any value that is not the forbidden case is cast to ChatParticipantsEntry, so an
                // unexpected case throws InvalidCastException here.
                var entryItem = ((ChatParticipants.ChatParticipantsEntry) x.Participants).Item;
                // SeqModule.Map is lazy, so ofChatParticipant runs again on every enumeration,
                // including the Any check below.
                chatAndParticipants = Tuple.Create((long)entryItem.ChatId | 0x0000_0002_0000_0000,
                    SeqModule.Map(
                        FSharpFunc<ChatParticipant, CommunicationParticipant>
                            .FromConverter(a => CommunicationParticipantModule.ofChatParticipant(a)),
                        (IEnumerable<ChatParticipant>) entryItem.Participants));
            }

            var (chatId, participants) = chatAndParticipants;

            // An empty sequence skips the storage call entirely, and the continuation discards the
            // unit result.
            return participants.Any()
                ? DefaultAsyncBuilder.Bind(CommunicationParticipants.addMultipleAsync(chatId, participants),
                    FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => DefaultAsyncBuilder.Zero()))
                : DefaultAsyncBuilder.Zero();
        }

        public static FSharpAsync<Unit> userStatus(UpdateUserStatus x)
        {
            // The status update runs when userStatus is called, not when the returned async is
            // run.
            UserStatusManager.updateStatus(new[] {Tuple.Create(x.UserId, x.Status)}, false);
            return DefaultAsyncBuilder.Zero();
        }

        public static FSharpAsync<Unit> userName(UpdateUserName x) => DefaultAsyncBuilder.Bind(Messenger.Shared.Storage.User.getAsync(x.UserId), 
            FSharpFunc<FSharpOption<UserEntry>, FSharpAsync<Unit>>
            .FromConverter(userOption => {
                // If the user is not stored, the list is empty and both stores receive nothing;
                // otherwise it holds one copy of the entry with only first name, last name and
                // username replaced.
                var usersToStore = OptionModule.DefaultValue(
                    FSharpList<UserEntry>.Empty,
                    OptionModule.Map(FSharpFunc<UserEntry, FSharpList<UserEntry>>.FromConverter(
                    u => FSharpList<UserEntry>.Cons(new UserEntry(u.Self, u.Contact, u.MutualContact, u.Deleted, u.Bot, u.BotChatHistory ,u.BotNochats, u.Verified, u.Restricted, u.Min, u.BotInlineGeo, u.Support, u.Scam
                    , u.Id, u.AccessHash, FSharpOption<string>.Some(x.FirstName), FSharpOption<string>.Some(x.LastName), FSharpOption<string>.Some(x.Username), u.Phone, u.Photo, u.Status, u.BotInfoVersion
                    , u.RestrictionReason, u.BotInlinePlaceholder, u.LangCode), FSharpList<UserEntry>.Empty)),
                    userOption));

                // The user store completes before the peer data, built from the same list, is
                // stored.
                return          DefaultAsyncBuilder.Bind(Messenger.Shared.Storage.User.storeAsync(usersToStore),
                    FSharpFunc<Unit, FSharpAsync<Unit>>
                        .FromConverter(_ => PeerData.storeAsync(usersToStore.Select(Messenger.Shared.Storage.Types.PeerData.OfUserEntry))));
            })             );
    }
}
