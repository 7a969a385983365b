/*
 * Handles short-form message updates as chains of asynchronous steps, where each class holds its
 * captured values and passes control to the next through Async bind. For a short message, a
 * boolean decides whether to go on. If it is true, the update is trace-logged with its text
 * masked, then expanded into a full message entry and a dialog message. The sender is then looked
 * up in local storage, a background fetch is started if the sender is absent, and the result is
 * handed to HandleShortAsNewMessage. The same Dictionary<long, long> map is passed unchanged
 * through every step to that handler and to Update.iter. Smaller functions log sent-message
 * updates, pick chat entries out of the Chat union, convert them to peer data, and run Update.iter
 * for one update followed by an immediate unit completion.
 */
#pragma warning disable 1182

namespace Messenger
{
    using MtProto.Api.Scheme.Common;
    using static Messenger.Shared.SystemTypes;
    using Messenger.Shared.Storage.Types;
    using Messenger.Shared;
    using System;
    using MtProto;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using Messenger.Shared.Storage;
    using System.Collections.Generic;
    using Microsoft.FSharp.Collections;

    public static partial class Update
    {
        internal sealed partial class StoredComputationThunk : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Ignores its unit argument and returns the computation captured when it was built, so
            /// the bind in UserLookupHandler runs the prepared store step instead of building a new
            /// one.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// When started, runs computation1 and, only if it succeeds, calls part2 with unit and runs
        /// the computation it returns; if computation1 fails or is cancelled, part2 is never
        /// reached.
        /// </summary>
        [Serializable]
        internal sealed class BindActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindActivation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed class UserLookupHandler : FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Never read or changed here; it is only forwarded to HandleShortAsNewMessage.
            /// </summary>
            public Dictionary<long, long> map;
            public MtProto.Api.Scheme.Common.UpdateShortMessage ShortMessage;
            /// <summary>
            /// The dialog message already built by BuildDialogMessage, forwarded unchanged to the
            /// store step.
            /// </summary>
            public Messenger.Shared.SystemTypes.DialogMessage msg;
            [System.Diagnostics.DebuggerNonUserCode]
            internal UserLookupHandler(Dictionary<long, long> map, MtProto.Api.Scheme.Common.UpdateShortMessage ShortMessage, Messenger.Shared.SystemTypes.DialogMessage msg)
            {
                this.map = map;
                this.ShortMessage = ShortMessage;
                this.msg = msg;
            }
            public override FSharpAsync<Unit> Invoke(FSharpOption<MtProto.Api.Scheme.Common.UserEntry> maybeUser)
            {
                FSharpAsync<Unit> lookup;
                // F# represents None as null, so this branch is the case where local storage has
                // no entry for the sender.
                if ((object)maybeUser == null)
                {
                    // Delay postpones creating the fetch computation until Start runs it.
                    FSharpAsync<Unit> fetchUser = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FetchShortMessageSender(ShortMessage));
                    // The fetch is started on its own with no cancellation token and is not
                    // awaited, so the store step below goes ahead without waiting for the sender
                    // to arrive.
                    FSharpAsync.Start(fetchUser, (FSharpOption<System.Threading.CancellationToken>)null);
                    lookup = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // A known sender needs no extra work; both branches yield Zero so the bind
                    // below has the same shape either way.
                    lookup = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // Delay postpones building HandleShortAsNewMessage's computation until the bind
                // reaches it, which is after the lookup branch has run.
                FSharpAsync<Unit> store = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new HandleShortAsNewMessage(map, ShortMessage, msg));
                FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new StoredComputationThunk(store);
                // Runs the lookup branch first and then the store step; the result is unit.
                return AsyncPrimitives.MakeAsync<Unit>(new BindActivation(lookup, continuation));
            }
        }

        [Serializable]
        internal sealed class BindUserLookup : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>, FSharpAsync<Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindUserLookup(FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>> computation, FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs the lookup and passes its option result to UserLookupHandler.Invoke.
                return AsyncPrimitives.Bind<Unit, FSharpOption<MtProto.Api.Scheme.Common.UserEntry>>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class BuildDialogMessage : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Dictionary<long, long> map;
            public MtProto.Api.Scheme.Common.UpdateShortMessage ShortMessage;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BuildDialogMessage(Dictionary<long, long> map, MtProto.Api.Scheme.Common.UpdateShortMessage ShortMessage)
            {
                this.map = map;
                this.ShortMessage = ShortMessage;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Read from the current config on each invocation, so the to-peer reflects the
                // configuration at the moment the update is processed.
                int selfId = Messenger.Shared.Config.Current.SelfId;
                // Copies the first four flags from the short message and sets the next four to
                // false. The from id is Some(UserId). The to-peer is selfId widened to long with
                // bit 32 set, so selfId 5 gives 0x100000005 = 4294967301. Media and reply markup
                // are None, entities are copied, and the remaining options are None.
                MtProto.Api.Scheme.Common.MessageEntry entry = new MtProto.Api.Scheme.Common.MessageEntry(
                    ShortMessage.Out, ShortMessage.Mentioned, ShortMessage.MediaUnread, ShortMessage.Silent,
                    false, false, false, false,
                    ShortMessage.Id, FSharpOption<int>.Some(ShortMessage.UserId),
                    Messenger.Shared.SystemTypes.Peer.toPeer(selfId | 0x100000000),
                    ShortMessage.FwdFrom, ShortMessage.ViaBotId, ShortMessage.ReplyToMsgId,
                    ShortMessage.Date, ShortMessage.Message,
                    (FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>)null,
                    (FSharpOption<MtProto.Api.Scheme.Common.ReplyMarkup>)null,
                    ShortMessage.Entities,
                    (FSharpOption<int>)null,
                    (FSharpOption<int>)null,
                    (FSharpOption<string>)null,
                    (FSharpOption<long>)null,
                    (FSharpOption<MtProto.Api.Scheme.Common.RestrictionReason[]>)null);

                // UserId is widened to long before the same bit is set, for example 7 |
                // 0x100000000 = 4294967303.
                long userId = ShortMessage.UserId;
                // The dialog message has the short message's id and None as its second field. Its
                // key is the widened sender id with bit 32 set, its status is Sent, and it wraps
                // the entry in the MessageEntry case.
                Messenger.Shared.SystemTypes.DialogMessage dialogMessage = new Messenger.Shared.SystemTypes.DialogMessage(ShortMessage.Id, (FSharpOption<long>)null, userId | 0x100000000, Messenger.Shared.SystemTypes.SentStatus.Sent, MtProto.Api.Scheme.Common.Message.NewMessageEntry(entry));

                // Fixed trace text with no arguments, logged before each lookup.
                Log.kprintf<Unit>(Update.Tag, new PrintfFormat<Unit, Unit, string, Unit>("Getting user on  UpdateShortMessage "), Log.LogType.Trace);
                // The lookup uses the raw UserId without bit 32, unlike the dialog key built
                // above.
                FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>> userLookup = Messenger.Shared.Storage.User.getAsync(ShortMessage.UserId);
                FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>, FSharpAsync<Unit>> continuation = new UserLookupHandler(map, ShortMessage, dialogMessage);
                // The dialog message is built eagerly here; only the lookup and the steps after it
                // are deferred to the returned computation.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUserLookup(userLookup, continuation));
            }
        }

        [Serializable]
        internal sealed class StoredComputationWrapper : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [System.Diagnostics.DebuggerNonUserCode]
            internal StoredComputationWrapper(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }
            /// <summary>
            /// Ignores the unit argument and returns the stored computation, which is the delayed
            /// BuildDialogMessage step.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        [Serializable]
        internal sealed class SequenceActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [System.Diagnostics.DebuggerNonUserCode]
            internal SequenceActivation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            /// <summary>
            /// Runs computation1 and then, only if it succeeds, the computation produced by part2;
            /// used to put the log step before building.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed class ShortMessageFlagHandler : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public Dictionary<long, long> map;
            public MtProto.Api.Scheme.Common.UpdateShortMessage ShortMessage;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ShortMessageFlagHandler(Dictionary<long, long> map, MtProto.Api.Scheme.Common.UpdateShortMessage ShortMessage)
            {
                this.map = map;
                this.ShortMessage = ShortMessage;
            }
            /// <summary>
            /// When shouldProcess is false, nothing is logged, built, looked up or stored.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(bool shouldProcess)
            {
                if (shouldProcess)
                {
                    FSharpAsync<Unit> logStep;
                    // The masked copy is built only when logging is on. It keeps every field
                    // except Message, which becomes "<private>", so the message text never reaches
                    // the log.
                    if (Log.Internal.logsEnabled)
                    {
                        Log.kprintf<FSharpFunc<MtProto.Api.Scheme.Common.UpdateShortMessage, Unit>>(Update.Tag, new PrintfFormat<FSharpFunc<MtProto.Api.Scheme.Common.UpdateShortMessage, Unit>, Unit, string, Unit, MtProto.Api.Scheme.Common.UpdateShortMessage>("Update short message %A"), Log.LogType.Trace).Invoke(new MtProto.Api.Scheme.Common.UpdateShortMessage(ShortMessage.Out, ShortMessage.Mentioned, ShortMessage.MediaUnread, ShortMessage.Silent, ShortMessage.Id, ShortMessage.UserId, "<private>", ShortMessage.Pts, ShortMessage.PtsCount, ShortMessage.Date, ShortMessage.FwdFrom, ShortMessage.ViaBotId, ShortMessage.ReplyToMsgId, ShortMessage.Entities));
                        // Logging is synchronous, so the step that follows is just Zero.
                        logStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                    else
                    {
                        logStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }

                    // Delay means selfId and the dialog message are read and built only after the
                    // log step has run.
                    FSharpAsync<Unit> build = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new BuildDialogMessage(map, ShortMessage));
                    FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new StoredComputationWrapper(build);
                    // Sequences the log step before the build step and returns one computation of
                    // unit.
                    return AsyncPrimitives.MakeAsync<Unit>(new SequenceActivation(logStep, continuation));
                }

                // Skipped updates complete at once with unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class BindBoolCondition : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<bool> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindBoolCondition(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs the boolean computation and passes its value to the binder, for example
                // ShortMessageFlagHandler.
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class LogShortSentMessage : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public MtProto.Api.Scheme.Common.UpdateShortSentMessage ShortSentMessage;
            [System.Diagnostics.DebuggerNonUserCode]
            internal LogShortSentMessage(MtProto.Api.Scheme.Common.UpdateShortSentMessage ShortSentMessage)
            {
                this.ShortSentMessage = ShortSentMessage;
            }
            /// <summary>
            /// The boolean result is ignored. The whole ShortSentMessage is logged at trace level
            /// with %A, and the step then completes.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(bool result)
            {
                Log.kprintf<FSharpFunc<MtProto.Api.Scheme.Common.UpdateShortSentMessage, Unit>>(Update.Tag, new PrintfFormat<FSharpFunc<MtProto.Api.Scheme.Common.UpdateShortSentMessage, Unit>, Unit, string, Unit, MtProto.Api.Scheme.Common.UpdateShortSentMessage>("UpdateShortSentMessage invoked %A"), Log.LogType.Trace).Invoke(ShortSentMessage);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class BindBoolContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<bool> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindBoolContinuation(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Same bind shape as BindBoolCondition: the boolean result is passed to the binder
                // once the computation succeeds.
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class CombinedChatFilter : FSharpFunc<MtProto.Api.Scheme.Common.Chat, FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal CombinedChatFilter()
            {
            }
            /// <summary>
            /// Chooses the plain ChatEntry case of Chat and returns Some of its payload.
            /// </summary>
            public override FSharpOption<MtProto.Api.Scheme.Common.ChatEntry> Invoke(MtProto.Api.Scheme.Common.Chat chat)
            {
                // The tag check comes before the cast, so the cast cannot fail.
                if (chat.Tag == MtProto.Api.Scheme.Common.Chat.Tags.ChatEntry)
                {
                    MtProto.Api.Scheme.Common.Chat.ChatEntry chatEntry = (MtProto.Api.Scheme.Common.Chat.ChatEntry)(object)chat;
                    return FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>.Some(chatEntry.Item);
                }

                // null is None, so every other Chat case is dropped by a choose-style caller.
                return null;
            }
        }

        [Serializable]
        internal sealed class ToPeerData : FSharpFunc<MtProto.Api.Scheme.Common.ChatEntry, Messenger.Shared.Storage.Types.PeerData>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ToPeerData()
            {
            }
            public override Messenger.Shared.Storage.Types.PeerData Invoke(MtProto.Api.Scheme.Common.ChatEntry chatEntry)
            {
                // Converts one chat entry to storage peer data through PeerData.OfChatEntry; it
                // keeps no state between calls.
                return Messenger.Shared.Storage.Types.PeerData.OfChatEntry(chatEntry);
            }
        }

        [Serializable]
        internal sealed class CompleteUnit2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal CompleteUnit2()
            {
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Completes at once with unit, which F# represents as null; nothing runs
                // asynchronously.
                return ctxt.OnSuccess((Unit)null);
            }
        }

        [Serializable]
        internal sealed class UnitAsyncFactory4 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal UnitAsyncFactory4()
            {
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Each call builds a new computation that completes immediately with unit.
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnit2());
            }
        }

        [Serializable]
        internal sealed class SequenceUnitBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal SequenceUnitBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs computation and then the binder's result, used after each update's handler.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class ProcessUpdate : FSharpFunc<MtProto.Api.Scheme.Common.Update, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Gap-filling function taking an int, passed to Update.iter unchanged for each update.
            /// </summary>
            public FSharpFunc<int, FSharpAsync<Unit>> fillGapFn;
            /// <summary>
            /// Same map shared by all updates handled through this instance.
            /// </summary>
            public Dictionary<long, long> map;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ProcessUpdate(FSharpFunc<int, FSharpAsync<Unit>> fillGapFn, Dictionary<long, long> map)
            {
                this.fillGapFn = fillGapFn;
                this.map = map;
            }
            public override FSharpAsync<Unit> Invoke(MtProto.Api.Scheme.Common.Update update)
            {
                // Update.iter builds the handling computation for this one update using the shared
                // map and gap filler.
                FSharpAsync<Unit> handle = Update.iter(map, fillGapFn, update);
                FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new UnitAsyncFactory4();
                // The continuation only completes with unit, so the result succeeds or fails
                // exactly as the handling computation does.
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitBind(handle, continuation));
            }
        }
    }
}
