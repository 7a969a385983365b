/*
 * Renders the media-player element on Android with ExoPlayer. One SimpleExoPlayer is held in a
 * static field and shared by every renderer instance, while each renderer owns its own PlayerView
 * bound to that player. When the element is attached or its Source property changes, init creates
 * whatever is missing, the view is installed as the native control if it isn't already, and play
 * prepares a progressive media source from the Source file path. Disposing stops the shared player
 * and clears keep-screen-on. Taps are passed to the element's gesture recognizers.
 */
#nullable disable
namespace Messenger.Android.Xamarin.Renderers
{
  using System;
  using global::Android.Content;
  using Com.Google.Android.Exoplayer2;
  using Com.Google.Android.Exoplayer2.Source;
  using Com.Google.Android.Exoplayer2.Upstream;
  using Com.Google.Android.Exoplayer2.UI;
  using Com.Google.Android.Exoplayer2.Util;
  using Java.IO;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using global::Xamarin.Forms;
  using global::Xamarin.Forms.Platform.Android;
  using ExtendedMediaPlayer = global::Messenger.Xamarin.ExtendedMediaPlayerView;
  using static global::Messenger.Xamarin.ExtendedMediaPlayer;
  using static global::Messenger.Android.Xamarin.Renderers.RendererStatics;

  [Serializable]
  public class ExtendedMediaPlayerRenderer : ViewRenderer<ExtendedMediaPlayer, PlayerView>, global::Android.Views.View.IOnClickListener
  {
    internal Context ctx;

    /// <summary>
    /// Static, so a renderer created later reuses the same player. Stopping it in Dispose also
    /// stops playback for any other renderer bound to it.
    /// </summary>
    internal static SimpleExoPlayer player;

    internal PlayerView playerView;

    internal static int staticInitLevel;

    public ExtendedMediaPlayerRenderer(Context ctx) : base(ctx)
    {
      this.ctx = ctx;
    }

