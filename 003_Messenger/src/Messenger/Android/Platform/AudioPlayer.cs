/*
 * Keeps at most one Android MediaPlayer behind IAudioPlayer. Play builds and synchronously
 * prepares a new player when needed. Every state change is stored in CurrentState and then raised
 * through StateChanged. Stop and Dispose release the player, and Dispose also disposes whatever
 * AutoDispose handed over.
 */
using System;
using Android.Media;
using Messenger.Platform;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Platform
{
    /// <summary>
    /// The voice/music player: a MediaPlayer on the file being played. The state follows Play, Pause and Stop; the end of
    /// the file (the player's Completion) stops it.
    /// </summary>
    public partial class AudioPlayer : IAudioPlayer
    {
        private readonly FSharpEvent<FSharpHandler<AudioPlayerState>, AudioPlayerState> stateChanged = new FSharpEvent<FSharpHandler<AudioPlayerState>, AudioPlayerState>();
        private MediaPlayer player;
        private IDisposable owned;

        public string Source { get; private set; }

        public AudioPlayerState CurrentState { get; private set; } = AudioPlayerState.Stopped;

        public IEvent<FSharpHandler<AudioPlayerState>, AudioPlayerState> StateChanged => stateChanged.Publish;

        /// <summary>
        /// A negative player duration means no duration is known and maps to None; otherwise 1500
        /// ms becomes 1.5 seconds.
        /// </summary>
        public FSharpOption<TimeSpan> Duration => player == null || player.Duration < 0 ? null : FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(player.Duration));

        public TimeSpan Position => player == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds(player.CurrentPosition);

        public int NumberOfLoops { get; set; }

        private void SetState(AudioPlayerState state)
        {
            CurrentState = state;
            stateChanged.Trigger(this, state);
        }

        public void Play(string source, bool autoPlay)
        {
            // A new player is built only when the source differs or none exists, so Play on the
            // same source after Pause resumes the existing player.
            if (source != Source || player == null)
            {
                player?.Release();
                Source = source;
                player = new MediaPlayer();
                player.SetDataSource(source);
                player.Prepare();
                // End of playback reports Stopped but keeps the player and Source, so a later Play
                // of that source reuses it.
                player.Completion += (sender, e) => SetState(AudioPlayerState.Stopped);
            }
            // Without autoPlay the player is only prepared and the state is left as it was.
            if (autoPlay)
            {
                player.Start();
                SetState(AudioPlayerState.Playing);
            }
        }

        public void Pause()
        {
            player?.Pause();
            SetState(AudioPlayerState.Paused);
        }

        public void Stop()
        {
            player?.Release();
            player = null;
            Source = null;
            SetState(AudioPlayerState.Stopped);
        }

        public void AutoDispose(IDisposable disposable) => owned = disposable;

        public void Dispose()
        {
            player?.Release();
            owned?.Dispose();
        }
    }
}
