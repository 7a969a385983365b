using Xamarin.Forms;

namespace Messenger.Xamarin
{
    /// <summary>
    /// Plays a video or audio file; the platform renderer plays it. Its source property is
    /// ExtendedMediaPlayer.ExtendedMediaPlayerModule.Source.
    /// </summary>
    public class ExtendedMediaPlayerView : View
    {
        public string Source
        {
            get => (string)GetValue(ExtendedMediaPlayer.ExtendedMediaPlayerModule.Source);
            set => SetValue(ExtendedMediaPlayer.ExtendedMediaPlayerModule.Source, value);
        }
    }
}
