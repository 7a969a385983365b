/*
 * Builds the asynchronous steps that download photo sizes and documents into a directory store, as
 * F# async function objects chained through AsyncPrimitives. For a photo, the setup step hashes
 * the size's location into a file id and resolves its storage path. It then waits on a download
 * lock for that id and runs the download inside a try/finally whose continuation is built from the
 * id. A wrapper step runs downloadPhotoSize and turns its Result into an item state: Loaded with a
 * local location on success, Cancelled with no location on error. For file requests, a completion
 * step either records the downloaded file path in the store under its id or yields an error when
 * nothing came back.
 */
namespace Messenger.Storage
{
    using System;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Models.Media;
    using MtProto.Api.Scheme.Common;
    using MtProto.Api.Scheme.Upload;
    using static MtProto.Client.Client;
    using Shared.Storage;


    using HashS = Shared.Storage.Hash;
    using Storage = Shared.Storage.Storage;

    public static partial class MediaStorage
    {
        internal sealed partial class PhotoDownloadStart : FSharpFunc<Unit, FSharpAsync<FSharpResult<string, Exception>>>
        {
            /// <summary>
            /// Runs after the lock wait in PhotoDownloadBind has completed. The download body goes
            /// through Delay, so PhotoDownloadComputation is built only when the returned async
            /// actually starts, not when Invoke is called. PhotoDownloadRelease(fileId) is paired
            /// with the computation in PhotoDownloadTryFinally, so it runs as the finally step
            /// whether the download finishes, throws or is cancelled.
            /// </summary>
            public override FSharpAsync<FSharpResult<string, Exception>> Invoke(Unit _arg1)
            {
                // The trace line names the hashed file id, not the photo id, so it can be matched
                // against the storage path and the lock key.
                Log.kprintf<FSharpFunc<string, Unit>>(MediaStorage.Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Downloading photo with fileId %s"), Log.LogType.Trace).Invoke(fileId);
                FSharpAsync<FSharpResult<string, Exception>> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PhotoDownloadComputation(storage, item, id, accessHash, locFn, cts, client, fileId, path));
                FSharpFunc<Unit, Unit> continuation = new PhotoDownloadRelease(fileId);
                return AsyncPrimitives.MakeAsync<FSharpResult<string, Exception>>(new PhotoDownloadTryFinally(computation, continuation));
            }
        }

