/*
 * Processes an updates batch as a chain of F# async steps, each one an FSharpFunc object that
 * either wraps a computation with its continuation or forms the body of one stage. PeerStoreStep
 * runs first: it stores peer data built from the batch's user entries, then hands control to
 * UpdatesBatchLoop. That loop feeds each update in turn through UpdateHandler into Update.iter.
 * The same Dictionary<long, long> and gap-fill function are shared by every step of the batch. For
 * a new message whose id is in that dictionary, NewMessageUpdateHandler looks up the stored
 * message by its mapped random id, and MessageIdUpdateHandler then rewrites the stored id or falls
 * back to HandleUpdate.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using ApiMessage = MtProto.Api.Scheme.Common.Message;
using ApiUpdate = MtProto.Api.Scheme.Common.Update;
using ApiUser = MtProto.Api.Scheme.Common.User;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using DialogMessageModule = Messenger.Shared.SystemTypes.DialogMessageModule;
using UserModule = Messenger.Shared.SystemTypes.UserModule;
using MessageStore = Messenger.Shared.Storage.Message;
using PeerDataStore = Messenger.Shared.Storage.PeerData;
using StoredPeerData = Messenger.Shared.Storage.Types.PeerData;

namespace Messenger
{
    public static partial class Update
    {
        /// <summary>
        /// Passes the computation and the binder to AsyncPrimitives.Bind on the caller's
        /// activation, so the binder's workflow is built and started only after the computation has
        /// produced its unit result.
        /// </summary>
        internal sealed class BindActivationStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindActivationStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> context)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(context, computation, binder);
            }
        }

        /// <summary>
        /// Continuation that receives the result of looking up a message by random id; it keeps the
        /// original update, the server message entry and the random id so that either branch can
        /// act on them.
        /// </summary>
        internal sealed class MessageIdUpdateHandler : FSharpFunc<FSharpOption<DialogMessage>, FSharpAsync<Unit>>
        {
            public ApiUpdate update;
            public MessageEntry Message;
            public long randomId;

            internal MessageIdUpdateHandler(ApiUpdate update, MessageEntry message, long randomId)
            {
                this.update = update;
                this.Message = message;
                this.randomId = randomId;
            }

            /// <summary>
            /// In F# an absent option is null, so a non-null value means a message is already
            /// stored under the random id. In that case the stored record is re-keyed to the server
            /// id and CompletionAfterGapFill runs after it; otherwise the update goes through the
            /// normal HandleUpdate path.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpOption<DialogMessage> storedMessage)
            {
                if (storedMessage != null)
                {
                    // Builds a trace-level formatter for two integer placeholders; the resulting
                    // curried function is applied on the next line.
                    FSharpFunc<int, FSharpFunc<long, Unit>> log = Log.kprintf<FSharpFunc<int, FSharpFunc<long, Unit>>>(
                        Update.Tag,
                        new PrintfFormat<FSharpFunc<int, FSharpFunc<long, Unit>>, Unit, string, Unit, Tuple<int, long>>("UpdateNewMessage is skipped but UpdateMessageID is not processed. Processing UpdateMessageID with id %i and randomId %i..."),
                        Log.LogType.Trace);
                    // Arguments go in placeholder order, first the server message id and then the
                    // random id, matching the two %i in the format.
                    FSharpFunc<int, long>.InvokeFast<Unit>(new IntToPeerAdapter(log), Message.Id, randomId);
                    // Re-wraps the raw entry in the ApiMessage union case because
                    // DialogMessageModule.map takes the union, not the bare entry.
                    DialogMessage dialogMessage = DialogMessageModule.map(ApiMessage.NewMessageEntry(Message));
                    // Argument order is random id, then server id, then the converted message;
                    // swapping the two longs would compile but target the wrong record.
                    FSharpAsync<Unit> updateId = Update.updateMessageId(randomId, Message.Id, dialogMessage);
                    FSharpFunc<Unit, FSharpAsync<Unit>> completion = new CompletionAfterGapFill();
                    return AsyncPrimitives.MakeAsync<Unit>(new BindActivationStep(updateId, completion));
                }
                // HandleUpdate is called synchronously here, before the returned empty workflow is
                // started, so its side effects happen while the continuation is running.
                Update.HandleUpdate(update, null);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Same bind wrapper as above, but the first computation yields an optional dialog message,
        /// which the binder receives as its argument.
        /// </summary>
        internal sealed class AwaitStoredMessageStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<DialogMessage>> computation;
            public FSharpFunc<FSharpOption<DialogMessage>, FSharpAsync<Unit>> binder;

            internal AwaitStoredMessageStep(FSharpAsync<FSharpOption<DialogMessage>> computation, FSharpFunc<FSharpOption<DialogMessage>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> context)
            {
                return AsyncPrimitives.Bind<Unit, FSharpOption<DialogMessage>>(context, computation, binder);
            }
        }

        /// <summary>
        /// Decides whether an incoming update needs the message-id path. The map is keyed by server
        /// message id and holds the matching random id.
        /// </summary>
        internal sealed class NewMessageUpdateHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Dictionary<long, long> map;
            public ApiUpdate update;

            internal NewMessageUpdateHandler(Dictionary<long, long> map, ApiUpdate update)
            {
                this.map = map;
                this.update = update;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Both patterns must match: any other update kind, or a new-message update whose
                // message is not the entry case, skips to the HandleUpdate fallback below.
                if (update is ApiUpdate.UpdateNewMessage newMessage && newMessage.Item.Message is ApiMessage.MessageEntry messageCase)
                {
                    MessageEntry entry = messageCase.Item;
                    // Example: with map {42 → 9001}, an entry with Id 42 reads random id 9001,
                    // loads the stored message 9001 and passes the result to
                    // MessageIdUpdateHandler. An Id with no key falls through to the fallback.
                    if (map.ContainsKey(entry.Id))
                    {
                        long randomId = map[entry.Id];
                        FSharpAsync<FSharpOption<DialogMessage>> storedMessage = MessageStore.getByIdAsync(randomId);
                        FSharpFunc<FSharpOption<DialogMessage>, FSharpAsync<Unit>> handler = new MessageIdUpdateHandler(update, entry, randomId);
                        return AsyncPrimitives.MakeAsync<Unit>(new AwaitStoredMessageStep(storedMessage, handler));
                    }
                }
                Update.HandleUpdate(update, null);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Completes at once by calling OnSuccess with null, which is how the F# unit value is
        /// represented.
        /// </summary>
        internal sealed class CompletedUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompletedUnitStep()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> context)
            {
                return context.OnSuccess(null);
            }
        }

        /// <summary>
        /// Gives a continuation that ignores its input and returns the immediately-completing step
        /// above; used as the last binder so a chain ends with a unit result.
        /// </summary>
        internal sealed class CompletedUnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal CompletedUnitAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompletedUnitStep());
            }
        }

        /// <summary>
        /// Same computation-then-binder wrapper as BindActivationStep, typed for unit on both
        /// sides.
        /// </summary>
        internal sealed class BindUnitStep2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitStep2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> context)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(context, computation, binder);
            }
        }

        /// <summary>
        /// Selector that keeps only the ChatEntry case of Chat: it returns Some with the inner
        /// entry, and None (null) for every other case.
        /// </summary>
        internal sealed class ChatEntryFilter : FSharpFunc<Chat, FSharpOption<ChatEntry>>
        {
            internal ChatEntryFilter()
            {
            }

            public override FSharpOption<ChatEntry> Invoke(Chat chat)
            {
                if (chat is Chat.ChatEntry chatCase)
                {
                    return FSharpOption<ChatEntry>.Some(chatCase.Item);
                }
                return null;
            }
        }

        /// <summary>
        /// Converts a chat entry into the storage peer-data record through
        /// StoredPeerData.OfChatEntry.
        /// </summary>
        internal sealed class ChatEntryToPeerData : FSharpFunc<ChatEntry, StoredPeerData>
        {
            internal ChatEntryToPeerData()
            {
            }

            public override StoredPeerData Invoke(ChatEntry chat)
            {
                return StoredPeerData.OfChatEntry(chat);
            }
        }

        /// <summary>
        /// Delegates to UserModule.toUserEntry, so whether a user yields Some or None is decided
        /// there.
        /// </summary>
        internal sealed class UserToUserEntry : FSharpFunc<ApiUser, FSharpOption<UserEntry>>
        {
            internal UserToUserEntry()
            {
            }

            public override FSharpOption<UserEntry> Invoke(ApiUser user)
            {
                return UserModule.toUserEntry(user);
            }
        }

        /// <summary>
        /// Converts a user entry into the storage peer-data record; PeerStoreStep maps every user
        /// of the batch through it.
        /// </summary>
        internal sealed class UserEntryToPeerData2 : FSharpFunc<UserEntry, StoredPeerData>
        {
            internal UserEntryToPeerData2()
            {
            }

            public override StoredPeerData Invoke(UserEntry user)
            {
                return StoredPeerData.OfUserEntry(user);
            }
        }

        /// <summary>
        /// Another immediately-completing unit step, returning null as unit through OnSuccess.
        /// </summary>
        internal sealed class CompletedUnitStepAlt : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompletedUnitStepAlt()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> context)
            {
                return context.OnSuccess(null);
            }
        }

        /// <summary>
        /// Continuation used by UpdateHandler to end each per-update workflow with unit.
        /// </summary>
        internal sealed class CompletedUnitAsyncFactoryAlt : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal CompletedUnitAsyncFactoryAlt()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompletedUnitStepAlt());
            }
        }

        /// <summary>
        /// Bind wrapper that UpdateHandler uses to run Update.iter and then the completing
        /// continuation.
        /// </summary>
        internal sealed class BindUnitStepAlt : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitStepAlt(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> context)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(context, computation, binder);
            }
        }

        /// <summary>
        /// Loop body applied to a single update. It passes the shared map and gap-fill function to
        /// Update.iter, then binds a no-op completion so that the body returns unit only once iter
        /// has finished.
        /// </summary>
        internal sealed class UpdateHandler : FSharpFunc<ApiUpdate, FSharpAsync<Unit>>
        {
            public FSharpFunc<int, FSharpAsync<Unit>> fillGapFn;
            public Dictionary<long, long> map;

            internal UpdateHandler(FSharpFunc<int, FSharpAsync<Unit>> fillGapFn, Dictionary<long, long> map)
            {
                this.fillGapFn = fillGapFn;
                this.map = map;
            }

            public override FSharpAsync<Unit> Invoke(ApiUpdate update)
            {
                FSharpAsync<Unit> iteration = Update.iter(map, fillGapFn, update);
                FSharpFunc<Unit, FSharpAsync<Unit>> completion = new CompletedUnitAsyncFactoryAlt();
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitStepAlt(iteration, completion));
            }
        }

        /// <summary>
        /// Holds the state needed to walk the batch after its peers are stored.
        /// </summary>
        internal sealed class UpdatesBatchLoop : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpFunc<int, FSharpAsync<Unit>> fillGapFn;
            public Dictionary<long, long> map;
            public UpdatesEntry Batch;

            internal UpdatesBatchLoop(FSharpFunc<int, FSharpAsync<Unit>> fillGapFn, Dictionary<long, long> map, UpdatesEntry batch)
            {
                this.fillGapFn = fillGapFn;
                this.map = map;
                this.Batch = batch;
            }

            /// <summary>
            /// The async builder's For awaits each handler workflow before starting the next, so
            /// updates are handled one at a time in list order; an empty update list completes
            /// immediately.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.For<ApiUpdate>(Batch.Updates, new UpdateHandler(fillGapFn, map));
            }
        }

        /// <summary>
        /// Bind wrapper that PeerStoreStep uses to run the peer store and then the update loop.
        /// </summary>
        internal sealed class BindUnitStepSecond : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitStepSecond(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> context)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(context, computation, binder);
            }
        }

        /// <summary>
        /// Entry stage of the batch. It carries everything the loop needs, plus the user entries to
        /// be stored.
        /// </summary>
        internal sealed class PeerStoreStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpFunc<int, FSharpAsync<Unit>> fillGapFn;
            public Dictionary<long, long> map;
            public UpdatesEntry Batch;
            public IEnumerable<UserEntry> usersEntry;

            internal PeerStoreStep(FSharpFunc<int, FSharpAsync<Unit>> fillGapFn, Dictionary<long, long> map, UpdatesEntry batch, IEnumerable<UserEntry> usersEntry)
            {
                this.fillGapFn = fillGapFn;
                this.map = map;
                this.Batch = batch;
                this.usersEntry = usersEntry;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // SeqModule.Map is lazy, so each user entry is converted only when storeAsync
                // enumerates the sequence.
                FSharpAsync<Unit> storePeers = PeerDataStore.storeAsync(SeqModule.Map<UserEntry, StoredPeerData>(new UserEntryToPeerData2(), usersEntry));
                // The loop is bound after the store, so no update in the batch is processed until
                // the peer data has been written.
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new UpdatesBatchLoop(fillGapFn, map, Batch);
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitStepSecond(storePeers, next));
            }
        }

        /// <summary>
        /// Another unit-to-unit bind wrapper with the same behaviour: the binder runs only after
        /// the computation succeeds.
        /// </summary>
        internal sealed class BindUnitStepThird : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitStepThird(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> context)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(context, computation, binder);
            }
        }
    }
}
