// Android host stand-in: plain replacement of android.graphics.RectF; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/RectF", DoNotGenerateAcw = true)]
	public partial class RectF : Java.Lang.Object
	{
		protected RectF (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
