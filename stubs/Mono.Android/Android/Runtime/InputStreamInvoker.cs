// Android host stand-in: plain replacement of Mono.Android's InputStreamInvoker, a managed Stream over
// a java.io.InputStream peer. A handle made by InputStreamAdapter gives back the adapted Stream.
using System;
using System.IO;
using Java.Interop;

namespace Android.Runtime
{
	public partial class InputStreamInvoker : Stream
	{
		public InputStreamInvoker (Java.IO.InputStream stream) { BaseInputStream = stream; }
		public Java.IO.InputStream BaseInputStream { get; }

		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var o = HandleTable.Get (handle);
			if (o is InputStreamAdapter a)
				return a.BaseStream;
			return o is Java.IO.InputStream s ? new InputStreamInvoker (s) : null;
		}

		public override bool CanRead => true;
		public override bool CanSeek => false;
		public override bool CanWrite => false;
		public override long Length => throw new NotSupportedException ();
		public override long Position { get => throw new NotSupportedException (); set => throw new NotSupportedException (); }
		public override void Flush () { }
		// A read from "Java" answers the end of the stream.
		public override int Read (byte [] buffer, int offset, int count) => 0;
		public override long Seek (long offset, SeekOrigin origin) => throw new NotSupportedException ();
		public override void SetLength (long value) => throw new NotSupportedException ();
		public override void Write (byte [] buffer, int offset, int count) => throw new NotSupportedException ();
	}
}
