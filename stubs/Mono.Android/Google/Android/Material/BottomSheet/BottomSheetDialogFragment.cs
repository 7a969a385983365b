// Android host stand-in: plain replacement of com.google.android.material.bottomsheet.BottomSheetDialogFragment.
using System;
using Android.Runtime;

namespace Google.Android.Material.BottomSheet
{
	[Register ("com/google/android/material/bottomsheet/BottomSheetDialogFragment", DoNotGenerateAcw = true)]
	public partial class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
	{
		protected BottomSheetDialogFragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
