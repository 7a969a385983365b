// Android host stand-in: android.view.animation.Animation (a view animation; the host runs none).
using System;
using Android.Runtime;

namespace Android.Views.Animations
{
	[Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
	public abstract partial class Animation : Java.Lang.Object
	{
		protected Animation () { }
		protected Animation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
