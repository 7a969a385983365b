/*
 * Reacts to connection state changes for a ProtoConnection. When the state is connected, it
 * replaces the receive cancellation source, starts receiving, and launches the main loop. When the
 * state is faulted, it cancels and clears the receive, ping and main-loop sources, then schedules
 * a delayed reconnect. That reconnect is built from small F# function objects: ScheduleReconnect
 * logs and sleeps, ReconnectLoop checks cancellation and calls ConnectAsync, and the Bind helpers
 * sequence those steps. The shared state is a set of FSharpRef cells that all these objects hold
 * by reference, so clearing one in the faulted branch is seen by every holder.
 */
using System;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto;
using ConnectionState = MtProto.Client.Client.ConnectionState;

namespace Messenger.Shared
{
    public static partial class Client
    {
        internal sealed partial class CancelAndDispose : FSharpFunc<CancellationTokenSource, Unit>
        {
            public override Unit Invoke(CancellationTokenSource x)
            {
                // Cancel must run before Dispose because cancelling a disposed source throws
                // ObjectDisposedException. The caller also wraps this call in a try/catch that
                // swallows any failure.
                x.Cancel();
                x.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Same cancel-then-dispose step as CancelAndDispose, used for the main-loop source so each
        /// source is handled by its own function object.
        /// </summary>
        internal sealed class CancelAndDisposeMainLoop : FSharpFunc<CancellationTokenSource, Unit>
        {
            internal CancelAndDisposeMainLoop()
            {
            }

            public override Unit Invoke(CancellationTokenSource x)
            {
                x.Cancel();
                x.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Forwards the int argument to the curried printer that kprintf returns, so the
        /// two-argument format can be applied through InvokeFast.
        /// </summary>
        internal sealed class IntHandlerAdapter : FSharpFunc<int, Unit>
        {
            public FSharpFunc<int, Unit> InnerHandler;

            internal IntHandlerAdapter(FSharpFunc<int, Unit> innerHandler)
            {
                InnerHandler = innerHandler;
            }

            public override Unit Invoke(int value)
            {
                return InnerHandler.Invoke(value);
            }
        }

        /// <summary>
        /// Turns the curried string-then-int printer into an FSharpFunc that InvokeFast can call
        /// with both arguments at once. For example, the DisplayName and 5000 produce
        /// "Disconnected! Reconnecting in 5000 ms...".
        /// </summary>
        internal sealed class StringToIntHandler : FSharpFunc<string, FSharpFunc<int, Unit>>
        {
            public FSharpFunc<string, FSharpFunc<int, Unit>> InnerFactory;

            internal StringToIntHandler(FSharpFunc<string, FSharpFunc<int, Unit>> innerFactory)
            {
                InnerFactory = innerFactory;
            }

            public override FSharpFunc<int, Unit> Invoke(string text)
            {
                FSharpFunc<int, Unit> handler = InnerFactory.Invoke(text);
                return new IntHandlerAdapter(handler);
            }
        }

        /// <summary>
        /// Async body that completes at once by passing unit (null) to the success continuation,
        /// with no awaiting.
        /// </summary>
        internal sealed class CompleteAsyncWithUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteAsyncWithUnit()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Binder that ignores the result of the previous step and returns an already-completed
        /// async. It ends the reconnect chain after ConnectAsync.
        /// </summary>
        internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ReturnUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteAsyncWithUnit());
            }
        }

