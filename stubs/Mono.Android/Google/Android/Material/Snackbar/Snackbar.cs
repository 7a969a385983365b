// Android host stand-in: plain replacement of com.google.android.material.snackbar.Snackbar.
using System;
using Android.Runtime;

namespace Google.Android.Material.Snackbar
{
	[Register ("com/google/android/material/snackbar/Snackbar", DoNotGenerateAcw = true)]
	public sealed partial class Snackbar : Java.Lang.Object
	{
		internal Snackbar (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
