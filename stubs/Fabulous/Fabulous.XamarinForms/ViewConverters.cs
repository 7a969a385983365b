// Fabulous replacement: turns F# callbacks into the Xamarin.Forms event handlers the attributes hold.
using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.XamarinForms
{
    public static partial class ViewConverters
    {
        /// <summary>Completed of an Editor (or any InputView): the callback gets the text.</summary>
        public static EventHandler makeEditorCompletedEventHandler(FSharpFunc<string, Unit> f) =>
            (sender, _) => f.Invoke((sender as InputView)?.Text);

        public static EventHandler makeEntryCompletedEventHandler(FSharpFunc<string, Unit> f) =>
            (sender, _) => f.Invoke((sender as InputView)?.Text);

        /// <summary>SizeChanged: the callback gets the new (width, height).</summary>
        public static EventHandler makeVisualElementSizeChangedEventHandler(FSharpFunc<Tuple<double, double>, Unit> f) =>
            (sender, _) =>
            {
                var e = (VisualElement)sender;
                f.Invoke(Tuple.Create(e.Width, e.Height));
            };
    }
}
