// Android host stand-in: plain replacement of java.util.Date.
using System;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public partial class Date : Java.Lang.Object
	{
		protected Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
