/*
 * Wraps a set of Messages requests, mostly for encrypted chats, as F# function values. Most
 * classes come in groups of three for one request kind. The first holds a request parameters
 * object and, when invoked with unit, wraps it in SerializedType.NewLib. The second turns raw
 * response bytes into the typed result. The third hands a RequestError back unchanged. Most
 * request kinds appear in two such groups: one keeps its request in a debugger-hidden field named
 * obj, the other in a field named req. The classes share no state, and a serializer reads its
 * field only when it is invoked.
 */
using static MtProto.Client.Client;
namespace MtProto.Client
{
    using FSharp = global::Microsoft.FSharp;
    using System;
    using System.Diagnostics;
    using System.Text;

    public static partial class Api
    {
        public static partial class Messages
        {
            [Serializable]
            internal sealed partial class bfj : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Holds the request given to the constructor; Invoke reads it on every call.
                /// Because the field is public and mutable, assigning it later changes what any
                /// later Invoke wraps.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_DiscardEncryption req;

                /// <summary>
                /// DebuggerNonUserCode tells the debugger to treat this constructor as non-user
                /// code, so stepping passes over it.
                /// </summary>
                [DebuggerNonUserCode]
                internal bfj(MtProto.Api.Scheme.Params.Messages_DiscardEncryption req)
                {
                    // The only place the request is stored. Nothing is serialized yet; encoding is
                    // deferred until Invoke runs.
                    this.req = req;
                }
                /// <summary>
                /// Ignores the unit argument and builds a new NewLib case around whatever req holds
                /// at that moment. Calling it twice gives two case values that both refer to the
                /// same request object.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Stateless response decoder: it has no fields, so one instance can be reused for any
            /// number of responses.
            /// </summary>
            [Serializable]
            internal sealed class bfk : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal bfk()
                {
                }

