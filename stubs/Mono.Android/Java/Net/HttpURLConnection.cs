// Android host stand-in: plain replacement of java.net.URLConnection and HttpURLConnection.
using System;
using Android.Runtime;

namespace Java.Net
{
	[Register ("java/net/URLConnection", DoNotGenerateAcw = true)]
	public partial class URLConnection : Java.Lang.Object
	{
		protected URLConnection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
	public partial class HttpURLConnection : URLConnection
	{
		protected HttpURLConnection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
