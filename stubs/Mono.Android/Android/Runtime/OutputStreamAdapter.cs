// Android host stand-in: plain replacement of Mono.Android's OutputStreamAdapter, a java.io.OutputStream
// peer over a managed Stream.
using System;
using System.IO;

namespace Android.Runtime
{
	public partial class OutputStreamAdapter : Java.IO.OutputStream
	{
		public OutputStreamAdapter (Stream stream) { BaseStream = stream; }
		public Stream BaseStream { get; }

		public static IntPtr ToLocalJniHandle (Stream value)
		{
			if (value == null)
				return IntPtr.Zero;
			return new OutputStreamAdapter (value).Handle;
		}
	}
}
