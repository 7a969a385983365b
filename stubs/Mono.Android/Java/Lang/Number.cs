// Android host stand-in: plain replacement of java.lang.Number; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Number", DoNotGenerateAcw = true)]
	public abstract partial class Number : Java.Lang.Object
	{
		protected Number (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
