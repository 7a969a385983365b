/*
 * Builds deferred F# async computations that take state differences fetched through an MTProto
 * client and write the resulting messages, users, chats and peer records to local storage. Each
 * public entry point only wraps a function object in `Delay`, so nothing runs until the returned
 * computation is started. The nested function classes act as the mappers, filters and key
 * selectors those computations feed into sequence operations. Two hand-written sequence state
 * machines produce the peer records to store and the ordered list of storage tasks.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Messenger.Shared.SystemTypes;
using static MtProto.Client.Client;
using Chat = MtProto.Api.Scheme.Common.Chat;
using ChatEntry = MtProto.Api.Scheme.Common.ChatEntry;
using Message = MtProto.Api.Scheme.Common.Message;
using Update = MtProto.Api.Scheme.Common.Update;
using User = MtProto.Api.Scheme.Common.User;
using UserEntry = MtProto.Api.Scheme.Common.UserEntry;
using Difference = MtProto.Api.Scheme.Updates.Difference;
using PeerData = Messenger.Shared.Storage.Types.PeerData;

namespace Messenger
{
    public static partial class Differences
    {
        /// <summary>
        /// Log category passed to `Log.kprintf`, for example by `fillUpdatesGap`.
        /// </summary>
        internal const string Tag = "Messenger/Differences";

        /// <summary>
        /// Static, so one value is shared by every caller in the process.
        /// </summary>
        public static bool skipDatabaseUpdates { get; set; }

        /// <summary>
        /// Created empty once at type initialisation; the property is get-only, so subscribers
        /// always see the same stream object.
        /// </summary>
        public static EventStream<Unit> refreshAllData { get; } = EventStreamModule.empty<Unit>();

        internal static IEnumerable<DialogMessage> processMessages(IEnumerable<Message> msgs)
        {
            // `SeqModule.Map` is lazy: each message is converted only when the result is
            // enumerated, and enumerating it again converts every message again.
            return SeqModule.Map(new MessageToDialogMapper(), msgs);
        }

        /// <summary>
        /// Wraps the computation so that it is profiled when logging is enabled.
        /// </summary>
        /// <param name="fn">Computation to be decorated.</param>
        internal static FSharpAsync<Unit> WrapWithOptionalLogging(FSharpAsync<Unit> fn)
        {
            // With logging off, the caller's computation is returned as is and carries no
            // profiling cost.
            if (Log.Internal.logsEnabled)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ProfiledUpdateStart(fn));
            }
            return fn;
        }

        /// <summary>
        /// Stores the new messages, users and chats in the local databases and applies the pending updates.
        /// </summary>
        /// <param name="messages">List of all the new messages.</param>
        /// <param name="users">List of all the new users.</param>
        /// <param name="updates">List of all the pending Updates.</param>
        /// <param name="chats">List of all the new chats.</param>
        /// <param name="isGapFilling">If used as filling gap.</param>
        internal static FSharpAsync<Unit> processDiffs(IEnumerable<Message> messages, IEnumerable<global::MtProto.Api.Scheme.Common.User> users, IEnumerable<global::MtProto.Api.Scheme.Common.Update> updates, IEnumerable<Chat> chats, bool isGapFilling)
        {
            // `Delay` captures the arguments without touching them; the sequences are not
            // enumerated until the computation runs.
            FSharpAsync<Unit> pipeline = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DiffPipeline(messages, users, updates, chats, isGapFilling));
            if (Log.Internal.logsEnabled)
            {
                // With logging on, the pipeline is delayed a second time inside a holder rather
                // than returned directly.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ComputationHolder(pipeline));
            }
            return pipeline;
        }

        /// <summary>
        /// Processes the state difference data and adds the new messages, users and chats to the local databases.
        /// </summary>
        /// <param name="diffs">The current set of Differences obtained externally.</param>
        /// <param name="isGapFilling">Did this come from a "fill gap" or "get updates"?</param>
        public static FSharpAsync<Unit> processChanges(List<Difference> diffs, bool isGapFilling)
        {
            // Returns immediately; the differences are only processed when the caller starts the
            // computation.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CollectDifferences(diffs, isGapFilling));
        }

        /// <summary>
        /// Updates the local contact list on the database with new definitions by querying the server
        /// </summary>
        internal static FSharpAsync<Unit> updateContacts(MtProtoClient client)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ImportContacts(client));
        }

        public static FSharpAsync<Tuple<List<Difference>, Tuple<int, int>>> collect(FSharpOption<int> count, MtProtoClient client, int pts, int date, List<Difference> diffs)
        {
            // Deferred like the other entry points, so starting the computation is what contacts
            // the client with the given `pts` and `date`.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DifferenceCollector2(count, client, pts, date, diffs));
        }

        /// <summary>
        /// Loads all the pending differences and updates the local databases.
        /// </summary>
        /// <param name="updateState">Function to report the loading state.</param>
        /// <param name="client">The client used to interface with the API.</param>
        public static FSharpAsync<Unit> LoadDifferences(FSharpOption<FSharpFunc<FirstLoad.LoadingState, Unit>> updateState, MtProtoClient client)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LoadDifferencesStep(updateState, client));
        }

        public static FSharpAsync<Unit> fillUpdatesGap(int count)
        {
            // This trace line is written when `fillUpdatesGap` is called, not when the returned
            // computation starts, so it appears even if the computation is never run.
            Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Filling difference gap..."), Log.LogType.Trace);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new FillUpdatesGapStep(count));
        }

        /// <summary>
        /// Adapts `DialogMessageModule.map` to an F# function value, as `processMessages` needs for
        /// `SeqModule.Map`.
        /// </summary>
        internal sealed class MessageToDialogMapper : FSharpFunc<Message, DialogMessage>
        {
            internal MessageToDialogMapper()
            {
            }

            public override DialogMessage Invoke(Message msg)
            {
                return DialogMessageModule.map(msg);
            }
        }

        /// <summary>
        /// Does the same conversion as `MessageToDialogMapper`.
        /// </summary>
        internal sealed class DialogMessageMapper : FSharpFunc<Message, DialogMessage>
        {
            internal DialogMessageMapper()
            {
            }

            public override DialogMessage Invoke(Message message)
            {
                return DialogMessageModule.map(message);
            }
        }

        /// <summary>
        /// Choose-style filter: keeps only chats the current user still belongs to.
        /// </summary>
        internal sealed class ChatEntryFilter : FSharpFunc<Chat, FSharpOption<ChatEntry>>
        {
            internal ChatEntryFilter()
            {
            }

            public override FSharpOption<ChatEntry> Invoke(Chat chat)
            {
                // Any `Chat` case other than `ChatEntry` falls through to `None`.
                if (chat is Chat.ChatEntry entry)
                {
                    ChatEntry item = entry.Item;
                    if (!item.Left && !item.Kicked)
                    {
                        return FSharpOption<ChatEntry>.Some(item);
                    }
                }
                // `null` is how F# represents `None` for an option.
                return null;
            }
        }

        /// <summary>
        /// Returns an option so that users `UserModule.toUserEntry` cannot convert drop out of a
        /// choose.
        /// </summary>
        internal sealed class UserEntryConverter : FSharpFunc<global::MtProto.Api.Scheme.Common.User, FSharpOption<UserEntry>>
        {
            internal UserEntryConverter()
            {
            }

            public override FSharpOption<UserEntry> Invoke(global::MtProto.Api.Scheme.Common.User user)
            {
                return UserModule.toUserEntry(user);
            }
        }

        /// <summary>
        /// Key selector that groups or compares dialog messages by their `Peer` id.
        /// </summary>
        internal sealed class DialogMessagePeerSelector : FSharpFunc<DialogMessage, long>
        {
            internal DialogMessagePeerSelector()
            {
            }

            public override long Invoke(DialogMessage x)
            {
                return x.Peer;
            }
        }

        /// <summary>
        /// Picks out peers not yet known. With `knownPeers` = {1, 2}, a message with Peer 3 gives
        /// Some 3 and one with Peer 1 gives None.
        /// </summary>
        internal sealed class PeerNotInSetSelector : FSharpFunc<DialogMessage, FSharpOption<long>>
        {
            public FSharpSet<long> knownPeers;

            internal PeerNotInSetSelector(FSharpSet<long> knownPeers)
            {
                this.knownPeers = knownPeers;
            }

            public override FSharpOption<long> Invoke(DialogMessage x)
            {
                if (!SetModule.Contains(x.Peer, knownPeers))
                {
                    return FSharpOption<long>.Some(x.Peer);
                }
                return null;
            }
        }

        /// <summary>
        /// Enumerates every chat entry followed by every user entry as `PeerData`. The `state`
        /// values are 0 for not started, 1 and 2 while inside the chat loop, 3 and 4 while inside
        /// the user loop, and 5 for finished.
        /// </summary>
        internal sealed class PeerDataSequence : GeneratedSequenceBase<PeerData>
        {
            public IEnumerable<ChatEntry> chats;
            public IEnumerable<UserEntry> users;
            public IEnumerator<ChatEntry> chatEnumerator;
            public IEnumerator<UserEntry> userEnumerator;
            public int state;
            public PeerData current;

            public PeerDataSequence(IEnumerable<ChatEntry> chats, IEnumerable<UserEntry> users, IEnumerator<ChatEntry> chatEnumerator, IEnumerator<UserEntry> userEnumerator, int state, PeerData current)
            {
                this.chats = chats;
                this.users = users;
                this.chatEnumerator = chatEnumerator;
                this.userEnumerator = userEnumerator;
                this.state = state;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<PeerData> next)
            {
                // `step` chooses which block runs on this call, while `state` records where to
                // resume and what `Close` must dispose.
                int step = state;
                if (step == 0)
                {
                    chatEnumerator = chats.GetEnumerator();
                    // `state` is set to 1 as soon as the enumerator exists, so a failing
                    // `MoveNext` still leaves `Close` able to dispose it.
                    state = 1;
                    step = 2;
                }
                if (step == 2)
                {
                    if (chatEnumerator.MoveNext())
                    {
                        // `State` 2 makes the next call resume at the chat `MoveNext` instead of
                        // creating a new enumerator.
                        state = 2;
                        current = PeerData.OfChatEntry(chatEnumerator.Current);
                        return 1;
                    }
                    step = 1;
                }
                if (step == 1)
                {
                    // Marked finished before `Dispose`, so a throwing dispose is not attempted
                    // again by `Close`.
                    state = 5;
                    chatEnumerator?.Dispose();
                    chatEnumerator = null;
                    userEnumerator = users.GetEnumerator();
                    state = 3;
                    step = 4;
                }
                if (step == 4)
                {
                    if (userEnumerator.MoveNext())
                    {
                        state = 4;
                        current = PeerData.OfUserEntry(userEnumerator.Current);
                        return 1;
                    }
                    step = 3;
                }
                if (step == 3)
                {
                    state = 5;
                    userEnumerator?.Dispose();
                    userEnumerator = null;
                    state = 5;
                }
                // Returning 0 ends the sequence; returning 1 means `current` holds the next item.
                current = default;
                return 0;
            }

            /// <summary>
            /// Disposes whichever enumerator is still open and loops until `state` is 5. A dispose
            /// exception is kept and rethrown only after cleanup; if several occur, the last one is
            /// thrown.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (state != 5)
                {
                    try
                    {
                        switch (state)
                        {
                            case 1:
                            case 2:
                                state = 5;
                                chatEnumerator?.Dispose();
                                break;
                            case 3:
                            case 4:
                                state = 5;
                                userEnumerator?.Dispose();
                                break;
                        }
                        state = 5;
                        current = default;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            public override bool CheckClose
            {
                // True only in states 1 to 4, when an enumerator may still be open and `Close` has
                // work to do.
                get { return state >= 1 && state <= 4; }
            }

            public override PeerData LastGenerated
            {
                get { return current; }
            }

            public override IEnumerator<PeerData> GetFreshEnumerator()
            {
                // Each new enumeration starts again from `state` 0 over the same `chats` and
                // `users` sources, so they are read again each time.
                return new PeerDataSequence(chats, users, null, null, 0, default);
            }
        }

        /// <summary>
        /// Yields up to four storage computations in a fixed order: chats if there are any, users
        /// if there are any, peer data always, and default peers if `peersDontExist` is non-empty.
        /// For example, no chats, two users and an empty `peersDontExist` yield two items: the user
        /// store and the peer-data store.
        /// </summary>
        internal sealed class StorePeersSequence : GeneratedSequenceBase<FSharpAsync<Unit>>
        {
            public IEnumerable<ChatEntry> chats;
            public IEnumerable<UserEntry> users;
            public FSharpList<long> peersDontExist;
            public int state;
            public FSharpAsync<Unit> current;

            public StorePeersSequence(IEnumerable<ChatEntry> chats, IEnumerable<UserEntry> users, FSharpList<long> peersDontExist, int state, FSharpAsync<Unit> current)
            {
                this.chats = chats;
                this.users = users;
                this.peersDontExist = peersDontExist;
                this.state = state;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<FSharpAsync<Unit>> next)
            {
                int step = state;
                if (step == 0)
                {
                    step = 1;
                    // `IsEmpty` starts enumerating `chats`, and storing them enumerates it again,
                    // so the source must be enumerable more than once.
                    if (!SeqModule.IsEmpty(chats))
                    {
                        state = 1;
                        // Chat entries are wrapped back into the `Chat` union because
                        // `Chat.storeAsync` takes `Chat` values.
                        current = Messenger.Shared.Storage.Chat.storeAsync(SeqModule.Map(FuncConvert.FromFunc<ChatEntry, Chat>(Chat.NewChatEntry), chats));
                        return 1;
                    }
                }
                if (step == 1)
                {
                    step = 2;
                    if (!SeqModule.IsEmpty(users))
                    {
                        state = 2;
                        current = Messenger.Shared.Storage.User.storeAsync(users);
                        return 1;
                    }
                }
                if (step == 2)
                {
                    state = 3;
                    // Always yielded, even when both `chats` and `users` are empty; the sequence
                    // gives it both sources.
                    current = Messenger.Shared.Storage.PeerData.storeAsync(new PeerDataSequence(chats, users, null, null, 0, default));
                    return 1;
                }
                // Only reached when resuming from `state` 3. Resuming from `state` 4 matches no
                // block and ends the sequence.
                if (step == 3 && peersDontExist.Length > 0)
                {
                    state = 4;
                    current = Messenger.Shared.Storage.PeerInfo.createDefaultPeersNoStreamAsync(peersDontExist);
                    return 1;
                }
                state = 5;
                current = null;
                return 0;
            }

            public override void Close()
            {
                // Holds no enumerators, so closing only marks the sequence as finished.
                state = 5;
            }

            public override bool CheckClose
            {
                // False because there is never anything to dispose.
                get { return false; }
            }

            public override FSharpAsync<Unit> LastGenerated
            {
                get { return current; }
            }

            public override IEnumerator<FSharpAsync<Unit>> GetFreshEnumerator()
            {
                return new StorePeersSequence(chats, users, peersDontExist, 0, null);
            }
        }

        internal sealed class UnitAsyncReturner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal UnitAsyncReturner()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Completes at once; `null` is the runtime value of `Unit`.
                return ctxt.OnSuccess(null);
            }
        }

        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncFactory()
            {
            }

            /// <summary>
            /// Ignores its input and returns a computation that has already finished, which makes
            /// it usable as a no-op continuation for a bind.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync(new UnitAsyncReturner());
            }
        }

        internal sealed class AsyncBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncBindContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs `computation` in the given activation and then passes its result to
                // `binder` to get the next step.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        internal sealed class DialogMessagePeerKeySelector : FSharpFunc<DialogMessage, long>
        {
            internal DialogMessagePeerKeySelector()
            {
            }

            /// <summary>
            /// Has the same behaviour as `DialogMessagePeerSelector`.
            /// </summary>
            public override long Invoke(DialogMessage x)
            {
                return x.Peer;
            }
        }

        internal sealed class TupleSecondItemSelector : FSharpFunc<Tuple<long, long>, long>
        {
            internal TupleSecondItemSelector()
            {
            }

            /// <summary>
            /// For example, the pair (5, 9) gives 9.
            /// </summary>
            public override long Invoke(Tuple<long, long> pair)
            {
                return pair.Item2;
            }
        }

        /// <summary>
        /// Only forwards to the wrapped action; the behaviour is unchanged.
        /// </summary>
        internal sealed class ComposedOptionAction : FSharpFunc<FSharpOption<long>, Unit>
        {
            public FSharpFunc<FSharpOption<long>, Unit> action;

            internal ComposedOptionAction(FSharpFunc<FSharpOption<long>, Unit> action)
            {
                this.action = action;
            }

            public override Unit Invoke(FSharpOption<long> value)
            {
                return action.Invoke(value);
            }
        }

        internal sealed class CurriedPeerFunction : FSharpFunc<long, FSharpFunc<FSharpOption<long>, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<FSharpOption<long>, Unit>> factory;

            internal CurriedPeerFunction(FSharpFunc<long, FSharpFunc<FSharpOption<long>, Unit>> factory)
            {
                this.factory = factory;
            }

            /// <summary>
            /// `factory` is applied to the peer first, and its result is wrapped, so calling the
            /// result with an option is the same as calling `factory.Invoke(peer)` with it.
            /// </summary>
            public override FSharpFunc<FSharpOption<long>, Unit> Invoke(long peer)
            {
                FSharpFunc<FSharpOption<long>, Unit> action = factory.Invoke(peer);
                return new ComposedOptionAction(action);
            }
        }
    }
}
