// Android host stand-in: android.media.MediaPlayer's data source and play state (the host has no speaker: playing only
// moves the state and the clock of MediaPlayer.Clock.cs; a looping player plays until stopped).
using System;

namespace Android.Media
{
	public partial class MediaPlayer
	{
		public Android.Net.Uri DataSource { get; private set; }
		public bool IsPlaying { get; private set; }
		bool prepared;

		public void SetDataSource (Android.Content.Context context, Android.Net.Uri uri) => DataSource = uri;
		public void Prepare ()
		{
			if (DataSource == null && path == null)
				throw new Java.Lang.IllegalStateException ("No data source");
			prepared = true;
		}
		public void Start ()
		{
			if (!prepared)
				throw new Java.Lang.IllegalStateException ("Not prepared");
			IsPlaying = true;
			Run ();
		}
		public void Stop () { Hold (); IsPlaying = false; prepared = false; played = TimeSpan.Zero; }
		public void Release () { Stop (); DataSource = null; }
	}
}
