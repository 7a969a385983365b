// Android host stand-in: android.widget.VideoView: keeps its path and playing state; the host decodes no video.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/VideoView", DoNotGenerateAcw = true)]
	public partial class VideoView : Android.Views.SurfaceView
	{
		public VideoView (Context context) : base (context) { }
		protected VideoView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public string VideoPath { get; private set; }
		public bool IsPlaying { get; private set; }
		public Android.Media.MediaPlayer.IOnPreparedListener OnPreparedListener { get; private set; }
		/// <summary>
		/// The controller is dropped here, unlike Android, which attaches it.
		/// </summary>
		public void SetMediaController (Java.Lang.Object controller) { }
		public void SetOnPreparedListener (Android.Media.MediaPlayer.IOnPreparedListener listener) => OnPreparedListener = listener;
		public event EventHandler Prepared;
		protected void OnPrepared () => Prepared?.Invoke (this, EventArgs.Empty);
		public virtual void SetVideoPath (string path) => VideoPath = path;
		/// <summary>
		/// Start never calls the prepared listener or raises Prepared; Android's VideoView calls
		/// onPrepared once the media is ready.
		/// </summary>
		public virtual void Start () => IsPlaying = VideoPath != null;
		public virtual void StopPlayback () => IsPlaying = false;
	}

	public enum LayoutRules { CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, AlignParentTop = 10, AlignParentBottom = 12 }

	[Register ("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
	public partial class RelativeLayout : Android.Views.ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
		protected RelativeLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new partial class LayoutParams : Android.Views.ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int w, int h) : base (w, h) { }
			public System.Collections.Generic.List<LayoutRules> Rules { get; } = new System.Collections.Generic.List<LayoutRules> ();
			public void AddRule (LayoutRules verb) => Rules.Add (verb);
		}
	}
}
