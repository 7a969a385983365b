/*
 * Finishes turning shared files into message media by building F# async values from C#.
 * MediaPipelineFactory.Invoke takes the shared texts and a list of optional (mime type, path)
 * pairs. It runs InputMediaSequence through FSharpAsync.Parallel one computation at a time, turns
 * the result array into an F# list, and hands that list and the texts on through MediaListBindStep
 * and MediaOptionPairer. FileLinkBindStep chains a stored-file computation into
 * InputMediaFromFileLink, which returns the file's name, mime type, size on disk and document
 * media.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared.Storage;
using FileLink = Messenger.Shared.Storage.Types.FileLink;
using InputMedia = MtProto.Api.Scheme.Common.InputMedia;
using MediaTuple = System.Tuple<string, string, long, MtProto.Api.Scheme.Common.InputMedia>;

namespace Messenger.ShareExtension
{
    /// <summary>The remaining steps of the shared-files pipeline in App.InputMedia.cs.</summary>
    public static partial class App
    {
        /// <summary>
        /// Adapts a curried logger to F#'s two-argument closure form: Invoke applies mimeType first
        /// and then path.
        /// </summary>
        internal sealed class TraceLogInvoker : OptimizedClosures.FSharpFunc<string, string, Unit>
        {
            readonly FSharpFunc<string, FSharpFunc<string, Unit>> logTrace;
            internal TraceLogInvoker(FSharpFunc<string, FSharpFunc<string, Unit>> logTrace) { this.logTrace = logTrace; }
            public override Unit Invoke(string mimeType, string path) => logTrace.Invoke(mimeType).Invoke(path);
        }

        internal sealed class FileLinkBindStep : FSharpFunc<AsyncActivation<MediaTuple>, AsyncReturn>
        {
            readonly FSharpAsync<FileLink> computation;
            readonly FSharpFunc<FileLink, FSharpAsync<MediaTuple>> binder;
            internal FileLinkBindStep(FSharpAsync<FileLink> computation, FSharpFunc<FileLink, FSharpAsync<MediaTuple>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// AsyncPrimitives.Bind runs the computation in ctxt and continues with the async that
            /// binder builds from its FileLink.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<MediaTuple> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>The stored file's document media: (file name, mime type, size, media).</summary>
        internal sealed class InputMediaFromFileLink : FSharpFunc<FileLink, FSharpAsync<MediaTuple>>
        {
            readonly string path, mimeType, fileName, md5Hash;
            internal InputMediaFromFileLink(ShareFilePath shareFilePath, string path, string mimeType, string fileName, string md5Hash, bool isGif, bool isPhoto)
            {
                this.path = path; this.mimeType = mimeType; this.fileName = fileName; this.md5Hash = md5Hash;
            }
            /// <summary>
            /// The size is read from disk when the link arrives, so FileInfo.Length throws
            /// FileNotFoundException if the file at path is gone by then. The document gets an
            /// empty attribute array.
            /// </summary>
            public override FSharpAsync<MediaTuple> Invoke(FileLink fileLink) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Tuple.Create(fileName, mimeType, new FileInfo(path).Length,
                    Helpers.getInputMediaDocumentFromFileLink(fileName, md5Hash, fileLink, new MtProto.Api.Scheme.Common.DocumentAttribute[0])));
        }

        internal sealed partial class MediaPipelineFactory
        {
            /// <summary>The texts with every readable shared file's media, built one file at a time.</summary>
            public override FSharpAsync<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<MediaTuple>>>> Invoke(Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>> content)
            {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // A maximum degree of parallelism of 1 runs the files one after another. Parallel
                // still returns results in sequence order.
                var medias = builder.Bind(FSharpAsync.Parallel(new InputMediaSequence(content.Item2, null, 0, null), FSharpOption<int>.Some(1)),
                    FuncConvert.FromFunc((MediaTuple[] all) => builder.Return(ListModule.OfArray(all))));
                // MakeAsync turns the bind step into an async that, once started, continues from
                // the media list.
                return AsyncPrimitives.MakeAsync(new MediaListBindStep(medias, new MediaOptionPairer(content.Item1)));
            }
        }
    }
}
