using System;
using System.Diagnostics;
using Messenger.Platform;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Platform
{
    /// <summary>
    /// The voice/music player. The host has no speaker, so playing only runs the clock: the state and
    /// the position follow Play, Pause and Stop as they would on the device.
    /// </summary>
    public partial class AudioPlayer : IAudioPlayer
    {
        private readonly FSharpEvent<FSharpHandler<AudioPlayerState>, AudioPlayerState> stateChanged = new FSharpEvent<FSharpHandler<AudioPlayerState>, AudioPlayerState>();
        private readonly Stopwatch clock = new Stopwatch();
        private IDisposable owned;

        public string Source { get; private set; }

        public AudioPlayerState CurrentState { get; private set; } = AudioPlayerState.Stopped;

        public IEvent<FSharpHandler<AudioPlayerState>, AudioPlayerState> StateChanged => stateChanged.Publish;

        public FSharpOption<TimeSpan> Duration => null;

        public TimeSpan Position => clock.Elapsed;

        public int NumberOfLoops { get; set; }

        private void SetState(AudioPlayerState state)
        {
            CurrentState = state;
            stateChanged.Trigger(this, state);
        }

        public void Play(string source, bool autoPlay)
        {
            if (source != Source)
            {
                Source = source;
                clock.Reset();
            }
            if (autoPlay)
            {
                clock.Start();
                SetState(AudioPlayerState.Playing);
            }
        }

        public void Pause()
        {
            clock.Stop();
            SetState(AudioPlayerState.Paused);
        }

        public void Stop()
        {
            clock.Reset();
            SetState(AudioPlayerState.Stopped);
        }

        public void AutoDispose(IDisposable disposable) => owned = disposable;

        public void Dispose()
        {
            clock.Stop();
            owned?.Dispose();
        }
    }
}
