using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace MtProto.Client
{
    public static partial class Client
    {
        static void Trace(string format, string name) =>
            Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>(format), Log.LogType.Trace).Invoke(name);

        /// <summary>
        /// Connects the client's socket to the given endpoint.
        /// The attempt is aborted when the timeout elapses or the token is cancelled.
        /// </summary>
        /// <param name="endpoint">The telegram datacenter to which the client should connect</param>
        /// <param name="timeout">The amount of milliseconds to allow for the endpoint to respond</param>
        /// <param name="ct">Cancellation token</param>
        public static async Task Connect(this MtProtoClient x, IPEndPoint endpoint, int timeout, CancellationToken ct)
        {
            // Linked so that either the caller's token or the timeout cancels.
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(ct)) {
                cts.CancelAfter(timeout);

                // ConnectAsync here takes no token, so a timeout or cancellation aborts the
                // attempt by shutting down the socket's receive side. Disposing this registration
                // after the connect stops a later timeout from shutting down a connected socket.
                using (cts.Token.Register(() => { Trace("(%s) Invoke Socket.Shutdown", x.name); x.socket.Value.Shutdown(SocketShutdown.Receive); })) {
                    Trace("(%s) Invoke ConnectAsync on socket", x.name);
                    await x.socket.Value.ConnectAsync(endpoint);
                }
            }
        }

        /// <summary>
        /// Returns a task that will complete once the client has reached a certain connection state. 
        /// </summary>
        public static async Task<ConnectionState> WaitFor(ConnectionState state, CancellationToken ct) {
            var filtered = ObservableModule.Filter(FSharpFunc<ConnectionState, bool>.FromConverter(x => x.Equals(state)), state.Observe());
            var tcs = new TaskCompletionSource<ConnectionState>();
            // TrySetResult because the state can match more than once or race with cancellation;
            // the first completion wins.
            using (CommonExtensions.SubscribeToObservable(filtered, FSharpFunc<ConnectionState, Unit>.FromConverter(x => { tcs.TrySetResult(x); return null; })))
            using (ct.Register(() => tcs.TrySetCanceled())) {
                return await tcs.Task;
            }
        }
    }
}
