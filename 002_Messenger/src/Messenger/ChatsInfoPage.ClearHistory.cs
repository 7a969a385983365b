/*
 * Builds the chat info page's clear-history action as a chain of F# closure objects.
 * ClearHistoryAction decides whether the peer id is a user or a basic chat, shows a confirmation
 * alert, and, for a confirmed chat, sends a history deletion through the current client. The Bind
 * wrappers each run one async step and pass its result to the next closure, so control flows from
 * confirmation to request to DeleteHistoryResultHandler. That handler logs a failed request, or on
 * success resets the chat page cache and wipes the local messages and counters. The action always
 * ends by yielding None.
 */
using System;
using Localization;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;
using MtProto.Client;
using UI;
using Peer = Messenger.Shared.SystemTypes.Peer;
using RequestError = MtProto.Client.Client.RequestError;


namespace Messenger
{
    public static partial class ChatsInfoPage
    {
        internal sealed partial class LongErrorPartial : FSharpFunc<long, FSharpFunc<RequestError, Unit>>
        {
            /// <summary>
            /// Second step of the curried error logger: applies the peer id and wraps the remaining
            /// error-taking function.
            /// </summary>
            public override FSharpFunc<RequestError, Unit> Invoke(long peerId)
            {
                var handler = Closure.Invoke(peerId);
                return new ErrorHandlerWrapper(handler);
            }
        }

        /// <summary>
        /// First step of the curried logger: takes the user id and returns a LongErrorPartial, so
        /// the three logger arguments are applied one call at a time.
        /// </summary>
        internal sealed class IntLongErrorPartial : FSharpFunc<int, FSharpFunc<long, FSharpFunc<RequestError, Unit>>>
        {
            /// <summary>
            /// The printf-style logger produced by Log.kprintf, still expecting user id, peer id
            /// and error in that order.
            /// </summary>
            public FSharpFunc<int, FSharpFunc<long, FSharpFunc<RequestError, Unit>>> Closure;

            internal IntLongErrorPartial(FSharpFunc<int, FSharpFunc<long, FSharpFunc<RequestError, Unit>>> closure)
            {
                Closure = closure;
            }

            public override FSharpFunc<long, FSharpFunc<RequestError, Unit>> Invoke(int userId)
            {
                var next = Closure.Invoke(userId);
                return new LongErrorPartial(next);
            }
        }

        /// <summary>
        /// Continuation for the delete-history request; the AffectedHistory value itself is not
        /// inspected, only whether the result is Ok or Error.
        /// </summary>
        internal sealed class DeleteHistoryResultHandler : FSharpFunc<FSharpResult<AffectedHistory, RequestError>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Peer id used as the key for the cache reset, the local message store and the peer
            /// info update.
            /// </summary>
            public long peerId;
            /// <summary>
            /// Logged only; for basic chats the caller stores the chat id here.
            /// </summary>
            public int UserId;

            internal DeleteHistoryResultHandler(long peerId, int userId)
            {
                this.peerId = peerId;
                UserId = userId;
            }

            public override FSharpAsync<Unit> Invoke(FSharpResult<AffectedHistory, RequestError> result)
            {
                // An error ends the chain after logging, so no cache or local data is touched when
                // the server call fails.
                if (result.IsError)
                {
                    var error = result.ErrorValue;
                    // The format's three placeholders fix the logger's curried type as int, then
                    // long, then RequestError; changing the format text requires changing that
                    // type argument too.
                    var logger = Log.kprintf(Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<long, FSharpFunc<RequestError, Unit>>>, Unit, string, Unit, Tuple<int, long, RequestError>>("Can't delete history for UserId=%i PeerId=%i Error=%A"), Log.LogType.Error);
                    // Because the wrapper is a plain FSharpFunc, InvokeFast applies UserId, peerId
                    // and error one at a time through IntLongErrorPartial and LongErrorPartial.
                    FSharpFunc<int, long>.InvokeFast(new IntLongErrorPartial(logger), UserId, peerId, error);
                    // Zero is an async that completes with unit, so the error path still returns a
                    // valid computation.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // The cache reset is published before the local delete starts, so a listener may
                // reload while stored messages still exist.
                Streams.Page.resetChatPageCacheStream.Pub(peerId);
                // The stored messages go too (the server tells other sessions only); the row stays, empty and read.
                return AThen(Shared.Storage.Message.deleteAllAsync(peerId), (Unit _) =>
                    StorePeerInfo(peerId, info => info with { LastMessageId = null, UnreadCount = 0, UnreadMark = false }));
            }
        }

