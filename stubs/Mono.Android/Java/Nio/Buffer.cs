// Android host stand-in: plain replacement of java.nio.Buffer; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Nio
{
	[Register ("java/nio/Buffer", DoNotGenerateAcw = true)]
	public abstract partial class Buffer : Java.Lang.Object
	{
		protected Buffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
