// Android host stand-in: org.webrtc's CameraEnumerator and Camera2Enumerator. The host device has two cameras:
// "0" facing back and "1" facing front.
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/CameraEnumerator", "", "Org.Webrtc.ICameraEnumeratorInvoker")]
	public partial interface ICameraEnumerator : IJavaObject
	{
		string[] GetDeviceNames ();
		bool IsFrontFacing (string deviceName);
		bool IsBackFacing (string deviceName);
		ICameraVideoCapturer CreateCapturer (string deviceName, ICameraVideoCapturerCameraEventsHandler eventsHandler);
	}

	[Register ("org/webrtc/CameraVideoCapturer$CameraEventsHandler", "", "Org.Webrtc.ICameraVideoCapturerCameraEventsHandlerInvoker")]
	public partial interface ICameraVideoCapturerCameraEventsHandler : IJavaObject
	{
	}

	[Register ("org/webrtc/Camera2Enumerator", DoNotGenerateAcw = true)]
	public partial class Camera2Enumerator : Java.Lang.Object, ICameraEnumerator
	{
		public Camera2Enumerator (Android.Content.Context context) { }
		/// <summary>
		/// Always true in this stub; org.webrtc checks the cameras' Camera2 support level.
		/// </summary>
		public static bool IsSupported (Android.Content.Context context) => true;
		public string[] GetDeviceNames () => new[] { "0", "1" };
		public bool IsFrontFacing (string deviceName) => deviceName == "1";
		public bool IsBackFacing (string deviceName) => deviceName == "0";
		public ICameraVideoCapturer CreateCapturer (string deviceName, ICameraVideoCapturerCameraEventsHandler eventsHandler) => new Camera2Capturer (this, deviceName);
	}
}
