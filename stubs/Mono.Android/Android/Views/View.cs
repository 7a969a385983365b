// Android host stand-in: plain replacement of android.view.View; calls answer defaults.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		public View (Context context) { Context = context; }
		protected View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
