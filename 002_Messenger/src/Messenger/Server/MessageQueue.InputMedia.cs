/*
 * Builds the asynchronous chain that turns a stored file link into an uploaded InputFile, plus
 * small closures that map documents and uploaded files into message media. OpenFileLinkStream
 * starts the chain: it opens the stream for the link's Uri, and StreamResultBindStep hands the
 * result to StreamResultHandler. That handler scopes the stream with the async builder's Using and
 * passes it to StreamHashContinuation, which measures the stream, hashes small files and reads the
 * temp-file state. UploadIfNeededContinuation then either skips the upload or runs it, and hands
 * the outcome, together with the id, link, length and hash, to UploadResultHandler. The remaining
 * classes complete an async with a fixed value or rewrap DocumentEntry and InputFile values.
 */
using global::System;

using global::System.IO;

using global::System.Threading;

using global::Microsoft.FSharp.Control;

using global::Microsoft.FSharp.Core;

using global::MtProto.Api.Scheme.Common;

using global::Messenger.Core;

using static global::Messenger.Shared.Client;

using global::Messenger.Shared.Storage.Types;

using static Messenger.Platform.File;

using static Async;

namespace Messenger.Server
{
  public static partial class MessageQueue
  {
    internal sealed partial class UploadIfNeededContinuation
    {
      /// <summary>
      /// Last step before the result handler: decides from the stored temp-file state whether the
      /// stream still has to be uploaded.
      /// </summary>
      public override FSharpAsync<InputFile> Invoke(FSharpOption<TempFileState> tempState)
        {
          // Curried trace logger that takes the state and then the temporary id, which is why it
          // is called through InvokeFast with both arguments at once.
          FSharpFunc<FSharpOption<TempFileState>, FSharpFunc<long, Unit>> logTempState =
            Log.kprintf(Tag, new PrintfFormat<FSharpFunc<FSharpOption<TempFileState>, FSharpFunc<long, Unit>>, Unit, string, Unit, Tuple<FSharpOption<TempFileState>, long>>("Temp file state is %A for file %i"), Log.LogType.Trace);
          FSharpFunc<FSharpOption<TempFileState>, long>.InvokeFast<Unit>(new TempFileStateHandler(logTempState), tempState, temporaryId);

          FSharpAsync<FSharpResult<bool, string>> ignored;

          // A null option is F# None, so a file with no recorded state is treated as not uploaded.
          // Only UploadEnd or Ignore skip the upload. In that case an already-completed Ok true is
          // used in place of the upload result.
          if (tempState != null &&
              (tempState.Value == TempFileState.UploadEnd ||
               tempState.Value == TempFileState.Ignore))
            ignored = retn(FSharpResult<bool, string>.NewOk(true));
          else
            {
              Log.kprintf(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("File is not uploaded! Uploading..."), Log.LogType.Trace);

              // Runs the upload through Media.useAsync with a client from MediaClientFactory,
              // passing the temporary id, cancellation source, open stream and a FileUploader.
              ignored = Media.useAsync(new MediaClientFactory(), new FileUploadClientFunc(temporaryId, cancellation, stream, new FileUploader()));
            }

          // Whichever branch ran, its result is bound to UploadResultHandler together with the id,
          // link, length and hash gathered earlier.
          return AsyncPrimitives.MakeAsync<InputFile>(new BindUploadResult(ignored, new UploadResultHandler(temporaryId, link, length, hash)));
        }
    }

