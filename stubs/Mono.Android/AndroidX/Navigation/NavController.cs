// Android host stand-in: plain replacement of androidx.navigation.NavController; calls answer defaults.
using System;
using Android.Runtime;

namespace AndroidX.Navigation
{
	[Register ("androidx/navigation/NavController", DoNotGenerateAcw = true)]
	public partial class NavController : Java.Lang.Object
	{
		protected NavController (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
