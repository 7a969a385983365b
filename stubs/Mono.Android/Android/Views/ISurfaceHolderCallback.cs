// Android host stand-in: plain replacement of android.view.SurfaceHolder.Callback; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/SurfaceHolder$Callback", "", "Android.Views.ISurfaceHolderCallbackInvoker")]
	public partial interface ISurfaceHolderCallback : IJavaObject
	{
		void SurfaceChanged (ISurfaceHolder holder, Android.Graphics.Format format, int width, int height);
		void SurfaceCreated (ISurfaceHolder holder);
		void SurfaceDestroyed (ISurfaceHolder holder);
	}
}
