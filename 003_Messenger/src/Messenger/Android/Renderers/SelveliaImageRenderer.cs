/*
 * Shows an image file from a local path in a gesture-enabled image view and forwards taps on it to
 * the element's Xamarin.Forms tap recognizers. The renderer is itself the view's click listener.
 * It reloads the drawable whenever the Source property changes, and it logs load failures instead
 * of throwing them.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Com.Zalderen.Gestures.Views;
using Microsoft.FSharp.Core;
using Messenger.Xamarin.SelveliaImage;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Renderers
{
    public class SelveliaImageRenderer : ViewRenderer<SelveliaImage, View>, View.IOnClickListener
    {
        internal GestureImageView imageView;

        public SelveliaImageRenderer(Context context) : base(context)
        {
            // When OnElementChanged runs with an element present, it builds another view from the
            // renderer's Context and makes that one the native control.
            imageView = new Selvelia.Messenger.SelveliaImageView(context);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<SelveliaImage> args)
        {
            base.OnElementChanged(args);
            // This holds on the first attach and whenever a new element is present, so each new
            // element gets a fresh view. It is false only when an old element is removed and no
            // new one arrives.
            if (args.OldElement == null || Element != null)
            {
                imageView = new Selvelia.Messenger.SelveliaImageView(Context);
                imageView.SetOnClickListener(this);
                setImage();
                SetNativeControl(imageView);
            }
        }

        protected override void OnElementPropertyChanged(object o, PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(o, args);
            if (string.Equals(args.PropertyName, SelveliaImageModule.SourceProperty.PropertyName))
            {
                setImage();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (Control != null && disposing)
            {
                // Unregistering stops the view from holding a reference back to this renderer.
                imageView.SetOnClickListener(null);
                imageView = null;
            }

            base.Dispose(disposing);
        }

        void View.IOnClickListener.OnClick(View v)
        {
            var gestureRecognizers = Element.GestureRecognizers;
            // Only TapGestureRecognizer entries are acted on; the element's other recognizers are
            // ignored.
            foreach (var gestureRecognizer in gestureRecognizers)
            {
                // The tap reaches the page's handler as Xamarin.Forms' own tap would.
                if (gestureRecognizer is global::Xamarin.Forms.TapGestureRecognizer tap)
                    tap.SendTapped(Element);
            }
        }

        internal void setImage()
        {
            try
            {
                var source = Element.GetValue(SelveliaImageModule.SourceProperty);
                // The Source value is cast to string and read as a file path. A source that is not
                // a string throws here and is caught below.
                var drawable = Drawable.CreateFromPath((string)source);
                imageView.SetImageDrawable(drawable);
            }
            catch (Exception ex)
            {
                // The exception is logged at Error level under this renderer's tag, and the view
                // keeps whatever drawable it had before.
                global::Log.kprintf<FSharpFunc<Exception, Unit>>(
                    "Messenger/Android/SelveliaImageRenderer",
                    new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("%O"),
                    global::Log.LogType.Error).Invoke(ex);
            }
        }
    }
}
