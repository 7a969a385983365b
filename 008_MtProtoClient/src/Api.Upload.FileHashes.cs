/*
 * Builds requests for a file's hashes and turns the reply into a vector of FileHash values.
 * getFileHashes creates the Upload_GetFileHashes from a location and offset, while
 * getFileHashesRaw takes one already built. Each returned Request serializes the captured request
 * as a library type. It decodes the response by reading a count and then that many FileHash
 * entries. Errors pass through unchanged.
 */
using static MtProto.Client.Client;
namespace MtProto.Client
{
  using System;
  using MtProto.Api.Core;
  using MtProto.Api.Decoder;
  using MtProto.Api.Encoder;
  using MtProto.Api.Scheme.Common;
  using MtProto.Api.Scheme.Params;
  using Microsoft.FSharp.Core;

  
  public static partial class Api
  {
    
    public static partial class Upload
    {
      
      public static Request<TlVector<FileHash>, RequestError> getFileHashes(InputFileLocation location, int offset){
      var req = new Upload_GetFileHashes(location, offset);
      // The serializer closure captures req, so each call to it emits the same request object; the
      // reply is expected under the tlVectorSet constructor.
      return new Request<TlVector<FileHash>,RequestError>(FSharpFunc<Unit, SerializedType>.FromConverter(_ => SerializedType.NewLib(req)), 30000, RequestType<TlVector<FileHash>>.NewResponse(TypeConstructors.tlVectorSet, FSharpFunc<ArraySegment<byte>, TlVector<FileHash>>.FromConverter(msg => {
          var decoder = new Decoder(msg);
          var count = decoder.ReadVectorSize();
          // A negative count is rejected before any array is allocated, while a count of zero
          // yields an empty vector.
          if (count < 0)
            throw new ArgumentException(string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count), "count");
          var items = new FileHash[count];
          // Each FileHash.decodeFrom call reads from the shared decoder, so entries come out in
          // wire order.
          for (var i = 0; i < items.Length; i++)
            items[i] = FileHash.decodeFrom(decoder);
          var result = new TlVector<FileHash>(items);
          ((IDisposable)decoder).Dispose();
          return result;
        })), FSharpFunc<RequestError, RequestError>.FromConverter(x => x), false, true, true);
      }
      
      
      /// <summary>
      /// Response handling matches getFileHashes.
      /// </summary>
      public static Request<TlVector<FileHash>, RequestError> getFileHashesRaw(Upload_GetFileHashes req){
      return new Request<TlVector<FileHash>,RequestError>(FSharpFunc<Unit, SerializedType>.FromConverter(_ => SerializedType.NewLib(req)), 30000, RequestType<TlVector<FileHash>>.NewResponse(TypeConstructors.tlVectorSet, FSharpFunc<ArraySegment<byte>, TlVector<FileHash>>.FromConverter(msg => {
          var decoder = new Decoder(msg);
          var count = decoder.ReadVectorSize();
          if (count < 0)
            throw new ArgumentException(string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count), "count");
          var items = new FileHash[count];
          for (var i = 0; i < items.Length; i++)
            items[i] = FileHash.decodeFrom(decoder);
          var result = new TlVector<FileHash>(items);
          ((IDisposable)decoder).Dispose();
          return result;
        })), FSharpFunc<RequestError, RequestError>.FromConverter(x => x), false, true, true);
      }
    }
  }
}
