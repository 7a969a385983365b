// Android host stand-in: android.media.MediaPlayer's file source, position and length. The host has no speaker: a started
// player's position runs with the clock up to the file's length (an Ogg Opus file's length is its last granule position at
// 48 kHz; -1, unknown, for other files), where it stops and raises Completion.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Android.Media
{
	public partial class MediaPlayer
	{
		string path;
		TimeSpan played;
		readonly Stopwatch clock = new Stopwatch ();
		Timer end;

		public event EventHandler Completion;

		public void SetDataSource (string path) => this.path = path;

		/// <summary>The length in milliseconds (-1 when unknown).</summary>
		public int Duration {
			get {
				if (path == null || !File.Exists (path))
					return -1;
				var bytes = File.ReadAllBytes (path);
				var ogg = System.Text.Encoding.ASCII.GetBytes ("OggS");
				for (int i = bytes.Length - 27; i >= 0; i--)
					if (bytes [i] == ogg [0] && bytes [i + 1] == ogg [1] && bytes [i + 2] == ogg [2] && bytes [i + 3] == ogg [3])
						return (int) (BitConverter.ToInt64 (bytes, i + 6) * 1000 / 48000);
				return -1;
			}
		}

		/// <summary>The position in milliseconds.</summary>
		public int CurrentPosition {
			get {
				var at = played + clock.Elapsed;
				var length = Duration;
				return (int) (length >= 0 ? Math.Min (at.TotalMilliseconds, length) : at.TotalMilliseconds);
			}
		}

		public void Pause ()
		{
			Hold ();
			IsPlaying = false;
		}

		void Run ()
		{
			clock.Start ();
			var length = Duration;
			if (length >= 0 && !Looping)
				end = new Timer (_ => { Hold (); IsPlaying = false; Completion?.Invoke (this, EventArgs.Empty); }, null, Math.Max (0, length - CurrentPosition), Timeout.Infinite);
		}

		void Hold ()
		{
			end?.Dispose ();
			end = null;
			played += clock.Elapsed;
			clock.Reset ();
		}
	}
}
