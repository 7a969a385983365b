// Android host stand-in: plain replacement of android.view.SurfaceView; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/SurfaceView", DoNotGenerateAcw = true)]
	public partial class SurfaceView : Android.Views.View
	{
		public SurfaceView (Android.Content.Context context) : base (context) { }
		protected SurfaceView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