        /// <summary>
        /// Runs computation and then passes its unit result to binder, i.e. the desugared form of
        /// `do! computation; return! binder ()`.
        /// </summary>
        internal sealed class BindAsyncUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAsyncUnit(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Second stage of a reconnect, run after the sleep in ScheduleReconnect. It shares
        /// reconnectIn by reference with the handler and with ConnectAsync.
        /// </summary>
        internal sealed class ReconnectLoop : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public CancellationToken ct;

            public ProtoConnection client;

            public FSharpRef<int> reconnectIn;

            internal ReconnectLoop(CancellationToken ct, ProtoConnection client, FSharpRef<int> reconnectIn)
            {
                this.ct = ct;
                this.client = client;
                this.reconnectIn = reconnectIn;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Checked again after the sleep because ct may have been cancelled while waiting,
                // and the sleep itself is not bound to ct.
                if (!ct.IsCancellationRequested)
                {
                    Log.kprintf<FSharpFunc<string, Unit>>(Client.Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Reconnecting..."), Log.LogType.Trace).Invoke(client.DisplayName);
                    // Passes the same reconnectIn cell on, so any value that ConnectAsync writes
                    // is seen by the next fault's delay.
                    FSharpAsync<Unit> connect = ConnectAsync(ct, client, reconnectIn, null);
                    FSharpFunc<Unit, FSharpAsync<Unit>> done = new ReturnUnitAsync();
                    return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncUnit(connect, done));
                }
                Log.kprintf<FSharpFunc<string, Unit>>(Client.Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Reconnecting cancelled!"), Log.LogType.Trace).Invoke(client.DisplayName);
                // Zero is the empty async: nothing is scheduled and the chain just completes.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Sequences the sleep before ReconnectLoop, so the connect attempt starts only after the
        /// full delay has elapsed.
        /// </summary>
        internal sealed class BindSleepThenReconnect : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindSleepThenReconnect(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// First stage of a reconnect: it logs the delay, sleeps, and then hands off to
        /// ReconnectLoop.
        /// </summary>
        internal sealed class ScheduleReconnect : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public CancellationToken ct;

            public ProtoConnection client;

            public FSharpRef<int> reconnectIn;

            internal ScheduleReconnect(CancellationToken ct, ProtoConnection client, FSharpRef<int> reconnectIn)
            {
                this.ct = ct;
                this.client = client;
                this.reconnectIn = reconnectIn;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                FSharpFunc<string, FSharpFunc<int, Unit>> log = Log.kprintf<FSharpFunc<string, FSharpFunc<int, Unit>>>(Client.Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<string, int>>("(%s) Disconnected! Reconnecting in %i ms..."), Log.LogType.Trace);
                // reconnectIn.Value is read here and again for Sleep; the two reads give the same
                // number unless another holder of the cell writes between them.
                FSharpFunc<string, int>.InvokeFast<Unit>(new StringToIntHandler(log), client.DisplayName, reconnectIn.Value);
                FSharpAsync<Unit> sleep = FSharpAsync.Sleep(reconnectIn.Value);
                FSharpFunc<Unit, FSharpAsync<Unit>> reconnect = new ReconnectLoop(ct, client, reconnectIn);
                return AsyncPrimitives.MakeAsync<Unit>(new BindSleepThenReconnect(sleep, reconnect));
            }
        }

        /// <summary>
        /// Callback for connection state changes. Every field is captured once at construction, and
        /// the FSharpRef cells are the mutable state it shares with RunLoop, ConnectAsync and the
        /// reconnect objects.
        /// </summary>
        internal sealed class ConnectionStateHandler : FSharpFunc<ConnectionState, Unit>
        {
            public bool mediaOnly;

            public CancellationToken ct;

            public ProtoConnection client;

            public FSharpRef<int> dropsCount;

            public FSharpAsync<Unit> sendAcks;

            public FSharpRef<FSharpOption<CancellationTokenSource>> pingCancellationToken;

            public FSharpRef<FSharpOption<CancellationTokenSource>> receivingCancellationToken;

            public FSharpRef<FSharpOption<CancellationTokenSource>> mainLoopCancellationToken;

            public FSharpRef<int> reconnectIn;

            internal ConnectionStateHandler(bool mediaOnly, CancellationToken ct, ProtoConnection client, FSharpRef<int> dropsCount, FSharpAsync<Unit> sendAcks, FSharpRef<FSharpOption<CancellationTokenSource>> pingCancellationToken, FSharpRef<FSharpOption<CancellationTokenSource>> receivingCancellationToken, FSharpRef<FSharpOption<CancellationTokenSource>> mainLoopCancellationToken, FSharpRef<int> reconnectIn)
            {
                this.mediaOnly = mediaOnly;
                this.ct = ct;
                this.client = client;
                this.dropsCount = dropsCount;
                this.sendAcks = sendAcks;
                this.pingCancellationToken = pingCancellationToken;
                this.receivingCancellationToken = receivingCancellationToken;
                this.mainLoopCancellationToken = mainLoopCancellationToken;
                this.reconnectIn = reconnectIn;
            }

            public override Unit Invoke(ConnectionState x)
            {
                FSharpFunc<string, FSharpFunc<ConnectionState, Unit>> log = Log.kprintf<FSharpFunc<string, FSharpFunc<ConnectionState, Unit>>>(Client.Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<ConnectionState, Unit>>, Unit, string, Unit, Tuple<string, ConnectionState>>("(%s) Connection state changed: %A"), Log.LogType.Trace);
                FSharpFunc<string, ConnectionState>.InvokeFast<Unit>(new LogConnectionStateHandler(log), client.DisplayName, x);

                // Only Connected and Faulted are acted on; any other state is logged and ignored.
                if (x.IsConnected)
                {
                    // The source is linked so that cancelling the outer ct also stops receiving,
                    // while this per-connection source can be cancelled on its own at the next
                    // reconnect.
                    CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
                    try
                    {
                        // Releases the previous connection's receive source before replacing it.
                        // Errors are swallowed so a stale source cannot block the new connection.
                        OptionModule.Iterate<CancellationTokenSource>(new DisposeReceivingSource(), receivingCancellationToken.Value);
                    }
                    catch (Exception)
                    {
                    }
                    receivingCancellationToken.Value = null;
                    receivingCancellationToken.Value = FSharpOption<CancellationTokenSource>.Some(cts);
                    // The receive result is discarded with Ignore and the async is started without
                    // awaiting, so this handler returns immediately.
                    FSharpAsync<Unit> receiving = FSharpAsync.Ignore<FSharpResult<object, Exception>>(client.BeginReceivingAsync<object>(cts.Token));
                    FSharpAsync.Start(receiving, null);
                    // RunLoop gets the same ping and main-loop ref cells that the faulted branch
                    // below clears. Starting it with ct lets the outer token cancel it.
                    FSharpAsync.StartAsTask<Unit>(RunLoop(mediaOnly, client, dropsCount, sendAcks, pingCancellationToken, mainLoopCancellationToken, null), null, FSharpOption<CancellationToken>.Some(ct));
                }
                else if (x.IsFaulted)
                {
                    try
                    {
                        // Each source is released in its own try/catch, so a failure on one still
                        // lets the next be cleared and the reconnect be scheduled.
                        OptionModule.Iterate<CancellationTokenSource>(new DisposeReceivingSourceOnExit(), receivingCancellationToken.Value);
                    }
                    catch (Exception)
                    {
                    }
                    // Setting the ref to null stores None, so a later connect or fault finds no
                    // source and Iterate does nothing.
                    receivingCancellationToken.Value = null;
                    try
                    {
                        OptionModule.Iterate<CancellationTokenSource>(new CancelAndDispose(), pingCancellationToken.Value);
                    }
                    catch (Exception)
                    {
                    }
                    pingCancellationToken.Value = null;
                    try
                    {
                        OptionModule.Iterate<CancellationTokenSource>(new CancelAndDisposeMainLoop(), mainLoopCancellationToken.Value);
                    }
                    catch (Exception)
                    {
                    }
                    mainLoopCancellationToken.Value = null;
                    // No reconnect is scheduled once the owner has cancelled ct, so shutdown is
                    // not undone by the resulting fault.
                    if (!ct.IsCancellationRequested)
                    {
                        // Delay defers building the sleep until Start runs it. Start receives no
                        // token, so the wait runs to its end and relies on ReconnectLoop's own
                        // check.
                        FSharpAsync<Unit> reconnect = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ScheduleReconnect(ct, client, reconnectIn));
                        FSharpAsync.Start(reconnect, null);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Forwards an Exception to the curried printer, following the same adapter pattern as
        /// IntHandlerAdapter.
        /// </summary>
        internal sealed class ExceptionHandlerAdapter : FSharpFunc<Exception, Unit>
        {
            public FSharpFunc<Exception, Unit> InnerHandler;

            internal ExceptionHandlerAdapter(FSharpFunc<Exception, Unit> innerHandler)
            {
                InnerHandler = innerHandler;
            }

            public override Unit Invoke(Exception ex)
            {
                return InnerHandler.Invoke(ex);
            }
        }

        /// <summary>
        /// Lets a string-then-Exception printer be applied with both arguments through InvokeFast,
        /// as StringToIntHandler does for ints.
        /// </summary>
        internal sealed class StringToExceptionHandler : FSharpFunc<string, FSharpFunc<Exception, Unit>>
        {
            public FSharpFunc<string, FSharpFunc<Exception, Unit>> InnerFactory;

            internal StringToExceptionHandler(FSharpFunc<string, FSharpFunc<Exception, Unit>> innerFactory)
            {
                InnerFactory = innerFactory;
            }

            public override FSharpFunc<Exception, Unit> Invoke(string text)
            {
                FSharpFunc<Exception, Unit> handler = InnerFactory.Invoke(text);
                return new ExceptionHandlerAdapter(handler);
            }
        }

        /// <summary>
        /// Forwards an Exception to the wrapped handler unchanged.
        /// </summary>
        internal sealed class ExceptionHandlerForwarder : FSharpFunc<Exception, Unit>
        {
            public FSharpFunc<Exception, Unit> InnerHandler;

            internal ExceptionHandlerForwarder(FSharpFunc<Exception, Unit> innerHandler)
            {
                InnerHandler = innerHandler;
            }

            public override Unit Invoke(Exception ex)
            {
                return InnerHandler.Invoke(ex);
            }
        }

        internal sealed partial class StringToExceptionLogger : FSharpFunc<string, FSharpFunc<Exception, Unit>>
        {
            /// <summary>
            /// Curried factory held for later use; it takes a string and returns a handler for the
            /// Exception.
            /// </summary>
            public FSharpFunc<string, FSharpFunc<Exception, Unit>> InnerFactory;

            internal StringToExceptionLogger(FSharpFunc<string, FSharpFunc<Exception, Unit>> innerFactory)
            {
                InnerFactory = innerFactory;
            }
        }
    }
}
