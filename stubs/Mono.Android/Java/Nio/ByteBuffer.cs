// Android host stand-in: plain replacement of java.nio.ByteBuffer; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Nio
{
	[Register ("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
	public abstract partial class ByteBuffer : Java.Nio.Buffer
	{
		protected ByteBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
