using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.SelveliaImage
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SelveliaImageModule
    {
        /// <summary>Path of the image file to show.</summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(string), typeof(SelveliaImage), null);
    }

    /// <summary>
    /// A zoomable full-screen image; the platform renderer shows it in a gesture image view.
    /// </summary>
    public class SelveliaImage : View
    {
        public string Source
        {
            get => (string)GetValue(SelveliaImageModule.SourceProperty);
            set => SetValue(SelveliaImageModule.SourceProperty, value);
        }
    }
}
