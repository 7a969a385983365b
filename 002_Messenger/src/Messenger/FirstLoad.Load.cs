// FirstLoad.load and the full-info loaders, written from their callers (SyncPage, Differences, ChatPage,
// ForwardPage, CommunicationProfilePage): the first sync after sign-in through 008's requests into 004's storage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static MtProto.Client.Api;
using static MtProto.Client.Client;
using SharedStorage = Messenger.Shared.Storage;
using SysPeer = Messenger.Shared.SystemTypes.Peer;
using CommunicationParticipant = Messenger.Shared.SystemTypes.CommunicationParticipant;

namespace Messenger
{
    public static partial class FirstLoad
    {
        /// <summary>The step the first load is at, reported through updateState.</summary>
        public sealed class LoadingState
        {
            /// <summary>
            /// Each tag is also the index of the state's text, so texts must stay in tag order:
            /// Tags.Dialogs is 2, so Dialogs prints texts[2], "Loading chats...". A new state needs
            /// a new tag and its text at that same position.
            /// </summary>
            public static class Tags { public const int Config = 0, State = 1, Dialogs = 2, Contacts = 3, User = 4, Done = 5; }
            static readonly string[] texts = { "Loading settings...", "Loading state...", "Loading chats...", "Loading contacts...", "Loading profile...", "Done" };
            /// <summary>
            /// The constructor is private, so the six static instances are the only LoadingState
            /// values and a step can be matched by its Tag.
            /// </summary>
            LoadingState(int tag) { Tag = tag; }
            public int Tag { get; }
            public static LoadingState Config { get; } = new LoadingState(Tags.Config);
            public static LoadingState State { get; } = new LoadingState(Tags.State);
            public static LoadingState Dialogs { get; } = new LoadingState(Tags.Dialogs);
            public static LoadingState Contacts { get; } = new LoadingState(Tags.Contacts);
            public static LoadingState User { get; } = new LoadingState(Tags.User);
            public static LoadingState Done { get; } = new LoadingState(Tags.Done);
            /// <summary>
            /// Gives the progress text for the step, looked up by Tag.
            /// </summary>
            public override string ToString() => texts[Tag];
        }

        /// <summary>
        /// Starts the F# async as a Task with the default task options and cancellation token, so
        /// the async code below can await it.
        /// </summary>
        static Task<T> run<T>(FSharpAsync<T> a) => FSharpAsync.StartAsTask(a, null, null);

        /// <summary>
        /// Runs one request on the given client and hands back its Result, so callers branch on
        /// IsOk or IsError.
        /// </summary>
        static Task<FSharpResult<T, RequestError>> exec<T>(MtProtoClient client, Request<T, RequestError> request) =>
            run(Request.executeAsync(client, request));

