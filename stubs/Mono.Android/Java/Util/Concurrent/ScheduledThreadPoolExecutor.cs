// Android host stand-in: plain replacement of java.util.concurrent.ScheduledThreadPoolExecutor; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Util.Concurrent
{
	[Register ("java/util/concurrent/ScheduledThreadPoolExecutor", DoNotGenerateAcw = true)]
	public partial class ScheduledThreadPoolExecutor : Java.Lang.Object
	{
		protected ScheduledThreadPoolExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
