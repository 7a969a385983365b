/*
 * Plays a GifVideoView's source path in a muted-control VideoView centred in a RelativeLayout. The
 * native layout is built once, when the first element arrives. Playback is tied to the video
 * surface: it starts when the surface is created and stops when it is destroyed. setSource applies
 * the Source property on attach and on each change.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Views;
using Android.Widget;
using Messenger.Xamarin.GifVideo;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Renderers
{
    [System.Serializable]
    public class GifVideoRenderer : ViewRenderer<GifVideoView, RelativeLayout>, global::Android.Views.ISurfaceHolderCallback
    {
        internal VideoView gifView = null;

        protected override void OnElementChanged(ElementChangedEventArgs<GifVideoView> args)
        {
            // A null NewElement, meaning a detach, leaves everything untouched.
            if (args.NewElement != null)
            {
                // The layout is built only once; later element changes just reapply the source.
                if (Control == null)
                {
                    VideoView gifView = new VideoView(Context);

                    // A null controller means no on-screen playback controls are shown.
                    gifView.SetMediaController(null);
                    gifView.SetOnPreparedListener(new OnPreparedListner());

                    RelativeLayout mainLayout = new RelativeLayout(Context);

                    mainLayout.AddView(gifView);
                    RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    layoutParams.AddRule(LayoutRules.CenterInParent);
                    gifView.LayoutParameters = layoutParams;

                    // This renderer receives surface callbacks, which start and stop the stored
                    // view.
                    gifView.Holder.AddCallback(this);
                    // The local view is copied to the field so callbacks, setSource and Dispose
                    // can reach it.
                    this.gifView = gifView;

                    SetNativeControl(mainLayout);
                }

                setSource();
            }
        }

        protected override void OnElementPropertyChanged(Object sender, PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(sender, args);

            if (String.Equals(args.PropertyName, GifVideoModule.SourceProperty.PropertyName))
            {
                setSource();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Null-conditional, because the view exists only if an element with a null Control was
            // attached.
            gifView?.Dispose();
        }

        void global::Android.Views.ISurfaceHolderCallback.SurfaceChanged(global::Android.Views.ISurfaceHolder holder, global::Android.Graphics.Format format, int width, int height)
        {
        }

        void global::Android.Views.ISurfaceHolderCallback.SurfaceCreated(global::Android.Views.ISurfaceHolder holder)
        {
            gifView?.Start();
        }

        void global::Android.Views.ISurfaceHolderCallback.SurfaceDestroyed(global::Android.Views.ISurfaceHolder holder)
        {
            gifView?.StopPlayback();
        }

        internal void setSource()
        {
            var gifVideo = Element;

            // A null or non-string source is ignored, and the previous video path stays set.
            if (gifVideo.GetValue(GifVideoModule.SourceProperty) is string src)
            {
                gifView?.SetVideoPath(src);
            }
        }
    }
}