    /// <summary>
    /// Async step that awaits the temp-state lookup and feeds its option to the binder, the
    /// equivalent of let! in an async block.
    /// </summary>
    internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<InputFile>, AsyncReturn>
    {
      public FSharpAsync<FSharpOption<TempFileState>> computation;

      public FSharpFunc<FSharpOption<TempFileState>, FSharpAsync<InputFile>> binder;

      internal AsyncBindStep(FSharpAsync<FSharpOption<TempFileState>> computation, FSharpFunc<FSharpOption<TempFileState>, FSharpAsync<InputFile>> binder)
        {
          this.computation = computation;
          this.binder = binder;
        }

      public override AsyncReturn Invoke(AsyncActivation<InputFile> ctxt)
        {
          return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Runs inside the Using scope, so the stream stays open for hashing and for any upload that
    /// follows.
    /// </summary>
    internal sealed class StreamHashContinuation : FSharpFunc<Stream, FSharpAsync<InputFile>>
    {
      public long temporaryId;

      public CancellationTokenSource cts;

      public FileLink link;

      internal StreamHashContinuation(long temporaryId, CancellationTokenSource cts, FileLink link)
        {
          this.temporaryId = temporaryId;
          this.cts = cts;
          this.link = link;
        }

      public override FSharpAsync<InputFile> Invoke(Stream str)
        {
          // The length is read before any reads move the position, and it travels on to the result
          // handler.
          long length = str.Length;
          Log.kprintf(Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("File stream got successfully with length = %i!"), Log.LogType.Trace).Invoke(length);
          // Rewinds to the start so the MD5 covers the whole file.
          long _ = str.Seek(0L, SeekOrigin.Begin);

          FSharpOption<string> hash;

          // Only streams below 10485760 bytes (10 MiB) are hashed. A 5 MiB file gets its 16 MD5
          // bytes as 32 uppercase hex characters with BitConverter's dashes removed. A 20 MiB file
          // gets None.
          if (length < 10485760L)
            hash = FSharpOption<string>.Some(BitConverter.ToString(Hash.md5(str)).Replace("-", string.Empty));
          else
            hash = null;

          Log.kprintf(Tag, new PrintfFormat<FSharpFunc<FSharpOption<string>, Unit>, Unit, string, Unit, FSharpOption<string>>("Calculated file md5 hash %A"), Log.LogType.Trace).Invoke(hash);

          Log.kprintf(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Getting temp file state..."), Log.LogType.Trace);
          // Async lookup of the upload state recorded for this temporary id. Its result decides in
          // the next step whether the upload is skipped.
          FSharpAsync<FSharpOption<TempFileState>> tempState = Messenger.Shared.Storage.FileLink.getTempState(temporaryId);

          // Carries the stream, length and optional hash into the upload decision once the state
          // is known.
          return AsyncPrimitives.MakeAsync<InputFile>(new AsyncBindStep(tempState, new UploadIfNeededContinuation(temporaryId, cts, link, str, length, hash)));
        }
    }

    internal sealed class StreamResultHandler : FSharpFunc<FSharpResult<Stream, Exception>, FSharpAsync<InputFile>>
    {
      public long temporaryId;

      public CancellationTokenSource cts;

      public FileLink link;

      internal StreamResultHandler(long temporaryId, CancellationTokenSource cts, FileLink link)
        {
          this.temporaryId = temporaryId;
          this.cts = cts;
          this.link = link;
        }

      /// <summary>
      /// Receives the Result from opening the stream. Opening failures arrive here as Error values
      /// rather than as thrown exceptions.
      /// </summary>
      public override FSharpAsync<InputFile> Invoke(FSharpResult<Stream, Exception> stream)
        {
          if (stream.IsError)
            {
              Exception exn = stream.ErrorValue;
              // failwithf-style call: formats the exception with %O and raises, so a read failure
              // ends the chain with an exception.
              InputFile failed = PrintfModule.PrintFormatToStringThenFail<FSharpFunc<Exception, InputFile>, InputFile>(new PrintfFormat<FSharpFunc<Exception, InputFile>, Unit, string, InputFile, Exception>("Can't read file %O")).Invoke(exn);

              return AsyncPrimitives.MakeAsync<InputFile>(new InputFileOnSuccessAlt(failed));
            }

          Stream str = stream.ResultValue;

          // Using disposes the stream when the continuation's async finishes, whether it succeeds
          // or fails.
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, InputFile>(str, new StreamHashContinuation(temporaryId, cts, link));
        }
    }

    /// <summary>
    /// Awaits the stream-opening Result and passes it to StreamResultHandler.
    /// </summary>
    internal sealed class StreamResultBindStep : FSharpFunc<AsyncActivation<InputFile>, AsyncReturn>
    {
      public FSharpAsync<FSharpResult<Stream, Exception>> computation;

      public FSharpFunc<FSharpResult<Stream, Exception>, FSharpAsync<InputFile>> binder;

      internal StreamResultBindStep(FSharpAsync<FSharpResult<Stream, Exception>> computation, FSharpFunc<FSharpResult<Stream, Exception>, FSharpAsync<InputFile>> binder)
        {
          this.computation = computation;
          this.binder = binder;
        }

      public override AsyncReturn Invoke(AsyncActivation<InputFile> ctxt)
        {
          return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Entry point of the upload chain. It takes unit and uses the captured optional link,
    /// temporary id and cancellation source.
    /// </summary>
    internal sealed class OpenFileLinkStream : FSharpFunc<Unit, FSharpAsync<InputFile>>
    {
      public FSharpOption<FileLink> link;

      public long temporaryId;

      public CancellationTokenSource cts;

      internal OpenFileLinkStream(FSharpOption<FileLink> link, long temporaryId, CancellationTokenSource cts)
        {
          this.link = link;
          this.temporaryId = temporaryId;
          this.cts = cts;
        }

      public override FSharpAsync<InputFile> Invoke(Unit unit)
        {
          Log.kprintf(Tag, new PrintfFormat<FSharpFunc<FSharpOption<FileLink>, Unit>, Unit, string, Unit, FSharpOption<FileLink>>("Uploading input file %A"), Log.LogType.Trace).Invoke(link);

          // No link for this temporary id is treated as an error and raises with the id in the
          // message.
          if (link == null)
            {
              InputFile failed = PrintfModule.PrintFormatToStringThenFail<FSharpFunc<long, InputFile>, InputFile>(new PrintfFormat<FSharpFunc<long, InputFile>, Unit, string, InputFile, long>("Can't find file with temporary id %i")).Invoke(temporaryId);

              return AsyncPrimitives.MakeAsync<InputFile>(new InputFileOnSuccess(failed));
            }

          FileLink value = link.Value;

          Log.kprintf(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Getting file stream from uri %s"), Log.LogType.Trace).Invoke(value.Uri);

          // The stream is opened asynchronously from the link's Uri. The Result-typed value lets
          // the handler report failures itself.
          FSharpAsync<FSharpResult<Stream, Exception>> stream = getFileStreamByUriAsync.Invoke(value.Uri);

          return AsyncPrimitives.MakeAsync<InputFile>(new StreamResultBindStep(stream, new StreamResultHandler(temporaryId, cts, value)));
        }
    }

    /// <summary>
    /// Completes the async immediately with a value that is already known, like return in an async
    /// block.
    /// </summary>
    internal sealed class FileItemSuccessReturn : FSharpFunc<AsyncActivation<InputFile>, AsyncReturn>
    {
      public InputFile fileItem;

      internal FileItemSuccessReturn(InputFile fileItem)
        {
          this.fileItem = fileItem;
        }

      public override AsyncReturn Invoke(AsyncActivation<InputFile> ctxt)
        {
          return ctxt.OnSuccess(fileItem);
        }
    }

    /// <summary>
    /// Wraps a DocumentEntry in the Document.DocumentEntry union case. DocumentEntryConverterAlt
    /// and DocumentEntryAltMapper do exactly the same.
    /// </summary>
    internal sealed class DocumentEntryConverter : FSharpFunc<DocumentEntry, Document>
    {
      internal DocumentEntryConverter()
        {
        }

      public override Document Invoke(DocumentEntry entry)
        {
          return Document.NewDocumentEntry(entry);
        }
    }

    internal sealed class DocumentEntryConverterAlt : FSharpFunc<DocumentEntry, Document>
    {
      internal DocumentEntryConverterAlt()
        {
        }

      public override Document Invoke(DocumentEntry entry)
        {
          return Document.NewDocumentEntry(entry);
        }
    }

    internal sealed class DocumentEntryAltMapper : FSharpFunc<DocumentEntry, Document>
    {
      internal DocumentEntryAltMapper()
        {
        }

      public override Document Invoke(DocumentEntry entry)
        {
          return Document.NewDocumentEntry(entry);
        }
    }

    /// <summary>
    /// Fixes the optional document so that getMessageMediaFromInputMediaWithDoc can be passed
    /// around as a two-argument function of media and optional random id. The optimized closure
    /// base lets callers supply both arguments in one call.
    /// </summary>
    internal sealed class InputMediaWithDocConverter : OptimizedClosures.FSharpFunc<InputMedia, FSharpOption<long>, FSharpOption<MessageMedia>>
    {
      public FSharpOption<DocumentEntry> doc;

      internal InputMediaWithDocConverter(FSharpOption<DocumentEntry> doc)
        {
          this.doc = doc;
        }

      public override FSharpOption<MessageMedia> Invoke(InputMedia inputMedia, FSharpOption<long> rndId)
        {
          return getMessageMediaFromInputMediaWithDoc(doc, inputMedia, rndId);
        }
    }

    /// <summary>
    /// Immediate success with a fixed InputMedia. InputMediaValueReturn and
    /// InputMediaValueReturnAlt behave the same way.
    /// </summary>
    internal sealed class InputMediaReturn : FSharpFunc<AsyncActivation<InputMedia>, AsyncReturn>
    {
      public InputMedia media;

      internal InputMediaReturn(InputMedia media)
        {
          this.media = media;
        }

      public override AsyncReturn Invoke(AsyncActivation<InputMedia> ctxt)
        {
          return ctxt.OnSuccess(media);
        }
    }

    internal sealed class InputMediaValueReturn : FSharpFunc<AsyncActivation<InputMedia>, AsyncReturn>
    {
      public InputMedia value;

      internal InputMediaValueReturn(InputMedia value)
        {
          this.value = value;
        }

      public override AsyncReturn Invoke(AsyncActivation<InputMedia> ctxt)
        {
          return ctxt.OnSuccess(value);
        }
    }

    /// <summary>
    /// Rebuilds the uploaded-photo media around the newly uploaded file while keeping the original
    /// Stickers and TtlSeconds.
    /// </summary>
    internal sealed class InputFileToPhotoMedia : FSharpFunc<InputFile, InputMedia>
    {
      public InputMediaUploadedPhoto photo;

      internal InputFileToPhotoMedia(InputMediaUploadedPhoto photo)
        {
          this.photo = photo;
        }

      public override InputMedia Invoke(InputFile file)
        {
          return InputMedia.NewInputMediaUploadedPhoto(new InputMediaUploadedPhoto(file, photo.Stickers, photo.TtlSeconds));
        }
    }

    internal sealed class InputMediaValueReturnAlt : FSharpFunc<AsyncActivation<InputMedia>, AsyncReturn>
    {
      public InputMedia value;

      internal InputMediaValueReturnAlt(InputMedia value)
        {
          this.value = value;
        }

      public override AsyncReturn Invoke(AsyncActivation<InputMedia> ctxt)
        {
          return ctxt.OnSuccess(value);
        }
    }

    internal sealed partial class DocumentUploadMapper : FSharpFunc<InputFile, InputMedia>
    {
      /// <summary>
      /// Document media captured when the mapper is built and held for mapping an uploaded
      /// InputFile to InputMedia.
      /// </summary>
      public InputMediaUploadedDocument doc;

      internal DocumentUploadMapper(InputMediaUploadedDocument doc)
        {
          this.doc = doc;
        }
    }
  }
}
