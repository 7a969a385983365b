using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.BarsProgressBar
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class BarsProgressBarModule
    {
        /// <summary>The bar heights of a voice message's waveform, one byte per bar.</summary>
        public static readonly BindableProperty BarsProperty = BindableProperty.Create("Bars", typeof(byte[]), typeof(ProgressBarTarget), new byte[0]);
    }

    /// <summary>
    /// A progress bar drawn as a row of bars (a voice message's waveform).
    /// </summary>
    public class ProgressBarTarget : ProgressBar
    {
        public byte[] Bars
        {
            get => (byte[])GetValue(BarsProgressBarModule.BarsProperty);
            set => SetValue(BarsProgressBarModule.BarsProperty, value);
        }
    }
}
