// Android host stand-in: plain replacement of androidx.appcompat.app.AppCompatDialogFragment.
using System;
using Android.Runtime;

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatDialogFragment", DoNotGenerateAcw = true)]
	public partial class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment
	{
		protected AppCompatDialogFragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
