// Android host stand-in: plain replacement of android.widget.FrameLayout; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public partial class FrameLayout : Android.Views.ViewGroup
	{
		public FrameLayout (Android.Content.Context context) : base (context) { }
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
