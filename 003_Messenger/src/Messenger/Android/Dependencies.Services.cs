/*
 * Fits Android services to the shared platform interfaces. Each public Dependency class implements
 * IDependency<T> explicitly. Most of them build a new implementation every time Dependency is
 * read; the audio player, audio manager and recorder come from static fields instead. Preferences
 * are kept in SharedPreferences, errors go to Firebase Crashlytics, captured logs go to a file,
 * and background sync is handed to BackgroundSyncModule. Two small F# function classes at the end
 * expose a file lookup by uri and a check that a file exists.
 */
using System;
using System.IO;
using System.Threading;
using Android.Content;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Platform;
using Messenger.Platform.Dependency;
using StreamResult = Microsoft.FSharp.Core.FSharpResult<System.IO.Stream, System.Exception>;

namespace Messenger.Android
{
    /// <summary>
    /// The platform services Dependencies.init registers, each over Android.
    /// </summary>
    public static partial class Dependencies
    {
        public class PreferencesDependency : IDependency<IPreferences>
        {
            /// <summary>
            /// A new instance per read costs little, because all of its state lives in the static
            /// store.
            /// </summary>
            IPreferences IDependency<IPreferences>.Dependency => new SharedPreferencesStore();
        }

        /// <summary>
        /// The app's SharedPreferences; a DateTime is kept as its binary form.
        /// </summary>
        internal sealed class SharedPreferencesStore : IPreferences
        {
            /// <summary>
            /// Static, so every SharedPreferencesStore reads and writes the same preferences.
            /// </summary>
            private static readonly Messenger.Android.Platform.Preferences store = new Messenger.Android.Platform.Preferences();

            /// <summary>
            /// Read from store.prefs.Value on every access instead of being cached in this class.
            /// </summary>
            private static ISharedPreferences Prefs => store.prefs.Value;

            public bool ContainsKey(string key) => Prefs.Contains(key);
            public string Get(string key, string defaultValue) => Prefs.GetString(key, defaultValue);
            public int Get(string key, int defaultValue) => Prefs.GetInt(key, defaultValue);
            public long Get(string key, long defaultValue) => Prefs.GetLong(key, defaultValue);
            /// <summary>
            /// The Contains check returns defaultValue for a missing key, so the 0 placeholder is
            /// never decoded. Otherwise the stored long goes back through FromBinary: Set(k, t)
            /// stores t.ToBinary(), and Get(k, d) returns DateTime.FromBinary of that long, which
            /// keeps t's Kind.
            /// </summary>
            public DateTime Get(string key, DateTime defaultValue) => Prefs.Contains(key) ? DateTime.FromBinary(Prefs.GetLong(key, 0)) : defaultValue;
            public bool Get(string key, bool defaultValue) => Prefs.GetBoolean(key, defaultValue);
            /// <summary>
            /// Each setter opens its own editor and calls Apply, which queues the disk write
            /// without reporting a result, so failures are not seen here.
            /// </summary>
            public void Set(string key, string value) => store.edit().PutString(key, value).Apply();
            public void Set(string key, int value) => store.edit().PutInt(key, value).Apply();
            public void Set(string key, long value) => store.edit().PutLong(key, value).Apply();
            public void Set(string key, DateTime value) => store.edit().PutLong(key, value.ToBinary()).Apply();
            public void Set(string key, bool value) => store.edit().PutBoolean(key, value).Apply();
            public void Remove(string key) => store.edit().Remove(key).Apply();
            /// <summary>
            /// Nothing to release, since the preferences object is static and shared.
            /// </summary>
            public void Dispose() { }
        }

        public class AudioPlayerDependency : IDependency<IAudioPlayer>
        {
            // One player for the app: the audio panel asks for it at every message (play, pause, the progress ticks).
            static readonly IAudioPlayer player = new Messenger.Android.Platform.AudioPlayer();
            IAudioPlayer IDependency<IAudioPlayer>.Dependency => player;
        }

        public class AppInfoDependency : IDependency<IAppInfo>
        {
            IAppInfo IDependency<IAppInfo>.Dependency => new AppInfo();
        }

