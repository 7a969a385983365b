// Android host stand-in: plain replacement of android.widget.HorizontalScrollView.
using System;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
	public partial class HorizontalScrollView : FrameLayout
	{
		protected HorizontalScrollView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
