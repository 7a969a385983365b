// Android host stand-in: android.media.MediaPlayer's looping flag and prepared listener (the host plays nothing).
using System;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/MediaPlayer", DoNotGenerateAcw = true)]
	public partial class MediaPlayer : Java.Lang.Object
	{
		public MediaPlayer () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		protected MediaPlayer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual bool Looping { get; set; }
		public int VideoWidth { get; private set; }
		public int VideoHeight { get; private set; }

		public event EventHandler<VideoSizeChangedEventArgs> VideoSizeChanged;

		// The host's decoder reports a video size (as Android does once the stream's size is known).
		public void SetVideoSize (int width, int height)
		{
			VideoWidth = width;
			VideoHeight = height;
			VideoSizeChanged?.Invoke (this, new VideoSizeChangedEventArgs (this, width, height));
		}

		public partial class VideoSizeChangedEventArgs : EventArgs
		{
			public VideoSizeChangedEventArgs (MediaPlayer mp, int width, int height) { Mp = mp; Width = width; Height = height; }
			public MediaPlayer Mp { get; }
			public int Width { get; }
			public int Height { get; }
		}

		[Register ("android/media/MediaPlayer$OnPreparedListener", "", "Android.Media.MediaPlayer/IOnPreparedListenerInvoker")]
		public partial interface IOnPreparedListener : IJavaObject
		{
			void OnPrepared (MediaPlayer mp);
		}
	}
}
