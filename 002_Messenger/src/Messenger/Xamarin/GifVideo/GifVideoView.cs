using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.GifVideo
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class GifVideoModule
    {
        /// <summary>Path of the silent looping video (a GIF sent as video).</summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(string), typeof(GifVideoView), null);
    }

    /// <summary>
    /// Plays a GIF that was sent as a video, silent and looping; the platform renderer plays it.
    /// </summary>
    public class GifVideoView : View
    {
        public string Source
        {
            get => (string)GetValue(GifVideoModule.SourceProperty);
            set => SetValue(GifVideoModule.SourceProperty, value);
        }
    }
}
