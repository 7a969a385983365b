// Android host stand-in: plain replacement of androidx.coordinatorlayout.widget.CoordinatorLayout (a view group).
using System;
using Android.Content;
using Android.Runtime;

namespace AndroidX.CoordinatorLayout.Widget
{
	[Register ("androidx/coordinatorlayout/widget/CoordinatorLayout", DoNotGenerateAcw = true)]
	public partial class CoordinatorLayout : Android.Views.ViewGroup
	{
		public CoordinatorLayout (Context context) : base (context) { }
		protected CoordinatorLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
