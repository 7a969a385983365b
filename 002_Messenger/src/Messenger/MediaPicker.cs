/*
 * Turns camera and gallery actions from Plugin.Media into F# async computations and hands results
 * out as MediaPath values, either as an optional return value or by publishing them on the shared
 * imageStream. Each flow first runs Permissions.requestPermission. An Error result is logged under
 * Tag and ends the flow with None or unit. An Ok result goes on to start the plugin call through
 * Device.InvokeOnMainThreadAsync and await the MediaFile it yields; a null file ends the flow
 * without a value, and any other file is wrapped in a MediaPath whose stream factories open data
 * only when invoked. The nested FSharpFunc classes are the steps of these chains: each bind step
 * holds a computation and the function that receives its result, while takeShot and
 * takeShotAndPutToStream defer all of it until their async is started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Platform;
using Messenger.Platform.Dependency;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Plugin.Media;
using Plugin.Media.Abstractions;
using UI;
using Xamarin.Forms;
using static Messenger.Platform.Permissions;

namespace Messenger
{
    public static class MediaPicker
    {
        /// <summary>
        /// Log tag passed to Log.kprintf in each permission-error branch below.
        /// </summary>
        public const string Tag = "ImagePicker";
        /// <summary>
        /// Expression-bodied, so each read returns MediaPickerState.MediaSelected;
        /// PublishPickedFile and PublishMediaPath push results here with Pub.
        /// </summary>
        public static EventStream<MediaPath> imageStream => MediaPickerState.MediaSelected;

        /// <summary>
        /// Returns the async held by MediaPickerState.InitializeAsync on each read; nothing here
        /// starts it.
        /// </summary>
        public static FSharpAsync<Unit> fromGallery => MediaPickerState.InitializeAsync;

        /// <summary>
        /// Builds a photo computation that yields Some MediaPath after a camera shot, or None when
        /// camera permission is refused or no file comes back; isFront true selects the front
        /// camera, false the rear one.
        /// </summary>
        public static FSharpAsync<FSharpOption<MediaPath>> takeShot(bool isFront)
        {
            // Delay defers RequestCameraPermission until the async is run, so the permission
            // request and the camera call happen again on every run rather than once here.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new RequestCameraPermission(isFront));
        }

        /// <summary>
        /// Returns MediaPickerState.PickAsync on each read.
        /// </summary>
        public static FSharpAsync<FSharpOption<MediaPath>> takeVideo => MediaPickerState.PickAsync;

        /// <summary>
        /// Like takeShot, but instead of returning the result it publishes a Some value on
        /// imageStream and completes with unit; a None result publishes nothing.
        /// </summary>
        public static FSharpAsync<Unit> takeShotAndPutToStream(bool isFront)
        {
            // Delay keeps the chain in TakeShotAndPublish, including its call to takeShot, from
            // being built until the async is run.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new TakeShotAndPublish(isFront));
        }

        /// <summary>
        /// Holds gallery picker options and exposes the plugin call as a method, so it can be
        /// passed as a Func to Device.InvokeOnMainThreadAsync.
        /// </summary>
        internal sealed class PickPhotoInvoker
        {
            public PickMediaOptions options;

            public PickPhotoInvoker(PickMediaOptions options)
            {
                this.options = options;
            }

            internal Task<MediaFile> Invoke()
            {
                // default(CancellationToken) is a token that is never cancelled, so the pick runs
                // until the plugin completes it.
                var cancellationTokenSource = default(System.Threading.CancellationToken);
                return CrossMedia.Current.PickPhotoAsync(options, cancellationTokenSource);
            }
        }

        /// <summary>
        /// Stream factory for a gallery-picked file; each Invoke calls file.GetStream again and
        /// hands that stream to the caller, and nothing here disposes it.
        /// </summary>
        internal sealed class PickedFileStream : FSharpFunc<Unit, Stream>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public readonly MediaFile file;

            [DebuggerNonUserCode]
            internal PickedFileStream(MediaFile file)
            {
                this.file = file;
            }

            public override Stream Invoke(Unit unit)
            {
                return file.GetStream();
            }
        }

        /// <summary>
        /// Second stream factory for the same picked file, filling the other stream slot of
        /// MediaPath; it behaves the same as PickedFileStream.
        /// </summary>
        internal sealed class PickedFileStreamCopy : FSharpFunc<Unit, Stream>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public readonly MediaFile file;

            [DebuggerNonUserCode]
            internal PickedFileStreamCopy(MediaFile file)
            {
                this.file = file;
            }

            public override Stream Invoke(Unit unit)
            {
                return file.GetStream();
            }
        }

        /// <summary>
        /// Final step of the gallery flow: turns the picked MediaFile into a MediaPath and
        /// publishes it on imageStream instead of returning it.
        /// </summary>
        internal sealed class PublishPickedFile : FSharpFunc<MediaFile, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal PublishPickedFile()
            {
            }

            public override FSharpAsync<Unit> Invoke(MediaFile file)
            {
                // A null file means the picker produced no file; the flow completes with unit and
                // nothing is published.
                if (file == null)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                MediaPath mediaPath;
                // Gallery picks are tagged FileType.Unknown, unlike camera shots, which
                // PhotoFromMediaFile tags FileType.Photo.
                FileType fileType = FileType.Unknown;
                string filePath = file.Path;
                // The arguments are the type, the bare file name (for example /data/x/IMG_1.jpg
                // gives IMG_1.jpg), the full path, the two stream factories and the path once
                // more.
                mediaPath = new MediaPath(fileType, Path.GetFileName(file.Path), filePath, new PickedFileStream(file), new PickedFileStreamCopy(file), file.Path);
                MediaPicker.imageStream.Pub(mediaPath);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Bind step of the gallery flow: when run, awaits the pick and then continues with
        /// PublishPickedFile on the resulting MediaFile.
        /// </summary>
        internal sealed class PickPhotoBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<MediaFile> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<MediaFile, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal PickPhotoBind(FSharpAsync<MediaFile> computation, FSharpFunc<MediaFile, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // AsyncPrimitives.Bind runs computation in ctxt and passes its result to binder,
                // whose async then completes the same context.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continuation after the gallery permission request; it either logs the error or starts
        /// the picker.
        /// </summary>
        internal sealed class PickPhotoPermissionHandler : FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal PickPhotoPermissionHandler()
            {
            }

            public override FSharpAsync<Unit> Invoke(FSharpResult<Unit, RequestError> result)
            {
                // For an F# Result, Tag 1 is the Error case and 0 is Ok.
                if (result.Tag == 1)
                {
                    var errLog = result.ErrorValue;
                    // The error value is formatted with %A and logged with Tag and an Error log
                    // type; the flow then completes with unit, so callers get no signal beyond the
                    // log.
                    Log.kprintf(Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("%A"), Log.LogType.Error).Invoke(errLog);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // Default PickMediaOptions are used unchanged.
                    var options = new PickMediaOptions();
                    // InvokeOnMainThreadAsync is called as soon as this handler runs, so the
                    // picker starts here on the main thread; AwaitTask only waits for its Task
                    // once the bind below runs.
                    var computation = FSharpAsync.AwaitTask(global::Xamarin.Forms.Device.InvokeOnMainThreadAsync(new Func<Task<MediaFile>>(new PickPhotoInvoker(options).Invoke)));
                    FSharpFunc<MediaFile, FSharpAsync<Unit>> binder = new PublishPickedFile();
                    return AsyncPrimitives.MakeAsync(new PickPhotoBind(computation, binder));
                }
            }
        }

        /// <summary>
        /// Bind step that runs the gallery permission request and hands its Result to
        /// PickPhotoPermissionHandler.
        /// </summary>
        internal sealed class PermissionResultBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<FSharpResult<Unit, RequestError>> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal PermissionResultBind(FSharpAsync<FSharpResult<Unit, RequestError>> computation, FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry of the gallery chain: asks for the Gallery permission and, through
        /// PermissionResultBind and PickPhotoPermissionHandler, picks a photo and publishes it.
        /// </summary>
        internal sealed class RequestGalleryPermission : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal RequestGalleryPermission()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Permissions.requestPermission is invoked each time this runs, producing a fresh
                // permission computation.
                var computation = Permissions.requestPermission.Invoke(Permission.Gallery);
                FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<Unit>> binder = new PickPhotoPermissionHandler();
                return AsyncPrimitives.MakeAsync(new PermissionResultBind(computation, binder));
            }
        }

        /// <summary>
        /// Completes an async with a fixed option value; used for the None result after a camera
        /// permission error, while ReturnMediaOptionB to ReturnMediaOptionF do the same for other
        /// branches.
        /// </summary>
        internal sealed class ReturnMediaOption : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpOption<MediaPath> value;

            [DebuggerNonUserCode]
            internal ReturnMediaOption(FSharpOption<MediaPath> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                // OnSuccess finishes the continuation with value directly; value may be null,
                // which is None.
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Counterpart of PickPhotoInvoker for the camera: wraps TakePhotoAsync so it can be passed
        /// as a Func to Device.InvokeOnMainThreadAsync.
        /// </summary>
        internal sealed class TakePhotoInvoker
        {
            public StoreCameraMediaOptions options;

            public TakePhotoInvoker(StoreCameraMediaOptions options)
            {
                this.options = options;
            }

            internal Task<MediaFile> Invoke()
            {
                // A default token never cancels, so the capture ends only when the plugin
                // completes the task.
                var cancellationTokenSource = default(System.Threading.CancellationToken);
                return CrossMedia.Current.TakePhotoAsync(options, cancellationTokenSource);
            }
        }

        /// <summary>
        /// Stream factory for a captured photo; each call opens the file's stream through GetStream
        /// and leaves disposal to the caller.
        /// </summary>
        internal sealed class FileStreamGetter : FSharpFunc<Unit, Stream>
        {
            public readonly MediaFile file;

            [DebuggerNonUserCode]
            internal FileStreamGetter(MediaFile file)
            {
                this.file = file;
            }

            public override Stream Invoke(Unit unit)
            {
                return file.GetStream();
            }
        }

        /// <summary>
        /// Fills the second stream slot of the photo's MediaPath with the same behaviour as
        /// FileStreamGetter.
        /// </summary>
        internal sealed class FileStreamGetterCopy : FSharpFunc<Unit, Stream>
        {
            public readonly MediaFile file;

            [DebuggerNonUserCode]
            internal FileStreamGetterCopy(MediaFile file)
            {
                this.file = file;
            }

            public override Stream Invoke(Unit unit)
            {
                return file.GetStream();
            }
        }

        /// <summary>
        /// Returns the Some MediaPath built by PhotoFromMediaFile.
        /// </summary>
        internal sealed class ReturnMediaOptionB : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpOption<MediaPath> value;

            [DebuggerNonUserCode]
            internal ReturnMediaOptionB(FSharpOption<MediaPath> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Returns None when the camera produced no file.
        /// </summary>
        internal sealed class ReturnMediaOptionC : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpOption<MediaPath> value;

            [DebuggerNonUserCode]
            internal ReturnMediaOptionC(FSharpOption<MediaPath> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Turns the captured MediaFile into an optional photo MediaPath.
        /// </summary>
        internal sealed class PhotoFromMediaFile : FSharpFunc<MediaFile, FSharpAsync<FSharpOption<MediaPath>>>
        {
            [DebuggerNonUserCode]
            internal PhotoFromMediaFile()
            {
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(MediaFile file)
            {
                // OfObj maps null to None, which F# represents as null, so the check below is the
                // Some test.
                var fileOption = OptionModule.OfObj(file);
                if (fileOption != null)
                {
                    var some = fileOption;
                    var photo = some.Value;
                    FileType fileType = FileType.Photo;
                    string filePath = photo.Path;
                    // Example: a path /photos/IMG_2.jpg gives the name IMG_2.jpg; both stream
                    // factories read the same file.
                    MediaPath mediaPath = new MediaPath(fileType, Path.GetFileName(photo.Path), filePath, new FileStreamGetter(photo), new FileStreamGetterCopy(photo), photo.Path);
                    FSharpOption<MediaPath> result = FSharpOption<MediaPath>.Some(mediaPath);
                    return AsyncPrimitives.MakeAsync(new ReturnMediaOptionB(result));
                }
                else
                {
                    // None is the null reference in the F# option representation, so callers
                    // receive None rather than an exception.
                    FSharpOption<MediaPath> none = null;
                    return AsyncPrimitives.MakeAsync(new ReturnMediaOptionC(none));
                }
            }
        }

        /// <summary>
        /// Bind step that awaits the camera task and hands the MediaFile to PhotoFromMediaFile.
        /// </summary>
        internal sealed class BindPhotoFromMediaFile : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<MediaFile> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<MediaFile, FSharpAsync<FSharpOption<MediaPath>>> binder;

            [DebuggerNonUserCode]
            internal BindPhotoFromMediaFile(FSharpAsync<MediaFile> computation, FSharpFunc<MediaFile, FSharpAsync<FSharpOption<MediaPath>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Deferred body of the capture: finishes the options and starts the camera.
        /// </summary>
        internal sealed class TakeCameraPhotoAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<MediaPath>>>
        {
            public readonly StoreCameraMediaOptions options;

            [DebuggerNonUserCode]
            internal TakeCameraPhotoAsync(StoreCameraMediaOptions options)
            {
                this.options = options;
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(Unit unit)
            {
                // Sets rotation and Medium size on the options built in CameraPermissionHandler,
                // which already carry the chosen camera.
                options.RotateImage = true;
                options.PhotoSize = PhotoSize.Medium;
                // The camera starts on the main thread when this body runs; AwaitTask waits for it
                // once BindPhotoFromMediaFile runs.
                var computation = FSharpAsync.AwaitTask(global::Xamarin.Forms.Device.InvokeOnMainThreadAsync(new Func<Task<MediaFile>>(new TakePhotoInvoker(options).Invoke)));
                FSharpFunc<MediaFile, FSharpAsync<FSharpOption<MediaPath>>> binder = new PhotoFromMediaFile();
                return AsyncPrimitives.MakeAsync(new BindPhotoFromMediaFile(computation, binder));
            }
        }

        /// <summary>
        /// Continuation that ignores its unit argument and returns the stored camera computation,
        /// letting BindUnitThen sequence it after computation1.
        /// </summary>
        internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<FSharpOption<MediaPath>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<FSharpOption<MediaPath>> computation2;

            [DebuggerNonUserCode]
            internal ReturnComputation(FSharpAsync<FSharpOption<MediaPath>> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(Unit unit)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 and then the async returned by part2, giving the sequence: do nothing,
        /// then take the photo.
        /// </summary>
        internal sealed class BindUnitThen : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<Unit> computation1;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<Unit, FSharpAsync<FSharpOption<MediaPath>>> part2;

            [DebuggerNonUserCode]
            internal BindUnitThen(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpOption<MediaPath>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Continuation after the camera permission request for photos; isFront picks the lens.
        /// </summary>
        internal sealed class CameraPermissionHandler : FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<MediaPath>>>
        {
            public readonly bool isFront;

            [DebuggerNonUserCode]
            internal CameraPermissionHandler(bool isFront)
            {
                this.isFront = isFront;
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(FSharpResult<Unit, RequestError> result)
            {
                // Tag 1 is the Error case of the F# Result.
                if (result.Tag == 1)
                {
                    var errLog = result.ErrorValue;
                    // Logs the error formatted with %A under Tag, then ends the flow with None.
                    Log.kprintf(Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("%A"), Log.LogType.Error).Invoke(errLog);
                    FSharpOption<MediaPath> value = null;
                    return AsyncPrimitives.MakeAsync(new ReturnMediaOption(value));
                }
                else
                {
                    // A fresh options object is made for each permitted run.
                    var options = new StoreCameraMediaOptions();
                    FSharpAsync<Unit> computation1;
                    // Both branches set computation1 to an empty async; only DefaultCamera
                    // differs. Example: takeShot(true) gives CameraDevice.Front, takeShot(false)
                    // gives CameraDevice.Rear.
                    if (isFront)
                    {
                        options.DefaultCamera = CameraDevice.Front;
                        computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                    else
                    {
                        options.DefaultCamera = CameraDevice.Rear;
                        computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                    // Delay keeps TakeCameraPhotoAsync, and so the camera call, from running until
                    // BindUnitThen reaches it.
                    var computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new TakeCameraPhotoAsync(options));
                    FSharpFunc<Unit, FSharpAsync<FSharpOption<MediaPath>>> part2 = new ReturnComputation(computation2);
                    return AsyncPrimitives.MakeAsync(new BindUnitThen(computation1, part2));
                }
            }
        }

        /// <summary>
        /// Bind step that runs the Camera permission request and hands its Result to
        /// CameraPermissionHandler.
        /// </summary>
        internal sealed class BindCameraPermissionResult : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<FSharpResult<Unit, RequestError>> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<MediaPath>>> binder;

            [DebuggerNonUserCode]
            internal BindCameraPermissionResult(FSharpAsync<FSharpResult<Unit, RequestError>> computation, FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<MediaPath>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry of takeShot's chain: requests the Camera permission on each run and continues with
        /// CameraPermissionHandler.
        /// </summary>
        internal sealed class RequestCameraPermission : FSharpFunc<Unit, FSharpAsync<FSharpOption<MediaPath>>>
        {
            public readonly bool isFront;

            [DebuggerNonUserCode]
            internal RequestCameraPermission(bool isFront)
            {
                this.isFront = isFront;
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(Unit unit)
            {
                var computation = Permissions.requestPermission.Invoke(Permission.Camera);
                FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<MediaPath>>> binder = new CameraPermissionHandler(isFront);
                return AsyncPrimitives.MakeAsync(new BindCameraPermissionResult(computation, binder));
            }
        }

        /// <summary>
        /// Returns None after a video permission error.
        /// </summary>
        internal sealed class ReturnMediaOptionD : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpOption<MediaPath> value;

            [DebuggerNonUserCode]
            internal ReturnMediaOptionD(FSharpOption<MediaPath> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Wraps TakeVideoAsync for Device.InvokeOnMainThreadAsync, like the photo invokers.
        /// </summary>
        internal sealed class TakeVideoInvoker
        {
            public StoreVideoOptions options;

            public TakeVideoInvoker(StoreVideoOptions options)
            {
                this.options = options;
            }

            internal Task<MediaFile> Invoke()
            {
                // A default token never cancels; the recording ends when the plugin completes the
                // task.
                var cancellationTokenSource = default(System.Threading.CancellationToken);
                return CrossMedia.Current.TakeVideoAsync(options, cancellationTokenSource);
            }
        }

        /// <summary>
        /// First stream factory of a video MediaPath; it serves the thumbnail bytes, not the video.
        /// </summary>
        internal sealed class ThumbnailStream : FSharpFunc<Unit, Stream>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpOption<byte[]> thumbnail;

            [DebuggerNonUserCode]
            internal ThumbnailStream(FSharpOption<byte[]> thumbnail)
            {
                this.thumbnail = thumbnail;
            }

            public override Stream Invoke(Unit unit)
            {
                // None is null, so this is the Some check.
                if (thumbnail != null)
                {
                    var some = thumbnail;
                    byte[] bytes = some.Value;
                    // A new MemoryStream over the same array is made on each call, so each caller
                    // reads from position 0; the array itself is shared.
                    return new MemoryStream(bytes);
                }
                // Without a thumbnail the caller gets Stream.Null, which reads as empty, rather
                // than null.
                return Stream.Null;
            }
        }

        /// <summary>
        /// Second stream factory of a video MediaPath; it opens the recorded file itself through
        /// GetStream.
        /// </summary>
        internal sealed class FileStreamFromFile : FSharpFunc<Unit, Stream>
        {
            public readonly MediaFile file;

            [DebuggerNonUserCode]
            internal FileStreamFromFile(MediaFile file)
            {
                this.file = file;
            }

            public override Stream Invoke(Unit unit)
            {
                return file.GetStream();
            }
        }

        /// <summary>
        /// Returns the Some MediaPath built for a video.
        /// </summary>
        internal sealed class ReturnMediaOptionE : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpOption<MediaPath> value;

            [DebuggerNonUserCode]
            internal ReturnMediaOptionE(FSharpOption<MediaPath> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Builds the video's MediaPath once the thumbnail computation has finished; the recorded
        /// file is captured in the constructor.
        /// </summary>
        internal sealed class BuildPhotoWithThumbnail : FSharpFunc<FSharpOption<byte[]>, FSharpAsync<FSharpOption<MediaPath>>>
        {
            public readonly MediaFile file;

            [DebuggerNonUserCode]
            internal BuildPhotoWithThumbnail(MediaFile file)
            {
                this.file = file;
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(FSharpOption<byte[]> thumbnail)
            {
                // Videos are tagged FileType.Unknown; the thumbnail stream goes in the first
                // stream slot and the file stream in the second.
                FileType fileType = FileType.Unknown;
                string filePath = file.Path;
                MediaPath mediaPath = new MediaPath(fileType, Path.GetFileName(file.Path), filePath, new ThumbnailStream(thumbnail), new FileStreamFromFile(file), file.Path);
                var result = FSharpOption<MediaPath>.Some(mediaPath);
                return AsyncPrimitives.MakeAsync(new ReturnMediaOptionE(result));
            }
        }

        /// <summary>
        /// Bind step that awaits the thumbnail option from IMediaHelper and continues with
        /// BuildPhotoWithThumbnail.
        /// </summary>
        internal sealed class BindThumbnailBytes : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<FSharpOption<byte[]>> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<FSharpOption<byte[]>, FSharpAsync<FSharpOption<MediaPath>>> binder;

            [DebuggerNonUserCode]
            internal BindThumbnailBytes(FSharpAsync<FSharpOption<byte[]>> computation, FSharpFunc<FSharpOption<byte[]>, FSharpAsync<FSharpOption<MediaPath>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Returns None when the recorder produced no file.
        /// </summary>
        internal sealed class ReturnMediaOptionF : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpOption<MediaPath> value;

            [DebuggerNonUserCode]
            internal ReturnMediaOptionF(FSharpOption<MediaPath> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Turns a recorded MediaFile into an optional MediaPath with a preview image.
        /// </summary>
        internal sealed class CreateVideoPreview : FSharpFunc<MediaFile, FSharpAsync<FSharpOption<MediaPath>>>
        {
            [DebuggerNonUserCode]
            internal CreateVideoPreview()
            {
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(MediaFile file)
            {
                var fileOption = OptionModule.OfObj(file);
                if (fileOption != null)
                {
                    var some = fileOption;
                    var video = some.Value;
                    // The helper is resolved from DependencyService on every recorded video rather
                    // than once.
                    IMediaHelper hel = DependencyService.Resolve<IDependency<IMediaHelper>>().Dependency;
                    // CreateVideoPreview yields an async option of bytes; a None result still
                    // produces a MediaPath, whose thumbnail stream is then empty.
                    var computation = hel.CreateVideoPreview(video.Path, false);
                    FSharpFunc<FSharpOption<byte[]>, FSharpAsync<FSharpOption<MediaPath>>> binder = new BuildPhotoWithThumbnail(video);
                    return AsyncPrimitives.MakeAsync(new BindThumbnailBytes(computation, binder));
                }
                else
                {
                    FSharpOption<MediaPath> none = null;
                    return AsyncPrimitives.MakeAsync(new ReturnMediaOptionF(none));
                }
            }
        }

        /// <summary>
        /// Bind step that awaits the video task and hands the MediaFile to CreateVideoPreview.
        /// </summary>
        internal sealed class BindVideoPreview : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<MediaFile> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<MediaFile, FSharpAsync<FSharpOption<MediaPath>>> binder;

            [DebuggerNonUserCode]
            internal BindVideoPreview(FSharpAsync<MediaFile> computation, FSharpFunc<MediaFile, FSharpAsync<FSharpOption<MediaPath>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continuation after the camera permission request for video.
        /// </summary>
        internal sealed class VideoPermissionHandler : FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<MediaPath>>>
        {
            [DebuggerNonUserCode]
            internal VideoPermissionHandler()
            {
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(FSharpResult<Unit, RequestError> result)
            {
                // Tag 1 is the Error case; the error is logged under Tag and the flow yields None.
                if (result.Tag == 1)
                {
                    var errLog = result.ErrorValue;
                    Log.kprintf(Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("%A"), Log.LogType.Error).Invoke(errLog);
                    FSharpOption<MediaPath> value = null;
                    return AsyncPrimitives.MakeAsync(new ReturnMediaOptionD(value));
                }
                else
                {
                    // Video always uses the rear camera, with rotation on and Medium size; this
                    // chain has no front-camera choice.
                    var options = new StoreVideoOptions();
                    options.DefaultCamera = CameraDevice.Rear;
                    options.RotateImage = true;
                    options.PhotoSize = PhotoSize.Medium;
                    // The recorder starts on the main thread as soon as this handler runs;
                    // AwaitTask waits for it once BindVideoPreview runs.
                    var computation = FSharpAsync.AwaitTask(global::Xamarin.Forms.Device.InvokeOnMainThreadAsync(new Func<Task<MediaFile>>(new TakeVideoInvoker(options).Invoke)));
                    FSharpFunc<MediaFile, FSharpAsync<FSharpOption<MediaPath>>> binder = new CreateVideoPreview();
                    return AsyncPrimitives.MakeAsync(new BindVideoPreview(computation, binder));
                }
            }
        }

        /// <summary>
        /// Bind step that runs the Camera permission request and hands its Result to
        /// VideoPermissionHandler.
        /// </summary>
        internal sealed class BindVideoPermissionResult : FSharpFunc<AsyncActivation<FSharpOption<MediaPath>>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<FSharpResult<Unit, RequestError>> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<MediaPath>>> binder;

            [DebuggerNonUserCode]
            internal BindVideoPermissionResult(FSharpAsync<FSharpResult<Unit, RequestError>> computation, FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<MediaPath>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<MediaPath>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry of the video chain: asks for the Camera permission, records a rear-camera video
        /// and returns it with a thumbnail, or None.
        /// </summary>
        internal sealed class RequestVideoPermission : FSharpFunc<Unit, FSharpAsync<FSharpOption<MediaPath>>>
        {
            [DebuggerNonUserCode]
            internal RequestVideoPermission()
            {
            }

            public override FSharpAsync<FSharpOption<MediaPath>> Invoke(Unit unit)
            {
                var computation = Permissions.requestPermission.Invoke(Permission.Camera);
                FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<MediaPath>>> binder = new VideoPermissionHandler();
                return AsyncPrimitives.MakeAsync(new BindVideoPermissionResult(computation, binder));
            }
        }

        /// <summary>
        /// Publishes one MediaPath on imageStream and returns null, which is the F# unit value.
        /// </summary>
        internal sealed class PublishMediaPath : FSharpFunc<MediaPath, Unit>
        {
            [DebuggerNonUserCode]
            internal PublishMediaPath()
            {
            }

            public override Unit Invoke(MediaPath mediaPath)
            {
                MediaPicker.imageStream.Pub(mediaPath);
                return null;
            }
        }

        /// <summary>
        /// Step of takeShotAndPutToStream that publishes the shot if there is one.
        /// </summary>
        internal sealed class PublishOptionalMediaPath : FSharpFunc<FSharpOption<MediaPath>, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal PublishOptionalMediaPath()
            {
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<MediaPath> mediaPath)
            {
                // Iterate calls PublishMediaPath only for Some; a None shot, from refused
                // permission or no file, publishes nothing.
                OptionModule.Iterate(new PublishMediaPath(), mediaPath);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Bind step that awaits the optional shot and hands it to PublishOptionalMediaPath.
        /// </summary>
        internal sealed class BindPublishOptional : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpAsync<FSharpOption<MediaPath>> computation;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public readonly FSharpFunc<FSharpOption<MediaPath>, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindPublishOptional(FSharpAsync<FSharpOption<MediaPath>> computation, FSharpFunc<FSharpOption<MediaPath>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Deferred body of takeShotAndPutToStream: chains takeShot with PublishOptionalMediaPath.
        /// </summary>
        internal sealed class TakeShotAndPublish : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public readonly bool isFront;

            [DebuggerNonUserCode]
            internal TakeShotAndPublish(bool isFront)
            {
                this.isFront = isFront;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // takeShot only builds a deferred async here; the permission request and camera
                // run when BindPublishOptional starts it.
                var computation = MediaPicker.takeShot(isFront);
                FSharpFunc<FSharpOption<MediaPath>, FSharpAsync<Unit>> binder = new PublishOptionalMediaPath();
                return AsyncPrimitives.MakeAsync(new BindPublishOptional(computation, binder));
            }
        }
    }
}
