// Android host stand-in: plain replacement of android.widget.LinearLayout; calls answer defaults.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public partial class LinearLayout : Android.Views.ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
		protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
