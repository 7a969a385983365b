// Android host stand-in: plain replacement of java.nio.charset.CharacterCodingException; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Nio.Charset
{
	[Register ("java/nio/charset/CharacterCodingException", DoNotGenerateAcw = true)]
	public partial class CharacterCodingException : Java.IO.IOException
	{
		protected CharacterCodingException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
