// Android host stand-in: plain replacement of Java.Interop.JavaObjectExtensions. Without a JVM a
// peer's Java type is its managed type, so a cast succeeds exactly when the peer is a TResult.
using System;
using Android.Runtime;

namespace Java.Interop
{
	public static partial class JavaObjectExtensions
	{
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
		{
			if (instance == null || instance is TResult)
				return (TResult) instance;
			throw new InvalidCastException ($"Unable to convert instance of type '{instance.GetType ().FullName}' to type '{typeof (TResult).FullName}'.");
		}
	}
}
