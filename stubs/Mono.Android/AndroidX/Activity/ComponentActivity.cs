// Android host stand-in: plain replacement of androidx.activity.ComponentActivity; back presses go through its OnBackPressedDispatcher.
using System;
using Android.Runtime;

namespace AndroidX.Activity
{
	[Register ("androidx/activity/ComponentActivity", DoNotGenerateAcw = true)]
	public partial class ComponentActivity : Android.App.Activity
	{
		OnBackPressedDispatcher dispatcher;
		public ComponentActivity () { }
		protected ComponentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public OnBackPressedDispatcher OnBackPressedDispatcher => dispatcher ??= new OnBackPressedDispatcher (() => base.OnBackPressed ());
		public override void OnBackPressed () => OnBackPressedDispatcher.OnBackPressed ();
	}
}
