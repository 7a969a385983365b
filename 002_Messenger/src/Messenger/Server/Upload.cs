/*
 * Reads a file by URI, sends it through the shared file API, and describes the result as an
 * InputFile or InputMedia value. The stream is opened, measured and rewound. Files under 10485760
 * bytes are MD5-hashed. The stream then goes to FileApi.upload with a part size of 65536 through a
 * caller-supplied wrapper that supplies the client. When that finishes, the descriptor is built
 * from the same length, random file id and hash. The nested closure classes fix the wrapper and
 * client factory, so an upload needs only a file name and a URI.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using MtProto.Api.Scheme.Common;
using SystemTypes = Messenger.Shared.SystemTypes;
using MessengerClient = Messenger.Shared.Client.MessengerClient;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.Server
{
  [RequireQualifiedAccess]
  public static class Upload
  {
    /// <summary>
    /// Turns a C# delegate into an F# function value so the F# async builder and the F# APIs here
    /// can call it.
    /// </summary>
    private static FSharpFunc<T, TResult> Fun<T, TResult>(Func<T, TResult> func) =>
      FSharpFunc<T, TResult>.FromConverter(new Converter<T, TResult>(func));

    public static FSharpAsync<InputFile> uploadInputFileWithClientAsync<a, b, c>(
      FSharpFunc<a, FSharpFunc<FSharpFunc<b, FSharpAsync<FSharpResult<bool, string>>>, FSharpAsync<c>>> useAsync,
      a clientFunc, string fileName, string uri) where b : MessengerClient =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(Fun<Unit, FSharpAsync<InputFile>>(unitVar =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
          Messenger.Platform.File.getFileStreamByUriAsync.Invoke(uri),
          Fun<FSharpResult<Stream, Exception>, FSharpAsync<InputFile>>(_arg1 =>
          {
            // A failed open raises an exception inside the async workflow, carrying the error
            // value's text.
            if (_arg1.IsError)
            {
              throw new Exception(string.Format("Can't read file {0}", _arg1.ErrorValue));
            }
            // Using disposes the stream once the inner workflow ends, so hashing and uploading
            // must both happen inside it.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(_arg1.ResultValue,
              Fun<Stream, FSharpAsync<InputFile>>(_arg2 =>
              {
                var length = _arg2.Length;
                // Eight random bytes read as an Int64 and made non-negative; the same id goes to
                // the uploader and into the descriptor.
                var fileId = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
                // Moves to byte zero so the hash covers the whole file; the returned position is
                // discarded.
                var _unitVar = _arg2.Seek(0L, SeekOrigin.Begin);
                // 10485760 is 10 × 1024 × 1024. Smaller files get an uppercase hex MD5 with the
                // dashes stripped. Larger ones get None, which later selects InputFileBig.
                var hash = length < 10485760L
                  ? FSharpOption<string>.Some(
                    BitConverter.ToString(Messenger.Core.Hash.md5(_arg2)).Replace("-", string.Empty))
                  : null;
                var cts = new CancellationTokenSource();
                // useAsync receives the client factory and a callback. The callback passes the
                // client, stream, file id and per-part sender Shared.Upload.uploadFile to
                // FileApi.upload.
                var filePart = useAsync.Invoke(clientFunc).Invoke(
                  Fun<b, FSharpAsync<FSharpResult<bool, string>>>(client =>
                    Messenger.Shared.FileApi.upload(65536L, fileId, _arg2,
                      Fun<SystemTypes.FileUpload, FSharpFunc<MessengerClient, FSharpAsync<FSharpResult<Bool, RequestError>>>>(data =>
                        Fun<MessengerClient, FSharpAsync<FSharpResult<Bool, RequestError>>>(uploadClient =>
                          Messenger.Shared.Upload.uploadFile(data, uploadClient))),
                      cts, client)));
                // The upload's result value is ignored; the descriptor is built once the wrapper's
                // async completes.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(filePart,
                  Fun<c, FSharpAsync<InputFile>>(_arg3 =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                      buildInputFile(fileName, length, fileId, hash))));
              }));
          }))));

    private static InputFile buildInputFile(string fileName, long length, long fileId, FSharpOption<string> hash)
    {
      // Ceiling division by the part size: 200000 bytes gives 3 full parts plus 3392 bytes, so 4
      // parts.
      var partsCount = length % 65536L == 0L ? length / 65536L : length / 65536L + 1L;
      // Counts above 3000 are capped at 3000. Only Item1 is read below, so the second element has
      // no effect on the descriptor.
      var parts = partsCount <= 3000L
        ? Tuple.Create(partsCount, 65536L)
        : Tuple.Create(3000L, length % 3000L == 0L ? length / 3000L : length / 2999L);
      // A null option (None) means the file was too large to hash.
      return hash == null
        ? InputFile.NewInputFileBig(new InputFileBig(fileId, (int)parts.Item1, fileName))
        : InputFile.NewInputFileEntry(new InputFileEntry(fileId, (int)parts.Item1, fileName, hash.Value));
    }

    /// <summary>
    /// Only uploaded photos and documents trigger an upload. Their file field is replaced by the
    /// new InputFile, and every other field is copied. Any other media is returned unchanged.
    /// </summary>
    public static FSharpAsync<InputMedia> uploadMediaWithClientAsync<a, b, c>(
     FSharpFunc<a, FSharpFunc<FSharpFunc<b, FSharpAsync<FSharpResult<bool, string>>>, FSharpAsync<c>>> useFunc,
       a clientFunc, String fileName, String uri, InputMedia media) where b : MessengerClient =>
        media switch
        {
          InputMedia.InputMediaUploadedPhoto photoi => photoi.Item is var photo
          ? Async.map(
            Fun<InputFile, InputMedia>(x => InputMedia.NewInputMediaUploadedPhoto(new InputMediaUploadedPhoto(
              x, photo.Stickers, photo.TtlSeconds))),
            uploadInputFileWithClientAsync(useFunc, clientFunc, fileName, uri)) : null,
          InputMedia.InputMediaUploadedDocument docSwitch => docSwitch.Item is var doc
          ? Async.map(
            Fun<InputFile, InputMedia>(y => InputMedia.NewInputMediaUploadedDocument(new InputMediaUploadedDocument(
              doc.NosoundVideo, y, doc.Thumb, doc.MimeType
              , doc.Attributes, doc.Stickers, doc.TtlSeconds))),
            uploadInputFileWithClientAsync(useFunc, clientFunc, fileName, uri)) : null,
          _ => Async.retn(media)
        };

    /// <summary>
    /// Returns UploadSetup.UploadInputFile on each access: a two-string function producing an
    /// InputFile async.
    /// </summary>
    public static FSharpFunc<string, FSharpFunc<string, FSharpAsync<InputFile>>> uploadInputFileAsync =>
      global::App.Layout.UploadSetup.UploadInputFile;

    /// <summary>
    /// Adapts Media.useAsync to the two-argument closure shape that uploadInputFileWithClientAsync
    /// expects for its wrapper.
    /// </summary>
    [Serializable]
    internal sealed class UseMediaClientFunc : OptimizedClosures.FSharpFunc<
      FSharpFunc<Unit, MessengerClient>,
      FSharpFunc<MessengerClient, FSharpAsync<FSharpResult<bool, string>>>,
      FSharpAsync<FSharpResult<bool, string>>>
    {
      internal UseMediaClientFunc()
      {
      }

      public override FSharpAsync<FSharpResult<bool, string>> Invoke(
        FSharpFunc<Unit, MessengerClient> getClient,
        FSharpFunc<MessengerClient, FSharpAsync<FSharpResult<bool, string>>> doFunc) =>
        Messenger.Shared.Client.Media.useAsync<FSharpResult<bool, string>>(getClient, doFunc);
    }

    /// <summary>
    /// Returns Shared.Client.getMediaClient() on each call with unit.
    /// </summary>
    [Serializable]
    internal sealed class GetMediaClientFunc : FSharpFunc<Unit, MessengerClient>
    {
      internal GetMediaClientFunc()
      {
      }

      public override MessengerClient Invoke(Unit unitVar) => Messenger.Shared.Client.getMediaClient();
    }

    /// <summary>
    /// Holds the wrapper and client factory. Invoke(fileName, uri) runs the generic upload with the
    /// client type fixed to MessengerClient.
    /// </summary>
    [Serializable]
    internal sealed class UploadInputFileWithClient : OptimizedClosures.FSharpFunc<string, string, FSharpAsync<InputFile>>
    {
      public FSharpFunc<FSharpFunc<Unit, MessengerClient>,
        FSharpFunc<FSharpFunc<MessengerClient, FSharpAsync<FSharpResult<bool, string>>>, FSharpAsync<FSharpResult<bool, string>>>> useAsync;

      public FSharpFunc<Unit, MessengerClient> clientFunc;

      internal UploadInputFileWithClient(
        FSharpFunc<FSharpFunc<Unit, MessengerClient>,
          FSharpFunc<FSharpFunc<MessengerClient, FSharpAsync<FSharpResult<bool, string>>>, FSharpAsync<FSharpResult<bool, string>>>> useAsync,
        FSharpFunc<Unit, MessengerClient> clientFunc)
      {
        this.useAsync = useAsync;
        this.clientFunc = clientFunc;
      }

      public override FSharpAsync<InputFile> Invoke(string fileName, string uri) =>
        uploadInputFileWithClientAsync<FSharpFunc<Unit, MessengerClient>, MessengerClient, FSharpResult<bool, string>>(
          useAsync, clientFunc, fileName, uri);
    }
  }
}
