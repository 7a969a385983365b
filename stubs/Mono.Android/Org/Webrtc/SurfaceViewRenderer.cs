// Android host stand-in: org.webrtc.SurfaceViewRenderer, the view a video track is drawn into; it keeps its settings
// (GL context, mirror, scaler, overlay order), the host draws nothing.
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/SurfaceViewRenderer", DoNotGenerateAcw = true)]
	public partial class SurfaceViewRenderer : Android.Views.SurfaceView, IVideoSink
	{
		public SurfaceViewRenderer (Android.Content.Context context) : base (context) { }
		public EglBase.IContext SharedContext { get; private set; }
		public bool Mirror { get; private set; }
		public bool HardwareScaler { get; private set; }
		public bool MediaOverlay { get; private set; }

		public void Init (EglBase.IContext sharedContext, IRendererCommonRendererEvents rendererEvents) => SharedContext = sharedContext;
		public void Release () => SharedContext = null;
		public void SetMirror (bool mirror) => Mirror = mirror;
		public void SetEnableHardwareScaler (bool enabled) => HardwareScaler = enabled;
		// android.view.SurfaceView's; kept here while the SurfaceView stand-in has no overlay order.
		public void SetZOrderMediaOverlay (bool isMediaOverlay) => MediaOverlay = isMediaOverlay;
	}

	[Register ("org/webrtc/RendererCommon$RendererEvents", "", "Org.Webrtc.IRendererCommonRendererEventsInvoker")]
	public partial interface IRendererCommonRendererEvents : IJavaObject
	{
	}
}
