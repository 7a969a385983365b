// Android host stand-in: org.webrtc.MediaStream, a labelled set of audio and video tracks.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/MediaStream", DoNotGenerateAcw = true)]
	public partial class MediaStream : Java.Lang.Object
	{
		internal MediaStream (string id) { Id = id; }
		public string Id { get; }
		public IList<AudioTrack> AudioTracks { get; } = new List<AudioTrack> ();
		public IList<VideoTrack> VideoTracks { get; } = new List<VideoTrack> ();
		/// <summary>
		/// Duplicates get added with true, while org.webrtc refuses them and returns false.
		/// </summary>
		public bool AddTrack (AudioTrack track) { AudioTracks.Add (track); return true; }
		public bool AddTrack (VideoTrack track) { VideoTracks.Add (track); return true; }
	}
}
