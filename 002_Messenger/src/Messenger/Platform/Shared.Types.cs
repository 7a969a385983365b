using System;
using Microsoft.FSharp.Core;

namespace Messenger.Platform
{
    /// <summary>
    /// The haptic feedback the app asks the platform for.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class HapticFeedbackType
    {
        public static class Tags { public const int HapticFeedbackCommon = 0; }
        HapticFeedbackType(int tag) { Tag = tag; }
        public int Tag { get; }
        public static HapticFeedbackType HapticFeedbackCommon { get; } = new HapticFeedbackType(Tags.HapticFeedbackCommon);
    }

    /// <summary>
    /// What the platform audio player is doing.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class AudioPlayerState
    {
        public static class Tags { public const int Stopped = 0, Playing = 1, Paused = 2; }
        AudioPlayerState(int tag) { Tag = tag; }
        public int Tag { get; }
        public static AudioPlayerState Stopped { get; } = new AudioPlayerState(Tags.Stopped);
        public static AudioPlayerState Playing { get; } = new AudioPlayerState(Tags.Playing);
        public static AudioPlayerState Paused { get; } = new AudioPlayerState(Tags.Paused);
        public bool IsStopped => Tag == Tags.Stopped;
        public bool IsPlaying => Tag == Tags.Playing;
        public bool IsPaused => Tag == Tags.Paused;
    }

    /// <summary>
    /// A photo or video the gallery picker hands back (its members come with the gallery part).
    /// </summary>
    [Serializable]
    public sealed partial class GalleryMedia
    {
        public GalleryMedia(string path) { Path = path; }

        /// <summary>The picked file on the device.</summary>
        public string Path { get; }
    }

    /// <summary>
    /// A message notification for the platform to show.
    /// </summary>
    [Serializable]
    public sealed class NotificationToPresent
    {
        public NotificationToPresent(string title, string message, FSharpOption<long> peerId, FSharpOption<int> messageId, Messenger.Shared.Storage.Types.Notification.Sound sound)
        {
            Title = title;
            Message = message;
            PeerId = peerId;
            MessageId = messageId;
            Sound = sound;
        }

        public string Title { get; }
        public string Message { get; }
        public FSharpOption<long> PeerId { get; }
        public FSharpOption<int> MessageId { get; }
        public Messenger.Shared.Storage.Types.Notification.Sound Sound { get; }
    }
}
