// Android host stand-in: plain replacement of android.graphics.Point; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Point", DoNotGenerateAcw = true)]
	public partial class Point : Java.Lang.Object
	{
		protected Point (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
