// Android host stand-in: plain replacement of androidx.viewpager2.widget.ViewPager2.
using System;
using Android.Runtime;

namespace AndroidX.ViewPager2.Widget
{
	[Register ("androidx/viewpager2/widget/ViewPager2", DoNotGenerateAcw = true)]
	public sealed partial class ViewPager2 : Android.Views.ViewGroup
	{
		internal ViewPager2 (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
