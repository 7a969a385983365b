// Android host stand-in: plain replacement of android.view.SurfaceHolder; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/SurfaceHolder", "", "Android.Views.ISurfaceHolderInvoker")]
	public partial interface ISurfaceHolder : IJavaObject
	{
		void AddCallback (ISurfaceHolderCallback callback);
		void RemoveCallback (ISurfaceHolderCallback callback);
	}
}
