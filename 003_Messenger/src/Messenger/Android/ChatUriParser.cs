/*
 * Android-side helpers for the main activity. They save a file into the public Downloads folder
 * with progress reporting and collision-free names, and open a file in another app through a
 * FileProvider URI. They also query media for the gallery, route an incoming call to the call
 * screen, switch window flags while that screen is shown, and remove notifications for messages
 * that were read or deleted. Most pieces are F# function objects that build an FSharpAsync through
 * Delay, so nothing runs until a caller starts it with FSharpAsync.Start or StartAsTask. The three
 * static helpers at the top are the shared error paths that the try-with handlers below fall back
 * to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Database;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Firebase.Iid;
using Messenger;
using Messenger.Platform;
using UI;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using AppStartData = Messenger.Models.Common.AppStartData;
using CallSession = Messenger.CallManager.CallSession;
using InternalCall = Messenger.Android.Models.InternalCall;
using NotificationManager = Messenger.Android.Notifications.NotificationManager;
using PeerInfo = Messenger.Shared.Storage.Streams.PeerInfo;
using StoredMessage = Messenger.Shared.Storage.Message;
using TypeToast = UI.Toast.TypeToast;

namespace Messenger.Android
{
    using Environment = global::Android.OS.Environment;
    using GalleryPage = global::UI.Streams.GalleryPage;

    internal static partial class ChatUriParser
    {
        /// <summary>
        /// Error path for the Downloads save: logs the exception message and turns the failure into
        /// an Error result instead of an exception. A caller awaiting the save therefore always
        /// gets a result it can show. For a file "a.pdf" the message is: Error saved "a.pdf".
        /// </summary>
        internal static FSharpAsync<FSharpResult<string, string>> SaveFileErrorAsync(string fileName, Exception error)
        {
            // The format has one %s, so kprintf yields a one-argument function that the message is
            // passed to.
            Log.kprintf<FSharpFunc<string, Unit>>("Messenger/Android/MainActivity", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Can't save file in downloads Error message:%s"), Log.LogType.Error).Invoke(error.Message);
            FSharpResult<string, string> result = FSharpResult<string, string>.NewError(PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Error saved \"%s\"")).Invoke(fileName));
            // Wraps the already-built result in an async that completes immediately with it, so
            // the handler can hand it back to TryWith.
            return AsyncPrimitives.MakeAsync<FSharpResult<string, string>>(new ReturnResultAsync(result));
        }

        /// <summary>
        /// Error path used when starting an external activity fails. The exception is logged,
        /// reported through the app info dependency and then swallowed. The returned async is Zero,
        /// so the try-with around the start finishes normally.
        /// </summary>
        internal static FSharpAsync<Unit> LogAndRecordExceptionAsync(Exception error)
        {
            string msg = "Messenger/Android/MainActivity";
            string @val = error.Message;
            Log.error(msg).Invoke(@val);
            // The container maps a type to a factory; invoking the factory with unit yields the
            // IAppInfo dependency whose RecordException is called below with no extra data.
            object appInfo = Messenger.Platform.Dependency.Container.deps[typeof(IAppInfo)];
            ((FSharpFunc<Unit, Messenger.Platform.Dependency.IDependency<IAppInfo>>)appInfo).Invoke(null).Dependency.RecordException(error, null);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Error path for the gallery media query. It logs the whole exception with %O (its
        /// ToString) and then fails with the same formatted text. Unlike the other two helpers, the
        /// error is not swallowed: a new exception propagates to whoever runs the query.
        /// </summary>
        internal static FSharpAsync<Unit> LogAndRethrowAsync(Exception error)
        {
            Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/MainActivity", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("%O"), Log.LogType.Error).Invoke(error);
            // PrintFormatToStringThenFail throws once the argument is applied, so the Zero on the
            // next line is never reached when an exception is passed.
            PrintfModule.PrintFormatToStringThenFail<FSharpFunc<Exception, Unit>, Unit>(new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("%O")).Invoke(error);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Last stage of the curried "%s=%i OR %s=%i" printer: takes the final int and returns the
        /// finished string.
        /// </summary>
        internal sealed class FormatIntWrapper : FSharpFunc<int, string>
        {
            public FSharpFunc<int, string> Inner;

            internal FormatIntWrapper(FSharpFunc<int, string> inner)
            {
                this.Inner = inner;
            }

            public override string Invoke(int value)
            {
                return this.Inner.Invoke(value);
            }
        }

        /// <summary>
        /// Takes the third argument (a string) of the four-argument printer and wraps what is left
        /// in FormatIntWrapper.
        /// </summary>
        internal sealed class FormatStringWrapper : FSharpFunc<string, FSharpFunc<int, string>>
        {
            public FSharpFunc<string, FSharpFunc<int, string>> Inner;

            internal FormatStringWrapper(FSharpFunc<string, FSharpFunc<int, string>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<int, string> Invoke(string value)
            {
                FSharpFunc<int, string> next = this.Inner.Invoke(value);
                return new FormatIntWrapper(next);
            }
        }

        /// <summary>
        /// Takes the second argument (an int) and wraps the remaining string-then-int stages.
        /// </summary>
        internal sealed class FormatIntStringWrapper : FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>>
        {
            public FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>> Inner;

            internal FormatIntStringWrapper(FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<string, FSharpFunc<int, string>> Invoke(int value)
            {
                FSharpFunc<string, FSharpFunc<int, string>> next = this.Inner.Invoke(value);
                return new FormatStringWrapper(next);
            }
        }

        /// <summary>
        /// Outermost adapter for the four-argument printer, so InvokeFast can apply all four values
        /// in one call while each stage still goes through the underlying printf function.
        /// </summary>
        internal sealed class FormatStringIntStringWrapper : FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>>>
        {
            public FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>>> Inner;

            internal FormatStringIntStringWrapper(FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>> Invoke(string value)
            {
                FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>> next = this.Inner.Invoke(value);
                return new FormatIntStringWrapper(next);
            }
        }

        /// <summary>
        /// Consumer of a media cursor. It reads the media paths, closes the cursor before
        /// publishing, and pushes the list to the gallery page's media stream with no callback
        /// (null is the F# None).
        /// </summary>
        internal sealed class CursorMediaSaver : FSharpFunc<ICursor, FSharpAsync<Unit>>
        {
            internal CursorMediaSaver()
            {
            }

            public override FSharpAsync<Unit> Invoke(ICursor cursor)
            {
                // ReadMediaPaths must finish reading before Close on the next line, because the
                // cursor can no longer be read after it is closed.
                var gallery = ReadMediaPaths(cursor);
                cursor.Close();
                GalleryPage.mediaStream.Pub(new Tuple<IEnumerable<MediaPath>, FSharpOption<FSharpFunc<Unit, Unit>>>(gallery, null));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed partial class ConstructedMediaQuery : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public string query;

            internal ConstructedMediaQuery(string query)
            {
                this.query = query;
            }
        }

        internal sealed class BuildMediaQueryAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal BuildMediaQueryAsync()
            {
            }

            /// <summary>
            /// Builds the selection text with the format "%s=%i OR %s=%i". The call below produces
            /// "media_type=1 OR media_type=3". It then defers the actual query to
            /// ConstructedMediaQuery.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, FSharpFunc<int, string>>>>, Unit, string, string, Tuple<string, int, string, int>>("%s=%i OR %s=%i"));
                string query = FSharpFunc<string, int>.InvokeFast<string, int, string>(new FormatStringIntStringWrapper(format), "media_type", 1, "media_type", 3);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ConstructedMediaQuery(query));
            }
        }

        /// <summary>
        /// Try-with handler for the media query: always chooses to handle the exception (Some) by
        /// running LogAndRethrowAsync, which logs and then fails again.
        /// </summary>
        internal sealed class ErrorLogHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            internal ErrorLogHandler()
            {
            }

            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception error)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(LogAndRethrowAsync(error));
            }
        }

        /// <summary>
        /// Runs the given async under TryWith with ErrorLogHandler, so any exception from the media
        /// query is logged before it propagates.
        /// </summary>
        internal sealed class RetryOnErrorUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            internal RetryOnErrorUnit(FSharpAsync<Unit> computation)
            {
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, new ErrorLogHandler());
            }
        }

        /// <summary>
        /// Entry point for the gallery refresh. It delays building the query so nothing happens
        /// until started, and wraps the whole chain in the logging try-with. Exceptions thrown
        /// while formatting the query are covered too, because the build runs inside the delayed
        /// async.
        /// </summary>
        internal sealed class DelayedMediaQueryAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal DelayedMediaQueryAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> query = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new BuildMediaQueryAsync());
                return AsyncPrimitives.MakeAsync<Unit>(new RetryOnErrorUnit(query));
            }
        }

        /// <summary>
        /// Unit callback that asks the digest renderer module to dispose whatever it holds.
        /// </summary>
        internal sealed class TryDisposeRenderer : FSharpFunc<Unit, Unit>
        {
            internal TryDisposeRenderer()
            {
            }

            public override Unit Invoke(Unit x)
            {
                return Messenger.Android.Xamarin.Renderers.DigestRendererModule.tryDispose.Invoke(null);
            }
        }

        /// <summary>
        /// Adapter that starts the stored async as a Task with the default cancellation token and
        /// task options (both null). It gives InvokeOnMainThreadAsync the
        /// Func&lt;Task&lt;Unit&gt;&gt; it expects.
        /// </summary>
        internal sealed class FetchDataTaskStarter
        {
            public FSharpAsync<Unit> fetchData;

            public FetchDataTaskStarter(FSharpAsync<Unit> fetchData)
            {
                this.fetchData = fetchData;
            }

            internal Task<Unit> Invoke()
            {
                return FSharpAsync.StartAsTask<Unit>(this.fetchData, null, null);
            }
        }

        /// <summary>
        /// Runs the fetch async on the UI thread. InvokeOnMainThreadAsync dispatches the task
        /// starter there, AwaitTask turns the resulting Task back into an F# async, and Start fires
        /// it without waiting. The caller returns at once, and errors surface only inside the
        /// started async.
        /// </summary>
        internal sealed class FetchDataOnMainThread : FSharpFunc<Unit, Unit>
        {
            public FSharpAsync<Unit> fetchData;

            internal FetchDataOnMainThread(FSharpAsync<Unit> fetchData)
            {
                this.fetchData = fetchData;
            }

            public override Unit Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> mainThreadFetch = FSharpAsync.AwaitTask<Unit>(global::Xamarin.Forms.Device.InvokeOnMainThreadAsync<Unit>(new Func<Task<Unit>>(new FetchDataTaskStarter(this.fetchData).Invoke)));
                FSharpAsync.Start(mainThreadFetch, null);
                return null;
            }
        }

        /// <summary>
        /// Language-change callback: ignores the new language value and disposes the digest
        /// renderer, the same call TryDisposeRenderer makes.
        /// </summary>
        internal sealed class DisposeOnLanguageChange : FSharpFunc<string, Unit>
        {
            internal DisposeOnLanguageChange()
            {
            }

            public override Unit Invoke(string lang)
            {
                return Messenger.Android.Xamarin.Renderers.DigestRendererModule.tryDispose.Invoke(null);
            }
        }

        /// <summary>
        /// Starts the platform file picker as fire-and-forget; the callback returns before the user
        /// picks anything.
        /// </summary>
        internal sealed class PickFileStarter : FSharpFunc<Unit, Unit>
        {
            internal PickFileStarter()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> pick = Messenger.Android.FilePickerAndroid.pickFile();
                FSharpAsync.Start(pick, null);
                return null;
            }
        }

        /// <summary>
        /// Shows a native Android toast on the application context. Long and Short map to the
        /// matching ToastLength; any other TypeToast value shows nothing.
        /// </summary>
        internal sealed class ToastPresenter : OptimizedClosures.FSharpFunc<string, TypeToast, Unit>
        {
            internal ToastPresenter()
            {
            }

            public override Unit Invoke(string msg, TypeToast typeToast)
            {
                switch (typeToast)
                {
                    case TypeToast.Long:
                        global::Android.Widget.Toast.MakeText(global::Android.App.Application.Context, msg, global::Android.Widget.ToastLength.Long).Show();
                        return null;
                    case TypeToast.Short:
                        global::Android.Widget.Toast.MakeText(global::Android.App.Application.Context, msg, global::Android.Widget.ToastLength.Short).Show();
                        return null;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Starts the activity described by the intent from the application context. This throws if
        /// no app can handle the intent, and TryWithStartActivity catches that.
        /// </summary>
        internal sealed class StartActivityAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Intent intent;

            internal StartActivityAsync(Intent intent)
            {
                this.intent = intent;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                global::Android.App.Application.Context.StartActivity(this.intent);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Try-with handler for starting an external activity: always handles the exception by
        /// logging and recording it, so a failed open does not crash the fire-and-forget caller.
        /// </summary>
        internal sealed class FileErrorOptionHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            internal FileErrorOptionHandler()
            {
            }

            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception error)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(LogAndRecordExceptionAsync(error));
            }
        }

        /// <summary>
        /// Wraps the activity start in TryWith with FileErrorOptionHandler.
        /// </summary>
        internal sealed class TryWithStartActivity : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            internal TryWithStartActivity(FSharpAsync<Unit> computation)
            {
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, new FileErrorOptionHandler());
            }
        }

        /// <summary>
        /// Adds the launch flags and then starts the activity under the recording try-with.
        /// GrantReadUriPermission lets the receiving app read the FileProvider content URI. NewTask
        /// is required by Android when an activity is started from the application context rather
        /// than from an activity.
        /// </summary>
        internal sealed class StartActivityWithFlags : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Intent intent;

            internal StartActivityWithFlags(Intent intent)
            {
                this.intent = intent;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The flags are added to the same Intent object that StartActivityAsync later
                // receives, so they must be set before the start is delayed and run.
                this.intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                this.intent.AddFlags(ActivityFlags.NewTask);
                FSharpAsync<Unit> start = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartActivityAsync(this.intent));
                return AsyncPrimitives.MakeAsync<Unit>(new TryWithStartActivity(start));
            }
        }

        /// <summary>
        /// Continuation that ignores the unit from the first step and returns a prebuilt second
        /// async; used to sequence two unit asyncs with Bind.
        /// </summary>
        internal sealed class ContinuationAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ContinuationAsync(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return this.computation2;
            }
        }

        /// <summary>
        /// Sequences two asyncs: runs computation1, then calls part2 with its unit result and
        /// continues with what part2 returns.
        /// </summary>
        internal sealed class BindAsyncSteps : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;

            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindAsyncSteps(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
            }
        }

        /// <summary>
        /// Opens a local file in whichever app handles its type. The path becomes a content URI
        /// through FileProvider, using the authority "&lt;package name&gt;.fileprovider", which has
        /// to match the provider the app declares. A VIEW intent is then launched with that URI and
        /// a MIME type.
        /// </summary>
        internal sealed class OpenFileWithMimeAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public string path;

            public string fileName;

            public string mimeType;

            internal OpenFileWithMimeAsync(string path, string fileName, string mimeType)
            {
                this.path = path;
                this.fileName = fileName;
                this.mimeType = mimeType;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                Java.IO.File file = new Java.IO.File(this.path);
                global::Android.Net.Uri uri = AndroidX.Core.Content.FileProvider.GetUriForFile(global::Android.App.Application.Context, global::Android.App.Application.Context.PackageName + ".fileprovider", file);
                Intent intent = new Intent(Intent.ActionView);
                FSharpAsync<Unit> setData;
                // A blank or whitespace-only MIME type means the type is guessed from the file
                // name's extension. For "report.pdf" the lookup gets ".pdf"; a name with no
                // extension passes an empty string to getMimeType.
                if (string.IsNullOrEmpty(this.mimeType.Trim()))
                {
                    string detectedType = Messenger.Shared.ApiExtensions.MimeTypes.getMimeType(Path.GetExtension(this.fileName));
                    intent.SetDataAndType(uri, detectedType);
                    setData = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    intent.SetDataAndType(uri, this.mimeType);
                    setData = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Both branches leave setData as Zero, so the Bind below only orders the intent
                // setup before the delayed activity start.
                FSharpAsync<Unit> start = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartActivityWithFlags(intent));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ContinuationAsync(start);
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncSteps(setData, next));
            }
        }

        /// <summary>
        /// Fire-and-forget entry point taking (path, fileName, mimeType). It starts the open and
        /// returns immediately, and errors are recorded rather than thrown back to the caller.
        /// </summary>
        internal sealed class OpenFileTupleHandler : FSharpFunc<Tuple<string, string, string>, Unit>
        {
            internal OpenFileTupleHandler()
            {
            }

            public override Unit Invoke(Tuple<string, string, string> tupledArg)
            {
                string path = tupledArg.Item1;
                string fileName = tupledArg.Item2;
                string mimeType = tupledArg.Item3;
                FSharpAsync<Unit> open = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new OpenFileWithMimeAsync(path, fileName, mimeType));
                FSharpAsync.Start(open, null);
                return null;
            }
        }

        /// <summary>
        /// Last stage of the curried "%s(%i)%s" printer used for renamed downloads: takes the
        /// extension and returns the name.
        /// </summary>
        internal sealed class StringFormatWrapper : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> Inner;

            internal StringFormatWrapper(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }

            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }

        /// <summary>
        /// Middle stage of the file name printer: takes the copy counter and wraps the remaining
        /// extension stage.
        /// </summary>
        internal sealed class IntFormatWrapper : FSharpFunc<int, FSharpFunc<string, string>>
        {
            public FSharpFunc<int, FSharpFunc<string, string>> Inner;

            internal IntFormatWrapper(FSharpFunc<int, FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<string, string> Invoke(int value)
            {
                FSharpFunc<string, string> next = this.Inner.Invoke(value);
                return new StringFormatWrapper(next);
            }
        }

        /// <summary>
        /// Outermost adapter for the "%s(%i)%s" printer so InvokeFast can pass base name, counter
        /// and extension in one call.
        /// </summary>
        internal sealed class FileNameFormatter : FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, string>>>
        {
            public FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, string>>> Inner;

            internal FileNameFormatter(FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, string>>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<int, FSharpFunc<string, string>> Invoke(string value)
            {
                FSharpFunc<int, FSharpFunc<string, string>> next = this.Inner.Invoke(value);
                return new IntFormatWrapper(next);
            }
        }

        /// <summary>
        /// Loop condition for the chunked copy. It keeps going while the last Read returned a
        /// positive count and stops on 0 or on the -1 that Java streams return at end of file.
        /// </summary>
        internal sealed class HasRemainingBytes : FSharpFunc<Unit, bool>
        {
            public FSharpRef<int> bufferSize;

            internal HasRemainingBytes(FSharpRef<int> bufferSize)
            {
                this.bufferSize = bufferSize;
            }

            public override bool Invoke(Unit unitVar)
            {
                return this.bufferSize.contents > 0;
            }
        }

        /// <summary>
        /// One iteration of the chunked copy. The buffer, running total and last read count live in
        /// FSharpRef cells that HasRemainingBytes also reads, so all iterations share one mutable
        /// state.
        /// </summary>
        internal sealed class CopyChunkStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpFunc<double, Unit> onProgress;

            public Java.IO.FileInputStream input;

            public Java.IO.FileOutputStream output;

            public int size;

            public FSharpRef<byte[]> buf;

            public FSharpRef<int> alreadyCopied;

            public FSharpRef<int> bufferSize;

            internal CopyChunkStep(FSharpFunc<double, Unit> onProgress, Java.IO.FileInputStream input, Java.IO.FileOutputStream output, int size, FSharpRef<byte[]> buf, FSharpRef<int> alreadyCopied, FSharpRef<int> bufferSize)
            {
                this.onProgress = onProgress;
                this.input = input;
                this.output = output;
                this.size = size;
                this.buf = buf;
                this.alreadyCopied = alreadyCopied;
                this.bufferSize = bufferSize;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The count added here is the one read by the previous step (or by the initial
                // read), so the total runs one step ahead of the next Read.
                this.alreadyCopied.contents = this.alreadyCopied.contents + this.bufferSize.contents;
                this.output.Write(this.buf.contents, 0, this.bufferSize.contents);
                // Reads the next chunk into the same buffer, overwriting the bytes just written;
                // the new count decides whether the loop runs again.
                this.bufferSize.contents = this.input.Read(this.buf.contents);
                // Progress is the running total over the size sampled before copying. With size
                // 2500 and 1024-byte chunks, the reports are 0.4096, 0.8192 and 1.0.
                this.onProgress.Invoke((double)this.alreadyCopied.contents / this.size);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Completes an async immediately with a precomputed result; used as the final step of a
        /// successful save.
        /// </summary>
        internal sealed class ReturnSavedResult : FSharpFunc<AsyncActivation<FSharpResult<string, string>>, AsyncReturn>
        {
            public FSharpResult<string, string> value;

            internal ReturnSavedResult(FSharpResult<string, string> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, string>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Builds the success message from the original requested file name, not from any renamed
        /// target. For "a.pdf" the message is: "a.pdf" saved to Downloads.
        /// </summary>
        internal sealed class SavedMessageAsync : FSharpFunc<Unit, FSharpAsync<FSharpResult<string, string>>>
        {
            public string fileName;

            internal SavedMessageAsync(string fileName)
            {
                this.fileName = fileName;
            }

            public override FSharpAsync<FSharpResult<string, string>> Invoke(Unit unitVar)
            {
                FSharpResult<string, string> result = FSharpResult<string, string>.NewOk(PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("\"%s\" saved to Downloads")).Invoke(this.fileName));
                return AsyncPrimitives.MakeAsync<FSharpResult<string, string>>(new ReturnSavedResult(result));
            }
        }

        /// <summary>
        /// Continuation that ignores the copy's unit result and returns the prebuilt success async.
        /// </summary>
        internal sealed class ContinueWithResult : FSharpFunc<Unit, FSharpAsync<FSharpResult<string, string>>>
        {
            public FSharpAsync<FSharpResult<string, string>> computation2;

            internal ContinueWithResult(FSharpAsync<FSharpResult<string, string>> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<FSharpResult<string, string>> Invoke(Unit unitVar)
            {
                return this.computation2;
            }
        }

        /// <summary>
        /// Sequences the unit copy loop before the result-producing step, so the Ok result is
        /// produced only after every chunk has been written.
        /// </summary>
        internal sealed class BindWithResult : FSharpFunc<AsyncActivation<FSharpResult<string, string>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;

            public FSharpFunc<Unit, FSharpAsync<FSharpResult<string, string>>> part2;

            internal BindWithResult(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<string, string>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, string>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpResult<string, string>, Unit>(ctxt, this.computation1, this.part2);
            }
        }

        /// <summary>
        /// Copies the open input stream into the given output stream and then yields the Ok
        /// message. The output stream is passed in by the Using in OpenOutputAndCopy, which
        /// disposes it when this async finishes.
        /// </summary>
        internal sealed class CopyToOutputStream : FSharpFunc<Java.IO.FileOutputStream, FSharpAsync<FSharpResult<string, string>>>
        {
            public FSharpFunc<double, Unit> onProgress;

            public string fileName;

            public Java.IO.FileInputStream input;

            internal CopyToOutputStream(FSharpFunc<double, Unit> onProgress, string fileName, Java.IO.FileInputStream input)
            {
                this.onProgress = onProgress;
                this.fileName = fileName;
                this.input = input;
            }

            public override FSharpAsync<FSharpResult<string, string>> Invoke(Java.IO.FileOutputStream output)
            {
                // Available gives the byte count used both to size the buffer and as the
                // denominator for progress.
                int size = this.input.Available();
                // The buffer is at most 1024 bytes. A zero-length input gets an empty buffer: the
                // first Read then returns 0, the loop body never runs, and no division by zero
                // takes place.
                int chunkSize = size >= 1024 ? 1024 : size;
                FSharpRef<byte[]> buf = new FSharpRef<byte[]>(new byte[chunkSize]);
                FSharpRef<int> alreadyCopied = new FSharpRef<int>(0);
                // The first chunk is read before the loop, so HasRemainingBytes can be checked on
                // entry and CopyChunkStep always writes data read earlier.
                FSharpRef<int> bufferSize = new FSharpRef<int>(this.input.Read(buf.contents));
                FSharpAsync<Unit> copy = ExtraTopLevelOperators.DefaultAsyncBuilder.While(new HasRemainingBytes(bufferSize), ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CopyChunkStep(this.onProgress, this.input, output, size, buf, alreadyCopied, bufferSize)));
                FSharpAsync<FSharpResult<string, string>> saved = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<string, string>>(new SavedMessageAsync(this.fileName));
                FSharpFunc<Unit, FSharpAsync<FSharpResult<string, string>>> next = new ContinueWithResult(saved);
                return AsyncPrimitives.MakeAsync<FSharpResult<string, string>>(new BindWithResult(copy, next));
            }
        }

        internal sealed class OpenOutputAndCopy : FSharpFunc<Java.IO.FileInputStream, FSharpAsync<FSharpResult<string, string>>>
        {
            public FSharpFunc<double, Unit> onProgress;

            public string pathDir;

            public string fileName;

            internal OpenOutputAndCopy(FSharpFunc<double, Unit> onProgress, string pathDir, string fileName)
            {
                this.onProgress = onProgress;
                this.pathDir = pathDir;
                this.fileName = fileName;
            }

            public override FSharpAsync<FSharpResult<string, string>> Invoke(Java.IO.FileInputStream input)
            {
                // Creates the destination file at directory + "/" + name and binds it with Using.
                // The output stream is disposed when the copy completes or fails, and an existing
                // file at that path would be overwritten, which ResolveDownloadPath avoids by
                // choosing a free name first.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Java.IO.FileOutputStream, FSharpResult<string, string>>(new Java.IO.FileOutputStream(this.pathDir + "/" + this.fileName), new CopyToOutputStream(this.onProgress, this.fileName, input));
            }
        }

        /// <summary>
        /// Chooses a free name in the public Downloads directory, then opens the source and hands
        /// off to the copy. The source stream is disposed by Using after the copy finishes, and the
        /// nesting makes it outlive the output stream.
        /// </summary>
        internal sealed class ResolveDownloadPath : FSharpFunc<Unit, FSharpAsync<FSharpResult<string, string>>>
        {
            public FSharpFunc<double, Unit> onProgress;

            public string path;

            public string fileName;

            internal ResolveDownloadPath(FSharpFunc<double, Unit> onProgress, string path, string fileName)
            {
                this.onProgress = onProgress;
                this.path = path;
                this.fileName = fileName;
            }

            public override FSharpAsync<FSharpResult<string, string>> Invoke(Unit unitVar)
            {
                string downloadsDir = Environment.GetExternalStoragePublicDirectory(Environment.DirectoryDownloads).Path;
                string targetName = this.fileName;
                int index = 1;
                // Numbered variants are tried until one does not exist. For "photo.jpg" with
                // "photo.jpg" and "photo(1).jpg" present, the extension is ".jpg", the base name
                // is "photo", and the loop settles on "photo(2).jpg".
                while (System.IO.File.Exists(downloadsDir + "/" + targetName))
                {
                    // The extension is taken from the current candidate, but the base name below
                    // always starts from the original fileName, so counters replace one another
                    // instead of piling up as "photo(1)(2)".
                    string extension = Path.GetExtension(targetName).Trim();
                    FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, string>>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, string>>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, string>>>, Unit, string, string, Tuple<string, int, string>>("%s(%i)%s"));
                    // A name with no extension keeps the whole trimmed name as its base, giving
                    // for example "notes(1)".
                    string baseName = string.IsNullOrEmpty(extension) ? this.fileName.Trim() : this.fileName.Replace(extension, "").Trim();
                    targetName = FSharpFunc<string, int>.InvokeFast<string, string>(new FileNameFormatter(format), baseName, index, extension);
                    index = index + 1;
                }
                // The source path is opened here, inside the delayed body, so a missing source
                // file raises inside the try-with set up by DownloadAsync and becomes an Error
                // result.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Java.IO.FileInputStream, FSharpResult<string, string>>(new Java.IO.FileInputStream(this.path), new OpenOutputAndCopy(this.onProgress, downloadsDir, targetName));
            }
        }

        /// <summary>
        /// Try-with handler for the Downloads save: always handles the exception by converting it
        /// into an Error result that names the file.
        /// </summary>
        internal sealed class FileFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<string, string>>>>
        {
            public string fileName;

            internal FileFailureHandler(string fileName)
            {
                this.fileName = fileName;
            }

            public override FSharpOption<FSharpAsync<FSharpResult<string, string>>> Invoke(Exception error)
            {
                return FSharpOption<FSharpAsync<FSharpResult<string, string>>>.Some(SaveFileErrorAsync(this.fileName, error));
            }
        }

        /// <summary>
        /// Runs the save under TryWith so every exception from path resolution, opening or copying
        /// ends as an Error result instead of escaping.
        /// </summary>
        internal sealed class TryWithDownloadResult : FSharpFunc<AsyncActivation<FSharpResult<string, string>>, AsyncReturn>
        {
            public string fileName;

            public FSharpAsync<FSharpResult<string, string>> computation;

            internal TryWithDownloadResult(string fileName, FSharpAsync<FSharpResult<string, string>> computation)
            {
                this.fileName = fileName;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, string>> ctxt)
            {
                return AsyncPrimitives.TryWith<FSharpResult<string, string>>(ctxt, this.computation, new FileFailureHandler(this.fileName));
            }
        }

        /// <summary>
        /// Builds the guarded save: the delayed ResolveDownloadPath wrapped in
        /// TryWithDownloadResult.
        /// </summary>
        internal sealed class DownloadAsync : FSharpFunc<Unit, FSharpAsync<FSharpResult<string, string>>>
        {
            public FSharpFunc<double, Unit> onProgress;

            public string path;

            public string fileName;

            internal DownloadAsync(FSharpFunc<double, Unit> onProgress, string path, string fileName)
            {
                this.onProgress = onProgress;
                this.path = path;
                this.fileName = fileName;
            }

            public override FSharpAsync<FSharpResult<string, string>> Invoke(Unit unitVar)
            {
                FSharpAsync<FSharpResult<string, string>> save = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<string, string>>(new ResolveDownloadPath(this.onProgress, this.path, this.fileName));
                return AsyncPrimitives.MakeAsync<FSharpResult<string, string>>(new TryWithDownloadResult(this.fileName, save));
            }
        }

        /// <summary>
        /// Public entry point for saving a file to Downloads. It takes a progress callback, the
        /// source path and the display name, and returns a cold async that does nothing until it is
        /// run. The result is Ok or Error with a message for the user.
        /// </summary>
        internal sealed class DownloadFileFunc : OptimizedClosures.FSharpFunc<FSharpFunc<double, Unit>, string, string, FSharpAsync<FSharpResult<string, string>>>
        {
            internal DownloadFileFunc()
            {
            }

            public override FSharpAsync<FSharpResult<string, string>> Invoke(FSharpFunc<double, Unit> onProgress, string path, string fileName)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<string, string>>(new DownloadAsync(onProgress, path, fileName));
            }
        }

        internal sealed partial class StreamUriWithType : FSharpFunc<Unit, Stream>
        {
            public string uri;

            public FileType fileType;

            internal StreamUriWithType(string uri, FileType fileType)
            {
                this.uri = uri;
                this.fileType = fileType;
            }
        }

        /// <summary>
        /// Stream factory that opens the given path for reading. Double quotes are trimmed from
        /// both ends first, so a quoted path such as "\"/sdcard/a.txt\"" opens /sdcard/a.txt.
        /// </summary>
        internal sealed class OpenReadStream : FSharpFunc<Unit, Stream>
        {
            public string uri;

            internal OpenReadStream(string uri)
            {
                this.uri = uri;
            }

            public override Stream Invoke(Unit unitVar)
            {
                return System.IO.File.OpenRead(this.uri.Trim('"'));
            }
        }

        /// <summary>
        /// Completes an async immediately with a fixed result; SaveFileErrorAsync uses it to return
        /// its Error value.
        /// </summary>
        internal sealed class ReturnResultAsync : FSharpFunc<AsyncActivation<FSharpResult<string, string>>, AsyncReturn>
        {
            public FSharpResult<string, string> value;

            internal ReturnResultAsync(FSharpResult<string, string> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, string>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Decides, for the page currently shown, whether navigation should push or update to the
        /// call screen. If the current page is already the call screen for this call's internalId,
        /// it returns None; any other page, including a call screen for a different call, gets Some
        /// newPage.
        /// </summary>
        internal sealed class CallChangedPage : FSharpFunc<AppPage, FSharpOption<AppPage>>
        {
            public InternalCall call;

            public AppPage newPage;

            internal CallChangedPage(InternalCall call, AppPage newPage)
            {
                this.call = call;
                this.newPage = newPage;
            }

            public override FSharpOption<AppPage> Invoke(AppPage page)
            {
                if (page is AppPage.CallScreen callScreen)
                {
                    string internalId = callScreen.internalId;
                    if (string.Equals(internalId, this.call.internalId))
                    {
                        return null;
                    }
                    return FSharpOption<AppPage>.Some(this.newPage);
                }
                return FSharpOption<AppPage>.Some(this.newPage);
            }
        }

        /// <summary>
        /// Continuation that runs after the call session lookup. Only when a session exists (Some,
        /// non-null) does it log the call and publish a navigation message to push or update the
        /// call screen. With no session nothing is shown and the async completes normally.
        /// </summary>
        internal sealed class OpenCallPageAsync : FSharpFunc<FSharpOption<CallSession.Session>, FSharpAsync<Unit>>
        {
            public InternalCall call;

            internal OpenCallPageAsync(InternalCall call)
            {
                this.call = call;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<CallSession.Session> session)
            {
                if (session != null)
                {
                    Log.kprintf<FSharpFunc<InternalCall, Unit>>("Messenger/Android/MainActivity", new PrintfFormat<FSharpFunc<InternalCall, Unit>, Unit, string, Unit, InternalCall>("OnNewIntent call: %A"), Log.LogType.Trace).Invoke(this.call);
                    AppPage callPage = AppPage.NewCallScreen(this.call.internalId, this.call.call);
                    // The same callPage instance is both the page to push and the one
                    // CallChangedPage returns, so push and update target identical content.
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.NewPushOrUpdate(callPage, new CallChangedPage(this.call, callPage))));
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Sequences the session lookup before OpenCallPageAsync, which receives the option it
        /// returns.
        /// </summary>
        internal sealed class BindCallSession : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<CallSession.Session>> computation;

            public FSharpFunc<FSharpOption<CallSession.Session>, FSharpAsync<Unit>> binder;

            internal BindCallSession(FSharpAsync<FSharpOption<CallSession.Session>> computation, FSharpFunc<FSharpOption<CallSession.Session>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpOption<CallSession.Session>>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Looks up the call session by the call's internalId and then decides whether to open the
        /// call screen.
        /// </summary>
        internal sealed class LoadCallSessionAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public InternalCall call;

            internal LoadCallSessionAsync(InternalCall call)
            {
                this.call = call;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<FSharpOption<CallSession.Session>> session = CallSession.getSessionAsync(this.call.internalId);
                FSharpFunc<FSharpOption<CallSession.Session>, FSharpAsync<Unit>> openPage = new OpenCallPageAsync(this.call);
                return AsyncPrimitives.MakeAsync<Unit>(new BindCallSession(session, openPage));
            }
        }

        /// <summary>
        /// Fire-and-forget handler for an incoming call delivered to the activity: starts the
        /// session lookup and returns immediately.
        /// </summary>
        internal sealed class InternalCallHandler : FSharpFunc<InternalCall, Unit>
        {
            internal InternalCallHandler()
            {
            }

            public override Unit Invoke(InternalCall call)
            {
                FSharpAsync<Unit> load = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LoadCallSessionAsync(call));
                FSharpAsync.Start(load, null);
                return null;
            }
        }

        internal sealed class NotificationRegistrar : FSharpFunc<Unit, Unit>
        {
            public MainActivity @this;

            public override Unit Invoke(Unit unitVar)
            {
                this.@this.setupPushNotifications();
                return null;
            }
        }

        /// <summary>
        /// Creates the Forms application for startup. When the activity was opened with a call
        /// (Some, non-null), the app starts with IncomingCall data carrying that call's internalId
        /// and payload; otherwise it starts with NoData.
        /// </summary>
        internal sealed class DefaultAppFactory : FSharpFunc<Unit, global::Xamarin.Forms.Application>
        {
            public FSharpOption<InternalCall> call;

            internal DefaultAppFactory(FSharpOption<InternalCall> call)
            {
                this.call = call;
            }

            public override global::Xamarin.Forms.Application Invoke(Unit unitVar)
            {
                AppStartData startData;
                if (this.call != null)
                {
                    InternalCall incoming = this.call.Value;
                    startData = AppStartData.NewIncomingCall(incoming.internalId, incoming.call);
                }
                else
                {
                    startData = AppStartData.NoData;
                }
                return new Messenger.App(startData);
            }
        }

        /// <summary>
        /// Per-flag step used by CallScreenClosedHandler to remove one window flag.
        /// </summary>
        internal sealed class ClearWindowFlag : FSharpFunc<WindowManagerFlags, Unit>
        {
            public Window window;

            internal ClearWindowFlag(Window window)
            {
                this.window = window;
            }

            public override Unit Invoke(WindowManagerFlags flag)
            {
                this.window.ClearFlags(flag);
                return null;
            }
        }

        /// <summary>
        /// Restores the window after the call screen closes. It stops proximity handling, clears
        /// every flag from callFlagsClose, resets the status bar to white and the navigation bar to
        /// the saved default color, and restores light-status-bar visibility. On Android 8.1 (API
        /// 27) and later it also stops showing the activity over the lock screen.
        /// </summary>
        internal sealed class CallScreenClosedHandler
        {
            public MainActivity Activity;

            public CallScreenClosedHandler(MainActivity activity)
            {
                this.Activity = activity;
            }

            internal void Invoke()
            {
                this.Activity.unregisterProximity();
                WindowManagerFlags[] flags = this.Activity.callFlagsClose;
                Window window = this.Activity.@this.contents.Window;
                FSharpFunc<WindowManagerFlags, Unit> clearFlag = new ClearWindowFlag(window);
                // A null flag array throws ArgumentNullException before any flag is cleared, so
                // the window is left with its call-time flags.
                if (flags == null)
                {
                    throw new ArgumentNullException("array");
                }
                for (int i = 0; i < flags.Length; i++)
                {
                    clearFlag.Invoke(flags[i]);
                }
                this.Activity.@this.contents.Window.SetStatusBarColor(global::Android.Graphics.Color.White);
                this.Activity.@this.contents.Window.SetNavigationBarColor(new global::Android.Graphics.Color(this.Activity.defaultNavigationBarColor));
                this.Activity.@this.contents.Window.DecorView.SystemUiVisibility = this.Activity.defaultSystemUiVisibility;
                // This assignment replaces the value set on the line above, so after this step the
                // visibility is LightStatusBar alone.
                this.Activity.@this.contents.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.LightStatusBar;
                // SetShowWhenLocked exists only from API 27, hence the version check; older
                // devices skip it.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.OMr1)
                {
                    this.Activity.@this.contents.SetShowWhenLocked(false);
                }
            }
        }

        /// <summary>
        /// Per-flag step used by CallScreenOpenedHandler to add one window flag.
        /// </summary>
        internal sealed class AddWindowFlag : FSharpFunc<WindowManagerFlags, Unit>
        {
            public Window window;

            internal AddWindowFlag(Window window)
            {
                this.window = window;
            }

            public override Unit Invoke(WindowManagerFlags flag)
            {
                this.window.AddFlags(flag);
                return null;
            }
        }

        /// <summary>
        /// Prepares the window for the call screen. It starts proximity handling, adds every flag
        /// from callFlags, shows the activity over the lock screen and turns the screen on (API 27
        /// and later), then switches to immersive sticky mode with the navigation bar hidden.
        /// </summary>
        internal sealed class CallScreenOpenedHandler
        {
            public MainActivity Activity;

            public CallScreenOpenedHandler(MainActivity activity)
            {
                this.Activity = activity;
            }

            internal void Invoke()
            {
                this.Activity.registerProximity();
                WindowManagerFlags[] flags = this.Activity.callFlags;
                Window window = this.Activity.@this.contents.Window;
                FSharpFunc<WindowManagerFlags, Unit> addFlag = new AddWindowFlag(window);
                // A null flag array throws before any flag is added; proximity registration has
                // already happened by then.
                if (flags == null)
                {
                    throw new ArgumentNullException("array");
                }
                for (int i = 0; i < flags.Length; i++)
                {
                    addFlag.Invoke(flags[i]);
                }
                if (Build.VERSION.SdkInt >= BuildVersionCodes.OMr1)
                {
                    this.Activity.@this.contents.SetShowWhenLocked(true);
                    this.Activity.@this.contents.SetTurnScreenOn(true);
                }
                this.Activity.@this.contents.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.ImmersiveSticky | SystemUiFlags.HideNavigation | SystemUiFlags.LowProfile);
            }
        }

        internal sealed class LocalVideoOnHandler
        {
            public MainActivity Activity;

            public LocalVideoOnHandler(MainActivity activity)
            {
                this.Activity = activity;
            }

            /// <summary>
            /// Toggles proximity handling each time local video is switched. When clickedVideo is
            /// set, proximity is unregistered and the flag is cleared; otherwise the flag is set
            /// and proximity is registered. Repeated calls alternate between the two states.
            /// </summary>
            internal void Invoke()
            {
                if (this.Activity.clickedVideo)
                {
                    this.Activity.unregisterProximity();
                    this.Activity.clickedVideo = false;
                    return;
                }
                this.Activity.clickedVideo = true;
                this.Activity.registerProximity();
            }
        }

        /// <summary>
        /// Success callback for the Firebase instance id request. It casts the Java result to
        /// IInstanceIdResult and forwards the token as an FCM push token. A null, empty or
        /// whitespace-only token is ignored.
        /// </summary>
        internal sealed class InstanceIdSuccessListener : FSharpFunc<Java.Lang.Object, Unit>
        {
            internal InstanceIdSuccessListener()
            {
            }

            public override Unit Invoke(Java.Lang.Object res)
            {
                IInstanceIdResult result = res.JavaCast<IInstanceIdResult>();
                if (!string.IsNullOrWhiteSpace(result.Token))
                {
                    PushTokenApi.setNewToken(Messenger.Shared.TokenType.Fcm, result.Token);
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Sequence that yields the stored peerId exactly once. It gives each set of message ids a
        /// matching peer id collection for discardIdsFromNotifications.
        /// </summary>
        internal sealed class PeerIdSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<long>
        {
            public long peerId;

            /// <summary>
            /// State 0 is not started, 1 means the single value was produced, and 2 means finished.
            /// </summary>
            public int StateIndex;

            public long current;

            public PeerIdSequence(long peerId, int stateIndex, long current)
            {
                this.peerId = peerId;
                this.StateIndex = stateIndex;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<long> next)
            {
                // From state 0 (the default branch) it moves to 1, sets current to peerId and
                // returns 1 to report a value. The next call moves from 1 to 2 and falls through.
                // State 2 stays finished: current is reset to 0 and 0 is returned to signal the
                // end.
                switch (this.StateIndex)
                {
                    case 1:
                        this.StateIndex = 2;
                        break;
                    case 2:
                        break;
                    default:
                        this.StateIndex = 1;
                        this.current = this.peerId;
                        return 1;
                }
                this.current = 0L;
                return 0;
            }

            public override void Close()
            {
                // Closing marks the sequence as finished, so later GenerateNext calls produce
                // nothing.
                this.StateIndex = 2;
            }

            public override bool CheckClose
            {
                get { return false; }
            }

            public override long LastGenerated
            {
                get { return this.current; }
            }

            /// <summary>
            /// Each new enumeration starts from state 0, so the sequence can be enumerated again
            /// and yields peerId again.
            /// </summary>
            public override IEnumerator<long> GetFreshEnumerator()
            {
                return new PeerIdSequence(this.peerId, 0, 0L);
            }
        }

        /// <summary>
        /// Completes an async immediately with a precomputed pair of id sequences.
        /// </summary>
        internal sealed class ResultAsync : FSharpFunc<AsyncActivation<Tuple<IEnumerable<long>, IEnumerable<long>>>, AsyncReturn>
        {
            public Tuple<IEnumerable<long>, IEnumerable<long>> value;

            internal ResultAsync(Tuple<IEnumerable<long>, IEnumerable<long>> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Tuple<IEnumerable<long>, IEnumerable<long>>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Turns the message ids found for one peer into the (message ids, [peerId]) pair that
        /// notification cleanup takes.
        /// </summary>
        internal sealed class PeerIdsToAsyncPair : FSharpFunc<FSharpList<long>, FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>>
        {
            public long peerId;

            internal PeerIdsToAsyncPair(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>> Invoke(FSharpList<long> messageIds)
            {
                IEnumerable<long> ids = messageIds;
                IEnumerable<long> peerIds = new PeerIdSequence(this.peerId, 0, 0L);
                Tuple<IEnumerable<long>, IEnumerable<long>> pair = new Tuple<IEnumerable<long>, IEnumerable<long>>(ids, peerIds);
                return AsyncPrimitives.MakeAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>(new ResultAsync(pair));
            }
        }

        /// <summary>
        /// Sequences the id lookup before PeerIdsToAsyncPair.
        /// </summary>
        internal sealed class BindPeerIds : FSharpFunc<AsyncActivation<Tuple<IEnumerable<long>, IEnumerable<long>>>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<long>> computation;

            public FSharpFunc<FSharpList<long>, FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>> binder;

            internal BindPeerIds(FSharpAsync<FSharpList<long>> computation, FSharpFunc<FSharpList<long>, FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Tuple<IEnumerable<long>, IEnumerable<long>>> ctxt)
            {
                return AsyncPrimitives.Bind<Tuple<IEnumerable<long>, IEnumerable<long>>, FSharpList<long>>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// For one peer, loads the stored message ids up to maxMsgId and pairs them with that peer
        /// id.
        /// </summary>
        internal sealed class GetMessageIdsAsync : FSharpFunc<Unit, FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>>
        {
            public long maxMsgId;

            public long peerId;

            internal GetMessageIdsAsync(long maxMsgId, long peerId)
            {
                this.maxMsgId = maxMsgId;
                this.peerId = peerId;
            }

            public override FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>> Invoke(Unit unitVar)
            {
                FSharpAsync<FSharpList<long>> ids = StoredMessage.getIdsWithMaxIdForPeer(this.peerId, this.maxMsgId);
                FSharpFunc<FSharpList<long>, FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>> toPair = new PeerIdsToAsyncPair(this.peerId);
                return AsyncPrimitives.MakeAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>(new BindPeerIds(ids, toPair));
            }
        }

        /// <summary>
        /// Unpacks a (maxMsgId, peerId) tuple from a read-inbox update into a delayed per-peer
        /// lookup. Item1 is the max id and Item2 the peer.
        /// </summary>
        internal sealed class PeerPairToAsync : FSharpFunc<Tuple<long, long>, FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>>
        {
            internal PeerPairToAsync()
            {
            }

            public override FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>> Invoke(Tuple<long, long> tupledArg)
            {
                long maxMsgId = tupledArg.Item1;
                long peerId = tupledArg.Item2;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Tuple<IEnumerable<long>, IEnumerable<long>>>(new GetMessageIdsAsync(maxMsgId, peerId));
            }
        }

        /// <summary>
        /// Removes the notifications for all collected (message ids, peer ids) pairs in one call,
        /// once every lookup has finished.
        /// </summary>
        internal sealed class DiscardIdsHandler : FSharpFunc<Tuple<IEnumerable<long>, IEnumerable<long>>[], FSharpAsync<Unit>>
        {
            internal DiscardIdsHandler()
            {
            }

            public override FSharpAsync<Unit> Invoke(Tuple<IEnumerable<long>, IEnumerable<long>>[] idPairs)
            {
                NotificationManager.discardIdsFromNotifications(idPairs);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Sequences the parallel lookups before DiscardIdsHandler, which receives their results as
        /// an array.
        /// </summary>
        internal sealed class ParallelBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>[]> computation;

            public FSharpFunc<Tuple<IEnumerable<long>, IEnumerable<long>>[], FSharpAsync<Unit>> binder;

            internal ParallelBindStep(FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>[]> computation, FSharpFunc<Tuple<IEnumerable<long>, IEnumerable<long>>[], FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Tuple<IEnumerable<long>, IEnumerable<long>>[]>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Handles a read-inbox update. Each (maxMsgId, peerId) entry becomes a lookup, the lookups
        /// run together with Async.Parallel, and the combined array goes to notification cleanup.
        /// If any single lookup fails, the parallel step fails and nothing is discarded.
        /// </summary>
        internal sealed class ProcessPeerIds : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IEnumerable<Tuple<long, long>> ids;

            internal ProcessPeerIds(IEnumerable<Tuple<long, long>> ids)
            {
                this.ids = ids;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Seq.map is lazy, so the lookup asyncs are created only when Parallel enumerates
                // the sequence.
                IEnumerable<FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>> lookups = SeqModule.Map<Tuple<long, long>, FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>>>(new PeerPairToAsync(), this.ids);
                FSharpAsync<Tuple<IEnumerable<long>, IEnumerable<long>>[]> all = FSharpAsync.Parallel<Tuple<IEnumerable<long>, IEnumerable<long>>>(lookups, null);
                FSharpFunc<Tuple<IEnumerable<long>, IEnumerable<long>>[], FSharpAsync<Unit>> discard = new DiscardIdsHandler();
                return AsyncPrimitives.MakeAsync<Unit>(new ParallelBindStep(all, discard));
            }
        }

        /// <summary>
        /// Subscriber to peer info operations. It reacts only to ReadInboxUpdate and starts the
        /// cleanup for its id pairs without waiting; every other operation is ignored.
        /// </summary>
        internal sealed class PeerInfoStreamHandler : FSharpFunc<PeerInfo.Operation, Unit>
        {
            internal PeerInfoStreamHandler()
            {
            }

            public override Unit Invoke(PeerInfo.Operation op)
            {
                if (op is PeerInfo.Operation.ReadInboxUpdate readInbox)
                {
                    IEnumerable<Tuple<long, long>> ids = readInbox.Item;
                    FSharpAsync<Unit> process = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProcessPeerIds(ids));
                    FSharpAsync.Start(process, null);
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Subscriber to stored message operations. It reacts only to Deleted and removes the
        /// notifications for its two id collections straight away, with no storage lookup; every
        /// other operation is ignored.
        /// </summary>
        internal sealed class MessageStreamHandler : FSharpFunc<StoredMessage.Operation, Unit>
        {
            internal MessageStreamHandler()
            {
            }

            public override Unit Invoke(StoredMessage.Operation op)
            {
                if (op is StoredMessage.Operation.Deleted deleted)
                {
                    IEnumerable<long> second = deleted.Item2;
                    IEnumerable<long> first = deleted.Item1;
                    // The pair keeps the Deleted case's order, Item1 then Item2, matching the
                    // (message ids, peer ids) shape the read-inbox path builds.
                    NotificationManager.discardIdsFromNotifications(new Tuple<IEnumerable<long>, IEnumerable<long>>[] { new Tuple<IEnumerable<long>, IEnumerable<long>>(first, second) });
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Last stage of a curried two-string printer: takes the second string and returns the
        /// formatted text.
        /// </summary>
        internal sealed class StringFormatInner : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> Inner;

            internal StringFormatInner(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }

            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }

        /// <summary>
        /// First stage of the two-string printer: takes the first string and wraps the remaining
        /// stage in StringFormatInner.
        /// </summary>
        internal sealed class StringFormatCurried : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> Inner;

            internal StringFormatCurried(FSharpFunc<string, FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<string, string> Invoke(string value)
            {
                FSharpFunc<string, string> next = this.Inner.Invoke(value);
                return new StringFormatInner(next);
            }
        }

        /// <summary>
        /// Opens a chat from a (peer id, optional int) tuple. The arguments are passed to
        /// tryOpenChat in swapped order, the option first.
        /// </summary>
        internal sealed class OpenChatHandler : FSharpFunc<Tuple<long, FSharpOption<int>>, Unit>
        {
            internal OpenChatHandler()
            {
            }

            public override Unit Invoke(Tuple<long, FSharpOption<int>> tupledArg)
            {
                NotificationActions.tryOpenChat(tupledArg.Item2, tupledArg.Item1);
                return null;
            }
        }

        /// <summary>
        /// Releases a wake lock only while it is held, so Release is never called on a lock that is
        /// not held.
        /// </summary>
        internal sealed class WakeLockReleaser : FSharpFunc<PowerManager.WakeLock, Unit>
        {
            internal WakeLockReleaser()
            {
            }

            public override Unit Invoke(PowerManager.WakeLock wakeLock)
            {
                if (wakeLock.IsHeld)
                {
                    wakeLock.Release();
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Despite its name, it unregisters the activity's sensor listener from the sensor service.
        /// The sensor argument is not used, and both fields must be assigned before Invoke because
        /// there is no constructor.
        /// </summary>
        internal sealed class ProximitySensorRegistrar : FSharpFunc<Sensor, Unit>
        {
            public MainActivity @this;

            public SensorManager SensorService;

            public override Unit Invoke(Sensor sensor)
            {
                this.SensorService.UnregisterListener(this.@this.@this.contents);
                return null;
            }
        }

        /// <summary>
        /// Same held-check-then-release as WakeLockReleaser, used on a separate code path.
        /// </summary>
        internal sealed class WakeLockDisposer : FSharpFunc<PowerManager.WakeLock, Unit>
        {
            internal WakeLockDisposer()
            {
            }

            public override Unit Invoke(PowerManager.WakeLock wakeLock)
            {
                if (wakeLock.IsHeld)
                {
                    wakeLock.Release();
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the "data1" column of the cursor's first row as a long. It returns -1 when the
        /// cursor is empty and also when any exception is thrown, for example a missing column or a
        /// value that cannot be read as a long. A real value of -1 therefore cannot be told apart
        /// from a failure.
        /// </summary>
        internal sealed class ReadFirstPhoneData : FSharpFunc<ICursor, long>
        {
            internal ReadFirstPhoneData()
            {
            }

            public override long Invoke(ICursor cursor)
            {
                try
                {
                    if (cursor.MoveToFirst())
                    {
                        return cursor.GetLong(cursor.GetColumnIndex("data1"));
                    }
                    return -1L;
                }
                catch (Exception)
                {
                    return -1L;
                }
            }
        }

        /// <summary>
        /// Closes and then disposes the cursor, so its resources are released whether or not the
        /// cursor was read to the end.
        /// </summary>
        internal sealed class CloseCursor : FSharpFunc<ICursor, Unit>
        {
            internal CloseCursor()
            {
            }

            public override Unit Invoke(ICursor cursor)
            {
                cursor.Close();
                cursor.Dispose();
                return null;
            }
        }
    }
}
