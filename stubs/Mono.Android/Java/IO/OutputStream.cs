// Android host stand-in: plain replacement of java.io.OutputStream's managed peer.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/OutputStream", DoNotGenerateAcw = true)]
	public abstract partial class OutputStream : Java.Lang.Object
	{
		protected OutputStream () { }
		protected OutputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
