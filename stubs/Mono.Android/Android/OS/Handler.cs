// Android host stand-in: android.os.Handler; posts work to its looper's thread, delayed ones after the delay.
using System;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public partial class Handler : Java.Lang.Object
	{
		readonly Looper looper;
		public Handler () : this (Looper.MyLooper () ?? Looper.MainLooper) { }
		public Handler (Looper looper) { this.looper = looper; }
		protected Handler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { looper = Looper.MainLooper; }
		public Looper Looper => looper;
		public bool Post (Action action) { looper.Post (action); return true; }
		public bool PostDelayed (Action action, long delayMillis)
		{
			// Each delay runs on its own timer, so equal delays may post out of order; Android
			// keeps posting order.
			Task.Delay (TimeSpan.FromMilliseconds (Math.Max (0, delayMillis))).ContinueWith (_ => looper.Post (action));
			return true;
		}
	}
}
