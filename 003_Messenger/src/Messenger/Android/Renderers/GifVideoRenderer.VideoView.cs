/*
 * Shows a GifVideo element on Android through a native VideoView. When an element is attached, it
 * gets F# function callbacks for dispose, play, stop and set-source, each acting on the VideoView
 * passed to it. A fresh VideoView then becomes the native control.
 */
namespace Messenger.Android.Renderers
{
  using global::Android.Content;
  using global::Android.Media;
  using global::Android.Widget;
  using Messenger.Xamarin.GifVideo;
  using Microsoft.FSharp.Core;
  using global::Xamarin.Forms;
  using global::Xamarin.Forms.Platform.Android;
  using AndroidView = global::Android.Views.View;

  public class GifVideoRenderer : ViewRenderer<GifVideo, VideoView>
  {
    public GifVideoRenderer(Context context)
      : base(context)
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<GifVideo> e)
    {
      base.OnElementChanged(e);

      if (e.NewElement != null)
      {
        e.NewElement.OnDispose = FuncConvert.FromAction<VideoView>(view => view.Dispose());
        // Starts playback only when the view is not already playing, so repeated play requests do
        // not restart it.
        e.NewElement.OnPlay = FuncConvert.FromAction<VideoView>(view =>
        {
          if (!view.IsPlaying)
          {
            view.Start();
          }
        });
        e.NewElement.OnStop = FuncConvert.FromAction<VideoView>(view =>
        {
          view.StopPlayback();
        });
        e.NewElement.OnSetSource = FuncConvert.FromAction<VideoView>(view =>
        {
          // Reads the source path from the element's SourceProperty when the callback runs, not
          // when it is assigned.
          view.SetVideoPath((string)this.Element.GetValue(GifVideoModule.SourceProperty));

          // Rewinds before starting so each new source plays from its beginning.
          view.SeekTo(0);
          view.Start();
        });
      }

      if (e.NewElement != null)
      {
        // Each new element gets its own VideoView.
        var view = new VideoView(Context);

        SetNativeControl(view);
      }
    }
  }
}
