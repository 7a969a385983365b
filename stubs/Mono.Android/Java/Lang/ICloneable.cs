// Android host stand-in: plain replacement of java.lang.Cloneable; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Cloneable", "", "Java.Lang.ICloneableInvoker")]
	public partial interface ICloneable : IJavaObject
	{
	}
}
