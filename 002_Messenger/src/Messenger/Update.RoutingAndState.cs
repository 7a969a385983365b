/*
 * Routes each incoming server update container by its tag to asynchronous handling, and supplies
 * the small async building blocks used when a sequence gap must be filled. Single-message short
 * variants go through Update.ifUpdateShort with their pts and pts count, and the resulting bool is
 * bound to a per-variant continuation. Container variants first store their raw chat list, then
 * continue with the filtered chat entries. Gap handling reports the gap, runs the supplied fill
 * function with the gap size and then completes with false. A separate static holder starts one
 * mailbox processor for update work and resolves a notification presenter when its type
 * initializer runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared.Storage;
using Messenger.Platform;

namespace Messenger
{
    public static partial class Update
    {
        internal sealed partial class UpdateHandler2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Each branch returns a computation made of a first async step bound to a continuation
            /// object that carries the captured map, fillGapFn and the unwrapped payload.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                switch (update.Tag)
                {
                    case MtProto.Api.Scheme.Common.Updates.Tags.UpdateShort:
                    {
                        var updatesShort = ((MtProto.Api.Scheme.Common.Updates.UpdateShort) update).Item;
                        Log.kprintf<FSharpFunc<MtProto.Api.Scheme.Common.UpdateShort, Unit>>(Update.Tag,
                                new PrintfFormat<FSharpFunc<MtProto.Api.Scheme.Common.UpdateShort, Unit>, Unit, string, Unit, MtProto.Api.Scheme.Common.UpdateShort>("UpdateShort: %A"),
                                Log.LogType.Trace)
                            .Invoke(updatesShort);
                        // The single inner update is processed by Update.iter with the same map
                        // and gap-fill function; binding it to the completed-unit factory makes
                        // the branch finish with unit once iter finishes.
                        FSharpAsync<Unit> computation = Update.iter(map, fillGapFn, updatesShort.Update);
                        FSharpFunc<Unit, FSharpAsync<Unit>> binder = new CompletedUnitAsyncFactory();
                        return AsyncPrimitives.MakeAsync<Unit>(new BindUnitStep2(computation, binder));
                    }
                    case MtProto.Api.Scheme.Common.Updates.Tags.UpdatesEntry:
                    {
                        var updatesEntry = ((MtProto.Api.Scheme.Common.Updates.UpdatesEntry) update).Item;
                        // Choose keeps only the chats the filter maps to a ChatEntry and is lazy;
                        // Cache makes that filtering run at most once even if the continuation
                        // enumerates the sequence several times.
                        IEnumerable<MtProto.Api.Scheme.Common.ChatEntry> chats =
                            SeqModule.Cache(
                                SeqModule.Choose<MtProto.Api.Scheme.Common.Chat, MtProto.Api.Scheme.Common.ChatEntry>(
                                    new ChatEntryFilter(), updatesEntry.Chats));
                        // The full chat list is stored first, and the continuation, which gets the
                        // filtered entries separately, runs only after the store completes.
                        FSharpAsync<Unit> computation = Chat.storeAsync(updatesEntry.Chats);
                        FSharpFunc<Unit, FSharpAsync<Unit>> binder = new UpdatesEntryContinuation(fillGapFn, map, updatesEntry, chats);
                        return AsyncPrimitives.MakeAsync<Unit>(new UpdatesEntryAsync(computation, binder));
                    }
                    case MtProto.Api.Scheme.Common.Updates.Tags.UpdateShortChatMessage:
                    {
                        var updateMessage = ((MtProto.Api.Scheme.Common.Updates.UpdateShortChatMessage) update).Item;
                        // ifUpdateShort takes the whole update plus its pts and pts count and
                        // yields a bool, which is then passed to ShortChatMessageHandler along
                        // with map and the message.
                        FSharpAsync<bool> applied = Update.ifUpdateShort(fillGapFn, update, updateMessage.Pts, updateMessage.PtsCount,
                            "UpdateShortChatMessage");
                        FSharpFunc<bool, FSharpAsync<Unit>> binder = new ShortChatMessageHandler(map, updateMessage);
                        return AsyncPrimitives.MakeAsync<Unit>(new ShortChatMessageAsync(applied, binder));
                    }
                    case MtProto.Api.Scheme.Common.Updates.Tags.UpdateShortMessage:
                    {
                        var updateMessage = ((MtProto.Api.Scheme.Common.Updates.UpdateShortMessage) update).Item;
                        // Same shape as the chat-message branch, with the bool bound to
                        // ShortMessageFlagHandler through a different wrapper.
                        FSharpAsync<bool> applied = Update.ifUpdateShort(fillGapFn, update, updateMessage.Pts, updateMessage.PtsCount,
                            "UpdateShortMessage");
                        FSharpFunc<bool, FSharpAsync<Unit>> binder = new ShortMessageFlagHandler(map, updateMessage);
                        return AsyncPrimitives.MakeAsync<Unit>(new BindBoolCondition(applied, binder));
                    }
                    case MtProto.Api.Scheme.Common.Updates.Tags.UpdateShortSentMessage:
                    {
                        var updatesShortSentMessage = ((MtProto.Api.Scheme.Common.Updates.UpdateShortSentMessage) update).Item;
                        // Unlike the other short branches, map is not handed to the continuation
                        // here; LogShortSentMessage receives only the sent-message payload and the
                        // bool.
                        FSharpAsync<bool> applied = Update.ifUpdateShort(fillGapFn, update, updatesShortSentMessage.Pts,
                            updatesShortSentMessage.PtsCount,
                            "UpdateShortSentMessage");
                        FSharpFunc<bool, FSharpAsync<Unit>> binder = new LogShortSentMessage(updatesShortSentMessage);
                        return AsyncPrimitives.MakeAsync<Unit>(new BindBoolContinuation(applied, binder));
                    }
                    case MtProto.Api.Scheme.Common.Updates.Tags.UpdatesCombined:
                    {
                        var updatesCombined = ((MtProto.Api.Scheme.Common.Updates.UpdatesCombined) update).Item;
                        // Mirrors the UpdatesEntry branch: entries are filtered lazily and cached,
                        // and the raw chat list is stored before CombinedContinuation runs.
                        IEnumerable<MtProto.Api.Scheme.Common.ChatEntry> chats =
                            SeqModule.Cache(
                                SeqModule.Choose<MtProto.Api.Scheme.Common.Chat, MtProto.Api.Scheme.Common.ChatEntry>(
                                    new CombinedChatFilter(), updatesCombined.Chats));
                        FSharpAsync<Unit> computation = Chat.storeAsync(updatesCombined.Chats);
                        FSharpFunc<Unit, FSharpAsync<Unit>> binder = new CombinedContinuation(fillGapFn, map, updatesCombined, chats);
                        return AsyncPrimitives.MakeAsync<Unit>(new BindStep(computation, binder));
                    }
                    // Every tag not matched above ends here, not just a too-long marker: it is
                    // traced with a fixed message and returns the builder's Zero, an async that
                    // completes with unit and does nothing else.
                    default:
                    {
                        Log.kprintf<Unit>(Update.Tag,
                            new PrintfFormat<Unit, Unit, string, Unit, Unit>("Updates too long"),
                            Log.LogType.Trace);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                }
            }
        }

        /// <summary>
        /// Completes the activation at once with false, without scheduling further work.
        /// </summary>
        internal sealed class SuccessFalseContinuation : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            internal SuccessFalseContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(false);
            }
        }

        /// <summary>
        /// Supplies a fresh async that yields false; used as the final step after a gap fill.
        /// </summary>
        internal sealed class FalseAsyncFactory : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            internal FalseAsyncFactory()
            {
            }

            public override FSharpAsync<bool> Invoke(Unit _arg1)
            {
                return AsyncPrimitives.MakeAsync<bool>(new SuccessFalseContinuation());
            }
        }

        /// <summary>
        /// Runs computation to completion, then passes its unit result to binder, whose bool
        /// becomes the result of the whole async.
        /// </summary>
        internal sealed class BindBoolAsync : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<bool>> binder;

            internal BindBoolAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<bool>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return AsyncPrimitives.Bind<bool, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delayed body for the gap case: invoked with unit when the async runs, it produces a
        /// computation that ends in false.
        /// </summary>
        internal sealed class GapFillAsync : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            public FSharpFunc<int, FSharpAsync<Unit>> fillGapFn;
            public MtProto.Api.Scheme.Common.Updates update;
            public int gapSize;

            internal GapFillAsync(FSharpFunc<int, FSharpAsync<Unit>> fillGapFn, MtProto.Api.Scheme.Common.Updates update, int gapSize)
            {
                this.fillGapFn = fillGapFn;
                this.update = update;
                this.gapSize = gapSize;
            }

            public override FSharpAsync<bool> Invoke(Unit unitVar)
            {
                // The gap is reported before the fill is even requested, so the report has
                // happened even if fillGapFn throws.
                Update.reportGap(update, null);
                // fillGapFn receives gapSize unchanged; the bound factory ignores the fill's unit
                // result, so this path yields false whatever the fill did.
                FSharpAsync<Unit> computation = fillGapFn.Invoke(gapSize);
                FSharpFunc<Unit, FSharpAsync<bool>> binder = new FalseAsyncFactory();
                return AsyncPrimitives.MakeAsync<bool>(new BindBoolAsync(computation, binder));
            }
        }
    }
}

namespace App.Layout
{
    /// <summary>
    /// Type-wide state built once by the static constructor on first access to any member.
    /// </summary>
    internal static class UpdateState
    {
        /// <summary>
        /// Each message pairs an async work item with a unit reply channel, so a poster can await a
        /// reply on that channel.
        /// </summary>
        internal static readonly FSharpMailboxProcessor<Tuple<FSharpAsync<Unit>, FSharpAsyncReplyChannel<Unit>>> UpdateMailbox;
        internal static readonly INotificationPresenter NotificationPresenter;
        internal static readonly object PresenterEntry;
        internal static readonly object PresenterFactory;
        internal static int ProcessedCount;

        static UpdateState()
        {
            // Started immediately; the null argument means no cancellation token, and the loop
            // body is Messenger.Update.UpdateMailboxLoop.
            UpdateMailbox = FSharpMailboxProcessor<Tuple<FSharpAsync<Unit>, FSharpAsyncReplyChannel<Unit>>>.Start(
                new Messenger.Update.UpdateMailboxLoop(), null);
            PresenterEntry = Messenger.Update.presenterEntry;
            PresenterFactory = Messenger.Update.presenterEntry;
            // When PresenterFactory is null, NotificationPresenter stays null; otherwise
            // Messenger.Update.presenterFactory is unboxed to a function from unit, called with
            // null (unit's runtime value), and the Dependency of the returned IDependency is kept.
            NotificationPresenter = PresenterFactory == null ? null : LanguagePrimitives.IntrinsicFunctions
                .UnboxGeneric<FSharpFunc<Unit, Messenger.Platform.Dependency.IDependency<INotificationPresenter>>>(Messenger.Update.presenterFactory)
                .Invoke(null)
                .Dependency;
        }
    }
}
