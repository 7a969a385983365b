// Android host stand-in: plain replacement of android.content.res.Resources; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public partial class Resources : Java.Lang.Object
	{
		protected Resources (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
