// Android host stand-in: org.webrtc.EglBase, the shared GL context of the video views and capturers (the host has no
// GL, so the context is only a token passed along).
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/EglBase", DoNotGenerateAcw = true)]
	public partial class EglBase : Java.Lang.Object
	{
		EglBase () { }
		public static EglBase Create () => new EglBase ();
		public IContext EglBaseContext { get; } = new Context ();
		public void Release () { }

		[Register ("org/webrtc/EglBase$Context", "", "Org.Webrtc.EglBaseContextInvoker")]
		public partial interface IContext : IJavaObject
		{
		}

		sealed class Context : Java.Lang.Object, IContext
		{
		}
	}
}
