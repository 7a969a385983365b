/*
 * Turns optional identifiers from a notification into one 64-bit peer id, and opens that peer's
 * chat in the background. getPeerId checks the channel, chat, user and encryption ids in that
 * order and maps the first one present with its own mapper class. If none is present, it falls
 * back to a check on the localization key. tryOpenChat starts a chain of async stages built from
 * the nested function classes: check whether a peer record exists, store one if it is missing, set
 * the focused message when an id is given, load the chat model, then publish a navigation message.
 * Each stage object holds the values or the next computation it needs, and the Bind classes join
 * each stage to the one after it.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
namespace Messenger
{
    /// <summary>
    /// Callers must write the class name when using its members, as in
    /// NotificationActions.getPeerId.
    /// </summary>
    [RequireQualifiedAccess]
    public static class NotificationActions
    {
        /// <summary>
        /// Fallback for getPeerId when no numeric id is present: it turns a matching localization
        /// key into a fixed peer id.
        /// </summary>
        [Serializable]
        internal sealed class EncryptedMessageLookup : FSharpFunc<string, FSharpOption<long>>
        {
            [DebuggerNonUserCode]
            internal EncryptedMessageLookup()
            {
            }

            /// <summary>
            /// Only the exact, case-sensitive string "ENCRYPTED_MESSAGE" matches. It yields
            /// -4294967296, whose upper 32 bits are all ones and whose lower 32 bits are zero. Any
            /// other key gives None, which is null here.
            /// </summary>
            public override FSharpOption<long> Invoke(string locKey)
            {
                if (string.Equals(locKey, "ENCRYPTED_MESSAGE"))
                {
                    return FSharpOption<long>.Some(-4294967296L);
                }

                return null;
            }
        }

        /// <summary>
        /// Deferred fallback passed to OrElseWith, so the key lookup runs only when none of the
        /// four ids produced a peer.
        /// </summary>
        [Serializable]
        internal sealed class LocKeyPeerLookup : FSharpFunc<Unit, FSharpOption<long>>
        {
            /// <summary>
            /// Optional key captured from getPeerId. If it is None, Bind returns None without
            /// calling the lookup.
            /// </summary>
            public FSharpOption<string> locKey;
            [DebuggerNonUserCode]
            internal LocKeyPeerLookup(FSharpOption<string> locKey)
            {
                this.locKey = locKey;
            }

            public override FSharpOption<long> Invoke(Unit unitVar0)
            {
                return OptionModule.Bind<string, long>(new EncryptedMessageLookup(), locKey);
            }
        }

        /// <summary>
        /// Combines a channel id with the constant 3 shifted left 32 bits. For example, a
        /// non-negative id 5 becomes 12884901893.
        /// </summary>
        [Serializable]
        internal sealed class ChannelPeerMapper : FSharpFunc<int, long>
        {
            [DebuggerNonUserCode]
            internal ChannelPeerMapper()
            {
            }

            public override long Invoke(int id)
            {
                // The int is widened to long before the OR, so the id stays in the lower 32 bits
                // and the constant fills the upper ones.
                return id | 12884901888L;
            }
        }

        /// <summary>
        /// Combines a chat id with the constant 2 shifted left 32 bits. For example, a non-negative
        /// id 5 becomes 8589934597.
        /// </summary>
        [Serializable]
        internal sealed class ChatPeerMapper : FSharpFunc<int, long>
        {
            [DebuggerNonUserCode]
            internal ChatPeerMapper()
            {
            }

            public override long Invoke(int id)
            {
                return id | 8589934592L;
            }
        }

        /// <summary>
        /// Combines a user id with the constant 1 shifted left 32 bits. For example, a non-negative
        /// id 5 becomes 4294967301.
        /// </summary>
        [Serializable]
        internal sealed class UserPeerMapper : FSharpFunc<int, long>
        {
            [DebuggerNonUserCode]
            internal UserPeerMapper()
            {
            }

            public override long Invoke(int id)
            {
                return id | 4294967296L;
            }
        }

        /// <summary>
        /// Unlike the other mappers, this one puts the id itself in the upper 32 bits and leaves
        /// the lower 32 bits zero.
        /// </summary>
        [Serializable]
        internal sealed class EncryptionPeerMapper : FSharpFunc<int, long>
        {
            [DebuggerNonUserCode]
            internal EncryptionPeerMapper()
            {
            }

            public override long Invoke(int ecr)
            {
                // The cast comes before the shift so that no bits are lost. For example, ecr 7
                // becomes 30064771072.
                return (long)ecr << 32;
            }
        }

        /// <summary>
        /// Chooser for getPeerId. It applies the paired mapper only when the optional id has a
        /// value, and gives None otherwise, so absent ids are skipped.
        /// </summary>
        [Serializable]
        internal sealed class TryMapPeerId : FSharpFunc<Tuple<FSharpOption<int>, FSharpFunc<int, long>>, FSharpOption<long>>
        {
            [DebuggerNonUserCode]
            internal TryMapPeerId()
            {
            }

            public override FSharpOption<long> Invoke(Tuple<FSharpOption<int>, FSharpFunc<int, long>> tupledArg)
            {
                return OptionModule.Map<int, long>(tupledArg.Item2, tupledArg.Item1);
            }
        }

        /// <summary>
        /// Completes at once with unit. It serves as the body of the no-op continuation that
        /// follows storing a new peer record.
        /// </summary>
        [Serializable]
        internal sealed class SucceedWithUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal SucceedWithUnit()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess((Unit)null);
            }
        }

        /// <summary>
        /// Binder used after storeAsync. It ignores the stored result and returns an async that
        /// finishes immediately.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new SucceedWithUnit());
            }
        }

        /// <summary>
        /// Runs computation first, then feeds its unit result to binder, and completes the caller's
        /// activation ctxt with the binder's outcome.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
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
        /// Completes at once with unit. It is the body of the no-op continuation that follows
        /// setFocusAsync.
        /// </summary>
        [Serializable]
        internal sealed class CompleteUnitActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompleteUnitActivation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess((Unit)null);
            }
        }

        /// <summary>
        /// Binder used after setFocusAsync, so the focus step finishes before the chat is loaded.
        /// </summary>
        [Serializable]
        internal sealed class DelayedUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal DelayedUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnitActivation());
            }
        }

        /// <summary>
        /// Same bind as BindUnitAsync, used for the focus-setting step in SetFocusThenOpen.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitAsyncWithContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindUnitAsyncWithContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Last stage: receives the loaded chat model and asks the app to show it.
        /// </summary>
        [Serializable]
        internal sealed class NavigateToChatPage : FSharpFunc<Messenger.Models.ChatPage.Model, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal NavigateToChatPage()
            {
            }

            public override FSharpAsync<Unit> Invoke(Messenger.Models.ChatPage.Model model)
            {
                // Publishes a PushAndBackToRoot navigation carrying a chat page for the model on
                // the shared AppEvents stream. Any subscribers of that stream handle the actual
                // page change.
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.NewPushAndBackToRoot(AppPage.NewChat(model))));
                // Nothing else follows the publish, so the stage ends with an empty async.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Waits for the chat model to load, then passes it to the navigation binder.
        /// </summary>
        [Serializable]
        internal sealed class BindChatModelAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Messenger.Models.ChatPage.Model> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.Models.ChatPage.Model, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindChatModelAsync(FSharpAsync<Messenger.Models.ChatPage.Model> computation, FSharpFunc<Messenger.Models.ChatPage.Model, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Messenger.Models.ChatPage.Model>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Stage that loads the chat model for peer and then navigates. It is wrapped in Delay so
        /// the load starts only when the chain reaches this stage.
        /// </summary>
        [Serializable]
        internal sealed class LoadChatModelAndNavigate : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public long peer;
            [DebuggerNonUserCode]
            internal LoadChatModelAndNavigate(long peer)
            {
                this.peer = peer;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Messenger.Models.ChatPage.Model> computation = Messenger.Storage.ChatStorage.createModelFromPeerIdAsync(peer);
                FSharpFunc<Messenger.Models.ChatPage.Model, FSharpAsync<Unit>> binder = new NavigateToChatPage();
                return AsyncPrimitives.MakeAsync<Unit>(new BindChatModelAsync(computation, binder));
            }
        }

        /// <summary>
        /// Binder that ignores the unit from the previous step and returns the delayed
        /// load-and-navigate computation. Because that computation is delayed, it starts only after
        /// the focus step is done.
        /// </summary>
        [Serializable]
        internal sealed class ReturnStoredComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnStoredComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs the optional focus step first, then the load-and-navigate step.
        /// </summary>
        [Serializable]
        internal sealed class SequenceUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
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
        /// Stage that runs after the peer record is known to exist. It sets the focused message if
        /// one was given, then opens the chat.
        /// </summary>
        [Serializable]
        internal sealed class SetFocusThenOpen : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpOption<int> msgId;
            public long peer;
            [DebuggerNonUserCode]
            internal SetFocusThenOpen(FSharpOption<int> msgId, long peer)
            {
                this.msgId = msgId;
                this.peer = peer;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> computation1;
                // A null option means no message id was given. In that case focusing is skipped
                // and the chain goes straight to loading the chat.
                if ((object)msgId != null)
                {
                    // The int message id is widened to long. The offset 0.0 and the flag true are
                    // passed as fixed values on every call.
                    FSharpAsync<Unit> computation = Messenger.Shared.Storage.PeerInfo.setFocusAsync(peer, (long)msgId.Value, 0.0, true);
                    FSharpFunc<Unit, FSharpAsync<Unit>> binder = new DelayedUnitAsync();
                    computation1 = AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsyncWithContinuation(computation, binder));
                }
                else
                {
                    computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LoadChatModelAndNavigate(peer));
                FSharpFunc<Unit, FSharpAsync<Unit>> part2 = new ReturnStoredComputation(computation2);
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitAsync(computation1, part2));
            }
        }

        /// <summary>
        /// Binder after the record check. It returns the delayed focus-and-open stage so that stage
        /// starts only after any store has finished.
        /// </summary>
        [Serializable]
        internal sealed class ReturnStoredComputationAfterCheck : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnStoredComputationAfterCheck(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs the optional store of a new peer record first, then the focus-and-open stage.
        /// </summary>
        [Serializable]
        internal sealed class SequenceUnitAsyncAfterCheck : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal SequenceUnitAsyncAfterCheck(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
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
        /// Receives the result of existsPeerInfo. When no record exists, it stores a new one before
        /// the later stages run.
        /// </summary>
        [Serializable]
        internal sealed class CreatePeerIfMissing : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public FSharpOption<int> msgId;
            public long peer;
            [DebuggerNonUserCode]
            internal CreatePeerIfMissing(FSharpOption<int> msgId, long peer)
            {
                this.msgId = msgId;
                this.peer = peer;
            }

            public override FSharpAsync<Unit> Invoke(bool exists)
            {
                FSharpAsync<Unit> computation1;
                if (!exists)
                {
                    Messenger.Shared.Storage.Types.PeerInfo empty = Messenger.Shared.Storage.Types.PeerInfo.Empty(peer);
                    // Copies every field of the default record for peer except the last
                    // constructor argument, which is set to true. Any other default stays
                    // unchanged.
                    Messenger.Shared.Storage.Types.PeerInfo peerInfo = new Messenger.Shared.Storage.Types.PeerInfo(empty.Id, empty.LastMessageId, empty.LastMessageDate, empty.LastFocusedMessageId, empty.LastFocusedOffset, empty.LastFocusedMessageAtStart, empty.ReadInbox, empty.ReadOutbox, empty.UnreadCount, empty.UnreadMark, true);
                    // The record is stored as a one-element list.
                    FSharpAsync<Unit> computation = Messenger.Shared.Storage.PeerInfo.storeAsync(FSharpList<Messenger.Shared.Storage.Types.PeerInfo>.Cons(peerInfo, FSharpList<Messenger.Shared.Storage.Types.PeerInfo>.Empty));
                    FSharpFunc<Unit, FSharpAsync<Unit>> binder = new UnitAsyncFactory();
                    computation1 = AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(computation, binder));
                }
                else
                {
                    // The record already exists, so this step does nothing and the chain moves on.
                    computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SetFocusThenOpen(msgId, peer));
                FSharpFunc<Unit, FSharpAsync<Unit>> part2 = new ReturnStoredComputationAfterCheck(computation2);
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitAsyncAfterCheck(computation1, part2));
            }
        }

        /// <summary>
        /// Waits for the existence check and passes its boolean result to CreatePeerIfMissing.
        /// </summary>
        [Serializable]
        internal sealed class BindExistsCheck : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<bool> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindExistsCheck(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// First stage of tryOpenChat. It asks storage whether a record exists for peer, then
        /// continues into CreatePeerIfMissing with the same msgId and peer.
        /// </summary>
        [Serializable]
        internal sealed class OpenChatAfterExistsCheck : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpOption<int> msgId;
            public long peer;
            [DebuggerNonUserCode]
            internal OpenChatAfterExistsCheck(FSharpOption<int> msgId, long peer)
            {
                this.msgId = msgId;
                this.peer = peer;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<bool> computation = Messenger.Shared.Storage.PeerInfo.Db.existsPeerInfo(peer);
                FSharpFunc<bool, FSharpAsync<Unit>> binder = new CreatePeerIfMissing(msgId, peer);
                return AsyncPrimitives.MakeAsync<Unit>(new BindExistsCheck(computation, binder));
            }
        }

        /// <summary>
        /// The list order sets the priority, and the first present id wins. For example, chatId
        /// Some 5 with userId Some 9 gives 8589934597 from the chat mapper. The localization key is
        /// checked only when all four ids are None. If the key does not match either, the result is
        /// None.
        /// </summary>
        public static FSharpOption<long> getPeerId(FSharpOption<int> channelId, FSharpOption<int> chatId, FSharpOption<int> userId, FSharpOption<int> encryptionId, FSharpOption<string> locKey)
        {
            LocKeyPeerLookup part2 = new LocKeyPeerLookup(locKey);
            FSharpList<Tuple<FSharpOption<int>, FSharpFunc<int, long>>> source = FSharpList<Tuple<FSharpOption<int>, FSharpFunc<int, long>>>.Cons(new Tuple<FSharpOption<int>, FSharpFunc<int, long>>(channelId, new ChannelPeerMapper()), FSharpList<Tuple<FSharpOption<int>, FSharpFunc<int, long>>>.Cons(new Tuple<FSharpOption<int>, FSharpFunc<int, long>>(chatId, new ChatPeerMapper()), FSharpList<Tuple<FSharpOption<int>, FSharpFunc<int, long>>>.Cons(new Tuple<FSharpOption<int>, FSharpFunc<int, long>>(userId, new UserPeerMapper()), FSharpList<Tuple<FSharpOption<int>, FSharpFunc<int, long>>>.Cons(new Tuple<FSharpOption<int>, FSharpFunc<int, long>>(encryptionId, new EncryptionPeerMapper()), FSharpList<Tuple<FSharpOption<int>, FSharpFunc<int, long>>>.Empty))));
            return OptionModule.OrElseWith<long>(part2, SeqModule.TryHead<long>(SeqModule.Choose<Tuple<FSharpOption<int>, FSharpFunc<int, long>>, long>(new TryMapPeerId(), source)));
        }

        /// <summary>
        /// Returns as soon as the chain is started, without waiting for it. Callers get no result
        /// and cannot observe when or whether navigation happens.
        /// </summary>
        public static void tryOpenChat(FSharpOption<int> msgId, long peer)
        {
            // Delay ensures the existence check does not start until the computation is started on
            // the next line.
            FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new OpenChatAfterExistsCheck(msgId, peer));
            // Passing null uses the default cancellation token.
            FSharpAsync.Start(computation, null);
        }
    }
}
