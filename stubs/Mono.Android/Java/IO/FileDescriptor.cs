// Android host stand-in: plain replacement of java.io.FileDescriptor; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/FileDescriptor", DoNotGenerateAcw = true)]
	public sealed partial class FileDescriptor : Java.Lang.Object
	{
		internal FileDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
