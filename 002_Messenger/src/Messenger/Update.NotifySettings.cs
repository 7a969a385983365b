/*
 * Applies an incoming notification-settings update to stored peer data and then announces it,
 * built from F# async pieces written as FSharpFunc subclasses. For a user, ApplyUserFullSettings
 * takes the optional stored UserFull, replaces only its notify settings and upserts it. For a
 * chat, ApplyChatFullSettings does the same through storeAsync, for the ChatFullEntry case only.
 * Each then adds a delayed publish onto Streams.NotificationSettings, keyed by the peer id with a
 * high bit set, so the publish runs after the store step finishes and runs even when nothing was
 * stored. The Bind and Sequence classes link one async to the next through AsyncPrimitives.Bind,
 * and the small completion classes supply an async that finishes at once with unit.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using StoredChatFull = Messenger.Shared.Storage.ChatFull;
using StoredUsersFull = Messenger.Shared.Storage.UsersFull;

namespace Messenger
{
    public static partial class Update
    {
        /// <summary>
        /// Curried two-argument function over NotifyPeer and PeerNotifySettings that delegates to
        /// Mapper; given the peer, it returns a PeerNotifyForwarder wrapped around Mapper's partial
        /// result rather than that result itself.
        /// </summary>
        internal sealed class NotifyPeerMapper : FSharpFunc<NotifyPeer, FSharpFunc<PeerNotifySettings, Unit>>
        {
            /// <summary>
            /// Inner curried function; Invoke calls it directly, so it must be non-null.
            /// </summary>
            public FSharpFunc<NotifyPeer, FSharpFunc<PeerNotifySettings, Unit>> Mapper;

            internal NotifyPeerMapper(FSharpFunc<NotifyPeer, FSharpFunc<PeerNotifySettings, Unit>> mapper)
            {
                Mapper = mapper;
            }

            public override FSharpFunc<PeerNotifySettings, Unit> Invoke(NotifyPeer peer)
            {
                // Partial application: Mapper receives only the peer here, and the settings
                // argument goes later to the returned function.
                FSharpFunc<PeerNotifySettings, Unit> forward = Mapper.Invoke(peer);
                return new PeerNotifyForwarder(forward);
            }
        }

        /// <summary>
        /// Async body that reports success at once; the F# unit value is null in .NET, hence
        /// OnSuccess(null).
        /// </summary>
        internal sealed class AsyncUnitCompletion2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal AsyncUnitCompletion2()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Binder that ignores its unit input and returns a fresh async that is already finished,
        /// so binding it after the user upsert adds no work.
        /// </summary>
        internal sealed class UnitAsyncFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncFactory2()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncUnitCompletion2());
            }
        }

        /// <summary>
        /// Async body that runs computation and then the async that binder returns; the whole
        /// finishes only when both have.
        /// </summary>
        internal sealed class BindAsyncUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAsyncUnit(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delayed body that pushes the user's new settings onto the shared notification-settings
        /// stream and then returns an empty async.
        /// </summary>
        internal sealed class PublishUserNotifySettings : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UpdateNotifySettings Settings;
            public PeerUser user;

            internal PublishUserNotifySettings(UpdateNotifySettings settings, PeerUser user)
            {
                Settings = settings;
                this.user = user;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                EventStream<Tuple<long, PeerNotifySettings>> stream = Streams.NotificationSettings.stream;
                // The widened id is ORed with 2^32, which sets bit 32; for example, UserId 5 gives
                // 4294967301. The chat path sets bit 33 instead, so a user and a chat that share a
                // non-negative id below 2^32 get different keys.
                long peerId = (long)user.UserId | 4294967296L;
                stream.Pub(new Tuple<long, PeerNotifySettings>(peerId, Settings.NotifySettings));
                // Zero is the empty async, so the publish step yields unit with no further work.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Binder that ignores the unit from the first step and returns a prebuilt computation;
        /// here it supplies the delayed publish so that it runs second.
        /// </summary>
        internal sealed class ReturnComputation4 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ReturnComputation4(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 to completion and then the async that part2 returns, which keeps the
        /// store-then-publish order strict.
        /// </summary>
        internal sealed class SequenceUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal SequenceUnitAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Takes the optional stored user record and builds an async that writes the new settings
        /// into it when present and publishes them in either case.
        /// </summary>
        internal sealed class ApplyUserFullSettings : FSharpFunc<FSharpOption<StoredUsersFull.UserFullData>, FSharpAsync<Unit>>
        {
            public UpdateNotifySettings Settings;
            public PeerUser user;

            internal ApplyUserFullSettings(UpdateNotifySettings settings, PeerUser user)
            {
                Settings = settings;
                this.user = user;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<StoredUsersFull.UserFullData> stored)
            {
                FSharpAsync<Unit> storeStep;
                // A null FSharpOption is None, so a missing record means nothing is written, but
                // the publish below still runs.
                if (stored != null)
                {
                    UserFull full = stored.Value.UserFull;
                    // Copies every field of the stored UserFull unchanged except NotifySettings,
                    // which takes the update's value. The arguments must keep the constructor's
                    // order, or fields of the same type would be swapped with no error.
                    UserFull updated = new UserFull(full.Blocked, full.PhoneCallsAvailable, full.PhoneCallsPrivate, full.CanPinMessage, full.HasScheduled, full.User, full.About, full.Settings, full.ProfilePhoto, Settings.NotifySettings, full.BotInfo, full.PinnedMsgId, full.CommonChatsCount, full.FolderId);
                    // Upserts a one-element list that holds only the rebuilt record.
                    FSharpAsync<Unit> upsert = StoredUsersFull.upsertAsync(FSharpList<UserFull>.Cons(updated, FSharpList<UserFull>.Empty));
                    storeStep = AsyncPrimitives.MakeAsync<Unit>(new BindAsyncUnit(upsert, new UnitAsyncFactory2()));
                }
                else
                {
                    storeStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // Delay stops the publish from firing while the chain is being built; the stream
                // push happens only when the combined async runs, after storeStep.
                FSharpAsync<Unit> publish = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PublishUserNotifySettings(Settings, user));
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitAsync(storeStep, new ReturnComputation4(publish)));
            }
        }

        /// <summary>
        /// Async body that awaits the optional stored user record and passes it to binder, None
        /// included; this is the input shape ApplyUserFullSettings takes.
        /// </summary>
        internal sealed class BindUserFullOption : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<StoredUsersFull.UserFullData>> computation;
            public FSharpFunc<FSharpOption<StoredUsersFull.UserFullData>, FSharpAsync<Unit>> binder;

            internal BindUserFullOption(FSharpAsync<FSharpOption<StoredUsersFull.UserFullData>> computation, FSharpFunc<FSharpOption<StoredUsersFull.UserFullData>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpOption<StoredUsersFull.UserFullData>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Completes at once with unit, which is null in .NET.
        /// </summary>
        internal sealed class CompleteUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteUnit()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Does the same job as UnitAsyncFactory2 on the chat path: a binder that returns an async
        /// that finishes at once.
        /// </summary>
        internal sealed class EmptyUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal EmptyUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnit());
            }
        }

        /// <summary>
        /// Runs the chat store computation and then the async from binder.
        /// </summary>
        internal sealed class BindUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delayed body that publishes the chat's new settings on the same stream the user path
        /// uses.
        /// </summary>
        internal sealed class PublishChatNotifySettings : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UpdateNotifySettings Settings;
            public PeerChat chat;

            internal PublishChatNotifySettings(UpdateNotifySettings settings, PeerChat chat)
            {
                Settings = settings;
                this.chat = chat;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                EventStream<Tuple<long, PeerNotifySettings>> stream = Streams.NotificationSettings.stream;
                // ChatId is ORed with 2^33 (8589934592), which sets bit 33; for example, ChatId 7
                // gives 8589934599.
                long peerId = (long)chat.ChatId | 8589934592L;
                stream.Pub(new Tuple<long, PeerNotifySettings>(peerId, Settings.NotifySettings));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Ignores the store step's unit and returns the delayed chat publish so that it runs
        /// second.
        /// </summary>
        internal sealed class ReturnChatComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ReturnChatComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences the chat store step before the publish through AsyncPrimitives.Bind.
        /// </summary>
        internal sealed class SequenceChatAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal SequenceChatAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Takes the optional stored chat value, writes the new settings into a ChatFullEntry case,
        /// stores the result under the chat id and then publishes.
        /// </summary>
        internal sealed class ApplyChatFullSettings : FSharpFunc<FSharpOption<ChatFull>, FSharpAsync<Unit>>
        {
            public UpdateNotifySettings Settings;
            public PeerChat chat;

            internal ApplyChatFullSettings(UpdateNotifySettings settings, PeerChat chat)
            {
                Settings = settings;
                this.chat = chat;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<ChatFull> stored)
            {
                FSharpAsync<Unit> storeStep;
                if (stored != null)
                {
                    ChatFull chatFull = stored.Value;
                    ChatFull updated;
                    // Only the ChatFullEntry case gets the new settings; any other case is stored
                    // back unchanged, yet the publish still sends the new settings.
                    if (chatFull is ChatFull.ChatFullEntry entryCase)
                    {
                        ChatFullEntry entry = entryCase.Item;
                        // Rebuilds the entry with every field copied except NotifySettings, then
                        // wraps it back in the ChatFullEntry case.
                        updated = ChatFull.NewChatFullEntry(new ChatFullEntry(entry.CanSetUsername, entry.HasScheduled, entry.Id, entry.About, entry.Participants, entry.ChatPhoto, Settings.NotifySettings, entry.ExportedInvite, entry.BotInfo, entry.PinnedMsgId, entry.FolderId));
                    }
                    else
                    {
                        updated = chatFull;
                    }

                    // The key is chat.ChatId from the update, not the entry's own Id.
                    FSharpAsync<Unit> store = StoredChatFull.storeAsync(chat.ChatId, updated);
                    storeStep = AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(store, new EmptyUnitAsync()));
                }
                else
                {
                    // For None, storage is skipped but the publish below still runs.
                    storeStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                FSharpAsync<Unit> publish = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PublishChatNotifySettings(Settings, chat));
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceChatAsync(storeStep, new ReturnChatComputation(publish)));
            }
        }

        /// <summary>
        /// Awaits the optional stored chat value and hands it to binder; this is the input shape
        /// ApplyChatFullSettings takes.
        /// </summary>
        internal sealed class BindChatFullOption : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<ChatFull>> computation;
            public FSharpFunc<FSharpOption<ChatFull>, FSharpAsync<Unit>> binder;

            internal BindChatFullOption(FSharpAsync<FSharpOption<ChatFull>> computation, FSharpFunc<FSharpOption<ChatFull>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpOption<ChatFull>>(ctxt, computation, binder);
            }
        }

        internal sealed partial class NotifySettingsHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The update this handler works with; the constructor sets it once.
            /// </summary>
            public UpdateNotifySettings Settings;

            internal NotifySettingsHandler(UpdateNotifySettings settings)
            {
                Settings = settings;
            }
        }
    }
}
