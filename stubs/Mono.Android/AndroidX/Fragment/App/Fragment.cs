// Android host stand-in: plain replacement of androidx.fragment.app.Fragment; calls answer defaults.
using System;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
	public partial class Fragment : Java.Lang.Object
	{
		public Fragment () { }
		protected Fragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		[Register ("androidx/fragment/app/Fragment$SavedState", DoNotGenerateAcw = true)]
		public partial class SavedState : Java.Lang.Object
		{
			protected SavedState (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}
	}
}
