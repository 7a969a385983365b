/*
 * Builds the asynchronous send path for one client request as a chain of function objects over the
 * F# async primitives, and wraps connection-state callbacks. GuardedSend delays SendPacket and
 * wraps it in a try-with, so any exception is handed to sendFailed and its async becomes the
 * request's result. SendPacket writes the serialized packet's segment to the socket. It then runs
 * AfterSendContinuation, which may set the shared client's FirstEncryptedRequestSent flag and
 * completes with Ok of an empty segment. RetryOnError checks a finished result: an Error calls
 * trySendPacket again with the same request, packet and that error, and an Ok passes through.
 * Nothing in the chain runs until the returned async is started, and steps run strictly in
 * sequence through the Bind classes.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace MtProto.Client
{
    public static partial class Client
    {
        internal sealed partial class BindUnitThenResult<b> : FSharpFunc<AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>>, AsyncReturn>
        {
            /// <summary>
            /// Runs computation1 to completion and hands its unit result to part2, whose async then
            /// supplies the Ok or Error result for ctxt.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
            {
                // If computation1 throws or is cancelled, Bind routes that through ctxt and part2
                // is never invoked.
                return AsyncPrimitives.Bind<FSharpResult<ArraySegment<b>, RequestError>, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Async body that completes at once with a value fixed at construction; it does no I/O and
        /// has no failure path of its own.
        /// </summary>
        [Serializable]
        internal sealed class ReturnResult<b> : FSharpFunc<AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpResult<ArraySegment<b>, RequestError> value;

            [DebuggerNonUserCode]
            internal ReturnResult(FSharpResult<ArraySegment<b>, RequestError> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Makes a fresh async that yields Ok with ArraySegment&lt;b&gt;.Empty; it is used through
        /// Delay, so the result is created when the chain reaches it, not when the chain is built.
        /// </summary>
        [Serializable]
        internal sealed class EmptyOkResult<b> : FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>
        {
            [DebuggerNonUserCode]
            internal EmptyOkResult()
            {
            }

            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit unitVar)
            {
                // The send step reports success only, and the empty segment carries no reply data.
                FSharpResult<ArraySegment<b>, RequestError> okEmpty = FSharpResult<ArraySegment<b>, RequestError>.NewOk(ArraySegment<b>.Empty);
                return AsyncPrimitives.MakeAsync<FSharpResult<ArraySegment<b>, RequestError>>(new ReturnResult<b>(okEmpty));
            }
        }

        /// <summary>
        /// Returns the same prebuilt async for any unit input, so an existing async can stand where
        /// a unit binder is expected.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation<b> : FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> computation2;

            [DebuggerNonUserCode]
            internal ReturnComputation(FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Same sequencing as BindUnitThenResult, with both parts set by the constructor:
        /// computation1 first, then part2 provides the final result.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitThenContinue<b> : FSharpFunc<AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> part2;

            [DebuggerNonUserCode]
            internal BindUnitThenContinue(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpResult<ArraySegment<b>, RequestError>, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed partial class AfterSendContinuation<b> : FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IRequest req;

            /// <summary>
            /// The mailbox gives access to its client, whose FirstEncryptedRequestSent flag is
            /// shared by every request sent through it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClientMailbox @this;

            /// <summary>
            /// Runs only as the binder after sendAsync has finished, so a send that throws never
            /// reaches the flag update below.
            /// </summary>
            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> markSent;
                RequestContentType contentType = req.ContentType;
                // The flag is set once, by the first encrypted request whose write completes, and
                // stays true; unencrypted requests never touch it. Example: plain, encrypted,
                // encrypted sends the flag turns true after the second write and the third sees it
                // already set.
                if (contentType.ContentEncrypted && !this.@this.client.FirstEncryptedRequestSent)
                {
                    this.@this.client.FirstEncryptedRequestSent = true;
                    markSent = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // Both branches yield an empty unit step, so the only difference between them
                    // is the flag write.
                    markSent = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Delay defers building the Ok value until this step is reached.
                FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> emptyResult = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<ArraySegment<b>, RequestError>>(new EmptyOkResult<b>());
                FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> continuation = new ReturnComputation<b>(emptyResult);
                // After a completed write, the request's outcome from this path is
                // Ok(ArraySegment.Empty).
                return AsyncPrimitives.MakeAsync<FSharpResult<ArraySegment<b>, RequestError>>(new BindUnitThenContinue<b>(markSent, continuation));
            }
        }

        /// <summary>
        /// Sequences the socket write before the after-send continuation; if the write throws,
        /// binder is skipped and the exception goes to the enclosing try-with.
        /// </summary>
        [Serializable]
        internal sealed class BindAfterSend<b> : FSharpFunc<AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> binder;

            [DebuggerNonUserCode]
            internal BindAfterSend(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpResult<ArraySegment<b>, RequestError>, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class SendPacket<b> : FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IRequest req;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SerializedType packet;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClientMailbox @this;

            /// <summary>
            /// The same socket is used for the write and is passed to sendFailed through
            /// SendTryWith when that write fails.
            /// </summary>
            public Socket socket;

            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit unitVar)
            {
                // The already serialized segment is sent as it is; nothing is re-encoded here, so
                // a retry with the same packet reuses this buffer.
                FSharpAsync<Unit> send = Transport.sendAsync(packet.Segment, socket);
                FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> afterSend = new AfterSendContinuation<b>(req, this.@this);
                return AsyncPrimitives.MakeAsync<FSharpResult<ArraySegment<b>, RequestError>>(new BindAfterSend<b>(send, afterSend));
            }
        }

        [Serializable]
        internal sealed partial class SendErrorHandler<b> : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClientMailbox @this;

            public Socket socket;

            /// <summary>
            /// Returning Some marks the exception as handled, so TryWith continues with
            /// sendFailed's async instead of rethrowing; the mailbox and socket let sendFailed act
            /// on the connection that failed.
            /// </summary>
            public override FSharpOption<FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> Invoke(Exception edi)
            {
                return FSharpOption<FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>.Some(Client.sendFailed<b>(this.@this, socket, edi));
            }
        }

        [Serializable]
        internal sealed partial class SendTryWith<b> : FSharpFunc<AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClientMailbox @this;

            public Socket socket;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> computation;

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
            {
                // Any exception from sendAsync or from the after-send step goes to sendFailed along with
                // the socket. The handler always returns Some, so no exception leaves this block
                // unhandled.
                return AsyncPrimitives.TryWith<FSharpResult<ArraySegment<b>, RequestError>>(ctxt, computation, new SendErrorHandler<b>(this.@this, socket));
            }
        }

        [Serializable]
        internal sealed partial class GuardedSend<b> : FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IRequest req;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SerializedType packet;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClientMailbox @this;

            public Socket socket;

            /// <summary>
            /// Delay defers SendPacket.Invoke, so the call to Transport.sendAsync happens inside
            /// SendTryWith's try-with. An exception thrown while starting the send is therefore
            /// caught just like one raised during the write.
            /// </summary>
            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit unitVar)
            {
                FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> send = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<ArraySegment<b>, RequestError>>(new SendPacket<b>(req, packet, this.@this, socket));
                return AsyncPrimitives.MakeAsync<FSharpResult<ArraySegment<b>, RequestError>>(new SendTryWith<b>(this.@this, socket, send));
            }
        }

        /// <summary>
        /// Completes with the given result unchanged; RetryOnError uses it to pass a non-error
        /// result straight through.
        /// </summary>
        [Serializable]
        internal sealed class ReturnReceived<b> : FSharpFunc<AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpResult<ArraySegment<b>, RequestError> result;

            [DebuggerNonUserCode]
            internal ReturnReceived(FSharpResult<ArraySegment<b>, RequestError> result)
            {
                this.result = result;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
            {
                return ctxt.OnSuccess(result);
            }
        }

        [Serializable]
        internal sealed partial class RetryOnError<b> : FSharpFunc<FSharpResult<ArraySegment<b>, RequestError>, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClientMailbox @this;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IRequest req;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SerializedType packet;

            public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(FSharpResult<ArraySegment<b>, RequestError> result)
            {
                // Tag 1 is the Error case of FSharpResult. The error is passed to trySendPacket wrapped in
                // Some, together with the same request and the already serialized packet.
                if (result.Tag == 1)
                {
                    RequestError error = result.ErrorValue;
                    // Every Error leads to a new trySendPacket call carrying the latest error, so
                    // whether another attempt is made rests on how trySendPacket treats that Some
                    // argument.
                    return Client.trySendPacket<b>(this.@this, req, packet, FSharpOption<RequestError>.Some(error));
                }
                // Ok results end the chain with the value that was received.
                return AsyncPrimitives.MakeAsync<FSharpResult<ArraySegment<b>, RequestError>>(new ReturnReceived<b>(result));
            }
        }

        /// <summary>
        /// Runs computation, then gives its Ok or Error result to binder, for example RetryOnError,
        /// whose async becomes the final result.
        /// </summary>
        [Serializable]
        internal sealed class BindResult<b> : FSharpFunc<AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<ArraySegment<b>, RequestError>, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> binder;

            [DebuggerNonUserCode]
            internal BindResult(FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> computation, FSharpFunc<FSharpResult<ArraySegment<b>, RequestError>, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpResult<ArraySegment<b>, RequestError>, FSharpResult<ArraySegment<b>, RequestError>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Forwards each ConnectionState to the wrapped handler and returns its unit, adding no
        /// behaviour of its own.
        /// </summary>
        [Serializable]
        internal sealed class ConnectionStateHandler : FSharpFunc<ConnectionState, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<ConnectionState, Unit> handler;

            [DebuggerNonUserCode]
            internal ConnectionStateHandler(FSharpFunc<ConnectionState, Unit> handler)
            {
                this.handler = handler;
            }

            public override Unit Invoke(ConnectionState state)
            {
                return handler.Invoke(state);
            }
        }

        /// <summary>
        /// For a string key, asks the inner factory for a handler and wraps it in a new
        /// ConnectionStateHandler. Each call builds a new wrapper, so two calls with the same key
        /// give distinct objects.
        /// </summary>
        [Serializable]
        internal sealed class ConnectionStateHandlerFactory : FSharpFunc<string, FSharpFunc<ConnectionState, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<ConnectionState, Unit>> factory;

            [DebuggerNonUserCode]
            internal ConnectionStateHandlerFactory(FSharpFunc<string, FSharpFunc<ConnectionState, Unit>> factory)
            {
                this.factory = factory;
            }

            public override FSharpFunc<ConnectionState, Unit> Invoke(string key)
            {
                FSharpFunc<ConnectionState, Unit> handler = factory.Invoke(key);
                return new ConnectionStateHandler(handler);
            }
        }

        [Serializable]
        internal sealed partial class RetryClosure<b> : FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>>
        {
            /// <summary>
            /// Holds the mailbox, request, serialized packet and optional error together as fields
            /// for a step that takes unit and yields a request result.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClientMailbox @this;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IRequest req;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SerializedType packet;

            /// <summary>
            /// Same FSharpOption&lt;RequestError&gt; shape that RetryOnError passes to
            /// trySendPacket: None carries no earlier error, and Some carries one.
            /// </summary>
            public FSharpOption<RequestError> error;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClientMailbox outerMailbox;
        }
    }
}
