// Android host stand-in: plain replacement of androidx.fragment.app.FragmentManager.
using System;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
	public abstract partial class FragmentManager : Java.Lang.Object
	{
		protected FragmentManager () { }
		protected FragmentManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
