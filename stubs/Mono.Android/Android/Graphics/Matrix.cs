// Android host stand-in: plain replacement of android.graphics.Matrix; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Matrix", DoNotGenerateAcw = true)]
	public partial class Matrix : Java.Lang.Object
	{
		protected Matrix (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
