/*
 * Builds the asynchronous steps for connecting an MtProtoClient. One step refuses a second connect
 * and marks the client as connecting; another tries a single endpoint and turns the outcome into a
 * bool. The per-endpoint step logs, requests the connection, then hands the result to a binder.
 * The binder stores a successful result, the endpoint and dcId in a shared reference cell,
 * disconnects and retries when the socket reports it is already connected, and otherwise yields
 * true or false. Small function objects feed the client name, then an endpoint or int, into
 * curried log printers one argument at a time.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace MtProto.Client
{
    public static partial class Client
    {
        internal sealed partial class cim : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            internal cim(MtProtoClient x)
            {
                this.x = x;
            }

            /// <summary>
            /// If the client is already connecting or connected, returns an async that yields an
            /// Error. Otherwise it sets the state to Connecting during this call, before the
            /// returned async is started, and returns a computation that runs an empty step and
            /// then continues into the delayed connect.
            /// </summary>
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
            {
                Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Connecting to the server..."), Log.LogType.Trace).Invoke(x.name);
                // A call made while a connect is in progress or complete gets an Error result
                // instead of a second attempt. The state is left as it was in this case.
                if (x.ConnectionState.IsConnecting || x.ConnectionState.IsConnected)
                {
                    Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Already connected or connecting!"), Log.LogType.Trace).Invoke(x.name);
                    FSharpResult<Unit, Exception> error = FSharpResult<Unit, Exception>.NewError(new Exception("Already connected!"));
                    return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new ReturnResult(error));
                }

                FSharpAsync<Unit> a;
                if (!x.ConnectionState.Equals(ConnectionState.Connecting))
                {
                    // The state changes here, inside Invoke itself. A later call that checks the
                    // state sees Connecting even if the async returned by this call has not been
                    // run yet.
                    x.ConnectionState = ConnectionState.Connecting;
                    a = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    a = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Delay defers building the connect computation until the bound async actually
                // runs, so nothing in ConnectNoLock executes during Invoke.
                FSharpAsync<FSharpResult<Unit, Exception>> connect = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<Unit, Exception>>(new ConnectNoLock(x));
                FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder = new ContinueWithConnect(connect);
                // The empty step a runs first, and its completion continues into connect through
                // binder.
                return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new BindThenConnect(a, binder));
            }
        }

        /// <summary>
        /// Second stage of a curried log call: forwards the endpoint to a printer that already
        /// holds the client name, and returns that printer's Unit.
        /// </summary>
        [Serializable]
        internal sealed class ConnectingLogArgument : FSharpFunc<IPEndPoint, Unit>
        {
            /// <summary>
            /// Hidden from debugger variable views; the captured fields of the other function
            /// objects here carry the same attribute.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IPEndPoint, Unit> printer;

            internal ConnectingLogArgument(FSharpFunc<IPEndPoint, Unit> printer)
            {
                this.printer = printer;
            }

            public override Unit Invoke(IPEndPoint endpoint)
            {
                return printer.Invoke(endpoint);
            }
        }

        /// <summary>
        /// First stage: applies the client name to the two-argument printer built from a format
        /// with %s and %O, and wraps the partial result so the endpoint can be applied next.
        /// InvokeFast drives both stages with the name and endpoint.
        /// </summary>
        [Serializable]
        internal sealed class ConnectingLogFormat : FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>> printer;

            internal ConnectingLogFormat(FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>> printer)
            {
                this.printer = printer;
            }

            public override FSharpFunc<IPEndPoint, Unit> Invoke(string name)
            {
                FSharpFunc<IPEndPoint, Unit> next = printer.Invoke(name);
                return new ConnectingLogArgument(next);
            }
        }

        /// <summary>
        /// Async body that completes at once with true. It is used for socket errors other than the
        /// three network-level codes and IsConnected.
        /// </summary>
        [Serializable]
        internal sealed class ReturnTrueOnSocketError : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            internal ReturnTrueOnSocketError()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(true);
            }
        }

        /// <summary>
        /// Async body that completes at once with false. It is used for NetworkDown,
        /// NetworkUnreachable and NetworkReset, none of which is logged on this path.
        /// </summary>
        [Serializable]
        internal sealed class ReturnFalseOnNetworkError : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            internal ReturnFalseOnNetworkError()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(false);
            }
        }

        /// <summary>
        /// Second stage of the failed-connection log: applies the endpoint to the printer that
        /// already holds the client name.
        /// </summary>
        [Serializable]
        internal sealed class FailedLogArgument : FSharpFunc<IPEndPoint, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IPEndPoint, Unit> printer;

            internal FailedLogArgument(FSharpFunc<IPEndPoint, Unit> printer)
            {
                this.printer = printer;
            }

            public override Unit Invoke(IPEndPoint endpoint)
            {
                return printer.Invoke(endpoint);
            }
        }

        /// <summary>
        /// Applies the client name to the failed-connection printer and wraps the rest so the
        /// endpoint follows.
        /// </summary>
        [Serializable]
        internal sealed class FailedLogFormat : FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>> printer;

            internal FailedLogFormat(FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>> printer)
            {
                this.printer = printer;
            }

            public override FSharpFunc<IPEndPoint, Unit> Invoke(string name)
            {
                FSharpFunc<IPEndPoint, Unit> next = printer.Invoke(name);
                return new FailedLogArgument(next);
            }
        }

        /// <summary>
        /// Completes with true. It is used for errors that are not a SocketException, after the
        /// failure has been logged.
        /// </summary>
        [Serializable]
        internal sealed class ReturnTrueOnFailure : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            internal ReturnTrueOnFailure()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(true);
            }
        }

        /// <summary>
        /// Second stage of the success log: applies the endpoint after the client name.
        /// </summary>
        [Serializable]
        internal sealed class ConnectedLogArgument : FSharpFunc<IPEndPoint, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IPEndPoint, Unit> printer;

            internal ConnectedLogArgument(FSharpFunc<IPEndPoint, Unit> printer)
            {
                this.printer = printer;
            }

            public override Unit Invoke(IPEndPoint endpoint)
            {
                return printer.Invoke(endpoint);
            }
        }

        /// <summary>
        /// Applies the client name to the success printer and wraps the rest so the endpoint
        /// follows.
        /// </summary>
        [Serializable]
        internal sealed class ConnectedLogFormat : FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>> printer;

            internal ConnectedLogFormat(FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>> printer)
            {
                this.printer = printer;
            }

            public override FSharpFunc<IPEndPoint, Unit> Invoke(string name)
            {
                FSharpFunc<IPEndPoint, Unit> next = printer.Invoke(name);
                return new ConnectedLogArgument(next);
            }
        }

        /// <summary>
        /// Completes with false after a successful connect. Network-level socket errors yield the
        /// same value, so only the shared result cell tells the two cases apart.
        /// </summary>
        [Serializable]
        internal sealed class ReturnFalseOnSuccess : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            internal ReturnFalseOnSuccess()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(false);
            }
        }

        /// <summary>
        /// Turns one endpoint's connect result into a bool and, only on success, records the
        /// outcome in the shared cell.
        /// </summary>
        [Serializable]
        internal sealed class ConnectResultBinder : FSharpFunc<FSharpResult<Unit, Exception>, FSharpAsync<bool>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClient x;

            /// <summary>
            /// Reference cell shared with the caller. It is written only on success, so after any
            /// failure it keeps whatever it held before.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result;

            public IPEndPoint endpoint;

            public int dcId;

            internal ConnectResultBinder(MtProtoClient x, FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result, IPEndPoint endpoint, int dcId)
            {
                this.x = x;
                this.result = result;
                this.endpoint = endpoint;
                this.dcId = dcId;
            }

            /// <summary>
            /// Socket errors are sorted by SocketErrorCode; other errors are logged and yield true;
            /// success is stored and yields false. Examples: a SocketException with
            /// NetworkUnreachable yields false with nothing logged here. ConnectionRefused falls to
            /// the default branch and yields true. A TimeoutException is logged as a failed
            /// endpoint and yields true.
            /// </summary>
            public override FSharpAsync<bool> Invoke(FSharpResult<Unit, Exception> connectResult)
            {
                FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>> printer;
                if (connectResult.IsError)
                {
                    // Every branch of this switch returns, so the failure log below is reached
                    // only for exception types other than SocketException.
                    if (connectResult.ErrorValue is SocketException socketError)
                    {
                        switch (socketError.SocketErrorCode)
                        {
                            case SocketError.NetworkDown:
                            case SocketError.NetworkUnreachable:
                            case SocketError.NetworkReset:
                                return AsyncPrimitives.MakeAsync<bool>(new ReturnFalseOnNetworkError());
                            // The socket reports it is already connected. DisconnectNoLock is
                            // called, and the same endpoint is tried again through
                            // retryEndpointAsync with the same cell, endpoint and dcId.
                            case SocketError.IsConnected:
                                Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Socket already connected. Trying to reconnect..."), Log.LogType.Trace).Invoke(x.name);
                                x.DisconnectNoLock();
                                return retryEndpointAsync(x, result, endpoint, dcId);
                            default:
                                return AsyncPrimitives.MakeAsync<bool>(new ReturnTrueOnSocketError());
                        }
                    }
                    // Two-argument printer: %s takes the client name and %O takes the endpoint.
                    printer = Log.kprintf<FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>, Unit, string, Unit, Tuple<string, IPEndPoint>>("(%s) Connection failed to endpoint %O"), Log.LogType.Trace);
                    FSharpFunc<string, IPEndPoint>.InvokeFast<Unit>(new FailedLogFormat(printer), x.name, endpoint);
                    return AsyncPrimitives.MakeAsync<bool>(new ReturnTrueOnFailure());
                }
                // Success stores the Ok result together with the endpoint and dcId, replacing
                // anything the cell held before.
                result.contents = FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>.Some(new Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>(connectResult, endpoint, dcId));
                printer = Log.kprintf<FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>, Unit, string, Unit, Tuple<string, IPEndPoint>>("(%s) Connected successfully to endpoint %O"), Log.LogType.Trace);
                FSharpFunc<string, IPEndPoint>.InvokeFast<Unit>(new ConnectedLogFormat(printer), x.name, endpoint);
                return AsyncPrimitives.MakeAsync<bool>(new ReturnFalseOnSuccess());
            }
        }

        /// <summary>
        /// Async body that runs the connect computation and passes its result to the binder,
        /// handing along the caller's continuation context.
        /// </summary>
        [Serializable]
        internal sealed class BindConnect : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<Unit, Exception>> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<Unit, Exception>, FSharpAsync<bool>> binder;

            internal BindConnect(FSharpAsync<FSharpResult<Unit, Exception>> computation, FSharpFunc<FSharpResult<Unit, Exception>, FSharpAsync<bool>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                // Bind continues with the binder only after computation produces a result; the
                // bool the binder's async completes with becomes this body's result.
                return AsyncPrimitives.Bind<bool, FSharpResult<Unit, Exception>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// One attempt against a single endpoint. It is shaped as a function of unit, so each
        /// invocation logs again and requests a new connect computation.
        /// </summary>
        [Serializable]
        internal sealed class ciz : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClient x;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result;

            public IPEndPoint endpoint;

            /// <summary>
            /// Carried through to the binder. It reaches the shared cell only on success and plays
            /// no part in choosing the endpoint here.
            /// </summary>
            public int dcId;

            internal ciz(MtProtoClient x, FSharpRef<FSharpOption<Tuple<FSharpResult<Unit, Exception>, IPEndPoint, int>>> result, IPEndPoint endpoint, int dcId)
            {
                this.x = x;
                this.result = result;
                this.endpoint = endpoint;
                this.dcId = dcId;
            }

            /// <summary>
            /// Logs the attempt, gets the endpoint's connect computation from the client, and
            /// returns an async that feeds its result to ConnectResultBinder. The bool it completes
            /// with comes from that binder.
            /// </summary>
            public override FSharpAsync<bool> Invoke(Unit unitVar)
            {
                FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>> printer = Log.kprintf<FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, FSharpFunc<IPEndPoint, Unit>>, Unit, string, Unit, Tuple<string, IPEndPoint>>("(%s) Connecting to endpoint %O"), Log.LogType.Trace);
                FSharpFunc<string, IPEndPoint>.InvokeFast<Unit>(new ConnectingLogFormat(printer), x.name, endpoint);
                // ConnectToEndpointAsync is called here during Invoke, before the returned async
                // is started.
                FSharpAsync<FSharpResult<Unit, Exception>> computation = x.ConnectToEndpointAsync(endpoint);
                FSharpFunc<FSharpResult<Unit, Exception>, FSharpAsync<bool>> binder = new ConnectResultBinder(x, result, endpoint, dcId);
                return AsyncPrimitives.MakeAsync<bool>(new BindConnect(computation, binder));
            }
        }

        /// <summary>
        /// Second stage of a curried log call that takes an int after the client name.
        /// </summary>
        [Serializable]
        internal sealed class SemaphoreCountLogArgument : FSharpFunc<int, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, Unit> printer;

            internal SemaphoreCountLogArgument(FSharpFunc<int, Unit> printer)
            {
                this.printer = printer;
            }

            public override Unit Invoke(int value)
            {
                return printer.Invoke(value);
            }
        }

        /// <summary>
        /// Applies the client name, then wraps the partial printer so an int can follow. It uses
        /// the same two-stage pattern as the endpoint log wrappers above.
        /// </summary>
        [Serializable]
        internal sealed class SemaphoreCountLogFormat : FSharpFunc<string, FSharpFunc<int, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<int, Unit>> printer;

            internal SemaphoreCountLogFormat(FSharpFunc<string, FSharpFunc<int, Unit>> printer)
            {
                this.printer = printer;
            }

            public override FSharpFunc<int, Unit> Invoke(string name)
            {
                FSharpFunc<int, Unit> next = printer.Invoke(name);
                return new SemaphoreCountLogArgument(next);
            }
        }
    }
}
