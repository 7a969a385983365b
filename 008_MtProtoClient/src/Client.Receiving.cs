/*
 * Runs the client's receiving side: it starts a receive loop on the current socket, builds and
 * tears down TCP sockets, sets TCP keepalive timing, and starts or stops the check-alive loop.
 * BeginReceivingAsync claims the socket in receivingOn, hands it to the abridged transport loop,
 * and releases the claim when the loop ends. On an error result it may also mark the connection
 * Disconnected. startCheckAlive always goes through stopCheckAlive first, so the old cancellation
 * source is handed off before a new one replaces it. The nested classes are small function objects
 * used by the client's mailbox: error-event add/remove, callback adapters, a rented-buffer
 * releaser, an error-ignoring async wrapper, and steps that build the next mailbox state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace MtProto.Client
{
  public static partial class Client
  {
    public abstract partial class MtProtoClient : IDisposable
    {
      /// <summary>
      /// Holds the socket that a running receive loop owns, or null. It is only changed with
      /// Interlocked calls, so concurrent callers see one claimant per socket.
      /// </summary>
      Socket receivingOn;

      /// <summary>
      /// Produces an async that yields the transport loop's result. If the socket is already
      /// claimed, the async yields an InvalidOperationException error result instead. With no
      /// socket, the result comes from SocketUnavailableResult.
      /// </summary>
      public FSharpAsync<FSharpResult<TResult, Exception>> BeginReceivingAsync<TResult>(CancellationToken ct)
      {
        MtProtoClient client = this;
        // When initState is below 1, FailInit throws an initialization error before any work starts. The
        // same guard appears in both Dispose methods.
        if (initState < 1)
        {
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        // Curried printf logger: kprintf returns a function, and Invoke supplies the client name
        // for the %s.
        Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Begin receiving loop..."), Log.LogType.Trace).Invoke(name);
        FSharpFunc<Unit, FSharpAsync<Unit>> restart = new AbortOnReceiveError(this);
        // Reads the Socket option once, so that the claim, the loop and the end-of-loop comparison
        // all refer to the same socket instance.
        FSharpOption<Socket> current = client.Socket;
        if (current != null)
        {
          Socket socket = current.Value;
          // One receive loop per socket: ConnectAsync starts it, and a second caller (004's
          // connection-state handler) gets an error result instead of a racing reader.
          if (Interlocked.Exchange(ref receivingOn, socket) == socket)
          {
            // Exchange has already stored socket at this point. If the previous value was a
            // different socket A, the field now holds the new socket B and this call proceeds as
            // B's loop.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<TResult, Exception>.NewError(new InvalidOperationException("already receiving on this socket")));
          }
          // restart is handed to ReceivedPayloadHandler so the receive loop can call back into this client.
          // When the loop ends (the server closed the socket) and that socket is still ours, the
          // connection is Disconnected (StateStream tells the wrapper) and its requests fail now. The
          // socket stays in place: the wrapper tells a superseded connect attempt by its socket.
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Transport.Abridged.startReceivingAsync<TResult>(new ReceivedPayloadHandler(this, restart), ct, socket),
            FuncConvert.FromFunc<FSharpResult<TResult, Exception>, FSharpAsync<FSharpResult<TResult, Exception>>>(r =>
            {
              // The claim is cleared only if the field still holds this socket. Example: loop on A
              // ends after B was claimed; CompareExchange sees B, not A, and leaves B's claim
              // intact.
              Interlocked.CompareExchange(ref receivingOn, null, socket);
              // Only an Error result changes state; an Ok result is passed through untouched. The
              // Socket comparison stops a loop ending on an old socket from disconnecting a newer
              // connection.
              if (r.IsError && client.Socket != null && client.Socket.Value == socket) { client.ConnectionState = ConnectionState.Disconnected; client.FailAwaiting(); }
              return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(r);
            }));
        }
        else
        {
          // Delay defers SocketUnavailableResult until the async is actually run, not when it is
          // built.
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<TResult, Exception>>(new SocketUnavailableResult<TResult>());
        }
      }

      /// <summary>
      /// With disposing true, it disposes the mailbox's inner mailbox, then the mailbox wrapper,
      /// then the socket. With disposing false, it does nothing after the init check.
      /// </summary>
      public void Dispose(bool disposing)
      {
        MtProtoClient client = this;
        if (initState < 1)
        {
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        if (disposing)
        {
          ((IDisposable)client.SendQueueMailbox.mailbox)?.Dispose();
          ((IDisposable)client.SendQueueMailbox).Dispose();
          // Only socket disposal is guarded. Any exception from it is dropped, and socket is then
          // left unchanged, because the assignment below is skipped.
          try
          {
            OptionModule.Iterate<Socket>(new DisposeSocket(), socket);
            socket = null;
          }
          catch (Exception)
          {
          }
        }
      }

      /// <summary>
      /// Explicit interface entry point; it always disposes managed resources by forwarding true.
      /// </summary>
      void IDisposable.Dispose()
      {
        MtProtoClient _ = this;
        if (initState < 1)
        {
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        _.Dispose(true);
      }

      [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
      internal void setupKeepAlive(ulong time, ulong interval, Socket socket)
      {
        // This call sits outside the try, so a failure to enable keepalive propagates to the
        // caller, unlike the timing setup below.
        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
        try
        {
          // Lays out the three fields of the KeepAliveValues input: on/off flag, idle time, probe
          // interval. The flag is 0 when either time or interval is 0, and 1 otherwise.
          ulong[] values = new[] { (time == 0uL) || (interval == 0uL) ? 0uL : 1uL, time, interval };
          // Twelve bytes hold three 32-bit fields; bits above 32 of each ulong are dropped.
          byte[] inValue = Microsoft.FSharp.Collections.ArrayModule.ZeroCreate<byte>(12);
          int i = 0;
          while (i < values.Length)
          {
            // Each value is written little-endian into its 4-byte slot. Example: time 30000 =
            // 0x7530 gives bytes 0x30, 0x75, 0x00, 0x00 at offsets 4 to 7.
            inValue[i * 4 + 3] = (byte)(values[i] >> 24 & (uint)255);
            inValue[i * 4 + 2] = (byte)(values[i] >> 16 & (uint)255);
            inValue[i * 4 + 1] = (byte)(values[i] >> 8 & (uint)255);
            inValue[i * 4] = (byte)(values[i] >> 0 & (uint)255);
            i = i + 1;
          }
          // A 4-byte output buffer for the control call. The returned byte count lands in i and is
          // not read again.
          byte[] outValue = BitConverter.GetBytes(0);
          i = socket.IOControl(
             IOControlCode.KeepAliveValues
            , inValue
            , outValue
          );
        }
        catch (Exception)
        {
        }
      }

      /// <summary>
      /// Returns a new, unconnected TCP socket. Keepalive is on, address reuse is off, and
      /// exclusive address use is on. Linger is disabled, so Close returns without waiting. NoDelay
      /// turns off Nagle batching, so small packets go out at once.
      /// </summary>
      internal Socket createSocket()
      {
        Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
        socket.Blocking = true;
        socket.ExclusiveAddressUse = true;
        socket.LingerState = new LingerOption(false, 0);
        socket.Ttl = (short)64;
        socket.NoDelay = true;
        return socket;
      }

      /// <summary>
      /// Tears down the socket held in the socket field by shutdown, disconnect, close, then
      /// dispose. The first step that throws skips the rest, and its exception is dropped. The new
      /// socket is only returned; the socket field is left as it was.
      /// </summary>
      internal Socket recreateSocket()
      {
        MtProtoClient client = this;
        FSharpOption<Socket> source = socket;
        if (source != null)
        {
          FSharpOption<Socket> s = source;
          Socket v = s.Value;
          try
          {
            v.Shutdown(SocketShutdown.Both);
            v.Disconnect(false);
            v.Close();
            v.Dispose();
          }
          catch (Exception)
          {
          }
        }
        return client.createSocket();
      }

      /// <summary>
      /// Hands the current source, if any, to DisposeCancellationSource and sets checkAliveToken to
      /// None. Exceptions are dropped, so callers such as startCheckAlive can always continue.
      /// </summary>
      internal void stopCheckAlive()
      {
        try
        {
          OptionModule.Iterate<CancellationTokenSource>(new DisposeCancellationSource(), checkAliveToken);
          checkAliveToken = null;
        }
        catch (Exception)
        {
        }
      }

      /// <summary>
      /// Starts keepAliveLoop(this, true) as a task bound to a fresh token. The token's source is
      /// stored in checkAliveToken so a later stopCheckAlive can reach it.
      /// </summary>
      internal void startCheckAlive()
      {
        MtProtoClient client = this;
        // The hex rendering of AuthId is built only when logging is enabled, which keeps the
        // mapping off the normal path.
        if (Log.Internal.logsEnabled)
        {
          FSharpFunc<string, Unit> _ = Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("AuthId: %s"), Log.LogType.Trace);
          IEnumerable<byte> enumerable = this.AuthId;
          // Each byte goes through ByteToHex, and the pieces are joined with no separator.
          IEnumerable<string> parts = SeqModule.Map<byte, string>(new ByteToHex(), enumerable);
          _.Invoke(string.Join(string.Empty, parts));
        }
        client.stopCheckAlive();
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        checkAliveToken = FSharpOption<CancellationTokenSource>.Some(cancellationTokenSource);
        FSharpAsync.StartAsTask<Unit>(keepAliveLoop(this, true), (FSharpOption<TaskCreationOptions>)null, FSharpOption<CancellationToken>.Some(cancellationTokenSource.Token));
      }
    }

    /// <summary>
    /// Adds a handler to the mailbox's Error event. Together with MailboxErrorUnsubscriber it forms
    /// the add/remove pair for exposing that event.
    /// </summary>
    [Serializable]
    internal sealed class MailboxErrorSubscriber : FSharpFunc<FSharpHandler<Exception>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpMailboxProcessor<MtProtoClientMailboxMessage> eventTarget;

      [DebuggerNonUserCode]
      internal MailboxErrorSubscriber(FSharpMailboxProcessor<MtProtoClientMailboxMessage> eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
      {
        eventTarget.Error += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Removes a handler from the mailbox's Error event. A handler is only removed if it is the
    /// same delegate instance that was added.
    /// </summary>
    [Serializable]
    internal sealed class MailboxErrorUnsubscriber : FSharpFunc<FSharpHandler<Exception>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpMailboxProcessor<MtProtoClientMailboxMessage> eventTarget;

      [DebuggerNonUserCode]
      internal MailboxErrorUnsubscriber(FSharpMailboxProcessor<MtProtoClientMailboxMessage> eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
      {
        eventTarget.Error -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried F# callback (sender, then exception) to a two-argument delegate method.
    /// InvokeFast passes both arguments in one call.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ErrorCallbackInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;

      public ErrorCallbackInvoker(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, Exception error)
      {
        FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, sender, error);
      }
    }

    /// <summary>
    /// Each call wraps the callback in a new invoker and a new delegate, so two calls with the same
    /// callback give delegates that are not equal.
    /// </summary>
    [Serializable]
    internal sealed class ErrorHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
    {
      [DebuggerNonUserCode]
      internal ErrorHandlerFactory() { }

      public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
      {
        return new FSharpHandler<Exception>(new ErrorCallbackInvoker(callback).Invoke);
      }
    }

    /// <summary>
    /// Forwards an exception to the wrapped F# function unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ExceptionCallback : FSharpFunc<Exception, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Exception, Unit> callback;

      [DebuggerNonUserCode]
      internal ExceptionCallback(FSharpFunc<Exception, Unit> callback)
      {
        this.callback = callback;
      }

      public override Unit Invoke(Exception error)
      {
        return callback.Invoke(error);
      }
    }

    /// <summary>
    /// Forwards a bool to the wrapped F# function unchanged.
    /// </summary>
    [Serializable]
    internal sealed class BoolCallback : FSharpFunc<bool, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<bool, Unit> callback;

      [DebuggerNonUserCode]
      internal BoolCallback(FSharpFunc<bool, Unit> callback)
      {
        this.callback = callback;
      }

      public override Unit Invoke(bool value)
      {
        return callback.Invoke(value);
      }
    }

    /// <summary>
    /// Applies the first argument to the curried callback, then wraps the partial function in a
    /// BoolCallback for the second argument.
    /// </summary>
    [Serializable]
    internal sealed class StringBoolCallback : FSharpFunc<string, FSharpFunc<bool, Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<bool, Unit>> callback;

      [DebuggerNonUserCode]
      internal StringBoolCallback(FSharpFunc<string, FSharpFunc<bool, Unit>> callback)
      {
        this.callback = callback;
      }

      public override FSharpFunc<bool, Unit> Invoke(string text)
      {
        FSharpFunc<bool, Unit> next = callback.Invoke(text);
        return new BoolCallback(next);
      }
    }

    /// <summary>
    /// When run, disposes the packet's buffer if the packet is the RentedBuffer case. Any other
    /// case is left alone. Both branches complete with unit.
    /// </summary>
    [Serializable]
    internal sealed class PacketReleaser : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public SerializedType packet;

      [DebuggerNonUserCode]
      internal PacketReleaser(SerializedType packet)
      {
        this.packet = packet;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        if ((object)packet is SerializedType.RentedBuffer)
        {
          SerializedType.RentedBuffer packetRentedBuffer = (SerializedType.RentedBuffer)(object)packet;
          MtProto.Api.Utils.RentedBuffer rentedBuffer = packetRentedBuffer.item;
          ((IDisposable)rentedBuffer).Dispose();
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    }

    /// <summary>
    /// Treats every exception as handled by returning Some with an empty computation, so the
    /// surrounding try completes with unit.
    /// </summary>
    [Serializable]
    internal sealed class IgnoreAsyncError : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
    {
      [DebuggerNonUserCode]
      internal IgnoreAsyncError() { }

      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception edi)
      {
        return FSharpOption<FSharpAsync<Unit>>.Some(ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
      }
    }

    /// <summary>
    /// Runs the computation under TryWith with IgnoreAsyncError, so a failure in it ends quietly
    /// instead of faulting the caller.
    /// </summary>
    [Serializable]
    internal sealed class TryIgnoreAsyncError : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      [DebuggerNonUserCode]
      internal TryIgnoreAsyncError(FSharpAsync<Unit> computation)
      {
        this.computation = computation;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new IgnoreAsyncError());
      }
    }

    /// <summary>
    /// Completes at once with the stored state and no further work.
    /// </summary>
    [Serializable]
    internal sealed class MailboxStateReturner : FSharpFunc<AsyncActivation<MtProtoClientMailboxState>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MtProtoClientMailboxState value;

      [DebuggerNonUserCode]
      internal MailboxStateReturner(MtProtoClientMailboxState value)
      {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<MtProtoClientMailboxState> ctxt)
      {
        return ctxt.OnSuccess(value);
      }
    }

    /// <summary>
    /// Builds the state when run, passing msgSeqNo first and seqNo second to the constructor.
    /// </summary>
    [Serializable]
    internal sealed class MailboxStateFactory : FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>>
    {
      public int seqNo;
      public int msgSeqNo;

      [DebuggerNonUserCode]
      internal MailboxStateFactory(int seqNo, int msgSeqNo)
      {
        this.seqNo = seqNo;
        this.msgSeqNo = msgSeqNo;
      }

      public override FSharpAsync<MtProtoClientMailboxState> Invoke(Unit unitVar)
      {
        MtProtoClientMailboxState value = new MtProtoClientMailboxState(msgSeqNo, seqNo);
        return AsyncPrimitives.MakeAsync<MtProtoClientMailboxState>(new MailboxStateReturner(value));
      }
    }

    /// <summary>
    /// Ignores its unit argument and returns the prebuilt state computation.
    /// </summary>
    [Serializable]
    internal sealed class MailboxStateContinuation : FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<MtProtoClientMailboxState> computation2;

      [DebuggerNonUserCode]
      internal MailboxStateContinuation(FSharpAsync<MtProtoClientMailboxState> computation2)
      {
        this.computation2 = computation2;
      }

      public override FSharpAsync<MtProtoClientMailboxState> Invoke(Unit unitVar0)
      {
        return computation2;
      }
    }

    /// <summary>
    /// Runs computation1, then continues with part2, whose result becomes the final state.
    /// </summary>
    [Serializable]
    internal sealed class MailboxStateBinder : FSharpFunc<AsyncActivation<MtProtoClientMailboxState>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>> part2;

      [DebuggerNonUserCode]
      internal MailboxStateBinder(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<MtProtoClientMailboxState> ctxt)
      {
        return AsyncPrimitives.Bind<MtProtoClientMailboxState, Unit>(ctxt, computation1, part2);
      }
    }

    /// <summary>
    /// Fields are set by the creator rather than by a constructor. When run, it may sync the
    /// client's MsgSeqNo, then yields the new mailbox state.
    /// </summary>
    [Serializable]
    internal sealed class MsgSeqNoUpdater : FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MtProtoClientMailbox @this;
      public int seqNo;
      public int msgSeqNo;

      public override FSharpAsync<MtProtoClientMailboxState> Invoke(Unit unitVar)
      {
        FSharpAsync<Unit> computation1;
        // The client copy is updated only on multiples of 100. Example: 200 is written, 201 to 299
        // are not. The client value can therefore trail the mailbox by up to 99; 0 also counts as
        // a multiple.
        if (msgSeqNo % 100 == 0)
        {
          this.@this.client.MsgSeqNo = msgSeqNo;
          computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
          computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        FSharpAsync<Unit> computation = computation1;
        FSharpAsync<MtProtoClientMailboxState> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MtProtoClientMailboxState>(new MailboxStateFactory(seqNo, msgSeqNo));
        FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>> part2 = new MailboxStateContinuation(computation2);
        return AsyncPrimitives.MakeAsync<MtProtoClientMailboxState>(new MailboxStateBinder(computation, part2));
      }
    }

    /// <summary>
    /// Same shape as MailboxStateContinuation: ignores unit and returns the stored computation.
    /// </summary>
    [Serializable]
    internal sealed class NextMailboxStateContinuation : FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<MtProtoClientMailboxState> computation2;

      [DebuggerNonUserCode]
      internal NextMailboxStateContinuation(FSharpAsync<MtProtoClientMailboxState> computation2)
      {
        this.computation2 = computation2;
      }

      public override FSharpAsync<MtProtoClientMailboxState> Invoke(Unit unitVar0)
      {
        return computation2;
      }
    }

    [Serializable]
    internal sealed partial class NextMailboxStateBinder : FSharpFunc<AsyncActivation<MtProtoClientMailboxState>, AsyncReturn>
    {
      /// <summary>
      /// The unit computation run first by this binder.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      /// <summary>
      /// The continuation run after computation1, producing the next mailbox state.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>> part2;
    }
  }
}
