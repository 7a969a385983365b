/*
 * Connects an MtProtoClient to one IPEndPoint as a chain of F# async steps, where each step is a
 * closure class whose Invoke builds the next computation. ConnectToEndpointStep sets the state to
 * Connecting. RecreateSocketAndConnect then makes a fresh socket and clears the client's socket,
 * ConnectThenSendMarker connects it, and SendMarker writes a single marker byte. CheckSocketAlive
 * probes the socket before marking the client Connected. The socket part runs inside
 * TryConnectSequence, so a thrown exception becomes the result of connectToEndpointFailed, while a
 * failed probe returns an Error result directly.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Timers;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;


namespace MtProto.Client
{
    public static partial class Client
    {
        internal sealed partial class CheckSocketAlive : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            /// <summary>
            /// Decides liveness from the socket state right after the marker byte is sent. Only
            /// when the socket looks live does it store the socket and a new ClientId; otherwise it
            /// disconnects and reports failure.
            /// </summary>
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit _arg20)
            {
                bool check1;
                // Connected only reflects the last operation, so a socket that reports Connected
                // may already have been closed by the peer, which the poll below detects.
                if (s.Connected)
                {
                    bool check2;
                    // Poll waits up to 1000 microseconds (1 ms) and returns true when data is
                    // readable or the connection was closed or reset, so readable with zero
                    // Available bytes means the peer closed it.
                    if (s.Poll(1000, SelectMode.SelectRead))
                    {
                        check2 = s.Available == 0;
                    }
                    else
                    {
                        check2 = false;
                    }
                    // Traced: if Connected is true and Poll is true with Available 0, check2 is
                    // true and connected is false. If Poll is false within the 1 ms, or Poll is
                    // true with bytes waiting, connected is true.
                    check1 = !check2;
                }
                else
                {
                    check1 = false;
                }
                bool connected = check1;
                FSharpFunc<string, FSharpFunc<bool, Unit>> logConnected = Log.kprintf<FSharpFunc<string, FSharpFunc<bool, Unit>>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, FSharpFunc<bool, Unit>>, Unit, string, Unit, Tuple<string, bool>>("(%s) Is socket connected? %b"), Log.LogType.Trace);
                // Applies the Trace-level format to the client name and the computed flag.
                FSharpFunc<string, bool>.InvokeFast<Unit>(new SocketConnectedLogFormat(logConnected), x.name, connected);
                FSharpResult<Unit, Exception> caseValue;
                if (connected)
                {
                    // The socket is published on the client only here, after the check; until then
                    // RecreateSocketAndConnect leaves it empty.
                    x.socket = FSharpOption<Socket>.Some(s);
                    // Each successful connect gets a fresh Guid, so one session can be told apart
                    // from an earlier one by ClientId.
                    x.ClientId = FSharpOption<Guid>.Some(Guid.NewGuid());
                    Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) ConnectAsync connected"), Log.LogType.Trace).Invoke(x.DisplayName);
                    x.ConnectionState = ConnectionState.Connected;
                    // The periodic alive check is started only after the state has been set to
                    // Connected.
                    x.startCheckAlive();
                    caseValue = FSharpResult<Unit, Exception>.NewOk(null);
                    return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new ReturnConnected(caseValue));
                }
                else
                {
                    Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) ConnectAsync is successfully but can't read from socket!"), Log.LogType.Trace).Invoke(x.name);

                    // DisconnectNoLock runs for its effect on the client; the value handed back to
                    // the caller is the error built on the next line.
                    caseValue = x.DisconnectNoLock();
                    caseValue = FSharpResult<Unit, Exception>.NewError(new Exception("Unable to connect"));
                    return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new ReturnConnectFailed(caseValue));
                }
            }
        }

        /// <summary>
        /// Runs the marker send, then the liveness check in CheckSocketAlive.
        /// </summary>
        [Serializable]
        internal sealed class BindMarkerSend : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
        {
            /// <summary>
            /// computation is the marker write; binder is CheckSocketAlive, which is run with the
            /// write's unit result.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder;
            [DebuggerNonUserCode]
            internal BindMarkerSend(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
            {
                // Bind runs computation first and passes control to binder only on success, so an
                // exception in the write skips the check and propagates to the TryWith in
                // TryConnectSequence.
                return AsyncPrimitives.Bind<FSharpResult<Unit, Exception>, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second socket link: logs, writes a single fixed byte to the connected socket, then binds
        /// the liveness check on that same socket.
        /// </summary>
        [Serializable]
        internal sealed class SendMarker : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            public MtProtoClient x;
            public Socket s;
            [DebuggerNonUserCode]
            internal SendMarker(MtProtoClient x, Socket s)
            {
                this.x = x;
                this.s = s;
            }
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit _arg19)
            {
                Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Send marker to socket"), Log.LogType.Trace).Invoke(x.name);
                // The one-byte array is wrapped in an ArraySegment covering the whole array; the
                // write is only a Transport.sendAsync computation here and has not started yet.
                FSharpAsync<Unit> computation = Transport.sendAsync(new ArraySegment<byte>(new byte[] { 239 }), s);
                // CheckSocketAlive gets the same client and socket, so the socket it probes is the
                // one just written to.
                FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder = new CheckSocketAlive(x, s);
                return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new BindMarkerSend(computation, binder));
            }
        }

        /// <summary>
        /// Runs the connect, then the marker send in SendMarker.
        /// </summary>
        [Serializable]
        internal sealed class BindSocketConnect : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
        {
            /// <summary>
            /// computation is the connect; binder is SendMarker for the same socket.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder;
            [DebuggerNonUserCode]
            internal BindSocketConnect(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
            {
                // Uses the same Bind shape as BindMarkerSend, so the marker is sent only after
                // connectSocketAsync completes without error.
                return AsyncPrimitives.Bind<FSharpResult<Unit, Exception>, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// First socket link: builds the connect computation for the given endpoint and chains
        /// SendMarker after it.
        /// </summary>
        [Serializable]
        internal sealed class ConnectThenSendMarker : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            public MtProtoClient x;
            public IPEndPoint endpoint;
            public Socket s;
            [DebuggerNonUserCode]
            internal ConnectThenSendMarker(MtProtoClient x, IPEndPoint endpoint, Socket s)
            {
                this.x = x;
                this.endpoint = endpoint;
                this.s = s;
            }
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
            {
                // 5000 is passed straight to connectSocketAsync together with the client, the
                // endpoint and the freshly created socket.
                FSharpAsync<Unit> computation1 = connectSocketAsync(x, 5000, endpoint, s);
                FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> part2 = new SendMarker(x, s);
                return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new BindSocketConnect(computation1, part2));
            }
        }

        /// <summary>
        /// Handler given to TryWith; it receives whatever exception escaped the connect, marker
        /// send or liveness check.
        /// </summary>
        [Serializable]
        internal sealed class ConnectEndpointFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>>>
        {
            public MtProtoClient x;
            [DebuggerNonUserCode]
            internal ConnectEndpointFailureHandler(MtProtoClient x)
            {
                this.x = x;
            }
            public override FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>> Invoke(Exception edi)
            {
                // Returning Some for every exception means all of them are handled by connectToEndpointFailed and none
                // is rethrown past this point.
                return FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>>.Some(connectToEndpointFailed(x, edi));
            }
        }

        /// <summary>
        /// Holds the delayed connect sequence and the client that the failure handler needs.
        /// </summary>
        [Serializable]
        internal sealed class TryConnectSequence : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
        {
            public MtProtoClient x;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<Unit, Exception>> computation;
            [DebuggerNonUserCode]
            internal TryConnectSequence(MtProtoClient x, FSharpAsync<FSharpResult<Unit, Exception>> computation)
            {
                this.x = x;
                this.computation = computation;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
            {
                // Wraps connect, marker send and liveness check, so an exception from any of them
                // reaches ConnectEndpointFailureHandler.
                return AsyncPrimitives.TryWith<FSharpResult<Unit, Exception>>(ctxt, computation, new ConnectEndpointFailureHandler(x));
            }
        }

        /// <summary>
        /// Replaces the client's socket before the connect attempt, so this sequence works only on
        /// the socket that recreateSocket returns.
        /// </summary>
        [Serializable]
        internal sealed class RecreateSocketAndConnect : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            public MtProtoClient x;
            public IPEndPoint endpoint;
            [DebuggerNonUserCode]
            internal RecreateSocketAndConnect(MtProtoClient x, IPEndPoint endpoint)
            {
                this.x = x;
                this.endpoint = endpoint;
            }
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
            {
                // The returned socket is passed explicitly to every later step rather than read
                // back from x.socket.
                Socket s = x.recreateSocket();
                // Assigning null stores None, because F# represents an option's None as null;
                // x.socket stays None until CheckSocketAlive sets Some.
                x.socket = null;
                // Delay defers building ConnectThenSendMarker until the computation runs inside
                // TryWith, so an exception thrown while building the connect computation also
                // reaches the failure handler.
                FSharpAsync<FSharpResult<Unit, Exception>> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<Unit, Exception>>(new ConnectThenSendMarker(x, endpoint, s));
                return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new TryConnectSequence(x, computation));
            }
        }

        /// <summary>
        /// Adapter that ignores its unit argument and returns a prebuilt computation, letting a
        /// fixed computation act as the binder of a Bind.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithSocketWork : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<Unit, Exception>> computation2;
            [DebuggerNonUserCode]
            internal ContinueWithSocketWork(FSharpAsync<FSharpResult<Unit, Exception>> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar0)
            {
                // The same computation2 instance is returned on every call.
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1, an empty step, and then part2, which yields the socket work.
        /// </summary>
        [Serializable]
        internal sealed class BindConnectingState : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> part2;
            [DebuggerNonUserCode]
            internal BindConnectingState(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpResult<Unit, Exception>, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Entry step of the connect sequence: set the state, then run the socket work in RecreateSocketAndConnect.
        /// </summary>
        [Serializable]
        internal sealed class ConnectToEndpointStep : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
        {
            public MtProtoClient x;
            public IPEndPoint endpoint;
            [DebuggerNonUserCode]
            internal ConnectToEndpointStep(MtProtoClient x, IPEndPoint endpoint)
            {
                this.x = x;
                this.endpoint = endpoint;
            }
            public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
            {
                // The comparison below uses F# generic equality on the state values, not reference
                // equality.
                ConnectionState objectValue = (x.ConnectionState);
                ConnectionState objectValue2 = ConnectionState.Connecting;

                FSharpAsync<Unit> computation1;
                // From any state other than Connecting, the state becomes Connecting; if it is
                // already Connecting it is left as is and not written again.
                if (!objectValue.Equals(objectValue2, LanguagePrimitives.GenericEqualityComparer))
                {
                    x.ConnectionState = ConnectionState.Connecting;

                    // Both branches yield an empty Zero computation, because the state write
                    // itself happens synchronously when Invoke runs, not when computation1 runs.
                    computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // RecreateSocketAndConnect is delayed, so recreating the socket happens after the state has become
                // Connecting.
                FSharpAsync<FSharpResult<Unit, Exception>> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<Unit, Exception>>(new RecreateSocketAndConnect(x, endpoint));
                // Wrapping computation2 lets it follow computation1 through Bind without running
                // anything new in between.
                FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> part2 = new ContinueWithSocketWork(computation2);
                // Bind waits for computation1, which completes at once, then continues with the
                // socket work.
                return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new BindConnectingState(computation1, part2));
            }
        }

        /// <summary>
        /// Closure that logs a connection timeout for the client and closes the captured socket;
        /// its Invoke takes no arguments and returns nothing.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ceg
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProtoClient x;
            public Socket socket;
            public ceg(MtProtoClient x, Socket socket)
            {
                this.x = x;
                this.socket = socket;
            }
            internal void Invoke()
            {
                Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Connection timeout! Closing socket..."), Log.LogType.Trace).Invoke(x.name);
                // Closing the socket releases it, and any pending operation on it then fails.
                socket.Close();
            }
        }

        /// <summary>
        /// Async body that completes immediately by calling OnSuccess with unit and does no other
        /// work.
        /// </summary>
        [Serializable]
        internal sealed class ceh : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal ceh()
            {
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess((Unit)null);
            }
        }

        /// <summary>
        /// Function from unit to an async that wraps ceh, so binding it continues with nothing and
        /// finishes at once.
        /// </summary>
        [Serializable]
        internal sealed class cei : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal cei()
            {
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg18)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new ceh());
            }
        }

        [Serializable]
        internal sealed partial class cej : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Stores a unit computation and a unit binder in the same shape as the Bind wrappers
            /// above.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal cej(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
        }
    }
}
