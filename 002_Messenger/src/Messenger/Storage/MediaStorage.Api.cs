/*
 * Keeps photo and document files in a DirStorage under keys from getMessageMediaHash and downloads
 * the ones not yet stored. StoredOrDownload is the common step: a stored path returns at once,
 * otherwise FileApi.download writes into path and FileDownloadCompletion receives the result. The
 * photo classes build the file location from id, accessHash and the size type.
 * PhotoDownloadRelease and PhotoDownloadTryFinally give back a key's DownloadLock however the
 * download ends. downloadMedia walks a list of documents one at a time and publishes each file it
 * gets to an EventStream such as stickerSetPreviewsStream.
 */
namespace Messenger.Storage
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using MtProto.Api.Scheme.Common;
    using static MtProto.Client.Client;
    using DirStorage = Messenger.Shared.Storage.Storage.DirStorage;
    using Messenger.Models.Media;
    using MediaUpdates = System.Collections.Generic.IEnumerable<System.Tuple<string, Messenger.Models.Media.MediaFileUpdateField>>;

    /// <summary>
    /// Photo and document files: one download per file at a time (DownloadLock), kept in the
    /// storage folder under the file's key.
    /// </summary>
    public static partial class MediaStorage
    {
        internal const string Tag = "Messenger/MediaStorage";

        /// <summary>One lock per file key: a second download of the same file waits for the first.</summary>
        internal static class DownloadLock
        {
            /// <summary>
            /// A semaphore is added on the first use of a key and never removed, so the dictionary
            /// holds one for every key ever locked for the life of the process; GetOrAdd gives
            /// concurrent first callers the same stored semaphore.
            /// </summary>
            static readonly ConcurrentDictionary<string, SemaphoreSlim> locks = new ConcurrentDictionary<string, SemaphoreSlim>();

            /// <summary>
            /// Completes once the caller holds the key; the count of 1 lets one holder through and
            /// queues the rest. ContinueWith turns the Task into a Task&lt;Unit&gt; for F# callers.
            /// </summary>
            internal static Task<Unit> @lock(string key) =>
                locks.GetOrAdd(key, _ => new SemaphoreSlim(1, 1)).WaitAsync().ContinueWith(_ => (Unit)null);

            /// <summary>
            /// Must pair with an earlier lock on the same key. With a maximum count of 1, releasing
            /// a key that nobody holds throws SemaphoreFullException; a key that was never locked
            /// is ignored.
            /// </summary>
            internal static void release(string key)
            {
                if (locks.TryGetValue(key, out SemaphoreSlim semaphore))
                    semaphore.Release();
            }
        }

        /// <summary>The key a message's media file is stored under (photo: its largest size's location; document: its id).</summary>
        public static FSharpFunc<long, FSharpFunc<MessageMedia, FSharpOption<string>>> getMessageMediaHash { get; } =
            FuncConvert.FromFunc((long messageId, MessageMedia media) =>
            {
                // For a photo, only PhotoSizeEntry sizes count, and the one with the largest Size
                // wins: sizes 300, 5000 and 1200 give the 5000 one, whose Location is hashed. A
                // photo with no such size gives None.
                if (media is MessageMedia.MessageMediaPhoto photo && photo.Item.Photo != null && photo.Item.Photo.Value is Photo.PhotoEntry p)
                {
                    PhotoSizeEntry largest = p.Item.Sizes.OfType<PhotoSize.PhotoSizeEntry>().Select(s => s.Item).OrderByDescending(s => s.Size).FirstOrDefault();
                    return largest == null ? null : FSharpOption<string>.Some(Messenger.Shared.Storage.Hash.location(largest.Location));
                }
                // A document is keyed by its Id in decimal; messageId plays no part in either key.
                if (media is MessageMedia.MessageMediaDocument document && document.Item.Document != null && document.Item.Document.Value is Document.DocumentEntry d)
                    return FSharpOption<string>.Some(d.Item.Id.ToString());
                // Any other media, or a photo or document media with no entry set, has no key.
                return (FSharpOption<string>)null;
            });

        /// <summary>
        /// Delayed, so PhotoDownloadSetup only runs when the returned async is started.
        /// </summary>
        public static FSharpAsync<FSharpResult<string, Exception>> downloadPhotoSize(DirStorage storage, PhotoSizeEntry photoSize, long id, long accessHash,
            FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn, CancellationTokenSource cts, MtProtoClient client) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PhotoDownloadSetup(storage, photoSize, id, accessHash, locFn, cts, client));

        /// <summary>The stored file when there is one, else the download into path.</summary>
        static FSharpAsync<FSharpResult<string, Exception>> StoredOrDownload(DirStorage storage, string fileId, string path, MtProtoClient client, InputFileLocation location, int size, CancellationTokenSource cts)
        {
            // A file that is already stored returns Ok with its path, and no request is made.
            FSharpOption<string> stored = storage.Get(fileId);
            if (stored != null)
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<string, Exception>.NewOk(stored.Value));
            // Otherwise the download writes to path, and FileDownloadCompletion gets the
            // download's result together with storage, fileId and path.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Messenger.Shared.FileApi.download(client, location, size, path, cts), new FileDownloadCompletion(storage, fileId, path));
        }

        internal sealed partial class PhotoDownloadStart
        {
            public DirStorage storage;
            public PhotoSizeEntry item;
            public long id;
            public long accessHash;
            public FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn;
            public CancellationTokenSource cts;
            public MtProtoClient client;
            public string fileId;
            public string path;

            internal PhotoDownloadStart(DirStorage storage, PhotoSizeEntry item, long id, long accessHash, FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn,
                CancellationTokenSource cts, MtProtoClient client, string fileId, string path)
            {
                this.storage = storage;
                this.item = item;
                this.id = id;
                this.accessHash = accessHash;
                this.locFn = locFn;
                this.cts = cts;
                this.client = client;
                this.fileId = fileId;
                this.path = path;
            }
        }

        internal sealed class PhotoDownloadComputation : FSharpFunc<Unit, FSharpAsync<FSharpResult<string, Exception>>>
        {
            readonly DirStorage storage;
            readonly PhotoSizeEntry item;
            readonly long id;
            readonly long accessHash;
            readonly FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn;
            readonly CancellationTokenSource cts;
            readonly MtProtoClient client;
            readonly string fileId;
            readonly string path;

            internal PhotoDownloadComputation(DirStorage storage, PhotoSizeEntry item, long id, long accessHash, FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn,
                CancellationTokenSource cts, MtProtoClient client, string fileId, string path)
            {
                this.storage = storage;
                this.item = item;
                this.id = id;
                this.accessHash = accessHash;
                this.locFn = locFn;
                this.cts = cts;
                this.client = client;
                this.fileId = fileId;
                this.path = path;
            }

            /// <summary>
            /// locFn is curried: applying id, then accessHash, then the size's Type gives the
            /// InputFileLocation; item.Size is handed to the download as its size argument.
            /// </summary>
            public override FSharpAsync<FSharpResult<string, Exception>> Invoke(Unit _) =>
                StoredOrDownload(storage, fileId, path, client, locFn.Invoke(id).Invoke(accessHash).Invoke(item.Type), item.Size, cts);
        }

        internal sealed class PhotoDownloadRelease : FSharpFunc<Unit, Unit>
        {
            readonly string fileId;
            internal PhotoDownloadRelease(string fileId) { this.fileId = fileId; }
            /// <summary>
            /// Gives back the DownloadLock for fileId. As the compensation of
            /// PhotoDownloadTryFinally, it runs on success, on error and on cancellation alike.
            /// </summary>
            public override Unit Invoke(Unit _) { DownloadLock.release(fileId); return null; }
        }

        internal sealed class PhotoDownloadTryFinally : FSharpFunc<AsyncActivation<FSharpResult<string, Exception>>, AsyncReturn>
        {
            readonly FSharpAsync<FSharpResult<string, Exception>> computation;
            readonly FSharpFunc<Unit, Unit> compensation;
            internal PhotoDownloadTryFinally(FSharpAsync<FSharpResult<string, Exception>> computation, FSharpFunc<Unit, Unit> compensation) { this.computation = computation; this.compensation = compensation; }
            /// <summary>
            /// Runs computation in the activation and calls compensation however it ends.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, Exception>> ctxt) => AsyncPrimitives.TryFinally(ctxt, computation, compensation);
        }

        internal sealed partial class DownloadRequestState
        {
            /// <summary>
            /// Works like PhotoDownloadComputation, but with a location already built in loc.
            /// </summary>
            public override FSharpAsync<FSharpResult<string, Exception>> Invoke(Unit _) =>
                StoredOrDownload(storage, fileId, path, client, loc, item.Size, cts);
        }

        /// <summary>Where a kind of media is kept.</summary>
        public sealed class MediaDownloadOptions
        {
            public MediaDownloadOptions(DirStorage storage) { Storage = storage; }
            public DirStorage Storage { get; }
        }

        public static class MediaDownloadOptionsModule
        {
            /// <summary>
            /// Sticker files go to the Documents storage.
            /// </summary>
            public static MediaDownloadOptions stickers { get; } = new MediaDownloadOptions(Messenger.Shared.Storage.Storage.Documents);
        }

        /// <summary>The sticker set previews as they arrive on the device.</summary>
        public static EventStream<MediaUpdates> stickerSetPreviewsStream { get; } = new EventStream<MediaUpdates>();

        /// <summary>
        /// Downloads the documents of (id, date, media) one after another (those on the device are
        /// skipped) and publishes each file as its key and loaded state.
        /// </summary>
        public static FSharpAsync<Unit> downloadMedia(MediaDownloadOptions options, IEnumerable<Tuple<long, int, MessageMedia>> items, EventStream<MediaUpdates> stream, MtProtoClient client) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.For(items.ToList(), FuncConvert.FromFunc((Tuple<long, int, MessageMedia> item) =>
            {
                // Items are copied to a list first, and For runs the body for one item at a time,
                // so each download finishes before the next key is looked up.
                FSharpOption<string> key = FSharpFunc<long, MessageMedia>.InvokeFast(getMessageMediaHash, item.Item1, item.Item3);
                // Items with no key, or that aren't a document with a DocumentEntry, are skipped
                // with Zero; a photo, for instance, has a key but is skipped here.
                if (key == null || !(item.Item3 is MessageMedia.MessageMediaDocument media) || media.Item.Document == null || !(media.Item.Document.Value is Document.DocumentEntry document))
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                DocumentEntry d = document.Item;
                // The location is built from the document's id, access hash and file reference.
                InputFileLocation location = InputFileLocation.NewInputDocumentFileLocation(new InputDocumentFileLocation(d.Id, d.AccessHash, d.FileReference, ""));
                // The file's target path in options.Storage under its key; it is used only when
                // the file is not already stored.
                string path = options.Storage.GetPath(key.Value);
                // Each item gets its own CancellationTokenSource that nothing else holds, so these
                // downloads are not cancelled from outside.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(StoredOrDownload(options.Storage, key.Value, path, client, location, d.Size, new CancellationTokenSource()),
                    FuncConvert.FromFunc((FSharpResult<string, Exception> result) =>
                    {
                        // Only an Ok result is published, as a one-element batch, including a file
                        // that was already stored; an Error publishes nothing and the loop moves
                        // on to the next item.
                        if (result.IsOk)
                        {
                            var loaded = new MediaFileItem(FSharpOption<MediaFileItemState>.Some(MediaFileItemState.Loaded), FSharpOption<MediaLocation>.Some(MediaLocation.NewLocal(result.ResultValue)));
                            // An audio document (a voice message) is the media's voice part: the voice view plays that one.
                            stream.Pub(new[] { Tuple.Create(key.Value, new MediaFileUpdateField(Messenger.Shared.SystemTypes.audio(item.Item3) != null ? 3 : 2, loaded)) });
                        }
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }));
            }));
    }
}
