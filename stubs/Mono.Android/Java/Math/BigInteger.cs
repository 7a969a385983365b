// Android host stand-in: plain replacement of java.math.BigInteger; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Math
{
	[Register ("java/math/BigInteger", DoNotGenerateAcw = true)]
	public partial class BigInteger : Java.Lang.Number
	{
		protected BigInteger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
