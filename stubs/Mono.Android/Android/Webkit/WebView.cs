// Android host stand-in: android.webkit.WebView with its settings and clients. The host has no browser engine: LoadUrl records
// the address (Url), the page never runs.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Webkit
{
	[Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
	public partial class WebView : Android.Widget.FrameLayout
	{
		public WebView (Context context) : base (context) { }
		protected WebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public WebSettings Settings { get; } = new WebSettings ();
		public WebViewClient WebViewClient { get; private set; }
		public WebChromeClient WebChromeClient { get; private set; }
		public string Url { get; private set; }
		public void SetWebViewClient (WebViewClient client) => WebViewClient = client;
		public void SetWebChromeClient (WebChromeClient client) => WebChromeClient = client;
		/// <summary>
		/// LoadUrl only stores the address in Url; unlike Android's WebView, nothing is fetched or
		/// run and no client callback fires.
		/// </summary>
		public virtual void LoadUrl (string url) => Url = url;
		public virtual void Destroy () => Url = null;
	}

	[Register ("android/webkit/WebSettings", DoNotGenerateAcw = true)]
	public partial class WebSettings : Java.Lang.Object
	{
		internal WebSettings () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public bool JavaScriptEnabled { get; set; }
		public bool AllowFileAccessFromFileURLs { get; set; }
		public bool AllowUniversalAccessFromFileURLs { get; set; }
		public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
		public bool DomStorageEnabled { get; set; }
	}

	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
	public partial class WebViewClient : Java.Lang.Object
	{
		public WebViewClient () { }
		protected WebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
	public partial class WebChromeClient : Java.Lang.Object
	{
		public WebChromeClient () { }
		protected WebChromeClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual bool OnConsoleMessage (ConsoleMessage consoleMessage) => false;
	}

	[Register ("android/webkit/ConsoleMessage", DoNotGenerateAcw = true)]
	public partial class ConsoleMessage : Java.Lang.Object
	{
		readonly string message;
		/// <summary>
		/// The source id and line number are dropped here, unlike Android's ConsoleMessage, which
		/// returns them from sourceId and lineNumber.
		/// </summary>
		public ConsoleMessage (string message, string sourceId, int lineNumber) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { this.message = message; }
		public string Message () => message;
	}
}
