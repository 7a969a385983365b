// Octane.Xamarin.Forms.VideoPlayer replacement: a video player control; the platform side plays Source and
// follows the Play/Pause/Stop requests through State.
using Xamarin.Forms;
using Octane.Xamarin.Forms.VideoPlayer.Constants;

namespace Octane.Xamarin.Forms.VideoPlayer
{
    /// <summary>
    /// Play, Pause and Stop only set State, and Source, FillMode (default ResizeAspect) and
    /// AutoPlay (default true) are plain bindable values with no playback of their own.
    /// </summary>
    public enum PlayerState { Idle, Playing, Paused, Stopped }

    public partial class VideoPlayer : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(VideoSource), typeof(VideoPlayer), null);
        public static readonly BindableProperty FillModeProperty = BindableProperty.Create(nameof(FillMode), typeof(FillMode), typeof(VideoPlayer), FillMode.ResizeAspect);
        public static readonly BindableProperty AutoPlayProperty = BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(VideoPlayer), true);
        public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State), typeof(PlayerState), typeof(VideoPlayer), PlayerState.Idle);

        public VideoSource Source { get => (VideoSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public FillMode FillMode { get => (FillMode)GetValue(FillModeProperty); set => SetValue(FillModeProperty, value); }
        public bool AutoPlay { get => (bool)GetValue(AutoPlayProperty); set => SetValue(AutoPlayProperty, value); }
        public PlayerState State { get => (PlayerState)GetValue(StateProperty); set => SetValue(StateProperty, value); }

        public void Play() => State = PlayerState.Playing;
        public void Pause() => State = PlayerState.Paused;
        public void Stop() => State = PlayerState.Stopped;
    }
}
