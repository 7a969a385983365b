using System.Diagnostics;
using global::Xamarin.Forms;

namespace Messenger.Xamarin.BindableProperties
{
    internal static class ExtendedMediaPlayer
    {
        /// <summary>
        /// The media player's source: the path of the file to play.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(string), typeof(Messenger.Xamarin.ExtendedMediaPlayerView), null);
    }
}
