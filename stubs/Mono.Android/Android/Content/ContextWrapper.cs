// Android host stand-in: plain replacement of android.content.ContextWrapper.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public partial class ContextWrapper : Context
	{
		public ContextWrapper (Context context) { baseContext = context; }
		protected ContextWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
