// Android host stand-in: plain replacement of android.graphics.Rect; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed partial class Rect : Java.Lang.Object
	{
		internal Rect (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
