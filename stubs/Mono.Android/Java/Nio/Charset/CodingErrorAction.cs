// Android host stand-in: plain replacement of java.nio.charset.CodingErrorAction; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Nio.Charset
{
	[Register ("java/nio/charset/CodingErrorAction", DoNotGenerateAcw = true)]
	public partial class CodingErrorAction : Java.Lang.Object
	{
		protected CodingErrorAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