        /// <summary>
        /// Async step that first awaits a Unit computation and then continues with a Unit-to-async
        /// function. Here it sequences "wait for the download lock" before "start the download".
        /// </summary>
        [global::System.Serializable]
        internal sealed class PhotoDownloadBind : FSharpFunc<AsyncActivation<FSharpResult<string, Exception>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpResult<string, Exception>>> next;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PhotoDownloadBind(FSharpFunc<Unit, FSharpAsync<FSharpResult<string, Exception>>> next, FSharpAsync<Unit> computation)
            {
                this.next = next;
                this.computation = computation;

            }
            /// <summary>
            /// Bind runs computation and hands its Unit result to next in the same activation. An
            /// exception or cancellation while waiting on the lock therefore skips next and goes
            /// straight to ctxt's error or cancel path.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, Exception>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpResult<string, Exception>, Unit>(ctxt, computation, next);
            }
        }

        /// <summary>
        /// Holds every input of one photo-size download. Invoke derives the file id and path,
        /// starts the lock request and returns an async that waits on the lock before downloading.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PhotoDownloadSetup : FSharpFunc<Unit, FSharpAsync<FSharpResult<string, Exception>>>
        {
            public Storage.DirStorage storage;
            public PhotoSizeEntry item;
            public long id;
            public long accessHash;
            /// <summary>
            /// Curried location factory taking two longs and a string. It is passed along unchanged
            /// to the download steps, which use it to build the InputFileLocation to request.
            /// </summary>
            public FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn;
            public System.Threading.CancellationTokenSource cts;
            public MtProtoClient client;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PhotoDownloadSetup(Storage.DirStorage storage, PhotoSizeEntry item, long id, long accessHash, FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn, System.Threading.CancellationTokenSource cts, MtProtoClient client)
            {
                this.storage = storage;
                this.item = item;
                this.id = id;
                this.accessHash = accessHash;
                this.locFn = locFn;
                this.cts = cts;
                this.client = client;

            }
            public override FSharpAsync<FSharpResult<string, Exception>> Invoke(Unit unitVar)
            {
                // The id comes from hashing the size's location, so two requests for the same
                // location get the same id, the same storage path and the same lock.
                string fileId = HashS.location(item.Location);
                string path = storage.GetPath(fileId);
                // The lock request is made here, when Invoke is called, not when the returned
                // async is started. Only the waiting is deferred to the bind below.
                global::System.Threading.Tasks.Task<Unit> useLock = DownloadLock.@lock(fileId);
                FSharpFunc<Unit, FSharpAsync<FSharpResult<string, Exception>>> next = new PhotoDownloadStart(storage, item, id, accessHash, locFn, cts, client, fileId, path);
                // AwaitTask turns the lock task into an async. If that task faults or is
                // cancelled, the failure surfaces through the bind instead of starting the
                // download.
                FSharpAsync<Unit> computation = FSharpAsync.AwaitTask(useLock);
                return AsyncPrimitives.MakeAsync<FSharpResult<string, Exception>>(new PhotoDownloadBind(next, computation));
            }
        }

        /// <summary>
        /// Final step that delivers an already computed Result to the activation's success
        /// continuation without doing any further work.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SuccessReturn : FSharpFunc<AsyncActivation<FSharpResult<string, Exception>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpResult<string, Exception> value;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SuccessReturn(FSharpResult<string, Exception> value)
            {
                this.value = value;

            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, Exception>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Generic final step that completes the async with a fixed value. DownloadResultHandler
        /// uses it for the failure branch.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ValueReturn<T> : FSharpFunc<AsyncActivation<T>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public T value;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ValueReturn(T value)
            {
                this.value = value;

            }
            public override AsyncReturn Invoke(AsyncActivation<T> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Same behaviour as ValueReturn: it passes its stored value to OnSuccess.
        /// DownloadResultHandler uses it for the success branch.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DeliveredValue<T> : FSharpFunc<AsyncActivation<T>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public T value;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DeliveredValue(T value)
            {
                this.value = value;

            }
            public override AsyncReturn Invoke(AsyncActivation<T> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Maps the download Result to the caller's item type through create, which takes a
        /// MediaFileItemState and an optional MediaLocation. An Error never reaches the caller as
        /// an exception, only as a Cancelled item.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DownloadResultHandler<T> : FSharpFunc<FSharpResult<string, Exception>, FSharpAsync<T>>
        {
            public FSharpFunc<MediaFileItemState, FSharpFunc<FSharpOption<MediaLocation>, T>> create;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DownloadResultHandler(FSharpFunc<MediaFileItemState, FSharpFunc<FSharpOption<MediaLocation>, T>> create)
            {
                this.create = create;

            }
            public override FSharpAsync<T> Invoke(FSharpResult<string, Exception> _arg1)
            {
                T result;
                // Tag 1 is the Error case of FSharpResult and 0 is Ok. Any error is logged with %A
                // and then converted, whatever its cause.
                if (_arg1.Tag == 1)
                {
                    Exception error = _arg1.ErrorValue;
                    Log.kprintf<FSharpFunc<Exception, Unit>>(MediaStorage.Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Can't download photo size: %A"), Log.LogType.Error).Invoke(error);
                    // A null option is F# None, so a failed download produces create(Cancelled,
                    // None). This holds for network errors as well as real cancellations.
                    result = FSharpFunc<MediaFileItemState, FSharpOption<MediaLocation>>.InvokeFast(create, MediaFileItemState.Cancelled, null);

                    return AsyncPrimitives.MakeAsync<T>(new ValueReturn<T>(result));
                }
                string filePath = _arg1.ResultValue;
                // Example: Ok "/media/ab12" becomes create(Loaded, Some(Local "/media/ab12")), so
                // the item points at the file on disk.
                result = FSharpFunc<MediaFileItemState, FSharpOption<MediaLocation>>.InvokeFast(create, MediaFileItemState.Loaded, FSharpOption<MediaLocation>.Some(MediaLocation.NewLocal(filePath)));

                return AsyncPrimitives.MakeAsync<T>(new DeliveredValue<T>(result));
            }
        }

        /// <summary>
        /// Async step that runs the download computation and feeds its Result to binder. The
        /// activation's result type is T instead of the Result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindDownload<T> : FSharpFunc<AsyncActivation<T>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<string, Exception>> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<string, Exception>, FSharpAsync<T>> binder;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindDownload(FSharpAsync<FSharpResult<string, Exception>> computation, FSharpFunc<FSharpResult<string, Exception>, FSharpAsync<T>> binder)
            {
                this.computation = computation;
                this.binder = binder;

            }
            public override AsyncReturn Invoke(AsyncActivation<T> ctxt)
            {
                return AsyncPrimitives.Bind<T, FSharpResult<string, Exception>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Holds the inputs for downloading one photo size plus the create function. Its Invoke
        /// produces the item of type T that reflects how the download ended.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PhotoDownloadThen<T> : FSharpFunc<Unit, FSharpAsync<T>>
        {
            public FSharpFunc<MediaFileItemState, FSharpFunc<FSharpOption<MediaLocation>, T>> create;
            public Storage.DirStorage storage;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PhotoSizeEntry photoSize;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public long photoId;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public long photoAccessHash;
            public FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn;
            public System.Threading.CancellationTokenSource cts;
            public MtProtoClient client;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PhotoDownloadThen(FSharpFunc<MediaFileItemState, FSharpFunc<FSharpOption<MediaLocation>, T>> create, Storage.DirStorage storage, PhotoSizeEntry photoSize, long photoId, long photoAccessHash, FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, InputFileLocation>>> locFn, System.Threading.CancellationTokenSource cts, MtProtoClient client)
            {
                this.create = create;
                this.storage = storage;
                this.photoSize = photoSize;
                this.photoId = photoId;
                this.photoAccessHash = photoAccessHash;
                this.locFn = locFn;
                this.cts = cts;
                this.client = client;

            }
            /// <summary>
            /// downloadPhotoSize is called as soon as Invoke runs and returns an async. Binding it
            /// with DownloadResultHandler makes the state conversion happen only after that async
            /// completes.
            /// </summary>
            public override FSharpAsync<T> Invoke(Unit unitVar)
            {
                FSharpAsync<FSharpResult<string, Exception>> computation = MediaStorage.downloadPhotoSize(storage, photoSize, photoId, photoAccessHash, locFn, cts, client);
                FSharpFunc<FSharpResult<string, Exception>, FSharpAsync<T>> binder = new DownloadResultHandler<T>(create);
                return AsyncPrimitives.MakeAsync<T>(new BindDownload<T>(computation, binder));
            }
        }

        /// <summary>
        /// Builds the on-disk path for a file id lazily, when it is invoked. Example: storage.Path
        /// "/data/media" and fileId "ab12" give "/data/media/ab12" with the platform separator.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FilePathBuilder : FSharpFunc<Unit, string>
        {
            public Storage.DirStorage storage;
            public string fileId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FilePathBuilder(Storage.DirStorage storage, string fileId)
            {
                this.storage = storage;
                this.fileId = fileId;

            }

            public override string Invoke(Unit unitVar0) => global::System.IO.Path.Combine(storage.Path, fileId);
        }

        /// <summary>
        /// Wraps storage.Get as a function value, returning whatever option the store holds for the
        /// given id.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StoredPathLookup : FSharpFunc<string, FSharpOption<string>>
        {
            public Storage.DirStorage storage;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StoredPathLookup(Storage.DirStorage storage) => this.storage = storage;

            public override FSharpOption<string> Invoke(string arg00) => storage.Get(arg00);
        }

        /// <summary>
        /// Delivers the Error result built in FileDownloadCompletion to the success continuation.
        /// The async itself completes normally and the failure travels inside the Result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FileResultSuccess : FSharpFunc<AsyncActivation<FSharpResult<string, Exception>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpResult<string, Exception> value;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FileResultSuccess(FSharpResult<string, Exception> value)
            {
                this.value = value;

            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, Exception>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Delivers the Ok result built in FileDownloadCompletion to the success continuation.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FileResultReturn : FSharpFunc<AsyncActivation<FSharpResult<string, Exception>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpResult<string, Exception> value;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FileResultReturn(FSharpResult<string, Exception> value)
            {
                this.value = value;

            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, Exception>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Turns the optional file result of a download request into a Result holding the storage
        /// path. It also records the downloaded file in the store before reporting success.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FileDownloadCompletion : FSharpFunc<FSharpOption<Messenger.Shared.FileResult>, FSharpAsync<FSharpResult<string, Exception>>>
        {
            public Storage.DirStorage storage;
            public string fileId;
            public string path;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FileDownloadCompletion(Storage.DirStorage storage, string fileId, string path)
            {
                this.storage = storage;
                this.fileId = fileId;
                this.path = path;

            }
            public override FSharpAsync<FSharpResult<string, Exception>> Invoke(FSharpOption<Messenger.Shared.FileResult> _arg2)
            {
                FSharpResult<string, Exception> result;
                string errorMessage;
                // A null option is None, meaning the request returned no file. This becomes an
                // Error carrying an InvalidOperationException instead of a thrown exception.
                if (_arg2 == null)
                {
                    // For fileId "ab12" the message reads "Failed during downloading file for
                    // ab12".
                    errorMessage = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Failed during downloading file for %s")).Invoke(fileId);
                    result = FSharpResult<string, Exception>.NewError(new System.InvalidOperationException(errorMessage));

                    return AsyncPrimitives.MakeAsync<FSharpResult<string, Exception>>(new FileResultSuccess(result));
                }
                FSharpOption<Messenger.Shared.FileResult> opt = _arg2;
                Messenger.Shared.FileResult src = opt.Value;
                // The store maps fileId to the FilePath reported by the request. The Ok value
                // below is the path captured at construction, not src.FilePath.
                storage.Set(fileId, src.FilePath);
                result = FSharpResult<string, Exception>.NewOk(path);

                return AsyncPrimitives.MakeAsync<FSharpResult<string, Exception>>(new FileResultReturn(result));
            }
        }

        /// <summary>
        /// Async step that runs the file request and passes its optional result to the completion
        /// handler, so the store is updated only after the request finishes.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FileRequestBind : FSharpFunc<AsyncActivation<FSharpResult<string, Exception>>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Messenger.Shared.FileResult>> req;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<Messenger.Shared.FileResult>, FSharpAsync<FSharpResult<string, Exception>>> binder;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FileRequestBind(FSharpAsync<FSharpOption<Messenger.Shared.FileResult>> req, FSharpFunc<FSharpOption<Messenger.Shared.FileResult>, FSharpAsync<FSharpResult<string, Exception>>> binder)
            {
                this.req = req;
                this.binder = binder;

            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, Exception>> ctxt)
            {
                // Errors or cancellation from req propagate through ctxt directly. In that case
                // binder is never called and nothing is written to the store.
                return AsyncPrimitives.Bind<FSharpResult<string, Exception>, FSharpOption<Messenger.Shared.FileResult>>(ctxt, req, binder);
            }
        }

        /// <summary>
        /// Final step that completes the async with a stored Result value through OnSuccess.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ResultReturn : FSharpFunc<AsyncActivation<FSharpResult<string, Exception>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpResult<string, Exception> value;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ResultReturn(FSharpResult<string, Exception> value)
            {
                this.value = value;

            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, Exception>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        [global::System.Serializable]
        internal sealed partial class DownloadRequestState : FSharpFunc<Unit, FSharpAsync<FSharpResult<string, Exception>>>
        {
            /// <summary>
            /// Holds the state for one document download: the store, the document entry, the
            /// cancellation source, the client, the location to request, and the file id and path
            /// that location maps to in the store.
            /// </summary>
            public Storage.DirStorage storage;
            public DocumentEntry item;
            public System.Threading.CancellationTokenSource cts;
            public MtProtoClient client;
            public InputFileLocation loc;
            public string fileId;
            public string path;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DownloadRequestState(Storage.DirStorage storage, DocumentEntry item, System.Threading.CancellationTokenSource cts, MtProtoClient client, InputFileLocation loc, string fileId, string path)
            {
                this.storage = storage;
                this.item = item;
                this.cts = cts;
                this.client = client;
                this.loc = loc;
                this.fileId = fileId;
                this.path = path;

            }
        }
    }
}
