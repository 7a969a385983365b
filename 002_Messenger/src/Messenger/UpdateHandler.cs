/*
 * Handles two kinds of server updates, a chat participant being removed and a user being blocked
 * or unblocked, as chains of F# async continuations. Each Handle class is the body of a delayed
 * async: it creates one storage async and pairs it with a step object that builds the next async
 * once the first succeeds, and the Bind classes join each pair through AsyncPrimitives.Bind. When
 * the removed participant is the current account, the chat's messages, then its chat record, then
 * its participant rows are deleted before RemovePeerInfoAsync runs. When another user is removed,
 * only that user's participant row is deleted. For a block update, the cached full user record is
 * rewritten if one exists, and the new state is then published on a stream.
 */
using System;
using Messenger.Shared.Storage;
using MtProto.Api.Scheme.Common;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using UserTuple = System.Tuple<int, bool>;
using UsersFullData = Messenger.Shared.Storage.UsersFull.UserFullData;

namespace Messenger
{
    /// handle top level server Update objects
    public static partial class Update
    {
        internal sealed partial class BindAsyncFirst : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Binds computation to binder inside the activation ctxt, so binder starts only after
            /// computation succeeds; DeleteParticipantsStep uses it to run the bulk participant
            /// delete before RemovePeerInfoAsync.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Third step of the self-removal chain, run after the chat record is deleted: it removes
        /// all participant rows stored under peerId, then continues with RemovePeerInfoAsync.
        /// </summary>
        [Serializable]
        internal sealed class DeleteParticipantsStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UpdateChatParticipantDelete ParticipantDelete;
            /// <summary>
            /// Derived once in HandleParticipantDelete and passed from step to step, so every
            /// peer-keyed delete uses the same key.
            /// </summary>
            public long peerId;

            internal DeleteParticipantsStep(UpdateChatParticipantDelete participantDelete, long peerId)
            {
                this.ParticipantDelete = participantDelete;
                this.peerId = peerId;
            }

