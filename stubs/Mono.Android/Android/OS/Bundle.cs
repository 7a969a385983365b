// Android host stand-in: plain replacement of android.os.Bundle; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed partial class Bundle : Java.Lang.Object
	{
		internal Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
