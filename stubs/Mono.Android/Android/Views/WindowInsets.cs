// Android host stand-in: plain replacement of android.view.WindowInsets; a headless screen has no insets.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/WindowInsets", DoNotGenerateAcw = true)]
	public sealed partial class WindowInsets : Java.Lang.Object
	{
		public WindowInsets () { }
		public int StableInsetLeft => 0;
		public int StableInsetTop => 0;
		public int StableInsetRight => 0;
		public int StableInsetBottom => 0;
		public int SystemWindowInsetLeft => 0;
		public int SystemWindowInsetTop => 0;
		public int SystemWindowInsetRight => 0;
		public int SystemWindowInsetBottom => 0;
	}
}
