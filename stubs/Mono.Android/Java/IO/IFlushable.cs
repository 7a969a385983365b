// Android host stand-in: plain replacement of java.io.Flushable; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/Flushable", "", "Java.IO.IFlushableInvoker")]
	public partial interface IFlushable : IJavaObject
	{
	}
}
