/*
 * Handles two server updates by calling F# async storage routines, each started as a Task and
 * awaited one after another. When the current account is removed from a chat, it deletes that
 * chat's stored peer info and peer data, logs the event, and publishes the peer id on the chat
 * page cache reset stream. When a user's photo changes, it reads the stored user, copies it with
 * the new photo, and writes that copy to both user storage and peer data storage.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MtProto.Api.Scheme.Common;
using Messenger.Shared;
using Messenger.Core;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

namespace Messenger
{
    public static partial class Update
    {
        /// <summary>
        /// Runs the F# computation as a Task with default creation options and no cancellation
        /// token, so async C# methods can await it.
        /// </summary>
        private static Task<T> AwaitFSharp<T>(FSharpAsync<T> computation) =>
            FSharpAsync.StartAsTask(computation, FSharpOption<TaskCreationOptions>.None, FSharpOption<CancellationToken>.None);

        public static async Task updateChatParticipantDelete(UpdateChatParticipantDelete x)
        {
            // Only the removal of the current account does anything; other participants leaving
            // are ignored.
            if (x.UserId == Client.Constants.userId)
            {
                var peerId = Messenger.Shared.SystemTypes.Peer.toPeerId(new Messenger.Shared.SystemTypes.Peer.Chat(x.ChatId));

                await AwaitFSharp(Messenger.Shared.Storage.PeerInfo.removeAsync.Invoke(peerId));

                // The removal API takes a list, so a one-element list holding this peer id is
                // built.
                await AwaitFSharp(Messenger.Shared.Storage.PeerData.removePeersDataAsync<long>(FSharpList<long>.Cons(peerId, FSharpList<long>.Empty)));

                var log = Log.kprintf(Tag,
                    new PrintfFormat<FSharpFunc<int, FSharpFunc<int, FSharpFunc<long, Unit>>>, Unit, string, Unit, Tuple<int, int, long>>(
                        "UpdateChatParticipantDelete - self, chatId - %i, userId - %i, peerId - %i"),
                    Log.LogType.Trace);
                // The format is curried, so each Invoke supplies one placeholder in order: chat
                // id, user id, then the long peer id.
                log.Invoke(x.ChatId).Invoke(x.UserId).Invoke(peerId);

                // Published last, after both storage removals have completed.
                Streams.Page.resetChatPageCacheStream.Pub(peerId);
            }
        }

        public static async Task updateUserPhoto(UpdateUserPhoto x)
        {
            var p = await AwaitFSharp(Messenger.Shared.Storage.User.getAsync(x.UserId));

            // If the user is not stored, this yields an empty list; otherwise it is a one-element
            // list with a copy that differs only in its photo, set to x.Photo.
            var usersToStore = OptionModule.DefaultValue(FSharpList<UserEntry>.Empty,
                OptionModule.Map(FuncConvert.FromFunc((UserEntry u) => FSharpList<UserEntry>.Cons(
                    new UserEntry(u.Self, u.Contact, u.MutualContact, u.Deleted, u.Bot, u.BotChatHistory, u.BotNochats, u.Verified,
                        u.Restricted, u.Min, u.BotInlineGeo, u.Support, u.Scam, u.Id, u.AccessHash, u.FirstName, u.LastName,
                        u.Username, u.Phone, FSharpOption<UserProfilePhoto>.Some(x.Photo), u.Status, u.BotInfoVersion,
                        u.RestrictionReason, u.BotInlinePlaceholder, u.LangCode),
                    FSharpList<UserEntry>.Empty)), p)
                );

            await AwaitFSharp(Messenger.Shared.Storage.User.storeAsync(usersToStore));

            // Peer data entries are built from the same updated users by OfUserEntry.
            await AwaitFSharp(Messenger.Shared.Storage.PeerData.storeAsync(usersToStore.Select(Messenger.Shared.Storage.Types.PeerData.OfUserEntry)));
        }
    }
}
