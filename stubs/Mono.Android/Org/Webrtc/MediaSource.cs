// Android host stand-in: org.webrtc's AudioSource, VideoSource and CapturerObserver (where a capturer delivers its
// frames; the host's capturers deliver none, the observer only records whether capture runs).
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/AudioSource", DoNotGenerateAcw = true)]
	public partial class AudioSource : Java.Lang.Object
	{
		internal AudioSource () { }
	}

	[Register ("org/webrtc/VideoSource", DoNotGenerateAcw = true)]
	public partial class VideoSource : Java.Lang.Object
	{
		internal VideoSource (bool isScreencast) { IsScreencast = isScreencast; }
		public bool IsScreencast { get; }
		public ICapturerObserver CapturerObserver { get; } = new Observer ();

		sealed class Observer : Java.Lang.Object, ICapturerObserver
		{
			public bool Started { get; private set; }
			public void OnCapturerStarted (bool success) => Started = success;
			public void OnCapturerStopped () => Started = false;
		}
	}

	[Register ("org/webrtc/CapturerObserver", "", "Org.Webrtc.ICapturerObserverInvoker")]
	public partial interface ICapturerObserver : IJavaObject
	{
		void OnCapturerStarted (bool success);
		void OnCapturerStopped ();
	}
}