        /// <summary>
        /// The app's version and crash reporting (Crashlytics).
        /// </summary>
        internal sealed class AppInfo : IAppInfo
        {
            /// <summary>
            /// The version comes from the assembly that contains AppInfo.
            /// </summary>
            public Version Version() => typeof(AppInfo).Assembly.GetName().Version;

            public string Runtime => "Android";

            public void SetUserId(string userId) => global::Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetUserId(userId);

            public void RecordException(Exception e, FSharpOption<string> context)
            {
                var crashlytics = global::Firebase.Crashlytics.FirebaseCrashlytics.Instance;
                // A null option is F# None, so a context line is logged only when one is given,
                // and it is logged before the exception is recorded.
                if (context != null)
                    crashlytics.Log(context.Value);
                // The .NET exception is wrapped in a Java Throwable whose message is e.ToString(),
                // so its type, message and stack trace reach Crashlytics as text.
                crashlytics.RecordException(new Java.Lang.Throwable(e.ToString()));
            }
        }

        public class LogManagerDependency : IDependency<ILogManager>
        {
            ILogManager IDependency<ILogManager>.Dependency => new LogCapture();
        }

        /// <summary>
        /// Log capture follows the config's CaptureLogs; captured lines go to logs/messenger.log in the app's files.
        /// </summary>
        internal sealed class LogCapture : ILogManager
        {
            /// <summary>
            /// Static, so there is one subscription across all LogCapture instances. StartCapture
            /// returns early while it is set, and StopCapture clears it so capture can start again.
            /// </summary>
            private static IDisposable subscription;

            /// <summary>
            /// False while no config has been loaded.
            /// </summary>
            public bool CaptureLogs => Messenger.Shared.Config.Current != null && Messenger.Shared.Config.Current.CaptureLogs;

            public void StartCapture()
            {
                if (subscription != null)
                    return;
                var dir = System.IO.Path.Combine(global::Android.App.Application.Context.FilesDir.Path, "logs");
                // CreateDirectory does nothing when the folder already exists, so a second start
                // does not fail here.
                Directory.CreateDirectory(dir);
                var path = System.IO.Path.Combine(dir, "messenger.log");
                // Each entry becomes one line: the local time in round-trip format, then the log
                // type, the second item, a colon and the third item.
                subscription = global::Log.logStream.Sub(FSharpFunc<Tuple<global::Log.LogType, string, string>, Unit>.FromConverter(entry =>
                {
                    // Locks on the path string captured by this closure, so two entries written at
                    // once cannot mix within the file.
                    lock (path)
                        System.IO.File.AppendAllText(path, $"{DateTime.Now:O} {entry.Item1} {entry.Item2}: {entry.Item3}{System.Environment.NewLine}");
                    return null;
                }));
            }

            public void StopCapture()
            {
                // Does nothing when no capture is running. Clearing the field lets the next
                // StartCapture subscribe again.
                subscription?.Dispose();
                subscription = null;
            }
        }

        public class MediaHelperDependency : IDependency<IMediaHelper>
        {
            IMediaHelper IDependency<IMediaHelper>.Dependency => new MediaHelper();
        }

        /// <summary>
        /// A video's preview is its thumbnail as JPEG bytes (ThumbnailCompression).
        /// </summary>
        internal sealed class MediaHelper : IMediaHelper
        {
            public FSharpAsync<FSharpOption<byte[]>> CreateVideoPreview(string fileName, bool needThumbnail)
            {
                // Delay puts off the thumbnail work until the returned async is run.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ThumbnailCompression.VideoThumbnailAsync(fileName));
            }
        }

        public class UserInteractionsDependency : IDependency<IUserInteractions>
        {
            IUserInteractions IDependency<IUserInteractions>.Dependency => new UserInteractions();
        }

        /// <summary>
        /// Haptic feedback goes to the current activity's window view.
        /// </summary>
        internal sealed class UserInteractions : IUserInteractions
        {
            public void PerformHapticFeedback(HapticFeedbackType p0)
            {
                var activity = Static.CurrentActivity;
                // CurrentActivity is an F# option, and null means None, so with no activity, or no
                // DecorView, nothing happens. Every feedback type is played as KeyboardTap.
                if (activity != null)
                    activity.Value.Window.DecorView?.PerformHapticFeedback(global::Android.Views.FeedbackConstants.KeyboardTap);
            }
        }

