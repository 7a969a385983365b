using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.GifImage
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class GifImageModule
    {
        /// <summary>Path of the GIF file to play.</summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(string), typeof(GifImage), null);
    }

    /// <summary>
    /// Plays a GIF file; the platform renderer decodes and draws it.
    /// </summary>
    public class GifImage : View
    {
        public string Source
        {
            get => (string)GetValue(GifImageModule.SourceProperty);
            set => SetValue(GifImageModule.SourceProperty, value);
        }
    }
}
