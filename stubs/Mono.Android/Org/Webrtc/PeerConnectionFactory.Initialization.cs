// Android host stand-in: org.webrtc's process start-up (PeerConnectionFactory.Initialize, InitializationOptions, ContextUtils); it records the options.
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/PeerConnectionFactory", DoNotGenerateAcw = true)]
	public partial class PeerConnectionFactory : Java.Lang.Object
	{
		public static InitializationOptions Options { get; private set; }
		/// <summary>
		/// Only the options are recorded; org.webrtc's Initialize also loads and starts the native
		/// library.
		/// </summary>
		public static void Initialize (InitializationOptions options) => Options = options;

		[Register ("org/webrtc/PeerConnectionFactory$InitializationOptions", DoNotGenerateAcw = true)]
		public partial class InitializationOptions : Java.Lang.Object
		{
			public Android.Content.Context ApplicationContext { get; internal set; }
			public bool EnableInternalTracer { get; internal set; }
			public static Builder InvokeBuilder (Android.Content.Context applicationContext) => new Builder (applicationContext);

			[Register ("org/webrtc/PeerConnectionFactory$InitializationOptions$Builder", DoNotGenerateAcw = true)]
			public partial class Builder : Java.Lang.Object
			{
				readonly InitializationOptions options = new InitializationOptions ();
				internal Builder (Android.Content.Context context) { options.ApplicationContext = context; }
				public Builder SetEnableInternalTracer (bool enable) { options.EnableInternalTracer = enable; return this; }
				public InitializationOptions CreateInitializationOptions () => options;
			}
		}
	}

	[Register ("org/webrtc/ContextUtils", DoNotGenerateAcw = true)]
	public partial class ContextUtils : Java.Lang.Object
	{
		public static Android.Content.Context ApplicationContext { get; private set; }
		/// <summary>
		/// Unlike org.webrtc, which throws IllegalArgumentException for a null context, this does
		/// no null check.
		/// </summary>
		public static void Initialize (Android.Content.Context applicationContext) => ApplicationContext = applicationContext;
	}
}
