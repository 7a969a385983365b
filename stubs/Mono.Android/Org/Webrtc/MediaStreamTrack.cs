// Android host stand-in: org.webrtc's media tracks (MediaStreamTrack, AudioTrack, VideoTrack) and VideoSink. A track keeps
// its id, its enabled flag and, for video, its sinks; the host has no media, so no frame ever reaches a sink.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/MediaStreamTrack", DoNotGenerateAcw = true)]
	public partial class MediaStreamTrack : Java.Lang.Object
	{
		public const string AudioTrackKind = "audio";
		public const string VideoTrackKind = "video";
		readonly string id;
		bool enabled = true;

		internal MediaStreamTrack (string id) { this.id = id; }
		public string Id () => id;
		public virtual string Kind () => AudioTrackKind;
		public bool Enabled () => enabled;
		public bool SetEnabled (bool enable) { enabled = enable; return true; }
		public override string ToString () => Kind () + ":" + id;
	}

	[Register ("org/webrtc/AudioTrack", DoNotGenerateAcw = true)]
	public partial class AudioTrack : MediaStreamTrack
	{
		internal AudioTrack (string id) : base (id) { }
	}

	[Register ("org/webrtc/VideoTrack", DoNotGenerateAcw = true)]
	public partial class VideoTrack : MediaStreamTrack
	{
		internal readonly List<IVideoSink> Sinks = new List<IVideoSink> ();
		internal VideoTrack (string id) : base (id) { }
		public override string Kind () => VideoTrackKind;
		public void AddSink (IVideoSink sink) { if (!Sinks.Contains (sink)) Sinks.Add (sink); }
		public void RemoveSink (IVideoSink sink) => Sinks.Remove (sink);
	}

	[Register ("org/webrtc/VideoSink", "", "Org.Webrtc.IVideoSinkInvoker")]
	public partial interface IVideoSink : IJavaObject
	{
	}
}
