/*
 * Adapts an MtProtoClient's members into F# curried functions and async values so it can drive the
 * shared payload-processing pipeline. PayloadProcessor turns each incoming payload into a
 * Process.State holding the client's name, auth key, session id and first session message id, plus
 * callbacks for errors, transport errors, decryption and received messages, then runs
 * Process.payload. The error callback logs a trace line and disconnects. Transport errors are
 * published on the client's TransportErrorStream.
 */
using System;
using System.Net.Sockets;
using System.Threading;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using MtProto.Api;
using MtProto.Api.Utils;
using Messenger.Core;

namespace MtProto.Client
{

  public static partial class Client
  {
    /// <summary>
    /// Delay defers the log line and the disconnect until the returned async is run, not when
    /// ErrorCall is called.
    /// </summary>
    static FSharpAsync<Unit> ErrorCall(MtProtoClient x) =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
      {
        Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client",
          new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("(%s) Receiving error! Aborting connection..."),
          Log.LogType.Trace).Invoke(x.name);
        // Once DisconnectAsync finishes, it continues with an already-completed unit async so the
        // whole workflow yields Unit.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(x.DisconnectAsync(null),
          FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar0 => defaultAsyncNothing()));
      }));

    static FSharpFunc<Unit, FSharpAsync<Unit>> ErrorHandler(MtProtoClient x) =>
      FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar => ErrorCall(x));

    /// <summary>
    /// Unpacks the tuple the pipeline passes into the three separate arguments of the client's
    /// Decrypt.
    /// </summary>
    static RentedBuffer DecryptTupled(MtProtoClient x, Tuple<byte[], byte[], ArraySegment<byte>> tupledArg)
    {
        return x.Decrypt(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
    }

    /// <summary>
    /// Arguments are applied one at a time in the order messageId, optional seqNo, messageLength,
    /// data; MessageReceived runs only once all four are supplied.
    /// </summary>
    static FSharpFunc<long, FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>> MessageReceivedHandler(MtProtoClient x) =>
      FSharpFunc<long, FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>>.FromConverter(messageId =>
        FSharpFunc<FSharpOption<long>, FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>>.FromConverter(seqNo =>
          FSharpFunc<int, FSharpFunc<ArraySegment<byte>, Unit>>.FromConverter(messageLength =>
            FSharpFunc<ArraySegment<byte>, Unit>.FromConverter(data =>
            {
              x.MessageReceived(messageId, seqNo, messageLength, data);
              return null;
            }))));

    static FSharpAsync<Unit> ProcessPayload(MtProtoClient x, FSharpFunc<Unit, FSharpAsync<Unit>> error, ArraySegment<byte> payload)
    {
        string _name = x.name;
        FSharpFunc<Unit, FSharpAsync<Unit>> _handleError = error;
        EventStream<Transport.TransportError> objectArg = x.TransportErrorStream;

        FSharpFunc<Transport.TransportError, Unit> _handleTransportError =
          FSharpFunc<Transport.TransportError, Unit>.FromConverter(arg00 =>
          {
            objectArg.Pub(arg00);
            return null;
          });

        FSharpFunc<Tuple<byte[], byte[], ArraySegment<byte>>, RentedBuffer> _rentBuffer =
          FSharpFunc<Tuple<byte[], byte[], ArraySegment<byte>>, RentedBuffer>.FromConverter(tupledArg => DecryptTupled(x, tupledArg));

        // The state is built again for every payload, so the AuthKey, SessionId and
        // FirstSessionMessageId read here are those current when the payload arrives.
        var state = new Process.State(
          _name,
          _handleError,
          _handleTransportError,
          MessageReceivedHandler(x),
          x.AuthKey,
          x.SessionId,
          _rentBuffer,
          x.FirstSessionMessageId);

        return Process.payload(state, payload);
    }

    static FSharpFunc<ArraySegment<byte>, FSharpAsync<Unit>> PayloadProcessor(MtProtoClient x, FSharpFunc<Unit, FSharpAsync<Unit>> error) =>
      FSharpFunc<ArraySegment<byte>, FSharpAsync<Unit>>.FromConverter(payload => ProcessPayload(x, error, payload));

    /// <summary>
    /// The failure is returned as an Error result instead of being thrown, and Delay creates a new
    /// exception on each run.
    /// </summary>
    static FSharpAsync<FSharpResult<T, Exception>> SocketUnavailable<T>() =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpResult<T, Exception>>>.FromConverter(unitVar =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<T, Exception>.NewError(new Exception("Socket is unavailable!")))));

    /******** Internal-use Client methods ********/
    static Unit tryDispose(Socket x)
    {
        x.Dispose();
        return null;
    }

    static Unit tryDispose(CancellationTokenSource x)
    {
        // Cancel comes before Dispose because cancelling a disposed source throws
        // ObjectDisposedException.
        x.Cancel();
        x.Dispose();
        return null;
    }

    public static FSharpFunc<byte, String>  ofSByte()
    {
      // Each byte becomes two lowercase hex digits, e.g. 10 gives "0a" and 255 gives "ff".
      return FSharpFunc<byte, String>.FromConverter(x => string.Format("{0:x2}", x));
    }

    private static FSharpAsync<Unit> _unitAsync => ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null);

    public static FSharpAsync<Unit> defaultAsyncNothing()
    {
      return _unitAsync;
    }


  }

}
