// Android host stand-in: plain replacement of androidx.fragment.app.DialogFragment.
using System;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
	public partial class DialogFragment : Fragment
	{
		protected DialogFragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
