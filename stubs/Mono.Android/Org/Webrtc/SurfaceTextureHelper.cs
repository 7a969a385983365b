// Android host stand-in: org.webrtc.SurfaceTextureHelper, the capture thread's texture; it keeps its thread name and GL context.
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/SurfaceTextureHelper", DoNotGenerateAcw = true)]
	public partial class SurfaceTextureHelper : Java.Lang.Object
	{
		SurfaceTextureHelper (string threadName, EglBase.IContext sharedContext) { ThreadName = threadName; SharedContext = sharedContext; }
		public static SurfaceTextureHelper Create (string threadName, EglBase.IContext sharedContext) => new SurfaceTextureHelper (threadName, sharedContext);
		public string ThreadName { get; }
		public EglBase.IContext SharedContext { get; }
	}
}