    protected override void OnElementChanged(ElementChangedEventArgs<ExtendedMediaPlayer> e)
    {
      global::Messenger.Android.Xamarin.Renderers.ExtendedMediaPlayerRenderer extendedMediaPlayerRenderer = this;
      base.OnElementChanged(e);
      ExtendedMediaPlayer oldElement = e.OldElement;
      // The element is being detached (old element set, new one null), so there is nothing to set
      // up and no player is created.
      if (!ReferenceEquals((object) oldElement, (object) null) && ReferenceEquals((object) e.NewElement, (object) null))
        return;
      if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<PlayerView>(extendedMediaPlayerRenderer.playerView, (PlayerView) null))
        extendedMediaPlayerRenderer.init();
      PlayerView control = this.Control;
      PlayerView playerView = extendedMediaPlayerRenderer.playerView;
      // The view is installed only when it differs from the current control, so repeated changes
      // don't reset the same native view.
      if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<PlayerView>(control, playerView))
        this.SetNativeControl(extendedMediaPlayerRenderer.playerView);
      extendedMediaPlayerRenderer.play();
    }

    protected override void OnElementPropertyChanged(object o, System.ComponentModel.PropertyChangedEventArgs args)
    {
      global::Messenger.Android.Xamarin.Renderers.ExtendedMediaPlayerRenderer extendedMediaPlayerRenderer = this;
      base.OnElementPropertyChanged(o, args);
      // Only a Source change needs a reload. Other properties get the base handling only.
      if (!string.Equals(args.PropertyName, Messenger.Xamarin.ExtendedMediaPlayer.ExtendedMediaPlayerModule.Source.PropertyName))
        return;
      if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<PlayerView>(extendedMediaPlayerRenderer.playerView, (PlayerView) null))
        extendedMediaPlayerRenderer.init();
      PlayerView control = this.Control;
      PlayerView playerView = extendedMediaPlayerRenderer.playerView;
      if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<PlayerView>(control, playerView))
        this.SetNativeControl(extendedMediaPlayerRenderer.playerView);
      extendedMediaPlayerRenderer.play();
    }

    protected override void Dispose(bool disposing)
    {
      PlayerView control = this.Control;
      // Runs only on explicit disposal with a control installed. The static player is stopped but
      // kept, so a later renderer's init takes the player-exists branch and builds just a new
      // view.
      if (!ReferenceEquals((object) control, (object) null) && disposing)
      {
        control = this.playerView;
        if (!ReferenceEquals((object) control, (object) null))
          ((global::Android.Views.View) this.playerView).KeepScreenOn = false;
        ((BasePlayer) ExtendedMediaPlayerRenderer.player).Stop();
      }
      base.Dispose(disposing);
    }

    void global::Android.Views.View.IOnClickListener.OnClick(global::Android.Views.View view)
    {
      global::Messenger.Android.Xamarin.Renderers.ExtendedMediaPlayerRenderer extendedMediaPlayerRenderer = this;
      // Each gesture recognizer on the element is handed to GestureRecognizerHandler in turn. If
      // the element has none, the click does nothing.
      SeqModule.Iterate<IGestureRecognizer>((FSharpFunc<IGestureRecognizer, Unit>) new GestureRecognizerHandler(this), (System.Collections.Generic.IEnumerable<IGestureRecognizer>) ((global::Xamarin.Forms.View) extendedMediaPlayerRenderer.Element).GestureRecognizers);
    }

    internal void init()
    {
      SimpleExoPlayer player = ExtendedMediaPlayerRenderer.player;
      PlayerView playerView = this.playerView;
      // Three cases: if both exist, nothing is done; if only the player exists (created by another
      // renderer), only a view for this renderer is built; if neither exists, the player is built
      // and then the view.
      if (player != null && playerView != null)
        return;
      if (player != null)
      {
        this.playerView = new PlayerView(ctx)
        {
          Player = (IPlayer) player
        };
        ((global::Android.Views.View) this.playerView).KeepScreenOn = true;
      }
      else
      {
        if (playerView != null)
          return;
        ExtendedMediaPlayerRenderer.player = new SimpleExoPlayer.Builder(ctx).Build();
        ExtendedMediaPlayerRenderer.player.SetWakeMode(2);
        ((BasePlayer) ExtendedMediaPlayerRenderer.player).PlayWhenReady = true;
        this.playerView = new PlayerView(this.ctx)
        {
          Player = (IPlayer) ExtendedMediaPlayerRenderer.player
        };
        ((global::Android.Views.View) this.playerView).KeepScreenOn = true;
      }
    }

    internal void play()
    {
      try
      {
        // Source is read as a local file path and wrapped as a file URI. Any exception from
        // building the URI or preparing the source lands in the catch below.
        global::Android.Net.Uri androidUri = global::Android.Net.Uri.FromFile(new File((string) ((BindableObject) this.Element).GetValue(ExtendedMediaPlayerModule.Source)));
        if (!ReferenceEquals((object) androidUri, (object) null))
        {
          DefaultDataSourceFactory dataSourceFactory = new DefaultDataSourceFactory(this.ctx, Util.GetUserAgent(this.ctx, "app-name"));
          ProgressiveMediaSource.Factory factory = new ProgressiveMediaSource.Factory((IDataSourceFactory) dataSourceFactory);
          // Prepare loads the new source into the shared player, so the latest Source from any
          // renderer is what plays.
          ExtendedMediaPlayerRenderer.player.Prepare(factory.CreateMediaSource(androidUri));
        }
      }
      catch (System.Exception ex)
      {
        // The exception is logged at Error level under this renderer's tag and not rethrown, so a
        // bad source doesn't break element updates.
        global::Log.kprintf<FSharpFunc<System.Exception, Unit>>("Messenger/Android/ExtendedMediaPlayerRenderer", (PrintfFormat<FSharpFunc<System.Exception, Unit>, Unit, string, Unit>) new PrintfFormat<FSharpFunc<System.Exception, Unit>, Unit, string, Unit, System.Exception>("%O"), global::Log.LogType.Error).Invoke(ex);
      }
    }
  }
}
