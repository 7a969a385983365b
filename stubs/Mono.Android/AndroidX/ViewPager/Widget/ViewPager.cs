// Android host stand-in: plain replacement of androidx.viewpager.widget.ViewPager; calls answer defaults.
using System;
using Android.Runtime;

namespace AndroidX.ViewPager.Widget
{
	[Register ("androidx/viewpager/widget/ViewPager", DoNotGenerateAcw = true)]
	public partial class ViewPager : Android.Views.ViewGroup
	{
		protected ViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("androidx/viewpager/widget/ViewPager$PageTransformer", "", "AndroidX.ViewPager.Widget.ViewPager/IPageTransformerInvoker")]
		public partial interface IPageTransformer : IJavaObject
		{
		}
	}
}
