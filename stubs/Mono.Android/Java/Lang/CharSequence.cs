// Android host stand-in: plain replacement of Mono.Android's Java.Lang.CharSequence helpers, which
// hand a char sequence to "Java" as a string kept in the HandleTable.
using System;

namespace Java.Lang
{
	public static partial class CharSequence
	{
		public static IntPtr ToLocalJniHandle (ICharSequence value) => value == null ? IntPtr.Zero : Android.Runtime.JNIEnv.NewString (value.ToString ());
		public static IntPtr ToLocalJniHandle (string value) => Android.Runtime.JNIEnv.NewString (value);
	}
}