        public class NotificationPresenterDependency : IDependency<INotificationPresenter>
        {
            INotificationPresenter IDependency<INotificationPresenter>.Dependency => new NotificationPresenter();
        }

        public class BackgroundSyncDependency : IDependency<IBackgroundSync>
        {
            IBackgroundSync IDependency<IBackgroundSync>.Dependency => new BackgroundSync();
        }

        /// <summary>
        /// The background sync alarm (BackgroundSyncModule) wakes BackgroundBroadcastReceiver, which runs the task set here.
        /// </summary>
        internal sealed class BackgroundSync : IBackgroundSync
        {
            public void SetActive(bool value) => Messenger.Android.Platform.BackgroundSyncModule.setActive(value, typeof(Messenger.Android.Platform.BackgroundBroadcastReceiver));

            /// <summary>
            /// Only stores the async without running it; a later call replaces the task stored
            /// before.
            /// </summary>
            public void SetTask(FSharpAsync<FSharpResult<BackgroundSyncSuccess, Exception>> task) => Messenger.Android.Platform.BackgroundSyncModule.currentTask = task;
        }

        public class VideoEncoderDependency : IDependency<VideoEncoder>
        {
            VideoEncoder IDependency<VideoEncoder>.Dependency => new CopyVideoEncoder();
        }

        /// <summary>
        /// The host has no hardware encoder: the video is sent as it is, copied to the destination.
        /// </summary>
        internal sealed class CopyVideoEncoder : VideoEncoder
        {
            /// <summary>
            /// The copy happens when the returned async runs. The last argument of File.Copy is
            /// true, so an existing destination is overwritten. Any exception, such as a missing
            /// source, comes back as Error with its message instead of being thrown.
            /// </summary>
            public FSharpAsync<FSharpResult<string, string>> CompressToMp4(string sourcePath, string destinationPath, CancellationTokenSource cancellationTokenSource, FSharpFunc<int, Unit> notifyProgress)
            {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpResult<string, string>>>.FromConverter(_ =>
                {
                    try
                    {
                        System.IO.File.Copy(sourcePath, destinationPath, true);
                        // Progress is reported once, as 100, after the copy. If notifyProgress
                        // throws, the result is Error even though the file was already copied.
                        notifyProgress.Invoke(100);
                        return builder.Return(FSharpResult<string, string>.NewOk(destinationPath));
                    }
                    catch (Exception e)
                    {
                        return builder.Return(FSharpResult<string, string>.NewError(e.Message));
                    }
                }));
            }
        }

        public class PlatformEmojiCheckerDependency : IDependency<Messenger.Platform.Emoji.IEmojiChecker>
        {
            Messenger.Platform.Emoji.IEmojiChecker IDependency<Messenger.Platform.Emoji.IEmojiChecker>.Dependency =>
                new Messenger.Android.Platform.Emoji.PlatformEmojiChecker();
        }

        public class PlatformKeyboardDependency : IDependency<Messenger.Platform.Keyboard.IPlatformKeyboard>
        {
            Messenger.Platform.Keyboard.IPlatformKeyboard IDependency<Messenger.Platform.Keyboard.IPlatformKeyboard>.Dependency =>
                new Messenger.Android.Platform.Keyboard.PlatformKeyboard();
        }

        public class PlatformNativeNotificationSettingsDependency : IDependency<Messenger.Platform.NativeNotificationSettings.INativeNotificationSettings>
        {
            Messenger.Platform.NativeNotificationSettings.INativeNotificationSettings IDependency<Messenger.Platform.NativeNotificationSettings.INativeNotificationSettings>.Dependency =>
                new NativeNotificationSettings.PlatformNativeNotificationSettings();
        }

        public class AudioManagerDependency : IDependency<Messenger.Platform.AudioManager.AudioManagerImpl>
        {
            /// <summary>
            /// Hands out the shared static impl rather than building a new object.
            /// </summary>
            Messenger.Platform.AudioManager.AudioManagerImpl IDependency<Messenger.Platform.AudioManager.AudioManagerImpl>.Dependency =>
                Messenger.Android.Platform.AudioManager.impl;
        }

