// Android host stand-in: plain replacement of android.view.KeyEvent.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/KeyEvent", DoNotGenerateAcw = true)]
	public partial class KeyEvent : Java.Lang.Object
	{
		protected KeyEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
