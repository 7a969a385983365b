// Android host stand-in: plain replacement of androidx.swiperefreshlayout.widget.SwipeRefreshLayout.
using System;
using Android.Runtime;

namespace AndroidX.SwipeRefreshLayout.Widget
{
	[Register ("androidx/swiperefreshlayout/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
	public partial class SwipeRefreshLayout : Android.Views.ViewGroup
	{
		public SwipeRefreshLayout (Android.Content.Context context) : base (context) { }
		protected SwipeRefreshLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
