// Android host stand-in: plain replacement of androidx.fragment.app.FragmentActivity; calls answer defaults.
using System;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
	public partial class FragmentActivity : AndroidX.Activity.ComponentActivity
	{
		public FragmentActivity () { }
		protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
