// Android host stand-in: plain replacement of android.view.inputmethod.InputMethodManager; there is no soft keyboard, calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Views.InputMethods
{
	[Flags]
	public enum ShowFlags { Implicit = 1, Forced = 2 }

	[Flags]
	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

	[Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
	public sealed partial class InputMethodManager : Java.Lang.Object
	{
		public InputMethodManager () { }
		public bool ShowSoftInput (View view, ShowFlags flags) => true;
		public bool HideSoftInputFromWindow (Android.OS.IBinder windowToken, HideSoftInputFlags flags) => true;
		public bool IsAcceptingText => false;
	}

}
