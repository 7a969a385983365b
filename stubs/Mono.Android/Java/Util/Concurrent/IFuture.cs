// Android host stand-in: java.util.concurrent.Future.
using Android.Runtime;

namespace Java.Util.Concurrent
{
	[Register ("java/util/concurrent/Future", "", "Java.Util.Concurrent.IFutureInvoker")]
	public partial interface IFuture : IJavaObject
	{
		bool IsCancelled { get; }
		bool IsDone { get; }
		bool Cancel (bool mayInterruptIfRunning);
		Java.Lang.Object Get ();
	}
}
