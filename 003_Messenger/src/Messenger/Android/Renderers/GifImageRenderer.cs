/*
 * Android renderer that shows a GIF file for a GifImage element in a GifImageView. The view is
 * created and filled when an element attaches. The Source property is reloaded whenever it
 * changes.
 */
using System;
using System.ComponentModel;
using Android.Widget;
using Messenger.Xamarin.GifImage;
using Microsoft.FSharp.Core;
using PL.Droidsonroids.Gif;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Renderers
{
    [System.Serializable]
    public class GifImageRenderer : ViewRenderer<GifImage, global::Android.Views.View>
    {
        internal GifImageView gif;

        protected override void OnElementChanged(ElementChangedEventArgs<GifImage> args)
        {
            base.OnElementChanged(args);

            // On first attach OldElement is null, so a view is created. When the element is
            // replaced, Element is non-null, so a new view is created. A detach has an old element
            // but no current one, so it skips.
            if (args.OldElement == null || this.Element != null)
            {
                gif = new GifImageView(this.Context);
                fillGif();
                SetNativeControl(gif);
            }
        }

        protected override void OnElementPropertyChanged(Object o, PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(o, args);

            if (String.Equals(args.PropertyName, GifImageModule.SourceProperty.PropertyName))
            {
                fillGif();
            }
        }

        internal void fillGif()
        {
            try
            {
                var gifVideo = Element;
                // Source is cast to string and used as a file path, and GifDrawable decodes that
                // file.
                var gifDrawable = new GifDrawable(new Java.IO.File((string)gifVideo.GetValue(GifImageModule.SourceProperty)));
                gif.SetImageDrawable(gifDrawable);

            }
            catch (Exception e)
            {
                // A failed cast or load is logged at error level with %O formatting, and the view
                // keeps its previous drawable.
                global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/GifImageRenderer", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("%O"), global::Log.LogType.Error).Invoke(e);
            }
        }
    }
}