            /// <summary>
            /// The unit argument is the previous step's result and is ignored.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Creating the async does not start it; it runs when the enclosing bind starts the
                // returned async.
                FSharpAsync<Unit> deleteParticipants = CommunicationParticipants.deleteAllAsync(peerId);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new RemovePeerInfoAsync(ParticipantDelete, peerId);
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncFirst(deleteParticipants, next));
            }
        }

        /// <summary>
        /// Joins the chat delete with DeleteParticipantsStep.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncSecond : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAsyncSecond(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Second step of the self-removal chain, run after all messages are gone: deletes the chat
        /// record and hands off to DeleteParticipantsStep.
        /// </summary>
        [Serializable]
        internal sealed class DeleteChatStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UpdateChatParticipantDelete ParticipantDelete;
            public long peerId;

            internal DeleteChatStep(UpdateChatParticipantDelete participantDelete, long peerId)
            {
                this.ParticipantDelete = participantDelete;
                this.peerId = peerId;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Chat storage is keyed by the raw ChatId, while the message and participant
                // deletes use peerId.
                FSharpAsync<Unit> deleteChat = Messenger.Shared.Storage.Chat.deleteChatAsync(ParticipantDelete.ChatId);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new DeleteParticipantsStep(ParticipantDelete, peerId);
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncSecond(deleteChat, next));
            }
        }

        /// <summary>
        /// Joins the bulk message delete with DeleteChatStep, forming the first link of the
        /// self-removal chain.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncThird : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAsyncThird(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// An async body that succeeds at once; null is how the F# unit value is represented, so
        /// OnSuccess(null) reports completion with no result.
        /// </summary>
        [Serializable]
        internal sealed class CompleteUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteUnitAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// A binder that ignores its input and returns an already-completed async, so a chain ends
        /// right after a single storage call.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncProducer : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncProducer()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnitAsync());
            }
        }

        /// <summary>
        /// Joins the single participant delete with UnitAsyncProducer, so the handler's async
        /// finishes when that delete finishes.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncFourth : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAsyncFourth(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Entry body for an UpdateChatParticipantDelete. It branches on whether the removed user
        /// is the current account, comparing against Config.Current.SelfId.
        /// </summary>
        [Serializable]
        internal sealed class HandleParticipantDelete : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UpdateChatParticipantDelete ParticipantDelete;

            internal HandleParticipantDelete(UpdateChatParticipantDelete participantDelete)
            {
                this.ParticipantDelete = participantDelete;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // The current account itself was removed, so local data for the chat is dropped in
                // this order: messages, chat record, participants, then RemovePeerInfoAsync.
                if (ParticipantDelete.UserId == Messenger.Shared.Config.Current.SelfId) {
                    // The OR sets bit 33 and leaves the other bits unchanged. For example, ChatId
                    // 5 gives 5 | 8589934592 = 8589934597.
                    long peerId = ParticipantDelete.ChatId | 8589934592L;
                    FSharpAsync<Unit> deleteMessages = Messenger.Shared.Storage.Message.deleteAllAsync(peerId);
                    FSharpFunc<Unit, FSharpAsync<Unit>> next = new DeleteChatStep(ParticipantDelete, peerId);
                    return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncThird(deleteMessages, next));
                }
                // Another user was removed: the whole update is logged at trace level (formatted
                // with %A), and only that user's participant row is deleted, leaving messages and
                // the chat record in place.
                Log.kprintf<FSharpFunc<UpdateChatParticipantDelete, Unit>>(Update.Tag, new PrintfFormat<FSharpFunc<UpdateChatParticipantDelete, Unit>, Unit, string, Unit, UpdateChatParticipantDelete>("UpdateChatParticipantDelete %A - not self"), Log.LogType.Trace).Invoke(ParticipantDelete);
                // Uses the same peer key derivation as the self branch, computed inline here.
                FSharpAsync<Unit> deleteParticipant = CommunicationParticipants.deleteAsync(ParticipantDelete.ChatId | 8589934592L, ParticipantDelete.UserId);
                FSharpFunc<Unit, FSharpAsync<Unit>> done = new UnitAsyncProducer();
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncFourth(deleteParticipant, done));
            }
        }

        /// <summary>
        /// The same immediate-success body as CompleteUnitAsync, used by the block-update chain.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnitAsync2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompletedUnitAsync2()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Ends the upsert branch of UpdateUserFullBlocked with a completed async.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompletedUnitAsync2());
            }
        }

        /// <summary>
        /// Joins the full-user upsert with UnitAsyncFactory.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncFifth : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAsyncFifth(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// The delayed body that runs last in the block chain; it pushes a (user id, is blocked)
        /// tuple onto the blocked-user stream.
        /// </summary>
        [Serializable]
        internal sealed class PublishUserBlockedEvent : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UpdateUserBlocked UserBlocked;

            internal PublishUserBlockedEvent(UpdateUserBlocked userBlocked)
            {
                this.UserBlocked = userBlocked;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                var stream = Streams.User.blockedUserStream;
                int userId = UserBlocked.UserId;
                Bool blocked = UserBlocked.Blocked;
                Bool boolTrue = Bool.BoolTrue;
                // The scheme Bool is compared with BoolTrue using F# generic equality, so any
                // value other than BoolTrue is published as false.
                stream.Pub(new UserTuple(userId, blocked.Equals((object)boolTrue, LanguagePrimitives.GenericEqualityComparer)));
                // Zero completes at once; the Pub above runs synchronously when this body is
                // invoked, and Delay postpones that until the sequence reaches it.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// A binder that ignores the unit result and returns a prebuilt async, which gives plain
        /// sequencing of two asyncs.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation3 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ReturnComputation3(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 to completion and then the async that part2 returns; here it makes
        /// publishing wait for the store step.
        /// </summary>
        [Serializable]
        internal sealed class SequenceAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal SequenceAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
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
        /// Binder that receives the result of the full-user lookup. It stores the new blocked flag
        /// when a cached record exists, and then publishes the event in either case.
        /// </summary>
        [Serializable]
        internal sealed class UpdateUserFullBlocked : FSharpFunc<FSharpOption<UsersFullData>, FSharpAsync<Unit>>
        {
            public UpdateUserBlocked UserBlocked;

            internal UpdateUserFullBlocked(UpdateUserBlocked userBlocked)
            {
                this.UserBlocked = userBlocked;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<UsersFullData> userFullData)
            {
                FSharpAsync<Unit> storeStep;
                // F# None is represented as null, so a non-null option means a cached record was
                // found. With no record nothing is stored, but the event is still published.
                if (userFullData != null) {
                    UserFull full = userFullData.Value.UserFull;
                    // Builds a new UserFull from the cached one, copying every field except the
                    // first constructor argument, which takes Bool.toBoolean of the update's
                    // Blocked value. It is passed to upsertAsync as a one-element list.
                    FSharpAsync<Unit> upsert = UsersFull.upsertAsync(FSharpList<UserFull>.Cons(new UserFull(MtProto.Api.Scheme.Common.Bool.toBoolean(UserBlocked.Blocked), full.PhoneCallsAvailable, full.PhoneCallsPrivate, full.CanPinMessage, full.HasScheduled, full.User, full.About, full.Settings, full.ProfilePhoto, full.NotifySettings, full.BotInfo, full.PinnedMsgId, full.CommonChatsCount, full.FolderId), FSharpList<UserFull>.Empty));
                    FSharpFunc<Unit, FSharpAsync<Unit>> done = new UnitAsyncFactory();
                    storeStep = AsyncPrimitives.MakeAsync<Unit>(new BindAsyncFifth(upsert, done));
                } else {
                    storeStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Delay keeps Pub from running while the chain is being built; it runs only after
                // storeStep completes.
                FSharpAsync<Unit> publish = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PublishUserBlockedEvent(UserBlocked));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ReturnComputation3(publish);
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceAsync(storeStep, next));
            }
        }

        /// <summary>
        /// Binds the lookup to UpdateUserFullBlocked. Unlike the other bind classes, its
        /// computation yields an option rather than unit.
        /// </summary>
        [Serializable]
        internal sealed class BindUserFullLookup : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<UsersFullData>> computation;
            public FSharpFunc<FSharpOption<UsersFullData>, FSharpAsync<Unit>> binder;

            internal BindUserFullLookup(FSharpAsync<FSharpOption<UsersFullData>> computation, FSharpFunc<FSharpOption<UsersFullData>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpOption<UsersFullData>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry body for an UpdateUserBlocked. It looks up the full user by UserId, and the rest
        /// of the chain lives in UpdateUserFullBlocked.
        /// </summary>
        [Serializable]
        internal sealed class HandleUserBlocked : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UpdateUserBlocked UserBlocked;

            internal HandleUserBlocked(UpdateUserBlocked userBlocked)
            {
                this.UserBlocked = userBlocked;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                FSharpAsync<FSharpOption<UsersFullData>> lookup = UsersFull.getAsync(UserBlocked.UserId);
                FSharpFunc<FSharpOption<UsersFullData>, FSharpAsync<Unit>> next = new UpdateUserFullBlocked(UserBlocked);
                return AsyncPrimitives.MakeAsync<Unit>(new BindUserFullLookup(lookup, next));
            }
        }

        /// <summary>
        /// Wraps a function on PeerNotifySettings and calls it with the same argument, returning
        /// its result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class PeerNotifyForwarder : FSharpFunc<PeerNotifySettings, Unit>
        {
            public FSharpFunc<PeerNotifySettings, Unit> Inner;

            internal PeerNotifyForwarder(FSharpFunc<PeerNotifySettings, Unit> inner)
            {
                this.Inner = inner;
            }

            public override Unit Invoke(PeerNotifySettings settings)
            {
                return Inner.Invoke(settings);
            }
        }
    }
}
