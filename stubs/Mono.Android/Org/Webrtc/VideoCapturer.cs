// Android host stand-in: org.webrtc's VideoCapturer, CameraVideoCapturer and its CameraSwitchHandler. The host's camera
// capturer reports capture started/stopped to its observer and switches between the enumerator's cameras; it makes no frames.
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/VideoCapturer", "", "Org.Webrtc.IVideoCapturerInvoker")]
	public partial interface IVideoCapturer : IJavaObject
	{
		void Initialize (SurfaceTextureHelper surfaceTextureHelper, Android.Content.Context applicationContext, ICapturerObserver capturerObserver);
		void StartCapture (int width, int height, int framerate);
		void StopCapture ();
	}

	[Register ("org/webrtc/CameraVideoCapturer", "", "Org.Webrtc.ICameraVideoCapturerInvoker")]
	public partial interface ICameraVideoCapturer : IVideoCapturer
	{
		string CameraName { get; set; }
		void SwitchCamera (ICameraVideoCapturerCameraSwitchHandler switchEventsHandler, string cameraName);
	}

	[Register ("org/webrtc/CameraVideoCapturer$CameraSwitchHandler", "", "Org.Webrtc.ICameraVideoCapturerCameraSwitchHandlerInvoker")]
	public partial interface ICameraVideoCapturerCameraSwitchHandler : IJavaObject
	{
		void OnCameraSwitchDone (bool isFrontCamera);
		void OnCameraSwitchError (string errorDescription);
	}

	[Register ("org/webrtc/Camera2Capturer", DoNotGenerateAcw = true)]
	public partial class Camera2Capturer : Java.Lang.Object, ICameraVideoCapturer
	{
		readonly ICameraEnumerator enumerator;
		ICapturerObserver observer;

		internal Camera2Capturer (ICameraEnumerator enumerator, string cameraName) { this.enumerator = enumerator; CameraName = cameraName; }
		public string CameraName { get; set; }
		public bool Capturing { get; private set; }

		public void Initialize (SurfaceTextureHelper surfaceTextureHelper, Android.Content.Context applicationContext, ICapturerObserver capturerObserver) => observer = capturerObserver;
		/// <summary>
		/// This always reports success at once on the caller's thread; org.webrtc opens the camera
		/// asynchronously and reports from its camera thread, with false on failure.
		/// </summary>
		public void StartCapture (int width, int height, int framerate) { Capturing = true; observer?.OnCapturerStarted (true); }
		public void StopCapture () { if (Capturing) observer?.OnCapturerStopped (); Capturing = false; }

		public void SwitchCamera (ICameraVideoCapturerCameraSwitchHandler switchEventsHandler, string cameraName)
		{
			if (Array.IndexOf (enumerator.GetDeviceNames (), cameraName) < 0) {
				switchEventsHandler?.OnCameraSwitchError ("No camera " + cameraName);
				return;
			}
			CameraName = cameraName;
			// The handler is called synchronously here, while org.webrtc switches on its camera
			// thread.
			switchEventsHandler?.OnCameraSwitchDone (enumerator.IsFrontFacing (cameraName));
		}
	}
}
