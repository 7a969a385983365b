// Android host stand-in: plain replacement of java.nio.charset.Charset; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Nio.Charset
{
	[Register ("java/nio/charset/Charset", DoNotGenerateAcw = true)]
	public abstract partial class Charset : Java.Lang.Object
	{
		protected Charset (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
