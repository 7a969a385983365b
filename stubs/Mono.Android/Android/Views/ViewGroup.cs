// Android host stand-in: plain replacement of android.view.ViewGroup; calls answer defaults.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract partial class ViewGroup : View
	{
		public ViewGroup (Context context) : base (context) { }
		protected ViewGroup (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