        /// <summary>
        /// Runs the deletion request and feeds its Result into the handler.
        /// </summary>
        internal sealed class AsyncBindRequest : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<AffectedHistory, RequestError>> req;
            public FSharpFunc<FSharpResult<AffectedHistory, RequestError>, FSharpAsync<Unit>> binder;

            internal AsyncBindRequest(FSharpAsync<FSharpResult<AffectedHistory, RequestError>> req, FSharpFunc<FSharpResult<AffectedHistory, RequestError>, FSharpAsync<Unit>> binder)
            {
                this.req = req;
                this.binder = binder;
            }

            /// <summary>
            /// Bind runs req under the caller's activation and, when it completes, invokes binder
            /// with its result; cancellation and exceptions flow through ctxt.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, req, binder);
            }
        }

        /// <summary>
        /// Sends the deletion for a user peer once an access hash has been obtained.
        /// </summary>
        internal sealed class ClearHistoryRequest : FSharpFunc<FSharpOption<long>, FSharpAsync<Unit>>
        {
            public long peerId;
            public int UserId;

            internal ClearHistoryRequest(long peerId, int userId)
            {
                this.peerId = peerId;
                UserId = userId;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<long> accessHash)
            {
                // A missing access hash becomes 0; the request is still sent with that value.
                var peer = InputPeer.NewInputPeerUser(new InputPeerUser(UserId, OptionModule.DefaultValue(0L, accessHash)));
                // int.MaxValue as the last argument places every message id at or below the bound.
                var request = Api.Messages.deleteHistory(true, false, peer, int.MaxValue);
                var execution = Client.Request.executeAsync(Shared.Client.current, request);
                var handler = new DeleteHistoryResultHandler(peerId, UserId);
                // Returns a cold async: nothing is sent until the returned computation is started.
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindRequest(execution, handler));
            }
        }

        /// <summary>
        /// Feeds an access-hash lookup into ClearHistoryRequest.
        /// </summary>
        internal sealed class AsyncBindAccessHash : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<long>> computation;
            public FSharpFunc<FSharpOption<long>, FSharpAsync<Unit>> binder;

            internal AsyncBindAccessHash(FSharpAsync<FSharpOption<long>> computation, FSharpFunc<FSharpOption<long>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continuation for the chat confirmation alert.
        /// </summary>
        internal sealed class ConfirmedClearChat : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public long peerId;
            /// <summary>
            /// Holds the chat id despite its name; ClearHistoryAction passes chatId.Value here.
            /// </summary>
            public int UserId;

            internal ConfirmedClearChat(long peerId, int userId)
            {
                this.peerId = peerId;
                UserId = userId;
            }

            public override FSharpAsync<Unit> Invoke(bool confirmed)
            {
                if (confirmed)
                {
                    // A chat peer is addressed by its chat id alone; no access hash is needed.
                    var peer = InputPeer.NewInputPeerChat(new InputPeerChat(UserId));
                    var request = Api.Messages.deleteHistory(true, false, peer, int.MaxValue);
                    var execution = Client.Request.executeAsync(Shared.Client.current, request);
                    return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindRequest(execution, new DeleteHistoryResultHandler(peerId, UserId)));
                }

                // Cancelling the alert completes with unit and sends nothing.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Feeds the alert's yes/no result into ConfirmedClearChat.
        /// </summary>
        internal sealed class AsyncBindConfirm : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal AsyncBindConfirm(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Completes an async activation immediately with a stored option value.
        /// </summary>
        internal sealed class ReturnOptionValue<T> : FSharpFunc<AsyncActivation<FSharpOption<T>>, AsyncReturn>
        {
            public FSharpOption<T> value;

            internal ReturnOptionValue(FSharpOption<T> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<T>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        internal sealed class EmptyOptionAsync<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            internal EmptyOptionAsync()
            {
            }

            public override FSharpAsync<FSharpOption<T>> Invoke(Unit unitVar)
            {
                // null is how FSharpOption represents None, so this async yields None.
                FSharpOption<T> none = null;
                return AsyncPrimitives.MakeAsync<FSharpOption<T>>(new ReturnOptionValue<T>(none));
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns the already-built computation, letting it serve as
        /// the second half of a Bind.
        /// </summary>
        internal sealed class ReturnOptionAsync<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            public FSharpAsync<FSharpOption<T>> computation2;

            internal ReturnOptionAsync(FSharpAsync<FSharpOption<T>> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<FSharpOption<T>> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 for its side effects, then continues with the async returned by part2.
        /// </summary>
        internal sealed class SequenceOptionAsync<T> : FSharpFunc<AsyncActivation<FSharpOption<T>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>> part2;

            internal SequenceOptionAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            /// <summary>
            /// If computation1 fails or is cancelled, part2 never runs.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<T>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Entry closure for the clear-history command; T is only the option's element type and is
        /// never produced.
        /// </summary>
        internal sealed class ClearHistoryAction<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            public long peerId;

            internal ClearHistoryAction(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<FSharpOption<T>> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> clearing;
                // Peer.user yields an option, null meaning the id is not a user id; only then is
                // the chat form tried.
                var userId = Peer.user(peerId);
                if (userId != null)
                {
                    // User and chat peers show the same title, message and button texts; only the
                    // continuation differs.
                    var confirmation = Alert.confirm(Resources.ChatsInfoPage_ClearHistory, Resources.ChatsInfoPage_DeleteChatMessage, Resources.ChannelInfoPage_Yes, Resources.ChannelInfoPage_CancelButton);
                    var onConfirmed = new ConfirmedClearUser(peerId, userId.Value);
                    clearing = AsyncPrimitives.MakeAsync<Unit>(new AsyncBindUserConfirm(confirmation, onConfirmed));
                }
                else
                {
                    var chatId = Peer.chat(peerId);
                    if (chatId != null)
                    {
                        var confirmation = Alert.confirm(Resources.ChatsInfoPage_ClearHistory, Resources.ChatsInfoPage_DeleteChatMessage, Resources.ChannelInfoPage_Yes, Resources.ChannelInfoPage_CancelButton);
                        var onConfirmed = new ConfirmedClearChat(peerId, chatId.Value);
                        clearing = AsyncPrimitives.MakeAsync<Unit>(new AsyncBindConfirm(confirmation, onConfirmed));
                    }
                    else
                    {
                        // Any peer id that is neither a user nor a chat gets no alert and no
                        // request.
                        clearing = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                }

                // Delay defers building the None-returning async until the clearing step finishes.
                var none = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new EmptyOptionAsync<T>());
                var returnNone = new ReturnOptionAsync<T>(none);
                // Whichever branch was taken, the result is clearing followed by None; callers get
                // no indication whether anything was deleted.
                return AsyncPrimitives.MakeAsync<FSharpOption<T>>(new SequenceOptionAsync<T>(clearing, returnNone));
            }
        }

        /// <summary>
        /// Forwards an error to the wrapped handler and returns its unit.
        /// </summary>
        internal sealed class ErrorToUnit : FSharpFunc<RequestError, Unit>
        {
            public FSharpFunc<RequestError, Unit> Handler;

            internal ErrorToUnit(FSharpFunc<RequestError, Unit> handler)
            {
                Handler = handler;
            }

            public override Unit Invoke(RequestError error)
            {
                return Handler.Invoke(error);
            }
        }

        /// <summary>
        /// Applies a peer id to a curried error handler and wraps the error-taking remainder in
        /// ErrorToUnit.
        /// </summary>
        internal sealed class LongErrorPartialBinder : FSharpFunc<long, FSharpFunc<RequestError, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<RequestError, Unit>> Closure;

            internal LongErrorPartialBinder(FSharpFunc<long, FSharpFunc<RequestError, Unit>> closure)
            {
                Closure = closure;
            }

            public override FSharpFunc<RequestError, Unit> Invoke(long peerId)
            {
                var handler = Closure.Invoke(peerId);
                return new ErrorToUnit(handler);
            }
        }

        internal sealed partial class BoolResultHandler : FSharpFunc<FSharpResult<Bool, RequestError>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Peer id this Bool-result continuation acts on.
            /// </summary>
            public long peerId;

            internal BoolResultHandler(long peerId)
            {
                this.peerId = peerId;
            }
        }
    }
}
