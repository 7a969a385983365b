// Android host stand-in: android.widget.FrameLayout.LayoutParams.
using System;
using Android.Runtime;

namespace Android.Widget
{
	public partial class FrameLayout
	{
		[Register ("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
		public partial class LayoutParams : Android.Views.ViewGroup.LayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}
	}
}
