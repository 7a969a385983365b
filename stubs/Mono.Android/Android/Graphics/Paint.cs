// Android host stand-in: plain replacement of android.graphics.Paint; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
	public partial class Paint : Java.Lang.Object
	{
		protected Paint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
