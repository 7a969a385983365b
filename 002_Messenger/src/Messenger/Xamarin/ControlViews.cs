using System;
using System.Linq;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger.Xamarin
{
    /// <summary>
    /// The app's own controls (Digest, GifImage, SelveliaImage) for C# views: their Fabulous builders take every argument
    /// (F# optional arguments), so these pass the few that are named and leave the rest None.
    /// </summary>
    public static class ControlViews
    {
        static ViewElement Call(Type builders, string name, params (string, object)[] args)
        {
            var method = builders.GetMethod(name);
            var parameters = method.GetParameters();
            var values = new object[parameters.Length];
            foreach (var (arg, value) in args)
                values[Array.FindIndex(parameters, p => p.Name == arg)] = value;
            return (ViewElement)method.Invoke(null, values);
        }

        static FSharpOption<FSharpList<ViewElement>> Taps(FSharpFunc<Unit, Unit> onTap) => onTap == null ? null
            : FSharpOption<FSharpList<ViewElement>>.Some(ListModule.OfSeq(new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(onTap) }));

        /// <summary>The Digest tab's content: the news and sport widgets of the user.</summary>
        public static ViewElement Digest(int userId, string phone, string newsBackendUrl, string sportBackendUrl, FSharpFunc<bool, Unit> topBarAction) =>
            Call(typeof(Fabulous.Messenger.Digest.DigestExtensions), "CreateDigest", ("userId", FSharpOption<int>.Some(userId)), ("phone", FSharpOption<string>.Some(phone ?? "")),
                ("newsBackendUrl", FSharpOption<string>.Some(newsBackendUrl)), ("sportBackendUrl", FSharpOption<string>.Some(sportBackendUrl)),
                ("topBarAction", FSharpOption<FSharpFunc<bool, Unit>>.Some(topBarAction)));

        /// <summary>A GIF file played; a tap runs onTap.</summary>
        public static ViewElement GifImage(string path, FSharpFunc<Unit, Unit> onTap, double height) =>
            Call(typeof(Fabulous.Messenger.GifImage.GifImageExtensions), "GifImage", ("source", FSharpOption<string>.Some(path)), ("gestureRecognizers", Taps(onTap)),
                ("height", FSharpOption<double>.Some(height)));

        /// <summary>An image file in the zoomable view; a tap runs onTap.</summary>
        public static ViewElement SelveliaImage(string path, FSharpFunc<Unit, Unit> onTap) =>
            Call(typeof(Fabulous.Messenger.SelveliaImage.SelveliaImageExtensions), "CreateImage", ("source", FSharpOption<string>.Some(path)), ("gestureRecognizers", Taps(onTap)));
    }
}
