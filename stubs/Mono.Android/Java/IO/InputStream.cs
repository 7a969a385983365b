// Android host stand-in: plain replacement of java.io.InputStream's managed peer.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public abstract partial class InputStream : Java.Lang.Object
	{
		protected InputStream () { }
		protected InputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
