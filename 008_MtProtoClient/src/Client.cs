/*
 * Tears down a client's connection. DisconnectNoLock takes no lock itself: it stops the liveness
 * check, marks the client Disconnected, fails every awaiting request, then shuts down and disposes
 * the socket if one is held. The Socket field ends up null whether teardown succeeds or throws.
 * The result is Ok when there is no socket or teardown succeeds, and Error carrying the exception
 * otherwise.
 */
using System;
using System.Net.Sockets;
using Microsoft.FSharp.Core;

namespace MtProto.Client
{
    public static partial class Client
    {
        public abstract partial class MtProtoClient : IDisposable
        {
            /// <summary>
            /// The format must have exactly one %s slot, which is filled with the client name.
            /// </summary>
            private static void logTrace(string name, string format)
            {
                Log.kprintf<FSharpFunc<string, Unit>>(
                    "MtProto/Client",
                    new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>(format),
                    Log.LogType.Trace).Invoke(name);
            }

            /// <summary>
            /// Writes the whole exception with %O at Verbose level.
            /// </summary>
            private static void logVerbose(Exception ex)
            {
                Log.kprintf<FSharpFunc<Exception, Unit>>(
                    "MtProto/Client",
                    new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("%O"),
                    Log.LogType.Verbose).Invoke(ex);
            }

            /// <summary>No reply can come for a request sent on a lost connection: fail them now, not at their timeout.</summary>
            internal void FailAwaiting()
            {
                foreach (var id in this.AwaitingRequests.Keys)
                {
                    // TryRemove skips entries already removed elsewhere, so each callback fires at
                    // most once from here. Requests without a callback are removed silently.
                    if (this.AwaitingRequests.TryRemove(id, out var r) && r.onResult != null)
                        r.onResult.Value.Invoke(FSharpResult<ArraySegment<byte>, Client.RequestError>.NewError(Client.RequestError.SocketError));
                }
            }

            internal FSharpResult<Unit, Exception> DisconnectNoLock()
            {
                logTrace(name, "(%s) Disconnecting from the server...");
                this.stopCheckAlive();

                if (!this.ConnectionState.Equals(Client.ConnectionState.Disconnected))
                {
                    this.ConnectionState = Client.ConnectionState.Disconnected;
                }

                // This runs whether or not a socket exists, so no request is left waiting for its
                // timeout.
                this.FailAwaiting();

                FSharpOption<Socket> current = this.Socket;
                if (current != null)
                {
                    Socket socket = current.Value;
                    try
                    {
                        // Clearing the field first means that if Shutdown throws, the client no
                        // longer refers to the broken socket.
                        this.Socket = null;
                        // Shutdown and Disconnect run only on a connected socket. Close and
                        // Dispose always run.
                        if (socket.Connected)
                        {
                            socket.Shutdown(SocketShutdown.Both);
                            socket.Disconnect(false);
                            logTrace(name, "(%s) Disconnected!");
                        }
                        else
                        {
                            logTrace(name, "(%s) Already disconnected! socket.Connected = true");
                        }
                        socket.Close();
                        socket.Dispose();
                        return FSharpResult<Unit, Exception>.NewOk(null);
                    }
                    catch (Exception ex)
                    {
                        logTrace(name, "(%s) Disconnecting error. It seems that client already disconnected");
                        logVerbose(ex);
                        this.Socket = null;
                        return FSharpResult<Unit, Exception>.NewError(ex);
                    }
                }

                // With no socket there is nothing to release, so the result is Ok.
                logTrace(name, "(%s) Already disconnected!");
                return FSharpResult<Unit, Exception>.NewOk(null);
            }
        }
    }
}
