/*
 * Handles the sticker store page's sticker events and its install flow as F# function objects and
 * async continuations. StickerUpdateSequence yields two subscriptions in turn, first to
 * StickerApi.stickersUpdated and then to the page's stickerStream, and each is given the page's
 * dispatch; StickerStreamHandler turns loaded sticker updates into a StickersLoaded message. An
 * install starts at StickerSetInstallStarter, which sends the request with the current client and
 * binds its result to InstallResultHandler through InstallResultBinder. On success the entry,
 * stamped with an install date, is stored, then FeaturedStickersRefresher clears the featured
 * date, publishes stickersUpdated and runs initCmd, so the async ends with Some message; on error
 * it ends with None.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Messenger.Shared;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;
using RequestError = MtProto.Client.Client.RequestError;
using StickerUpdate = System.Tuple<string, Messenger.Models.Media.MediaFileUpdateField>;
using StickerSetEntry = MtProto.Api.Scheme.Common.StickerSetEntry;

namespace Messenger.ChatPage.Stickers
{
    public static partial class StickersStorePage
    {
        internal sealed partial class StickerStreamHandler : FSharpFunc<IEnumerable<StickerUpdate>, Unit>
        {
            /// <summary>
            /// Returns unit either way; the only side effects are the trace log and the dispatch,
            /// and a batch that filters down to nothing dispatches no message at all.
            /// </summary>
            public override Unit Invoke(IEnumerable<StickerUpdate> updates)
            {
                // Only updates that LoadedStickerUpdateFilter maps to Some survive; the array keeps the input order.
                StickerUpdate[] stickers = ArrayModule.OfSeq<StickerUpdate>(SeqModule.Choose<StickerUpdate, StickerUpdate>(new LoadedStickerUpdateFilter(), updates));

                if (!ArrayModule.IsEmpty<StickerUpdate>(stickers))
                {
                    // The single %A takes the filtered array as its one argument, and this log
                    // runs before the dispatch.
                    Log.kprintf<FSharpFunc<StickerUpdate[], Unit>>(
                        StickersStorePage.Tag,
                        new PrintfFormat<FSharpFunc<StickerUpdate[], Unit>, Unit, string, Unit, StickerUpdate[]>("%A"),
                        Log.LogType.Trace).Invoke(stickers);

                    return dispatch.Invoke(Messages.NewStickersLoaded(stickers));
                }

                // null is the F# unit value here.
                return null;
            }
        }

        /// <summary>
        /// State machine for a two-item sequence of subscriptions; StepIndex moves 0 (fresh) to 1
        /// to 2 to 3, and 3 is the finished state.
        /// </summary>
        [Serializable]
        internal sealed class StickerUpdateSequence : GeneratedSequenceBase<IDisposable>
        {
            /// <summary>
            /// Page dispatch handed to both subscription handlers.
            /// </summary>
            public FSharpFunc<Messages, Unit> dispatch;
            /// <summary>
            /// Enumeration state: 0 before the first item, 1 after the stickersUpdated
            /// subscription, 2 after the stickerStream subscription, 3 done.
            /// </summary>
            public int StepIndex;
            /// <summary>
            /// Subscription last yielded, read through LastGenerated; set to null once the sequence
            /// ends.
            /// </summary>
            public IDisposable current;

            public StickerUpdateSequence(FSharpFunc<Messages, Unit> dispatch, int stepIndex, IDisposable current)
            {
                this.dispatch = dispatch;
                this.StepIndex = stepIndex;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 when current holds a new element and 0 when the sequence is over. From a
            /// fresh enumerator: call 1 takes default, subscribes to stickersUpdated and moves to
            /// 1; call 2 subscribes to stickerStream and moves to 2; call 3 moves to 3 and returns
            /// 0; later calls also return 0. Subscriptions are made only as the sequence is
            /// stepped, so enumerating it twice subscribes twice.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<IDisposable> next)
            {
                switch (StepIndex)
                {
                    case 1:
                        StepIndex = 2;
                        current = StickersStorePage.stickerStream.Sub(new StickerStreamHandler(dispatch));
                        return 1;
                    case 2:
                        StepIndex = 3;
                        break;
                    case 3:
                        break;
                    default:
                        StepIndex = 1;
                        current = StickerApi.stickersUpdated.Sub(new ReloadOnStickersUpdated(dispatch));
                        return 1;
                }

                current = null;
                return 0;
            }

            /// <summary>
            /// Jumps straight to the finished state, so a subscription not yet reached is never
            /// created.
            /// </summary>
            public override void Close()
            {
                StepIndex = 3;
            }

            /// <summary>
            /// false: the sequence itself never disposes the subscriptions it has yielded.
            /// </summary>
            public override bool CheckClose
            {
                get { return false; }
            }

            public override IDisposable LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// Each new enumerator starts at step 0 with no current value and shares the same
            /// dispatch.
            /// </summary>
            public override IEnumerator<IDisposable> GetFreshEnumerator()
            {
                return new StickerUpdateSequence(dispatch, 0, null);
            }
        }

        /// <summary>
        /// Async body that completes at once with the stored option; InstallResultHandler uses it
        /// to end with None after a failed request.
        /// </summary>
        [Serializable]
        internal sealed class SuccessAsyncReturn : FSharpFunc<AsyncActivation<FSharpOption<Messages>>, AsyncReturn>
        {
            public FSharpOption<Messages> value;

            internal SuccessAsyncReturn(FSharpOption<Messages> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messages>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Second stage of the curried two-argument trace log: passes the install result to the
        /// function the logger returned after receiving the id.
        /// </summary>
        [Serializable]
        internal sealed class InstallResultForwarder : FSharpFunc<StickerSetInstallResult, Unit>
        {
            public FSharpFunc<StickerSetInstallResult, Unit> NextHandler;

            internal InstallResultForwarder(FSharpFunc<StickerSetInstallResult, Unit> nextHandler)
            {
                this.NextHandler = nextHandler;
            }

            public override Unit Invoke(StickerSetInstallResult result)
            {
                return NextHandler.Invoke(result);
            }
        }

        /// <summary>
        /// Applies the logger to the set id and wraps the returned partial function, so InvokeFast
        /// can feed id and result in one call.
        /// </summary>
        [Serializable]
        internal sealed class InstallResultCurry : FSharpFunc<long, FSharpFunc<StickerSetInstallResult, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<StickerSetInstallResult, Unit>> Handler;

            internal InstallResultCurry(FSharpFunc<long, FSharpFunc<StickerSetInstallResult, Unit>> handler)
            {
                this.Handler = handler;
            }

            public override FSharpFunc<StickerSetInstallResult, Unit> Invoke(long id)
            {
                FSharpFunc<StickerSetInstallResult, Unit> next = Handler.Invoke(id);
                return new InstallResultForwarder(next);
            }
        }

        /// <summary>
        /// Lifts a message into Some.
        /// </summary>
        [Serializable]
        internal sealed class MessageSomeWrapper : FSharpFunc<Messages, FSharpOption<Messages>>
        {
            internal MessageSomeWrapper()
            {
            }

            public override FSharpOption<Messages> Invoke(Messages message)
            {
                return FSharpOption<Messages>.Some(message);
            }
        }

        /// <summary>
        /// Continuation run after the install request completes; it turns the request's Result into
        /// the page's optional message.
        /// </summary>
        [Serializable]
        internal sealed class InstallResultHandler : FSharpFunc<FSharpResult<StickerSetInstallResult, RequestError>, FSharpAsync<FSharpOption<Messages>>>
        {
            /// <summary>
            /// Set being installed; supplies the id for logging and the base for the stored entry.
            /// </summary>
            public StickerSetEntry item;

            internal InstallResultHandler(StickerSetEntry item)
            {
                this.item = item;
            }

            public override FSharpAsync<FSharpOption<Messages>> Invoke(FSharpResult<StickerSetInstallResult, RequestError> response)
            {
                // A failed request is logged at Error level and ends the async with None, so no
                // message is produced and nothing is stored.
                if (response.IsError)
                {
                    RequestError error = response.ErrorValue;
                    Log.kprintf<FSharpFunc<RequestError, Unit>>(
                        StickersStorePage.Tag,
                        new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("Error installing sticker set %A"),
                        Log.LogType.Error).Invoke(error);

                    // null is how F# represents None for FSharpOption.
                    FSharpOption<Messages> none = null;
                    return AsyncPrimitives.MakeAsync<FSharpOption<Messages>>(new SuccessAsyncReturn(none));
                }

                StickerSetInstallResult result = response.ResultValue;
                FSharpFunc<long, FSharpFunc<StickerSetInstallResult, Unit>> log = Log.kprintf<FSharpFunc<long, FSharpFunc<StickerSetInstallResult, Unit>>>(
                    StickersStorePage.Tag,
                    new PrintfFormat<FSharpFunc<long, FSharpFunc<StickerSetInstallResult, Unit>>, Unit, string, Unit, Tuple<long, StickerSetInstallResult>>("Installed sticker set id = %i res = %A"),
                    Log.LogType.Trace);
                // Emits the trace line with item.Id for %i and the server result for %A.
                FSharpFunc<long, StickerSetInstallResult>.InvokeFast<Unit>(new InstallResultCurry(log), item.Id, result);

                // As after an uninstall: the set is kept on the device first, then the panel and the
                // store reload (with no cached featured-stickers date).
                StickerSetEntry installed = item with { InstalledDate = FSharpOption<int>.Some(Date.getUnixTimestamp()) };
                // The stored copy carries the local Unix time as its install date, not a value
                // from the server result. The store call yields a Unit async that
                // DeleteStickerSetThenFinish binds to FeaturedStickersRefresher, so the refresh
                // starts only after storing completes and the handler's result is whatever the
                // refresher yields.
                return AsyncPrimitives.MakeAsync<FSharpOption<Messages>>(new DeleteStickerSetThenFinish(
                    Messenger.Shared.Storage.InstalledStickers.store(MtProto.Api.Scheme.Common.StickerSet.NewStickerSetEntry(installed)), new FeaturedStickersRefresher()));
            }
        }

        /// <summary>
        /// Async body that runs the request computation and then the handler on its result via
        /// AsyncPrimitives.Bind, passing the caller's continuation through.
        /// </summary>
        [Serializable]
        internal sealed class InstallResultBinder : FSharpFunc<AsyncActivation<FSharpOption<Messages>>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<StickerSetInstallResult, RequestError>> computation;
            public FSharpFunc<FSharpResult<StickerSetInstallResult, RequestError>, FSharpAsync<FSharpOption<Messages>>> binder;

            internal InstallResultBinder(
                FSharpAsync<FSharpResult<StickerSetInstallResult, RequestError>> computation,
                FSharpFunc<FSharpResult<StickerSetInstallResult, RequestError>, FSharpAsync<FSharpOption<Messages>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messages>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Messages>, FSharpResult<StickerSetInstallResult, RequestError>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delayed start of an install: nothing is built or sent until Invoke is called with unit.
        /// </summary>
        [Serializable]
        internal sealed class StickerSetInstallStarter : FSharpFunc<Unit, FSharpAsync<FSharpOption<Messages>>>
        {
            /// <summary>
            /// Set to install; its id and access hash form the request.
            /// </summary>
            public StickerSetEntry item;

            internal StickerSetInstallStarter(StickerSetEntry item)
            {
                this.item = item;
            }

            public override FSharpAsync<FSharpOption<Messages>> Invoke(Unit unitVar)
            {
                // The set is addressed by id plus access hash, both taken from the entry.
                InputStickerSet stickerSet = InputStickerSet.NewInputStickerSetID(new InputStickerSetID(item.Id, item.AccessHash));
                MtProto.Client.Client.Request<StickerSetInstallResult, RequestError> request = MtProto.Client.Api.Messages.installStickerSet(stickerSet, Bool.BoolFalse);
                // The client is read at Invoke time, so each install uses whichever client is
                // current then.
                Messenger.Shared.Client.MessengerClient client = Messenger.Shared.Client.current;
                FSharpAsync<FSharpResult<StickerSetInstallResult, RequestError>> execution = MtProto.Client.Client.Request.executeAsync<StickerSetInstallResult, RequestError>(client, request);
                FSharpFunc<FSharpResult<StickerSetInstallResult, RequestError>, FSharpAsync<FSharpOption<Messages>>> handler = new InstallResultHandler(item);
                return AsyncPrimitives.MakeAsync<FSharpOption<Messages>>(new InstallResultBinder(execution, handler));
            }
        }

        /// <summary>
        /// Completes the async immediately with the stored option, the same behavior as
        /// SuccessAsyncReturn.
        /// </summary>
        [Serializable]
        internal sealed class AsyncNoneReturn : FSharpFunc<AsyncActivation<FSharpOption<Messages>>, AsyncReturn>
        {
            public FSharpOption<Messages> value;

            internal AsyncNoneReturn(FSharpOption<Messages> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messages>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Same forwarding as InstallResultForwarder, but for a Bool server result.
        /// </summary>
        [Serializable]
        internal sealed class BoolResultForwarder : FSharpFunc<Bool, Unit>
        {
            public FSharpFunc<Bool, Unit> NextHandler;

            internal BoolResultForwarder(FSharpFunc<Bool, Unit> nextHandler)
            {
                this.NextHandler = nextHandler;
            }

            public override Unit Invoke(Bool result)
            {
                return NextHandler.Invoke(result);
            }
        }

        /// <summary>
        /// Bool counterpart of InstallResultCurry: applies the logger to an id and wraps the
        /// partial function that takes the Bool.
        /// </summary>
        [Serializable]
        internal sealed class BoolResultCurry : FSharpFunc<long, FSharpFunc<Bool, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<Bool, Unit>> Handler;

            internal BoolResultCurry(FSharpFunc<long, FSharpFunc<Bool, Unit>> handler)
            {
                this.Handler = handler;
            }

            public override FSharpFunc<Bool, Unit> Invoke(long id)
            {
                FSharpFunc<Bool, Unit> next = Handler.Invoke(id);
                return new BoolResultForwarder(next);
            }
        }

        /// <summary>
        /// Lifts a message into Some; FeaturedStickersRefresher maps initCmd's message through it.
        /// </summary>
        [Serializable]
        internal sealed class MessageOptionWrapper : FSharpFunc<Messages, FSharpOption<Messages>>
        {
            internal MessageOptionWrapper()
            {
            }

            public override FSharpOption<Messages> Invoke(Messages message)
            {
                return FSharpOption<Messages>.Some(message);
            }
        }

        /// <summary>
        /// Last step after a set is stored: resets the featured-stickers date, announces the
        /// sticker change, then reloads the page.
        /// </summary>
        [Serializable]
        internal sealed class FeaturedStickersRefresher : FSharpFunc<Unit, FSharpAsync<FSharpOption<Messages>>>
        {
            internal FeaturedStickersRefresher()
            {
            }

            public override FSharpAsync<FSharpOption<Messages>> Invoke(Unit unitVar)
            {
                // Cleared before the publish and before initCmd, so anything they run finds no
                // stored date.
                Messenger.Shared.Config.Current.FeaturedStickersUpdateDate = null;
                // Publishing reaches this page's own stickersUpdated subscription (ReloadOnStickersUpdated) as well as
                // any others.
                StickerApi.stickersUpdated.Pub(null);
                // initCmd's message is wrapped in Some, so a successful install always ends with a
                // message, unlike the error path.
                return global::Async.map<Messages, FSharpOption<Messages>>(new MessageOptionWrapper(), StickersStorePage.initCmd);
            }
        }

        /// <summary>
        /// Binds a Unit async to a continuation; InstallResultHandler uses it to run the refresh
        /// after storing the entry.
        /// </summary>
        [Serializable]
        internal sealed class DeleteStickerSetThenFinish : FSharpFunc<AsyncActivation<FSharpOption<Messages>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<FSharpOption<Messages>>> binder;

            internal DeleteStickerSetThenFinish(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpOption<Messages>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messages>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpOption<Messages>, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class StickerSetEntryHandler : FSharpFunc<FSharpResult<Bool, RequestError>, FSharpAsync<FSharpOption<Messages>>>
        {
            /// <summary>
            /// Set entry this handler works on, fixed at construction.
            /// </summary>
            public StickerSetEntry item;

            internal StickerSetEntryHandler(StickerSetEntry item)
            {
                this.item = item;
            }
        }
    }
}
