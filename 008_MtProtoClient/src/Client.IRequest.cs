/*
 * Declares the internal contract for a request: cancellation, content type, reply flag, a settable
 * message id, packet building from two integers, and a completion callback receiving bytes or a
 * RequestError.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace MtProto.Client
{
    public static partial class Client
    {
        internal interface IRequest
        {
            CancellationToken CancellationToken { get; }
            
            RequestContentType ContentType { get; }
            
            bool NeedReply { get; }

            FSharpValueOption<long> CurrentMessageId { get; set; }
            
            Tuple<long, int, int, SerializedType> GetPacket(int p, int r);

            void OnDone(FSharpResult<ArraySegment<byte>, RequestError> p);
        }
    }
}