                /// <summary>
                /// Receives the raw response payload as a segment of a larger buffer, not as a
                /// standalone array.
                /// </summary>
                public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                {
                    // Hands the whole segment to Bool.decode. Which bytes are accepted, and what
                    // happens on empty or malformed input, is decided entirely by that method.
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Error mapper with no fields; it exists so this request has a function of the
            /// RequestError to RequestError shape.
            /// </summary>
            [Serializable]
            internal sealed class bfl : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bfl()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Returns the very object it received, so callers see the original error with
                    // no wrapping or translation.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bfm : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// DebuggerBrowsable(Never) hides this field from debugger variable windows. It has
                /// no effect at run time: Invoke still reads it normally.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_SetEncryptedTyping obj;

                /// <summary>
                /// Stores the typing request for a later Invoke; nothing is checked or encoded
                /// here.
                /// </summary>
                [DebuggerNonUserCode]
                internal bfm(MtProto.Api.Scheme.Params.Messages_SetEncryptedTyping obj)
                {
                    // The stored reference is what Invoke wraps, so later changes to this
                    // parameters object are visible when it is serialized.
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps obj in the NewLib case when called; the unit argument carries no data.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the Bool reply of the typing request. Its logic is the same as the other
            /// Bool decoders here, but it is a separate type.
            /// </summary>
            [Serializable]
            internal sealed class bfn : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal bfn()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                {
                    // All parsing is delegated to Bool.decode; this method adds no checks of its
                    // own.
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bfo : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bfo()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Identity mapping: the error is passed on unchanged.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bfp : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Same request type as in the obj-based group above, held in a field that stays
                /// visible in the debugger.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_SetEncryptedTyping req;

                [DebuggerNonUserCode]
                internal bfp(MtProto.Api.Scheme.Params.Messages_SetEncryptedTyping req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps req lazily; the request is read when Invoke runs, not when the object is
                /// built.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class bfq : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal bfq()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                {
                    // Returns whatever Bool.decode produces from the full segment.
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bfr : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bfr()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Returns its argument as is.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bfs : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Debugger-hidden copy of the read-history request reference, used only by Invoke.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_ReadEncryptedHistory obj;

                [DebuggerNonUserCode]
                internal bfs(MtProto.Api.Scheme.Params.Messages_ReadEncryptedHistory obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Defers wrapping until the function is applied to unit.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class bft : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal bft()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                {
                    // Decodes the Bool answer to a read-history request.
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bfu : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bfu()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Passes the error through without change.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bfv : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Request captured for the req-based read-history serializer.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_ReadEncryptedHistory req;

                [DebuggerNonUserCode]
                internal bfv(MtProto.Api.Scheme.Params.Messages_ReadEncryptedHistory req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Each call builds a new NewLib case around the current req.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class bfw : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal bfw()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                {
                    // Delegates the whole payload to Bool.decode.
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bfx : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bfx()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bfy : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Holds the send-encrypted request; hidden from debugger views only.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_SendEncrypted obj;

                [DebuggerNonUserCode]
                internal bfy(MtProto.Api.Scheme.Params.Messages_SendEncrypted obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wrapping happens on invocation, so obj must be set before Invoke is called.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class bfz : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.SentEncryptedMessage>
            {
                [DebuggerNonUserCode]
                internal bfz()
                {
                }

                public override MtProto.Api.Scheme.Messages.SentEncryptedMessage Invoke(ArraySegment<byte> msg)
                {
                    // SentEncryptedMessage.decode reads the entire segment and chooses the result
                    // case.
                    return MtProto.Api.Scheme.Messages.SentEncryptedMessage.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bga : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bga()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // The same error object comes back out.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bgb : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Send-encrypted request stored for the req-based group.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_SendEncrypted req;

                [DebuggerNonUserCode]
                internal bgb(MtProto.Api.Scheme.Params.Messages_SendEncrypted req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps req in NewLib on each call.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class bgc : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.SentEncryptedMessage>
            {
                [DebuggerNonUserCode]
                internal bgc()
                {
                }

                public override MtProto.Api.Scheme.Messages.SentEncryptedMessage Invoke(ArraySegment<byte> msg)
                {
                    // Parses the segment with SentEncryptedMessage.decode; no extra validation
                    // here.
                    return MtProto.Api.Scheme.Messages.SentEncryptedMessage.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bgd : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bgd()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Unchanged pass-through of the error.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bge : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Holds the file-sending request, hidden from the debugger.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_SendEncryptedFile obj;

                [DebuggerNonUserCode]
                internal bge(MtProto.Api.Scheme.Params.Messages_SendEncryptedFile obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Produces the NewLib wrapper for the file request on demand.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class bgf : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.SentEncryptedMessage>
            {
                [DebuggerNonUserCode]
                internal bgf()
                {
                }

                public override MtProto.Api.Scheme.Messages.SentEncryptedMessage Invoke(ArraySegment<byte> msg)
                {
                    // The file request shares the SentEncryptedMessage result type with the plain
                    // send request, so it uses the same decode method.
                    return MtProto.Api.Scheme.Messages.SentEncryptedMessage.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bgg : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bgg()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bgh : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// File-sending request for the req-based group.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_SendEncryptedFile req;

                [DebuggerNonUserCode]
                internal bgh(MtProto.Api.Scheme.Params.Messages_SendEncryptedFile req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps the file request when invoked with unit.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class bgi : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.SentEncryptedMessage>
            {
                [DebuggerNonUserCode]
                internal bgi()
                {
                }

                public override MtProto.Api.Scheme.Messages.SentEncryptedMessage Invoke(ArraySegment<byte> msg)
                {
                    // Decodes the reply to the file-sending request.
                    return MtProto.Api.Scheme.Messages.SentEncryptedMessage.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bgj : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bgj()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Returns the error unchanged.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bgk : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Holds the service-message request, hidden from the debugger.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_SendEncryptedService obj;

                [DebuggerNonUserCode]
                internal bgk(MtProto.Api.Scheme.Params.Messages_SendEncryptedService obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps obj in NewLib when applied.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class bgl : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.SentEncryptedMessage>
            {
                [DebuggerNonUserCode]
                internal bgl()
                {
                }

                public override MtProto.Api.Scheme.Messages.SentEncryptedMessage Invoke(ArraySegment<byte> msg)
                {
                    // The service-message reply is also decoded as SentEncryptedMessage.
                    return MtProto.Api.Scheme.Messages.SentEncryptedMessage.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bgm : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bgm()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bgn : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Service-message request for the req-based group.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_SendEncryptedService req;

                [DebuggerNonUserCode]
                internal bgn(MtProto.Api.Scheme.Params.Messages_SendEncryptedService req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Invoke wraps req; the argument is ignored.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class bgo : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.SentEncryptedMessage>
            {
                [DebuggerNonUserCode]
                internal bgo()
                {
                }

                public override MtProto.Api.Scheme.Messages.SentEncryptedMessage Invoke(ArraySegment<byte> msg)
                {
                    // Decodes the service reply from the full segment.
                    return MtProto.Api.Scheme.Messages.SentEncryptedMessage.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bgp : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bgp()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Identity mapping of the error.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bgq : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Holds the received-queue request, hidden from the debugger.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_ReceivedQueue obj;

                [DebuggerNonUserCode]
                internal bgq(MtProto.Api.Scheme.Params.Messages_ReceivedQueue obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Defers wrapping of the received-queue request until it is invoked.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Unlike the other decoders here, this one parses the reply itself: a vector of 64-bit
            /// integers read one element at a time.
            /// </summary>
            [Serializable]
            internal sealed class bgr : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt64>>
            {
                [DebuggerNonUserCode]
                internal bgr()
                {
                }

                public override MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt64> Invoke(ArraySegment<byte> msg)
                {
                    // A single decoder reads the whole segment in sequence, so the size and every
                    // element are taken from one shared read position.
                    MtProto.Api.Decoder.Decoder decoder = new MtProto.Api.Decoder.Decoder(msg);

                    MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt64> result;
                    // Reads the element count first; every later read depends on this having moved
                    // the position past the size.
                    int count = decoder.ReadVectorSize();
                    // A negative count cannot size an array, so it is rejected before any
                    // allocation. A count of zero is allowed and gives an empty vector.
                    if (count < 0)
                    {
                        // The message is built from the F# non-negative-input error text, the
                        // parameter name and the bad value.
                        object[] objArray = new object[] { FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count };
                        // For a count of -1 this gives the error text, a newline, then "count =
                        // -1".
                        string str = string.Format("{0}\n{1} = {2}", objArray);
                        throw new ArgumentException(str, "count");
                    }
                    // The array length equals the count, which bounds the loop below. For example,
                    // a count of 3 gives three slots.
                    MtProto.Api.Types.TlInt64[] objArray2 = new MtProto.Api.Types.TlInt64[count];
                    var num = 0;
                    // With a count of 3, num takes the values 0, 1 and 2, and each pass reads the
                    // next eight-byte integer from the shared decoder.
                    while (num < objArray2.Length)
                    {
                        // Elements are decoded in wire order. Each decodeFrom call moves the
                        // decoder forward, so the order of these reads matters.
                        objArray2[num] = MtProto.Api.Types.TlInt64.decodeFrom(decoder);
                        num++;
                    }
                    // Wraps the filled array in the TlVector result type.
                    result = new MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt64>(objArray2);

                    // The decoder is disposed only after all elements are read, because every read
                    // above depends on it.
                    decoder.Dispose();
                    return result;
                }
            }

            [Serializable]
            internal sealed class bgs : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bgs()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Error returned as received.
                    return x;
                }
            }



            [Serializable]
            internal sealed partial class bgt : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Received-queue request for the req-based group.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_ReceivedQueue req;

                [DebuggerNonUserCode]
                internal bgt(MtProto.Api.Scheme.Params.Messages_ReceivedQueue req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps req in NewLib on each call.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class bgu : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt64>>
            {
                [DebuggerNonUserCode]
                internal bgu()
                {
                }

                public override MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt64> Invoke(ArraySegment<byte> msg)
                {
                    // Same parsing as the obj-based received-queue decoder: one decoder, the size,
                    // then the elements.
                    MtProto.Api.Decoder.Decoder decoder = new MtProto.Api.Decoder.Decoder(msg);

                    MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt64> result;
                    // The count read here sets how many integers follow.
                    int count = decoder.ReadVectorSize();
                    // Negative sizes throw ArgumentException naming "count". Zero gives an empty
                    // result.
                    if (count < 0)
                    {
                        object[] objArray = new object[] { FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count };
                        string str = string.Format("{0}\n{1} = {2}", objArray);
                        throw new ArgumentException(str, "count");
                    }
                    // One slot for each announced element.
                    MtProto.Api.Types.TlInt64[] objArray2 = new MtProto.Api.Types.TlInt64[count];
                    var num = 0;
                    // Reads exactly count elements. Any bytes left after them are not read by this
                    // loop.
                    while (num < objArray2.Length)
                    {
                        // Each element is decoded from the current decoder position, in order.
                        objArray2[num] = MtProto.Api.Types.TlInt64.decodeFrom(decoder);
                        num++;
                    }
                    result = new MtProto.Api.Core.TlVector<MtProto.Api.Types.TlInt64>(objArray2);

                    // The decoder is released before the vector is returned.
                    decoder.Dispose();
                    return result;
                }
            }

            [Serializable]
            internal sealed class bgv : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bgv()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Returns the same RequestError instance.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bgw : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Holds the spam-report request, hidden from the debugger.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_ReportEncryptedSpam obj;

                [DebuggerNonUserCode]
                internal bgw(MtProto.Api.Scheme.Params.Messages_ReportEncryptedSpam obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the spam report when invoked.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class bgx : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal bgx()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                {
                    // The spam report answers with a Bool, decoded from the full segment.
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bgy : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bgy()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bgz : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Spam-report request for the req-based group.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_ReportEncryptedSpam req;

                [DebuggerNonUserCode]
                internal bgz(MtProto.Api.Scheme.Params.Messages_ReportEncryptedSpam req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps req lazily in NewLib.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class bha : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [DebuggerNonUserCode]
                internal bha()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                {
                    // Delegates decoding to Bool.decode.
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bhb : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bhb()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Passes the error through unchanged.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bhc : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Holds the read-contents request, hidden from the debugger.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_ReadMessageContents obj;

                [DebuggerNonUserCode]
                internal bhc(MtProto.Api.Scheme.Params.Messages_ReadMessageContents obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps obj when invoked with unit.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class bhd : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.AffectedMessages>
            {
                [DebuggerNonUserCode]
                internal bhd()
                {
                }

                public override MtProto.Api.Scheme.Messages.AffectedMessages Invoke(ArraySegment<byte> msg)
                {
                    // This reply is decoded as AffectedMessages instead of Bool.
                    return MtProto.Api.Scheme.Messages.AffectedMessages.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bhe : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bhe()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bhf : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Read-contents request for the req-based group.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_ReadMessageContents req;

                [DebuggerNonUserCode]
                internal bhf(MtProto.Api.Scheme.Params.Messages_ReadMessageContents req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Each call wraps the current req.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            [Serializable]
            internal sealed class bhg : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.AffectedMessages>
            {
                [DebuggerNonUserCode]
                internal bhg()
                {
                }

                public override MtProto.Api.Scheme.Messages.AffectedMessages Invoke(ArraySegment<byte> msg)
                {
                    // Parses the AffectedMessages reply from the full segment.
                    return MtProto.Api.Scheme.Messages.AffectedMessages.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bhh : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bhh()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bhi : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// Holds the sticker-lookup request, hidden from the debugger.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Messages_GetStickers obj;

                [DebuggerNonUserCode]
                internal bhi(MtProto.Api.Scheme.Params.Messages_GetStickers obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the sticker request on demand.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            [Serializable]
            internal sealed class bhj : FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Stickers>
            {
                [DebuggerNonUserCode]
                internal bhj()
                {
                }

                public override MtProto.Api.Scheme.Messages.Stickers Invoke(ArraySegment<byte> msg)
                {
                    // Stickers.decode turns the segment into the sticker result.
                    return MtProto.Api.Scheme.Messages.Stickers.decode(msg);
                }
            }

            [Serializable]
            internal sealed class bhk : FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
            {
                [DebuggerNonUserCode]
                internal bhk()
                {
                }

                public override Client.RequestError Invoke(Client.RequestError x)
                {
                    // Identity error mapping for the sticker request.
                    return x;
                }
            }

            [Serializable]
            internal sealed partial class bhl : FSharp.Core.FSharpFunc<FSharp.Core.Unit, Client.SerializedType>
            {
                /// <summary>
                /// No constructor in this part assigns req, so it must be set before Invoke runs;
                /// otherwise Invoke wraps whatever value the field holds at that moment.
                /// </summary>
                public MtProto.Api.Scheme.Params.Messages_GetStickers req;
                /// <summary>
                /// Wraps req in NewLib, like the other req-based serializers.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }
        }
    }
}
