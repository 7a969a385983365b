/*
 * Handles a notification's Reply and mark-as-read actions as chains of F# async steps. Each step
 * is a small FSharpFunc subclass that holds the values it needs and passes the next step to
 * AsyncPrimitives.Bind. The reply chain sets the shared reply client and picks a random id, first
 * saving the reply as unsent when the main client is connected. It then queues the message,
 * cancels the notification, sends readHistory, records the read in storage, and stops and resets
 * the reply client. The mark-as-read chain first asks startReplyIfRequired whether the reply
 * client came up, and only on true runs the same read steps through parallel copies of the
 * classes. Both chains run inside TryWith, so an exception raised in a chain ends in a logged
 * error and a cancelled notification.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using AffectedMessages = MtProto.Api.Scheme.Messages.AffectedMessages;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using DialogMessageModule = Messenger.Shared.SystemTypes.DialogMessageModule;
using InputPeer = MtProto.Api.Scheme.Common.InputPeer;
using MessageEntity = MtProto.Api.Scheme.Common.MessageEntity;
using ProtoClient = MtProto.Client.Client;
using ReadResult = Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, MtProto.Client.Client.RequestError>;
using Receiver = Messenger.Android.NotificationActionsReceiver;
using RequestError = MtProto.Client.Client.RequestError;
using SharedClient = Messenger.Shared.Client;

namespace Messenger.Android
{
    internal static partial class NotificationActionClosures
    {
        /// <summary>
        /// The connection that is up: startReplyIfRequired starts the reply connection only while the main one is
        /// down, so the read goes through the main one when it is connected.
        /// </summary>
        static ProtoClient.MtProtoClient readClient() =>
            SharedClient.current != null && ((ProtoClient.MtProtoClient)SharedClient.current).ConnectionState.Equals(ProtoClient.ConnectionState.Connected)
                ? SharedClient.current : (ProtoClient.MtProtoClient)SharedClient.replyClient;

        /// <summary>
        /// Exception handler of the reply chain, reached through ReplyErrorHandler. It logs the
        /// exception at Error level and removes the notification for peerId. It then returns Zero,
        /// an async that completes at once with unit, so TryWith finishes the chain as a success
        /// instead of rethrowing.
        /// </summary>
        internal static FSharpAsync<Unit> HandleReplyError(Receiver receiver, long peerId, Exception error)
        {
            // kprintf with one %A hole returns a function of the exception; Invoke supplies that
            // single argument under the NotificationActionsReceiver tag.
            Log.kprintf<FSharpFunc<Exception, Unit>>(
                "Messenger/Android/Notifications/NotificationActionsReceiver",
                new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Error while processing Reply action: %A"),
                Log.LogType.Error)
                .Invoke(error);

            // Cancelling here also covers failures that happen before CancelNotificationFactory's
            // own cancel, such as an error while queuing the reply.
            receiver.cancelNotification(peerId);
            // Zero completes immediately, so the caller's async ends without a result value and
            // without a rethrown exception.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Exception handler of the mark-as-read chain, reached through ReplyErrorHandler2. Its
        /// body matches HandleReplyError, log text included, so a log line does not show which
        /// action failed, and a change meant for both actions has to be made in both methods.
        /// </summary>
        internal static FSharpAsync<Unit> HandleReplyFailure(Receiver receiver, long peerId, Exception error)
        {
            Log.kprintf<FSharpFunc<Exception, Unit>>(
                "Messenger/Android/Notifications/NotificationActionsReceiver",
                new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Error while processing Reply action: %A"),
                Log.LogType.Error)
                .Invoke(error);

            receiver.cancelNotification(peerId);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Forwards an exception to Inner and returns its unit result; CancelErrorLogger wraps each
        /// per-peer logger in it.
        /// </summary>
        internal sealed class ExceptionHandlerWrapper : FSharpFunc<Exception, Unit>
        {
            public FSharpFunc<Exception, Unit> Inner;

            internal ExceptionHandlerWrapper(FSharpFunc<Exception, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(Exception error)
            {
                return Inner.Invoke(error);
            }
        }

        /// <summary>
        /// Curried adapter: applying a peer id to Inner gives a function of the exception, which is
        /// returned wrapped in ExceptionHandlerWrapper.
        /// </summary>
        internal sealed class CancelErrorLogger : FSharpFunc<long, FSharpFunc<Exception, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<Exception, Unit>> Inner;

            internal CancelErrorLogger(FSharpFunc<long, FSharpFunc<Exception, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<Exception, Unit> Invoke(long peerId)
            {
                return new ExceptionHandlerWrapper(Inner.Invoke(peerId));
            }
        }

        /// <summary>
        /// Returns Item2 of a pair. StoreReplyMessageAsync maps it over the peer's current batch,
        /// so only the second number reaches storage; for example, Some (3, 17) becomes Some 17 and
        /// None stays None.
        /// </summary>
        internal sealed class SecondItemSelector : FSharpFunc<Tuple<long, long>, long>
        {
            internal SecondItemSelector()
            {
            }

            public override long Invoke(Tuple<long, long> pair)
            {
                return pair.Item2;
            }
        }

        /// <summary>
        /// Makes a non-negative random id from eight random bytes, used when a stored message has
        /// no RandomId of its own.
        /// </summary>
        internal sealed class RandomIdGenerator : FSharpFunc<Unit, long>
        {
            internal RandomIdGenerator()
            {
            }

            public override long Invoke(Unit unit)
            {
                // BitConverter reads the eight bytes in machine byte order as a signed long and
                // Math.Abs drops the sign, so a value read as -5 becomes 5. For the single value
                // long.MinValue, Math.Abs throws OverflowException, and the enclosing TryWith
                // handles that like any other failure.
                return Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
            }
        }

        /// <summary>
        /// Activation that completes at once with the long it already holds; wrapping it in
        /// MakeAsync gives an async that just returns value.
        /// </summary>
        internal sealed class ConstantLongAsync : FSharpFunc<AsyncActivation<long>, AsyncReturn>
        {
            public long value;

            internal ConstantLongAsync(long value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<long> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Runs after the unsent reply is saved and chooses the id that the send step will use.
        /// </summary>
        internal sealed class RandomIdFallbackAsync : FSharpFunc<Unit, FSharpAsync<long>>
        {
            public DialogMessage Message;

            internal RandomIdFallbackAsync(DialogMessage message)
            {
                Message = message;
            }

            public override FSharpAsync<long> Invoke(Unit unit)
            {
                // DefaultWith keeps the message's own RandomId when it is Some and calls
                // RandomIdGenerator only on None. The id sent therefore matches the saved unsent
                // message; for example, RandomId = Some 42 gives 42.
                var randomId = OptionModule.DefaultWith<long>(new RandomIdGenerator(), Message.RandomId);
                // Wrapped as an async so it can serve as the binder's result inside BindLongAsync.
                return AsyncPrimitives.MakeAsync<long>(new ConstantLongAsync(randomId));
            }
        }

        /// <summary>
        /// Bind runs computation, here the store, then calls binder with its unit result. The long
        /// that the binder's async produces becomes this async's result, and an exception in either
        /// part stops the chain.
        /// </summary>
        internal sealed class BindLongAsync : FSharpFunc<AsyncActivation<long>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<long>> binder;

            internal BindLongAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<long>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<long> ctxt)
            {
                return AsyncPrimitives.Bind<long, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Receives the peer's current batch, if any, and stores the unsent reply in it before the
        /// random id is chosen.
        /// </summary>
        internal sealed class StoreReplyMessageAsync : FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<long>>
        {
            public DialogMessage Message;

            internal StoreReplyMessageAsync(DialogMessage message)
            {
                Message = message;
            }

            public override FSharpAsync<long> Invoke(FSharpOption<Tuple<long, long>> currentBatch)
            {
                // Only the batch pair's second item goes on; when the peer has no current batch,
                // storeWithBatchAsync receives None.
                var batchId = OptionModule.Map<Tuple<long, long>, long>(new SecondItemSelector(), currentBatch);
                // The list holds only this one reply message.
                var store = Messenger.Shared.Storage.Message.storeWithBatchAsync(
                    batchId,
                    FSharpList<DialogMessage>.Cons(Message, FSharpList<DialogMessage>.Empty));
                // Binding makes the id step wait for the store to finish, so the id is returned
                // only after the message is saved.
                return AsyncPrimitives.MakeAsync<long>(new BindLongAsync(store, new RandomIdFallbackAsync(Message)));
            }
        }

        /// <summary>
        /// Binds the batch lookup to StoreReplyMessageAsync, giving an async of the reply's random
        /// id.
        /// </summary>
        internal sealed class BindOptionalPeerAsync : FSharpFunc<AsyncActivation<long>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Tuple<long, long>>> computation;
            public FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<long>> binder;

            internal BindOptionalPeerAsync(FSharpAsync<FSharpOption<Tuple<long, long>>> computation, FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<long>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<long> ctxt)
            {
                return AsyncPrimitives.Bind<long, FSharpOption<Tuple<long, long>>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Completes at once with a held long; CreateReplyMessageAsync returns it when nothing is
        /// stored.
        /// </summary>
        internal sealed class ReturnLongAsync : FSharpFunc<AsyncActivation<long>, AsyncReturn>
        {
            public long value;

            internal ReturnLongAsync(long value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<long> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Produces the random id for the reply. When the main client is connected, it saves the
        /// reply as an unsent message in the peer's batch and returns that message's id. Otherwise
        /// it only makes a fresh id and stores nothing.
        /// </summary>
        internal sealed class CreateReplyMessageAsync : FSharpFunc<Unit, FSharpAsync<long>>
        {
            public string replyText;
            public long peerId;
            public int msgId;

            internal CreateReplyMessageAsync(string replyText, long peerId, int msgId)
            {
                this.replyText = replyText;
                this.peerId = peerId;
                this.msgId = msgId;
            }

            public override FSharpAsync<long> Invoke(Unit unit)
            {
                // Read when the delayed async runs, so the branch follows the connection state at
                // that moment, not when the chain was built.
                var connectionState = ((ProtoClient.MtProtoClient)SharedClient.current).ConnectionState;

                // Only the Connected state takes the storing branch; every other state falls
                // through to a bare random id.
                if (connectionState.Equals(ProtoClient.ConnectionState.Connected))
                {
                    Log.kprintf<Unit>(
                        "Messenger/Android/Notifications/NotificationActionsReceiver",
                        new PrintfFormat<Unit, Unit, string, Unit, Unit>("Client is connected! Saving unsent to database..."),
                        Log.LogType.Trace);

                    // The unsent reply is built from the own user id, the peer, the reply text and
                    // msgId as the message replied to, with no entities.
                    var unsentMessage = DialogMessageModule.createUnsentReply(
                        Messenger.Shared.Config.Current.SelfId,
                        peerId,
                        replyText,
                        msgId,
                        FSharpOption<MessageEntity[]>.None);

                    // The batch lookup is itself an async, so storing has to wait for it through
                    // BindOptionalPeerAsync.
                    var curBatch = Messenger.Shared.Storage.Message.Batch.getCurrentBatchForPeer(peerId);
                    // The resulting async yields the id chosen after storing, which
                    // PutReplyMessageHandler then receives.
                    return AsyncPrimitives.MakeAsync<long>(new BindOptionalPeerAsync(curBatch, new StoreReplyMessageAsync(unsentMessage)));
                }

                // Same recipe as RandomIdGenerator: a non-negative long, with the same
                // OverflowException for long.MinValue.
                var randomId = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
                return AsyncPrimitives.MakeAsync<long>(new ReturnLongAsync(randomId));
            }
        }

        /// <summary>
        /// Two-argument function handed to putReplyMessageSync; calling it starts the reply client
        /// through SharedClient.startReplyIfRequired. OptimizedClosures lets the callee pass both
        /// the timeout and the drop callback in a single call.
        /// </summary>
        internal sealed class StartReplyIfRequiredFunc : OptimizedClosures.FSharpFunc<int, FSharpFunc<Unit, Unit>, FSharpAsync<bool>>
        {
            internal StartReplyIfRequiredFunc()
            {
            }

            public override FSharpAsync<bool> Invoke(int timeout, FSharpFunc<Unit, Unit> drop)
            {
                // The bool result of startReplyIfRequired is passed back unchanged to whoever
                // calls this function.
                return SharedClient.startReplyIfRequired(timeout, drop);
            }
        }

        /// <summary>
        /// Forwards a RequestError to Inner; PeerRequestErrorFactory wraps the logger left after
        /// the peer id is applied.
        /// </summary>
        internal sealed class RequestErrorHandlerWrapper : FSharpFunc<RequestError, Unit>
        {
            public FSharpFunc<RequestError, Unit> Inner;

            internal RequestErrorHandlerWrapper(FSharpFunc<RequestError, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(RequestError error)
            {
                return Inner.Invoke(error);
            }
        }

        /// <summary>
        /// Curried step of the error log: applies the peer id to the kprintf function, so
        /// InvokeFast can pass peerId and the error in one call.
        /// </summary>
        internal sealed class PeerRequestErrorFactory : FSharpFunc<long, FSharpFunc<RequestError, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<RequestError, Unit>> Inner;

            internal PeerRequestErrorFactory(FSharpFunc<long, FSharpFunc<RequestError, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<RequestError, Unit> Invoke(long peerId)
            {
                return new RequestErrorHandlerWrapper(Inner.Invoke(peerId));
            }
        }

        /// <summary>
        /// Forwards a peer id to Inner; IntPeerFactory wraps the logger left after msgId is
        /// applied.
        /// </summary>
        internal sealed class LongUnitWrapper : FSharpFunc<long, Unit>
        {
            public FSharpFunc<long, Unit> Inner;

            internal LongUnitWrapper(FSharpFunc<long, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(long value)
            {
                return Inner.Invoke(value);
            }
        }

        /// <summary>
        /// Curried step of the read log: applies msgId first, matching the format's hole order, and
        /// wraps the remaining function of the peer id.
        /// </summary>
        internal sealed class IntPeerFactory : FSharpFunc<int, FSharpFunc<long, Unit>>
        {
            public FSharpFunc<int, FSharpFunc<long, Unit>> Inner;

            internal IntPeerFactory(FSharpFunc<int, FSharpFunc<long, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<long, Unit> Invoke(int value)
            {
                return new LongUnitWrapper(Inner.Invoke(value));
            }
        }

        /// <summary>
        /// Completes at once with unit (null); this ends the unread-count step.
        /// </summary>
        internal sealed class CompletedUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompletedUnitAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Returns the closing async that follows the unread-count update.
        /// </summary>
        internal sealed class UnitCompletedAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitCompletedAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompletedUnitAsync());
            }
        }

        /// <summary>
        /// Runs the unread-count update, then UnitCompletedAsyncFactory's empty async.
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
        /// Last storage step after a successful read: logs at Trace level, then recomputes the
        /// unread count for this peer.
        /// </summary>
        internal sealed class UpdateUnreadCountFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public long peerId;

            internal UpdateUnreadCountFactory(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                Log.kprintf<FSharpFunc<long, Unit>>(
                    "Messenger/Android/Notifications/NotificationActionsReceiver",
                    new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Updating unread count for peerId=%A"),
                    Log.LogType.Trace)
                    .Invoke(peerId);

                // updateUnreadCountAsync takes a list of peers; here the list holds only this one.
                var updateUnread = Messenger.Shared.Storage.PeerInfo.updateUnreadCountAsync(
                    FSharpList<long>.Cons(peerId, FSharpList<long>.Empty));
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(updateUnread, new UnitCompletedAsyncFactory()));
            }
        }

        /// <summary>
        /// Orders setInboxReadAsync before UpdateUnreadCountFactory, so the count is recomputed
        /// only after the read value is saved.
        /// </summary>
        internal sealed class BindUnitAsyncSecond : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsyncSecond(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Handles the readHistory result in the reply chain. On an error it logs at Trace level
        /// and returns Zero, leaving storage untouched. On success it saves msgId as the peer's
        /// inbox read value and then updates the unread count.
        /// </summary>
        internal sealed class SetInboxReadResultHandler : FSharpFunc<ReadResult, FSharpAsync<Unit>>
        {
            public long peerId;
            public int msgId;

            internal SetInboxReadResultHandler(long peerId, int msgId)
            {
                this.peerId = peerId;
                this.msgId = msgId;
            }

            public override FSharpAsync<Unit> Invoke(ReadResult resp)
            {
                // A failed request arrives as a Result value, not as an exception, so TryWith
                // never sees it; the sequence still goes on to stop the reply client afterward.
                if (resp.IsError)
                {
                    // Curried logger with two holes: %i for the peer and %A for the error.
                    var logError = Log.kprintf<FSharpFunc<long, FSharpFunc<RequestError, Unit>>>(
                        "Messenger/Android/Notifications/NotificationActionsReceiver",
                        new PrintfFormat<FSharpFunc<long, FSharpFunc<RequestError, Unit>>, Unit, string, Unit, Tuple<long, RequestError>>("Mark as unread update read history inbox error for peerId=%i error=%A"),
                        Log.LogType.Trace);
                    // InvokeFast applies both arguments in one call: peerId first, then the
                    // request's error value.
                    FSharpFunc<long, RequestError>.InvokeFast<Unit>(new PeerRequestErrorFactory(logError), peerId, resp.ErrorValue);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // Curried logger with two %A holes, filled by msgId and then the peer.
                var logRead = Log.kprintf<FSharpFunc<int, FSharpFunc<long, Unit>>>(
                    "Messenger/Android/Notifications/NotificationActionsReceiver",
                    new PrintfFormat<FSharpFunc<int, FSharpFunc<long, Unit>>, Unit, string, Unit, Tuple<int, long>>("Setting inbox read to %A for peerId=%A"),
                    Log.LogType.Trace);
                // Arguments go in format order: msgId fills the first hole and peerId the second.
                FSharpFunc<int, long>.InvokeFast<Unit>(new IntPeerFactory(logRead), msgId, peerId);

                // Saves msgId as this peer's inbox read value in local storage before the unread
                // count is recomputed.
                var setInboxRead = Messenger.Shared.Storage.PeerInfo.setInboxReadAsync(msgId, peerId);
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsyncSecond(setInboxRead, new UpdateUnreadCountFactory(peerId)));
            }
        }

        /// <summary>
        /// Binds the readHistory response to SetInboxReadResultHandler.
        /// </summary>
        internal sealed class BindResultAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ReadResult> resp;
            public FSharpFunc<ReadResult, FSharpAsync<Unit>> binder;

            internal BindResultAsync(FSharpAsync<ReadResult> resp, FSharpFunc<ReadResult, FSharpAsync<Unit>> binder)
            {
                this.resp = resp;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ReadResult>(ctxt, resp, binder);
            }
        }

        /// <summary>
        /// Runs after the readHistory result is handled, whether that result was a success or a
        /// request error. It stops the shared reply client and then resets it.
        /// </summary>
        internal sealed class StopReplyClientFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal StopReplyClientFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Stop comes before Reset on the next line, and both act on the shared replyClient
                // that StartReplyDelayHandler set.
                SharedClient.stopReplyClient();
                ((ProtoClient.MtProtoClient)SharedClient.replyClient).Reset();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Returns the async it was given; used as the binder that starts stopClient after
        /// handleResp.
        /// </summary>
        internal sealed class ReturnComputationFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation;

            internal ReturnComputationFactory(FSharpAsync<Unit> computation)
            {
                this.computation = computation;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return computation;
            }
        }

        /// <summary>
        /// Runs first, then the async that second returns; first's unit result is passed on and has
        /// no other use.
        /// </summary>
        internal sealed class SequenceUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> first;
            public FSharpFunc<Unit, FSharpAsync<Unit>> second;

            internal SequenceUnitAsync(FSharpAsync<Unit> first, FSharpFunc<Unit, FSharpAsync<Unit>> second)
            {
                this.first = first;
                this.second = second;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, first, second);
            }
        }

        /// <summary>
        /// Sends readHistory for the peer and, in order, handles the result and then stops the
        /// reply client.
        /// </summary>
        internal sealed class ReadHistoryPeerHandler : FSharpFunc<InputPeer, FSharpAsync<Unit>>
        {
            public long peerId;
            public int msgId;

            internal ReadHistoryPeerHandler(long peerId, int msgId)
            {
                this.peerId = peerId;
                this.msgId = msgId;
            }

            public override FSharpAsync<Unit> Invoke(InputPeer inputPeer)
            {
                // The query marks the peer's history as read up to msgId on the server side of the
                // request.
                var query = MtProto.Client.Api.Messages.readHistory(inputPeer, msgId);
                // readClient() picks the main client when connected and the reply client
                // otherwise; request errors come back as RequestError inside the result.
                var resp = ProtoClient.Request.executeAsync<AffectedMessages, RequestError>(
                    readClient(), query);

                var handleResp = AsyncPrimitives.MakeAsync<Unit>(new BindResultAsync(resp, new SetInboxReadResultHandler(peerId, msgId)));
                // Delay keeps stopReplyClient from running while the chain is being built; it runs
                // only when the sequence reaches it.
                var stopClient = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StopReplyClientFactory());
                // If handleResp throws instead of returning, Bind skips the stop step and the
                // exception goes on to TryWithUnitAsync.
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitAsync(handleResp, new ReturnComputationFactory(stopClient)));
            }
        }

        /// <summary>
        /// Binds the input-peer lookup to ReadHistoryPeerHandler.
        /// </summary>
        internal sealed class BindInputPeerAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<Unit>> binder;

            internal BindInputPeerAsync(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, InputPeer>(ctxt, computation, binder);
            }
        }

        internal sealed partial class CancelNotificationFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Receiver @this;
            public long peerId;
            public int msgId;

            internal CancelNotificationFactory(Receiver @this, long peerId, int msgId)
            {
                this.@this = @this;
                this.peerId = peerId;
                this.msgId = msgId;
            }

            /// <summary>
            /// Runs once the reply is queued. It cancels the notification first, then resolves the
            /// peer into an InputPeer for the readHistory request.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Cancelling before the network steps lets the notification close even when the
                // later read request fails.
                @this.cancelNotification(peerId);
                var inputPeer = Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId);
                // The read steps wait for toInputPeerAsync, because readHistory needs the resolved
                // InputPeer.
                return AsyncPrimitives.MakeAsync<Unit>(new BindInputPeerAsync(inputPeer, new ReadHistoryPeerHandler(peerId, msgId)));
            }
        }

        /// <summary>
        /// Orders putReplyMessageSync before CancelNotificationFactory.
        /// </summary>
        internal sealed class BindUnitAsyncThird : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsyncThird(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class PutReplyMessageHandler : FSharpFunc<long, FSharpAsync<Unit>>
        {
            public Receiver @this;
            public string replyText;
            public long peerId;
            public int msgId;

            internal PutReplyMessageHandler(Receiver @this, string replyText, long peerId, int msgId)
            {
                this.@this = @this;
                this.replyText = replyText;
                this.peerId = peerId;
                this.msgId = msgId;
            }

            /// <summary>
            /// Takes the random id from CreateReplyMessageAsync and queues the reply with it. In
            /// the connected case, this is the same id the unsent message was stored with.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(long randomId)
            {
                // Arguments are the peer, msgId as the replied-to message, the random id, the
                // text, the shared reply client, and StartReplyIfRequiredFunc for starting that
                // client.
                var putReply = Messenger.Server.MessageQueue.putReplyMessageSync(
                    peerId,
                    FSharpOption<int>.Some(msgId),
                    randomId,
                    replyText,
                    SharedClient.replyClient,
                    new StartReplyIfRequiredFunc());
                // The notification is cancelled and the read is sent only after the put step
                // completes.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsyncThird(putReply, new CancelNotificationFactory(@this, peerId, msgId)));
            }
        }

        /// <summary>
        /// Passes the random id from the create step to PutReplyMessageHandler.
        /// </summary>
        internal sealed class BindPeerIdAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<long> computation;
            public FSharpFunc<long, FSharpAsync<Unit>> binder;

            internal BindPeerIdAsync(FSharpAsync<long> computation, FSharpFunc<long, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, long>(ctxt, computation, binder);
            }
        }

        internal sealed partial class StartReplyDelayHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Receiver @this;
            public string replyText;
            public long peerId;
            public int msgId;

            internal StartReplyDelayHandler(Receiver @this, string replyText, long peerId, int msgId)
            {
                this.@this = @this;
                this.replyText = replyText;
                this.peerId = peerId;
                this.msgId = msgId;
            }

            /// <summary>
            /// Body of the reply chain, run under TryWith when the async starts.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Sets the shared reply client from getReplyClient before any later step reads
                // SharedClient.replyClient, as putReplyMessageSync, readClient and the stop step
                // all do.
                SharedClient.setReplyClient(SharedClient.getReplyClient());
                // Delayed, so CreateReplyMessageAsync checks the connection state only after the
                // reply client has been set.
                var createReply = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<long>(new CreateReplyMessageAsync(replyText, peerId, msgId));
                // The random id that createReply yields flows into PutReplyMessageHandler, which
                // continues the chain.
                return AsyncPrimitives.MakeAsync<Unit>(new BindPeerIdAsync(createReply, new PutReplyMessageHandler(@this, replyText, peerId, msgId)));
            }
        }

        internal sealed partial class ReplyErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public Receiver @this;
            public long peerId;

            internal ReplyErrorHandler(Receiver @this, long peerId)
            {
                this.@this = @this;
                this.peerId = peerId;
            }

            /// <summary>
            /// Called by TryWith with the exception caught anywhere in the reply chain.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception error)
            {
                // Always returns Some, so TryWith treats every caught exception as handled and
                // runs HandleReplyError instead of failing the async.
                return FSharpOption<FSharpAsync<Unit>>.Some(HandleReplyError(@this, peerId, error));
            }
        }

        internal sealed partial class TryWithUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public Receiver @this;
            public long peerId;
            public FSharpAsync<Unit> computation;

            internal TryWithUnitAsync(Receiver @this, long peerId, FSharpAsync<Unit> computation)
            {
                this.@this = @this;
                this.peerId = peerId;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // TryWith runs computation and, if it throws, calls ReplyErrorHandler with the
                // exception.
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new ReplyErrorHandler(@this, peerId));
            }
        }

        internal sealed partial class ReplyActionWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Receiver @this;
            public string replyText;
            public long peerId;
            public int msgId;

            internal ReplyActionWorkflow(Receiver @this, string replyText, long peerId, int msgId)
            {
                this.@this = @this;
                this.replyText = replyText;
                this.peerId = peerId;
                this.msgId = msgId;
            }

            /// <summary>
            /// Entry of the Reply action. The chain is built inside Delay and wrapped in
            /// TryWithUnitAsync, so exceptions from its first step also reach HandleReplyError.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Delay postpones StartReplyDelayHandler, and with it setReplyClient, until the
                // async is run.
                var reply = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartReplyDelayHandler(@this, replyText, peerId, msgId));
                return AsyncPrimitives.MakeAsync<Unit>(new TryWithUnitAsync(@this, peerId, reply));
            }
        }

        /// <summary>
        /// Forwards an int to Inner; ReplyErrorLogger wraps the function left after the peer id is
        /// applied.
        /// </summary>
        internal sealed class IntUnitWrapper : FSharpFunc<int, Unit>
        {
            public FSharpFunc<int, Unit> Inner;

            internal IntUnitWrapper(FSharpFunc<int, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(int value)
            {
                return Inner.Invoke(value);
            }
        }

        /// <summary>
        /// Curried adapter: applies a peer id to Inner and wraps the resulting function of an int
        /// in IntUnitWrapper.
        /// </summary>
        internal sealed class ReplyErrorLogger : FSharpFunc<long, FSharpFunc<int, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<int, Unit>> Inner;

            internal ReplyErrorLogger(FSharpFunc<long, FSharpFunc<int, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<int, Unit> Invoke(long peerId)
            {
                return new IntUnitWrapper(Inner.Invoke(peerId));
            }
        }

        /// <summary>
        /// Drop callback that the mark-as-read chain gives to startReplyIfRequired; when invoked,
        /// it publishes on Drop.dropsStream.
        /// </summary>
        internal sealed class DropStreamPublisher : FSharpFunc<Unit, Unit>
        {
            internal DropStreamPublisher()
            {
            }

            public override Unit Invoke(Unit unit)
            {
                // The published value is null, the unit value, so subscribers get only the signal
                // and no data.
                Messenger.Streams.Drop.dropsStream.Pub(null);
                return null;
            }
        }

        /// <summary>
        /// Mark-as-read counterpart of RequestErrorHandlerWrapper: forwards the error to Inner.
        /// </summary>
        internal sealed class RequestErrorUnitWrapper : FSharpFunc<RequestError, Unit>
        {
            public FSharpFunc<RequestError, Unit> Inner;

            internal RequestErrorUnitWrapper(FSharpFunc<RequestError, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(RequestError error)
            {
                return Inner.Invoke(error);
            }
        }

        /// <summary>
        /// Mark-as-read counterpart of PeerRequestErrorFactory: applies the peer id and wraps the
        /// rest in RequestErrorUnitWrapper.
        /// </summary>
        internal sealed class PeerRequestErrorFactory2 : FSharpFunc<long, FSharpFunc<RequestError, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<RequestError, Unit>> Inner;

            internal PeerRequestErrorFactory2(FSharpFunc<long, FSharpFunc<RequestError, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<RequestError, Unit> Invoke(long peerId)
            {
                return new RequestErrorUnitWrapper(Inner.Invoke(peerId));
            }
        }

        /// <summary>
        /// Mark-as-read counterpart of LongUnitWrapper: forwards the peer id to Inner.
        /// </summary>
        internal sealed class LongUnitWrapper2 : FSharpFunc<long, Unit>
        {
            public FSharpFunc<long, Unit> Inner;

            internal LongUnitWrapper2(FSharpFunc<long, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(long value)
            {
                return Inner.Invoke(value);
            }
        }

        /// <summary>
        /// Mark-as-read counterpart of IntPeerFactory: applies msgId first, as the format's hole
        /// order requires.
        /// </summary>
        internal sealed class IntPeerFactory2 : FSharpFunc<int, FSharpFunc<long, Unit>>
        {
            public FSharpFunc<int, FSharpFunc<long, Unit>> Inner;

            internal IntPeerFactory2(FSharpFunc<int, FSharpFunc<long, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<long, Unit> Invoke(int value)
            {
                return new LongUnitWrapper2(Inner.Invoke(value));
            }
        }

        /// <summary>
        /// Completes at once with unit (null), ending the mark-as-read unread-count step.
        /// </summary>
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
        /// Returns the closing async after the mark-as-read unread-count update.
        /// </summary>
        internal sealed class UnitAsyncFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncFactory2()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompletedUnitAsync2());
            }
        }

        /// <summary>
        /// Runs the unread-count update, then UnitAsyncFactory2.
        /// </summary>
        internal sealed class BindUnitAsync4 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsync4(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Mark-as-read counterpart of UpdateUnreadCountFactory: logs at Trace level, then
        /// recomputes the unread count for this single peer.
        /// </summary>
        internal sealed class UpdateUnreadCountFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public long peerId;

            internal UpdateUnreadCountFactory2(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                Log.kprintf<FSharpFunc<long, Unit>>(
                    "Messenger/Android/Notifications/NotificationActionsReceiver",
                    new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Updating unread count for peerId=%A"),
                    Log.LogType.Trace)
                    .Invoke(peerId);

                var updateUnread = Messenger.Shared.Storage.PeerInfo.updateUnreadCountAsync(
                    FSharpList<long>.Cons(peerId, FSharpList<long>.Empty));
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync4(updateUnread, new UnitAsyncFactory2()));
            }
        }

        /// <summary>
        /// Orders setInboxReadAsync before UpdateUnreadCountFactory2.
        /// </summary>
        internal sealed class BindUnitAsync5 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitAsync5(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Mark-as-read chain's handler for the readHistory result; its steps and log texts match
        /// SetInboxReadResultHandler.
        /// </summary>
        internal sealed class RequestResultHandler : FSharpFunc<ReadResult, FSharpAsync<Unit>>
        {
            public long peerId;
            public int msgId;

            internal RequestResultHandler(long peerId, int msgId)
            {
                this.peerId = peerId;
                this.msgId = msgId;
            }

            public override FSharpAsync<Unit> Invoke(ReadResult resp)
            {
                // A request error is logged and ends this handler with Zero; the stop step after
                // it still runs.
                if (resp.IsError)
                {
                    var logError = Log.kprintf<FSharpFunc<long, FSharpFunc<RequestError, Unit>>>(
                        "Messenger/Android/Notifications/NotificationActionsReceiver",
                        new PrintfFormat<FSharpFunc<long, FSharpFunc<RequestError, Unit>>, Unit, string, Unit, Tuple<long, RequestError>>("Mark as unread update read history inbox error for peerId=%i error=%A"),
                        Log.LogType.Trace);
                    // peerId and the error value fill the %i and %A holes in one InvokeFast call.
                    FSharpFunc<long, RequestError>.InvokeFast<Unit>(new PeerRequestErrorFactory2(logError), peerId, resp.ErrorValue);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                var logRead = Log.kprintf<FSharpFunc<int, FSharpFunc<long, Unit>>>(
                    "Messenger/Android/Notifications/NotificationActionsReceiver",
                    new PrintfFormat<FSharpFunc<int, FSharpFunc<long, Unit>>, Unit, string, Unit, Tuple<int, long>>("Setting inbox read to %A for peerId=%A"),
                    Log.LogType.Trace);
                // msgId fills the first hole and peerId the second.
                FSharpFunc<int, long>.InvokeFast<Unit>(new IntPeerFactory2(logRead), msgId, peerId);

                // The read value is saved first, and the unread count follows through
                // BindUnitAsync5.
                var setInboxRead = Messenger.Shared.Storage.PeerInfo.setInboxReadAsync(msgId, peerId);
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync5(setInboxRead, new UpdateUnreadCountFactory2(peerId)));
            }
        }

        /// <summary>
        /// Binds the mark-as-read readHistory response to RequestResultHandler.
        /// </summary>
        internal sealed class BindResultAsync2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ReadResult> resp;
            public FSharpFunc<ReadResult, FSharpAsync<Unit>> binder;

            internal BindResultAsync2(FSharpAsync<ReadResult> resp, FSharpFunc<ReadResult, FSharpAsync<Unit>> binder)
            {
                this.resp = resp;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ReadResult>(ctxt, resp, binder);
            }
        }

        /// <summary>
        /// Mark-as-read counterpart of StopReplyClientFactory: stops, then resets, the shared reply
        /// client.
        /// </summary>
        internal sealed class StopReplyClientFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal StopReplyClientFactory2()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                SharedClient.stopReplyClient();
                ((ProtoClient.MtProtoClient)SharedClient.replyClient).Reset();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Returns the delayed stop step as the binder after the result handler.
        /// </summary>
        internal sealed class ReturnComputationFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation;

            internal ReturnComputationFactory2(FSharpAsync<Unit> computation)
            {
                this.computation = computation;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return computation;
            }
        }

        /// <summary>
        /// Runs the result handling, then the stop step; an exception in the first skips the
        /// second.
        /// </summary>
        internal sealed class SequenceUnitAsync2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> first;
            public FSharpFunc<Unit, FSharpAsync<Unit>> second;

            internal SequenceUnitAsync2(FSharpAsync<Unit> first, FSharpFunc<Unit, FSharpAsync<Unit>> second)
            {
                this.first = first;
                this.second = second;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, first, second);
            }
        }

        /// <summary>
        /// Mark-as-read counterpart of ReadHistoryPeerHandler; readClient() again chooses the main
        /// or the reply client.
        /// </summary>
        internal sealed class ReadHistoryPeerHandler2 : FSharpFunc<InputPeer, FSharpAsync<Unit>>
        {
            public long peerId;
            public int msgId;

            internal ReadHistoryPeerHandler2(long peerId, int msgId)
            {
                this.peerId = peerId;
                this.msgId = msgId;
            }

            public override FSharpAsync<Unit> Invoke(InputPeer inputPeer)
            {
                var query = MtProto.Client.Api.Messages.readHistory(inputPeer, msgId);
                var resp = ProtoClient.Request.executeAsync<AffectedMessages, RequestError>(
                    readClient(), query);

                // The result handler runs only after executeAsync completes.
                var handleResp = AsyncPrimitives.MakeAsync<Unit>(new BindResultAsync2(resp, new RequestResultHandler(peerId, msgId)));
                // Delayed, so the reply client is stopped only when the sequence reaches this
                // step.
                var stopClient = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StopReplyClientFactory2());
                // Orders result handling before stopping the reply client.
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitAsync2(handleResp, new ReturnComputationFactory2(stopClient)));
            }
        }

        /// <summary>
        /// Binds the input-peer lookup to ReadHistoryPeerHandler2.
        /// </summary>
        internal sealed class BindInputPeerAsync2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<InputPeer> computation;
            public FSharpFunc<InputPeer, FSharpAsync<Unit>> binder;

            internal BindInputPeerAsync2(FSharpAsync<InputPeer> computation, FSharpFunc<InputPeer, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, InputPeer>(ctxt, computation, binder);
            }
        }

        internal sealed partial class InboxReadHandler : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public Receiver @this;
            public long peerId;
            public int msgId;

            internal InboxReadHandler(Receiver @this, long peerId, int msgId)
            {
                this.@this = @this;
                this.peerId = peerId;
                this.msgId = msgId;
            }

            /// <summary>
            /// Receives the result of startReplyIfRequired. Both branches cancel the notification,
            /// but only true goes on to send readHistory, update storage and stop the reply client.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(bool replyClientStarted)
            {
                // On true, the read request can go through whichever client readClient picks.
                if (replyClientStarted)
                {
                    @this.cancelNotification(peerId);
                    var inputPeer = Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId);
                    return AsyncPrimitives.MakeAsync<Unit>(new BindInputPeerAsync2(inputPeer, new ReadHistoryPeerHandler2(peerId, msgId)));
                }

                // On false, nothing is sent and no storage is changed, and this chain does not
                // stop the reply client.
                @this.cancelNotification(peerId);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Binds the startReplyIfRequired result to InboxReadHandler.
        /// </summary>
        internal sealed class BindBoolAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BindBoolAsync(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        internal sealed partial class StartReplyDelayHandler2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Receiver @this;
            public long peerId;
            public int msgId;

            internal StartReplyDelayHandler2(Receiver @this, long peerId, int msgId)
            {
                this.@this = @this;
                this.peerId = peerId;
                this.msgId = msgId;
            }

            /// <summary>
            /// Body of the mark-as-read chain, run under TryWith. It sets the reply client, then
            /// starts it if required before any read.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // As in the reply chain, this must come before anything reads
                // SharedClient.replyClient.
                SharedClient.setReplyClient(SharedClient.getReplyClient());
                // 8000 is passed as startReplyIfRequired's timeout argument, and
                // DropStreamPublisher as its drop callback.
                var startReply = SharedClient.startReplyIfRequired(8000, new DropStreamPublisher());
                // The bool result decides in InboxReadHandler whether the read is sent.
                return AsyncPrimitives.MakeAsync<Unit>(new BindBoolAsync(startReply, new InboxReadHandler(@this, peerId, msgId)));
            }
        }

        internal sealed partial class ReplyErrorHandler2 : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public Receiver @this;
            public long peerId;

            internal ReplyErrorHandler2(Receiver @this, long peerId)
            {
                this.@this = @this;
                this.peerId = peerId;
            }

            /// <summary>
            /// Called by TryWith with any exception caught in the mark-as-read chain.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception error)
            {
                // Always returns Some, so every caught exception is handled by HandleReplyFailure
                // and the async completes normally.
                return FSharpOption<FSharpAsync<Unit>>.Some(HandleReplyFailure(@this, peerId, error));
            }
        }

        internal sealed partial class TryWithUnitAsync2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public Receiver @this;
            public long peerId;
            public FSharpAsync<Unit> computation;

            internal TryWithUnitAsync2(Receiver @this, long peerId, FSharpAsync<Unit> computation)
            {
                this.@this = @this;
                this.peerId = peerId;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // TryWith runs computation and hands a thrown exception to ReplyErrorHandler2.
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new ReplyErrorHandler2(@this, peerId));
            }
        }

        internal sealed partial class MarkAsReadWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Receiver @this;
            public long peerId;
            public int msgId;

            internal MarkAsReadWorkflow(Receiver @this, long peerId, int msgId)
            {
                this.@this = @this;
                this.peerId = peerId;
                this.msgId = msgId;
            }

            /// <summary>
            /// Entry of the mark-as-read action, built the same way as ReplyActionWorkflow.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Delay postpones setReplyClient and startReplyIfRequired until the async runs
                // inside TryWith.
                var markAsRead = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartReplyDelayHandler2(@this, peerId, msgId));
                return AsyncPrimitives.MakeAsync<Unit>(new TryWithUnitAsync2(@this, peerId, markAsRead));
            }
        }

        /// <summary>
        /// Forwards an int to Inner; MarkAsReadErrorLogger wraps the function left after the peer
        /// id is applied.
        /// </summary>
        internal sealed class IntUnitWrapper2 : FSharpFunc<int, Unit>
        {
            public FSharpFunc<int, Unit> Inner;

            internal IntUnitWrapper2(FSharpFunc<int, Unit> inner)
            {
                Inner = inner;
            }

            public override Unit Invoke(int value)
            {
                return Inner.Invoke(value);
            }
        }

        /// <summary>
        /// Curried adapter: applies a peer id to Inner and wraps the resulting function of an int
        /// in IntUnitWrapper2.
        /// </summary>
        internal sealed class MarkAsReadErrorLogger : FSharpFunc<long, FSharpFunc<int, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<int, Unit>> Inner;

            internal MarkAsReadErrorLogger(FSharpFunc<long, FSharpFunc<int, Unit>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<int, Unit> Invoke(long peerId)
            {
                return new IntUnitWrapper2(Inner.Invoke(peerId));
            }
        }
    }
}
