// Android host stand-in: plain replacement of androidx.appcompat.app.AppCompatActivity; calls answer defaults.
using System;
using Android.Runtime;

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
		public AppCompatActivity () { }
		protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
