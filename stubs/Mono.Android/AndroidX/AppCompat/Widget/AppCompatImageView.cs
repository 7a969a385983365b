// Android host stand-in: plain replacement of androidx.appcompat.widget.AppCompatImageView; calls answer defaults.
using System;
using Android.Runtime;

namespace AndroidX.AppCompat.Widget
{
	[Register ("androidx/appcompat/widget/AppCompatImageView", DoNotGenerateAcw = true)]
	public partial class AppCompatImageView : Android.Widget.ImageView
	{
		protected AppCompatImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
