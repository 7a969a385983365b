// Android host stand-in: plain replacement of android.graphics.PointF; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/PointF", DoNotGenerateAcw = true)]
	public partial class PointF : Java.Lang.Object
	{
		protected PointF (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
