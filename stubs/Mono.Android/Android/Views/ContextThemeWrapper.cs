// Android host stand-in: plain replacement of android.view.ContextThemeWrapper.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
	public partial class ContextThemeWrapper : Android.Content.ContextWrapper
	{
		public ContextThemeWrapper () : base ((Android.Content.Context) null) { }
		protected ContextThemeWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
