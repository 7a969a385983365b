// Octane.Xamarin.Forms.VideoPlayer Android stand-in: the player's renderer and native view. The view keeps the source path
// and its MediaPlayer (the host decodes nothing: Prepared is raised when a path is set, with no video size).
using System;
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace Octane.Xamarin.Forms.VideoPlayer.Android.Widget
{
	public partial class VideoView : global::Android.Widget.VideoView
	{
		public VideoView (Context context) : base (context) { }

		public global::Android.Media.MediaPlayer Player { get; } = new global::Android.Media.MediaPlayer ();

		public override void SetVideoPath (string path)
		{
			base.SetVideoPath (path);
			if (path != null)
				OnPrepared ();
		}
	}
}

namespace Octane.Xamarin.Forms.VideoPlayer.Android.Renderers
{
	public partial class VideoPlayerRenderer : ViewRenderer<Octane.Xamarin.Forms.VideoPlayer.VideoPlayer, Widget.VideoView>
	{
		public VideoPlayerRenderer (Context context) : base (context) { }
		protected VideoPlayerRenderer () { }

		protected override void OnElementChanged (ElementChangedEventArgs<Octane.Xamarin.Forms.VideoPlayer.VideoPlayer> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement != null && Control == null)
				SetNativeControl (new Widget.VideoView (Context));
			if (e.NewElement?.Source?.File != null)
				Control.SetVideoPath (e.NewElement.Source.File);
		}
	}
}
