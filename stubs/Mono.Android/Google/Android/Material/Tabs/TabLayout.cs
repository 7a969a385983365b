// Android host stand-in: plain replacement of com.google.android.material.tabs.TabLayout.
using System;
using Android.Runtime;

namespace Google.Android.Material.Tabs
{
	[Register ("com/google/android/material/tabs/TabLayout", DoNotGenerateAcw = true)]
	public partial class TabLayout : global::Android.Widget.HorizontalScrollView
	{
		protected TabLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		[Register ("com/google/android/material/tabs/TabLayout$OnTabSelectedListener", "", "Google.Android.Material.Tabs.TabLayout/IOnTabSelectedListener2Invoker")]
		public partial interface IOnTabSelectedListener2 : IJavaObject { }
	}
}
