/*
 * Declares the contracts that shared code calls for app info, audio playback, background sync,
 * dark mode, gallery picking, log capture, video previews and encoding, notification display and
 * sound, and typed key-value preferences. These are interfaces only, so they hold no state or
 * logic and just fix the shape of each call. Asynchronous work is returned as F# Async values,
 * which run only when started. Optional results use F# options, and outcomes that can fail use F#
 * Result.
 */
using System;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared.Storage.Types;

namespace Messenger.Platform;

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IAppInfo
{
    Version Version();
    string Runtime { get; }
    void SetUserId(string userId);
    /// <summary>
    /// The context is an F# option, so callers pass None when they have no context.
    /// </summary>
    void RecordException(Exception e, FSharpOption<string> context);
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IAudioPlayer : IDisposable
{
    string Source { get; }

    AudioPlayerState CurrentState { get; }
    /// <summary>
    /// The event's argument carries an AudioPlayerState, the same type that CurrentState returns.
    /// </summary>
    IEvent<FSharpHandler<AudioPlayerState>, AudioPlayerState> StateChanged { get; }

    /// <summary>
    /// Duration is optional, while Position always returns a TimeSpan.
    /// </summary>
    FSharpOption<TimeSpan> Duration { get; }
    TimeSpan Position { get; }
    void Play(string source, bool autoPlay);
    void Pause();
    void Stop();
    int NumberOfLoops { get; set; }

    void AutoDispose(IDisposable? disposable);
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IBackgroundSync
{
    void SetActive(bool value);
    /// <summary>
    /// The task reports its outcome as a Result of either BackgroundSyncSuccess or Exception.
    /// </summary>
    void SetTask(FSharpAsync<FSharpResult<BackgroundSyncSuccess, Exception>> task);
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IDarkMode
{
    bool HasDarkMode();
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IGalleryPicker
{
    FSharpAsync<FSharpList<GalleryMedia>> SelectMedia();
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface ILogManager
{
    bool CaptureLogs { get; }
    void StartCapture();
    void StopCapture();
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IMediaHelper
{
    /// <summary>
    /// The counts {1, 1} tell F# to treat the two parameters as separate curried arguments rather
    /// than one tuple.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    FSharpAsync<FSharpOption<byte[]>> CreateVideoPreview(string fileName, bool needThumbnail);
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface INotificationPresenter
{
    void Present(NotificationToPresent notificationToPresent);
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface INotificationSoundPlayer
{
    void Play(Messenger.Shared.Storage.Types.Notification.Sound sound);
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IPreferences : IDisposable
{
    /// <summary>
    /// Each Get overload takes a default of its own type, and that type selects the overload.
    /// </summary>
    bool ContainsKey(string key);
    string Get(string key, string defaultValue);
    int Get(string key, int defaultValue);
    long Get(string key, long defaultValue);
    DateTime Get(string key, DateTime defaultValue);
    bool Get(string key, bool defaultValue);

    void Set(string key, string value);
    void Set(string key, int value);
    void Set(string key, long value);
    void Set(string key, DateTime value);
    void Set(string key, bool value);

    void Remove(string key);
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface VideoEncoder
{
    /// <summary>
    /// Failure comes back as an Error string rather than a thrown exception, and progress is
    /// reported as an int through an F# function that returns unit.
    /// </summary>
    FSharpAsync<FSharpResult<string, string>> CompressToMp4(string sourcePath, string destinationPath, CancellationTokenSource cancellationTokenSource, FSharpFunc<int, Unit> notifyProgress);
}