        /// <summary>
        /// Delay keeps the wrapper cold: f, and so the task it creates, runs only when the returned
        /// async is started, and again on each start, not when ofTask is called.
        /// </summary>
        static FSharpAsync<T> ofTask<T>(Func<Task<T>> f) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) => FSharpAsync.AwaitTask(f())));

        /// <summary>
        /// Same wrapper for a Task with no result, giving an async of unit.
        /// </summary>
        static FSharpAsync<Unit> ofTask(Func<Task> f) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) => FSharpAsync.AwaitTask(f())));

        /// <summary>
        /// Keeps only the UserEntry case of each user and unwraps its record; users of any other
        /// case are dropped, so the list can be shorter than the input.
        /// </summary>
        static List<UserEntry> userEntries(IEnumerable<MtProto.Api.Scheme.Common.User> users) =>
            users.OfType<MtProto.Api.Scheme.Common.User.UserEntry>().Select(u => u.Item).ToList();

        /// <summary>
        /// Drops the dialogs of the basic groups the user has left or was removed from.
        /// </summary>
        public static FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, E> filterGetDialogs<E>(FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, E> result)
        {
            // An error result is returned unchanged.
            if (result.IsError) return result;
            // A dialog is dropped only when its peer is a basic group whose ChatEntry in chats has
            // Left or Kicked set. Non-entry dialogs, dialogs with users or channels (no chat id),
            // and groups with no ChatEntry in chats are all kept.
            bool keep(Dialog[] dialogs, Chat[] chats, Dialog d)
            {
                var chatId = d is Dialog.DialogEntry e ? SysPeer.TryGetChatId(SysPeer.fromPeer(e.Item.Peer)) : null;
                return chatId == null || !chats.OfType<Chat.ChatEntry>().Any(c => c.Item.Id == chatId.Value && (c.Item.Left || c.Item.Kicked));
            }
            switch (result.ResultValue)
            {
                // The record copy replaces only Dialogs; the messages, chats and users of dropped
                // groups stay in the result. Example: dialogs for group 10 (Left) and user 5 leave
                // only the dialog of user 5.
                case MtProto.Api.Scheme.Messages.Dialogs.DialogsEntry x:
                    return FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, E>.NewOk(MtProto.Api.Scheme.Messages.Dialogs.NewDialogsEntry(
                        x.Item with { Dialogs = x.Item.Dialogs.Where(d => keep(x.Item.Dialogs, x.Item.Chats, d)).ToArray() }));
                case MtProto.Api.Scheme.Messages.Dialogs.DialogsSlice x:
                    return FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, E>.NewOk(MtProto.Api.Scheme.Messages.Dialogs.NewDialogsSlice(
                        x.Item with { Dialogs = x.Item.Dialogs.Where(d => keep(x.Item.Dialogs, x.Item.Chats, d)).ToArray() }));
                default:
                    // Any other Dialogs case is returned as it is.
                    return result;
            }
        }

        /// <summary>Stores a page of dialogs: users, chats, top messages and each dialog's PeerInfo.</summary>
        static async Task storeDialogs(Dialog[] dialogs, Message[] messages, Chat[] chats, MtProto.Api.Scheme.Common.User[] users)
        {
            // Each store is awaited before the next starts, so users and chats are written before
            // the messages and peer infos.
            await run(SharedStorage.User.storeAsync(userEntries(users)));
            await run(SharedStorage.Chat.storeAsync(chats));
            // The mapped messages are kept in a list so the top-message lookup below searches
            // exactly what was stored.
            var stored = messages.Select(Messenger.Shared.SystemTypes.DialogMessageModule.map).ToList();
            await run(SharedStorage.Message.storeAsync(stored));
            var infos = dialogs.OfType<Dialog.DialogEntry>().Select(x => x.Item).Select(d =>
            {
                long peer = SysPeer.fromPeer(d.Peer);
                // The top message is matched on both peer and id; if the page holds no such
                // message, the date falls back to 0.
                var top = stored.FirstOrDefault(m => m.Peer == peer && m.Id == d.TopMessage);
                // The read marks, unread count and unread mark come straight from the dialog; the
                // remaining fields get fixed values (null, 0.0, false).
                return new SharedStorage.Types.PeerInfo(peer, FSharpOption<long>.Some(d.TopMessage), top == null ? 0 : top.Date, null, 0.0, false,
                    FSharpOption<int>.Some(d.ReadInboxMaxId), FSharpOption<int>.Some(d.ReadOutboxMaxId), d.UnreadCount, d.UnreadMark, false);
            }).ToList();
            // All peer infos of the page go to storage in one call, after the messages.
            await run(SharedStorage.PeerInfo.storeAsync(infos));
        }

        /// <summary>
        /// The first sync after sign-in: config, update state, dialogs, contacts and the own user, each step
        /// reported through updateState (None: not reported). A failed request skips its step.
        /// </summary>
        public static FSharpAsync<Unit> load(FSharpOption<FSharpFunc<LoadingState, Unit>> updateState, MtProtoClient client) => ofTask(async () =>
        {
            // An F# None option is null in C#, so the callback runs only when one was given.
            void report(LoadingState s) { if (updateState != null) updateState.Value.Invoke(s); }

            // Each step is reported before its request starts; a failed request leaves the stored
            // value as it was and the load goes on to the next step.
            report(LoadingState.Config);
            var config = await exec(client, Help.getConfig);
            // The configuration is replaced only on success; on error the earlier value stays.
            if (config.IsOk) Messenger.Shared.Config.Current.Configuration = FSharpOption<Config>.Some(config.ResultValue);

            report(LoadingState.State);
            var state = await exec(client, MtProto.Client.Api.Updates.getState);
            // Pts is kept together with the state's date as one pair.
            if (state.IsOk) Messenger.Shared.Config.Current.Pts = Tuple.Create(state.ResultValue.Pts, state.ResultValue.Date);

            report(LoadingState.Dialogs);
            // One page of dialogs is requested and filtered; no further pages are fetched here.
            var dialogs = filterGetDialogs(await exec(client, Messages.getDialogs(false, null, 0, 0, InputPeer.InputPeerEmpty, 100, 0)));
            // Both the full and the sliced result carry dialogs, messages, chats and users and are
            // stored the same way; any other case, or an error, stores nothing.
            if (dialogs.IsOk && dialogs.ResultValue is MtProto.Api.Scheme.Messages.Dialogs.DialogsEntry de)
                await storeDialogs(de.Item.Dialogs, de.Item.Messages, de.Item.Chats, de.Item.Users);
            else if (dialogs.IsOk && dialogs.ResultValue is MtProto.Api.Scheme.Messages.Dialogs.DialogsSlice ds)
                await storeDialogs(ds.Item.Dialogs, ds.Item.Messages, ds.Item.Chats, ds.Item.Users);

            report(LoadingState.Contacts);
            var contacts = await exec(client, MtProto.Client.Api.Contacts.getContacts(0));
            // Only the contacts' users are stored; other cases or an error store nothing.
            if (contacts.IsOk && contacts.ResultValue is MtProto.Api.Scheme.Contacts.Contacts.ContactsEntry ce)
                await run(SharedStorage.User.storeAsync(userEntries(ce.Item.Users)));

            report(LoadingState.User);
            // Passing null is the F# unit argument; awaiting the async means Done is reported only
            // after the own user is fetched.
            await run(new FetchSelfFullUser(client).Invoke(null));
            // Done is reported even when earlier requests failed.
            report(LoadingState.Done);
        });

        /// <summary>Loads a user's full profile and stores the user and the profile.</summary>
        public static FSharpAsync<Unit> getFullUser(int userId) => ofTask(async () =>
        {
            // The access hash comes from storage; when none is stored, 0 is sent.
            var hash = await run(SharedStorage.AccessHash.User.getAsync.Invoke(userId));
            // The own id uses InputUserSelf, so no stored hash is needed for it.
            var input = userId == Messenger.Shared.Config.Current.SelfId ? InputUser.InputUserSelf
                : InputUser.NewInputUserEntry(new InputUserEntry(userId, hash == null ? 0L : hash.Value));
            // Uses the shared current client rather than one passed in.
            var res = await exec(Messenger.Shared.Client.current, Users.getFullUser(input));
            // On error nothing is stored and the async still completes normally.
            if (res.IsError) return;
            // The user record is stored before the full profile.
            await run(SharedStorage.User.storeAsync(userEntries(new[] { res.ResultValue.User })));
            await run(SharedStorage.UsersFull.upsertAsync(new[] { res.ResultValue }));
        });

        /// <summary>
        /// Shared by getFullChat, getFullChannel and getParticipants: runs the request, stores its
        /// users, its chats and the full chat under id, and returns Some of the result, or null
        /// (None) on error so callers can tell a failure.
        /// </summary>
        static async Task<FSharpOption<MtProto.Api.Scheme.Messages.ChatFull>> storeChatFull(int id, Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError> request)
        {
            var res = await exec(Messenger.Shared.Client.current, request);
            if (res.IsError) return null;
            await run(SharedStorage.User.storeAsync(userEntries(res.ResultValue.Users)));
            await run(SharedStorage.Chat.storeAsync(res.ResultValue.Chats));
            await run(SharedStorage.ChatFull.storeAsync(id, res.ResultValue.FullChat));
            return FSharpOption<MtProto.Api.Scheme.Messages.ChatFull>.Some(res.ResultValue);
        }

        /// <summary>
        /// Builds the channel input from the stored access hash, 0 when none is stored.
        /// </summary>
        static async Task<InputChannel> inputChannel(int channelId)
        {
            var hash = await run(SharedStorage.AccessHash.Channel.getAsync.Invoke(channelId));
            return InputChannel.NewInputChannelEntry(new InputChannelEntry(channelId, hash == null ? 0L : hash.Value));
        }

        /// <summary>Loads a basic group's full info with its users and stores them.</summary>
        public static FSharpAsync<Unit> getFullChat(int chatId) => ofTask(async () => { await storeChatFull(chatId, Messages.getFullChat(chatId)); });

        /// <summary>Loads a channel's full info with its users and stores them.</summary>
        public static FSharpAsync<Unit> getFullChannel(int channelId) =>
            ofTask(async () => { await storeChatFull(channelId, Channels.getFullChannel(await inputChannel(channelId))); });

        /// <summary>The members of a group (from its full info) or a channel (the first 200); empty on failure.</summary>
        public static FSharpAsync<IEnumerable<CommunicationParticipant>> getParticipants(long peerId, MtProtoClient client) => ofTask<IEnumerable<CommunicationParticipant>>(async () =>
        {
            // The peer id is tried as a basic group first, then as a channel; any other peer gives
            // an empty list.
            var chatId = SysPeer.TryGetChatId(peerId);
            if (chatId != null)
            {
                // For a group the members come from its full info, which is stored as well.
                var full = await storeChatFull(chatId.Value, Messages.getFullChat(chatId.Value));
                // Only a full entry with a participants entry yields members; creators map with
                // both flags true and date and inviter 0, admins with the first flag only, others
                // with neither. Unknown cases become null and are filtered out.
                if (full != null && full.Value.FullChat is MtProto.Api.Scheme.Common.ChatFull.ChatFullEntry f && f.Item.Participants is ChatParticipants.ChatParticipantsEntry ps)
                    return ps.Item.Participants.Select(p => p switch
                    {
                        ChatParticipant.ChatParticipantCreator c => new CommunicationParticipant(c.Item.UserId, true, true, 0, 0),
                        ChatParticipant.ChatParticipantAdmin a => new CommunicationParticipant(a.Item.UserId, true, false, a.Item.Date, a.Item.InviterId),
                        ChatParticipant.ChatParticipantEntry e => new CommunicationParticipant(e.Item.UserId, false, false, e.Item.Date, e.Item.InviterId),
                        _ => null,
                    }).Where(p => p != null).ToList();
                // Reached when the full info failed or had no member list.
                return new CommunicationParticipant[0];
            }
            var channelId = SysPeer.TryGetChannelId(peerId);
            if (channelId == null) return new CommunicationParticipant[0];
            // One request for the first page of members; members past it are not loaded.
            var res = await exec(client, Channels.getParticipants(await inputChannel(channelId.Value), new ChannelParticipantsFilter(), 0, 200, 0));
            // An error or any other result case gives an empty list.
            if (res.IsError || !(res.ResultValue is MtProto.Api.Scheme.Channels.ChannelParticipants.ChannelParticipantsEntry cp)) return new CommunicationParticipant[0];
            // The members' users are stored before the list is built.
            await run(SharedStorage.User.storeAsync(userEntries(cp.Item.Users)));
            // Self keeps its inviter, a plain entry gets inviter 0; any other participant case
            // becomes null and is filtered out.
            return cp.Item.Participants.Select(p => p switch
            {
                ChannelParticipant.ChannelParticipantCreator c => new CommunicationParticipant(c.Item.UserId, true, true, 0, 0),
                ChannelParticipant.ChannelParticipantSelf s => new CommunicationParticipant(s.Item.UserId, false, false, s.Item.Date, s.Item.InviterId),
                ChannelParticipant.ChannelParticipantEntry e => new CommunicationParticipant(e.Item.UserId, false, false, e.Item.Date, 0),
                _ => null,
            }).Where(p => p != null).ToList();
        });
    }
}
