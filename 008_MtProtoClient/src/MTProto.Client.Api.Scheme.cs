/*
 * Small F# function objects used by the Messages API calls, in three kinds. Thunks take Unit and
 * wrap a Messages_* parameter object in the Lib case of SerializedType. Parsers take a received
 * ArraySegment<byte> and decode it into a result: EncryptedFile, FoundStickerSets, Bool, Updates,
 * or a TlVector of MessageRange or DialogPeer. Error mappers return their RequestError unchanged.
 * No class shares state with another: a thunk either holds one parameter object set by its
 * constructor or builds a new empty one on each call. The vector parsers alone have logic: read a
 * count, reject a negative one, decode that many elements from one reader in turn, then dispose
 * the reader.
 */
using static MtProto.Client.Client;
namespace MtProto.Client {
  public static partial class Api {
    public static partial class Messages {
      [global::System.Serializable]
      internal sealed partial class @buu : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Hidden from debugger variable windows, unlike the req field of the twin thunk further
        /// down, which has no such attribute. The object is captured once at construction and
        /// handed out on every Invoke.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::MtProto.Api.Scheme.Params.Messages_UploadEncryptedFile obj;
        /// <summary>
        /// The debugger steps over this constructor as non-user code; all it does is store the
        /// parameter object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @buu(global::MtProto.Api.Scheme.Params.Messages_UploadEncryptedFile @obj)
        {
          // No null check: a null parameter object is stored as is and only reaches
          // SerializedType.NewLib when Invoke runs.
          this.obj = @obj;
        }
          /// <summary>
          /// The Unit argument carries no data. Calling Invoke is what produces the value, so a
          /// caller can keep this thunk and build the SerializedType later. Each call wraps the
          /// same captured obj again; nothing is cached between calls.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      /// <summary>
      /// Stateless parser: every instance behaves the same, so one instance can be shared across
      /// calls and threads.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @buv : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.EncryptedFile> {
        /// <summary>
        /// Empty constructor: the class has no fields, so there is nothing to initialise.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @buv()
        {
        }
        /// <summary>
        /// Turns the raw reply bytes into an EncryptedFile. The segment is passed through without
        /// being copied or checked here, so EncryptedFile.decode handles any length or format
        /// problem, including throwing on bad input.
        /// </summary>
        public override global::MtProto.Api.Scheme.Common.EncryptedFile Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.EncryptedFile.decode(@msg);
        }
      }
      /// <summary>
      /// Identity function over RequestError: the error that comes in is the error that goes out.
      /// It fills a slot that expects an error-mapping function where no translation is wanted.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ReportEncryptedSpamReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReportEncryptedSpamReq()
        {
        }
        /// <summary>
        /// Returns x by reference, so the caller gets back the very same RequestError object,
        /// unchanged.
        /// </summary>
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bux : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Unlike obj in the first thunk, this field has no DebuggerBrowsable attribute, so it
        /// stays visible in the debugger. Otherwise the thunk behaves the same way.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_UploadEncryptedFile req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bux(global::MtProto.Api.Scheme.Params.Messages_UploadEncryptedFile @req)
        {
          // The stored reference is what Invoke wraps, so a later change to this
          // Messages_UploadEncryptedFile instance is visible at the next Invoke.
          this.req = @req;
        }
          /// <summary>
          /// Same result as the obj-based thunk for the same parameter object: the Lib case of
          /// SerializedType holding req.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      /// <summary>
      /// Second stateless EncryptedFile parser with a body identical to the one above; either gives
      /// the same result for the same bytes.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @buy : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.EncryptedFile> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @buy()
        {
        }
        /// <summary>
        /// Decodes the whole segment as one EncryptedFile. There is no length prefix or vector step
        /// at this level.
        /// </summary>
        public override global::MtProto.Api.Scheme.Common.EncryptedFile Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.EncryptedFile.decode(@msg);
        }
      }
      /// <summary>
      /// Another pass-through error mapper. It keeps the RequestError exactly as received, so any
      /// classification of the error happens elsewhere.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ReportEncryptedSpamRawReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReportEncryptedSpamRawReq()
        {
        }
        /// <summary>
        /// Identity: for any input x, including null, the result is x.
        /// </summary>
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bva : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Captures a Messages_SearchStickerSets parameter object and keeps it out of the
        /// debugger's variable view.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::MtProto.Api.Scheme.Params.Messages_SearchStickerSets obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bva(global::MtProto.Api.Scheme.Params.Messages_SearchStickerSets @obj)
        {
          // Stored without validation; Invoke relies on this reference being set before it is
          // called.
          this.obj = @obj;
        }
          /// <summary>
          /// Wraps the captured search parameters in SerializedType.NewLib on each call. The
          /// wrapping is lazy: nothing is built until Invoke runs.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      /// <summary>
      /// Parses a reply into FoundStickerSets by handing the entire byte segment to that type's own
      /// decoder.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @bvb : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Messages.FoundStickerSets> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvb()
        {
        }
        /// <summary>
        /// The result type comes from the Messages scheme namespace, not Common as with the
        /// EncryptedFile parsers; the decoding itself is delegated in the same way.
        /// </summary>
        public override global::MtProto.Api.Scheme.Messages.FoundStickerSets Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Messages.FoundStickerSets.decode(@msg);
        }
      }
      /// <summary>
      /// Error mapper that changes nothing: the RequestError it receives is what it returns.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ReadMessageContentsReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReadMessageContentsReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bvd : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Visible counterpart of the SearchStickerSets thunk above: it holds the parameter object
        /// in a public field named req.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_SearchStickerSets req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvd(global::MtProto.Api.Scheme.Params.Messages_SearchStickerSets @req)
        {
          // Assigned once here. The class never writes the field again, although its public
          // visibility lets other code in the assembly replace it.
          this.req = @req;
        }
          /// <summary>
          /// Produces SerializedType.NewLib(req). If req is replaced before a call, that call wraps
          /// the new object.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      /// <summary>
      /// Second FoundStickerSets parser. Its body matches the one above, so the two are
      /// interchangeable for decoding.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @bve : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Messages.FoundStickerSets> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bve()
        {
        }
        /// <summary>
        /// Any exception from FoundStickerSets.decode passes straight to the caller; nothing is
        /// caught here.
        /// </summary>
        public override global::MtProto.Api.Scheme.Messages.FoundStickerSets Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Messages.FoundStickerSets.decode(@msg);
        }
      }
      /// <summary>
      /// Identity mapper for RequestError, like the others in this file.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ReadMessageContentsRawReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReadMessageContentsRawReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bjs : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// No captured field: this thunk builds its own parameter object, so the constructor has
        /// nothing to store.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal bjs()
        {
        }
        /// <summary>
        /// Creates a new, default-constructed Messages_GetSplitRanges on every call and wraps it.
        /// Two calls therefore give two separate parameter objects, unlike the capturing thunks,
        /// which reuse one.
        /// </summary>
        public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Messages_GetSplitRanges());
      }
      /// <summary>
      /// Parses a bare vector of MessageRange: a size header followed by that many encoded
      /// elements, all read through one Decoder.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @bvh : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange>> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvh()
        {
        }
        /// <summary>
        /// Worked trace: if ReadVectorSize returns 3, an array of 3 is allocated and
        /// MessageRange.decodeFrom is called for i = 0, 1, 2, each time with the same reader. If it
        /// returns 0, the loop body never runs and an empty TlVector comes back.
        /// </summary>
        public override global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange> Invoke(global::System.ArraySegment<byte> @msg)
        {
          global::MtProto.Api.Decoder.Decoder reader;
          // A single Decoder wraps the whole segment. The size read and every element read go
          // through this one object, so they happen in strict order.
          reader = new global::MtProto.Api.Decoder.Decoder(@msg);
          global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange> result;
          int count;
          // The element count comes from the stream itself, not from the segment length, so the
          // caller cannot cap it here.
          count = reader.ReadVectorSize();
          // A negative count cannot size an array. It is rejected before allocation, so for
          // example -1 never reaches new MessageRange[-1].
          if (count < 0) {
            global::System.String str;
            // Message is the F# library's standard non-negative text, then a new line, then "count
            // = " and the value, for example "count = -5" when the header held -5.
            str = global::System.String.Format("{0}\n{1} = {2}", global::Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            // ArgumentException names "count" as the bad parameter, although the value came from
            // the wire rather than from an argument.
            throw new global::System.ArgumentException(str, "count");
          }
          global::MtProto.Api.Scheme.Common.MessageRange[] data;
          // Sized from the header, so a large positive count allocates a large array before any
          // element is read.
          data = new global::MtProto.Api.Scheme.Common.MessageRange[count];
          {
            int i;
            i = 0;
            // Bounded by data.Length, which equals count, so exactly count elements are decoded.
            while (i < data.Length) {
              // Each element is read from the current reader position, so element order in the
              // array matches order in the bytes.
              data[i] = global::MtProto.Api.Scheme.Common.MessageRange.decodeFrom(reader);
              ++i;
            }
          }
          // The filled array is wrapped as the TlVector result before the reader is released.
          result = new global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange>(data);
          ((global::System.IDisposable)reader).Dispose();
          return result;
        }
      }
      /// <summary>
      /// Identity RequestError mapper; the input error is returned as is.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @GetStickersReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal GetStickersReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bvj : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Holds a caller-supplied Messages_GetSplitRanges, unlike the thunk above, which creates a
        /// default one on each call.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_GetSplitRanges req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvj(global::MtProto.Api.Scheme.Params.Messages_GetSplitRanges @req)
        {
          // Keeps the given instance, so its field values, whatever they are, are what get
          // serialized.
          this.req = @req;
        }
          /// <summary>
          /// Wraps the stored req, not a fresh object, in SerializedType.NewLib.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      /// <summary>
      /// Second MessageRange vector parser. The steps are the same: read the size, check for a
      /// negative size, allocate, decode each element in turn, wrap, dispose.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @bvk : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange>> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvk()
        {
        }
        /// <summary>
        /// For the same bytes this returns a vector equal in length and order to the one produced
        /// by the first MessageRange vector parser.
        /// </summary>
        public override global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange> Invoke(global::System.ArraySegment<byte> @msg)
        {
          global::MtProto.Api.Decoder.Decoder reader;
          reader = new global::MtProto.Api.Decoder.Decoder(@msg);
          global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange> result;
          int count;
          // Reads the vector length first. Every later element read depends on this header having
          // been consumed.
          count = reader.ReadVectorSize();
          // Same guard as before: a negative size throws ArgumentException before any array is
          // created.
          if (count < 0) {
            global::System.String str;
            str = global::System.String.Format("{0}\n{1} = {2}", global::Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new global::System.ArgumentException(str, "count");
          }
          global::MtProto.Api.Scheme.Common.MessageRange[] data;
          // A count of zero gives an empty array, and the wrapped TlVector is then empty too, not
          // null.
          data = new global::MtProto.Api.Scheme.Common.MessageRange[count];
          {
            int i;
            i = 0;
            // The counter starts at 0 and stops at data.Length, filling every slot exactly once.
            while (i < data.Length) {
              data[i] = global::MtProto.Api.Scheme.Common.MessageRange.decodeFrom(reader);
              ++i;
            }
          }
          result = new global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange>(data);
          ((global::System.IDisposable)reader).Dispose();
          return result;
        }
      }
      /// <summary>
      /// Pass-through mapper for RequestError.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @GetStickersRawReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal GetStickersRawReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bvm : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Captured Messages_MarkDialogUnread parameters, hidden from the debugger's variable
        /// display.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::MtProto.Api.Scheme.Params.Messages_MarkDialogUnread obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvm(global::MtProto.Api.Scheme.Params.Messages_MarkDialogUnread @obj)
        {
          // Plain reference assignment; a null argument is accepted here.
          this.obj = @obj;
        }
          /// <summary>
          /// Each call gives a SerializedType in its Lib case holding the captured MarkDialogUnread
          /// object.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      /// <summary>
      /// Decodes a reply as a single Bool. The body has no link to any particular request beyond
      /// the result type.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @SetInlineGameScoreParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Bool> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SetInlineGameScoreParser()
        {
        }
        /// <summary>
        /// The Bool is whatever Bool.decode reads from the segment; this method adds no checks of
        /// its own.
        /// </summary>
        public override global::MtProto.Api.Scheme.Common.Bool Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Bool.decode(@msg);
        }
      }
      /// <summary>
      /// Returns the given RequestError without change.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @GetAllStickersReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal GetAllStickersReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bvp : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Debugger-visible holder for a Messages_MarkDialogUnread parameter object.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_MarkDialogUnread req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvp(global::MtProto.Api.Scheme.Params.Messages_MarkDialogUnread @req)
        {
          // Stored as given; Invoke reads it back later.
          this.req = @req;
        }
          /// <summary>
          /// Lazily wraps req as SerializedType.NewLib when the function is applied to Unit.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      /// <summary>
      /// Second Bool parser with a body identical to the first one.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @SetInlineGameScoreRawParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Bool> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SetInlineGameScoreRawParser()
        {
        }
        /// <summary>
        /// Delegates the whole segment to Bool.decode and returns its result directly.
        /// </summary>
        public override global::MtProto.Api.Scheme.Common.Bool Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Bool.decode(@msg);
        }
      }
      /// <summary>
      /// Identity mapper over RequestError.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @GetAllStickersRawReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal GetAllStickersRawReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bjv : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Field-less thunk: the parameter object is made inside Invoke, not passed in.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal bjv()
        {
        }
        /// <summary>
        /// A new, default Messages_GetDialogUnreadMarks is constructed at each call and wrapped as
        /// Lib.
        /// </summary>
        public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Messages_GetDialogUnreadMarks());
      }
      /// <summary>
      /// Parses a vector of DialogPeer in the same way as the MessageRange vector parsers: size,
      /// negative check, element-by-element decode, wrap, dispose.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @bvt : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer>> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvt()
        {
        }
        /// <summary>
        /// Example: a header of 2 yields a TlVector of two DialogPeer values, decoded in the order
        /// they appear in the bytes.
        /// </summary>
        public override global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer> Invoke(global::System.ArraySegment<byte> @msg)
        {
          global::MtProto.Api.Decoder.Decoder reader;
          reader = new global::MtProto.Api.Decoder.Decoder(@msg);
          global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer> result;
          int count;
          // Size header read through the same reader that the element loop then uses.
          count = reader.ReadVectorSize();
          // Rejects a negative header before allocating; zero is allowed and produces an empty
          // vector.
          if (count < 0) {
            global::System.String str;
            str = global::System.String.Format("{0}\n{1} = {2}", global::Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new global::System.ArgumentException(str, "count");
          }
          global::MtProto.Api.Scheme.Common.DialogPeer[] data;
          // One slot per reported element, filled by the loop that follows.
          data = new global::MtProto.Api.Scheme.Common.DialogPeer[count];
          {
            int i;
            i = 0;
            while (i < data.Length) {
              // DialogPeer.decodeFrom reads from the shared reader. Each call begins where the
              // previous read stopped.
              data[i] = global::MtProto.Api.Scheme.Common.DialogPeer.decodeFrom(reader);
              ++i;
            }
          }
          // The wrapped array becomes the result; disposing the reader comes after this step.
          result = new global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer>(data);
          ((global::System.IDisposable)reader).Dispose();
          return result;
        }
      }
      /// <summary>
      /// RequestError pass-through: the input is the output.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @GetWebPagePreviewReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal GetWebPagePreviewReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bvv : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Stores a caller-provided Messages_GetDialogUnreadMarks, in contrast to the field-less
        /// thunk that creates a default one.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_GetDialogUnreadMarks req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvv(global::MtProto.Api.Scheme.Params.Messages_GetDialogUnreadMarks @req)
        {
          // Set once by the constructor; the class has no other writer of this field.
          this.req = @req;
        }
          /// <summary>
          /// Wraps the stored req instance, so the caller decides the parameter values.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      /// <summary>
      /// Second DialogPeer vector parser. For the same input bytes it yields a vector with the same
      /// length and element order as the first.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @bvw : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer>> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bvw()
        {
        }
        /// <summary>
        /// The same sequence holds: read the size, throw on a negative size, allocate count slots,
        /// decode each DialogPeer in order, wrap, dispose.
        /// </summary>
        public override global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer> Invoke(global::System.ArraySegment<byte> @msg)
        {
          global::MtProto.Api.Decoder.Decoder reader;
          reader = new global::MtProto.Api.Decoder.Decoder(@msg);
          global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer> result;
          int count;
          // Length taken from the stream header rather than from msg.Count.
          count = reader.ReadVectorSize();
          if (count < 0) {
            global::System.String str;
            // The message joins the F# non-negative text with "count = " and the bad value.
            str = global::System.String.Format("{0}\n{1} = {2}", global::Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new global::System.ArgumentException(str, "count");
          }
          global::MtProto.Api.Scheme.Common.DialogPeer[] data;
          data = new global::MtProto.Api.Scheme.Common.DialogPeer[count];
          {
            int i;
            i = 0;
            // The loop runs exactly count times, because data.Length was set from count.
            while (i < data.Length) {
              data[i] = global::MtProto.Api.Scheme.Common.DialogPeer.decodeFrom(reader);
              ++i;
            }
          }
          result = new global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer>(data);
          ((global::System.IDisposable)reader).Dispose();
          return result;
        }
      }
      /// <summary>
      /// Identity mapper: hands back the same RequestError.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @GetWebPagePreviewRawReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal GetWebPagePreviewRawReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bjy : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// No state: Invoke creates its parameter object itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal bjy()
        {
        }
        /// <summary>
        /// Builds a new Messages_ClearAllDrafts with default values on every call and wraps it as
        /// Lib.
        /// </summary>
        public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Messages_ClearAllDrafts());
      }
      /// <summary>
      /// Bool reply parser that decodes the full segment with Bool.decode.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ToggleDialogPinParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Bool> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ToggleDialogPinParser()
        {
        }
        /// <summary>
        /// Returns Bool.decode's result directly; decode errors pass up unchanged.
        /// </summary>
        public override global::MtProto.Api.Scheme.Common.Bool Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Bool.decode(@msg);
        }
      }
      /// <summary>
      /// Returns its RequestError unchanged.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ExportChatInviteReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExportChatInviteReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bwb : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Holds a given Messages_ClearAllDrafts, where the field-less thunk above creates its own
        /// default instance.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_ClearAllDrafts req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bwb(global::MtProto.Api.Scheme.Params.Messages_ClearAllDrafts @req)
        {
          // Reference stored as passed, with no copy or validation.
          this.req = @req;
        }
          /// <summary>
          /// Wraps req on demand; repeated calls wrap the same instance.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      /// <summary>
      /// Twin Bool parser; its body matches the one above line for line.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ToggleDialogPinRawParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Bool> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ToggleDialogPinRawParser()
        {
        }
        public override global::MtProto.Api.Scheme.Common.Bool Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Bool.decode(@msg);
        }
      }
      /// <summary>
      /// Identity over RequestError.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ExportChatInviteRawReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExportChatInviteRawReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bwe : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Captured Messages_UpdatePinnedMessage parameters, not shown in debugger views.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::MtProto.Api.Scheme.Params.Messages_UpdatePinnedMessage obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bwe(global::MtProto.Api.Scheme.Params.Messages_UpdatePinnedMessage @obj)
        {
          // Stored for later use by Invoke; the constructor does no other work.
          this.obj = @obj;
        }
          /// <summary>
          /// Returns the Lib case of SerializedType around obj each time it is applied to Unit.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      /// <summary>
      /// Decodes a reply as Updates by handing the entire segment to Updates.decode.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ImportChatInviteFromBytes : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Updates> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ImportChatInviteFromBytes()
        {
        }
        /// <summary>
        /// The segment is passed on as is; offset and count are whatever the caller supplied.
        /// </summary>
        public override global::MtProto.Api.Scheme.Common.Updates Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Updates.decode(@msg);
        }
      }
      /// <summary>
      /// Error mapper that returns its input.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @CheckChatInviteReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CheckChatInviteReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bwh : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Debugger-visible holder of a Messages_UpdatePinnedMessage parameter object.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_UpdatePinnedMessage req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bwh(global::MtProto.Api.Scheme.Params.Messages_UpdatePinnedMessage @req)
        {
          this.req = @req;
        }
          /// <summary>
          /// Wraps the stored req; the result matches the obj-based twin for the same object.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      /// <summary>
      /// Second Updates parser, identical in behaviour to the one above.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ImportChatInviteRawFromBytes : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Updates> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ImportChatInviteRawFromBytes()
        {
        }
        public override global::MtProto.Api.Scheme.Common.Updates Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Updates.decode(@msg);
        }
      }
      /// <summary>
      /// Identity mapper for RequestError values.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @CheckChatInviteRawReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CheckChatInviteRawReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bwk : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Captured Messages_SendVote parameters, hidden from the debugger.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::MtProto.Api.Scheme.Params.Messages_SendVote obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bwk(global::MtProto.Api.Scheme.Params.Messages_SendVote @obj)
        {
          this.obj = @obj;
        }
          /// <summary>
          /// Lazily wraps the captured vote parameters as SerializedType.NewLib.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      /// <summary>
      /// Another Updates parser; the whole segment is decoded as one Updates value.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @StartBotFromBytes : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Updates> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal StartBotFromBytes()
        {
        }
        public override global::MtProto.Api.Scheme.Common.Updates Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Updates.decode(@msg);
        }
      }
      /// <summary>
      /// Hands back the same RequestError it was given.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ImportChatInviteReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ImportChatInviteReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bwn : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Visible field holding a Messages_SendVote parameter object for later wrapping.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_SendVote req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bwn(global::MtProto.Api.Scheme.Params.Messages_SendVote @req)
        {
          this.req = @req;
        }
          /// <summary>
          /// Produces SerializedType.NewLib(req) whenever it is applied to Unit.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      /// <summary>
      /// Updates parser whose body matches the parser just above.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @StartBotRawFromBytes : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Updates> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal StartBotRawFromBytes()
        {
        }
        public override global::MtProto.Api.Scheme.Common.Updates Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Updates.decode(@msg);
        }
      }
      /// <summary>
      /// RequestError identity function.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @ImportChatInviteRawReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ImportChatInviteRawReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bwq : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Captured Messages_GetPollResults parameters, hidden from debugger display.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::MtProto.Api.Scheme.Params.Messages_GetPollResults obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bwq(global::MtProto.Api.Scheme.Params.Messages_GetPollResults @obj)
        {
          this.obj = @obj;
        }
          /// <summary>
          /// Wraps obj in the Lib case of SerializedType on each call.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      /// <summary>
      /// Decodes the reply segment into Updates; nothing here depends on which request produced the
      /// bytes.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @MigrateChatFromBytes : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Updates> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MigrateChatFromBytes()
        {
        }
        public override global::MtProto.Api.Scheme.Common.Updates Invoke(global::System.ArraySegment<byte> @msg)
        {
          return global::MtProto.Api.Scheme.Common.Updates.decode(@msg);
        }
      }
      /// <summary>
      /// Pass-through RequestError mapper.
      /// </summary>
      [global::System.Serializable]
      internal sealed class @GetStickerSetReq : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError> {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal GetStickerSetReq()
        {
        }
        public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError @x)
        {
          return @x;
        }
      }
      [global::System.Serializable]
      internal sealed partial class @bwt : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType> {
        /// <summary>
        /// Debugger-visible holder for a Messages_GetPollResults parameter object.
        /// </summary>
        public global::MtProto.Api.Scheme.Params.Messages_GetPollResults req;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal @bwt(global::MtProto.Api.Scheme.Params.Messages_GetPollResults @req)
        {
          this.req = @req;
        }
          /// <summary>
          /// Wraps the stored req object lazily, as the other capturing thunks do.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      [global::System.Serializable]
      internal sealed partial class @MigrateChatRawFromBytes : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Updates> {
        /// <summary>
        /// Parameterless constructor: this Updates parser carries no state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MigrateChatRawFromBytes()
        {
        }
          /// <summary>
          /// Same decoding as the other Updates parsers, written as an expression body: the whole
          /// segment goes to Updates.decode.
          /// </summary>
          public override MtProto.Api.Scheme.Common.Updates Invoke(System.ArraySegment<byte> msg) => MtProto.Api.Scheme.Common.Updates.decode(msg);
      }
    }
  }
}