        public class AudioRecorderDependency : IDependency<Messenger.Platform.AudioRecorder.Api>
        {
            /// <summary>
            /// Hands out the shared RecorderApi value of RecorderState.
            /// </summary>
            Messenger.Platform.AudioRecorder.Api IDependency<Messenger.Platform.AudioRecorder.Api>.Dependency =>
                Messenger.Android.Platform.RecorderState.RecorderApi;
        }

        public class PlatformAddressBookContactsDependency : IDependency<Messenger.Platform.AddressBookContacts.IAddressBookContacts>
        {
            Messenger.Platform.AddressBookContacts.IAddressBookContacts IDependency<Messenger.Platform.AddressBookContacts.IAddressBookContacts>.Dependency =>
                new PlatformAddressBookContacts();
        }

        /// <summary>
        /// No member of IAddressBookContacts is called by the shared code.
        /// </summary>
        internal sealed class PlatformAddressBookContacts : Messenger.Platform.AddressBookContacts.IAddressBookContacts
        {
        }

        public class SystemNavigationDependency : IDependency<ISystemNavigation>
        {
            ISystemNavigation IDependency<ISystemNavigation>.Dependency => new SystemNavigation();
        }

        /// <summary>
        /// No member of ISystemNavigation is called by the shared code.
        /// </summary>
        internal sealed class SystemNavigation : ISystemNavigation
        {
        }

        public class FileSystemDependency : IDependency<IFileSystem>
        {
            IFileSystem IDependency<IFileSystem>.Dependency => new AppFileSystem();
        }

        /// <summary>
        /// No member of IFileSystem is called by the shared code.
        /// </summary>
        internal sealed class AppFileSystem : IFileSystem
        {
        }

        public class ActionSheetDependency : IDependency<IActionSheet>
        {
            IActionSheet IDependency<IActionSheet>.Dependency => new ActionSheet();
        }

        /// <summary>
        /// No member of IActionSheet is called by the shared code.
        /// </summary>
        internal sealed class ActionSheet : IActionSheet
        {
        }

        public class NotificationSoundPlayerDependency : IDependency<INotificationSoundPlayer>
        {
            INotificationSoundPlayer IDependency<INotificationSoundPlayer>.Dependency => new Messenger.Android.Platform.NotificationSoundPlayer();
        }

        /// <summary>
        /// No member of IVideoAttributeProvider is called by the shared code.
        /// </summary>
        internal sealed class VideoAttributeProviderImpl : IVideoAttributeProvider
        {
        }

        /// <summary>
        /// No member of IAudioAttributeProvider is called by the shared code.
        /// </summary>
        internal sealed class AudioAttributeProviderImpl : IAudioAttributeProvider
        {
        }

        public class ViewDisposerDependency : IDependency<IViewDisposer>
        {
            IViewDisposer IDependency<IViewDisposer>.Dependency => new ViewDisposer();
        }

        /// <summary>
        /// Disposing a page's renderer frees the renderers made for its children as well.
        /// </summary>
        internal sealed class ViewDisposer : IViewDisposer
        {
            public void DisposeRenderer(global::Xamarin.Forms.Page page)
            {
                // GetRenderer gives null for a page that has no renderer, and then nothing is
                // disposed.
                global::Xamarin.Forms.Platform.Android.Platform.GetRenderer(page)?.Dispose();
            }
        }

        internal sealed class FileGetByUriFunc : FSharpFunc<string, FSharpAsync<StreamResult>>
        {
            /// <summary>
            /// Wraps getFileStreamByUriAsync of Dependencies as an F# function value, so it can be
            /// passed where a function from uri to async stream result is expected.
            /// </summary>
            public override FSharpAsync<StreamResult> Invoke(string uri) => getFileStreamByUriAsync(uri);
        }

        internal sealed class FileExistsFunc : FSharpFunc<string, bool>
        {
            /// <summary>
            /// File.Exists does not throw: it gives false for null, for a directory, or for a path
            /// it cannot reach.
            /// </summary>
            public override bool Invoke(string path) => System.IO.File.Exists(path);
        }
    }
}
