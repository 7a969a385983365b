/*
 * Connects the Android implementations of the shared platform services to the app at startup, and
 * defines several of them inline. `init` runs once. It stores a factory for each service interface
 * in `Container.deps` and a singleton in Xamarin.Forms' `DependencyService`, installs the chat
 * page's toast and file hooks, and creates the messenger client with the AES-IGE cipher if the
 * shared config is not yet set up. Last, it points the database at its path and prepares storage.
 * Each nested dependency class builds its implementation when its `Dependency` property is read.
 * Sharing turns message attachments into FileProvider URIs and launches a send intent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.OS;
using AndroidX.Core.Content;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Platform;
using Messenger.Platform.Dependency;
using static Messenger.Shared.SystemTypes;
using StreamResult = Microsoft.FSharp.Core.FSharpResult<System.IO.Stream, System.Exception>;
using PermissionResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, Messenger.Platform.Permissions.RequestError>;
using PermissionRequest = Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.Permissions.Permission, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, Messenger.Platform.Permissions.RequestError>>>;
using AesProcessor = Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Core.Unit>>>>>>>;

namespace Messenger.Android
{
    public static partial class Dependencies
    {
        public const string Tag = "Messenger/Android/Dependency";

        /// <summary>
        /// Guards `init` so its body runs only on the first call.
        /// </summary>
        internal static bool isInitialized;

        /// <summary>
        /// Wraps an exception in an already-completed async that yields an `Error` result; it
        /// serves as the handler of the `TryWith` in `getFileStreamByUriAsync`.
        /// </summary>
        internal static FSharpAsync<StreamResult> FileStreamErrorAsync(Exception error)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(StreamResult.NewError(error));
        }

        /// <summary>
        /// Returns an async that opens the given path for reading when it runs. Any exception from
        /// `File.OpenRead`, such as a missing file or a denied read, comes back as an `Error`
        /// result instead of being thrown. The string goes straight to `File.OpenRead`, so it must
        /// be a file system path.
        /// </summary>
        public static FSharpAsync<StreamResult> getFileStreamByUriAsync(string uri)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // The outer `Delay` means nothing, not even the open, happens until the async is
            // started, and each start opens the file again.
            return builder.Delay(FSharpFunc<Unit, FSharpAsync<StreamResult>>.FromConverter(_ =>
                builder.TryWith(
                    builder.Delay(FSharpFunc<Unit, FSharpAsync<StreamResult>>.FromConverter(__ =>
                        builder.Return(StreamResult.NewOk(System.IO.File.OpenRead(uri))))),
                    FSharpFunc<Exception, FSharpAsync<StreamResult>>.FromConverter(FileStreamErrorAsync))));
        }

        /// <summary>
        /// Keys both registrations by `typeof(T)`, so registering the same `T` again replaces the
        /// container entry. The container entry calls `create` on every invoke, so each lookup gets
        /// a new dependency object, while `DependencyService` receives the single instance created
        /// here.
        /// </summary>
        private static void Register<T>(Func<IDependency<T>> create)
        {
            ((Dictionary<Type, object>)Container.deps)[typeof(T)] =
                FSharpFunc<Unit, IDependency<T>>.FromConverter(_ => create());
            // Shared pages that resolve a service through Xamarin.Forms' DependencyService find it there too.
            global::Xamarin.Forms.DependencyService.RegisterSingleton<IDependency<T>>(create());
        }

        public static void init()
        {
            if (!isInitialized)
            {
                // The flag is set before any registration, so a later call skips everything even
                // if this run stops part way.
                isInitialized = true;
                Register<IPreferences>(() => new PreferencesDependency());
                Register<IAudioPlayer>(() => new AudioPlayerDependency());
                Register<Messenger.Platform.Calls.CallsApi.ICallApiManager>(
                    () => new Messenger.Android.Platform.Calls.CallsApi.CallsApiManagerDependency());
                Register<Messenger.Platform.Calls.WebRtc.IWebRtcManager>(
                    () => new Messenger.Android.Platform.Calls.WebRtc.WebRtcManagerDependency());
                Register<IAppInfo>(() => new AppInfoDependency());
                // Must stay registered before the log manager is read back from the container
                // below; that lookup indexes the dictionary directly.
                Register<ILogManager>(() => new LogManagerDependency());
                Register<Messenger.Platform.Emoji.IEmojiChecker>(() => new PlatformEmojiCheckerDependency());
                Register<Messenger.Platform.Keyboard.IPlatformKeyboard>(() => new PlatformKeyboardDependency());
                Register<PermissionRequest>(() => new Permissions.PermissionsRequestDependency());
                Register<Messenger.Platform.AudioManager.AudioManagerImpl>(() => new AudioManagerDependency());
                Register<FileGetByUriAsync>(() => new GetFileByUriDependency());
                Register<FileExists>(() => new FileExistsDependency());
                Register<Messenger.Platform.AudioRecorder.Api>(() => new AudioRecorderDependency());
                Register<IMediaHelper>(() => new MediaHelperDependency());
                Register<IUserInteractions>(() => new UserInteractionsDependency());
                Register<INotificationSoundProvider>(() => new NotificationSoundProviderDependency());
                Register<INotificationSoundPlayer>(() => new NotificationSoundPlayerDependency());
                Register<INotificationPresenter>(() => new NotificationPresenterDependency());
                Register<IShare>(() => new ShareExtensionsDependency());
                Register<ICancelShare>(() => new CancelShareDependency());
                Register<IDarkMode>(() => new DarkModeDependency());
                Register<IBackgroundSync>(() => new BackgroundSyncDependency());
                Register<VideoEncoder>(() => new VideoEncoderDependency());
                Register<IVideoAttributeProvider>(() => new VideoAttributeProviderDependency());
                Register<IAudioAttributeProvider>(() => new AudioAttributeProviderDependency());
                Register<ISystemNavigation>(() => new SystemNavigationDependency());
                Register<IFileSystem>(() => new FileSystemDependency());
                Register<Messenger.Platform.AddressBookContacts.IAddressBookContacts>(
                    () => new PlatformAddressBookContactsDependency());
                Register<Messenger.Platform.NativeNotificationSettings.INativeNotificationSettings>(
                    () => new PlatformNativeNotificationSettingsDependency());
                Register<IActionSheet>(() => new ActionSheetDependency());
                Register<IViewDisposer>(() => new ViewDisposerDependency());
                // The shared toasts show as Android toasts; the chat page's document picker, saving to Downloads and opening a file (a VIEW intent) are the Android ones.
                global::UI.Toast.Current = FSharpOption<FSharpFunc<string, FSharpFunc<global::UI.Toast.TypeToast, Unit>>>.Some(new ChatUriParser.ToastPresenter());
                // Each `Current` is an option, and setting it to `Some` makes the shared chat page
                // use these Android handlers.
                Messenger.ChatPage.FilePicker.Current = FSharpOption<Messenger.ChatPage.FilePicker.SendFileApi>.Some(new Messenger.ChatPage.FilePicker.SendFileApi(new ChatUriParser.PickFileStarter()));
                Messenger.ChatPage.FileSaveToDownloads.Current = FSharpOption<Messenger.ChatPage.FileSaveToDownloads.File>.Some(new Messenger.ChatPage.FileSaveToDownloads.File(new ChatUriParser.DownloadFileFunc()));
                Messenger.ChatPage.FileOpen.Current = FSharpOption<Messenger.ChatPage.FileOpen.FileOpenApi>.Some(new Messenger.ChatPage.FileOpen.FileOpenApi(new ChatUriParser.OpenFileTupleHandler()));

                // The client and cipher are built only when the shared config is not already
                // initialized; otherwise the existing client is kept and only the database steps
                // below run.
                if (!Messenger.Shared.Config.IsInitialized)
                {
                    // The shared AES hook gets its own `AesIgeCipher` instance, separate from the
                    // one passed to the client.
                    Messenger.Shared.Client.processAes = FSharpOption<AesProcessor>.Some(new AesIgeCipher());
                    Messenger.Shared.Config.Current = new Messenger.Shared.Config();
                    // The client gets the new config, a function that builds the `InitConnection`
                    // parameters from query bytes through `DeviceModule`, a cipher, and the
                    // connection name `"MainConnection"`.
                    Messenger.Shared.Client.setCurrentClient(
                        new Messenger.Shared.Client.MessengerClient(
                            Messenger.Shared.Config.Current,
                            FSharpFunc<byte[], MtProto.Api.Scheme.Params.InitConnection>.FromConverter(
                                query => Messenger.Platform.DeviceModule.getInitConnection(query)),
                            new AesIgeCipher(),
                            false,
                            "MainConnection",
                            null));
                    // Fetches the `ILogManager` factory registered above, invokes it with `null`
                    // (F#'s unit value) and takes its `Dependency`.
                    var logManager =
                        ((FSharpFunc<Unit, IDependency<ILogManager>>)((Dictionary<Type, object>)Container.deps)[typeof(ILogManager)])
                            .Invoke(null)
                            .Dependency;
                    // Shared logging follows the user's capture setting, and capture starts only
                    // when that setting is on.
                    global::Log.Internal.logsEnabled = logManager.CaptureLogs;
                    if (logManager.CaptureLogs)
                    {
                        logManager.StartCapture();
                    }
                }

                // The database path has to be set before the tables are initialized and the
                // database is checked, which is why these three calls come in this order.
                Messenger.Shared.DBPath.setPath.Invoke(Messenger.Environment.SystemPath.Db.Value);
                Local.setCulture(Local.getCurrentCulture());
                Messenger.Shared.Storage.Tables.init();
                Messenger.Shared.DbLayer.checkDbAndClearIfNeeded();
            }
        }

        /// <summary>
        /// Each read of `Dependency` wraps a new `FileGetByUriFunc`; `FileExistsDependency` below
        /// does the same with `FileExistsFunc`.
        /// </summary>
        public class GetFileByUriDependency : IDependency<FileGetByUriAsync>
        {
            FileGetByUriAsync IDependency<FileGetByUriAsync>.Dependency =>
                new FileGetByUriAsync(new FileGetByUriFunc());
        }

        public class FileExistsDependency : IDependency<FileExists>
        {
            FileExists IDependency<FileExists>.Dependency =>
                new FileExists(new FileExistsFunc());
        }

        public class NotificationSoundProviderDependency : IDependency<INotificationSoundProvider>
        {
            /// <summary>
            /// The list starts empty, and is read live by `NotificationSoundProvider`, so anything
            /// later assigned to this field shows up in `Sounds`.
            /// </summary>
            internal FSharpList<Tuple<string, Messenger.Shared.Storage.Types.Notification.Sound>> sound =
                FSharpList<Tuple<string, Messenger.Shared.Storage.Types.Notification.Sound>>.Empty;

            INotificationSoundProvider IDependency<INotificationSoundProvider>.Dependency =>
                new NotificationSoundProvider(this);
        }

        /// <summary>
        /// Holds the dependency object itself rather than a copy of its list, so `Sounds` always
        /// returns the field's current value.
        /// </summary>
        internal sealed class NotificationSoundProvider : INotificationSoundProvider
        {
            private readonly NotificationSoundProviderDependency provider;

            internal NotificationSoundProvider(NotificationSoundProviderDependency provider)
            {
                this.provider = provider;
            }

            FSharpList<Tuple<string, Messenger.Shared.Storage.Types.Notification.Sound>> INotificationSoundProvider.Sounds =>
                provider.sound;
        }

        public class CancelShareDependency : IDependency<ICancelShare>
        {
            ICancelShare IDependency<ICancelShare>.Dependency => new NativeCancelShare();
        }

        internal sealed class NativeCancelShare : ICancelShare
        {
            /// <summary>
            /// Ends a share by finishing the current activity; when there is no current activity
            /// (`null`), nothing happens.
            /// </summary>
            void ICancelShare.Cancel()
            {
                var activity = Static.CurrentActivity;
                if (activity != null)
                {
                    activity.Value.Finish();
                }
            }
        }

        public class DarkModeDependency : IDependency<IDarkMode>
        {
            IDarkMode IDependency<IDarkMode>.Dependency => new NoDarkMode();
        }

        /// <summary>
        /// Always reports that dark mode is unavailable.
        /// </summary>
        internal sealed class NoDarkMode : IDarkMode
        {
            bool IDarkMode.HasDarkMode()
            {
                return false;
            }
        }

        public class VideoAttributeProviderDependency : IDependency<IVideoAttributeProvider>
        {
            IVideoAttributeProvider IDependency<IVideoAttributeProvider>.Dependency =>
                new VideoAttributeProviderImpl();
        }

        public class AudioAttributeProviderDependency : IDependency<IAudioAttributeProvider>
        {
            IAudioAttributeProvider IDependency<IAudioAttributeProvider>.Dependency =>
                new AudioAttributeProviderImpl();
        }

        public partial class ShareExtensionsDependency : IDependency<IShare>
        {
            IShare IDependency<IShare>.Dependency => new ShareImplementation(this);

            /// <summary>
            /// Makes a fresh directory under the app's external files directory, named by a GUID in
            /// `"N"` format (32 hex digits, no hyphens), so files with the same name never collide.
            /// The directory and the file are both marked for deletion when the process exits. Only
            /// the path is returned; the file itself is not created here.
            /// </summary>
            internal Java.IO.File getTempFile(string name)
            {
                var dir = global::Android.App.Application.Context.GetExternalFilesDir(null);

                var tempDir = new Java.IO.File(dir, Guid.NewGuid().ToString("N"));

                tempDir.Mkdir();
                tempDir.DeleteOnExit();
                var file = new Java.IO.File(tempDir, name);
                file.DeleteOnExit();
                return file;
            }
        }

        internal sealed partial class ShareImplementation : IShare
        {
            private const string SharingOutTag = "Messenger/Dependencies/SharingOut";

            private readonly ShareExtensionsDependency shareExtensions;

            internal ShareImplementation(ShareExtensionsDependency shareExtensions)
            {
                this.shareExtensions = shareExtensions;
            }

            /// <summary>
            /// Logs one value at Trace level under the sharing tag. The format must have exactly
            /// one placeholder that takes a `T`, such as `"%A"`.
            /// </summary>
            private static void LogTrace<T>(string format, T value)
            {
                global::Log.kprintf<FSharpFunc<T, Unit>>(
                    SharingOutTag,
                    new PrintfFormat<FSharpFunc<T, Unit>, Unit, string, Unit, T>(format),
                    global::Log.LogType.Trace).Invoke(value);
            }

            /// <summary>
            /// Returns at once and does the sharing in the background. It first asks for the
            /// `WriteToDownloads` permission, and if that is refused nothing is shared. Otherwise
            /// it fetches each message's attachment, makes each one a content URI, and starts a
            /// share intent.
            /// </summary>
            void IShare.OpenShare(FSharpList<Messenger.Shared.SystemTypes.DialogMessage> dialogMessages)
            {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

                (Java.IO.File file, string mimeType) ToShareableFile(TypedShareableContent content)
                {
                    // In-memory content is written to a temp file; any content that is not
                    // `FileContent` is taken to be a `FilePath` and made shareable from that path.
                    if (content.Content is ShareableContent.FileContent fileContent)
                    {
                        return (shareExtensions.getTempFileWithContent(fileContent.Item), content.MimeType);
                    }
                    var filePath = (ShareableContent.FilePath)content.Content;
                    return (shareExtensions.getShareableFile(new Java.IO.File(filePath.Item)), content.MimeType);
                }

                FSharpAsync<Unit> StartSharing(List<IParcelable> uriList)
                {
                    LogTrace("URI list: %A", uriList);
                    var sharingIntent = new global::Android.Content.Intent();
                    sharingIntent
                        .AddFlags(ActivityFlags.NewTask)
                        .AddFlags(ActivityFlags.GrantReadUriPermission)
                        .SetType("*/*");
                    // Only the first non-empty message text is shared; the texts of the other
                    // messages are dropped.
                    var strMessage =
                        dialogMessages
                            .Where(msg => !string.IsNullOrEmpty(msg.Text))
                            .Select(msg => msg.Text)
                            .FirstOrDefault();
                    // With text, the intent is `ACTION_SEND`, which carries the text and at most
                    // the first URI. For example, messages "hi", file A and file B give "hi" plus
                    // A's URI only. Without text, the intent is `ACTION_SEND_MULTIPLE` with every
                    // URI, even when the list is empty.
                    if (strMessage != null)
                    {
                        sharingIntent.PutExtra(global::Android.Content.Intent.ExtraText, strMessage);
                        sharingIntent.SetAction(global::Android.Content.Intent.ActionSend);
                        if (uriList.Count > 0)
                        {
                            sharingIntent.PutExtra(global::Android.Content.Intent.ExtraStream, uriList[0]);
                        }
                    }
                    else
                    {
                        sharingIntent
                            .SetAction(global::Android.Content.Intent.ActionSendMultiple)
                            .PutParcelableArrayListExtra(global::Android.Content.Intent.ExtraStream, uriList);
                    }
                    // Any exception from `StartActivity`, such as when no app accepts the intent,
                    // is passed to `SharingErrorAsync` instead of escaping the async.
                    return builder.TryWith(
                        builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
                        {
                            global::Android.App.Application.Context.StartActivity(sharingIntent);
                            return builder.Zero();
                        })),
                        FSharpFunc<Exception, FSharpAsync<Unit>>.FromConverter(SharingErrorAsync));
                }

                // `None` entries (null) are messages with no shareable attachment, and they are
                // skipped. Each remaining one becomes a file and then a content URI under the
                // authority `"<package>.fileprovider"`, which must match the FileProvider that the
                // app declares.
                FSharpAsync<Unit> ShareContents(FSharpOption<TypedShareableContent>[] maybeContent)
                {
                    LogTrace("MaybeContent: %A", maybeContent);
                    var maybeIntentAndMime =
                        maybeContent
                            .Where(mc => mc != null)
                            .Select(mc => ToShareableFile(mc.Value))
                            .Select(shareable =>
                                FileProvider.GetUriForFile(
                                    global::Android.App.Application.Context,
                                    $"{(global::Android.App.Application.Context.PackageName)}.fileprovider",
                                    shareable.file));

                    LogTrace("maybeIntentAndMime: %A", maybeIntentAndMime);
                    // The URIs are copied into a `List<IParcelable>` because the multiple-send
                    // extra takes a list of parcelables; the LINQ query above is lazy and runs
                    // only in this loop.
                    var uriList = new List<IParcelable>();
                    foreach (var uri in maybeIntentAndMime)
                    {
                        uriList.Add(uri);
                    }
                    return StartSharing(uriList);
                }

                // `Delay` defers the permission request until the async is started.
                var sharing = builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
                    builder.Bind(
                        Permissions.requestPermission(Messenger.Platform.Permissions.Permission.WriteToDownloads),
                        FSharpFunc<PermissionResult, FSharpAsync<Unit>>.FromConverter(result =>
                        {
                            if (result.IsOk)
                            {
                                // A parallelism limit of 1 fetches the attachments one after
                                // another, and the results keep the order of the messages. The
                                // current client is cast to an `MtProtoClient`.
                                var mediaContents = FSharpAsync.Parallel(
                                    dialogMessages.Select(dm =>
                                        Share.tryGetShareableAttachmentAsync(
                                            dm,
                                            (MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current)),
                                    FSharpOption<int>.Some(1));
                                return builder.Bind(
                                    mediaContents,
                                    FSharpFunc<FSharpOption<TypedShareableContent>[], FSharpAsync<Unit>>.FromConverter(ShareContents));
                            }
                            return builder.Zero();
                        }))));
                // Starts the work with the default cancellation token, so the `"Exit"` trace below
                // is logged before sharing finishes.
                FSharpAsync.Start(sharing, null);
                global::Log.trace(SharingOutTag).Invoke("Exit");
            }
        }

        /// <summary>
        /// The curried AES processor: encrypt flag, key, IV, data, offset, count and output buffer.
        /// This optimized closure takes the first five arguments at once and returns an invoker
        /// that waits for the count and output buffer.
        /// </summary>
        internal sealed class AesIgeCipher : OptimizedClosures.FSharpFunc<bool, byte[], byte[], byte[], int, FSharpFunc<int, FSharpFunc<byte[], Unit>>>
        {
            public override FSharpFunc<int, FSharpFunc<byte[], Unit>> Invoke(bool encrypt, byte[] key, byte[] iv, byte[] data, int dataOffset)
            {
                return new AesIgeCipherInvoker(encrypt, key, iv, data, dataOffset);
            }
        }

        /// <summary>
        /// Captures the first five cipher arguments until the last two arrive.
        /// </summary>
        internal sealed class AesIgeCipherInvoker : OptimizedClosures.FSharpFunc<int, byte[], Unit>
        {
            private readonly bool encrypt;
            private readonly byte[] key;
            private readonly byte[] iv;
            private readonly byte[] data;
            private readonly int dataOffset;

            internal AesIgeCipherInvoker(bool encrypt, byte[] key, byte[] iv, byte[] data, int dataOffset)
            {
                this.encrypt = encrypt;
                this.key = key;
                this.iv = iv;
                this.data = data;
                this.dataOffset = dataOffset;
            }

            /// <summary>
            /// The key is checked only here, when the call is completed, not when it is partially
            /// applied; a null or empty key throws before any native work.
            /// </summary>
            public override Unit Invoke(int dataCount, byte[] output)
            {
                if (key == null || key.Length == 0)
                {
                    throw new Exception("AuthKey is zero or null");
                }
                // Processes `dataCount` bytes of `data` starting at `dataOffset` into `output`,
                // with encrypt passed as byte 1 and decrypt as byte 0.
                MtProto.NativeCrypto.ige256(data, output, (uint)dataOffset, (uint)dataCount, key, iv, encrypt ? (byte)1 : (byte)0);
                // `null` is F#'s unit value.
                return null;
            }
        }
    }
}
