// Android host stand-in: plain replacement of androidx.constraintlayout.widget.ConstraintLayout.
using System;
using Android.Runtime;

namespace AndroidX.ConstraintLayout.Widget
{
	[Register ("androidx/constraintlayout/widget/ConstraintLayout", DoNotGenerateAcw = true)]
	public partial class ConstraintLayout : Android.Views.ViewGroup
	{
		protected ConstraintLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
