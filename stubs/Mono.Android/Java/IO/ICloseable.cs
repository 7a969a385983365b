// Android host stand-in: plain replacement of java.io.Closeable; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/Closeable", "", "Java.IO.ICloseableInvoker")]
	public partial interface ICloseable : IJavaObject
	{
	}
}
