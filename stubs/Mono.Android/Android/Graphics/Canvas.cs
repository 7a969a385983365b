// Android host stand-in: plain replacement of android.graphics.Canvas.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public partial class Canvas : Java.Lang.Object
	{
		protected Canvas (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
