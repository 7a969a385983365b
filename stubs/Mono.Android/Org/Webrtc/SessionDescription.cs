// Android host stand-in: org.webrtc.SessionDescription (an SDP text and its type) and SdpObserver, the callbacks of the
// description calls.
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/SessionDescription", DoNotGenerateAcw = true)]
	public partial class SessionDescription : Java.Lang.Object
	{
		public enum Type { Offer, Pranswer, Answer, Rollback }

		public SessionDescription (Type type, string description) { SdpType = type; Description = description; }
		public Type SdpType { get; }
		public string Description { get; }
	}

	[Register ("org/webrtc/SdpObserver", "", "Org.Webrtc.ISdpObserverInvoker")]
	public partial interface ISdpObserver : IJavaObject
	{
		void OnCreateSuccess (SessionDescription sdp);
		void OnSetSuccess ();
		void OnCreateFailure (string error);
		void OnSetFailure (string error);
	}
}
