// Android host stand-in: plain replacement of android.graphics.ColorFilter.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
	public partial class ColorFilter : Java.Lang.Object
	{
		protected ColorFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
