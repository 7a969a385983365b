// Android host stand-in: plain replacement of javax.net.ssl.HttpsURLConnection.
using System;
using Android.Runtime;

namespace Javax.Net.Ssl
{
	[Register ("javax/net/ssl/HttpsURLConnection", DoNotGenerateAcw = true)]
	public partial class HttpsURLConnection : Java.Net.HttpURLConnection
	{
		protected HttpsURLConnection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
