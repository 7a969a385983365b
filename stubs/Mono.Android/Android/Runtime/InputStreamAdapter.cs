// Android host stand-in: plain replacement of Mono.Android's InputStreamAdapter, a java.io.InputStream
// peer over a managed Stream.
using System;
using System.IO;

namespace Android.Runtime
{
	public partial class InputStreamAdapter : Java.IO.InputStream
	{
		public InputStreamAdapter (Stream stream) { BaseStream = stream; }
		public Stream BaseStream { get; }

		public static IntPtr ToLocalJniHandle (Stream value)
		{
			if (value == null)
				return IntPtr.Zero;
			return new InputStreamAdapter (value).Handle;
		}
	}
}
