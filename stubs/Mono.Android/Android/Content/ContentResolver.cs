// Android host stand-in: plain replacement of android.content.ContentResolver; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public abstract partial class ContentResolver : Java.Lang.Object
	{
		protected ContentResolver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
