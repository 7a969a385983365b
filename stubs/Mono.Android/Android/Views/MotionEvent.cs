// Android host stand-in: plain replacement of android.view.MotionEvent.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed partial class MotionEvent : Java.Lang.Object
	{
		internal MotionEvent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
